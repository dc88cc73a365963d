/*
 * Tests the checks and round trips of MVDAL and PedidoDAL for an internal exit (fact SI) under
 * company 1, whose agent is the cost centre CC1. Cadastros rebuilds the database and the static
 * Comum and Parametro values, then inserts the rows such a note looks up. Nota builds a valid
 * one-item note in memory, and Pedido includes a matching order through PedidoDAL.Editar. The
 * tests check Consistir's messages, the aggregated tax percentage rule, the order read back by its
 * Seq, and the order's fulfilment into an invoice when stock sits in another branch.
 */
using System;
using Modelo.Cadastro;
using Persistencia.Cadastro;
using Xunit;

namespace Tests
{
    // The rules the invoice (MVDAL) and order (PedidoDAL) jobs rest on, on the stand-in database.
    public class PersistenciaTests
    {
        // The rows an internal exit (fact SI) of one item looks up: branch, series, cost centre,
        // salesperson, transaction, nature, CFOP, product and unit.
        static void Cadastros()
        {
            BancoTeste.Novo();
            // Iniciante is constructed here, after the database is rebuilt and before the Comum
            // values and rows below.
            new Iniciante();
            Comum.LocalFaturamento = ""; Comum.CodFilialRestrita = ""; Comum.CodClienteRestrito = ""; Comum.Data = DateTime.Today;
            // SaldoNeg is static and set for every test that calls Cadastros; the product is
            // inserted with Saldo 0.
            Parametro.SaldoNeg = "S";
            BancoTeste.Executar("insert into Filiais (Empresa, Codigo, Nome, Estatus, Numero, XComissao, XCustoVenda, PercRepasseSimples, DattaConstituicao) values ('1', '01', 'Matriz', 'A', 0, 0, 0, 0, '2020-01-01')");
            BancoTeste.Executar("insert into Series (Empresa, Filial, Serie) values ('1', '01', '1')");
            BancoTeste.Executar("insert into CCustos (Empresa, Codigo, Nome, Filial, Estatus, Limite) values ('1', 'CC1', 'Producao', '01', 'A', 0)");
            BancoTeste.Executar("insert into Vendedores (Empresa, Codigo, Nome, Estatus, XComissao) values ('1', 'V1', 'Ana', 'A', 0)");
            BancoTeste.Executar("insert into FormasNeg (Empresa, Codigo, Nome, FlagSI) values ('1', 'T1', 'Consumo', 'S')");
            BancoTeste.Executar("insert into Naturezas (Empresa, Codigo, Nome) values ('1', 'N1', 'Materiais')");
            // CFOP 5949 is flagged SaiInterna, matching the fact SI used by Nota and Pedido, and
            // transaction T1 is flagged FlagSI.
            BancoTeste.Executar("insert into CFOP (Empresa, Codigo, Nome, SaiInterna, SaiConsignacao, EntConsignacao) values ('1', '5949', 'Outras', 'S', 'N', 'N')");
            BancoTeste.Executar("insert into Unidades (Empresa, Codigo, Nome) values ('1', 'UN', 'Unidade')");
            BancoTeste.Executar("insert into Produtos (Empresa, Seq, Codigo, Nome, Unidade, Estatus, PrazoEntrega, Peso, PesoBruto, Volume, PrecoVenda1, PrecoVenda2, PrecoVenda3, PrecoVenda4, Fracao, DiasValidade, QPorEmbalagem, Saldo, CustoMedio) values ('1', '000000000001', 'P1', 'Parafuso', 'UN', 'A', 0, 0, 0, 0, 10, 0, 0, 0, 0, 0, 1, 0, 0)");
            BancoTeste.Executar("insert into CST (Imposto, EntSai, Codigo) values ('ICMS', 'S', '000')");
            BancoTeste.Executar("insert into Alternativos (Empresa, Codigo, SeqProduto, Nome, Unidade, Proporcao, ProporcaoPreco) values ('1', 'P1', '000000000001', 'Parafuso', 'UN', 1, 1)");
        }

        static MV Nota()
        {
            // The note's Valor of 20 equals its one item: 2 × 10.
            var nota = new MV { Fato = "SI", Numero = 1, Valor = 20, CodCCusto = "CC1", TipoNota = "N", Texto = "" };
            nota.Filial.Codigo = "01";
            nota.Serie.Codigo = "1";
            // For fact SI the agent code is the cost centre CC1, the same code as CodCCusto.
            nota.Agente.Codigo = "CC1";
            nota.Vendedor.Codigo = "V1";
            nota.Transacao.Codigo = "T1";
            nota.Natureza.Codigo = "N1";
            nota.CFOP.Codigo = "5949";
            // VrUnit 10 lies between PrecoUnitTabMin 1 and PrecoUnitTabMax 100.
            var item = new NotaItem { Nome = "Parafuso", Quantidade = 2, Unidade = "UN", VrUnit = 10, Valor = 20, PrecoUnitTabMin = 1, PrecoUnitTabMax = 100, CodVendedor = "V1", Texto = "" };
            item.Produto.Codigo = "P1";
            item.CFOP.Codigo = "5949";
            nota.Itens.Add(item);
            return nota;
        }

        [Fact]
        public void ConsistirNotaAceitaBoaERecusaCampoVazio()
        {
            Cadastros();
            Assert.Equal("", MVDAL.Consistir(Nota()));
            var nota = Nota();
            // Nota leaves Marca at its default, which passes Consistir; only the empty string is
            // rejected here.
            nota.Marca = "";
            Assert.Contains("Marca dos volumes inválida", MVDAL.Consistir(nota));
            nota = Nota();
            nota.Itens[0].Nome = "";
            Assert.Contains("Nome do produto no item inválido", MVDAL.Consistir(nota));
        }

        // The tax lines' aggregated (MVA) percentage, as MVDAL.Consistir and PedidoDAL.Consistir check it.
        [Fact]
        public void PercentualAgregadoValeSoParaICMR()
        {
            // The percentage is passed as text. For ICMR, 40 is accepted and 0 is refused, while 0
            // is accepted for ICMS.
            Assert.Equal("", PedidoDAL.ConsistirPercAgregadoImposto(40m.ToString(), "ICMR"));
            Assert.NotEqual("", PedidoDAL.ConsistirPercAgregadoImposto(0m.ToString(), "ICMR"));
            Assert.Equal("", PedidoDAL.ConsistirPercAgregadoImposto(0m.ToString(), "ICMS"));
        }

        [Fact]
        public void PedidoIncluidoVoltaComItem()
        {
            Cadastros();
            var pedido = Pedido();

            // The order is read back by the Seq that Editar left on the included Pedido.
            var lido = new Pedido { Seq = pedido.Seq };
            Assert.Equal("", PedidoDAL.Ler(lido));
            Assert.Equal("CC1", lido.Agente.Codigo.Trim());
            Assert.Single(lido.Itens);
            Assert.Equal("P1", lido.Itens[0].Produto.Codigo.Trim());
            Assert.Equal(2m, lido.Itens[0].QPedida);
        }

        // A stocked material with 100 in stock at branch 02 only: the invoice of branch 01 has
        // none of it, so the order's item is not taken into the invoice.
        [Fact]
        public void AtendimentoSemSaldoNaFilialDaNotaDeixaOItem()
        {
            Cadastros();
            // Every product becomes a stocked material (Natureza M, Estocavel S), so branch stock
            // applies to P1.
            BancoTeste.Executar("update Produtos set Natureza = 'M', Estocavel = 'S'");
            BancoTeste.Executar("insert into ProdutosFiliais (Empresa, SeqProduto, Filial, Saldo) values ('1', '000000000001', '02', 100)");
            var nota = new MV { Fato = "SI" };
            // Pedido() includes a new order, and AtenderPedido gets a Pedido carrying only its
            // Seq. The call is still expected to return "", with no item added.
            Assert.Equal("", MVDAL.AtenderPedido(nota, new Pedido { Seq = Pedido().Seq }, "N", "T", "S", "S"));
            Assert.Empty(nota.Itens);
        }

        // The order of one item that PedidoIncluidoVoltaComItem includes.
        static Pedido Pedido()
        {
            // Operacao "INCL" makes Editar include the order; Valor 20 equals the item's 2 × 10.
            var pedido = new Pedido { Fato = "SI", Codigo = "PED1", Operacao = "INCL", CodCCusto = "CC1", Valor = 20 };
            pedido.Filial.Codigo = "01";
            pedido.Agente.Codigo = "CC1";
            pedido.Vendedor.Codigo = "V1";
            pedido.Transacao.Codigo = "T1";
            pedido.Natureza.Codigo = "N1";
            pedido.CFOP.Codigo = "5949";
            var item = new PedidoItem { Item = 1, Nome = "Parafuso", QPedida = 2, Unidade = "UN", VrUnit = 10, Valor = 20, PrecoUnitTabMin = 1, PrecoUnitTabMax = 100, CodVendedor = "V1" };
            item.Produto.Codigo = "P1";
            item.CFOP.Codigo = "5949";
            pedido.Itens.Add(item);
            // The caller depends on pedido.Seq after this call, so the test stops here if Editar
            // reports an error.
            Assert.Equal("", PedidoDAL.Editar(pedido));
            return pedido;
        }
    }
}
