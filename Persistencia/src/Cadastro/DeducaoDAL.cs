/*
 * Builds a fixed list of deduction types, each a Deducao with a short Codigo and a display Nome,
 * in code and without any database access. Both GetTable overloads build a new list on every call,
 * with the same eleven items in the same order, from PREV at position 0 to OUTROS at position 10.
 * Callers can change the returned list or its items without affecting later calls.
 */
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
            // A new list and new Deducao objects are created on each call, so nothing is shared
            // between callers.
            IList<Deducao> lista = new List<Deducao>();

            // The loop bound of 11 must match the number of branches. If it were raised without
            // adding a branch, the extra items would be Deducao objects whose Codigo and Nome were
            // never set.
            for (int i = 0; i < 11; i++) {
                // A fresh Deducao is made on every pass. Only the branch whose index equals i sets
                // its fields, so item i always gets the codes of branch i.
                Deducao deducao = new Deducao();
                // These ifs are independent rather than else-if. This works because i matches
                // exactly one of them on each pass.
                if (i == 0) {
                    deducao.Codigo = "PREV";
                    deducao.Nome = "Previdência Social";
                }
                if (i == 1) {
                    deducao.Codigo = "IR";
                    deducao.Nome = "Imposto de Renda";
                }
                if (i == 2) {
                    deducao.Codigo = "SESI";
                    deducao.Nome = "SESI";
                }
                if (i == 3) {
                    deducao.Codigo = "APESP";
                    deducao.Nome = "Aposentadoria Especial";
                }
                if (i == 4) {
                    deducao.Codigo = "COFINS";
                    deducao.Nome = "COFINS";
                }
                if (i == 5) {
                    deducao.Codigo = "PIS";
                    deducao.Nome = "PIS";
                }
                if (i == 6) {
                    deducao.Codigo = "CSL";
                    deducao.Nome = "CSL";
                }
                if (i == 7) {
                    deducao.Codigo = "ISS";
                    deducao.Nome = "ISS";
                }
                if (i == 8) {
                    deducao.Codigo = "PCC";
                    deducao.Nome = "PCC";
                }
                if (i == 9) {
                    deducao.Codigo = "INC";
                    deducao.Nome = "INC";
                }
                if (i == 10) {
                    deducao.Codigo = "OUTROS";
                    deducao.Nome = "Outras Deduções";
                }

                // Items are added in index order, so the list position is the branch number. For
                // example, lista[7] is ISS and lista[10] is OUTROS.
                lista.Add(deducao);
            }

            // Always eleven items, never empty or null.
            return lista;
        }

        /// <summary>
        /// Returns exactly the same list as GetTable(). letra is accepted but not used to filter
        /// anything.
        /// </summary>
        public static IList<Deducao> GetTable(string letra) {

            // This loop repeats GetTable() branch for branch. A change to a Codigo or Nome must be
            // made in both overloads, or they will return different lists.
            IList<Deducao> lista = new List<Deducao>();
            for (int i = 0; i < 11; i++) {
                Deducao deducao = new Deducao();
                if (i == 0) {
                    deducao.Codigo = "PREV";
                    deducao.Nome = "Previdência Social";
                }
                if (i == 1) {
                    deducao.Codigo = "IR";
                    deducao.Nome = "Imposto de Renda";
                }
                if (i == 2) {
                    deducao.Codigo = "SESI";
                    deducao.Nome = "SESI";
                }
                if (i == 3) {
                    deducao.Codigo = "APESP";
                    deducao.Nome = "Aposentadoria Especial";
                }
                if (i == 4) {
                    deducao.Codigo = "COFINS";
                    deducao.Nome = "COFINS";
                }
                if (i == 5) {
                    deducao.Codigo = "PIS";
                    deducao.Nome = "PIS";
                }
                if (i == 6) {
                    deducao.Codigo = "CSL";
                    deducao.Nome = "CSL";
                }
                if (i == 7) {
                    deducao.Codigo = "ISS";
                    deducao.Nome = "ISS";
                }
                if (i == 8) {
                    deducao.Codigo = "PCC";
                    deducao.Nome = "PCC";
                }
                if (i == 9) {
                    deducao.Codigo = "INC";
                    deducao.Nome = "INC";
                }
                if (i == 10) {
                    deducao.Codigo = "OUTROS";
                    deducao.Nome = "Outras Deduções";
                }

                // The order is the same as in GetTable(), so the same index gives the same
                // deduction in both lists.
                lista.Add(deducao);
            }

            return lista;
        }
    }
}
