/*
 * Checks the validation helpers of Servico.Util with xUnit facts. Each fact tries valid and
 * invalid inputs on one family of helpers. The consistency helpers return an empty string on
 * success and a message on failure, so checks compare with "". The document-number helpers return
 * bool instead. Date cases are built from DateTime.Today, so they hold whichever day the suite
 * runs.
 */
using System;
using Servico;
using Xunit;

namespace Tests
{
    // As regras de Servico.Util em que as consistências das DALs e telas se apoiam. Números e
    // datas vão como texto da cultura corrente, como as DALs os passam (valor.ToString()).
    public class UtilTests
    {
        [Fact]
        public void ConsistirNum_faixa_e_casas()
        {
            Assert.Equal("", Util.ConsistirNum(12.5m.ToString(), 1, 0, 100));
            Assert.Equal("", Util.ConsistirNum(5.0000m.ToString(), 2, 0, 100));   // decimal lido do banco com zeros à direita
            // 12.55 is inside 0..100 but has two decimal places where one is allowed, so only the
            // place count rejects it.
            Assert.NotEqual("", Util.ConsistirNum(12.55m.ToString(), 1, 0, 100));
            Assert.NotEqual("", Util.ConsistirNum("101", 0, 0, 100));
            // Zero has no decimal places to exceed, but it is below the minimum of 0.0001.
            Assert.NotEqual("", Util.ConsistirNum(0m.ToString(), 4, 0.0001M, 100));
            Assert.NotEqual("", Util.ConsistirNum("abc"));
            Assert.NotEqual("", Util.ConsistirNum(""));
            // Truncar cuts extra places instead of rounding: 7.59 to one place gives 7.5, not 7.6.
            Assert.Equal(7.5m, Util.Truncar(7.59m, 1));
            Assert.Equal(7m, Util.Truncar(7.99m, 0));
        }

        [Fact]
        public void ConsistirFaixa_lista()
        {
            Assert.Equal("", Util.ConsistirFaixa("S", "S|N"));
            Assert.NotEqual("", Util.ConsistirFaixa("X", "S|N"));
            Assert.NotEqual("", Util.ConsistirFaixa("", "S|N"));
            Assert.Equal("", Util.ConsistirFaixa("SC", new[] { "S", "SC" }));
            // "C" is part of "SC" but still fails, so a value must match a whole entry.
            Assert.NotEqual("", Util.ConsistirFaixa("C", new[] { "S", "SC" }));
        }

        [Fact]
        public void ConsistirAlfa_obrigatorio_e_Branco_aceita_vazio()
        {
            Assert.Equal("", Util.ConsistirAlfa("Nome", 4));
            Assert.NotEqual("", Util.ConsistirAlfa("", 4));
            // Blank text counts as empty for the required variant. "Nomes" fails because its five
            // characters exceed 4.
            Assert.NotEqual("", Util.ConsistirAlfa("  ", 4));
            Assert.NotEqual("", Util.ConsistirAlfa("Nomes", 4));
            Assert.Equal("", Util.ConsistirAlfaBranco("", 4));
            Assert.NotEqual("", Util.ConsistirAlfaBranco("Nomes", 4));
        }

        [Fact]
        public void ConsistirData_janela_de_dias()
        {
            Assert.Equal("", Util.ConsistirData(DateTime.Now.ToString()));
            Assert.NotEqual("", Util.ConsistirData("abc"));
            // With 5 and 1, five days back passes, six days back fails and two days ahead fails.
            Assert.Equal("", Util.ConsistirData(DateTime.Today.AddDays(-5).ToString(), 5, 1));
            Assert.NotEqual("", Util.ConsistirData(DateTime.Today.AddDays(-6).ToString(), 5, 1));
            Assert.NotEqual("", Util.ConsistirData(DateTime.Today.AddDays(2).ToString(), 5, 1));
            Assert.NotEqual("", Util.ConsistirData("abc", 5, 1));
        }

        [Fact]
        public void Aproximar_proximo_codigo_do_mesmo_tamanho()
        {
            Assert.Equal("000002", Util.Aproximar("000001"));
            Assert.Equal("000010", Util.Aproximar("000009"));
            // Letters carry like digits: "A9" becomes "B0".
            Assert.Equal("B0", Util.Aproximar("A9"));
            // a volta fica abaixo do código atual: os chamadores acrescentam "0" e aproximam de novo
            Assert.Equal("000", Util.Aproximar("999"));
        }

        [Fact]
        public void Cnpj_e_Cpf_digitos_verificadores()
        {
            Assert.True(Util.IsCnpj("11.222.333/0001-81"));
            Assert.True(Util.IsCnpj("11222333000181"));
            Assert.False(Util.IsCnpj("11.222.333/0001-82"));
            // Repeated-digit numbers are rejected even though their check digits work out.
            Assert.False(Util.IsCnpj("00.000.000/0000-00"));
            Assert.True(Util.IsCpf("529.982.247-25"));
            Assert.False(Util.IsCpf("529.982.247-24"));
            Assert.False(Util.IsCpf("111.111.111-11"));
            Assert.False(Util.IsCpf("5299822472"));
        }

        [Fact]
        public void Inscricao_por_estado_e_ISENTO()
        {
            Assert.True(Util.IsInscricao("ISENTO", "MG"));
            Assert.True(Util.IsInscricao("110.042.490.114", "SP"));
            Assert.False(Util.IsInscricao("110.042.490", "SP"));
            // "ISENTO" is rejected with an invalid state, so the state still matters for the
            // exemption.
            Assert.False(Util.IsInscricao("ISENTO", "XX"));
            Assert.True(Util.IsEstado("MG"));
            Assert.False(Util.IsEstado("XX"));
        }
    }
}
