/*
 * Operator account with code, name, group, billing location, password and its validity date,
 * release flag, function, hierarchy, e-mail and an extra discount percentage. The constructor
 * reads the code and billing location from Comum and uses fixed values for the group and password.
 * It sets Liberacao to "B" and the validity date to the construction time.
 */
using System;

namespace Modelo.Cadastro
{
	public class Operador
	{
		public String Codigo { get; set; }
		public String Nome { get; set; }
		public String CodGrupo { get; set; }
		public String CodLocalFat { get; set; }
		public String Senha { get; set; }
		public DateTime DataValidadeSenha { get; set; }
		public String Liberacao { get; set; }
		public String Funcao { get; set; }
		public Decimal Hierarquia { get; set; }
		public String EMail { get; set; }
		public Decimal PercDescontoAdicional { get; set; }

		public Operador ()
		{
			Codigo = Comum.CodOperador;
			Nome = "Default";
			CodGrupo = "131313";
			CodLocalFat = Comum.LocalFaturamento;
			Senha = "()()";
			DataValidadeSenha = DateTime.Now;
			Liberacao = "B";
			Funcao = "";
			Hierarquia = 0;
			EMail = "";
			PercDescontoAdicional = 0;
		}
	}
}
