/*
 * Holds a Codigo, Data and Valor; Data defaults to DateTime.Now, so it includes the current time
 * of day.
 */
using System;

namespace Modelo.Cadastro
{
    public class IndiceData
    {
        public String Codigo { get; set; }
        public DateTime Data { get; set; }
        public Decimal Valor { get; set; }

        public IndiceData()
        {
            Codigo = "";
            Data = DateTime.Now;
            Valor = 0;
        }
    }
}
