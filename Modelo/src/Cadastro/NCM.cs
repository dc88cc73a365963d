/*
 * NCM classification record with full and short codes, a description, five tax rates, a date and
 * an origin code.
 */
using System;

namespace Modelo.Cadastro
{
	public class NCM
	{
		public String Codigo { get; set; }
		public String CodigoResumido { get; set; }
		public String Denominacao { get; set; }
		public Decimal AliquotaImpostoNac { get; set; }
		public Decimal AliquotaImpostoImp { get; set; }
		public Decimal AliquotaImpostoFederal { get; set; }
		public Decimal AliquotaImpostoEstadual { get; set; }
		public Decimal AliquotaImpostoMunicipal { get; set; }
		public DateTime Data { get; set; }
		public String AliquotaImpostoOrigem { get; set; }

		/// <summary>
		/// Starts as a generic entry with every rate 0 and origin "N". Data reads the clock at
		/// construction, so each instance gets its own date.
		/// </summary>
		public NCM ()
		{
			Codigo = "0201";
			CodigoResumido = "0201";
			Denominacao = "Generico";
			AliquotaImpostoNac = 0;
			AliquotaImpostoImp = 0;
			AliquotaImpostoFederal = 0;
			AliquotaImpostoEstadual = 0;
			AliquotaImpostoMunicipal = 0;
			Data = DateTime.Now;
			AliquotaImpostoOrigem = "N";
		}
	}
}
