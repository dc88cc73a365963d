/*
 * Checks that the bank row written by BancoDAL.Incluir and its Diario2 row with Operacao INCL land
 * together. It also checks that neither stays when the TransactionScope ends without Complete or
 * when the log write throws. Each test builds its own database and reads results through
 * BancoTeste.Valor, whose counts come back as long.
 */
using System;
using System.Transactions;
using Modelo.Cadastro;
using Persistencia.Cadastro;
using Xunit;

namespace Tests
{
    // A DAL's insert and the log entry it writes in the same TransactionScope land or vanish together.
    public class BancoDadosTests
    {
        [Fact]
        public void InclusaoGravaBancoELog()
        {
            BancoTeste.Novo();
            Assert.Equal("", BancoDAL.Incluir(new Banco { Codigo = "341", Nome = "Itau" }));
            Assert.Equal("Itau", BancoTeste.Valor("select Nome from Bancos where Codigo = ?", "341"));
            Assert.Equal("INCL", BancoTeste.Valor("select Operacao from Diario2 where Tela = 'Banco' and Registro = ?", "341"));
        }

        [Fact]
        public void EscopoNaoConcluidoNaoDeixaBancoNemLog()
        {
            BancoTeste.Novo();
            // Complete is never called on the scope, so disposing it undoes both the insert and
            // its log row.
            using (new TransactionScope())
                BancoDAL.Incluir(new Banco { Codigo = "341", Nome = "Itau" });
            Assert.Equal(0L, BancoTeste.Valor("select count(*) from Bancos"));
            Assert.Equal(0L, BancoTeste.Valor("select count(*) from Diario2"));
        }

        [Fact]
        public void LogQueFalhaDesfazAInclusao()
        {
            BancoTeste.Novo();
            Comum.CodOperador = null;   // LogDAL.Incluir throws on it, after the insert ran
            Assert.Throws<Exception>(() => BancoDAL.Incluir(new Banco { Codigo = "341", Nome = "Itau" }));
            // The exception came from the log write, after the insert, yet Bancos is empty, so the
            // insert was rolled back as well.
            Assert.Equal(0L, BancoTeste.Valor("select count(*) from Bancos"));
        }
    }
}
