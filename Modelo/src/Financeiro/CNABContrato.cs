/*
 * Holds one bank collection contract: branch, layout, bank account and digits, default wallet
 * settings, fine and interest percentages, three instruction texts, protest days, and the
 * contract's list of CNABVariavel entries. The constructor gives most text fields empty strings
 * and the numeric settings fixed defaults, so a new contract has no null text apart from the
 * properties it leaves unset.
 */
using System;
using System.Collections.Generic;
using Modelo.Cadastro;

namespace Modelo.Financeiro
{
   /// <summary>
   /// Classe CNAB_Contrato
   /// </summary>
   public class CNABContrato
   {
      public Filial Filial { get; set; }
      public String CodFilial { get; set; }
      public String Codigo { get; set; }
      public String Nome { get; set; }
      public String Layout { get; set; }
      public String CodCarteira { get; set; }
      public String Observacoes { get; set; }
      public String ContratoBanco { get; set; }
      public String CodBanco { get; set; }
      public String Agencia { get; set; }
      public String DigitoAgencia { get; set; }
      public String Conta { get; set; }
      public String DigitoConta { get; set; }
      public String CarteiraPadrao { get; set; }
      public String VariacaoCarteiraPadrao { get; set; }
      public Decimal TipoCarteiraPadrao { get; set; }
      public Decimal TipoFormaCadastramento { get; set; }
      public Decimal TipoImpressao { get; set; }
      public String CodCliente { get; set; }
      public String CodClienteDV { get; set; }
      public String CodTransmissao { get; set; }
      public Decimal PercentualMulta { get; set; }
      public Decimal PercentualMora { get; set; }
      public Decimal LayoutRemessa { get; set; }
      public String Instrucao01 { get; set; }
      public String Instrucao02 { get; set; }
      public String Instrucao03 { get; set; }
      public Decimal DiasProtesto { get; set; }

      public List<CNABVariavel> Variaveis;

      public CNABContrato()
      {
         // The branch code goes on the nested Filial object, taken from Comum.CodFilial. The
         // CodFilial string property is not set here and stays null until assigned.
         this.Filial = new Filial();
         this.Filial.Codigo = Comum.CodFilial;
         this.Codigo = "";
         this.Nome = "";
         this.Layout = "";
         // The bank code defaults to the string "001", and the wallet code comes from
         // Iniciante.Carteira.
         this.CodBanco = "001";
         this.CodCarteira = Iniciante.Carteira;
         this.Variaveis = new List<CNABVariavel>();
         this.ContratoBanco = "";
         this.Observacoes = "";
         this.Agencia = "";
         this.DigitoAgencia = "";
         this.Conta = "";
         this.DigitoConta = "";
         this.CarteiraPadrao = "";
         this.VariacaoCarteiraPadrao = "";
         // The three Tipo settings start at 1, while PercentualMulta, PercentualMora,
         // LayoutRemessa and DiasProtesto start at 0.
         this.TipoCarteiraPadrao = 1;
         this.TipoFormaCadastramento = 1;
         this.TipoImpressao = 1;
         this.CodCliente = "";
         this.CodClienteDV = "";
         this.CodTransmissao = "";
         this.PercentualMulta = 0;
         this.PercentualMora = 0;
         this.LayoutRemessa = 0;
         this.Instrucao01 = "";
         this.Instrucao02 = "";
         this.Instrucao03 = "";
         this.DiasProtesto = 0;
      }
   }
}
