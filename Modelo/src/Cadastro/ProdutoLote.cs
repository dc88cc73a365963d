/*
 * Describes a product lot, with release and status codes, several dates and a set of decimal
 * balances. Static arrays list the accepted codes and pair each code with a display label. The
 * constructor gives every property a non-null default, so a new lot starts with Liberacao "N" and
 * Status "Q", both taken from those lists.
 */
using System;
using Framework;

namespace Modelo.Cadastro
{
    public class ProdutoLote
    {
        /// <summary>
        /// Shared by every instance. The codes here appear in the same order in Liberacoes, and the
        /// constructor's default "N" is one of them.
        /// </summary>
        public static string[] LiberacaoesValidas = new string[] { "S", "N" };
        public static object Liberacoes = new KeyValue<string, string>[] 
        { 
            new KeyValue<string, string>("Liberado","S"),new KeyValue<string, string>("Não Liberado","N") 
        };
        /// <summary>
        /// StatussValidos and Statuss list the same three codes in the same order. Each pair gives
        /// the label first and the code second.
        /// </summary>
        public static string[] StatussValidos = new string[] { "L", "R", "Q" };
        public static object Statuss = new KeyValue<string, string>[] 
        { 
            new KeyValue<string, string>("Liberado","L"),new KeyValue<string, string>("Rejeitado","R"),new KeyValue<string, string>("Quarentena","Q") 
        };
        public ProdutoLote()
        {
            this.SeqProduto = "";
            this.CodProduto = "";
            this.ProdutoNome = "";
            this.Numero = "00001";
            this.Saldo = 0;
            // "01/01/1900" parses to January 1, 1900 whether the current culture reads the day or
            // the month first, since both parts are 01. The same holds for the other date
            // defaults.
            this.DataValidade = DateTime.Parse("01/01/1900");
            this.DataLiberacao = DateTime.Parse("01/01/1900");
            this.Liberacao = "N";
            this.Status = "Q";
            this.DataFabricacao = DateTime.Parse("01/01/1900");
            this.MotivoNConformidade = "ND";
            this.Descricao = "";
            this.FatorCorrecao = 1;
            this.Quantidade = 0;
            this.QuantidadeLiberada = 0;
            this.SaldoLiberado = 0;
            this.SaldoQuarentena = 0;
            this.SaldoBloqueado = 0;
            this.QuantidadeAlocada = 0;
            this.SaldoDisponivel = 0;
            // Parsing "8" gives the decimal 8 in any culture, because the text has no separator.
            this.Fracao = decimal.Parse("8");
            // OrdemUso is text built year first from the creation time, on the 24-hour clock, so
            // sorting lots by it follows creation order.
            this.OrdemUso = DateTime.Now.ToString("yyyyMMddHHmmss");
            this.VaiParaNFe = "N";
        }

        public string SeqProduto { get; set; }
        public string CodProduto { get; set; }
        public string ProdutoNome { get; set; }
        public string Numero { get; set; }
        public decimal Saldo { get; set; }
        public DateTime DataValidade { get; set; }
        public DateTime DataLiberacao { get; set; }
        public string Liberacao { get; set; }
        public string Status { get; set; } 
        public string MotivoNConformidade { get; set; }
        public string Descricao { get; set; }
        public DateTime DataFabricacao { get; set; }
        public decimal FatorCorrecao { get; set; }
        public decimal Quantidade { get; set; }
        public decimal QuantidadeLiberada { get; set; }
        public decimal SaldoLiberado { get; set; }
        public decimal SaldoQuarentena { get; set; }
        public decimal SaldoBloqueado { get; set; }
        public decimal QuantidadeAlocada { get; set; }
        public decimal SaldoDisponivel { get; set; }  
        public decimal Fracao { get; set; }
        public string OrdemUso { get; set; }
        public string VaiParaNFe { get; set; }
    }
}
