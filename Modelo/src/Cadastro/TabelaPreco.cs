/*
 * Models a price table that holds a list of products, each with a price, a minimum and a maximum,
 * and a list of customers; each kind of entry is a small class in this file. Produtos and Clientes
 * are public fields created empty, so entries can be added at once. Preco, PrecoMinimo and
 * PrecoMaximo all start at 0, and no check here ties Preco to PrecoMinimo or PrecoMaximo.
 */
using System.Collections.Generic;
using Framework;

namespace Modelo.Cadastro
{
    public class TabelaPrecoCliente
    {
        public TabelaPrecoCliente()
        {
            this.CodCliente = "";
            this.NomeCliente = "";
        }
        public string CodCliente { get; set; }
        public string NomeCliente { get; set; }
    }
    public class TabelaPrecoProduto
    {
        public TabelaPrecoProduto()
        {
            this.CodProduto = "";
            this.NomeProduto = "";
            this.Preco = 0;
            this.PrecoMinimo = 0;
            this.PrecoMaximo = 0;
        }
        public string CodProduto { get; set; }
        public string NomeProduto { get; set; }
        public decimal Preco { get; set; }
        public decimal PrecoMinimo { get; set; }
        public decimal PrecoMaximo { get; set; }
    }
    public class TabelaPreco
    {
        public TabelaPreco()
        {
            this.Codigo = "";
            this.Nome = "";
            this.Produtos = new List<TabelaPrecoProduto>();
            this.Clientes = new List<TabelaPrecoCliente>();
        }
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public List<TabelaPrecoProduto> Produtos;
        public List<TabelaPrecoCliente> Clientes;
    }
}
