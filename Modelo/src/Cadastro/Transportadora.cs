/*
 * Holds a carrier's record: identity, address, vehicle data, capacity and the Clifor supplier tied
 * to it. It also carries four code/name lists, for status, transport way, transport type and
 * freight type, each paired with a String[] of its codes in the same order. The constructor fills
 * text fields with "." placeholders or empty strings and creates a new Endereco and Clifor for
 * each instance.
 */
using System;

namespace Modelo.Cadastro {
    public class Transportadora {
        static public Object Statuss = new Object[] {
			new { Nome = "Ativo", Codigo = "A" },
			new { Nome = "Inativo", Codigo = "I"}
		};
        static public String[] StatusValidos = new String[] { "A", "I" };
        static public Object ViasTransporte = new Object[] {
			new { Nome = "Rodoviária", Codigo = "R" },
			new { Nome = "Aérea", Codigo = "A" },
			new { Nome = "Marítma", Codigo = "M" },
			new { Nome = "Ferroviária", Codigo = "F" }
		};
        static public String[] ViasTransporteValidas = new String[] { "R", "A", "M", "F" };
        static public Object TiposTransporte = new Object[] {
			new { Nome = "Cliente/Sem Frete", Codigo = "C" },
			new { Nome = "Transportadora", Codigo = "T" },
			new { Nome = "Autônomo", Codigo = "A" },
			new { Nome = "Próprio", Codigo = "P" }
		};
        static public String[] TiposTransporteValidas = new String[] { "C", "T", "A", "P" };
        /// <summary>
        /// Freight codes are digits listed in the order 1, 0, 2, 3, 4, and TiposFreteValidos keeps
        /// that order; Cifob defaults to "1", the FOB entry here.
        /// </summary>
        static public Object TiposFrete = new Object[] {
			new { Nome = "FOB", Codigo = "1" },
			new { Nome = "CIF", Codigo = "0" },
			new { Nome = "FOB Terceiros", Codigo = "2" },
			new { Nome = "Transp Próprio Remetente", Codigo = "3" },
			new { Nome = "Transp Próprio Destinatário", Codigo = "4" },
		};
        static public String[] TiposFreteValidos = new String[] { "1", "0", "2", "3", "4" };
        public String Codigo { get; set; }
        public String Nome { get; set; }
        public String Placa { get; set; }
        public Endereco Endereco { get; set; }
        public String Via { get; set; }
        public String ViaNome { get; set; }
        public Clifor Fornecedor { get; set; }
        public String Status { get; set; }
        public String StatusNome { get; set; }
        public String Tipo { get; set; }
        public String Cifob { get; set; }
        public String CifobNome { get; set; }
        public String TipoNome { get; set; }
        public String CNPJ { get; set; }
        public String InscEst { get; set; }
        public String EspecieVeiculo { get; set; }
        public String TipoVeiculo { get; set; }
        public String MarcaVeiculo { get; set; }
        public String ModeloVeiculo { get; set; }
        public String CorVeiculo { get; set; }
        public String AnoVeiculo { get; set; }
        public String ANTT { get; set; }
        public Decimal Peso { get; set; }
        public Decimal Cubagem { get; set; }
        public Transportadora() {
            this.Codigo = Iniciante.Transportador;
            // Name, plate and vehicle description fields start as ".", while CNPJ and InscEst
            // start empty.
            this.Nome = ".";
            this.Placa = ".";
            this.Endereco = new Endereco();
            this.Via = "R";
            this.ViaNome = "Rodoviária";
            this.Fornecedor = new Clifor();
            this.Status = "A";
            this.StatusNome = "Ativo";
            this.Tipo = "C";
            // CifobNome is not assigned here, so it starts null, unlike the other name fields.
            this.Cifob = "1";
            this.TipoNome = "Cliente";
            this.EspecieVeiculo = ".";
            this.TipoVeiculo = ".";
            this.MarcaVeiculo = ".";
            this.ModeloVeiculo = ".";
            this.CorVeiculo = ".";
            this.AnoVeiculo = "2020";
            this.ANTT = ".";
            this.CNPJ = "";
            this.InscEst = "";
            // Peso and Cubagem start at 0.
            this.Peso = 0;
            this.Cubagem = 0;
        }
    }
}
