/*
 * Describes a CNAB file layout as data. CNABLayout holds the layout header, the start and length
 * of each value located in a record, and two lists: Definicoes of CNABLayoutDef and Ocorrencias of
 * CNABLayoutOcorr. Each CNABLayoutDef places one field in a record type by start position, size
 * and decimals. It also says how the field's content is produced, through a constant or a Rotina
 * code, with a mask, an alphanumeric or numeric flag and a value range. Each CNABLayoutOcorr maps
 * a bank occurrence code to one of the internal codes in OcorrenciasInternas. Every class here
 * pairs an object-typed Nome/Codigo list with a string array that repeats the same codes.
 */
using System;
using System.Collections.Generic;

namespace Modelo.Financeiro
{
   /// <summary>
   /// Translates a bank occurrence code (OcorrenciaBanco) to an internal one (OcorrenciaInterna).
   /// All four fields start empty, so an unfilled mapping carries no internal code.
   /// </summary>
   public class CNABLayoutOcorr
   {
      public String Codigo { get; set; }
      public String OcorrenciaBanco { get; set; }
      public String OcorrenciaInterna { get; set; }
      public String Descricao { get; set; }
      public CNABLayoutOcorr()
      {
         this.Codigo = "";
         this.OcorrenciaBanco = "";
         this.OcorrenciaInterna = "";
         this.Descricao = "";
      }
      /// <summary>
      /// Internal codes are two-digit strings with a leading zero, such as "02" and "06", so a
      /// lookup has to compare strings: the number 2 formatted as "2" matches none of them. The
      /// list is typed as object, so its Nome and Codigo members are reachable only through
      /// reflection, dynamic or data binding.
      /// </summary>
      public static object OcorrenciasInternas = new [] {
                                   new { Nome="Entrada Confirmada", Codigo="02"},
                                   new { Nome="Entrada Rejeitada", Codigo="03"},
                                   new { Nome="Liquidação Normal", Codigo="06"},
                                   new { Nome="Baixado Automaticamente via Arquivo", Codigo="09"},
                                   new { Nome="Baixado Conforme Instruções da Agência", Codigo="10"},
                                   new { Nome="Em Ser - Arquivo de Títulos Pendentes", Codigo="11"},
                                   new { Nome="Abatimento Concedido", Codigo="12"},
                                   new { Nome="Abatimento Cancelado", Codigo="13"},
                                   new { Nome="Vencimento Alterado", Codigo="14"},
                                   new { Nome="Liquidação em Cartório", Codigo="15"},
                                   new { Nome="Liquidação após Baixa ou Não Registrado", Codigo="17"},
                                   new { Nome="Acerto de Depositária", Codigo="18"},
                                   new { Nome="Confirmação Receb. Intr. Protesto", Codigo="19"},
                                   new { Nome="Confirmação Receb Instr Sustação Protesto", Codigo="20"},
                                   new { Nome="Acerto do Controle do Participante", Codigo="21"},
                                   new { Nome="Entrada do Título em Cartório", Codigo="23"},
                                   new { Nome="Entrada Rejeitada por CEP Irregular", Codigo="24"},
                                   new { Nome="Baixa Rejeitada", Codigo="27"},
                                   new { Nome="Débito de Tarifas / Custas", Codigo="28"},
                                   new { Nome="Alteração de Outros Dados Rejeitada", Codigo="30"},
                                   new { Nome="Instrução Rejeitada", Codigo="32"},
                                   new { Nome="Confirmação Pedido Alteração Outros Dados", Codigo="33"},
                                   new { Nome="Retirado de Cartório e Manut Carteira", Codigo="34"},
                                   new { Nome="Desagendamento do Débito Automático", Codigo="35"},

                                   new { Nome="Acerto dos Dados do Rateio", Codigo="68"},
                                   new { Nome="Cancelamento dos Dados do Rateio", Codigo="69"}
                                };
      /// <summary>
      /// Holds the same 26 codes as OcorrenciasInternas, in the same order. A code added to one
      /// array has to be added to the other by hand.
      /// </summary>
      public static string[] OcorrenciasInternasValidas = { "02","03","06","09","10","11","12","13","14","15","17",
                                                          "18","19","20","21","23","24","27","28","30","32","33",
                                                          "34","35","68","69"};
   }
   /// <summary>
   /// Classe CNAB_Layout_Def
   /// </summary>
   public class CNABLayoutDef
   {
      public String Codigo { get; set; }
      /// <summary>
      /// Tipo takes one of the single-letter record-type codes in TiposValidos, and Campo is a
      /// Decimal field number within that definition.
      /// </summary>
      public String Tipo { get; set; }
      public Decimal Campo { get; set; }
      /// <summary>
      /// PosicaoInicial, Tamanho and Decimais are Decimal, so code that cuts a string by them must
      /// convert them to int first.
      /// </summary>
      public Decimal PosicaoInicial { get; set; }
      public Decimal Tamanho { get; set; }
      public Decimal Decimais { get; set; }
      public String Descricao { get; set; }
      public String Mascara { get; set; }
      public String Constante { get; set; }
      /// <summary>
      /// Rotina holds a code from Rotinas. Its first entry, R00001, is named Constante, the same as
      /// the Constante field above.
      /// </summary>
      public String Rotina { get; set; }
      public String FlagAlfaNum { get; set; }
      /// <summary>
      /// ValorInf and ValorSup bound the field's allowed value. The constructor opens the range
      /// from 0 to 9999999.
      /// </summary>
      public Decimal ValorInf { get; set; }
      public Decimal ValorSup { get; set; }
      public String Dominio { get; set; }

      public CNABLayoutDef()
      {
         this.Codigo = "";
         this.Tipo = "";
         this.Campo = 0;
         this.PosicaoInicial = 0;
         this.Tamanho = 0;
         this.Decimais = 0;
         this.Descricao = "";
         this.Mascara = "";
         this.Constante = "";
         this.Rotina = "";
         // A new definition is alphanumeric ("A") by default. "N" is the only other code in
         // FlagsAlfaNumValidos.
         this.FlagAlfaNum = "A";
         this.ValorInf = 0;
         this.ValorSup = 9999999;
         this.Dominio = "";
      }

      /// <summary>
      /// H and T are the file header and trailer, A and B the batch header and trailer, and D and O
      /// the detail and optional detail. The batch codes do not follow the initials of their names.
      /// </summary>
      public static object Tipos = new[]
       {
          new { Nome="Header", Codigo = "H" },
          new { Nome="Header de Lote", Codigo = "A" },
          new { Nome="Detalhe", Codigo = "D" },
          new { Nome="Detalhe Opcional", Codigo = "O" },
          new { Nome="Trailler de Lote", Codigo = "B" },
          new { Nome="Trailler", Codigo = "T" }
       };
      public static string[] TiposValidos = { "H", "A", "D", "O", "B", "T" };
      /// <summary>
      /// Routine codes are not in numeric order: a variant follows its base with an extra digit.
      /// For example, R00010 is followed by R00110 (due date plus one), and R00016 is followed by
      /// R00161 and R00162. R99999 sits last.
      /// </summary>
      public static Object Rotinas = new [] {
         new {Nome="Constante", Codigo="R00001"},
         new {Nome="Razão Social da Sacadora", Codigo="R00002"},
         new {Nome="Data do Processamento DDMMAA", Codigo="R00003"},
         new {Nome="Data do Processamento DDMMAAAA", Codigo="R00004"},
         new {Nome="Número da Remessa", Codigo="R00005"},
         new {Nome="Número Sequencial do Registro no Arquivo", Codigo="R00006"},
         new {Nome="Nosso Número (Sequencial Interno de 12)", Codigo="R00007"},
         new {Nome="Número do Título no Banco (Número Externo)", Codigo="R00008"},
         new {Nome="Número do Título", Codigo="R00009"},
         new {Nome="Número/Parcela do Título", Codigo="R00091"},
         new {Nome="Número da Nota Associada ao Título", Codigo="R00092"},
         new {Nome="Data de Vencimento DDMMAA", Codigo="R00010"},
         new {Nome="Data de Vencimento DDMMAA + 1 (Início Multa)", Codigo="R00110"},
         new {Nome="Data do Vencimento DDMMAAAA", Codigo="R00011"},
         new {Nome="Data do Vencimento DDMMAAAA + 1 (Início Multa)", Codigo="R00111"},
         new {Nome="Valor do Título sem Edição", Codigo="R00012"},
         new {Nome="Espécie (01 Dup; 02 Promiss; 99 Outros)", Codigo="R00013"},
         new {Nome="Data de Emissão DDMMAA", Codigo="R00014"},
         new {Nome="Tipo de Identificação (01 CPF ou 02 CNPJ)", Codigo="R00015"},
         new {Nome="CNPJ ou CPF do Sacado", Codigo="R00016"},
         new {Nome="CNPJ ou CPF (14 caracteres) do Sacado", Codigo="R00161"},
         new {Nome="CNPJ ou CPF (14 caractesres com zeros à esquerda) do Sacado", Codigo="R00162"},
         new {Nome="Nome do Sacado", Codigo="R00017"},
         new {Nome="Endereço Completo (En+Bairro+Cidade) do Sacado", Codigo="R00180"},
         new {Nome="Endereço do Sacado", Codigo="R00181"},
         new {Nome="Bairro do Sacado", Codigo="R00182"},
         new {Nome="Cidade do Sacado", Codigo="R00183"},
         new {Nome="CEP do Sacado", Codigo="R00184"},
         new {Nome="Estado do Sacado", Codigo="R00185"},
         new {Nome="End Completo2 (End+Num+Complem) do Sacado", Codigo="R00186"},
         new {Nome="Valor por Dia de Atraso pela Taxa Permanência", Codigo="R00020"},
         new {Nome="Valor da Multa por Atraso", Codigo="R00201"},
         new {Nome="Valor do Desconto Incondicional", Codigo="R00021"},
         new {Nome="Quantidade Total / Acumulado de Títulos", Codigo="R00022"},
         new {Nome="Valor Total / Acumulado de Títulos", Codigo="R00023"},
         new {Nome="Quantidade Total / Acumulado de TLinhas", Codigo="R00024"},
         new {Nome="Desconto Condicionada à Data de Pagamento", Codigo="R00025"},
         new {Nome="Código de Barras para Pagamento do Boleto", Codigo="R00026"},
         new {Nome="Quantidade Total / Acumulada de Reg/Lote", Codigo="R00027"},
         new {Nome="Data Limite de 7 Dias para Desconto DDMMAA", Codigo="R00028"},

         new { Nome="Força a Gravação de Outo Título do Mesmo Tipo", Codigo="R99999"}
      };
      /// <summary>
      /// Repeats the Rotinas codes in exactly the same order. Nothing in this class checks the two
      /// arrays against each other, so both must be edited together.
      /// </summary>
      public static string[] RotinasValidas = { "R00001","R00002","R00003","R00004","R00005","R00006","R00007","R00008","R00009","R00091","R00092","R00010","R00110","R00011","R00111","R00012",
                                             "R00013","R00014","R00015","R00016","R00161","R00162","R00017","R00180","R00181","R00182","R00183","R00184","R00185","R00186","R00020","R00201","R00021","R00022",
                                             "R00023","R00024","R00025","R00026","R00027","R00028","R99999"};
      public static object FlagsAlfaNum = new[]
                                             {
                                                new { Nome="Alfanumérico", Codigo="A"},
                                                new { Nome="Numérico", Codigo="N"}
                                             };
      public static string[] FlagsAlfaNumValidos = { "A", "N" };
   }
   /// <summary>
   /// Classe CNAB_Layout
   /// </summary>
   public class CNABLayout
   {
      public String Codigo { get; set; }
      public String Nome { get; set; }
      public String Observacao { get; set; }
      /// <summary>
      /// Each Inicio/Tamanho pair says where one value sits in a record and how long it is. The
      /// values are nosso número, occurrence, motive, payment date, paid value, discount, rebate,
      /// surcharge, external number and collection fee.
      /// </summary>
      public Decimal NossoNumeroInicio { get; set; }
      public Decimal NossoNumeroTamanho { get; set; }
      public Decimal OcorrenciaInicio { get; set; }
      public Decimal OcorrenciaTamanho { get; set; }
      public Decimal MotivoInicio { get; set; }
      public Decimal MotivoTamanho { get; set; }
      public Decimal DataPagamentoInicio { get; set; }
      public Decimal DataPagamentoTamanho { get; set; }
      public Decimal VrPagoInicio { get; set; }
      public Decimal VrPagoTamanho { get; set; }
      public Decimal VrDescontoInicio { get; set; }
      public Decimal VrDescontoTamanho { get; set; }
      public Decimal VrAbatimentoInicio { get; set; }
      public Decimal VrAbatimentoTamanho { get; set; }
      public Decimal VrAcrescimoInicio { get; set; }
      public Decimal VrAcrescimoTamanho { get; set; }
      public Decimal NumeroExternoInicio { get; set; }
      public Decimal NumeroExternoTamanho { get; set; }
      public Decimal VrTarifaCobInicio { get; set; }
      public Decimal VrTarifaCobTamanho { get; set; }
      public String Tipo { get; set; }

      public List<CNABLayoutDef> Definicoes;
      public List<CNABLayoutOcorr> Ocorrencias;

      public CNABLayout()
      {
         this.Codigo = "";
         this.Nome = ".";
         this.Observacao = ".";
         // Every position and length starts at 1, so an unconfigured layout points each value at
         // position 1 with length 1.
         this.NossoNumeroInicio = 1;
         this.NossoNumeroTamanho = 1;
         this.OcorrenciaInicio = 1;
         this.OcorrenciaTamanho = 1;
         this.MotivoInicio = 1;
         this.MotivoTamanho = 1;
         this.DataPagamentoInicio = 1;
         this.DataPagamentoTamanho = 1;
         this.VrPagoInicio = 1;
         this.VrPagoTamanho = 1;
         this.VrDescontoInicio = 1;
         this.VrDescontoTamanho = 1;
         this.VrAbatimentoInicio = 1;
         this.VrAbatimentoTamanho = 1;
         this.VrAcrescimoInicio = 1;
         this.VrAcrescimoTamanho = 1;
         this.NumeroExternoInicio = 1;
         this.NumeroExternoTamanho = 1;
         this.VrTarifaCobInicio = 1;
         this.VrTarifaCobTamanho = 1;
         // Tipo defaults to "240", one of the two codes in TiposValidos. Both codes are strings,
         // not numbers.
         this.Tipo = "240";
         // Both lists start empty and are public fields, so callers fill Definicoes and
         // Ocorrencias directly.
         this.Definicoes = new List<CNABLayoutDef>();
         this.Ocorrencias = new List<CNABLayoutOcorr>();
      }

      public static object Tipos = new[]
       {
          new { Nome="CNAB 400", Codigo = "400" },
          new { Nome="CNAB 240", Codigo = "240" }
       };
      public static string[] TiposValidos = { "400", "240" };
   }
}
