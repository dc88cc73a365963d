/*
 * Holds one address and contact set for a client or supplier code.
 */
namespace Modelo.Cadastro
{
    public class CliforEndereco
    {
        public string CodCliente { get; set; }
        public string Tipo { get; set; }
        public string Logradouro { get; set; }
        public decimal Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string CEP { get; set; }
        public string Estado { get; set; }
        public string Pais { get; set; }
        public string Contato { get; set; }
        public string Telefone { get; set; }
        public string Celular { get; set; }
        public string Fax { get; set; }
        public string EMail { get; set; }
        public string CodigoInf { get; set; }
        public string CodigoSup { get; set; }

        /// <summary>
        /// Only CodCliente ("001") and Tipo ("P") get defaults. Every other string property stays
        /// null and Numero stays 0, so code reading a new instance must handle null text fields.
        /// </summary>
        public CliforEndereco()
        {
            CodCliente = "001";
            Tipo = "P";
            
        }

    }
}
