/*
 * Holds one movement as plain data. MVX is the header, with lists of items, installments,
 * deductions and expenses, and each MVXItem in turn owns lists of taxes, lots, grades, series and
 * pieces. None of these classes has behavior beyond its constructor, and each constructor only
 * fills defaults: empty strings, zeros, code and display-name pairs, and values read at that
 * moment from the static members of Comum and Iniciante. An object therefore reflects whatever
 * those members held when it was created. Child records carry their own SeqItem strings, which
 * start empty and are neither filled nor checked here.
 */
using System;
using System.Collections.Generic;

namespace Modelo.Cadastro
{
    /// <summary>
    /// Header of a movement. Filial, Agente, Vendedor, CCusto and CFOP are created as new objects
    /// next to their Cod strings, while Transacao, CPG, CodTransacao, CodCPG and CFOPDescricao are
    /// never assigned and stay null. Each code string and its object are separate members, so
    /// setting one neither loads nor updates the other.
    /// </summary>
    public class MVX
    {
        public string Seq { get; set; }
        public string Fato { get; set; }
        public string FatoNome { get; set; }
        public string FatoES { get; set; }
        public string Operacao { get; set; }
        public string CodFilial { get; set; }
        public Filial Filial { get; set; }
        public string CodSerie { get; set; }
        public decimal Numero { get; set; }
        public string Codigo { get; set; }
        public string NumeroExterno { get; set; }
        public string SubSerie { get; set; }
        public string EspecieNota { get; set; }
        public Agente Agente { get; set; }
        public string CodAgente { get; set; }
        public Transacao Transacao { get; set; }
        public string CodTransacao { get; set; }
        public CPG CPG { get; set; }
        public string CodCPG { get; set; }
        public Vendedor Vendedor { get; set; }
        public string CodVendedor { get; set; }
        public string CodCFOP { get; set; }
        public CFOP CFOP { get; set; }
        public string CFOPDescricao { get; set; }
        public CCusto CCusto { get; set; }
        public string CodCCusto { get; set; }
        public DateTime DataEmissao { get; set; }
        public DateTime DataSaida { get; set; }
        public DateTime DataChegada { get; set; }
        public DateTime DataDigitacao { get; set; }
        public DateTime DataPedido { get; set; }
        public DateTime DataPrevEntrega { get; set; }
        public DateTime DataUltEntrega { get; set; }
        public decimal PercEntrega { get; set; }
        public string Status { get; set; }
        public string StatusNome { get; set; }
        public string Destinacao { get; set; }
        public string DestinacaoNome { get; set; }
        public string TipoNota { get; set; }
        public string TipoNotaNome { get; set; }
        public string TipoEmissao { get; set; }
        public string TipoEmissaoNome { get; set; }
        public string TipoPedido { get; set; }
        public string Posicao { get; set; }
        public string CodLocalFat { get; set; }
        public string CifFob { get; set; }
        public string CifFobNome { get; set; }
        public decimal Valor { get; set; }
        public decimal VrMercadoria { get; set; }
        public decimal VrServico { get; set; }
        public decimal VrDesconto { get; set; }
        public decimal PercDesconto { get; set; }
        public decimal DescontoCalc { get; set; }
        public decimal VrDeducoes { get; set; }
        public decimal VrDespesaDentro { get; set; }
        public decimal VrDespesaFora { get; set; }
        public decimal Comissao { get; set; }
        public decimal ComissaoBase { get; set; }
        public decimal ComissaoPerc { get; set; }
        public decimal Razao { get; set; }
        public decimal RazaoPositiva { get; set; }
        public decimal RazaoNegativa { get; set; }
        public decimal RazaoCusto { get; set; }
        public string Tic { get; set; }
        public string Padrao { get; set; }
        public string CodNatureza { get; set; }
        public string CodTexto { get; set; }
        public string Texto { get; set; }
        public string TextoObserv { get; set; }
        public string TextoFiscal { get; set; }
        public string HorarioEntrega { get; set; }
        public string Liberacao { get; set; }
        public string LiberacaoOperador { get; set; }
        public DateTime LiberacaoData { get; set; }
        public string ECF { get; set; }
        public string CodMunicipioPrestServ { get; set; }
        public string SubstitutoTributario { get; set; }
        public string ProtocoloNFe { get; set; }
        public string AutorizacaoNFE { get; set; }
        public string CodObsFiscal { get; set; }
        public string CodInfCompl { get; set; }
        public string FlagIntegracao { get; set; }
        public string NFeFinalidade { get; set; }
        public string NFeFormaEmissao { get; set; }
        public string NFeResultado { get; set; }
        public string NFeMotivo { get; set; }
        public string ContigenciaDataHora { get; set; }
        public string ContingenciaJustificativa { get; set; }
        public decimal DespesaComercial { get; set; }
        public decimal ImpostoPresumido { get; set; }
        public string StatusMotivo { get; set; }
        public string Motivo { get; set; }
        public string Presencial { get; set; }
        public string NumeroDE { get; set; }
        public decimal Qualidade { get; set; }
        public string CodTransportadora { get; set; }
        public string TransportadoraNome { get; set; }
        public string TransportadoraPlaca { get; set; }
        public string TransportadoraEndereco { get; set; }
        public string TransportadoraMunicipio { get; set; }
        public string TransportadoraEstado { get; set; }
        public string TransportadoraVia { get; set; }
        public string TransportadoraTipo { get; set; }
        public string TransportadoraCNPJ { get; set; }
        public string TransportadoraInscricao { get; set; }
        public string Origem { get; set; }
        public decimal VrFrete { get; set; }
        public decimal PesoLiquido { get; set; }
        public decimal PesoBruto { get; set; }
        public string Marca { get; set; }
        public string Numeracao { get; set; }
        public decimal Volumes { get; set; }
        public string EspecieVolumes { get; set; }
        public string SeqProcessamento { get; set; }
        public string SeqMVCompra { get; set; }
        public string SeqMVProducao { get; set; }
        public string SeqFase { get; set; }
        public string SeqPedidoCliente { get; set; }
        public string SeqNotaReferencia { get; set; }
        /// <summary>
        /// Itens, Parcelas, Deducoes, Despesas and PedidosAtendidos are public fields, not
        /// properties, so reflection that enumerates only properties, such as Type.GetProperties,
        /// does not return them.
        /// </summary>
        public List<MVXItem> Itens;
        public List<MVXParcela> Parcelas;
        public List<MVXDeducao> Deducoes;
        public List<MVXDespesa> Despesas;
        public decimal IPI { get; set; }
        public decimal ICMS { get; set; }
        public decimal ICMR { get; set; }
        public decimal ISS { get; set; }
        /// <summary>
        /// The constructor never assigns this list, so it stays null until a caller creates it,
        /// unlike the other four lists, which start empty.
        /// </summary>
        public List<string> PedidosAtendidos;

        public MVX()
        {
            // Seq starts empty, so a new header has no sequence until a caller assigns one.
            Seq = "";
            // Fato defaults to "SC", and the serie, Tic, natureza and CFOP defaults below come
            // from Iniciante members named for this same default (SerieSC, TicSC, NaturezaSaida,
            // CFOPSaiDentro). A caller that changes Fato must reset those fields too, as well as
            // FatoNome and FatoES; no code here keeps them in step.
            Fato = "SC";
            FatoNome = "Saída Cliente";
            FatoES = "S";
            Operacao = "INCL";
            // The value is captured when the object is built, so a later change to Comum.CodFilial
            // does not reach existing headers. The Filial object on the next line is created empty
            // and is not looked up from this code.
            CodFilial = Comum.CodFilial;
            Filial = new Filial();
            CodSerie = Iniciante.SerieSC;
            Numero = 0;
            Codigo = "";
            NumeroExterno = "";
            SubSerie = "";
            EspecieNota = Iniciante.EspecieNota;
            // Each Cod default read from Iniciante is paired with a new, empty object of the
            // matching type, so code and object disagree until a caller loads the object.
            CodAgente = Iniciante.Cliente;
            Agente = new Agente();
            CodVendedor = Iniciante.Vendedor;
            Vendedor = new Vendedor();
            CodCCusto = Iniciante.CCusto;
            CCusto = new CCusto();
            CodCFOP = Iniciante.CFOPSaiDentro;
            CFOP = new CFOP();
            // DataEmissao, DataSaida and DataDigitacao... DataEmissao and DataSaida take
            // Comum.Data, like the other dates.
            DataEmissao = Comum.Data;
            DataSaida = Comum.Data;
            DataPedido = Comum.Data;
            DataChegada = Comum.Data;
            DataDigitacao = Comum.Data;
            DataPrevEntrega = Comum.Data;
            DataUltEntrega = Comum.Data;
            PercEntrega = 0;
            // Status, Destinacao, TipoNota, TipoEmissao and CifFob each get their display text on
            // the following line. The pairs are consistent only as set here; assigning a code
            // later leaves its Nome partner unchanged.
            Status = "N";
            StatusNome = "Normal";
            Destinacao = "R";
            DestinacaoNome = "Revenda";
            TipoNota = "N";
            TipoNotaNome = "Normal";
            TipoEmissao = "P";
            TipoEmissaoNome = "Própria";
            // TipoPedido and Posicao have no Nome partner, so only their codes are set.
            TipoPedido = "N";
            Posicao = "N";
            CodLocalFat = "";
            CifFob = "F";
            CifFobNome = "FOB";
            // All monetary totals start at zero. Nothing in this class sums items, installments,
            // deductions or expenses into Valor, VrMercadoria, VrDeducoes or the despesa totals,
            // so callers must keep these in step with the lists.
            Valor = 0;
            VrMercadoria = 0;
            VrServico = 0;
            VrDesconto = 0;
            PercDesconto = 0;
            DescontoCalc = 0;
            VrDeducoes = 0;
            VrDespesaDentro = 0;
            VrDespesaFora = 0;
            Comissao = 0;
            ComissaoPerc = 0;
            ComissaoBase = 0;
            // The four Razao values start at 1, while every other decimal in the header starts at
            // 0.
            Razao = 1;
            RazaoPositiva = 1;
            RazaoNegativa = 1;
            RazaoCusto = 1;
            Tic = Iniciante.TicSC;
            Padrao = "X";
            CodNatureza = Iniciante.NaturezaSaida;
            CodTexto = Iniciante.Texto;
            Texto = "";
            TextoObserv = "";
            TextoFiscal = "";
            HorarioEntrega = "";
            Liberacao = "L";
            LiberacaoOperador = "1313";
            // The header's release date comes from Comum.Data, whereas MVXItem stamps its own with
            // DateTime.Now, so the two can differ.
            LiberacaoData = Comum.Data;
            ECF = "";
            CodMunicipioPrestServ = "";
            SubstitutoTributario = "";
            ProtocoloNFe = "";
            AutorizacaoNFE = "";
            CodObsFiscal = "";
            CodInfCompl = "";
            FlagIntegracao = "";
            // The NFe fields start empty and are only carriers here; nothing in this file sets or
            // checks them.
            NFeFinalidade = "";
            NFeFormaEmissao = "";
            NFeResultado = "";
            NFeMotivo = "";
            ContigenciaDataHora = "";
            ContingenciaJustificativa = "";
            DespesaComercial = 0;
            ImpostoPresumido = 0;
            StatusMotivo = "";
            Motivo = "";
            Presencial = "N";
            NumeroDE = "";
            Qualidade = 0;
            // Transport text fields start as a single period rather than empty, as do Marca,
            // Numeracao and EspecieVolumes, so a test for an empty string does not catch these
            // defaults.
            CodTransportadora = Iniciante.Transportador;
            TransportadoraNome = ".";
            TransportadoraPlaca = ".";
            TransportadoraEndereco = ".";
            TransportadoraMunicipio = ".";
            // The state defaults to the fixed code "MG", whatever the filial or agent is.
            TransportadoraEstado = "MG";
            TransportadoraVia = "R";
            TransportadoraTipo = "C";
            TransportadoraCNPJ = ".";
            TransportadoraInscricao = ".";
            Origem = "";
            VrFrete = 0;
            PesoLiquido = 0;
            PesoBruto = 0;
            Marca = ".";
            Numeracao = ".";
            Volumes = 0;
            EspecieVolumes = ".";
            // These sequence links start as empty strings, not null, so string methods can be
            // called on them right after construction.
            SeqProcessamento = "";
            SeqMVCompra = "";
            SeqMVProducao = "";
            SeqFase = "";
            SeqPedidoCliente = "";
            SeqNotaReferencia = "";
            IPI = 0;
            ICMS = 0;
            ICMR = 0;
            ISS = 0;
            // The four lists are created here so callers can Add to them without null checks; they
            // start empty.
            Itens = new List<MVXItem>();
            Parcelas = new List<MVXParcela>();
            Deducoes = new List<MVXDeducao>();
            Despesas = new List<MVXDespesa>();
            Itens.Clear();
            Parcelas.Clear();
            Deducoes.Clear();
            Despesas.Clear();
        }
    }

    /// <summary>
    /// One deduction line of the header, defaulting to Tipo "IR" with Operacao "N" and its matching
    /// name. VrBase, Aliquota and Valor are independent, so Valor is not derived from base and rate
    /// here.
    /// </summary>
    public class MVXDeducao
    {
        public string Tipo { get; set; }
        public string Operacao { get; set; }
        public string OperacaoNome { get; set; }
        public decimal VrBase { get; set; }
        public decimal Aliquota { get; set; }
        public decimal Valor { get; set; }

        public MVXDeducao()
        {
            Tipo = "IR";
            Operacao = "N";
            OperacaoNome = "Não Soma";
            VrBase = 0;
            Aliquota = 0;
            Valor = 0;
        }
    }

    /// <summary>
    /// One expense line. FlagDentroFora starts as "D" with the name "Dentro", and the header keeps
    /// separate VrDespesaDentro and VrDespesaFora totals, but nothing here adds expenses to either
    /// total according to this flag.
    /// </summary>
    public class MVXDespesa
    {
        public string Codigo { get; set; }
        public decimal Valor { get; set; }
        public string FlagDentroFora { get; set; }
        public string FlagDentroForaNome { get; set; }
        public string Texto { get; set; }
        public string CodFornecedor { get; set; }
        public string FlagComercial { get; set; }
        public decimal Base { get; set; }
        public decimal Aliquota { get; set; }

        public MVXDespesa()
        {
            Codigo = "";
            Valor = 0;
            FlagDentroFora = "D";
            FlagDentroForaNome = "Dentro";
            Texto = "";
            CodFornecedor = "";
            FlagComercial = "N";
            Base = 0;
            Aliquota = 0;
        }
    }

    /// <summary>
    /// A grade code and quantity tied to a SeqItem string; all three start empty or zero.
    /// </summary>
    public class MVXGrade
    {
        public string CodGrade { get; set; }
        public string SeqItem { get; set; }
        public decimal Quantidade { get; set; }

        public MVXGrade()
        {
            CodGrade = "";
            SeqItem = "";
            Quantidade = 0;
        }
    }

    /// <summary>
    /// One tax line, defaulting to the tax "ICMS" with CFOP and CST read from Iniciante. Seq,
    /// FlagSomaNotaNome, FlagCredDebNome and CodEnquadramentoIPI are never assigned and stay null,
    /// unlike the other strings, which start with a value.
    /// </summary>
    public class MVXImposto
    {
        public string Seq { get; set; }
        public string SeqItem { get; set; }
        public string Imposto { get; set; }
        public string CodCFOP { get; set; }
        public decimal VrBase { get; set; }
        public decimal Valor { get; set; }
        public decimal Aliquota { get; set; }
        public decimal PercRedBase { get; set; }
        public decimal PercAgregado { get; set; }
        public string TotalECF { get; set; }
        public decimal QuadroNF { get; set; }
        public string FlagSomaNota { get; set; }
        public string FlagSomaNotaNome { get; set; }
        public string FlagCredDeb { get; set; }
        public string FlagCredDebNome { get; set; }
        public string FlagSomaRed { get; set; }
        public decimal VrRedBase { get; set; }
        public decimal VrAgregado { get; set; }
        public decimal VrRedImposto { get; set; }
        public string CodEsquemaLF { get; set; }
        public decimal PercAproveitamento { get; set; }
        public string CodFiltro { get; set; }
        public string ModalidadeBC { get; set; }
        public string CST { get; set; }
        public string STFlagDevido { get; set; }
        public string FlagDifal { get; set; }
        public decimal AliquotaDifal { get; set; }
        public decimal BaseDifal { get; set; }
        public decimal VrDifal { get; set; }
        public decimal AliquotaPartilhaDifal { get; set; }
        public decimal VrPartilhaDifal { get; set; }
        public decimal BaseFCP { get; set; }
        public decimal AliquotaFCP { get; set; }
        public decimal VrFCP { get; set; }
        public string CodEnquadramentoIPI { get; set; }
        public string MotivoDesoneraICMS { get; set; }
        public decimal AliquotaSimples { get; set; }

        public MVXImposto()
        {
            SeqItem = "";
            Imposto = "ICMS";
            CodCFOP = Iniciante.CFOPSaiDentro;
            // Base, value and rate are stored independently, and nothing in this class computes
            // Valor from VrBase and Aliquota, so callers must keep them consistent.
            VrBase = 0;
            Valor = 0;
            Aliquota = 0;
            PercRedBase = 0;
            PercAgregado = 0;
            TotalECF = "A";
            // QuadroNF is the only decimal in this class that starts at 1; every other decimal
            // starts at 0.
            QuadroNF = 1;
            FlagSomaNota = "N";
            FlagCredDeb = "N";
            FlagSomaRed = "N";
            VrRedBase = 0;
            VrAgregado = 0;
            VrRedImposto = 0;
            CodEsquemaLF = "";
            PercAproveitamento = 0;
            CodFiltro = "";
            ModalidadeBC = "0";
            CST = Iniciante.CST;
            STFlagDevido = "N";
            FlagDifal = "N";
            AliquotaDifal = 0;
            BaseDifal = 0;
            VrDifal = 0;
            AliquotaPartilhaDifal = 0;
            VrPartilhaDifal = 0;
            BaseFCP = 0;
            AliquotaFCP = 0;
            VrFCP = 0;
            MotivoDesoneraICMS = "";
            AliquotaSimples = 0;
        }
    }

    /// <summary>
    /// One line of the movement. It owns five child lists created empty, while Produto, Alternativo
    /// and CFOP are never created and stay null. After construction only CodProduto, CodCFOP and
    /// the text fields describe the product.
    /// </summary>
    public class MVXItem
    {
        public string Seq { get; set; }
        public decimal Item { get; set; }
        public string SeqProduto { get; set; }
        public Produto Produto { get; set; }
        public string CodProduto { get; set; }
        public ProdutoAlternativo Alternativo { get; set; }
        public string Nome { get; set; }
        public string NomeExtra { get; set; }
        public string CodExternoProduto { get; set; }
        public string Status { get; set; }
        public string Ordem { get; set; }
        public string Tipo { get; set; }
        public string Unidade { get; set; }
        public decimal Proporcao { get; set; }
        public decimal Quantidade { get; set; }
        public decimal QuantidadeReal { get; set; }
        public decimal QPedida { get; set; }
        public decimal QExpedida { get; set; }
        public decimal QFaturada { get; set; }
        public decimal QCancelada { get; set; }
        public string CodMotivoCancelamento { get; set; }
        public decimal VrUnit { get; set; }
        public decimal VrUnitCalc { get; set; }
        public decimal Valor { get; set; }
        public decimal VrDesconto { get; set; }
        public decimal PercDesconto { get; set; }
        public decimal VrDescontoCalc { get; set; }
        public decimal VrDescontoCred { get; set; }
        public decimal PrecoUnitTab { get; set; }
        public decimal PrecoUnitTabMin { get; set; }
        public decimal PrecoUnitTabMax { get; set; }
        public decimal IPI { get; set; }
        public decimal ICMS { get; set; }
        public decimal ICMR { get; set; }
        public decimal ISS { get; set; }
        public string RRImposto { get; set; }
        public DateTime DataPrevEntrega { get; set; }
        public DateTime DataUltEntrega { get; set; }
        public string CSTICMS { get; set; }
        public string CSTIPI { get; set; }
        public string CSTPIS { get; set; }
        public string CSTCOFINS { get; set; }
        public string CSTII { get; set; }
        public string Bonificacao { get; set; }
        public string SeqPedidoItem { get; set; }
        public string Grupo { get; set; }
        public decimal Peso { get; set; }
        public decimal Volume { get; set; }
        public string CodCFOP { get; set; }
        public CFOP CFOP { get; set; }
        public string Destinacao { get; set; }
        public string Propriedade { get; set; }
        public string Liberacao { get; set; }
        public string LiberacaoOperador { get; set; }
        public DateTime LiberacaoData { get; set; }
        public decimal Custo { get; set; }
        public decimal CustoMedio { get; set; }
        public decimal CustoMedioAnterior { get; set; }
        public decimal CustoMedioAtual { get; set; }
        public decimal CustoMedioImp { get; set; }
        public decimal CustoUnitImp { get; set; }
        public decimal CustoVenda { get; set; }
        public string CodVendedor { get; set; }
        public string CodFilial { get; set; }
        public string Texto { get; set; }
        public decimal ImpostoPresumido { get; set; }
        public string Cest { get; set; }
        public decimal Qualidade { get; set; }
        public List<MVXImposto> Impostos;
        public List<MVXLote> Lotes;
        public List<MVXGrade> Grades;
        public List<MVXSerie> Series;
        public List<MVXPeca> Pecas;

        public MVXItem()
        {
            Seq = "";
            Item = 0;
            SeqProduto = "";
            CodProduto = "";
            Nome = "";
            NomeExtra = "";
            CodExternoProduto = "";
            Unidade = Iniciante.Unidade;
            // Proporcao starts at 1 while quantities and values start at 0. VrUnit, Quantidade and
            // Valor are not tied together here, so Valor is not computed from them.
            Proporcao = 1;
            Quantidade = 0;
            QPedida = 0;
            QExpedida = 0;
            QFaturada = 0;
            QCancelada = 0;
            CodMotivoCancelamento = "";
            Status = "F";
            VrUnit = 0;
            Valor = 0;
            VrDesconto = 0;
            PercDesconto = 0;
            VrDescontoCalc = 0;
            VrDescontoCred = 0;
            PrecoUnitTab = 0;
            PrecoUnitTabMin = 0;
            // The literal exceeds int range, so C# types it as long and converts it implicitly to
            // decimal; PrecoUnitTabMin starts at 0, below it.
            PrecoUnitTabMax = 99999999999;
            IPI = 0;
            ICMS = 0;
            ICMR = 0;
            ISS = 0;
            DataPrevEntrega = Comum.Data;
            DataUltEntrega = Comum.Data;
            // All five CST codes, like MVXImposto.CST, start from the same Iniciante.CST value, so
            // callers that need a different code per tax must set each one.
            CSTICMS = Iniciante.CST;
            CSTIPI = Iniciante.CST;
            CSTPIS = Iniciante.CST;
            CSTCOFINS = Iniciante.CST;
            CSTII = Iniciante.CST;
            Bonificacao = "N";
            SeqPedidoItem = "";
            Grupo = Iniciante.GrupoProduto;
            Peso = 0;
            Volume = 0;
            CodCFOP = Iniciante.CFOPSaiDentro;
            Destinacao = "R";
            Propriedade = "P";
            // Unlike the header, the item takes its release operator from Comum.CodOperador and
            // its release date from DateTime.Now. Its stamp therefore carries the current clock
            // time.
            Liberacao = Iniciante.Liberacao;
            LiberacaoOperador = Comum.CodOperador;
            LiberacaoData = DateTime.Now;
            Custo = 0;
            // CustoMedio, CustoVenda, QuantidadeReal and VrUnitCalc are never assigned and keep
            // the decimal default of 0. Tipo and RRImposto are never assigned either and stay
            // null.
            CustoMedioAnterior = 0;
            CustoMedioAtual = 0;
            CustoMedioImp = 0;
            CustoUnitImp = 0;
            CodVendedor = Iniciante.Vendedor;
            // Each item captures its own filial code at creation, independent of the header's
            // CodFilial once either is changed.
            CodFilial = Comum.CodFilial;
            Texto = "";
            ImpostoPresumido = 0;
            Cest = "";
            Qualidade = 0;
            Ordem = "";
            // The child lists are created so callers can Add to them at once; each child carries
            // its own SeqItem string.
            Impostos = new List<MVXImposto>();
            Lotes = new List<MVXLote>();
            Grades = new List<MVXGrade>();
            Series = new List<MVXSerie>();
            Pecas = new List<MVXPeca>();
            Impostos.Clear();
            Lotes.Clear();
            Series.Clear();
            Grades.Clear();
            Pecas.Clear();
        }
    }

    /// <summary>
    /// A serial code tied to a SeqItem string; both start empty.
    /// </summary>
    public class MVXSerie
    {
        public string CodSerie { get; set; }
        public string SeqItem { get; set; }

        public MVXSerie()
        {
            CodSerie = "";
            SeqItem = "";
        }
    }

    /// <summary>
    /// A lot code and quantity for a SeqItem. VaiParaNFe starts as "S", while every other field
    /// starts empty or zero.
    /// </summary>
    public class MVXLote
    {
        public string CodLote { get; set; }
        public string SeqItem { get; set; }
        public decimal Quantidade { get; set; }
        public string VaiParaNFe { get; set; }

        public MVXLote()
        {
            CodLote = "";
            SeqItem = "";
            Quantidade = 0;
            VaiParaNFe = "S";
        }
    }

    /// <summary>
    /// One installment. Taxa and DiasPermanencia are never assigned and keep 0, and XComissao
    /// starts at 1. Situacao "A" gets the name "Aberta", but Motivo "A" gets an empty MotivoNome,
    /// so the two Nome fields do not follow the same rule.
    /// </summary>
    public class MVXParcela
    {
        public string Parcela { get; set; }
        public decimal Taxa { get; set; }
        public decimal Valor { get; set; }
        public DateTime DataVenc { get; set; }
        public string CodNatureza { get; set; }
        public string CodCarteira { get; set; }
        public string CodEspecie { get; set; }
        public string EspecieNome { get; set; }
        public decimal DescIncond { get; set; }
        public string Situacao { get; set; }
        public string SituacaoNome { get; set; }
        public string Motivo { get; set; }
        public string MotivoNome { get; set; }
        public decimal XComissao { get; set; }
        public decimal TaxaPermanencia { get; set; }
        public decimal DiasPermanencia { get; set; }
        public decimal TaxaAdminist { get; set; }
        public decimal VrVariacao { get; set; }
        public string FormaReajuste { get; set; }
        public string Indice { get; set; }
        public decimal VrIndexado { get; set; }
        public decimal VrDespesas { get; set; }
        public decimal PercMulta { get; set; }


        public MVXParcela()
        {
            Parcela = "";
            Valor = 0;
            // The due date starts on Comum.Data itself, with no term added. Nothing here spreads
            // installments over dates or splits the header Valor among them.
            DataVenc = Comum.Data;
            CodNatureza = Iniciante.NaturezaSaida;
            CodCarteira = Iniciante.Carteira;
            CodEspecie = Iniciante.Especie;
            EspecieNome = "";
            DescIncond = 0;
            Situacao = "A";
            SituacaoNome = "Aberta";
            Motivo = "A";
            MotivoNome = "";
            XComissao = 1;
            TaxaPermanencia = 0;
            TaxaAdminist = 0;
            VrVariacao = 0;
            FormaReajuste = "NN";
            Indice = "";
            VrIndexado = 0;
            VrDespesas = 0;
            PercMulta = 0;
        }
    }

    /// <summary>
    /// Three measures and a quantity for a SeqItem, all starting at zero; nothing here computes a
    /// product of the measures.
    /// </summary>
    public class MVXPeca
    {
        public string SeqItem { get; set; }
        public decimal Medida1 { get; set; }
        public decimal Medida2 { get; set; }
        public decimal Medida3 { get; set; }
        public decimal Quantidade { get; set; }

        public MVXPeca()
        {
            SeqItem = "";
            Medida1 = 0;
            Medida2 = 0;
            Medida3 = 0;
            Quantidade = 0;
        }
    }
}
