/*
 * Holds one accounting month as the number Year*100+Month (month 7 of year Y gives Y*100+7),
 * together with a full DateTime and status A.
 */
using System;

namespace Modelo.Contabil {
    public class ContMes {
        public decimal Data { get; set; }
        public DateTime DataInteira { get; set; }
        public string Status { get; set; }

        public ContMes() {
            Data = DateTime.Now.Year * 100 + DateTime.Now.Month;
            DataInteira = DateTime.Now;
            Status = "A";
        }
    }
}
