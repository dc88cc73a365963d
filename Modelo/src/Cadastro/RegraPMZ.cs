using Framework;

namespace Modelo.Cadastro
{
    public class RegraPMZ
    {
        public RegraPMZ() 
        { 
            this.Codigo = ""; 
            this.Ordem = ""; 
            this.Nome = "";
            // Under ordinal comparison, "z" sorts after "" and after any text made only of digits
            // or uppercase letters, such as an NCM value of digits, but before text such as "za".
            this.Filial = ""; this.FilialI = ""; this.FilialS = "z";
            this.GrupoImpostosProd = ""; this.GrupoImpostosProdI = ""; this.GrupoImpostosProdS = "z";
            this.NCM = ""; this.NCMI = ""; this.NCMS = "z";
            this.Grupo = ""; this.GrupoI = ""; this.GrupoS = "z";
            this.Subgrupo = ""; this.SubgrupoI = ""; this.SubgrupoS = "z";
            this.Familia = ""; this.FamiliaI = ""; this.FamiliaS = "z";
            this.Produto = ""; this.ProdutoI = ""; this.ProdutoS = "z";
            this.Fornecedor = ""; this.FornecedorI = ""; this.FornecedorS = "z";
            this.RegiaoFiscalOrigem = ""; this.RegiaoFiscalOrigemI = ""; this.RegiaoFiscalOrigemS = "z";
            this.GrupoPreco = ""; this.GrupoPrecoI = ""; this.GrupoPrecoS = "z";
            // No scale is fixed for these decimals here, and nothing in the class ties a value to
            // a percent or a fraction form.
            this.Markup = 0; this.Margem = 0; this.Comissao = 0; this.CustoFixo = 0;
            this.IPI = 0; this.ICMS = 0; this.ST = 0; this.MVA = 0; this.PIS = 0; this.COFINS = 0; this.Outros = 0;
            // The nine Cab texts default to the name of their rate, with "Comissão" and "Custo
            // Fixo" written out in full rather than as the property suffix.
            this.CabComissao = "Comissão";
            this.CabCustoFixo = "Custo Fixo";
            this.CabIPI = "IPI";
            this.CabICMS = "ICMS";
            this.CabST = "ST";
            this.CabMVA = "MVA";
            this.CabPIS = "PIS";
            this.CabCOFINS = "COFINS";
            this.CabOutros = "Outros";
        }
        public string Codigo { get; set; }
        /// <summary>
        /// Ordem is text, so ordering by it compares characters: "10" sorts before "9".
        /// </summary>
        public string Ordem { get; set; }
        public string Nome { get; set; }
        public string Filial { get; set; }
        public string FilialI { get; set; }
        public string FilialS { get; set; }
        public string GrupoImpostosProd { get; set; }
        public string GrupoImpostosProdI { get; set; }
        public string GrupoImpostosProdS { get; set; }
        public string NCM { get; set; }
        public string NCMI { get; set; }
        public string NCMS { get; set; }
        public string Grupo { get; set; }
        public string GrupoI { get; set; }
        public string GrupoS { get; set; }
        public string Subgrupo { get; set; }
        public string SubgrupoI { get; set; }
        public string SubgrupoS { get; set; }
        public string Familia { get; set; }
        public string FamiliaI { get; set; }
        public string FamiliaS { get; set; }
        public string Produto { get; set; }
        public string ProdutoI { get; set; }
        public string ProdutoS { get; set; }
        public string Fornecedor { get; set; }
        public string FornecedorI { get; set; }
        public string FornecedorS { get; set; }
        public string RegiaoFiscalOrigem { get; set; }
        public string RegiaoFiscalOrigemI { get; set; }
        public string RegiaoFiscalOrigemS { get; set; }
        public string GrupoPreco { get; set; }
        public string GrupoPrecoI { get; set; }
        public string GrupoPrecoS { get; set; }
        public decimal Markup { get; set; }
        public decimal Margem { get; set; }
        public decimal Comissao { get; set; }
        public decimal CustoFixo { get; set; }
        public decimal IPI { get; set; }
        public decimal ICMS { get; set; }
        public decimal ST { get; set; }
        public decimal MVA { get; set; }
        public decimal PIS { get; set; }
        public decimal COFINS { get; set; }
        public decimal Outros { get; set; }
        public string CabComissao { get; set; }
        public string CabCustoFixo { get; set; }
        public string CabIPI { get; set; }
        public string CabICMS { get; set; }
        public string CabST { get; set; }
        public string CabMVA { get; set; }
        public string CabPIS { get; set; }
        public string CabCOFINS { get; set; }
        public string CabOutros { get; set; }
    }
}
