/*
 * Holds one entry of AdiantamentoContrato.Titulos: the advance code, the title and transaction
 * sequences it points to, the amount applied and a Fato code.
 */
using System;
using Modelo.Cadastro;

namespace Modelo.Financeiro
{
  public class AdiantamentoTitulo
    {
      public String Codigo { get; set; }
      public String SeqTitulo { get; set; }
      public String SeqTransacao { get; set; }
      public Decimal ValorAplicado { get; set; }
      public String CodNatureza { get; set; }
      public string Fato { get; set; }

      public AdiantamentoTitulo()
      {
         this.Codigo = "";
         this.SeqTitulo = "";
         this.SeqTransacao = "";
         this.ValorAplicado = 0;
         this.CodNatureza = Iniciante.Natureza;
         // The default Fato "AAF" is one of FatosValidos, and Fatos pairs each of those codes with
         // its display name.
         this.Fato = "AAF";
      }
      public static object Fatos = new [] {
                                            new { Nome="Adiantamento de Cliente", Codigo="AAC"},
                                            new { Nome="Adiantamento de Fornecedor", Codigo="AAF"},
                                          };
      public static string[] FatosValidos = { "AAC", "AAF"};
   }
}
