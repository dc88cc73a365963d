/*
 * Extends MVItem with a Quantidade, a PedidoItemAtendido amount and empty Grades and Series lists;
 * since the base constructor runs first, setting Status to "F" here overrides any default MVItem
 * assigns.
 */
using System;
using System.Collections.Generic;

namespace Modelo.Cadastro
{
    public class NotaItem : MVItem
    {
        public List<MVGrade> Grades;
        public List<string> Series;

        public Decimal Quantidade { get; set; }
        public Decimal PedidoItemAtendido { get; set; }
        public NotaItem()
        {
            Quantidade = 0;
            Status = "F";
            PedidoItemAtendido = 0;
            Grades = new List<MVGrade>();
            Series = new List<string>();
        }
    }
}
