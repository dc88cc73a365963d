/*
 * Holds one per-contract value for a CNAB field. It names a branch, contract and layout by code,
 * picks a field by record Tipo and Campo, and carries a Constante with a flag saying whether the
 * value may be altered; the flag defaults to "N".
 */
using System;
using Modelo.Cadastro;

namespace Modelo.Financeiro
{
   public class CNABVariavel
   {
      public String CodFilial { get; set; }
      public String CodContrato { get; set; }
      public String CodLayout { get; set; }
      public String Tipo { get; set; }
      public Decimal Campo { get; set; }
      public String Constante { get; set; }
      public String FlagAlteravel { get; set; }
      public String Descricao { get; set; }

      public CNABVariavel()
      {
         this.CodFilial = Comum.CodFilial;
         this.CodContrato = "";
         this.CodLayout = "";
         this.Tipo = "";
         this.Campo = 0;
         this.Constante = "";
         this.FlagAlteravel = "N";
         this.Descricao = "";
      }

      /// <summary>
      /// Only H, D, O and T are offered here. The batch header and trailer types A and B that
      /// CNABLayoutDef accepts have no entry.
      /// </summary>
      public static object Tipos = new[]
       {
          new { Nome="Header", Codigo = "H" },
          new { Nome="Detalhe", Codigo = "D" },
          new { Nome="Detalhe Opcional", Codigo = "O" },
          new { Nome="Trailler", Codigo = "T" }
       };
      public static string[] TiposValidos = { "H", "D", "O", "T" };
      public static object FlagsAlteraveis = new[]
                                             {
                                                new { Nome="Sim", Codigo="S"},
                                                new { Nome="Não", Codigo="N"}
                                             };
      public static string[] FlagsAlteraveisValidos = { "S", "N" };
   }
}
