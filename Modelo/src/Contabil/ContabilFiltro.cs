using System.Collections.Generic;

namespace Modelo.Contabil
{
    public class ContabilFiltro
    {
        public string Codigo { get; set; }
        public string Fato { get; set; }
        public string Ordem { get; set; }
        public string Nome { get; set; }
        public string AgenteI { get; set; }
        public string AgenteS { get; set; }
        public string NatOperacaoI { get; set; }
        public string NatOperacaoS { get; set; }
        public string EspecieI { get; set; }
        public string EspecieS { get; set; }
        public string FilialI { get; set; }
        public string FilialS { get; set; }
        public string RegiaoFiscalOrigemI { get; set; }
        public string RegiaoFiscalOrigemS { get; set; }
        public string RegiaoFiscalDestinoI { get; set; }
        public string RegiaoFiscalDestinoS { get; set; }
        public string TransacaoI { get; set; }
        public string TransacaoS { get; set; }
        public string GrupoI { get; set; }
        public string GrupoS { get; set; }
        public string SubgrupoI { get; set; }
        public string SubgrupoS { get; set; }
        public string ProdutoI { get; set; }
        public string ProdutoS { get; set; }
        public string NaturezaI { get; set; }
        public string NaturezaS { get; set; }
        public string CPGI { get; set; }
        public string CPGS { get; set; }
        public string TipoAgenteI { get; set; }
        public string TipoAgenteS { get; set; }
        public string OSI { get; set; }
        public string OSS { get; set; }
        public string GFI { get; set; }
        public string GFS { get; set; }
        public string CarteiraI { get; set; }
        public string CarteiraS { get; set; }
        public string ContaCaixaI { get; set; }
        /// <summary>
        /// ContaCaixaI pairs with ContacaixaS, which is spelled with a lowercase c, so anything
        /// that binds by property name must use that exact spelling.
        /// </summary>
        public string ContacaixaS { get; set; }
        public string CFOPI { get; set; }
        public string CFOPS { get; set; }
        public string OperadorI { get; set; }
        public string OperadorS { get; set; }
        public string DestinacaoI { get; set; }
        public string DestinacaoS { get; set; }
        public string PadraoI { get; set; }
        public string PadraoS { get; set; }
        public string LocalFatI { get; set; }
        public string LocalFatS { get; set; }

        /// <summary>
        /// Mascaras is a public field created empty for each instance, and it is never null unless
        /// replaced.
        /// </summary>
        public IList<ContFiltroMascara> Mascaras = new List<ContFiltroMascara>();

        public ContabilFiltro()
        {
            Codigo = "";
            // Fato defaults to "SC", whereas RegraContabil starts its Fato empty.
            Fato = "SC";
            Ordem = "";
            Nome = "";
            AgenteI = "";
            AgenteS = "z";
            NatOperacaoI = "";
            NatOperacaoS = "z";
            EspecieI = "";
            EspecieS = "z";
            FilialI = "";
            FilialS = "Z";
            RegiaoFiscalOrigemI = "";
            RegiaoFiscalOrigemS = "z";
            RegiaoFiscalDestinoI = "";
            RegiaoFiscalDestinoS = "z";
            TransacaoI = "";
            TransacaoS = "z";
            GrupoI = "";
            GrupoS = "z";
            SubgrupoI = "";
            SubgrupoS = "z";
            ProdutoI = "";
            ProdutoS = "z";
            NaturezaI = "";
            NaturezaS = "z";
            CPGI = "";
            CPGS = "z";
            TipoAgenteI = "";
            TipoAgenteS = "z";
            OSI = "";
            OSS = "z";
            GFI = "";
            GFS = "z";
            CarteiraI = "";
            CarteiraS = "z";
            ContaCaixaI = "";
            ContacaixaS = "z";
            CFOPI = "";
            CFOPS = "z";
            OperadorI = "";
            OperadorS = "z";
            DestinacaoI = "";
            DestinacaoS = "z";
            PadraoI = "";
            PadraoS = "z";
            LocalFatI = "";
            LocalFatS = "z";

        }

    }
}
