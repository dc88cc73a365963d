using System.Collections.Generic;
using Framework;

namespace Modelo.Cadastro
{
    public class RegraCredito
    {
        /// <summary>
        /// Typed as object, so reaching the pairs through the static type needs a cast back to
        /// KeyValue&lt;string, string&gt;[]. Each pair gives the label first and the code second.
        /// </summary>
        public static object Fatos = new KeyValue<string, string>[] 
        { 
            new KeyValue<string, string>("Saída para Cliente","SC"), 
            new KeyValue<string, string>("Saída para Fornecedor","SF"), 
            new KeyValue<string, string>("Entrada de Cliente","EC"), 
            new KeyValue<string, string>("Entrada de Fornecedor","EF") 
        };
        public static string[] FatosValidos = new string[] { "SC", "SF", "EC", "EF" };
        public RegraCredito() 
        { 
            this.Codigo = ""; 
            // "SC" is the first code in FatosValidos, so a new rule starts with a listed fact.
            this.Fato = "SC"; 
            this.Ordem = ""; 
            this.Nome = "";
            this.Agente = ""; this.AgenteI = ""; this.AgenteS = "z";
            this.TipoNota = ""; this.TipoNotaI = ""; this.TipoNotaS = "z";
            this.CategoriaCredito = ""; this.CategoriaCreditoI = ""; this.CategoriaCreditoS= "z";
            this.CFOP = ""; this.CFOPI = ""; this.CFOPS = "z";
            this.Operador = ""; this.OperadorI = ""; this.OperadorS = "z";
            this.Destinacao = ""; this.DestinacaoI = ""; this.DestinacaoS = "z";
            this.Filial = ""; this.FilialI = ""; this.FilialS = "z";
            this.RegiaoFiscalOrigem = ""; this.RegiaoFiscalOrigemI = ""; this.RegiaoFiscalOrigemS = "z";
            this.RegiaoFiscalDestino = ""; this.RegiaoFiscalDestinoI = ""; this.RegiaoFiscalDestinoS = "z";
            this.Territorio = ""; this.TerritorioI = ""; this.TerritorioS = "z";
            this.Transacao = ""; this.TransacaoI = ""; this.TransacaoS = "z";
            this.LocalFaturamento = ""; this.LocalFaturamentoI = ""; this.LocalFaturamentoS = "z";
            this.Natureza = ""; this.NaturezaI = ""; this.NaturezaS = "z";
            // 9999999999 exceeds the range of int, so the literal is a long and converts to
            // decimal implicitly and exactly.
            this.Valor = 0; this.ValorI = 0; this.ValorS = 9999999999;
            this.TipoAgente = ""; this.TipoAgenteI = ""; this.TipoAgenteS = "z";
            this.Condicoes = new List<CPG>();
        }
        public string Codigo { get; set; }
        public string Fato { get; set; }
        /// <summary>
        /// Ordem is text, so ordering by it compares characters: "10" sorts before "9".
        /// </summary>
        public string Ordem { get; set; }
        public string Nome { get; set; }
        public string Agente { get; set; }
        public string AgenteI { get; set; }
        public string AgenteS { get; set; }
        public string TipoNota { get; set; }
        public string TipoNotaI { get; set; }
        public string TipoNotaS { get; set; }
        public string CategoriaCredito { get; set; }
        public string CategoriaCreditoI { get; set; }
        public string CategoriaCreditoS { get; set; }
        public string CFOP { get; set; }
        public string CFOPI { get; set; }
        public string CFOPS { get; set; }
        public string Operador { get; set; }
        public string OperadorI { get; set; }
        public string OperadorS { get; set; }
        public string Destinacao { get; set; }
        public string DestinacaoI { get; set; }
        public string DestinacaoS { get; set; }
        public string Filial { get; set; }
        public string FilialI { get; set; }
        public string FilialS { get; set; }
        public string RegiaoFiscalOrigem { get; set; }
        public string RegiaoFiscalOrigemI { get; set; }
        public string RegiaoFiscalOrigemS { get; set; }
        public string RegiaoFiscalDestino { get; set; }
        public string RegiaoFiscalDestinoI { get; set; }
        public string RegiaoFiscalDestinoS { get; set; }
        public string Territorio { get; set; }
        public string TerritorioI { get; set; }
        public string TerritorioS { get; set; }
        public string Transacao { get; set; }
        public string TransacaoI { get; set; }
        public string TransacaoS { get; set; }
        public string LocalFaturamento { get; set; }
        public string LocalFaturamentoI { get; set; }
        public string LocalFaturamentoS { get; set; }
        public string Natureza { get; set; }
        public string NaturezaI { get; set; }
        public string NaturezaS { get; set; }
        public decimal Valor { get; set; }
        public decimal ValorI { get; set; }
        public decimal ValorS { get; set; } 
        public string TipoAgente { get; set; }
        public string TipoAgenteI { get; set; }
        public string TipoAgenteS { get; set; }
        public List<CPG> Condicoes;
        
    }
}
