/*
 * Holds an Indice with empty text fields and an empty, publicly assignable Datas list of
 * IndiceData entries.
 */
using System;
using System.Collections.Generic;

namespace Modelo.Cadastro
{
    public class Indice
    {
        public String Codigo { get; set; }
        public String Nome { get; set; }
        public String Observacao { get; set; }

        public List<IndiceData> Datas;

        public Indice()
        {
            Codigo = "";
            Nome = "";
            Observacao = "";
            Datas = new List<IndiceData>();
        }
    }
}
