/*
 * Installment of a movement. It holds value and gross value, due date, nature, portfolio and kind
 * codes with their names, an unconditional discount, situation and reason, a commission factor,
 * and the permanence, administration, variation, index, expense and fine figures. Code fields are
 * paired with *Nome label fields, and most labels start empty.
 */
using System;

namespace Modelo.Cadastro
{
	public class MVParcela
	{
		public String Parcela { get; set; }
		public Decimal Taxa { get; set; }
		public Decimal Valor { get; set; }
		public Decimal ValorBruto { get; set; }
		public DateTime DataVenc { get; set; }
		public String CodNatureza { get; set; }
		public String NaturezaNome { get; set; }
		public String CodCarteira { get; set; }
		public String CarteiraNome { get; set; }
		public String CodEspecie { get; set; }
		public String EspecieNome { get; set; }
		public Decimal DescIncond { get; set; }
		public String Situacao { get; set; }
		public String SituacaoNome { get; set; }
		public String Motivo { get; set; }
		public String MotivoNome { get; set; }
		public Decimal XComissao { get; set; }
		public Decimal TaxaPermanencia { get; set; }
		public Decimal DiasPermanencia { get; set; }
		public Decimal TaxaAdminist { get; set; }
		public Decimal VrVariacao { get; set; }
		public String FormaReajuste { get; set; }
		public String Indice { get; set; }
		public Decimal VrIndexado { get; set; }
		public Decimal VrDespesas { get; set; }
		public Decimal PercMulta { get; set; }

		/// <summary>
		/// DataVenc takes Comum.Data, and the nature, portfolio and kind codes come from Iniciante,
		/// read for each instance. Situacao "A" is paired with "Aberta" and XComissao starts at 1.
		/// Taxa and DiasPermanencia are not assigned and keep decimal's default 0.
		/// </summary>
		public MVParcela ()
		{
			Parcela = "";
			Valor = 0;
			ValorBruto = 0;
			DataVenc = Comum.Data;
			CodNatureza = Iniciante.NaturezaSaida;
			NaturezaNome = "";
			CodCarteira = Iniciante.Carteira;
			CarteiraNome = "";
			CodEspecie = Iniciante.Especie;
			EspecieNome = "";
			DescIncond = 0;
			Situacao = "A";
			SituacaoNome = "Aberta";
			Motivo = "A";
			MotivoNome = "";
			XComissao = 1;
			TaxaPermanencia = 0;
			TaxaAdminist = 0;
			VrVariacao = 0;
			FormaReajuste = "NN";
			Indice = "";
			VrIndexado = 0;
			VrDespesas = 0;
			PercMulta = 0;
		}

	}
}
