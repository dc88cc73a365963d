/*
 * Defines CPG, a record whose Tipo is one of three codes and which carries a list of CPGParcela
 * rows, and CPGParcela, which describes one Parcela with its counting rule, rates, dates and its
 * own Natureza, Carteira and Especie objects. Each class pairs static tables of anonymous
 * Nome/Valor entries with plain arrays of the accepted codes, and each constructor assigns a
 * default to every property. CPG.Codigo and CPGParcela.CodCPG are copied from Iniciante.CPG at
 * construction, so they are null unless Iniciante's constructor or other code has set that static
 * first.
 */
using System;
using System.Collections.Generic;

namespace Modelo.Cadastro
{
    public class CPG
    {
        /// <summary>
        /// Typed as Object, so callers see no Nome or Valor members at compile time and have to
        /// reach the anonymous entries through reflection, dynamic or data binding. The codes P, C
        /// and L are repeated in TiposValidos, and nothing links the two arrays, so adding a type
        /// means editing both.
        /// </summary>
        public static Object Tipos = new[] { new {Nome="Parcelada", Valor="P"},
                                             new {Nome="Crediário", Valor="C"},
                                             new {Nome="Livre de Débito", Valor="L"} };
        /// <summary>
        /// Plain list of the accepted Tipo codes, in the same order as Tipos.
        /// </summary>
        public static string[] TiposValidos = {"P", "C", "L"};

        public static Object Statuss = new[] { new {Nome="Ativa", Valor="A"},
                                               new {Nome="Inativa", Valor="I"} };
        public static string[] StatussValidos = {"A", "I"};

        public string Codigo { get; set; }
        public string Nome { get; set; }
        /// <summary>
        /// Tipo holds a code and TipoNome its display text; no setter derives one from the other,
        /// so changing Tipo means setting TipoNome as well, and the same holds for Status and
        /// StatusNome.
        /// </summary>
        public string Tipo { get; set; }
        public string TipoNome { get; set; }
        public decimal PercEntrada { get; set; }
        public decimal NumPrestacoes { get; set; }
        public decimal DiaVencPrestacao { get; set; }
        public decimal TaxaCredito { get; set; }
        public decimal XComissao { get; set; }
        public decimal ValorMinimo { get; set; }
        public string Status { get; set; }
        public string StatusNome { get; set; }
        /// <summary>
        /// A public field rather than a property, created empty by the constructor so rows can be
        /// added without a null check. Each row's CodCPG comes from Iniciante.CPG when that row is
        /// built, not from this object's Codigo, so the two match only if both read the same static
        /// value.
        /// </summary>
        public List<CPGParcela> Parcelas;
        public decimal ValorDebito { get; set; }
        public decimal Adiantamentos { get; set; }
        public decimal ValorDespesaFinanceira { get; set; }
        public decimal PercDespesaFinanceira { get; set; }
        public decimal DiasRepasse { get; set; }
        public DateTime DataBase { get; set; }
        public decimal CustoBoleto { get; set; }
        public decimal TaxaPermanencia { get; set; }
        public decimal DiasPermanencia { get; set; }
        public decimal TaxaAdministrativa { get; set; }

        public CPG ()
        {
            // Copies the string Iniciante.CPG holds right now; a later assignment to that static
            // does not reach this object.
            Codigo = Iniciante.CPG;
            Nome = "Genérica";
            Tipo = "P";
            TipoNome = "Parcelada";
            PercEntrada = 0;
            NumPrestacoes = 0;
            DiaVencPrestacao = 1;
            TaxaCredito = 0;
            XComissao = 1;
            ValorMinimo = 0;
            Status = "A";
            StatusNome = "Ativa";
            Parcelas = new List<CPGParcela>();
            ValorDebito = 0;
            Adiantamentos = 0;
            ValorDespesaFinanceira = 0;
            PercDespesaFinanceira = 0;
            DiasRepasse = 2;
            // Local clock time at construction, time of day included.
            DataBase = DateTime.Now;
            CustoBoleto = 0;
            TaxaPermanencia = 0;
            DiasPermanencia = 0;
            TaxaAdministrativa = 0;
        }
    }

    public class CPGParcela
    {

        /// <summary>
        /// Four codes for FormaContagem; FormasContagemValidas repeats them in the same order.
        /// </summary>
        public static Object FormasContagem = new[] { new {Nome="Dias da Data de Emissão", Valor="EM"},
                                                         new {Nome="Dias do Início do Mês", Valor="IM"},
                                                         new {Nome="Dias Fora o Mês", Valor="FM"},
                                                         new {Nome="Dias Fora a Quinzena", Valor="FQ"} };
        public static string[] FormasContagemValidas = { "EM", "IM", "FM", "FQ" };

        public static Object FormasReajuste = new[] { new {Nome="Parcela Não Indexada", Valor="NN"},
                                                         new {Nome="Parcela Indexada no Faturamento", Valor="SF"},
                                                         new {Nome="Parcela Indexada no Pagamento", Valor="SP"} };
        public static string[] FormasReajusteValidas = { "NN", "SF", "SP" };

        public static Object FlagPagas = new[] { new {Nome="Parcela Gerada Aberta", Valor="N"},
                                                         new {Nome="Parcela Gerada Quitada", Valor="S"} };
        /// <summary>
        /// Lists S before N, the reverse of FlagPagas, so the two line up by membership only, not
        /// by position.
        /// </summary>
        public static string[] FlagPagasValidos = { "S", "N" };

        public string CodCPG { get; set; }
        public string Parcela { get; set; }
        public string FormaContagem { get; set; }
        public string FormaContagemNome { get; set; }
        public decimal Dias { get; set; }
        public decimal Taxa { get; set; }
        public decimal Variacao { get; set; }
        public DateTime DataFixa { get; set; }
        public string FlagPaga { get; set; }
        public string FlagPagaNome { get; set; }
        /// <summary>
        /// The constructor gives each row new Natureza, Carteira and Especie objects, so two rows
        /// share one of these only if a caller assigns the same instance.
        /// </summary>
        public Natureza Natureza { get; set; }
        public Carteira Carteira { get; set; }
        public Especie Especie { get; set; }
        public decimal XComissao { get; set; }
        public decimal DescIncond { get; set; }
        public decimal TaxaPermanencia { get; set; }
        public decimal DiasPermanencia { get; set; }
        public decimal TaxaAdminist { get; set; }
        public decimal PercMulta { get; set; }
        public string Indice { get; set; }
        public string FormaReajuste { get; set; }
        public string FormaReajusteNome { get; set; }
        public DateTime Data { get; set; }
        public decimal Valor { get; set; }
        public decimal ValorBruto { get; set; }
        public decimal ValorComissao { get; set; }
        public string Bandeira { get; set; }


        public CPGParcela()
        {
            // Read from the static at construction; see CPG.Codigo for why it can be null.
            CodCPG = Iniciante.CPG;
            Parcela = "001";
            FormaContagem = "EM";
            FormaContagemNome = "Dias da Emissão";
            Dias = 0;
            Taxa = 100;
            Variacao = 0;
            // Day and month are both 01, so the result is 1 January 1900 whether the current
            // culture reads day-first or month-first.
            DataFixa = DateTime.Parse("01/01/1900");
            FlagPaga = "N";
            FlagPagaNome = "Não";
            Natureza = new Natureza();
            Carteira = new Carteira();
            Especie = new Especie();
            XComissao = 1;
            DescIncond = 0;
            TaxaPermanencia = 1;
            DiasPermanencia = 0;
            TaxaAdminist = 0;
            PercMulta = 2;
            Indice = "";
            FormaReajuste = "NN";
            FormaReajusteNome = "Parcela Não Indexada";
            Bandeira = "";

            // Data gets the current local time; DataFixa keeps its separate 1900 value.
            Data = DateTime.Now;
            Valor = 0;
            ValorBruto = 0;
            ValorComissao = 0;
        }

    }
}
