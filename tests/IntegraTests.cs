using System;
using System.Collections.Generic;
using System.Linq;
using Modelo.Cadastro;
using Servico;
using Xunit;

namespace Tests
{
    // Servico.Integra picks the rule that fits an operation from the Filtros* tables.
    public class IntegraTests
    {
        // A rule whose every range (xxxI..xxxS) lets anything through, with the given columns set.
        static void Regra(string tabela, params object[] colunaValor)
        {
            var valores = new Dictionary<string, object>();
            var colunas = new List<string>();
            using (var c = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + System.IO.Path.Combine(Environment.GetEnvironmentVariable("ERP_DADOS"), "ERP.db")))
            {
                c.Open();
                var cmd = c.CreateCommand();
                cmd.CommandText = "pragma table_info(" + tabela + ")";
                using (var r = cmd.ExecuteReader()) while (r.Read()) colunas.Add(r.GetString(1) + " " + r.GetString(2));
            }
            foreach (string ct in colunas)
            {
                string col = ct.Split(' ')[0], tipo = ct.Split(' ')[1];
                bool faixa = col.EndsWith("I") || col.EndsWith("S");
                if (!faixa) continue;
                bool inicio = col.EndsWith("I");
                valores[col] = tipo.StartsWith("decimal") ? (object)(inicio ? -999999999m : 999999999m)
                             : tipo == "datetime" ? (object)(inicio ? new DateTime(1900, 1, 1) : new DateTime(2100, 12, 31))
                             : (inicio ? "" : "ZZZZZZZZZZ");
            }
            for (int i = 0; i < colunaValor.Length; i += 2) valores[(string)colunaValor[i]] = colunaValor[i + 1];
            valores = valores.Where(v => colunas.Any(c => c.Split(' ')[0] == v.Key)).ToDictionary(v => v.Key, v => v.Value);
            BancoTeste.Executar("insert into " + tabela + " (" + string.Join(", ", valores.Keys) + ") values ("
                + string.Join(", ", valores.Keys.Select(k => "?")) + ")", valores.Values.ToArray());
        }

        [Fact]
        public void CfopMenorOrdemVenceESemRegraNaoExiste()
        {
            BancoTeste.Novo();
            Regra("FiltrosCFOP", "Codigo", "R1", "Ordem", "2", "Fato", "SC", "CFOP", "5102");
            Regra("FiltrosCFOP", "Codigo", "R2", "Ordem", "1", "Fato", "SC", "CFOP", "5405");
            Regra("FiltrosCFOP", "Codigo", "R3", "Ordem", "0", "Fato", "SC", "CFOP", "6102", "AgenteI", "B", "AgenteS", "B");
            Intra intra = new Intra { Fato = "SC", CodAgente = "A" };
            Assert.Equal("", Integra.Cfop(intra));
            Assert.Equal("R2", intra.CodRegra);
            Assert.Equal("5405", intra.CodCFOP);
            Assert.Equal("Não Existe", Integra.Cfop(new Intra { Fato = "EF" }));
        }

        [Fact]
        public void CstDaRegraDeCadaImposto()
        {
            BancoTeste.Novo();
            Regra("FiltrosCST", "Codigo", "R1", "Ordem", "1", "Fato", "SC", "Imposto", "ICMS", "CST", "000");
            Regra("FiltrosCST", "Codigo", "R2", "Ordem", "2", "Fato", "SC", "Imposto", "ICMS", "CST", "060");
            Regra("FiltrosCST", "Codigo", "R3", "Ordem", "3", "Fato", "SC", "Imposto", "IPI", "CST", "50");
            Regra("FiltrosCST", "Codigo", "R4", "Ordem", "0", "Fato", "EF", "Imposto", "ICMS", "CST", "090");
            Intra intra = new Intra { Fato = "EC" };   // read as SC
            Assert.Equal("", Integra.Cst(intra));
            Assert.Equal("060", intra.CodCSTICMS);     // higher Ordem kept for the same tax
            Assert.Equal("50", intra.CodCSTIPI);
            Assert.Equal("Não Existe", Integra.Cst(new Intra { Fato = "ST" }));
        }

        [Fact]
        public void PrecoDaRegraDeMenorOrdem()
        {
            BancoTeste.Novo();
            Parametro.LimiteDesconto = 0;
            Regra("FiltrosPrecos", "Codigo", "R1", "Ordem", "2", "Fato", "SC", "PrecoBase", "PDV1", "XCorrecao", 2m, "XMinimo", 1m, "XMaximo", 3m, "Decimais", 2m);
            Regra("FiltrosPrecos", "Codigo", "R2", "Ordem", "1", "Fato", "SC", "PrecoBase", "PDV2", "XCorrecao", 1.5m, "XMinimo", 1m, "XMaximo", 2m, "Decimais", 2m,
                  "DattaI", new DateTime(2020, 1, 1), "DattaS", new DateTime(2020, 12, 31));
            Intra intra = new Intra { Fato = "SC", PrecoVenda1 = 10m, PrecoVenda2 = 20m, Quantidade = 1, Data = new DateTime(2020, 6, 15) };
            Assert.Equal("", Integra.Preco(intra));
            Assert.Equal("R2", intra.CodRegra);
            Assert.Equal(30m, intra.Preco);
            intra = new Intra { Fato = "SC", PrecoVenda1 = 10m, PrecoVenda2 = 20m, Quantidade = 1, Data = new DateTime(2021, 6, 15) };
            Assert.Equal("", Integra.Preco(intra));
            Assert.Equal("R1", intra.CodRegra);
            Assert.Equal(20m, intra.Preco);
            Assert.Equal("Não Existe", Integra.Preco(new Intra { Fato = "EF", Quantidade = 1 }));
        }
    }
}
