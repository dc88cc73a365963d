/*
 * Defines a tax record whose properties hold short codes and decimals. For most code fields a
 * static table pairs each display name with its code, beside a string array of the valid codes
 * alone. The constructor assigns every property, mostly to the neutral code "N" or to zero, so a
 * new instance is complete before any caller sets a field. Nothing in the class checks a property
 * against its array; that test is left to code that uses the arrays.
 */
using System;

namespace Modelo.Cadastro
{
    /// <summary>
    /// Tax registration. Each flag field holds a code from its own *Validos array, and the option
    /// lists are anonymous objects with Nome and Valor.
    /// </summary>
    public class Imposto
    {

        // Tipo
        public static Object Tipos = new[] {   new {Nome="IPI", Valor="IPI"},
                                                    new {Nome="ICMS", Valor="ICMS"},
                                                    new {Nome="ST", Valor="ICMR"},
                                                    new {Nome="ISS", Valor="ISS"},
                                                    new {Nome="PIS", Valor="PIS"},
                                                    new {Nome="COFINS", Valor="COF"},
                                                    new {Nome="II", Valor="II"}};
        /// <summary>
        /// The array holds the Valor codes, not the display names. So "ST" picked from Tipos is
        /// stored as "ICMR", and "COFINS" as "COF". Testing a name such as "ST" against this array
        /// fails.
        /// </summary>
        public static string[] TipoValidos = { "IPI", "ICMS", "ICMR", "ISS", "PIS", "COF", "II" };


        // SOMA NOTA     
        public static Object SomasNota = new[] {   
                                                new {Nome="Não Soma", Valor="N"},
                                                new {Nome="Soma na Nota", Valor="+"},
                                                new {Nome="Subtrai da Nota", Valor="-"},
                                                new {Nome="Soma no Item", Valor="&"},
                                                new {Nome="Subtrai do Item", Valor="#"}};
        /// <summary>
        /// Codes here are single symbols rather than letters. Going by the names in SomasNota,
        /// "&amp;" and "#" act on the item instead of the note, so a test for "+" or "-" alone
        /// misses the item cases.
        /// </summary>
        public static string[] SomasNotaValidas = { "N", "+", "-", "&", "#" };

        // FLAG SOMA REDUCAO
        public static Object SomasReducao = new[] {   
                                                new {Nome="Neutro", Valor="N"},
                                                new {Nome="Soma Redução na Nota", Valor="+"},
                                                new {Nome="Subtrai Redução da Nota", Valor="-"}};
        public static string[] SomasReducaoValidas = { "N", "+", "-" };

        // FLAG DEBITO CREDITO
        public static Object FlagsDebitoCredito = new[] {   
                                                new {Nome="Neutro", Valor="N"},
                                                new {Nome="Gera Crédito", Valor="C"},
                                                new {Nome="Gera Débito", Valor="D"}};
        /// <summary>
        /// The order here is N, D, C, while FlagsDebitoCredito lists N, C, D. A Contains-style
        /// lookup ignores order, so the difference does not change which codes pass.
        /// </summary>
        public static string[] FlagsDebitoCreditoValidos = { "N", "D", "C" };


        // MOTIVO DESONERACAO ICMS
        public static Object MotivosDesoneracao = new[] {   
            new {Nome="Sem Desoneração", Valor=""},
            new {Nome="Taxi", Valor="1"},
            new {Nome="Produtor Agropecuário", Valor="3"},
            new {Nome="Frotista / Locadora", Valor="4"},
            new {Nome="Diplomático / Consular", Valor="5"},
            new {Nome="Utilitários e Motos da AM Ocidenteal e Áreas Livre Comércio", Valor="6"},
            new {Nome="SUFRAMA", Valor="7"},
            new {Nome="Venda a Órgão Público", Valor="8"},
            new {Nome="Outros (MP 2011/004", Valor="9"},
            new {Nome="Deficiente Condutor (Convênio ICMS 38/12)", Valor="10"},
            new {Nome="Deficiente Nãi Condutor (Convênio ICMS 38/12)", Valor="11"},
            new {Nome="Órgão de Fomento e Desenvolvimento Agropecuário", Valor="12"}};
        /// <summary>
        /// The empty string is listed, so blank input passes validation.
        /// </summary>
        public static string[] MotivosDesoneracaoValidos = { "", "1", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" };


        // MODALIDADE BASE DE CALCULO
        public static Object ModalidadesBC = new[] {   
                                                    new {Nome="Margem Valor Agregado", Valor="0"},
                                                    new {Nome="Pauta (Valor)", Valor="1"},
                                                    new {Nome="Preço Tabela Máximo (Valor)", Valor="2"},
                                                    new {Nome="Valor da Operação", Valor="3"},
                                                    new {Nome="Margem Valor Agregado", Valor="4"},
                                                    new {Nome="Pauta (Valor)", Valor="5"}};
        /// <summary>
        /// The codes are digits stored as text, so a comparison must be made as strings. For
        /// example, "03" is not in the array even though it means 3 as a number.
        /// </summary>
        public static string[] ModalidadesBCValidos = { "0", "1", "2", "3", "4", "5"};

        // DIFAL
        public static Object Difals = new[] {   
                                                new {Nome="Não", Valor="N"},
                                                new {Nome="Simples", Valor="S"},
                                                new {Nome="Dupla", Valor="D"}};
        public static string[] DifalsValidas = { "N", "S", "D" };


        // AGREGA BASE
        public static Object Somas = new[] {   
                                                new {Nome="Não Soma", Valor="N"},
                                                new {Nome="Soma", Valor="S"}};
        /// <summary>
        /// Only "N" and "S" pass here. Unlike SomasNotaValidas, "+" and "-" are not accepted, so
        /// the two flag families cannot share one array.
        /// </summary>
        public static string[] SomasValidas = { "N", "S" };


        /// <summary>
        /// The instance properties start here. The tables above are static, public and not
        /// readonly, so they are shared by every instance, and reassigning one changes what all
        /// callers see.
        /// </summary>
        public string Codigo { get; set; }
        public string TipoImposto { get; set; }
        public decimal Aliquota { get; set; }
        public decimal PercRedBase { get; set; }
        public decimal PercAgregado { get; set; }
        public string TotalECF { get; set; }
        /// <summary>
        /// QuadroNF is a decimal, not a code string.
        /// </summary>
        public decimal QuadroNF { get; set; }
        public string FlagSomaNota { get; set; }
        /// <summary>
        /// This name is a separate auto-property, not derived from FlagSomaNota. Setting the code
        /// leaves the stored name as it was until it is assigned too. FlagCredDebNome and
        /// FlagSomaRedNome work the same way.
        /// </summary>
        public string FlagSomaNotaNome { get; set; }
        public string FlagCredDeb { get; set; }
        public string FlagCredDebNome { get; set; }
        public string FlagSomaICMS { get; set; }
        public string FlagSomaICMR { get; set; }
        public string FlagSomaIPI { get; set; }
        public string FlagSomaISS { get; set; }
        public string FlagSomaRed { get; set; }
        public string FlagSomaRedNome { get; set; }
        public string CodEsquemaLF { get; set; }
        /// <summary>
        /// A 100 percent credit use means the full credit is used. At 50, a credit of 20 would
        /// count as 10.
        /// </summary>
        public decimal PercAproveitamento { get; set; }
        public string ModalidadeBC { get; set; }
        public string FlagDifal { get; set; }
        public decimal AliquotaDifal { get; set; }
        public decimal AliquotaFCP { get; set; }
        public string CodEnquadramentoIPI { get; set; }
        public string MotivoDesoneraICMS { get; set; }
        public decimal AliquotaSimples { get; set; }
        public string DiferencaAliquota { get; set; }


        /// <summary>
        /// Every property is given a value, so no string property of a new instance is null. Each
        /// flag with a matching valid array starts at a code in that array: TipoImposto "ICMS",
        /// FlagSomaNota "N", FlagCredDeb "N", FlagSomaRed "N", ModalidadeBC "3", FlagDifal "N" and
        /// MotivoDesoneraICMS "".
        /// </summary>
        public Imposto()
        {
            // Codigo starts empty, so a new tax has no code until one is assigned.
            Codigo = "";
            TipoImposto = "ICMS";
            Aliquota = 0;
            PercRedBase = 0;
            PercAgregado = 0;
            TotalECF = "A";
            QuadroNF = 1;
            FlagSomaNota = "N";
            FlagSomaNotaNome = "Neutro";
            FlagCredDeb = "N";
            FlagCredDebNome = "Neutro";
            // The four base-sum flags share the default "N", which is also the first code in
            // SomasValidas.
            FlagSomaICMS = "N";
            FlagSomaICMR = "N";
            FlagSomaIPI = "N";
            FlagSomaISS = "N";
            FlagSomaRed = "N";
            FlagSomaRedNome = "Neutro";
            // CodEsquemaLF refers to a RegraFiscalEsquema Codigo.
            CodEsquemaLF = "LF11";
            // A default of 100 leaves a credit at its full value until a lower percentage is set.
            PercAproveitamento = 100;
            // Modality 3 appears in ModalidadesBC as Valor da Operação.
            ModalidadeBC = "3";
            FlagDifal = "N";
            AliquotaDifal = 0;
            AliquotaFCP = 0;
            // CodEnquadramentoIPI has no valid array in this class, so the empty default is never
            // tested against a list here.
            CodEnquadramentoIPI = "";
            MotivoDesoneraICMS = "";
            AliquotaSimples = 0;
            // DiferencaAliquota is a string that starts at "N", separate from FlagDifal, which
            // also starts at "N". This class does not keep the two in step, so changing one leaves
            // the other as it was.
            DiferencaAliquota = "N";
        }
      
    }
}
