/*
 * Checks PesquisaDAL.Pesquisar, which runs the given SQL and puts the rows into a table named
 * "Pesquisa" in the DataSet it is handed, and refuses bad SQL by throwing an exception whose
 * message says why. Each test first rebuilds the database with BancoTeste.Novo.
 */
using System;
using System.Data;
using Persistencia.Cadastro;
using Xunit;

namespace Tests
{
    // The F1 search (FmPesquisa) and the Consulta screen (fmConsulta) run their query through
    // PesquisaDAL.Pesquisar into the table "Pesquisa" of a DataSet.
    public class PesquisaTests
    {
        [Fact]
        public void PesquisaDeUmDALTrazAsLinhasComOCodigoNaPrimeiraColuna()
        {
            BancoTeste.Novo();
            BancoTeste.Executar("insert into Bancos (Empresa, Codigo, Nome) values ('1', '001', 'Brasil')");
            BancoTeste.Executar("insert into Bancos (Empresa, Codigo, Nome) values ('1', '237', 'Bradesco')");
            var dal = new BancoDAL();
            var ds = new DataSet();

            PesquisaDAL.Pesquisar(dal.GetQuery(), ds);

            DataTable tabela = ds.Tables["Pesquisa"];
            Assert.Equal(2, tabela.Rows.Count);
            // The row is picked by name rather than by position because the query's row order is
            // not asserted; column 0 is the code.
            Assert.Equal("237", tabela.Select("Nome = 'Bradesco'")[0][0].ToString());
        }

        [Fact]
        public void ConsultaQueNaoESelectOuQueFalhaERecusadaComMensagem()
        {
            BancoTeste.Novo();
            var ds = new DataSet();
            Assert.Contains("não é um select", Assert.Throws<Exception>(() => PesquisaDAL.Pesquisar("delete from Bancos", ds)).Message);
            // An empty query gets the length message, not the select one.
            Assert.Contains("menor que o mínimo", Assert.Throws<Exception>(() => PesquisaDAL.Pesquisar("", ds)).Message);
            Assert.Contains("Falha na leitura", Assert.Throws<Exception>(() => PesquisaDAL.Pesquisar("select * from Inexistente", ds)).Message);

            // The same DataSet is reused after the three failures; a valid select that matches
            // nothing does not throw and still yields a "Pesquisa" table with no rows.
            PesquisaDAL.Pesquisar("select Codigo from Bancos where Nome = 'Nenhum'", ds);
            Assert.Empty(ds.Tables["Pesquisa"].Rows);
        }
    }
}
