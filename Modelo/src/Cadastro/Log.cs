/*
 * Holds one record of operator, edition, screen, line, operation and sequence text, plus Inf/Sup
 * pairs that give lower and upper bounds for operators, dates, editions, screens and operations;
 * the constructor stamps the record and opens each range wide.
 */
using System;
using System.Data.SqlClient;

namespace Modelo.Cadastro
{
    public class Log
    {
        public decimal Numero { get; set; }
        public string Operador { get; set; }
        public string Edicao { get; set; }
        public string Tela { get; set; }
        public string Linha { get; set; }
        public string Operacao { get; set; }
        public string Seq { get; set; }
        public string OperadorInf { get; set; }
        public string OperadorSup { get; set; }
        public DateTime DataInf { get; set; }
        public DateTime DataSup { get; set; }
        public string EdicaoInf { get; set; }
        public String EdicaoSup { get; set; }
        public string TelaInf { get; set; }
        public string TelaSup { get; set; }
        public string OperacaoInf { get; set; }
        public string OperacaoSup { get; set; }

        public Log() {
            Numero = 0; 
            Operador = "";
            // The stamp has 16 digits, from the year down to hundredths of a second, so a stamp
            // made later sorts after an earlier one as plain text.
            Edicao = DateTime.Now.ToString("yyyyMMddHHmmssff");
            Tela = "";
            Linha = "";
            Operacao = "INCL";
            Seq = "";
            OperadorInf = "";
            OperadorSup = "z";
            // The default date range runs from three days before construction up to construction
            // time, read through two separate DateTime.Now calls.
            DataInf = DateTime.Now.AddDays(-3);
            DataSup = DateTime.Now;
            EdicaoInf = "";
            EdicaoSup = "z";
            TelaInf = "";
            TelaSup = "z";
            OperacaoInf = "";
            OperacaoSup = "z";
        }
    }
}
