/*
 * Describes one rule line: a Codigo, a tax from Impostos, a column from Colunas, a value kind from
 * Valores and a sign from Operacoes. Each option set appears twice, as a static Object table of
 * anonymous Nome/Valor entries and as a string array of the accepted codes in the same order, and
 * nothing ties the two together, so adding or renaming a code means editing both. The constructor
 * fills a default line LF01 that pairs the ICMS tax and ICMS value with column MCONT and the +
 * sign.
 */
using System;

namespace Modelo.Cadastro
{
    public class RegraFiscalEsquema
    {
        /// <summary>
        /// The entry shown as ST carries the code ICMR, so code that tests TipoImposto has to
        /// compare against ICMR, not ST.
        /// </summary>
        public static Object Impostos = new[] {   new {Nome="IPI", Valor="IPI"},
                                                    new {Nome="ICMS", Valor="ICMS"},
                                                    new {Nome="ST", Valor="ICMR"},
                                                    new {Nome="ISS", Valor="ISS"}};
        public static string[] ImpostosValidos = { "IPI", "ICMS", "ICMR", "ISS" };


        /// <summary>
        /// Sixteen codes: the five starting with P belong to entries named Livro Padrão and the
        /// eleven starting with M to entries named Livro Magnético, so the M side has six columns
        /// the P side lacks (MSUSP, MDIF, MNINC, MSTRI, MREDB, MST). Several Nome texts end with a
        /// space, so matching on Valor avoids trimming.
        /// </summary>
        public static Object Colunas = new[] {   
                                                    new {Nome="Valor Contábil - Livro Padrão ", Valor="PCONT"},
                                                    new {Nome="Base de Cálculo - Livro Padrão ", Valor="PBASE"},
                                                    new {Nome="Valor Tributado - Livro Padrão ", Valor="PTRIB"},
                                                    new {Nome="Valor Isento - Livro Padrão ", Valor="PISEN"},
                                                    new {Nome="Valor Outros - Livro Padrão ", Valor="POUT"},
                                                    new {Nome="Valor Contábil - Livro Magnético ", Valor="MCONT"},
                                                    new {Nome="Base de Cálculo - Livro Magnético ", Valor="MBASE"},
                                                    new {Nome="Valor Tributado - Livro Magnético ", Valor="MTRIB"},
                                                    new {Nome="Valor Isento - Livro Magnético ", Valor="MISEN"},
                                                    new {Nome="Valor Outros - Livro Magnético ", Valor="MOUT"},
                                                    new {Nome="Valor Suspenso - Livro Magnético ", Valor="MSUSP"},
                                                    new {Nome="Valor Diferido - Livro Magnético ", Valor="MDIF"},
                                                    new {Nome="Valor Não Incidente - Livro Magnético ", Valor="MNINC"},
                                                    new {Nome="Valor Sem Aprovação - Livro Magnético ", Valor="MSTRI"},
                                                    new {Nome="Valor Redução da Base - Livro Magnético ", Valor="MREDB"},
                                                    new {Nome="Valor Subst Tributária - Livro Magnético ", Valor="MST"}};
        public static string[] ColunasValidas = { "PCONT", "PBASE", "PTRIB", "PISEN", "POUT", "MCONT", "MBASE", "MTRIB",
                                                    "MISEN", "MOUT", "MSUSP", "MDIF", "MNINC", "MSTRI", "MREDB", "MST"};

        /// <summary>
        /// Twenty-nine codes in groups: amounts for six taxes (ICMS, ICMR, IPI, ISS, PIS, COF) plus
        /// NOTA, then the prefixes B, R and RVR over the same six taxes in the same order, then
        /// four single extras. For example RPIS is the entry named Redução da Base PIS, while
        /// RVRPIS is Redução do Imposto PIS.
        /// </summary>
        public static Object Valores = new[] {   
                                                    new {Nome="Valor Imposto ICMS ", Valor="ICMS"},
                                                    new {Nome="Valor Imposto ICMR ", Valor="ICMR"},
                                                    new {Nome="Valor Imposto IPI", Valor="IPI"},
                                                    new {Nome="Valor Imposto ISS", Valor="ISS"},
                                                    new {Nome="Valor Imposto PIS", Valor="PIS"},
                                                    new {Nome="Valor Imposto COFINS ", Valor="COF"},
                                                    new {Nome="Valor da Nota ", Valor="NOTA"},
                                                    new {Nome="Base Cálculo ICMS", Valor="BICMS"},
                                                    new {Nome="Base Cálculo ICMR", Valor="BICMR"},
                                                    new {Nome="Base Cálculo IPI", Valor="BIPI"},
                                                    new {Nome="Base Cálculo ISS", Valor="BISS"},
                                                    new {Nome="Base Cálculo PIS", Valor="BPIS"},
                                                    new {Nome="Base Cálculo COFINS ", Valor="BCOF"},
                                                    new {Nome="Redução da Base ICMS", Valor="RICMS"},
                                                    new {Nome="Redução da Base ICMR", Valor="RICMR"},
                                                    new {Nome="Redução da Base IPI", Valor="RIPI"},
                                                    new {Nome="Redução da Base ISS", Valor="RISS"},
                                                    new {Nome="Redução da Base PIS", Valor="RPIS"},
                                                    new {Nome="Redução da Base COFINS", Valor="RCOF"},
                                                    new {Nome="Redução do Imposto ICMS", Valor="RVRICMS"},
                                                    new {Nome="Redução do Imposto ICMR", Valor="RVRICMR"},
                                                    new {Nome="Redução do Imposto IPI", Valor="RVRIPI"},
                                                    new {Nome="Redução do Imposto ISS", Valor="RVRISS"},
                                                    new {Nome="Redução do Imposto PIS", Valor="RVRPIS"},
                                                    new {Nome="Redução do Imposto COFINS", Valor="RVRCOF"},
                                                    new {Nome="FCP/FEM Subst Tributária ", Valor="FCPST"},
                                                    new {Nome="Desoneração ICMS", Valor="DESICMS"},
                                                    new {Nome="Agregado ICMR", Valor="AICMR"},
                                                    new {Nome="Dedução Previdência ", Valor="DEDPREV"}};
        /// <summary>
        /// ICMS and ICMR appear both here and in ImpostosValidos, so the same string means a tax in
        /// TipoImposto and a value in TipoValor; each field has to be checked against its own
        /// array.
        /// </summary>
        public static string[] ValoresValidos = { "ICMS", "ICMR", "IPI", "ISS", "PIS", "COF", "NOTA", 
                                                    "BICMS", "BICMR", "BIPI", "BISS", "BPIS", "BCOF", "RICMS", 
                                                    "RICMR", "RIPI", "RISS", "RPIS", "RCOF", "RVRICMS", "RVRICMR", 
                                                    "RVRIPI", "RVRISS", "RVRPIS", "RVRCOF", "FCPST", "DESICMS", "AICMR", "DEDPREV"};

        /// <summary>
        /// FlagSoma stores the code character itself, + or -, not the Nome text Soma or Subtrai.
        /// </summary>
        public static Object Operacoes = new[] {   
                                                    new {Nome="Soma", Valor="+"},
                                                    new {Nome="Subtrai", Valor="-"}};
        public static string[] OperacoesValidas = { "+", "-"};

        public string Codigo { get; set; }
        public string TipoImposto { get; set; }
        
        /// <summary>
        /// ColunaLivro takes a Colunas code and TipoValor a Valores code; the setters accept any
        /// string, so any check against ColunasValidas or ValoresValidos has to happen in the
        /// caller.
        /// </summary>
        public string ColunaLivro { get; set; } 
        public string TipoValor { get; set; }
        public string FlagSoma { get; set; }


        public RegraFiscalEsquema ()
        {
            Codigo = "LF01";
            TipoImposto = "ICMS";
            ColunaLivro = "MCONT";
            TipoValor = "ICMS";
            FlagSoma = "+";
        }

    }
}
