/*
 * Holds one accounting posting rule as a plain data object with defaults and no behaviour. Static
 * pairs of display lists and code arrays give the allowed codes for value kinds, target kinds and
 * link types. Each instance carries a long run of filter dimensions, most as a code plus a lower
 * and upper bound that the constructor opens to the widest range. These are followed by the
 * transaction's identifying data and one decimal per amount kind. The debit and credit lines are
 * ContRegraMascara objects held in the Mascaras list, which starts empty.
 */
using System;
using System.Collections.Generic;

namespace Modelo.Contabil {

    /// <summary>
    /// Posting rule. It holds the filters that select a fact, the values to post, and the
    /// debit/credit masks.
    /// </summary>
    public class ContRegra {


        /// <summary>
        /// Codes are up to eight characters, and one contains a space ("PREV EMP") and one a dot
        /// ("DEPR.ACU"). Match them exactly.
        /// </summary>
        public static object Valores = new[] { new { Nome = "Valor ", Codigo = "VALOR" }, new { Nome = "Valor da Nota ", Codigo = "NOTA" }, new { Nome = "Valor da Mercadoria", Codigo = "MERCAD" }, new { Nome = "Valor do Serviço", Codigo = "SERVICO" }, new { Nome = "Acréscimo", Codigo = "ACRESC" }, new { Nome = "Desconto", Codigo = "DESCONTO" }, new { Nome = "Custo", Codigo = "CUSTO" }, new { Nome = "Custo Médio", Codigo = "CUSTOMED" }, new { Nome = "ISS", Codigo = "ISS" }, new { Nome = "ICMS", Codigo = "ICMS" }, new { Nome = "Substituição Tribut", Codigo = "ICMR" }, new { Nome = "IPI", Codigo = "IPI" }, new { Nome = "PIS", Codigo = "PIS" }, new { Nome = "COFINS", Codigo = "COF" }, new { Nome = "Imposto Importaçaõ", Codigo = "II" }, new { Nome = "Comissão", Codigo = "COMISSAO" }, new { Nome = "Previdência Empresa", Codigo = "PREV EMP" }, new { Nome = "Dedução Previdência", Codigo = "DEDPREV" }, new { Nome = "Dedução Imp Renda", Codigo = "DEDIR" }, new { Nome = "Desdução SEST SENAT", Codigo = "DEDSEST" }, new { Nome = "Dedução COFINS", Codigo = "DEDCOFIN" }, new { Nome = "Dedução Aposent Espec", Codigo = "DEDAPESP" }, new { Nome = "Dedução PIS", Codigo = "DEDPIS" }, new { Nome = "Dedução CSLL", Codigo = "DEDCSLL" }, new { Nome = "Dedução Outros", Codigo = "DEDOUTRO" }, new { Nome = "Dedução ISS", Codigo = "DEDISS" }, new { Nome = "Dedução PCC", Codigo = "DEDPCC" }, new { Nome = "Dedução INC", Codigo = "DEDINC" }, new { Nome = "Valor Recebido", Codigo = "RECEBIDO" }, new { Nome = "Valor Pago", Codigo = "PAGO" }, new { Nome = "Valor Cancelado", Codigo = "CANCELAD" }, new { Nome = "Desconto Financeiro", Codigo = "DESCFIN" }, new { Nome = "Acréscimo Financeiro", Codigo = "ACRESFIN" }, new { Nome = "Depreciação Acumulada", Codigo = "DEPR.ACU" } };
        /// <summary>
        /// Keep this array in the same set as the Codigo values above. Validation reads only this
        /// array.
        /// </summary>
        public static string[] ValoresValidos = { "VALOR", "NOTA", "MERCAD", "SERVICO", "ACRESC", "DESCONTO", "CUSTO", "CUSTOMED", "ISS", "ICMS", "ICMR", "IPI", "PIS", "COF", "II",  "COMISSAO", "PREV EMP", "DEDPREV", "DEDIR", "DEDSEST", "DEDCOFIN", "DEDAPESP", "DEDPIS", "DEDCSLL", "DEDOUTRO", "DEDISS", "DEDPCC", "DEDINC","RECEBIDO", "PAGO", "CANCELAD", "DESCFIN", "ACRESFIN","DEPR.ACU" };

        /// <summary>
        /// Five target kinds, one letter each, with "N" meaning no target. EspeciesValidas on the
        /// next line must hold the same five letters.
        /// </summary>
        public static object Especies = new[] { new { Nome = "Conta Contábil", Codigo = "C" }, new { Nome = "Critério de Rateios", Codigo = "R" }, new { Nome = "Conta Vinculada", Codigo = "M" }, new { Nome = "Pré Conta", Codigo = "P" }, new { Nome = "Nulo", Codigo = "N" } };
        public static string[] EspeciesValidas = { "C", "R", "M", "P", "N" };

        /// <summary>
        /// Ten link types. The first two reuse the names of the "C" and "R" kinds above, and the
        /// other eight are linked-account variants, one per entity.
        /// </summary>
        public static object Vinculos = new[] { new { Nome = "Conta Contábil", Codigo = "CONTA" }, new { Nome = "Critério de Rateios", Codigo = "RATEIO" }, new { Nome = "Conta Vinculada de Cliente", Codigo = "CLIENTE" }, new { Nome = "Conta Vinculada de Fornecedor", Codigo = "FORNEC" }, new { Nome = "Conta Vinculada de Vendedor", Codigo = "VENDEDOR" }, new { Nome = "Conta Vinculada de Filial", Codigo = "FILIAL" }, new { Nome = "Conta Vinculada de C Custo", Codigo = "CCUSTO" }, new { Nome = "Conta Vinculada de Caixa", Codigo = "CCAIXA" }, new { Nome = "Conta Vinculada de Produto", Codigo = "PRODUTO" }, new { Nome = "Conta Vinculada de BEM", Codigo = "BEM" } };
        /// <summary>
        /// Same ten codes in the same order as Vinculos. ContRegraMascara defaults both its sides
        /// to "CONTA", the first of them.
        /// </summary>
        public static string[] VinculosValidos = { "CONTA", "RATEIO", "CLIENTE", "FORNEC", "VENDEDOR", "FILIAL", "CCUSTO", "CCAIXA", "PRODUTO", "BEM" };


        /// <summary>
        /// Most filter dimensions come as a code plus an I/S pair that holds the lower and upper
        /// bound of a code range.
        /// </summary>
        public string Codigo { get; set; }
        /// <summary>
        /// Unlike most dimensions, the fact code has no I/S bounds.
        /// </summary>
        public string Fato { get; set; }
        /// <summary>
        /// Held as text, so ordinal sorting puts "10" before "9". Values need equal width, such as
        /// "09", to sort in numeric order.
        /// </summary>
        public string Ordem { get; set; }
        public string Nome { get; set; }
        public string CodAgente { get; set; }
        /// <summary>
        /// The constructor leaves AgenteNome unassigned, so it starts null while the other agent
        /// strings start empty.
        /// </summary>
        public string AgenteNome { get; set; }
        public string AgenteCodContabil { get; set; }
        /// <summary>
        /// AgenteI and AgenteS bound the agent range. With the default upper bound "z", a code such
        /// as "za" still falls outside under ordinal comparison, because "z" is a prefix of "za"
        /// and so sorts first.
        /// </summary>
        public string AgenteI { get; set; }
        public string AgenteS { get; set; }
        /// <summary>
        /// The constructor assigns none of the four Caixa fields. This range therefore starts null
        /// at both ends instead of "" to "z", and any comparison against it must handle null.
        /// </summary>
        public string CodCaixa { get; set; }
        public string CaixaNome { get; set; }
        public string CaixaI { get; set; }
        public string CaixaS { get; set; }
        /// <summary>
        /// TipoNota, like TipoAgente, Destinacao and Padrao below, holds the code without a Cod
        /// prefix but keeps the same I/S pair.
        /// </summary>
        public string TipoNota { get; set; }
        public string TipoNotaI { get; set; }
        public string TipoNotaS { get; set; }
        public string CodEspecie { get; set; }
        public string EspecieI { get; set; }
        public string EspecieS { get; set; }
        public string CodFilial { get; set; }
        public string FilialI { get; set; }
        /// <summary>
        /// The default "Z" here also excludes longer codes that start with it. "Z1" sorts above "Z"
        /// ordinally, since "Z" is its prefix, while "Y9" sorts below and is included.
        /// </summary>
        public string FilialS { get; set; }
        public string CodRegiaoFiscalOrigem { get; set; }
        public string RegiaoFiscalOrigemI { get; set; }
        public string RegiaoFiscalOrigemS { get; set; }
        public string CodRegiaoFiscalDestino { get; set; }
        public string RegiaoFiscalDestinoI { get; set; }
        public string RegiaoFiscalDestinoS { get; set; }
        public string CodTransacao { get; set; }
        public string TransacaoI { get; set; }
        public string TransacaoS { get; set; }
        public string CodGrupo { get; set; }
        public string GrupoI { get; set; }
        public string GrupoS { get; set; }
        public string CodSubgrupo { get; set; }
        public string SubgrupoI { get; set; }
        public string SubgrupoS { get; set; }
        /// <summary>
        /// CodProduto has its range here. SeqProduto, ProdutoNome and ProdutoTipo are descriptors
        /// that the constructor sets near its end, after the document fields.
        /// </summary>
        public string CodProduto { get; set; }
        public string SeqProduto { get; set; }
        public string ProdutoNome { get; set; }
        public string ProdutoTipo { get; set; }
        public string ProdutoI { get; set; }
        public string ProdutoS { get; set; }
        public string CodNatureza { get; set; }
        public string NaturezaI { get; set; }
        public string NaturezaS { get; set; }
        public string CodCPG { get; set; }
        public string CPGI { get; set; }
        public string CPGS { get; set; }
        /// <summary>
        /// The filter fields match the transaction being posted. The fields from Seq onward carry
        /// that transaction's own data and amounts.
        /// </summary>
        public string TipoAgente { get; set; }
        public string TipoAgenteI { get; set; }
        public string TipoAgenteS { get; set; }
        public string CodOS { get; set; }
        public string OSI { get; set; }
        public string OSS { get; set; }
        public string CodFase { get; set; }
        public string FaseI { get; set; }
        public string FaseS { get; set; }
        public string CodCarteira { get; set; }
        public string CarteiraI { get; set; }
        public string CarteiraS { get; set; }
        public string CodContaCaixa { get; set; }
        public string ContaCaixaI { get; set; }
        public string ContaCaixaS { get; set; }
        public string CodCFOP { get; set; }
        public string CFOPI { get; set; }
        public string CFOPS { get; set; }
        public string CodOperador { get; set; }
        public string OperadorI { get; set; }
        public string OperadorS { get; set; }
        public string Destinacao { get; set; }
        public string DestinacaoI { get; set; }
        public string DestinacaoS { get; set; }
        public string Padrao { get; set; }
        public string PadraoI { get; set; }
        public string PadraoS { get; set; }
        public string CodLocalFat { get; set; }
        public string LocalFatI { get; set; }
        public string LocalFatS { get; set; }
        public string Seq { get; set; }
        public decimal Numero { get; set; }
        /// <summary>
        /// DateTime is a value type, so Data can never be null. A new rule carries the moment of
        /// construction instead of an empty date.
        /// </summary>
        public DateTime Data { get; set; }
        /// <summary>
        /// Operacao, Tic, Observacao and SeqSessao are not assigned by the constructor and start
        /// null.
        /// </summary>
        public string Operacao { get; set; }
        public string Complemento { get; set; }
        public string CodCCusto { get; set; }
        public string Tic { get; set; }
        public string Documento { get; set; }
        /// <summary>
        /// The constructor also fills this with the current time, so a document dated the day of
        /// construction looks the same as one whose date was never set.
        /// </summary>
        public DateTime DocumentoData { get; set; }
        public string Observacao { get; set; }
        public string SeqSessao { get; set; }
        /// <summary>
        /// Amounts are decimal, so sums of currency values keep exact cents. For example, 0.10 +
        /// 0.20 gives exactly 0.30, which double arithmetic would not.
        /// </summary>
        public decimal Valor { get; set; }
        public decimal ValorMercadoria { get; set; }
        public decimal ValorServico { get; set; }
        public decimal ValorAcrescimo { get; set; }
        public decimal ValorDesconto { get; set; }
        public decimal ValorCusto { get; set; }
        public decimal ValorCustoMedio { get; set; }
        public decimal ValorIPI { get; set; }
        public decimal ValorICMS { get; set; }
        public decimal ValorST { get; set; }
        public decimal ValorISS { get; set; }
        public decimal ValorPIS { get; set; }
        public decimal ValorCOFINS { get; set; }
        public decimal ValorII { get; set; }
        /// <summary>
        /// Quantidade is not assigned in the constructor and keeps the decimal default of zero, the
        /// same value the amounts are given explicitly.
        /// </summary>
        public decimal Quantidade { get; set; }
        public decimal ValorPago { get; set; }
        public decimal ValorRecebido { get; set; }
        public decimal ValorAcrescFinanceiro { get; set; }
        public decimal ValorDescFinanceiro { get; set; }
        public decimal ValorCancelado { get; set; }
        public decimal ValorDeducaoPrev { get; set; }
        public decimal ValorDeducaoIR { get; set; }
        public decimal ValorDeducaoSest { get; set; }
        public decimal ValorDeducaoApesp { get; set; }
        public decimal ValorDeducaoCofins { get; set; }
        public decimal ValorDeducaoOutros { get; set; }
        public decimal ValorDeducaoPis { get; set; }
        public decimal ValorDeducaoCsll { get; set; }
        public decimal ValorDeducaoIss { get; set; }
        public decimal ValorDeducaoPcc { get; set; }
        public decimal ValorDeducaoInc { get; set; }
        public decimal ValorCreditoISS { get; set; }
        public decimal ValorCreditoCofins { get; set; }
        public decimal ValorCreditoPis { get; set; }
        public decimal ValorComissao { get; set; }
        public decimal ValorPrevEmp { get; set; }
        public decimal ValorDeprecAcumulada { get; set; }

        /// <summary>
        /// Initialised at the declaration, so the list is never null even before the constructor
        /// body runs.
        /// </summary>
        public IList<ContRegraMascara> Mascaras = new List<ContRegraMascara>();
            
        /// <summary>
        /// Every range starts fully open, with an empty lower bound and a "z" upper bound. Under
        /// ordinal comparison "" sorts before any code, and "z" sorts after every code made of
        /// digits and uppercase letters. For example, "A10" falls inside "" to "z".
        /// </summary>
        public ContRegra() {
            // Strings start as "" so callers can compare or concatenate them without null checks.
            // The fields noted above as unassigned are the exceptions.
            Codigo = "";
            // Fato starts as "SC".
            Fato = "SC";
            Ordem = "";
            Nome = "";
            CodAgente = "";
            AgenteCodContabil = "";
            AgenteI = "";
            // The lowercase "z" matters here. Ordinal comparison puts lowercase letters after
            // uppercase ones.
            AgenteS = "z";
            TipoNota = "";
            TipoNotaI = "";
            TipoNotaS = "z";
            CodEspecie = "";
            EspecieI = "";
            EspecieS = "z";
            CodFilial = "";
            FilialI = "";
            // This upper bound is uppercase "Z", unlike the others. Under ordinal comparison,
            // codes starting with a lowercase letter sort above it.
            FilialS = "Z";
            CodRegiaoFiscalOrigem = "";
            RegiaoFiscalOrigemI = "";
            RegiaoFiscalOrigemS = "z";
            CodRegiaoFiscalDestino = "";
            RegiaoFiscalDestinoI = "";
            RegiaoFiscalDestinoS = "z";
            CodTransacao = "";
            TransacaoI = "";
            TransacaoS = "z";
            CodGrupo = "";
            GrupoI = "";
            GrupoS = "z";
            CodSubgrupo = "";
            SubgrupoI = "";
            SubgrupoS = "z";
            CodProduto = "";
            ProdutoI = "";
            ProdutoS = "z";
            CodNatureza = "";
            NaturezaI = "";
            NaturezaS = "z";
            CodCPG = "";
            CPGI = "";
            CPGS = "z";
            // TipoAgente has its own range, separate from the agent code range set earlier. Both
            // start open, so a new rule is not restricted by either.
            TipoAgente = "";
            TipoAgenteI = "";
            TipoAgenteS = "z";
            CodOS = "";
            OSI = "";
            OSS = "z";
            CodFase = "";
            FaseI = "";
            FaseS = "z";
            CodCarteira = "";
            CarteiraI = "";
            CarteiraS = "z";
            CodContaCaixa = "";
            ContaCaixaI = "";
            ContaCaixaS = "z";
            CodCFOP = "";
            CFOPI = "";
            CFOPS = "z";
            CodOperador = "";
            OperadorI = "";
            OperadorS = "z";
            Destinacao = "";
            DestinacaoI = "";
            DestinacaoS = "z";
            Padrao = "";
            PadraoI = "";
            PadraoS = "z";
            CodLocalFat = "";
            LocalFatI = "";
            LocalFatS = "z";
            Seq = "";
            // Numero starts at zero and Seq as empty, so both transaction keys stay blank until
            // they are set.
            Numero = 0;
            // These read the clock separately, in local time.
            Data = DateTime.Now;
            Complemento = "";
            CodCCusto = "";
            Documento = "";
            DocumentoData = DateTime.Now;
            // Product descriptors are set here rather than beside CodProduto. The order has no
            // effect, since no assignment in the constructor reads another field.
            ProdutoNome = "";
            SeqProduto = "";
            ProdutoTipo = "";
            // All amounts start at zero, so a value code with no source amount posts zero.
            Valor = 0;
            ValorMercadoria = 0;
            ValorServico = 0;
            ValorAcrescimo = 0;
            ValorDesconto = 0;
            ValorCusto = 0;
            ValorCustoMedio = 0;
	        ValorIPI = 0;
	        ValorICMS = 0;
	        ValorST = 0;
	        ValorISS = 0;
	        ValorPIS = 0;
	        ValorCOFINS = 0;
            ValorII = 0;
            ValorPago = 0;
            ValorRecebido = 0;
            ValorCancelado = 0;
            ValorDescFinanceiro = 0;
            ValorAcrescFinanceiro = 0;
            ValorDeducaoPrev = 0;
	        ValorDeducaoIR = 0;
	        ValorDeducaoSest = 0;
	        ValorDeducaoApesp = 0;
	        ValorDeducaoCofins = 0;
	        ValorDeducaoOutros = 0;
	        ValorDeducaoPis = 0;
	        ValorDeducaoCsll = 0;
            ValorDeducaoPcc = 0;
            ValorDeducaoIss = 0;
            ValorDeducaoInc = 0;
            ValorCreditoISS = 0;
            ValorCreditoCofins = 0;
            ValorCreditoPis = 0;
            ValorComissao = 0;
            ValorPrevEmp = 0;
            ValorDeprecAcumulada = 0;
        }
    }
}
