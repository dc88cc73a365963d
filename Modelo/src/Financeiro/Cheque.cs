/*
 * Models a cheque with its bank data, amount, emitter, good-for date, status and ownership, plus
 * the occurrences recorded against it as ChequeOcorrencia entries. ChequeOcorrencia links back
 * through SeqCheque and SeqCaixaLanc. It keeps every field, including Data, as a string that
 * starts empty. Cheque defaults to status "A" and ownership "T", the first codes in Statuss and
 * Propriedades.
 */
using System;
using System.Collections.Generic;
using Modelo.Cadastro;
namespace Modelo.Financeiro
{
   public class ChequeOcorrencia
   {
      public String Seq { get; set; }
      public String SeqCaixaLanc { get; set; }
      public String SeqCheque { get; set; }
      public String Alinea { get; set; }
      public String Conta { get; set; }
      public String Referencia { get; set; }
      public String Historico { get; set; }
      public String Fato { get; set; }
      /// <summary>
      /// Data is a String, unlike Cheque.BomPara, so nothing in this class parses or checks it as a
      /// date.
      /// </summary>
      public String Data { get; set; }

      public ChequeOcorrencia()
      {
         this.Seq = "";
         this.SeqCaixaLanc = "";
         this.SeqCheque = "";
         this.Alinea = "";
         this.Conta = "";
         this.Referencia = "";
         this.Historico = "";
         this.Fato = "";
         this.Data = "";
      }
   }
   /// <summary>
   /// Classe Cheque
   /// </summary>
   public class Cheque
   {
      public String Seq { get; set; }
      public String CodBanco { get; set; }
      public String BancoNome { get; set; }
      public String Agencia { get; set; }
      public String Conta { get; set; }
      public String Numero { get; set; }
      public Decimal Valor { get; set; }
      public String Emitente { get; set; }
      public String CNPJ { get; set; }
      public String Documento { get; set; }
      public String Telefone { get; set; }
      public DateTime BomPara { get; set; }
      public String Status { get; set; }
      public String StatusNome { get; set; }
      public String Propriedade { get; set; }
      public String CodCaixa { get; set; }
      public String SeqCaixa { get; set; }
      public String CaixaNome { get; set; }
      public String Observacao { get; set; }
      public String SeqCReceber { get; set; }
      public String SeqNota { get; set; }
      public List<ChequeOcorrencia> Ocorrencias = new List<ChequeOcorrencia>();

      public Cheque()
      {
         this.Seq = "";
         this.CodBanco = "";
         this.BancoNome = "";
         this.Agencia = "";
         this.Conta = "";
         this.Numero = "";
         this.Valor = 0;
         this.Emitente = "";
         this.CNPJ = "";
         this.Documento = "";
         this.Telefone = "";
         // BomPara keeps the current time of day, unlike the date-only defaults set in
         // AdiantamentoContrato and CaixaLancamento.
         this.BomPara = DateTime.Now;
         // StatusNome is not set by the constructor and stays null, while Status starts as "A".
         this.Status = "A";
         this.Propriedade = "T";
         // CodCaixa defaults from Iniciante.ContaCaixa, the same value a new Caixa takes as its
         // Codigo.
         this.CodCaixa = Iniciante.ContaCaixa;
         this.SeqCaixa = "";
         this.CaixaNome = "";
         this.Observacao = "";
         this.SeqCReceber = "";
         this.SeqNota = "";
      }

      public static object Propriedades = new [] {
                                               new { Nome="Terceiros", Codigo = "T" },
                                               new { Nome="Próprio", Codigo = "P" }
                                             };
      public static object Statuss = new [] { 
         new { Nome="Em Mãos", Codigo="A" },
         new { Nome="Cancelado", Codigo="X" },
         new { Nome="Com Terceiros", Codigo="L" },
         new { Nome="Compensado", Codigo="C" }
        };
      /// <summary>
      /// These arrays repeat the Propriedades and Statuss codes in the same order, so each one must
      /// change together with its list.
      /// </summary>
      public static string[] PropriedadesValidas = { "T", "P" };
      public static string[] StatussValidos = { "A", "X", "L", "C" };
   }
}
