/*
 * Holds one Avaliacao whose constructor starts Numero and Nota at 0, takes CodFornecedor from
 * Iniciante and sets Data to DateTime.Today, the current date at midnight.
 */
using System;

namespace Modelo.Cadastro
{

    public class Avaliacao
    {
        public Decimal Numero { get; set; }
        public String CodFornecedor { get; set; }
        public Qualificacao Qualificacao { get; set; }
        public Decimal Nota { get; set; }
        public DateTime Data { get; set; }

        public Avaliacao()
        {
            Numero = 0;
            CodFornecedor = Iniciante.Fornecedor;
            Qualificacao = new Qualificacao();
            Nota = 0;
            Data = DateTime.Today;
        }

    }
}
