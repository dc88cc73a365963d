/*
 * Holds a Query with Seq 0, an empty Corpo and OperadorGrupo set to a fixed code string.
 */
using System;

namespace Modelo.Cadastro
{
    public class Query
    {
        public Decimal Seq { get; set; }
        public String OperadorGrupo { get; set; }
        public String Corpo { get; set; }
        
        public Query()
        {
            Seq = 0;
            OperadorGrupo = "131313";
            Corpo  = "";
        }
    }
}
