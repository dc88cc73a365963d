/*
 * Holds a PedidoOrigem code and name, both starting as empty strings.
 */
using System;

namespace Modelo.Cadastro
{
    public class PedidoOrigem
    {
        public String Codigo { get; set; }
        public String Nome { get; set; }

        public PedidoOrigem()
        {
            Codigo = "";
            Nome = "";            
        }
    }
}
