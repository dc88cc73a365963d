/*
 * Accounting data holders: links between business records and accounts (ContVinculo), a plan of
 * accounts (ContPlano), allocation rules (ContRateio) with their shares (ContRateioCota), and
 * account balances (ContSaldo). Constructors only set defaults. ContVinculo and ContPlano read
 * their plan code from Cadastro.Iniciante.Plano, and each ContRateio builds its own ContPlano, so
 * it starts with that same code. Nothing here computes a balance or a percentage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Framework;

namespace Modelo.Contabil
{
    public class ContVinculo
    {
        public string CodPlano { get; set; }
        public string CodVinculo { get; set; }
        public string Seq { get; set; }
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string CodConta { get; set; }
        public string SeqConta { get; set; }
        public string NomeConta { get; set; }

        public ContVinculo()
        {
            CodPlano = Cadastro.Iniciante.Plano;
            CodVinculo = "CLIENTE";
            Seq = "";
            Codigo = "";
            SeqConta = "";
            CodConta = "";
            Nome = "";
            NomeConta = "";
        }

        /// <summary>
        /// Codes here are upper-case words rather than single letters, and the constructor default
        /// "CLIENTE" is the first entry.
        /// </summary>
        static public object Vinculos = new KeyValue<string, string>[] { new KeyValue<string, string>("Cliente ", "CLIENTE"),
                                                                     new KeyValue<string, string>("Fornecedor ", "FORNEC"),
                                                                     new KeyValue<string, string>("Vendedor ", "VENDEDOR"),
                                                                     new KeyValue<string, string>("Filial", "FILIAL"),
                                                                     new KeyValue<string, string>("C Custo","CCUSTO"),
                                                                     new KeyValue<string, string>("Conta Caixa","CCAIXA"),
                                                                     new KeyValue<string, string>("Produto","PRODUTO"),
                                                                     new KeyValue<string, string>("Bem","BEM")
                                                                    };

        static public string[] VinculosValidos = new string[] { "CLIENTE", "FORNEC", "VENDEDOR", "FILIAL", "CCUSTO", "CCAIXA", "PRODUTO", "BEM" };
    }

    public class ContPlano
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string Tipo { get; set; }
        public decimal MesCorte { get; set; }
        public decimal PrimeiroMes { get; set; }

        public ContPlano()
        {
            Codigo = Cadastro.Iniciante.Plano;
            Nome = "";
            Tipo = "C";
            MesCorte = 201810;
            PrimeiroMes = 1;
        }
    }

    public class ContRateio
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public ContPlano Plano { get; set; }
        public string Tipo { get; set; }
        /// <summary>
        /// A list field created inline and empty. Nothing here checks the share count or that the
        /// Percentual values add up to any total.
        /// </summary>
        public IList<ContRateioCota> Cotas = new List<ContRateioCota>();

        public ContRateio()
        {
            Codigo = "";
            Nome = "";
            Plano = new ContPlano();
            Tipo = "CT";
        }
    }

    /// <summary>
    /// One share of an allocation. Percentual starts at 0, and each share gets its own new
    /// ContConta.
    /// </summary>
    public class ContRateioCota
    {
        public string Codigo { get; set; }
        public decimal Percentual { get; set; }
        public ContConta Conta { get; set; }

        public ContRateioCota()
        {
            Codigo = "";
            Percentual = 0;
            Conta = new ContConta();
        }
    }

    /// <summary>
    /// Balance figures for one account on a date, all starting at 0. SaldoAtual and SaldoMensal are
    /// stored, not derived here from the debit and credit fields, so whoever fills the object must
    /// keep them consistent.
    /// </summary>
    public class ContSaldo
    {
        public string SeqConta { get; set; }
        public DateTime Data { get; set; }
        public decimal SaldoAnterior { get; set; }
        public decimal Debito { get; set; }
        public decimal Credito { get; set; }
        public decimal SaldoAtual { get; set; }
        public decimal DebitoMensal { get; set; }
        public decimal CreditoMensal { get; set; }
        public decimal SaldoMensal { get; set; }

        public ContSaldo()
        {
            SeqConta = "";
            Data = DateTime.Now;
            SaldoAnterior = 0;
            Debito = 0;
            Credito = 0;
            SaldoAtual = 0;
            DebitoMensal = 0;
            CreditoMensal = 0;
            SaldoMensal = 0;
        }
    }
}
