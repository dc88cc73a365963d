/*
 * Holds one product's data for one branch: costs, stock balances, last purchase and sale dates,
 * sale price, stock level targets, markup, suspension flags and storage locations. The constructor
 * takes the branch code from Comum.CodFilial, zeroes the numbers, blanks the text and sets both
 * suspension flags to "N".
 */
using System;
using System.Data.SqlClient;

namespace Modelo.Cadastro
{
    public class ProdutoFilial
    {
        public string SeqProduto { get; set; }
        public string CodFilial { get; set; }
        public string FilialNome { get; set; }
        public decimal Custo { get; set; }
        public decimal CustoEntrada { get; set; }
        public decimal CustoVenda { get; set; }
        public decimal CustoMedio { get; set; }
        public decimal Saldo { get; set; } 
        public decimal SaldoDeposito { get; set; }
        public DateTime DataUltVenda { get; set; }
        public DateTime DataUltCompra { get; set; }
        public decimal PrecoVenda { get; set; }
        public bool JaExiste { get; set; }
        public string FormaCompra { get; set; }
        public decimal QIdealPrateleira { get; set; }
        public decimal QIdealDeposito { get; set; }
        public decimal QMinima { get; set; }
        public decimal QMaxima { get; set; }
        public decimal QPontoReposicao { get; set; }
        public decimal QDiasMinimo{ get; set; }
        public decimal QDiasMaximo { get; set; }
        public decimal QRestricaoMinima { get; set; }
        public decimal QRestricaoMaxima { get; set; }
        public decimal QExposicao { get; set; }
        public decimal Markup { get; set; }
        public string FlagSuspensoCompra { get; set; }
        public string FlagSuspensoVenda { get; set; }
        public string Endereco { get; set; }
        public string EnderecoDeposito { get; set; }

        public ProdutoFilial()
        {
            SeqProduto = "";
            CodFilial = Comum.CodFilial;
            // FilialNome also receives the branch code, so it shows the code until a real name is
            // loaded.
            FilialNome = Comum.CodFilial;
            Custo = 0;
            CustoEntrada = 0;
            CustoVenda = 0;
            CustoMedio = 0;
            Saldo = 0;
            SaldoDeposito = 0;
            // Day and month are both 01, so the text parses to the same date whether the current
            // culture reads the day or the month first.
            DataUltCompra = Convert.ToDateTime("01/01/1900");
            DataUltVenda = Convert.ToDateTime("01/01/1900");
            // PrecoVenda starts at 1 while every cost starts at 0.
            PrecoVenda = 1;
            JaExiste = false;
            FormaCompra = "NE";
            QIdealPrateleira = 0;
            QIdealDeposito = 0;
            QMinima  = 0;
            QMaxima = 0;
            QPontoReposicao = 0;
            QDiasMinimo = 0;
            QDiasMaximo = 0;
            QRestricaoMinima = 0;
            QRestricaoMaxima = 0;
            QExposicao = 0;
            Markup = 0;
            FlagSuspensoCompra = "N";
            FlagSuspensoVenda = "N";
            Endereco = "";
            EnderecoDeposito = "";
        }
    }
}
