/*
 * Runs the client invoice (fact SC) through the same DAL calls the fmMVSC screen makes: reading
 * the client, carrier and products, numbering, calculating, checking, including and reading back.
 * The constructor, which xUnit runs before each test, rebuilds the database with company 001, one
 * client C1, two carriers and two stocked products P1 and P2 with 50 in stock each. Nota fills the
 * header and two items from those rows, calculates the total and adds two parcels. The tests check
 * totals, consistency messages, stock and receivables after inclusion, the split of store-credit
 * terms, the client's delivery address and rental day counting. Every test relies on the static
 * Iniciante, Comum and Parametro values set in the constructor.
 */
using System;
using System.Linq;
using Modelo.Cadastro;
using Modelo.Comercial;
using Persistencia.Cadastro;
using Persistencia.Comercial;
using Tests;
using Xunit;

// fmMVSC (Saída para Cliente): the invoice job through the DAL calls the screen makes.
public class NotaSaidaTests
{
    /// <summary>
    /// xUnit creates a new instance for every test, so this setup runs again before each one.
    /// </summary>
    public NotaSaidaTests()
    {
        BancoTeste.Novo();
        // GetValue(null) reads these as static properties. Any string property still null is set
        // to "", and properties that already hold a value are kept.
        foreach (var p in typeof(Iniciante).GetProperties())
            if (p.PropertyType == typeof(string) && p.GetValue(null) == null) p.SetValue(null, "");
        Comum.LocalFaturamento = ""; Comum.CodFilialRestrita = ""; Comum.CodClienteRestrito = ""; Comum.Data = DateTime.Today;
        // Parameters are loaded for group PV before the fixed values and rows below are set.
        ParametroDAL.Carga("PV");
        // These two are set after the loop, so they override whatever it or Carga left.
        Iniciante.Transportador = "TR"; Iniciante.CSTICMSSaida = "000";
        // The client row points at the region (T1), fiscal region (RF1), tax and price groups,
        // credit category, salesperson and carrier-holder rows inserted just before it, all under
        // company 001. There are two carriers, TR and T2.
        foreach (string c in new[] {
            "insert into Filiais (Empresa, Codigo, Nome, Estatus, Numero, XComissao, XCustoVenda, PercRepasseSimples, DattaConstituicao) values ('001', '01', 'Matriz', 'A', 0, 0, 0, 0, '2020-01-01')",
            "insert into Series (Empresa, Filial, Serie) values ('001', '01', '1')",
            "insert into CCustos (Empresa, Codigo, Nome, Filial, Estatus, Limite) values ('001', 'CC1', 'Vendas', '01', 'A', 0)",
            "insert into Vendedores (Empresa, Codigo, Nome, Estatus, XComissao) values ('001', 'V1', 'Ana', 'A', 0)",
            "insert into FormasNeg (Empresa, Codigo, Nome, FlagSC) values ('001', 'T1', 'Venda', 'S')",
            "insert into Naturezas (Empresa, Codigo, Nome) values ('001', 'N1', 'Vendas')",
            "insert into CFOP (Empresa, Codigo, Nome, SaiCliente, SaiConsignacao, EntConsignacao) values ('001', '5102', 'Venda', 'S', 'N', 'N')",
            "insert into Unidades (Empresa, Codigo, Nome) values ('001', 'UN', 'Unidade')",
            "insert into Estados (Pais, Sigla, Nome, AliquotaPadraoIcms) values ('BRASIL', 'MG', 'Minas Gerais', 18)",
            "insert into Transp (Empresa, Codigo, Nome, Placa, Endereco, Estado, Via, Tipo, Estatus, Peso, Cubagem, Cifob) values ('001', 'TR', 'Próprio', 'ABC1234', 'Rua A', 'MG', 'R', 'C', 'A', 0, 0, '1')",
            "insert into Transp (Empresa, Codigo, Nome, Placa, Endereco, Estado, Via, Tipo, Estatus, Peso, Cubagem, Cifob) values ('001', 'T2', 'Outra', 'XYZ9876', 'Rua C', 'MG', 'R', 'C', 'A', 0, 0, '1')",
            "insert into Especies (Empresa, Codigo, Nome) values ('001', 'DM', 'Duplicata')",
            "insert into Portadores (Empresa, Codigo, Nome) values ('001', 'K1', 'Carteira')",
            "insert into Regioes (Empresa, Codigo, Nome, Tipo) values ('001', 'T1', 'Território', 'VD')",
            "insert into Regioes (Empresa, Codigo, Nome, Tipo) values ('001', 'RF1', 'Região', 'FS')",
            "insert into Grupos (Empresa, Grupo, Nome, Finalidade) values ('001', 'GI', 'Impostos', 'IM')",
            "insert into Grupos (Empresa, Grupo, Nome, Finalidade) values ('001', 'GP', 'Preços', 'PC')",
            "insert into CatCredito (Empresa, Codigo, Nome, Limite) values ('001', 'CR', 'Normal', 0)",
            "insert into ClientesTipos (Empresa, Codigo, Nome) values ('001', '1', 'Cliente')",
            "insert into Municipios (Empresa, Codigo, Nome, Estado) values ('001', '3106200', 'Belo Horizonte', 'MG')",
            "insert into Clientes (Empresa, Codigo, Nome, NomeReduzido, Pessoa, CNPJ, InscEst, TipoContribuinte, Endereco, EnderecoNumero, Bairro, CEP, Estado, CodigoMunicipio, RegiaoVendas, RegiaoFiscal, GrupoImpostos, GrupoPrecos, CategCredito, Vendedor, Portador, Holding, Tipo, Sexo, Essencia, CContabil, HabilitacaoSituacao, Estatus, Datta, HabilitacaoDatta, Compras, Renda, DiasAtraso, MorAtraso, XComissao, XCusto, Qualidade) values ('001', 'C1', 'Cliente Um', 'Um', 'J', '11222333000181', 'ISENTO', '2', 'Rua B', 10, 'Centro', '30000000', 'MG', '3106200', 'T1', 'RF1', 'GI', 'GP', 'CR', 'V1', 'K1', 'C1', '1', 'M', 'A', '1', 'S', 'A', '2024-01-01', '2024-01-01', 0, 0, 0, 0, 1, 1, 0)" })
            BancoTeste.Executar(c);
        // An exit CST "000" exists for each of the five taxes, matching the CSTSaida* columns of
        // the products below.
        foreach (string imp in new[] { "ICMS", "IPI", "PIS", "COF", "II" })
            BancoTeste.Executar("insert into CST (Imposto, EntSai, Codigo) values (?, 'S', '000')", imp);
        // Products P1 and P2 get Seq "00000000000" plus the digit, PrecoVenda1 10 and Saldo 50.
        // Their Alternativos row maps the typed code back to that Seq.
        foreach (string p in new[] { "1", "2" })
        {
            BancoTeste.Executar("insert into Produtos (Empresa, Seq, Codigo, Nome, Unidade, Estatus, Natureza, Estocavel, PrazoEntrega, Peso, PesoBruto, Volume, PrecoVenda1, PrecoVenda2, PrecoVenda3, PrecoVenda4, Fracao, DiasValidade, QPorEmbalagem, Saldo, CustoMedio, CSTSaida, CSTSaidaIPI, CSTSaidaPIS, CSTSaidaCOFINS) values ('001', ?, ?, ?, 'UN', 'A', 'M', 'S', 0, 1, 1, 0, 10, 0, 0, 0, 0, 0, 1, 50, 0, '000', '000', '000', '000')", "00000000000" + p, "P" + p, "Produto " + p);
            BancoTeste.Executar("insert into Alternativos (Empresa, Codigo, SeqProduto, Nome, Unidade, Proporcao, ProporcaoPreco) values ('001', ?, ?, ?, 'UN', 1, 1)", "P" + p, "00000000000" + p, "Produto " + p);
        }
    }

    // What the screen builds from its fields: header, two items read by code, two parcels.
    static MV Nota()
    {
        // The Agente is replaced with a Clifor so it can be cast and filled by CliforDAL.Ler; an
        // empty string from each Ler means the row was found.
        var nota = new MV { Fato = "SC", TipoNota = "N", Texto = "", CodCCusto = "CC1" };
        nota.Agente = new Clifor();
        nota.Filial.Codigo = "01";
        nota.Serie.Codigo = "1";
        nota.Agente.Codigo = "C1";
        Assert.Equal("", CliforDAL.Ler((Clifor)nota.Agente));
        nota.Vendedor.Codigo = "V1";
        nota.Transacao.Codigo = "T1";
        nota.Natureza.Codigo = "N1";
        nota.CFOP.Codigo = "5102";
        nota.Transportadora.Codigo = "T2"; // typed over the default TR
        // CNPJ and InscEst are set after Ler so the read does not overwrite them.
        Assert.Equal("", TransportadoraDAL.Ler(nota.Transportadora));
        nota.Transportadora.CNPJ = "11222333000181";
        nota.Transportadora.InscEst = "ISENTO";
        // On an empty MV table the first number handed out is 1, as the first test asserts.
        MVDAL.ProximoNumero(nota);
        // P1 at 2 × 10 = 20 and P2 at 3 × 5 = 15 give the 35 total that Calculo produces.
        foreach (var linha in new[] { new { Codigo = "P1", Qtd = 2m, Preco = 10m }, new { Codigo = "P2", Qtd = 3m, Preco = 5m } })
        {
            var item = new NotaItem { Quantidade = linha.Qtd, VrUnit = linha.Preco, CodVendedor = "V1" };
            item.Produto.Codigo = linha.Codigo;
            Assert.Equal("", ProdutoDAL.Ler(item.Produto));
            item.Nome = item.Produto.Nome;
            item.Unidade = item.Produto.Unidade;
            // The item's CSTs are copied from the product's exit CSTs, as the screen does when a
            // code is typed.
            item.CSTICMS = item.Produto.CodCSTSaida; item.CSTIPI = item.Produto.CodCSTSaidaIPI; item.CSTPIS = item.Produto.CodCSTSaidaPIS;
            item.CSTCOFINS = item.Produto.CodCSTSaidaCOFINS; item.CSTII = item.Produto.CodCSTSaidaII;
            item.CFOP.Codigo = nota.CFOP.Codigo;
            nota.Itens.Add(item);
        }
        // Calculo runs after the items are added and before the parcels, because the parcels are
        // built from nota.Valor.
        MVDAL.Calculo(nota);
        // Two parcels, each at Taxa 50 and 35 / 2 = 17.5, fall due 30 and 60 days from today.
        foreach (string p in new[] { "1", "2" })
            nota.Parcelas.Add(new MVParcela { Parcela = p, Taxa = 50, Valor = nota.Valor / 2, DataVenc = DateTime.Today.AddDays(30 * int.Parse(p)), CodEspecie = "DM", CodNatureza = "N1", CodCarteira = "K1" });
        return nota;
    }

    [Fact]
    public void NotaDeDoisItensIncluidaVoltaPeloNumero()
    {
        var nota = Nota();
        Assert.Equal(1m, nota.Numero);
        Assert.Equal(35m, nota.Valor);
        // Consistir returns all its messages in one string, so the tests look for a part of it; an
        // unknown carrier code is named in the message.
        nota.Transportadora.Codigo = "XX";
        Assert.Contains("Transportadora inválida. XX", MVDAL.Consistir(nota));
        nota.Transportadora.Codigo = "T2";
        nota.Transportadora.Endereco.Estado = "ZZ";
        Assert.Contains("Estado da transportadora inválido. ZZ", MVDAL.Consistir(nota));
        nota.Transportadora.Endereco.Estado = "MG";
        Assert.Equal("", MVDAL.Consistir(nota));
        // Incluir only runs once Consistir returns "".
        Assert.Equal("", MVDAL.Incluir(nota));

        // The note is read back by fact, number, branch and series.
        var lida = new MV { Fato = "SC", Numero = 1 };
        lida.Agente = new Clifor();
        lida.Filial.Codigo = "01";
        lida.Serie.Codigo = "1";
        Assert.Equal("", MVDAL.Ler(lida));
        Assert.Equal("C1", lida.Agente.Codigo.Trim());
        Assert.Equal(35m, lida.Valor);
        Assert.Equal(2, lida.Itens.Count);
        Assert.Equal("P2", lida.Itens[1].Produto.Codigo.Trim());
        Assert.Equal(2, lida.Parcelas.Count);
        // P2 started with 50 in stock and the note took 3, leaving 47.
        Assert.Equal(47m, Convert.ToDecimal(BancoTeste.Valor("select Saldo from Produtos where Codigo = 'P2'")));
        // One receivable row is expected per parcel; SQLite's count(*) comes back as a long, hence
        // 2L.
        Assert.Equal(2L, BancoTeste.Valor("select count(*) from CReceber where SeqNota = ?", lida.Seq));
    }

    // fmMVSC's Calcular: a store-credit term (Tipo C) splits the invoice total into its instalments.
    [Fact]
    public void CrediarioDivideOTotalEmParcelasIguais()
    {
        // Term CR3 is type C with 3 instalments and no down payment. 35 / 3 = 11.666…, which
        // becomes 11.66, 11.67 and 11.67, summing to 35.00. The test expects Calcular to replace
        // Nota's two parcels with three, whose Taxa values add up to 100 after rounding.
        BancoTeste.Executar("insert into CPG (Empresa, Codigo, Nome, Tipo, Estatus, XComissao, PercEntrada, NumPrestacoes, DiaVencPrest, TaxaCredito, ValorMinimo) values ('001', 'CR3', 'Crediário 3x', 'C', 'A', 0, 0, 3, 0, 0, 0)");
        var nota = Nota();
        nota.CPG.Codigo = "CR3";
        // ValorDebito is set to the invoice total before Calcular, which splits it.
        nota.CPG.ValorDebito = nota.Valor;
        Assert.True(RegraCreditoDAL.Calcular(nota.CPG, nota.Parcelas));
        Assert.Equal(new[] { 11.66m, 11.67m, 11.67m }, nota.Parcelas.ConvertAll(p => p.Valor).ToArray());
        Assert.Equal(100m, decimal.Round(nota.Parcelas.ConvertAll(p => p.Taxa).Sum(), 2));
    }

    // All of it down: the instalment is left with nothing to split.
    [Fact]
    public void CrediarioComEntradaDeCemPorCentoNaoQuebra()
    {
        // With PercEntrada 100 the down payment is 100% of 35 = 35, leaving 35 − 35 = 0 for the
        // single instalment. The expected parcels are therefore 35 and 0.
        BancoTeste.Executar("insert into CPG (Empresa, Codigo, Nome, Tipo, Estatus, XComissao, PercEntrada, NumPrestacoes, DiaVencPrest, TaxaCredito, ValorMinimo) values ('001', 'CR1', 'Entrada total', 'C', 'A', 0, 100, 1, 0, 0, 0)");
        var nota = Nota();
        nota.CPG.Codigo = "CR1";
        nota.CPG.ValorDebito = nota.Valor;
        Assert.True(RegraCreditoDAL.Calcular(nota.CPG, nota.Parcelas));
        Assert.Equal(new[] { 35m, 0m }, nota.Parcelas.ConvertAll(p => p.Valor).ToArray());
    }

    [Fact]
    public void NotaDeClienteComEnderecoDeEntregaGuardaOEndereco()
    {
        // C1 is given a delivery address E1 of type ENT and class E before the note is included.
        BancoTeste.Executar("insert into EnderecosTipos (Empresa, Codigo, Nome) values ('001', 'ENT', 'Entrega')");
        BancoTeste.Executar("insert into ClientesEnderecos (Empresa, Cliente, Codigo, Nome, Tipo, Classe, Endereco, EnderecoNumero, Cidade, CEP, Estado) values ('001', 'C1', 'E1', 'Loja', 'ENT', 'E', 'Rua D', 20, 'Belo Horizonte', '30000000', 'MG')");
        Assert.Equal("", MVDAL.Incluir(Nota()));
        // The client row was inserted with Compras 0, and one included note raises it to 1.
        Assert.Equal(1m, Convert.ToDecimal(BancoTeste.Valor("select Compras from Clientes where Codigo = 'C1'")));
        Assert.Equal("Rua D", BancoTeste.Valor("select Endereco from ClientesEnderecos where Cliente = 'C1' and Codigo = 'E1'"));
    }

    // A rental contract's billing (ContratoDAL.CalculoLocacao): a unit sent to the client in the
    // period, from the note's branch, counts its days.
    [Fact]
    public void LocacaoContaASaidaDoPeriodo()
    {
        // A note of type R, fact SC and branch 01 is written straight into MV for client C1. Its
        // item's serial S1 is linked to item 1 of contract K1 through ContratosSeries; the Seq
        // values are 12-character strings.
        BancoTeste.Executar("insert into MV (Seq, Estatus, TipoNota, Fato, Filial, DattaEmissao) values ('000000000001', 'N', 'R', 'SC', '01', ?)", new DateTime(2024, 1, 10));
        BancoTeste.Executar("insert into MVItens (Seq, SeqNota, SeqProduto, Quantidade) values ('000000000001', '000000000001', '000000000001', 1)");
        BancoTeste.Executar("insert into MVClientes (SeqNota, Cliente) values ('000000000001', 'C1')");
        BancoTeste.Executar("insert into MVSerie (SeqItem, Serie) values ('000000000001', 'S1')");
        BancoTeste.Executar("insert into ContratosSeries (Contrato, Item, Serie) values ('K1', 1, 'S1')");
        var nota = new MV { DataEmissao = new DateTime(2024, 1, 31) };
        nota.Filial.Codigo = "01";
        var item = new ContratoItem { Item = 1, SeqProdutoLocado = "000000000001", DataUltimoFaturamento = new DateTime(2024, 1, 1) };
        // The expected 30 matches the days from the item's DataUltimoFaturamento to the note's
        // DataEmissao, and the exit note falls inside that period.
        Assert.Equal(30m, ContratoDAL.CalculoLocacao(new Contrato { Codigo = "K1", CodCliente = "C1" }, item, nota, 30));
    }
}
