/*
 * Defines cash and bank accounts (Caixa), the groups they belong to (CaixaGrupo) and the movements
 * posted to them (CaixaLancamento). Each CaixaLancamento builds its own new Caixa and Titulo at
 * construction. It also keeps a separate Titulos list and SeqCReceber and SeqCPagar sequence
 * strings. Defaults line up across classes: CaixaGrupo starts as code "CX11" named "Caixas", the
 * same CodGrupo and TipoNome a new Caixa takes. Caixa and CaixaLancamento expose their choices as
 * object-typed Nome/Codigo arrays next to string arrays of the valid codes.
 */
using System;
using System.Collections.Generic;
using Modelo.Cadastro;

namespace Modelo.Financeiro
{
   /// <summary>
   /// Classe Caixa
   /// </summary>
   public class Caixa
   {
      public String Seq { get; set; }
      public String Codigo { get; set; }
      public String Nome { get; set; }
      public String Tradutor { get; set; }
      public String Tipo { get; set; }
      public String TipoNome { get; set; }
      public Decimal Saldo { get; set; }
      public Decimal SaldoBloqueado { get; set; }
      public Decimal LimiteCredito { get; set; }
      public Decimal PercJurosMes { get; set; }
      public String CodGrupo { get; set; }
      public String GrupoNome { get; set; }
      public String CodFilial { get; set; }
      public Decimal LinhasExtrato { get; set; }
      public String OperadorExclusivo { get; set; }

      public Caixa()
      {
         this.Seq = "";
         // Codigo defaults from Iniciante.ContaCaixa, the same source Cheque.CodCaixa uses.
         this.Codigo = Iniciante.ContaCaixa;
         this.Nome = "";
         this.Tradutor = "";
         this.Tipo = "C";
         this.TipoNome = "Caixas";
         this.Saldo = 0;
         this.SaldoBloqueado = 0;
         this.LimiteCredito = 0;
         this.PercJurosMes = 0;
         // "CX11" matches the CaixaGrupo default code, so a new Caixa and a new CaixaGrupo agree.
         // GrupoNome is not set here and stays null.
         this.CodGrupo = "CX11";
         this.CodFilial = Comum.CodFilial;
         this.LinhasExtrato = 300;
         this.OperadorExclusivo = "";
      }

      public static object Tipos = new[]
                                   {
                                          new { Nome="Tesouraria", Codigo = "T" },
                                          new { Nome="Bancária", Codigo = "B" },
                                          new { Nome="Caixa", Codigo = "C" },
                                          new { Nome="Investimento", Codigo = "I" },
                                          new { Nome="Poupança", Codigo = "P" }
                                   };
      public static string[] TiposValidos = { "T", "B", "C", "I", "P" };
   }
   /// <summary>
   /// Classe CaixaGrupo
   /// </summary>
   public class CaixaGrupo
   {
      public String Codigo { get; set; }
      public String Nome { get; set; }
      public CaixaGrupo()
      {
         this.Codigo = "CX11";
         this.Nome = "Caixas";
      }
   }
   /// <summary>
   /// Classe Caixa_Lancamento
   /// </summary>
   public class CaixaLancamento
   {
      public String Seq { get; set; }
      public DateTime Data { get; set; }
      public Decimal Numero { get; set; }
      public String Fato { get; set; }
      public String FatoNome { get; set; }
      public Caixa Caixa { get; set; }
      public Decimal Valor { get; set; }
      public String Texto { get; set; }
      public String Historico { get; set; }
      public DateTime DataDoc { get; set; }
      public String Documento { get; set; }
      public String CodEspecie { get; set; }
      public String EspecieNome { get; set; }
      public String Tic { get; set; }
      public String TicInterno { get; set; }
      public String CodNatureza { get; set; }
      public String NaturezaNome { get; set; }
      public String Arquivo { get; set; }
      public String Transacao { get; set; }
      public String Padrao { get; set; }
      public String TipoMovCaixa { get; set; }
      public DateTime DataBatimento { get; set; }
      public DateTime DataCompensacao { get; set; }
      public String Tipo { get; set; }
      public String TipoNome { get; set; }
      public String Turno { get; set; }
      public String TurnoECF { get; set; }
      public Titulo Titulo { get; set; }
      public String SeqCReceber { get; set; }
      public String SeqCPagar { get; set; }
      public String CodCCusto { get; set; }
      public String CCustoNome { get; set; }

      /// <summary>
      /// This list is separate from the single Titulo property. Both start filled: an empty list
      /// and a new Titulo.
      /// </summary>
      public List<Titulo> Titulos = new List<Titulo>();

      public CaixaLancamento()
      {
         this.Seq = "";
         // Data, DataDoc, DataBatimento and DataCompensacao all start as today at midnight, via a
         // round trip through the current culture's short date format.
         this.Data = DateTime.Parse(DateTime.Now.ToShortDateString());
         this.Numero = 0;
         // Fato/FatoNome and CodEspecie/EspecieNome are set here as matching pairs by hand, so
         // changing a code means changing its name too.
         this.Fato = "SAQ";
         this.FatoNome = "Saque";
         this.Valor = 0;
         this.Texto = "";
         this.Historico = "";
         this.DataDoc = DateTime.Parse(DateTime.Now.ToShortDateString());
         this.Documento = "";
         this.CodEspecie = "$";
         this.EspecieNome = "Dinheiro";
         this.Tic = "";
         this.TicInterno = "";
         this.CodNatureza = Iniciante.Natureza;
         this.NaturezaNome = Iniciante.Natureza;
         this.Arquivo = "";
         this.Transacao = "";
         this.Padrao = "X";
         this.TipoMovCaixa = "RC";
         this.DataBatimento = DateTime.Parse(DateTime.Now.ToShortDateString());
         this.DataCompensacao = DateTime.Parse(DateTime.Now.ToShortDateString());
         // Tipo "P" and TipoMovCaixa "RC" are separate settings with their own lists (Tipos and
         // TiposMov), so their defaults are set independently. TipoNome starts empty.
         this.Tipo = "P";
         this.TipoNome = "";
         this.Turno = "";
         this.TurnoECF = "";
         this.SeqCReceber = "";
         // Every new CaixaLancamento constructs a fresh Titulo and Caixa, so creating one also
         // runs those constructors and applies their defaults.
         this.Titulo = new Titulo();
         this.Caixa = new Caixa();
         this.SeqCPagar = "";
         this.CodCCusto = Iniciante.CCusto;
         this.CCustoNome = Iniciante.CCusto;
      }

      public static object Fatos = new[]
                                   {
                                          new { Nome="Saque", Codigo = "SAQ" },
                                          new { Nome="Depósito", Codigo = "DEP" }
                                   };
      public static string[] FatosValidos = { "SAQ", "DEP" };
      public static object Tipos = new[]
                                   {
                                          new { Nome="Recebimento", Codigo = "R" },
                                          new { Nome="Pagamento", Codigo = "P" }
                                   };
      /// <summary>
      /// Lists P before R, the reverse of the order in Tipos.
      /// </summary>
      public static string[] TiposValidos = { "P", "R" };
      public static object TiposMov = new[]
                                   {
                                          new { Nome="Recebimento", Codigo = "RC" },
                                          new { Nome="Pagamento", Codigo = "PG" }
                                   };
      public static string[] TiposMovValidos = { "RC", "PG" };
   }
}
