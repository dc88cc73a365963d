using System.Linq;
using Modelo.Cadastro;
using Modelo.Producao;
using Persistencia.Producao;
using Xunit;

namespace Tests
{
    // The jobs of the production screens (Visao.Producao), through the DAL calls each screen makes,
    // in its order, on the stand-in database.
    public class ProducaoTests
    {
        public ProducaoTests()
        {
            BancoTeste.Novo();
            new Iniciante();
            // PA1 is the lot-controlled finished product, MP1 its input.
            Cadastrar("000000000001", "PA1", "Creme", "S", 5);
            Cadastrar("000000000002", "MP1", "Base", "N", 2);
            // The branch and cost centre an order names.
            BancoTeste.Executar("insert into CCustos (Empresa, Codigo, Nome, Filial, Estatus, Limite) values ('001', 'CC1', 'Producao', '001', 'A', 0)");
            BancoTeste.Executar("insert into Filiais (Empresa, Codigo, Nome, Estatus, Numero, XComissao, XCustoVenda, PercRepasseSimples, DattaConstituicao) values ('001', '001', 'Matriz', 'A', 0, 0, 0, 0, '2020-01-01')");
            Comum.CodFilial = "001";
        }

        static void Cadastrar(string seq, string codigo, string nome, string lote, decimal custo)
        {
            BancoTeste.Executar("insert into Produtos (Empresa, Seq, Codigo, Nome, Lote, CustoMedio, Unidade, Estatus, PrazoEntrega, Peso, PesoBruto, Volume, PrecoVenda1, PrecoVenda2, PrecoVenda3, PrecoVenda4, Fracao, DiasValidade, QPorEmbalagem, Saldo) values ('001', ?, ?, ?, ?, ?, 'UN', 'A', 0, 1, 1, 1, 10, 0, 0, 0, 4, 0, 1, 100)", seq, codigo, nome, lote, custo);
            BancoTeste.Executar("insert into Alternativos (Empresa, Codigo, SeqProduto, Nome, Unidade, Tipo, Proporcao, ProporcaoPreco) values ('001', ?, ?, ?, 'UN', 'PRC', 1, 1)", codigo, seq, nome);
        }

        static ProdCQExame Exame(string codigo)
        {
            var e = new ProdCQExame();
            e.Codigo = codigo; e.Nome = "Exame " + codigo; e.Descricao = "Descrição " + codigo; e.Metodologia = "Método"; e.Especificacao = "5 a 7";
            return e;
        }

        static ProdCQExameProduto ExameDoProduto(string exame)
        {
            var x = new ProdCQExameProduto();
            x.CodExame = exame; x.CodProduto = "PA1"; x.Descricao = "No produto " + exame; x.Especificacao = "";
            x.LimiteInferior = 5; x.LimiteSuperior = 7;
            return x;
        }

        // FmProdCQExames: a new code is not found, an empty name is refused, then include, read,
        // change, list, delete.
        [Fact]
        public void ExameIncluiLeAlteraExclui()
        {
            var e = Exame("PH");
            Assert.NotEqual("", ProdCQExameDAL.Ler(new ProdCQExame { Codigo = "PH" }));
            e.Nome = "";
            Assert.Contains("Nome", ProdCQExameDAL.Consistir(e));
            e.Nome = "pH";
            Assert.Equal("", ProdCQExameDAL.Consistir(e));
            ProdCQExameDAL.Incluir(e);
            var lido = new ProdCQExame { Codigo = "PH" };
            Assert.Equal("", ProdCQExameDAL.Ler(lido));
            Assert.Equal("Método", lido.Metodologia);
            lido.Nome = "pH a 25 C";
            ProdCQExameDAL.Alterar(lido);
            Assert.Equal("pH a 25 C", ProdCQExameDAL.GetTable().Single().Nome);
            ProdCQExameDAL.Excluir(lido);
            Assert.Empty(ProdCQExameDAL.GetTable());
        }

        // FmProdCQExamesProdutos: the product's list is read, a row without description is
        // refused, two exams are saved and read back, then the list is replaced by one.
        [Fact]
        public void ExamesDoProdutoGravaELeDeVolta()
        {
            ProdCQExameDAL.Incluir(Exame("PH"));
            ProdCQExameDAL.Incluir(Exame("VISC"));
            Assert.Empty(ProdCQExameProdutoDAL.GetTable("PA1"));
            var errado = ExameDoProduto("PH"); errado.Descricao = "";
            Assert.Contains("Descrição", ProdCQExameProdutoDAL.Consistir(errado));

            var produto = new Produto();
            produto.Exames.Add(ExameDoProduto("PH"));
            produto.Exames.Add(ExameDoProduto("VISC"));
            Assert.Equal("", ProdCQExameProdutoDAL.Editar(produto));
            Assert.Equal(new[] { "PH", "VISC" }, ProdCQExameProdutoDAL.GetTable("PA1").Select(x => x.CodExame));

            produto = new Produto();
            produto.Exames.Add(ExameDoProduto("VISC"));
            ProdCQExameProdutoDAL.Editar(produto);
            Assert.Equal(7, ProdCQExameProdutoDAL.GetTable("PA1").Single().LimiteSuperior);
        }

        // An engineering of PA1 for a base of 12,5: one phase that makes it, consuming 7,5 of MP1,
        // with one operation; what FmProdEngenharia builds from its grids.
        static ProdEngenharia Engenharia()
        {
            var eng = new ProdEngenharia();
            ProdEngenhariaDAL.Inicializar(eng);
            eng.CodAlternativo = "PA1"; eng.SeqProduto = "000000000001"; eng.Batelada = 10; eng.Quantitativo = 12.5m;
            var fase = new ProdEngenhariaFase();
            fase.CodigoFase = "F10"; fase.Nome = "Mistura"; fase.Descricao = "Mistura a frio"; fase.CodCCusto = "CC1";
            fase.CodProdutoGerado = "PA1"; fase.SeqProdutoGerado = "000000000001"; fase.Quantidade = 12.5m; fase.FatorAjuste = 1;
            var insumo = new ProdEngenhariaInsumo();
            insumo.Ordem = "0010"; insumo.CodProdutoConsumido = "MP1"; insumo.SeqProdutoConsumido = "000000000002";
            insumo.Quantidade = 7.5m; insumo.CodCCusto = "CC1"; insumo.PercPerda = 0.5m;
            fase.Insumos.Add(insumo);
            fase.Operacoes.Add(new ProdEngenhariaOperacao { Codigo = "MIX", Descricao = "Misturar", Minutos = 30 });
            eng.Fases.Add(fase);
            return eng;
        }

        // FmProdEngenharia: not found, an unnamed phase refused, include, read back (decimals and
        // the input's order as written), change, the stock inputs for 25, delete.
        [Fact]
        public void EngenhariaIncluiLeAlteraExclui()
        {
            var eng = Engenharia();
            Assert.NotEqual("", ProdEngenhariaDAL.Ler(new ProdEngenharia { CodAlternativo = "PA1" }));
            eng.Fases[0].Nome = "";
            Assert.Contains("Nome", ProdEngenhariaDAL.Consistir(eng));
            eng.Fases[0].Nome = "Mistura";
            Assert.Equal("", ProdEngenhariaDAL.Consistir(eng));
            ProdEngenhariaDAL.Incluir(eng);

            var lida = new ProdEngenharia();
            ProdEngenhariaDAL.Inicializar(lida);
            lida.CodAlternativo = "PA1";
            Assert.Equal("", ProdEngenhariaDAL.Ler(lida));
            Assert.Equal(12.5m, lida.Quantitativo);
            Assert.Equal("0010", lida.Fases[0].Insumos[0].Ordem);
            Assert.Equal(0.5m, lida.Fases[0].Insumos[0].PercPerda);

            lida.Batelada = 20;
            lida.Fases[0].Operacoes[0].Minutos = 45;
            ProdEngenhariaDAL.Alterar(lida);
            Assert.Equal(45m, BancoTeste.Valor("select Minutos from ProtoOperacoes"));
            Assert.Equal(15m, ProdEngenhariaDAL.GetInsumos("PA1", 25).Single().Quantidade);

            ProdEngenhariaDAL.Excluir(new ProdEngenharia { CodAlternativo = "PA1" });
            Assert.NotEqual("", ProdEngenhariaDAL.Ler("PA1"));
            Assert.Equal(0L, BancoTeste.Valor("select count(*) from ProtoFases"));
        }

        // FmProdEngenharia with every phase row removed: the change leaves no phase, input or
        // operation of the recipe behind.
        [Fact]
        public void EngenhariaAlteradaSemFasesNaoGuardaAsAntigas()
        {
            ProdEngenhariaDAL.Incluir(Engenharia());
            var lida = new ProdEngenharia();
            ProdEngenhariaDAL.Inicializar(lida);
            lida.CodAlternativo = "PA1";
            Assert.Equal("", ProdEngenhariaDAL.Ler(lida));
            lida.Fases.Clear();
            ProdEngenhariaDAL.Alterar(lida);
            Assert.Equal(0L, BancoTeste.Valor("select count(*) from ProtoFases"));
            Assert.Equal(0L, BancoTeste.Valor("select count(*) from ProtoInsumos"));
            Assert.Equal(0L, BancoTeste.Valor("select count(*) from ProtoOperacoes"));
        }

        // FmProdProgramacao: plan 0 is new, an empty description is refused, Editar stores it and
        // gives its number, the item reads back (its order as typed) with what its product's
        // orders have to ship, changes, and the plan is deleted.
        [Fact]
        public void PlanoGravaLeAlteraExclui()
        {
            var plano = new ProdProgramacao { Descricao = "" };
            Assert.NotEqual("", ProdProgramacaoDAL.Ler(plano));
            var item = new ProdProgramacaoItem { Quantidade = 25, Ordem = "A1", Data = System.DateTime.Today };
            item.Produto.Codigo = "PA1"; item.Produto.Seq = "000000000001";
            plano.Itens.Add(item);
            Assert.Contains("Descrição", ProdProgramacaoDAL.Consistir(plano));
            plano.Descricao = "Plano de dezembro";
            ProdProgramacaoDAL.Editar(plano);
            Assert.Equal(1m, plano.Seq);

            var lido = new ProdProgramacao { Seq = 1 };
            Assert.Equal("", ProdProgramacaoDAL.Ler(lido));
            Assert.Equal(0m, lido.Itens.Single().ASair);
            Assert.Equal("A1", lido.Itens[0].Ordem);
            lido.Itens[0].Quantidade = 30;
            ProdProgramacaoDAL.Editar(lido);
            Assert.Equal(30m, BancoTeste.Valor("select Quantidade from PcpPlanosItens"));

            ProdProgramacaoDAL.Excluir(lido);
            Assert.NotEqual("", ProdProgramacaoDAL.Ler(1m));
        }
        // An order of 25 PA1 generated from the engineering, as FmProdOS does: "+ Funções"
        // GetProximo, Inicializar, GerarOS.
        static ProdOS OrdemGerada()
        {
            ProdEngenhariaDAL.Incluir(Engenharia());
            var os = new ProdOS();
            ProdOSDAL.Inicializar(os);
            os.Codigo = ProdOSDAL.GetProximo("001");
            os.Nome = "Creme dezembro";
            os.Produto.Codigo = "PA1";
            os.Quantidade = 25;
            Assert.Equal("", ProdOSDAL.GerarOS(os));
            os.Produto.Seq = "000000000001";
            return os;
        }

        // FmProdOS: the order generated from the engineering scales it (25 of a base of 12,5),
        // an empty name is refused, include, read back, change an input and an operation, delete.
        [Fact]
        public void OrdemGeradaIncluiLeAlteraExclui()
        {
            var os = OrdemGerada();
            Assert.Equal(15m, os.Fases.Single().Insumos.Single().QuantidadeConsumidaPrevista);
            os.Nome = "";
            Assert.Contains("Nome", ProdOSDAL.Consistir(os));
            os.Nome = "Creme dezembro";
            Assert.Equal("", ProdOSDAL.Consistir(os));
            ProdOSDAL.Incluir(os);

            var lida = new ProdOS { Codigo = os.Codigo };
            Assert.Equal("", ProdOSDAL.Ler(lida));
            Assert.Equal("ND", lida.Posicao);
            Assert.Equal(60m, lida.Fases[0].Operacoes[0].Minutos);
            lida.Fases[0].Insumos[0].QuantidadeConsumidaPrevista = 15.5m;
            lida.Fases[0].Operacoes[0].Minutos = 100;
            Assert.Equal("", ProdOSDAL.Consistir(lida));
            ProdOSDAL.Alterar(lida);
            var alterada = new ProdOS { Codigo = os.Codigo };
            ProdOSDAL.Ler(alterada);
            Assert.Equal(15.5m, alterada.Fases[0].Insumos[0].QuantidadeConsumidaPrevista);
            Assert.Equal(100m, alterada.Fases[0].Operacoes[0].Minutos);

            ProdOSDAL.Excluir(new ProdOS { Codigo = os.Codigo });
            Assert.NotEqual("", ProdOSDAL.Ler("001", os.Codigo));
        }

        // FmProdOS: deleting an order leaves another branch's order of the same code.
        [Fact]
        public void OrdemExcluidaDeixaADeOutraFilial()
        {
            var os = OrdemGerada();
            ProdOSDAL.Incluir(os);
            BancoTeste.Executar("insert into PcpOS (Seq, Filial, Codigo, Nome) values ('000000000099', '002', ?, 'Outra filial')", os.Codigo);

            ProdOSDAL.Excluir(new ProdOS { Codigo = os.Codigo });
            Assert.NotEqual("", ProdOSDAL.Ler("001", os.Codigo));
            Assert.Equal(1L, BancoTeste.Valor("select count(*) from PcpOS where Filial = '002'"));
        }
        // The rows and starters (what the login loads from the parameters) that activating and
        // concluding a phase need: its requisition of inputs is an internal exit (fact SI) order,
        // what it made enters by an internal entry note (fact EI).
        static void Requisicao()
        {
            foreach (string sql in new[] {
                "insert into FormasNeg (Empresa, Codigo, Nome, FlagSI, FlagEI) values ('001', 'T1', 'Consumo', 'S', 'S')",
                "insert into Naturezas (Empresa, Codigo, Nome) values ('001', 'N1', 'Materiais')",
                "insert into CFOP (Empresa, Codigo, Nome, SaiInterna, SaiConsignacao, EntConsignacao) values ('001', '5949', 'Outras', 'S', 'N', 'N')",
                "insert into CFOP (Empresa, Codigo, Nome, EntInterna, SaiConsignacao, EntConsignacao) values ('001', '1949', 'Outras', 'S', 'N', 'N')",
                "insert into Series (Empresa, Filial, Serie) values ('001', '001', 'PI')",
                "insert into CST (Imposto, EntSai, Codigo) values ('ICMS', 'S', '000')",
                "insert into Vendedores (Empresa, Codigo, Nome, Estatus, XComissao) values ('001', 'V1', 'Ana', 'A', 0)",
                "insert into Unidades (Empresa, Codigo, Nome) values ('001', 'UN', 'Unidade')",
                "insert into PcpMotivos (Codigo, Nome, Texto) values ('M01', 'Falta de energia', '')",
                "update Produtos set CSTSaida = '000'" })
                BancoTeste.Executar(sql);
            Persistencia.Cadastro.ParametroDAL.Carga("PV");
            Iniciante.Transacao = "T1"; Iniciante.Natureza = "N1"; Iniciante.CFOPSaiDentro = "5949";
            Iniciante.Vendedor = "V1"; Iniciante.Unidade = "UN"; Iniciante.CFOPEntDentro = "1949"; Iniciante.SerieSI = "PI";
            Comum.Data = System.DateTime.Today;
            Comum.CodFilialRestrita = ""; Comum.CodClienteRestrito = ""; Comum.CodVendedorRestrito = ""; Comum.LocalFaturamento = "";
        }

        // A progress entry of the order's only phase, as FmProdExecucao builds it.
        static ProdDinamica Dinamica(ProdOS os, string status, string motivo)
        {
            var fase = os.Fases[0];
            var din = new ProdDinamica();
            din.SeqOS = os.Seq; din.SeqFase = fase.Seq; din.CodFase = fase.CodigoFase; din.Produto = fase.Produto;
            din.StatusAnterior = fase.Status; din.StatusAtual = status; din.Motivo = motivo; din.Minutos = 20;
            return din;
        }

        static ProdOS Lida(string codigo)
        {
            var os = new ProdOS { Codigo = codigo };
            ProdOSDAL.Ler(os);
            return os;
        }

        // FmProdExecucao: a phase cannot run before it is activated; activating it posts the
        // requisition of its inputs, worth the sum of its items; it runs, stops for a reason, and a
        // note with another reason keeps its status; it is concluded once the requisition is
        // shipped, posting the entry (fact EI) of what it made. The order's status follows its phase.
        [Fact]
        public void ExecucaoAtivaExecutaParalisaEConclui()
        {
            Cadastrar("000000000003", "MP2", "Essência", "N", 3);
            Requisicao();
            Lote("L001");
            var os = OrdemGerada();
            var mp2 = new ProdOSInsumo { QuantidadeConsumidaPrevista = 5, CodCCusto = "CC1", Ordem = "0020" };
            mp2.Produto.Codigo = "MP2"; mp2.Produto.Seq = "000000000003";
            os.Fases[0].Insumos.Add(mp2);
            ProdOSDAL.Incluir(os);
            var lida = Lida(os.Codigo);
            Assert.Contains("executada", ProdOSDAL.Consistir(lida, Dinamica(lida, "EX", "")));

            Assert.Equal("", ProdOSDAL.Execucao(lida, Dinamica(lida, "AB", "")));
            Assert.Equal(1L, BancoTeste.Valor("select count(*) from Pedidos, PedidosProducao where Fato = 'SI' and PedidosProducao.SeqPedido = Pedidos.Seq"));
            // The sum of its items: 15 MP1 at 2 and 5 MP2 at 3.
            Assert.Equal(2L, BancoTeste.Valor("select count(*) from PedidosItens"));
            Assert.Equal(45m, BancoTeste.Valor("select Valor from Pedidos"));
            lida = Lida(os.Codigo);
            Assert.Equal("AB", lida.Status);
            Assert.Equal("", ProdOSDAL.Execucao(lida, Dinamica(lida, "EX", "")));
            lida = Lida(os.Codigo);
            Assert.Equal("", ProdOSDAL.Execucao(lida, Dinamica(lida, "PZ", "M01")));
            lida = Lida(os.Codigo);
            var nota = Dinamica(lida, "PZ", "");
            nota.Texto = "Aguardando a base";
            Assert.Equal("", ProdOSDAL.Consistir(lida, nota));
            ProdOSDAL.IncluirDinamica(lida, nota);

            lida = Lida(os.Codigo);
            Assert.Equal("PZ", lida.Status);
            Assert.Equal(new[] { "AB", "EX", "PZ", "PZ" }, lida.Dinamicas.Select(d => d.StatusAtual));
            Assert.Equal("M01", lida.Dinamicas[2].Motivo);

            Assert.Equal("", ProdOSDAL.Execucao(lida, Dinamica(lida, "EX", "")));
            lida = Lida(os.Codigo);
            var fim = Dinamica(lida, "CN", "");
            fim.QuantidadeProduzida = 25; fim.Lote = "L001";
            Assert.Contains("não entregues", ProdOSDAL.Execucao(lida, fim));
            BancoTeste.Executar("update PedidosItens set QExpedida = QPedida");
            lida = Lida(os.Codigo);
            fim = Dinamica(lida, "CN", "");
            fim.QuantidadeProduzida = 25; fim.Lote = "L001";
            Assert.Equal("", ProdOSDAL.Execucao(lida, fim));
            lida = Lida(os.Codigo);
            Assert.Equal("CN", lida.Status);
            Assert.Equal("CN", lida.Fases[0].Status);
            Assert.Equal(new[] { "AB", "EX", "PZ", "PZ", "EX", "CN" }, lida.Dinamicas.Select(d => d.StatusAtual));
            Assert.Equal(45m, BancoTeste.Valor("select Valor from MV where Fato = 'EI'"));
        }
        static void Lote(string lote)
        {
            BancoTeste.Executar("insert into ProdutosLotes (Empresa, SeqProduto, Lote, Quantidade, QuantidadeLiberada, Saldo, SaldoLiberado, SaldoQuarentena, SaldoBloqueado, FatorCorrecao, DattaFabricacao, DattaValidade, OrdemUso, VaiParaNFe) values ('001', '000000000001', ?, 0, 0, 0, 0, 0, 0, 1, '2026-12-13', '2027-12-13', '20261213', 'N')", lote);
        }

        // FmProdExpressa: in one step an order of lot L001 is generated, included and its phase
        // activated; a lot the product does not have is refused.
        [Fact]
        public void ProducaoExpressaDeUmLote()
        {
            Requisicao();
            Lote("L001");
            var os = OrdemGerada();
            os.Lote = "L999";
            Assert.Contains("lote", ProdOSDAL.Consistir(os));
            os.Lote = "L001";
            Assert.Equal("", ProdOSDAL.Consistir(os));
            ProdOSDAL.Incluir(os);
            var lida = Lida(os.Codigo);
            var din = Dinamica(lida, "AB", "");
            din.Lote = lida.Lote;
            Assert.Equal("", ProdOSDAL.Execucao(lida, din));

            lida = Lida(os.Codigo);
            Assert.Equal("AB", lida.Status);
            Assert.Equal("L001", lida.Lote);
            Assert.Equal("L001", lida.Dinamicas.Single().Lote);
        }

        // FmProdCQLaudos: the lot's report is generated with the product's exams to do, a report
        // without a person in charge is refused, the results are stored and give the report's
        // result, a second report for the lot is refused, and a new report lists the exams.
        [Fact]
        public void LaudoDoLoteGeraGravaELeDeVolta()
        {
            Lote("L001");
            ProdCQExameDAL.Incluir(Exame("PH"));
            ProdCQExameDAL.Incluir(Exame("VISC"));
            var produto = new Produto();
            produto.Exames.Add(ExameDoProduto("PH"));
            produto.Exames.Add(ExameDoProduto("VISC"));
            ProdCQExameProdutoDAL.Editar(produto);
            var lote = new ProdutoLote { CodProduto = "PA1", Numero = "L001" };
            Persistencia.Cadastro.ProdutoLoteDAL.Ler(lote);
            ProdCQLaudoDAL.GerarLaudo(lote);

            var laudo = new ProdCQLaudo { CodProduto = "PA1" };
            laudo.Lote.Numero = "L001";
            Assert.Equal("", ProdCQLaudoDAL.Ler(laudo));
            Assert.Equal(1m, laudo.Numero);
            Assert.Equal(new[] { "A FAZER", "A FAZER" }, laudo.Exames.Select(x => x.Resultado));
            laudo.Responsavel = "";
            Assert.Contains("Responsável", ProdCQLaudoDAL.Consistir(laudo));
            laudo.Responsavel = "Maria";
            foreach (var exame in laudo.Exames) { exame.Resultado = "APROVADO"; exame.ResultadoNumerico = 6.2m; }
            Assert.Equal("", ProdCQLaudoDAL.Consistir(laudo));
            ProdCQLaudoDAL.Editar(laudo);

            var lido = new ProdCQLaudo { Numero = 1 };
            Assert.Equal("", ProdCQLaudoDAL.Ler(lido));
            Assert.Equal("APROVADO", lido.Resultado);
            Assert.Equal(6.2m, lido.Exames[0].ResultadoNumerico);
            Assert.Throws<System.Exception>(() => ProdCQLaudoDAL.GerarLaudo(lote));
            var novo = new ProdCQLaudo { CodProduto = "PA1" };
            ProdCQLaudoDAL.GetExames(novo);
            Assert.Equal(2, novo.Exames.Count);
        }

        // FmProdCQLaudos: the report of a lot whose product has no standard exams is stored all
        // the same, with no exams.
        [Fact]
        public void LaudoDeProdutoSemExamesGeraELeDeVolta()
        {
            Lote("L001");
            var lote = new ProdutoLote { CodProduto = "PA1", Numero = "L001" };
            Persistencia.Cadastro.ProdutoLoteDAL.Ler(lote);
            ProdCQLaudoDAL.GerarLaudo(lote);

            var laudo = new ProdCQLaudo { CodProduto = "PA1" };
            laudo.Lote.Numero = "L001";
            Assert.Equal("", ProdCQLaudoDAL.Ler(laudo));
            Assert.Empty(laudo.Exames);
        }
    }
}
