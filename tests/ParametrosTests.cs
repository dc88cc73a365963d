using System.Linq;
using Modelo.Cadastro;
using Persistencia.Cadastro;
using Xunit;

namespace Tests
{
    // fmParametros ("Regras de Negócio"): the value is checked by the parameter's type, the level's
    // set of overrides is read (GetTable), sent back with the new value (Gravar) and the start of a
    // session (Carga) reads it.
    public class ParametrosTests
    {
        [Fact]
        public void ValorAlteradoNaEmpresaEOGrupoQueCargaLe()
        {
            BancoTeste.Novo();
            var p = new Parametro();
            Assert.Equal("", ParametroDAL.Ler("000200", p));
            Assert.Equal("N", p.FlagAlfaNum);
            Assert.Equal("", ParametroDAL.ConsistirValorNumerico("800"));
            Assert.NotEqual("", ParametroDAL.ConsistirValorNumerico("abc"));

            // Company level (blank group): 000200 (numeric) and 000800 (text).
            var lista = ParametroDAL.GetTable("").Where(x => x.Codigo == "000200" || x.Codigo == "000800").ToList();
            foreach (var x in lista) { x.Grupo = ""; x.ValorNumerico = x.Codigo == "000200" ? 800 : 0; x.ValorAlfa = x.Codigo == "000200" ? "" : "S"; }
            Assert.Equal("", ParametroDAL.Gravar(lista));
            ParametroDAL.Carga("PV");
            Assert.Equal(800m, Parametro.NumMaxLinha);
            Assert.Equal("S", Parametro.ComplCheque);
            // The screen rebuilds the level's set from these columns before each Gravar.
            Assert.Equal("S", ParametroDAL.GetTable("").First(x => x.Codigo == "000800").ValorAlfaEmpresa);

            // The operator's group overrides the company.
            var g = ParametroDAL.GetTable("ADM").First(x => x.Codigo == "000200");
            g.Grupo = "ADM"; g.ValorNumerico = 900; g.ValorAlfa = "";
            Assert.Equal("", ParametroDAL.Gravar(new[] { g }));
            ParametroDAL.Carga("PV");
            Assert.Equal(900m, Parametro.NumMaxLinha);
            Assert.Equal("S", Parametro.ComplCheque);
        }

        [Fact]
        public void ParametrosLidosNaCargaFicamAoAbrirATela()
        {
            BancoTeste.Novo();
            BancoTeste.Executar("update Parametros set ValorNumerico = 800 where Codigo = '000200'");
            ParametroDAL.Carga("PV");
            // After the start's Carga, fmParametros reads a code into a new Parametro.
            Assert.Equal("", ParametroDAL.Ler("000200", new Parametro()));
            Assert.Equal(800m, Parametro.NumMaxLinha);
        }
    }
}
