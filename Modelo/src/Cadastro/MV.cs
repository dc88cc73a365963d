/*
 * Holds one record whose constructor sets most header fields to a default: codes are hard-coded or
 * read and trimmed from Iniciante, dates come from Comum.Data, amounts start at 0, and each nested
 * object and child list is freshly created. The Itens, Parcelas, Deducoes, Despesas, Pecas, Lotes
 * and PedidosAtendidos lists hold the detail entries, and nothing here keeps the header totals in
 * step with them. Option lists pair a display Nome with a Valor code; each list is an instance
 * field, while its matching Validos array is static and repeats the same codes in the same order.
 */
using System;
using System.Collections.Generic;

namespace Modelo.Cadastro
{
    public class MV
    {
        public String Seq { get; set; }
        /// <summary>
        /// Fato, FatoNome and FatoES are independent properties; the constructor sets them to "SC",
        /// its display name from Fatos, and "S", and changing Fato later does not update the other
        /// two.
        /// </summary>
        public String Fato { get; set; }
        public String FatoNome { get; set; }
        public String FatoES { get; set; }
        public String Operacao { get; set; }
        /// <summary>
        /// The nested objects from Filial to Natureza, plus Transportadora, are each created new in
        /// the constructor, so a fresh MV holds no null there and shares no instance with another
        /// MV; Agente also builds its own Vendedor, distinct from MV.Vendedor.
        /// </summary>
        public Filial Filial { get; set; }
        public SerieNota Serie { get; set; }
        public Decimal Numero { get; set; }
        public String SubSerie { get; set; }
        public String EspecieNota { get; set; }
        public String TipoNota { get; set; }
        public String TipoNotaNome { get; set; }
        public String TipoEmissao { get; set; }
        public String TipoEmissaoNome { get; set; }
        public Agente Agente { get; set; }
        public Transacao Transacao { get; set; }
        public CPG CPG { get; set; }
        public Vendedor Vendedor { get; set; }
        public CFOP CFOP { get; set; }
        public Natureza Natureza { get; set; }
        public String CodCCusto { get; set; }
        public String Status { get; set; }
        public String StatusNome { get; set; }
        public String StatusMotivo { get; set; }
        public String Destinacao { get; set; }
        public String DestinacaoNome { get; set; }
        public String Posicao { get; set; }
        public DateTime DataEmissao { get; set; }
        public DateTime DataSaida { get; set; }
        public DateTime DataChegada { get; set; }
        public DateTime DataDigitacao { get; set; }
        public DateTime DataPrevistaEntrega { get; set; }
        public String CodLocalFat { get; set; }
        public String CifFob { get; set; }
        public String CifFobNome { get; set; }
        /// <summary>
        /// Amount fields start at 0 and are plain storage; nothing in this class sums Itens into
        /// Valor or VrMercadoria.
        /// </summary>
        public Decimal Valor { get; set; }
        public Decimal VrMercadoria { get; set; }
        public Decimal VrServico { get; set; }
        public Decimal VrDesconto { get; set; }
        public Decimal PercDesconto { get; set; }
        public Decimal DescontoCalc { get; set; }
        public Decimal VrDeducoes { get; set; }
        public Decimal VrDespesaDentro { get; set; }
        public Decimal VrDespesaFora { get; set; }
        public Decimal Comissao { get; set; }
        public Decimal ComissaoBase { get; set; }
        public Decimal ComissaoPerc { get; set; }
        public Decimal Razao { get; set; }
        public Decimal RazaoPositiva { get; set; }
        public Decimal RazaoNegativa { get; set; }
        public Decimal RazaoCusto { get; set; }
        public String Tic { get; set; }
        public String Padrao { get; set; }
        public String CodTexto { get; set; }
        public String Texto { get; set; }
        public String TextoObserv { get; set; }
        public String TextoFiscal { get; set; }
        public String HorarioEntrega { get; set; }
        public string CodEnderecoEntrega { get; set; }
        public String CodMunicipioPrestServ { get; set; }
        public String SubstitutoTributario { get; set; }
        public String CodObsFiscal { get; set; }
        public String CodInfCompl { get; set; }
        public String FlagIntegracao { get; set; }
        public Decimal DespesaComercial { get; set; }
        public Decimal ImpostoPresumido { get; set; }
        public String Motivo { get; set; }
        public String Presencial { get; set; }
        public Decimal Qualidade { get; set; }
        public Transportadora Transportadora { get; set; }
        public Decimal VrFrete { get; set; }
        public Decimal PesoLiquido { get; set; }
        public Decimal PesoBruto { get; set; }
        public Decimal Volume { get; set; }
        public String SeqFase { get; set; }
        public String TipoProducao { get; set; }
        /// <summary>
        /// Of the tax totals, PIS and COFINS are never assigned in the constructor and keep the
        /// decimal default of 0, as does Volume.
        /// </summary>
        public Decimal IPI { get; set; }
        public Decimal ICMS { get; set; }
        public Decimal ICMR { get; set; }
        public Decimal ISS { get; set; }
        public Decimal PIS { get; set; }
        public Decimal COFINS { get; set; }
        public Decimal II { get; set; }
        public Int32 DiasRepasse { get; set; }
        public DateTime DataBase { get; set; }
        public Decimal Adiantamentos { get; set; }
        public String NaturezaFinanceira { get; set; }
        public Decimal VrDespesaFinanceira { get; set; }
        public Decimal PercDespesaFinanceira { get; set; }
        public Decimal CustoBoleto { get; set; }
        public String CPGEscolhida { get; set; }
        public String ECF { get; set; }
        public String ProtocoloNFe { get; set; }
        public String AutorizacaoNFE { get; set; }
        public String NFeFinalidade { get; set; }
        public String NFeFormaEmissao { get; set; }
        public String NFeResultado { get; set; }
        public String NFeMotivo { get; set; }
        /// <summary>
        /// Stored as text rather than DateTime and starts empty.
        /// </summary>
        public String ContigenciaDataHora { get; set; }
        public String ContingenciaJustificativa { get; set; }
        public String NumeroDE { get; set; }
        public String Marca { get; set; }
        public String Numeracao { get; set; }
        public Decimal Volumes { get; set; }
        public String EspecieVolumes { get; set; }
        public String SeqSessao { get; set; }
        public String SeqMVCompra { get; set; }
        public String SeqMVProducao { get; set; }
        public String SeqPedidoCliente { get; set; }
        public String SeqNotaReferencia { get; set; }

        /// <summary>
        /// Child lists are public fields created empty in the constructor, so callers can Add at
        /// once, but they can also be replaced or set to null from outside.
        /// </summary>
        public List<NotaItem> Itens;
        public List<string> PedidosAtendidos;
        public List<MVParcela> Parcelas;
        public List<MVDeducao> Deducoes;
        public List<MVDespesa> Despesas;
        public List<MVPeca> Pecas;
        public List<MVLote> Lotes;

        public String CodOperador { get; set; }
        public String Edicao { get; set; }

        /// <summary>
        /// Unlike the static Validos arrays, these option lists are instance fields, so each MV
        /// allocates its own copies; being typed as Object, their Nome and Valor members are
        /// reachable only through reflection or dynamic.
        /// </summary>
        public Object CifFobs = new[]
            {
                new {Nome = "CIF" , Valor = "0"},
                new {Nome = "FOB" , Valor = "1"},
                new {Nome = "FOB Terceiros" , Valor = "2"},
                new {Nome = "Transp Próprio Remet" , Valor = "3"},
                new {Nome = "Transp Próprio Destinatário" , Valor = "4"},
                new {Nome = "Sem Ocorrência de Transporte" , Valor = "9"},
            };
        /// <summary>
        /// Must list the same codes, in the same order, as CifFobs; the constructor default "1" is
        /// one of them.
        /// </summary>
        public static String[] CifFobsValidos = { "0", "1", "2", "3", "4", "9" };

        public Object TiposPresenciais = new[]
            {
                new {Nome = "Operação Presencial" , Valor = "1"},
                new {Nome = "Op Não Presencial - Internet" , Valor = "2"},
                new {Nome = "Op Não Presencial - Teleatentimento" , Valor = "3"},
                new {Nome = "NFC-e - com Entrega a Domicílio" , Valor = "4"},
                new {Nome = "Op Não Presencial - Outras" , Valor = "5"},
            };
        public static String[] TiposPresenciaisValidos = { "1", "2", "3", "4", "5" };

        public Object Operacoes = new[]
            {
                new {Nome = "Inclusão" , Valor = "INCL"},
                new {Nome = "Exclusão" , Valor = "EXCL"},
                new {Nome = "Cancelamento" , Valor = "CANC"},
            };
        public static String[] OperacoesValidas = { "INCL", "EXCL", "CANC" };

        public Object Tipos = new[]
            {
                new {Nome = "Normal " , Valor = "N"},
                new {Nome = "Simbólica " , Valor = "S"},
                new {Nome = "Remessa " , Valor = "R"},
            };
        public static String[] TiposValidos = { "N", "S", "R" };

        public Object Fatos = new[]
            {
                new {Nome = "Saída Cliente" , Valor = "SC"},
                new {Nome = "Entrada Fornecedor" , Valor = "EF"},
                new {Nome = "Saída Interna" , Valor = "SI"},
                new {Nome = "Saída Transferência" , Valor = "ST"},
                new {Nome = "Entrada Cliente" , Valor = "EC"},
                new {Nome = "Saída Fornecedor" , Valor = "SF"},
                new {Nome = "Entrada Interna" , Valor = "EI"},
                new {Nome = "Entrada Transferência" , Valor = "ET"},
            };
        public static String[] FatosValidos = { "SC", "EF", "SI", "ST", "EC", "SF", "EI", "ET" };

        public Object Emissoes = new[]
            {
                new {Nome = "Própria " , Valor = "P"},
                new {Nome = "Terceiros" , Valor = "T"},
            };
        public static String[] EmissoesValidas = { "P", "T" };

        public Object EspeciesNotas = new[]
            {
                new {Nome = "Nota Fiscal" , Valor = "NF"},
                new {Nome = "NF Eletrônica" , Valor = "NFE"},
                new {Nome = "NF de Serviço" , Valor = "NFS"},
                new {Nome = "Conhec. Transporte" , Valor = "CTR"},
                new {Nome = "C. Transp Eletrônico" , Valor = "CTE"},
                new {Nome = "Nota Fiscal Avulsa" , Valor = "NFA"},
            };
        /// <summary>
        /// Same codes as EspeciesNotas; the constructor falls back to "NF", the first of them, when
        /// Iniciante gives an empty value.
        /// </summary>
        public static String[] EspeciesNotasValidas = { "NF", "NFE", "NFS", "CTR", "CTE", "NFA" };

        public Object FinalidadesNota = new[]
            {
                new {Nome = "Normal" , Valor = "1"},
                new {Nome = "Complemento" , Valor = "2"},
                new {Nome = "Ajuste" , Valor = "3"},
                new {Nome = "Devolução" , Valor = "4"},
            };
        public static String[] FinalidadesNotasValidas = { "1", "2", "3", "4" };

        /// <summary>
        /// Order matters only where a later line reads an earlier one; otherwise each assignment
        /// stands alone, and where a property is assigned twice the later value is the one kept.
        /// </summary>
        public MV()
        {
            Seq = "";
            Fato = "SC";
            FatoNome = "Saída Cliente";
            FatoES = "S";
            Operacao = "INCL";
            Filial = new Filial();
            Serie = new SerieNota();
            Numero = 0;
            SubSerie = "";
            // Iniciante.EspecieNota, like the other Iniciante and Comum values passed to Trim
            // below, must not be null or Trim throws NullReferenceException. A value of "   "
            // trims to "" and the next line replaces it with "NF".
            EspecieNota = Iniciante.EspecieNota.Trim();
            if (EspecieNota.Equals("")) EspecieNota = "NF";
            Status = "N";
            Agente = new Agente();
            Vendedor = new Vendedor();
            Transacao = new Transacao();
            CPG = new CPG();
            CFOP = new CFOP();
            Natureza = new Natureza();
            Status = "N";
            StatusNome = "Normal";
            Destinacao = "R";
            DestinacaoNome = "Revenda";
            Posicao = "N";
            // All five dates take Comum.Data, while DataBase and the Edicao stamp use
            // DateTime.Now, so the two groups can differ.
            DataEmissao = Comum.Data;
            DataSaida = Comum.Data;
            DataChegada = Comum.Data;
            DataDigitacao = Comum.Data;
            DataPrevistaEntrega = Comum.Data;
            TipoNota = "N";
            TipoNotaNome = "Normal";
            TipoEmissao = "P";
            TipoEmissaoNome = "Própria";
            // Trimmed, whereas CodCCusto further down is copied from Iniciante as is.
            CodLocalFat = Comum.LocalFaturamento.Trim();
            CifFob = "1";
            CifFobNome = "FOB";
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
            // The four Razao values start at 1 while every amount around them starts at 0.
            Razao = 1;
            RazaoPositiva = 1;
            RazaoNegativa = 1;
            RazaoCusto = 1;
            Tic = Iniciante.TicSC.Trim();
            Padrao = "X";
            CodTexto = Iniciante.Texto.Trim();
            Texto = "";
            TextoObserv = "";
            TextoFiscal = "";
            HorarioEntrega = "";
            CodEnderecoEntrega = "";
            CodMunicipioPrestServ = "";
            SubstitutoTributario = "";
            CodObsFiscal = "";
            CodInfCompl = "";
            FlagIntegracao = "";
            DespesaComercial = 0;
            ImpostoPresumido = 0;
            StatusMotivo = "N";
            Motivo = "";
            Presencial = "1";
            Qualidade = 0;
            Transportadora = new Transportadora();
            VrFrete = 0;
            PesoLiquido = 0;
            PesoBruto = 0;
            IPI = 0;
            ICMS = 0;
            ICMR = 0;
            ISS = 0;
            SeqFase = "";
            TipoProducao = "NEN";
            // Sixteen digits of local time: four for the year, then two each for month, day, hour
            // (24-hour), minute, second and hundredths of a second. Two MVs built within the same
            // hundredth get the same Edicao.
            Edicao = DateTime.Now.ToString("yyyyMMddHHmmssff");
            CodOperador = Comum.CodOperador;
            // DiasRepasse starts at 2 and DataBase at the current moment, including the time of
            // day, unlike the Comum.Data dates above.
            DiasRepasse = 2;
            DataBase = DateTime.Now;
            Adiantamentos = 0;
            NaturezaFinanceira = Iniciante.NaturezaSaida.Trim();
            VrDespesaFinanceira = 0;
            PercDespesaFinanceira = 0;
            CustoBoleto = 0;
            // CPGEscolhida holds a trimmed code string from Iniciante and is separate from the CPG
            // object created above; nothing here links the two.
            CPGEscolhida = Iniciante.CPG.Trim();
            CodCCusto = Iniciante.CCusto;
            ECF = "";
            ProtocoloNFe = "";
            AutorizacaoNFE = "";
            CodObsFiscal = "";
            CodInfCompl = "";
            // This later assignment replaces the empty string set earlier, so a new MV starts with
            // FlagIntegracao "N".
            FlagIntegracao = "N";
            // NFeFinalidade "1" is the first code in FinalidadesNota.
            NFeFinalidade = "1";
            NFeFormaEmissao = "1";
            NFeResultado = "";
            NFeMotivo = "";
            ContigenciaDataHora = "";
            ContingenciaJustificativa = "";
            Presencial = "1";
            NumeroDE = "";
            // Marca, Numeracao and EspecieVolumes start as "." rather than empty strings.
            Marca = ".";
            Numeracao = ".";
            Volumes = 0;
            EspecieVolumes = ".";
            SeqSessao = "";
            SeqMVCompra = "";
            SeqMVProducao = "";
            SeqPedidoCliente = "";
            SeqNotaReferencia = "";
            // Lists are created last; none of them depends on a value set above.
            Itens = new List<NotaItem>();
            PedidosAtendidos = new List<string>();
            Parcelas = new List<MVParcela>();
            Deducoes = new List<MVDeducao>();
            Despesas = new List<MVDespesa>();
            Pecas = new List<MVPeca>();
            Lotes = new List<MVLote>();
        }
    }
}
