/*
 * Holds a PedidoMotivo code, name and Texto, all starting as empty strings.
 */
using System;

namespace Modelo.Cadastro
{
    public class PedidoMotivo
    {
        public String Codigo { get; set; }
        public String Nome { get; set; }
        public String Texto { get; set; }

        public PedidoMotivo()
        {
            Codigo = "";
            Nome = "";
            Texto = "";
        }
    }
}
