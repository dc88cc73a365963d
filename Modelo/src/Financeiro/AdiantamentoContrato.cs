/*
 * Models an advance with its amounts, classifying codes, and the titles and entries tied to it,
 * and sets defaults for it at construction. Each code field (Tipo, Status, natureza, espécie, cost
 * centre) has a matching name field. The class never looks names up itself, so the constructor
 * fills them with a literal or a copy of the code. Tipos and Statuss pair display names with
 * codes, and TiposValidos and StatussValidos repeat those codes in the same order.
 */
using System;
using System.Collections.Generic;
using Modelo.Cadastro;

namespace Modelo.Financeiro
{
   /// <summary>
   /// Classe AdiantamentoContrato
   /// </summary>
   public class AdiantamentoContrato
   {
      public String Codigo { get; set; }
      public String Tipo { get; set; }
      public String TipoNome { get; set; }
      public String Status { get; set; }
      public String StatusNome { get; set; }
      public String CodOperadorAutorizacao { get; set; }
      public String CodClifor { get; set; }
      public String CliforNome { get; set; }
      public DateTime Data { get; set; }
      public Decimal ValorAutorizado { get; set; }
      public Decimal ValorAdiantado { get; set; }
      public Decimal ValorDevolvido { get; set; }
      public Decimal ValorAplicado { get; set; }
      public Decimal Saldo { get; set; }
      public String Texto { get; set; }
      public String Observacao { get; set; }
      public String Documento { get; set; }
      public String CodNatureza { get; set; }
      public String NaturezaNome { get; set; }
      public String CodEspecie { get; set; }
      public String EspecieNome { get; set; }
      public String CodCCusto { get; set; }
      public String CCustoNome { get; set; }

      /// <summary>
      /// Each instance starts with empty Titulos and Lancamentos lists, so callers can add entries
      /// without a null check. The constructor assigns fresh empty lists to both again.
      /// </summary>
      public List<AdiantamentoTitulo> Titulos = new List<AdiantamentoTitulo>();

      public List<String> Lancamentos = new List<String>();

      public AdiantamentoContrato()
      {
         this.Codigo = "";
         this.Tipo = "A";
         this.TipoNome = "Ad Cliente";
         this.Status = "A";
         this.StatusNome = "Aberta";
         this.CodOperadorAutorizacao = "";
         this.CodClifor = "";
         this.CliforNome = "";
         // Formatting the current time with the culture's short date pattern and parsing it back
         // drops the time of day, so Data holds today at midnight.
         this.Data = DateTime.Parse(DateTime.Now.ToShortDateString());
         this.ValorAutorizado = 0;
         this.Saldo = 0;
         this.Texto = "";
         this.Observacao = "";
         this.Documento = "";
         // The natureza, cost centre and espécie codes default from Iniciante, and each name field
         // starts as a copy of its code rather than a looked-up name.
         this.CodNatureza = Iniciante.Natureza;
         this.NaturezaNome = Iniciante.Natureza;
         this.CodCCusto = Iniciante.CCusto;
         this.CCustoNome = Iniciante.CCusto;
         this.CodEspecie = Iniciante.Especie;
         this.EspecieNome = Iniciante.Especie;
         this.Titulos = new List<AdiantamentoTitulo>();
         this.Lancamentos = new List<String>();
   }
      public static object Tipos = new [] {
                                            new { Nome="Adiantamento", Codigo="A"},
                                            new { Nome="RPA", Codigo="R"},
                                            new { Nome="Vale", Codigo="V"},
                                          };
      public static string[] TiposValidos = { "A", "R", "V" };
      public static object Statuss = new [] {
                                            new { Nome="Aberto", Codigo="A"},
                                            new { Nome="Fechado", Codigo="F"},
                                          };
      public static string[] StatussValidos = { "A", "F" };
   }
}
