/*
 * A fiscal-rule record made of a code, a name and a list of RegraFiscalEsquema entries, with fixed
 * defaults.
 */
using System.Collections;
using System.Collections.Generic;

namespace Modelo.Cadastro
{
    /// <summary>
    /// Objeto que representa Regra Fiscal.
    /// </summary>
    public class RegraFiscal
    {
        #region Atributos

        public string Codigo { get; set; }
        public string Nome { get; set; }
        /// <summary>
        /// Esquemas is a public field, not a property. The constructor sets it to an empty List, so
        /// entries can be added without a null check.
        /// </summary>
        public IList<RegraFiscalEsquema> Esquemas;

        #endregion

        #region Construtores

        /// <summary>
        /// Construtor da Classe
        /// </summary>
        public RegraFiscal()
        {
            this.Codigo = "LF11";
            this.Nome = "Padrão";
            this.Esquemas = new List<RegraFiscalEsquema>();
        }

        #endregion

    }
}
