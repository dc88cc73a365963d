using Modelo.Cadastro;
using Servico;
using System.Collections.Generic;

namespace Persistencia.Cadastro {
    /// <summary>
    /// Lista fixa das deduções
    /// </summary>
    public class DeducaoDAL {

        /// <summary>
        /// Gera a lista fixa de deduções.
        /// </summary>
        public static IList<Deducao> GetTable() {
            IList<Deducao> lista = new List<Deducao>();

            // The loop bound of 11 must match the number of branches. If it were raised without
            // adding a branch, the extra items would be Deducao objects whose Codigo and Nome were
            // never set.
            for (int i = 0; i < 11; i++) {
                Deducao despesa = new Deducao();
                if (i == 0) {
                    despesa.Codigo = "PREV";
                    despesa.Nome = "Previdência Social";
                }
                if (i == 1) {
                    despesa.Codigo = "IR";
                    despesa.Nome = "Imposto de Renda";
                }
                if (i == 2) {
                    despesa.Codigo = "SESI";
                    despesa.Nome = "SESI";
                }
                if (i == 3) {
                    despesa.Codigo = "APESP";
                    despesa.Nome = "Aposentadoria Especial";
                }
                if (i == 4) {
                    despesa.Codigo = "COFINS";
                    despesa.Nome = "COFINS";
                }
                if (i == 5) {
                    despesa.Codigo = "PIS";
                    despesa.Nome = "PIS";
                }
                if (i == 6) {
                    despesa.Codigo = "CSL";
                    despesa.Nome = "CSL";
                }
                if (i == 7) {
                    despesa.Codigo = "ISS";
                    despesa.Nome = "ISS";
                }
                if (i == 8) {
                    despesa.Codigo = "PCC";
                    despesa.Nome = "PCC";
                }
                if (i == 9) {
                    despesa.Codigo = "INC";
                    despesa.Nome = "INC";
                }
                if (i == 10) {
                    despesa.Codigo = "OUTROS";
                    despesa.Nome = "Outras Deduções";
                }

                lista.Add(despesa);
            }

            return lista;
        }

        /// <summary>
        /// Returns exactly the same list as GetTable(). letra is accepted but not used to filter
        /// anything.
        /// </summary>
        public static IList<Deducao> GetTable(string letra) {

            IList<Deducao> lista = new List<Deducao>();
            for (int i = 0; i < 11; i++) {
                Deducao despesa = new Deducao();
                if (i == 0) {
                    despesa.Codigo = "PREV";
                    despesa.Nome = "Previdência Social";
                }
                if (i == 1) {
                    despesa.Codigo = "IR";
                    despesa.Nome = "Imposto de Renda";
                }
                if (i == 2) {
                    despesa.Codigo = "SESI";
                    despesa.Nome = "SESI";
                }
                if (i == 3) {
                    despesa.Codigo = "APESP";
                    despesa.Nome = "Aposentadoria Especial";
                }
                if (i == 4) {
                    despesa.Codigo = "COFINS";
                    despesa.Nome = "COFINS";
                }
                if (i == 5) {
                    despesa.Codigo = "PIS";
                    despesa.Nome = "PIS";
                }
                if (i == 6) {
                    despesa.Codigo = "CSL";
                    despesa.Nome = "CSL";
                }
                if (i == 7) {
                    despesa.Codigo = "ISS";
                    despesa.Nome = "ISS";
                }
                if (i == 8) {
                    despesa.Codigo = "PCC";
                    despesa.Nome = "PCC";
                }
                if (i == 9) {
                    despesa.Codigo = "INC";
                    despesa.Nome = "INC";
                }
                if (i == 10) {
                    despesa.Codigo = "OUTROS";
                    despesa.Nome = "Outras Deduções";
                }

                lista.Add(despesa);
            }

            return lista;
        }
    }
}
