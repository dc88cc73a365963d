/*
 * Describes an Especie: a Tipo code chosen from eight options, a name, an EndTef text and five S/N
 * flags, each paired with a display name. The Tipos table and TiposValidos list the same codes in
 * the same order, including the non-letter code $. The constructor builds a Dinheiro entry with
 * every flag set to S and takes Codigo from Iniciante.Especie, which is null unless set first;
 * since each new CPGParcela creates an Especie, building a parcel runs this constructor too.
 */
using System;

namespace Modelo.Cadastro
{
    public class Especie
    {
        public static Object Tipos = new[] {   new {Nome="Cheque", Valor="C"},
                                                    new {Nome="Dinheiro", Valor="$"},
                                                    new {Nome="Cartão de Crédito", Valor="R"},
                                                    new {Nome="Cartão de Débito", Valor="B"},
                                                    new {Nome="Boleto / Duplicata", Valor="D"},
                                                    new {Nome="Promissória", Valor="P"},
                                                    new {Nome="Crediário", Valor="K"},
                                                    new {Nome="Convênio", Valor="V"}};
        public static string[] TiposValidos = { "C", "$", "R", "B", "D", "P", "K","V"};

        public string Codigo { get; set; }
        public string Tipo { get; set; }
        public string TipoNome { get; set; }
        public string Nome { get; set; }
        public string EndTef { get; set; }
        /// <summary>
        /// Each flag holds S or N and its Nome field holds the matching text; nothing derives one
        /// from the other, so both have to be set together.
        /// </summary>
        public string PermitePrazo { get; set; }
        public string PermitePrazoNome { get; set; }
        public string FlagCaixa { get; set; }
        public string FlagCaixaNome { get; set; }
        public string FlagPDV { get; set; }
        public string FlagPDVNome { get; set; }
        public string FlagPagamento { get; set; }
        public string FlagPagamentoNome { get; set; }
        public string FlagRecebimento { get; set; }
        public string FlagRecebimentoNome { get; set; }

        public Especie ()
        {
            Codigo = Iniciante.Especie;
            Tipo = "$";
            TipoNome = "Dinheiro";
            Nome = "Dinheiro";
            // A single space, not an empty string, so an empty check treats it as filled.
            EndTef = " ";
            PermitePrazo = "S";
            PermitePrazoNome = "Sim";
            FlagCaixa = "S";
            FlagCaixaNome = "Sim";
            FlagPDV = "S";
            FlagPDVNome = "Sim";
            FlagPagamento = "S";
            FlagPagamentoNome = "Sim";
            FlagRecebimento = "S";
            FlagRecebimentoNome = "Sim";
        }
    }
}
