/*
 * Checks fmIdent.Validar on an empty test database: operator ADM with password 1234 gets an empty
 * string, while a wrong password, an unknown operator, and a correct password after its expiry is
 * moved into the past each get a message.
 */
using Visao.Cadastro;
using Xunit;

namespace Tests
{
    // The login dialog's check (fmIdent), which FmCRM and FmProducao pass before anything opens.
    public class LoginTests
    {
        [Fact]
        public void OperadorDoBancoEntraESenhaErradaVencidaOuOperadorInexistenteNao()
        {
            BancoTeste.Novo();
            Assert.Equal("", fmIdent.Validar("ADM", "1234"));
            Assert.Equal("Senha inválida.", fmIdent.Validar("ADM", "4321"));
            Assert.StartsWith("Não existe operador", fmIdent.Validar("XYZ", "1234"));

            BancoTeste.Executar("update Operadores set ValidadeSenha = '2000-01-01' where Codigo = 'ADM'");
            Assert.StartsWith("Senha vencida", fmIdent.Validar("ADM", "1234"));
        }
    }
}
