using System.Collections.Generic;

namespace Modelo.Cadastro
{
    public class RegraContabil
    {
        public string Codigo { get; set; }
        public string Fato { get; set; }
        public string Ordem { get; set; }
        public string Nome { get; set; }
        public string AgenteI { get; set; }
        public string AgenteS { get; set; }
        public string TipoNotaI { get; set; }
        public string TipoNotaS { get; set; }
        public string NaturezaI { get; set; }
        public string NaturezaS { get; set; }
        public string EspecieI { get; set; }
        public string EspecieS { get; set; }
        public string CarteiraI { get; set; }
        public string CarteiraS { get; set; }
        public string ContaCaixaI { get; set; }
        public string ContaCaixaS { get; set; }
        public string CPGI { get; set; }
        public string CPGS { get; set; }
        public string CFOPI { get; set; }
        public string CFOPS { get; set; }
        public string OperadorI { get; set; }
        public string OperadorS { get; set; }
        public string DestinacaoI { get; set; }
        public string DestinacaoS { get; set; }
        public string FilialI { get; set; }
        public string FilialS { get; set; }
        public string RegiaoFiscalOrigemI { get; set; }
        public string RegiaoFiscalOrigemS { get; set; }
        public string RegiaoFiscalDestinoI { get; set; }
        public string RegiaoFiscalDestinoS { get; set; }
        public string TransacaoI { get; set; }
        public string TransacaoS { get; set; }
        public string LocalFaturamentoI { get; set; }
        public string LocalFaturamentoS { get; set; }
        public string GrupoI { get; set; }
        public string GrupoS { get; set; }

        /// <summary>
        /// Mascaras is a public field created empty for each instance. A new rule has no mask
        /// entries, and the list is never null unless replaced.
        /// </summary>
        public IList<RegraContabilMascara> Mascaras = new List<RegraContabilMascara>();

        public RegraContabil()
        {
            Codigo = "";
            Fato = "";
            Ordem = "";
            Nome = "";
            // If a pair is tested as I <= value <= S by ordinal string comparison, these defaults
            // admit a code such as "CX11": "" sorts before any string, and 'C' (67) is below 'z'
            // (122). A value such as "zz" sorts above "z", so the default pair does not take in
            // every possible string.
            AgenteI = "";
            AgenteS = "z";
            TipoNotaI = "";
            TipoNotaS = "z";
            NaturezaI = "";
            NaturezaS = "z";
            EspecieI = "";
            EspecieS = "z";
            CarteiraI = "";
            CarteiraS = "z";
            ContaCaixaI = "";
            ContaCaixaS = "z";
            CPGI = "";
            CPGS = "z";
            CFOPI = "";
            CFOPS = "z";
            OperadorI = "";
            OperadorS = "z";
            DestinacaoI = "";
            DestinacaoS = "z";
            FilialI = "";
            FilialS = "z";
            RegiaoFiscalOrigemI = "";
            RegiaoFiscalOrigemS = "z";
            RegiaoFiscalDestinoI = "";
            RegiaoFiscalDestinoS = "z";
            TransacaoI = "";
            TransacaoS = "z";
            // GrupoI and GrupoS start as "" and "z", like every other pair.
            LocalFaturamentoI = "";
            LocalFaturamentoS = "z";
            GrupoI = "";
            GrupoS = "z";
        }
    }
}
