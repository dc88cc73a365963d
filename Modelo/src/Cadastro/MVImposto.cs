/*
 * Per-item tax line that extends Imposto with computed amounts: base, value, base and tax
 * reductions, aggregated value, DIFAL and partition values, and FCP base and value. It also holds
 * CFOP, CST and filter codes. It points back to its item through SeqItem, and MVItem keeps these
 * lines in its Impostos list.
 */
using System;

namespace Modelo.Cadastro
{
	public class MVImposto : Imposto
	{
		public String FlagDevido { get; set; }
		public String Seq { get; set; }
		public String SeqItem { get; set; }
		public String CodCFOP { get; set; }
		public Decimal VrBase { get; set; }
		public Decimal Valor { get; set; }
		public Decimal VrRedBase { get; set; }
		public Decimal VrAgregado { get; set; }
		public Decimal VrRedImposto { get; set; }
		public String CodFiltro { get; set; }
		public String CST { get; set; }
		public String STFlagDevido { get; set; }
		public Decimal BaseDifal { get; set; }
		public Decimal VrDifal { get; set; }
		public Decimal AliquotaPartilhaDifal { get; set; }
		public Decimal VrPartilhaDifal { get; set; }
		public Decimal BaseFCP { get; set; }
		public Decimal VrFCP { get; set; }

		/// <summary>
		/// Also resets many inherited Imposto settings: rates, percentages, QuadroNF 1 and TotalECF
		/// "A". A new instance is therefore a zero-value ICMS line, and every flag set here is "N".
		/// CFOP and CST are read from Iniciante each time.
		/// </summary>
		public MVImposto ()
		{
			FlagDevido = "N";
			Seq = "";
			SeqItem = "";
			TipoImposto = "ICMS";
			CodCFOP = Iniciante.CFOPSaiDentro;
			VrBase = 0;
			Valor = 0;
			Aliquota = 0;
			PercRedBase = 0;
			PercAgregado = 0;
			TotalECF = "A";
			QuadroNF = 1;
			FlagSomaNota = "N";
			FlagCredDeb = "N";
			FlagSomaRed = "N";
			VrRedBase = 0;
			VrAgregado = 0;
			VrRedImposto = 0;
			CodEsquemaLF = "";
			PercAproveitamento = 0;
			CodFiltro = "";
			ModalidadeBC = "0";
			CST = Iniciante.CST;
			STFlagDevido = "N";
			FlagDifal = "N";
			AliquotaDifal = 0;
			BaseDifal = 0;
			VrDifal = 0;
			AliquotaPartilhaDifal = 0;
			VrPartilhaDifal = 0;
			BaseFCP = 0;
			AliquotaFCP = 0;
			VrFCP = 0;
			MotivoDesoneraICMS = "";
			AliquotaSimples = 0;
		}
	}
}
