/*
 * Tests the rule lookups of Integra (Cfop, Cst, Preco and CPG) against rule rows written straight
 * into the Filtros* tables. Regra reads a table's columns from the SQLite schema and opens every
 * I/S range column to its widest bound. It then lets the caller set the columns that matter before
 * inserting the row through BancoTeste.Executar. Each test builds an Intra for one operation,
 * calls a lookup and expects an empty string back, with the winning rule's code and result written
 * into the Intra. Several tests also check that a fact with no rule gets "Não Existe". Which rule
 * wins is decided by the Ordem values and by the range bounds the test narrows.
 */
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
            // valores maps a column name to the value to insert, and colunas holds one "name type"
            // entry per column of the table.
            var valores = new Dictionary<string, object>();
            var colunas = new List<string>();
            // The schema is read from ERP.db in the folder named by the ERP_DADOS environment
            // variable; if that variable is unset, Path.Combine receives null and throws before
            // anything is inserted.
            using (var c = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + System.IO.Path.Combine(Environment.GetEnvironmentVariable("ERP_DADOS"), "ERP.db")))
            {
                c.Open();
                var cmd = c.CreateCommand();
                cmd.CommandText = "pragma table_info(" + tabela + ")";
                // Name and type are joined with a space so they can be split apart again in the
                // loop below.
                using (var r = cmd.ExecuteReader()) while (r.Read()) colunas.Add(r.GetString(1) + " " + r.GetString(2));
            }
            foreach (string ct in colunas)
            {
                // The first token is the column name; the second is the start of the declared
                // type, which is enough for the StartsWith("decimal") test.
                string col = ct.Split(' ')[0], tipo = ct.Split(' ')[1];
                // Only a column whose name ends in a capital I (lower bound) or S (upper bound)
                // gets a default; every other column is left to the caller.
                bool faixa = col.EndsWith("I") || col.EndsWith("S");
                if (!faixa) continue;
                bool inicio = col.EndsWith("I");
                // Lower bounds get the smallest value and upper bounds the largest: ±999999999 for
                // decimals, a wide fixed date span for datetimes, and "" to "ZZZZZZZZZZ" for text.
                // So with the defaults, agent "A" lies inside AgenteI "" .. AgenteS "ZZZZZZZZZZ".
                valores[col] = tipo.StartsWith("decimal") ? (object)(inicio ? -999999999m : 999999999m)
                             : tipo == "datetime" ? (object)(inicio ? new DateTime(1900, 1, 1) : new DateTime(2100, 12, 31))
                             : (inicio ? "" : "ZZZZZZZZZZ");
            }
            // colunaValor is read as name, value, name, value, and each pair overrides a default.
            // An odd count throws IndexOutOfRangeException, and a non-string name throws
            // InvalidCastException.
            for (int i = 0; i < colunaValor.Length; i += 2) valores[(string)colunaValor[i]] = colunaValor[i + 1];
            // Keys that are not columns of this table are dropped, so the insert names only
            // existing columns.
            valores = valores.Where(v => colunas.Any(c => c.Split(' ')[0] == v.Key)).ToDictionary(v => v.Key, v => v.Value);
            // One "?" per key, with the values passed in the dictionary's enumeration order, which
            // Dictionary keeps the same for Keys and Values.
            BancoTeste.Executar("insert into " + tabela + " (" + string.Join(", ", valores.Keys) + ") values ("
                + string.Join(", ", valores.Keys.Select(k => "?")) + ")", valores.Values.ToArray());
        }

        /// <summary>
        /// R3 has the lowest Ordem, but its agent range B..B excludes agent A, so the choice falls
        /// to R2 (Ordem 1) over R1 (Ordem 2) and gives CFOP 5405.
        /// </summary>
        [Fact]
        public void CfopMenorOrdemVenceESemRegraNaoExiste()
        {
            BancoTeste.Novo();
            Regra("FiltrosCFOP", "Codigo", "R1", "Ordem", "2", "Fato", "SC", "CFOP", "5102");
            Regra("FiltrosCFOP", "Codigo", "R2", "Ordem", "1", "Fato", "SC", "CFOP", "5405");
            // Setting both AgenteI and AgenteS to "B" narrows the rule to that single agent.
            Regra("FiltrosCFOP", "Codigo", "R3", "Ordem", "0", "Fato", "SC", "CFOP", "6102", "AgenteI", "B", "AgenteS", "B");
            Intra intra = new Intra { Fato = "SC", CodAgente = "A" };
            Assert.Equal("", Integra.Cfop(intra));
            Assert.Equal("R2", intra.CodRegra);
            Assert.Equal("5405", intra.CodCFOP);
            // No row was inserted for fact EF, so the lookup finds nothing.
            Assert.Equal("Não Existe", Integra.Cfop(new Intra { Fato = "EF" }));
        }

        /// <summary>
        /// Unlike the CFOP lookup, for two ICMS rules of the same fact the one with the higher
        /// Ordem gives the CST (R2 "060" over R1 "000"), while IPI takes its own rule R3.
        /// </summary>
        [Fact]
        public void CstDaRegraDeCadaImposto()
        {
            BancoTeste.Novo();
            Regra("FiltrosCST", "Codigo", "R1", "Ordem", "1", "Fato", "SC", "Imposto", "ICMS", "CST", "000");
            Regra("FiltrosCST", "Codigo", "R2", "Ordem", "2", "Fato", "SC", "Imposto", "ICMS", "CST", "060");
            Regra("FiltrosCST", "Codigo", "R3", "Ordem", "3", "Fato", "SC", "Imposto", "IPI", "CST", "50");
            // R4 has the lowest Ordem, but its fact EF does not match the operation, so it plays
            // no part in the ICMS result.
            Regra("FiltrosCST", "Codigo", "R4", "Ordem", "0", "Fato", "EF", "Imposto", "ICMS", "CST", "090");
            Intra intra = new Intra { Fato = "EC" };   // read as SC
            Assert.Equal("", Integra.Cst(intra));
            Assert.Equal("060", intra.CodCSTICMS);     // higher Ordem kept for the same tax
            Assert.Equal("50", intra.CodCSTIPI);
            // ST has no CST rule here.
            Assert.Equal("Não Existe", Integra.Cst(new Intra { Fato = "ST" }));
        }

        /// <summary>
        /// Both rules are for SC. R2 (Ordem 1) multiplies PrecoVenda2 by 1.5 but is valid only
        /// inside its DattaI..DattaS span; R1 (Ordem 2) multiplies PrecoVenda1 by 2 and has open
        /// dates.
        /// </summary>
        [Fact]
        public void PrecoDaRegraDeMenorOrdem()
        {
            BancoTeste.Novo();
            // Parametro.LimiteDesconto is static and outlives a single test, so it is set
            // explicitly before the prices are computed.
            Parametro.LimiteDesconto = 0;
            Regra("FiltrosPrecos", "Codigo", "R1", "Ordem", "2", "Fato", "SC", "PrecoBase", "PVD1", "XCorrecao", 2m, "XMinimo", 1m, "XMaximo", 3m, "Decimais", 2m);
            Regra("FiltrosPrecos", "Codigo", "R2", "Ordem", "1", "Fato", "SC", "PrecoBase", "PVD2", "XCorrecao", 1.5m, "XMinimo", 1m, "XMaximo", 2m, "Decimais", 2m,
                  "DattaI", new DateTime(2020, 1, 1), "DattaS", new DateTime(2020, 12, 31));
            // Data falls inside R2's span, so R2 wins on Ordem: 20 × 1.5 = 30.
            Intra intra = new Intra { Fato = "SC", PrecoVenda1 = 10m, PrecoVenda2 = 20m, Quantidade = 1, Data = new DateTime(2020, 6, 15) };
            Assert.Equal("", Integra.Preco(intra));
            Assert.Equal("R2", intra.CodRegra);
            Assert.Equal(30m, intra.Preco);
            // Data is past R2's DattaS, so only R1 fits: 10 × 2 = 20.
            intra = new Intra { Fato = "SC", PrecoVenda1 = 10m, PrecoVenda2 = 20m, Quantidade = 1, Data = new DateTime(2021, 6, 15) };
            Assert.Equal("", Integra.Preco(intra));
            Assert.Equal("R1", intra.CodRegra);
            Assert.Equal(20m, intra.Preco);
            Assert.Equal("Não Existe", Integra.Preco(new Intra { Fato = "EF", Quantidade = 1 }));
        }

        /// <summary>
        /// With PrecoBase "TAB" the expected price, minimum and maximum are exactly the
        /// TabPrecosProdutos row of table T1 (12.5, 11, 14); neither PrecoVenda1 nor XCorrecao 2
        /// shows in the result.
        /// </summary>
        [Fact]
        public void PrecoDaTabelaDaRegra()
        {
            BancoTeste.Novo();
            Parametro.LimiteDesconto = 0;
            Regra("FiltrosPrecos", "Codigo", "R1", "Ordem", "1", "Fato", "ST", "PrecoBase", "TAB", "TabPrecos", "T1", "XCorrecao", 2m, "XMinimo", 1m, "XMaximo", 3m, "Decimais", 2m);
            // Product code P1 reaches the price table through Alternativos, which gives it
            // SeqProduto 7.
            BancoTeste.Executar("insert into Alternativos (Codigo, SeqProduto) values ('P1', 7)");
            BancoTeste.Executar("insert into TabPrecosProdutos (Tabela, SeqProduto, Preco, PrecoMinimo, PrecoMaximo) values ('T1', 7, 12.5, 11, 14)");
            Intra intra = new Intra { Fato = "ST", CodProduto = "P1", PrecoVenda1 = 10m, Quantidade = 1 };
            Assert.Equal("", Integra.Preco(intra));
            Assert.Equal(new[] { 12.5m, 11m, 14m }, new[] { intra.Preco, intra.PrecoMinimo, intra.PrecoMaximo });
        }

        /// <summary>
        /// The rule's range G1..G1 admits only price group G1. The product's tax group I9 is a
        /// different code from its price group.
        /// </summary>
        [Fact]
        public void PrecoPeloGrupoDePrecoDoProduto()
        {
            BancoTeste.Novo();
            Regra("FiltrosPrecos", "Codigo", "R1", "Ordem", "1", "Fato", "SC", "PrecoBase", "CST", "XCorrecao", 1m, "XMinimo", 1m, "XMaximo", 1m, "Decimais", 2m,
                  "GrupoPrecoI", "G1", "GrupoPrecoS", "G1");
            Intra intra = new Intra { Fato = "SC", CodGrupoPrecoProduto = "G1", CodGrupoImpostoProduto = "I9", Quantidade = 1 };
            Assert.Equal("", Integra.Preco(intra));
            Assert.Equal("R1", intra.CodRegra);
        }

        /// <summary>
        /// A quantity of 1.5 lies inside QuantidadeI 1 .. QuantidadeS 2, so the decimal range keeps
        /// the fraction and R1 is chosen.
        /// </summary>
        [Fact]
        public void PrecoComQuantidadeFracionaria()
        {
            BancoTeste.Novo();
            Regra("FiltrosPrecos", "Codigo", "R1", "Ordem", "1", "Fato", "SC", "PrecoBase", "CST", "XCorrecao", 1m, "XMinimo", 1m, "XMaximo", 1m, "Decimais", 2m,
                  "QuantidadeI", 1m, "QuantidadeS", 2m);
            Intra intra = new Intra { Fato = "SC", Quantidade = 1.5m };
            Assert.Equal("", Integra.Preco(intra));
            Assert.Equal("R1", intra.CodRegra);
        }
    
        /// <summary>
        /// R3's Ordem 0 does not count because its fact is EF; R2 (Ordem 1) beats R1. FiltrosCPGCPG
        /// links R2 to terms 02 and 03.
        /// </summary>
        [Fact]
        public void CpgDaRegraDeMenorOrdemComSuasParcelas()
        {
            BancoTeste.Novo();
            Regra("FiltrosCPG", "Codigo", "R1", "Ordem", "2", "Fato", "SC");
            Regra("FiltrosCPG", "Codigo", "R2", "Ordem", "1", "Fato", "SC");
            Regra("FiltrosCPG", "Codigo", "R3", "Ordem", "0", "Fato", "EF");
            // Each row links a rule code to one payment term, and a rule may have several.
            BancoTeste.Executar("insert into FiltrosCPGCPG (Codigo, CPG) values ('R1', '01'), ('R2', '02'), ('R2', '03'), ('R3', '01')");
            foreach (string cpg in new[] { "01", "02", "03" })
                BancoTeste.Executar("insert into CPG (Codigo, Nome, Tipo, Estatus, XComissao, PercEntrada, NumPrestacoes, DiaVencPrest, TaxaCredito, ValorMinimo) values (?, ?, 'P', 'A', 1, 0, 2, 10, 0, 0)", cpg, "Prazo " + cpg);
            // Each string is "term|instalment|Taxa", where Taxa is the instalment's percentage of
            // the value. Term 02 has 40 + 60 and term 03 has a single 100.
            foreach (string parc in new[] { "02|1|40", "02|2|60", "03|1|100" })
                BancoTeste.Executar("insert into CPGParc (Codigo, Parcela, FormaContagem, Dias, Taxa, Variacao, PercMulta, FlagPaga, XComissao, DescIncond, TaxaPermanencia, DiasPermanencia, TaxaAdminist) values (?, ?, 'EM', 1, ?, 0, 0, 'N', 0, 0, 0, 0, 0)",
                    parc.Split('|')[0], parc.Split('|')[1], decimal.Parse(parc.Split('|')[2]));
            Intra intra = new Intra { Fato = "EC", Valor = 1000m };   // read as SC
            Assert.Equal("", Integra.CPG(intra));
            Assert.Equal("R2", intra.CodRegra);
            Assert.Equal(new[] { "02", "03" }, intra.CPGSelecionadas.Select(c => c.Codigo));
            // Of the 1000 value, term 02 yields 40% = 400 and 60% = 600, and term 03's single 100%
            // instalment is the whole 1000.
            Assert.Equal(new[] { 400m, 600m }, intra.CPGSelecionadas[0].Parcelas.Select(p => p.Valor));
            Assert.Equal(1000m, intra.CPGSelecionadas[1].Parcelas.Single().Valor);
            Assert.Equal("Não Existe", Integra.CPG(new Intra { Fato = "ST" }));
        }

        /// <summary>
        /// The instalment's FormaContagem "EM" with Dias 30 is expected to fall due exactly 30 days
        /// after the operation's Data, and its Taxa of 100 takes the whole value.
        /// </summary>
        [Fact]
        public void CpgContaOsDiasDaParcelaDaDataDaOperacao()
        {
            BancoTeste.Novo();
            Regra("FiltrosCPG", "Codigo", "R1", "Ordem", "1", "Fato", "SC");
            BancoTeste.Executar("insert into FiltrosCPGCPG (Codigo, CPG) values ('R1', '01')");
            BancoTeste.Executar("insert into CPG (Codigo, Nome, Tipo, Estatus, XComissao, PercEntrada, NumPrestacoes, DiaVencPrest, TaxaCredito, ValorMinimo) values ('01', 'Prazo', 'P', 'A', 1, 0, 1, 10, 0, 0)");
            BancoTeste.Executar("insert into CPGParc (Codigo, Parcela, FormaContagem, Dias, Taxa, Variacao, PercMulta, FlagPaga, XComissao, DescIncond, TaxaPermanencia, DiasPermanencia, TaxaAdminist) values ('01', '1', 'EM', 30, 100, 0, 0, 'N', 1, 0, 0, 0, 0)");
            Intra intra = new Intra { Fato = "SC", Valor = 100m, Data = new DateTime(2020, 1, 10) };
            Assert.Equal("", Integra.CPG(intra));
            Assert.Equal(new DateTime(2020, 2, 9), intra.CPGSelecionadas.Single().Parcelas.Single().Data);
        }
    }
}
