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
    }
}
