/*
 * Models agent records that can be Cliente, Fornecedor or Ambos, along with their addresses and
 * type codes. Clifor extends Agente with credit, contact and classification fields. It keeps
 * addresses and notes in two lists that the constructor creates empty, so callers can add to them
 * at once. Each classification (Essencia, Sexo, Pessoa, HabilitacaoSituacao, Endereco.Classe)
 * follows one pattern: an object-typed display list of Nome/Codigo pairs, a string array of valid
 * codes, and a code property paired with a name property. Endereco and CliforTipo are standalone
 * records filled with constructor defaults.
 */
using System;
using System.Collections.Generic;

namespace Modelo.Cadastro
{
    public class Clifor : Agente
    {
        /// <summary>
        /// The display list is typed object, so its anonymous Nome/Codigo items are reachable only
        /// through reflection or dynamic binding. EssenciasValidas repeats the same three codes in
        /// the same order.
        /// </summary>
        public static object Essencias = new[] {
                                                   new { Nome = "Cliente", Codigo = "C" }, new { Nome = "Fornecedor", Codigo = "F" }, new { Nome = "Ambos", Codigo = "A" }
                                               };

        public static string[] EssenciasValidas = new[] { "C", "F", "A" };
        /// <summary>
        /// Sexos includes a "J" entry alongside "M" and "F", so SexosValidos has three codes while
        /// PessoasValidas has two.
        /// </summary>
        public static object Sexos = new[] { new { Nome = "Masculino", Codigo = "M" }, new { Nome = "Feminino", Codigo = "F" }, new { Nome = "Jurídico", Codigo = "J" } };
        public static string[] SexosValidos = new[] { "M", "F", "J" };
        public static object Pessoas = new[] { new { Nome = "Física", Codigo = "F" }, new { Nome = "Jurídica", Codigo = "J" } };
        public static string[] PessoasValidas = new[] { "F", "J" };
        public static object HabilitacoesSituacoes = new[] { new { Nome = "Sim", Codigo = "S" }, new { Nome = "Não", Codigo = "N" } };
        public static string[] HabilitacoesValidas = new[] { "S", "N" };

        public string TipoDocumento { get; set; }
        public string Documento { get; set; }
        public string CodCarteira { get; set; }
        public string CodCentralizadora { get; set; }
        public string CentralizadoraNome { get; set; }
        public string CodTipo { get; set; }
        public decimal Renda { get; set; }
        public decimal Compras { get; set; }
        public decimal DiasAtraso { get; set; }
        public DateTime UltimaCompra { get; set; }
        public decimal MorAtraso { get; set; }
        public string Pessoa { get; set; }
        public string PessoaNome { get; set; }
        public string Sexo { get; set; }
        public string SexoNome { get; set; }
        public string EMailNFe { get; set; }
        public string EMailFinanceiro { get; set; }
        public DateTime Data { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime DataNascimento { get; set; }
        public string Texto { get; set; }
        public string Arquivo { get; set; }
        public string Filiacao { get; set; }
        public string Ficha { get; set; }
        public decimal XCusto { get; set; }
        public string InscMunicipal { get; set; }
        public string HabilitacaoSituacao { get; set; }
        public string HabilitacaoSituacaoNome { get; set; }
        public DateTime HabilitacaoData { get; set; }
        public string HabilitacaoCodigo { get; set; }
        public decimal Qualidade { get; set; }
        public string Essencia { get; set; }
        public string EssenciaNome { get; set; }
        public string CContabil { get; set; }
        public decimal Atraso { get; set; }
        public decimal Debito { get; set; }
        public decimal DebitoAtraso { get; set; }
        public decimal LimiteCredito { get; set; }
        /// <summary>
        /// Enderecos and Anotacoes are public fields, not properties. The constructor gives each an
        /// empty list, so they stay non-null unless a caller assigns null.
        /// </summary>
        public List<Endereco> Enderecos;
        public List<CliforAnotacao> Anotacoes;

        public Clifor()
        {
            // Codigo, CodCarteira and Pessoa take their defaults from Iniciante. PessoaNome,
            // however, is fixed as "Física", so the two agree only when Iniciante.Pessoa is "F".
            Codigo = Iniciante.Cliente;
            Nome = "";
            NomeReduzido = "";
            CNPJ = "";
            InscricaoEstadual = "";
            TipoDocumento = "";
            Documento = "";
            CodCarteira = Iniciante.Carteira;
            // TipoContribuinte, Nome, NomeReduzido, CNPJ, InscricaoEstadual, Status, StatusNome
            // and XComissao are not declared in Clifor and come from Agente. CodTipo "1" matches
            // the default code of CliforTipo.
            TipoContribuinte = "1";
            CodCentralizadora = "";
            CentralizadoraNome = "";
            CodTipo = "1";
            Renda = 0;
            Compras = 0;
            DiasAtraso = 0;
            // Each DateTime.Now is a separate read, so UltimaCompra, Data, DataInclusao,
            // DataNascimento and HabilitacaoData can differ by a few ticks instead of sharing one
            // instant.
            UltimaCompra = DateTime.Now;
            MorAtraso = 0;
            Pessoa = Iniciante.Pessoa;
            PessoaNome = "Física";
            Status = "A";
            StatusNome = "Ativo";
            Sexo = "M";
            SexoNome = "Masculino";
            EMailNFe = "";
            EMailFinanceiro = "";
            Data = DateTime.Now;
            DataInclusao = DateTime.Now;
            DataNascimento = DateTime.Now;
            XComissao = 0;
            Texto = "";
            Arquivo = "";
            Filiacao = "";
            Ficha = "";
            // XCusto starts at 1, while the other numeric fields start at 0.
            XCusto = 1;
            InscMunicipal = "";
            HabilitacaoSituacao = "S";
            HabilitacaoSituacaoNome = "";
            HabilitacaoData = DateTime.Now;
            HabilitacaoCodigo = "";
            Qualidade = 0;
            // Essencia starts as "A" with the name "Ambos", the last of the three EssenciasValidas
            // codes.
            Essencia = "A";
            EssenciaNome = "Ambos";
            CContabil = "";
            Atraso = 0;
            Debito = 0;
            DebitoAtraso = 0;
            LimiteCredito = 0;
            Enderecos = new List<Endereco>();
            Anotacoes = new List<CliforAnotacao>();
        }
    }

    /// <summary>
    /// Address record used by Clifor through its Enderecos list and by Carteira through its
    /// Endereco property. Its Classe codes are the three listed in ClassesValidas.
    /// </summary>
    public class Endereco
    {
        public static object Classes = new[] { new { Nome = "Cobrança", Codigo = "C" }, new { Nome = "Entrega", Codigo = "E" }, new { Nome = "Outros", Codigo = "X" } };
        public static string[] ClassesValidas = new[] { "C", "E", "X" };
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string Tipo { get; set; }
        public string Classe { get; set; }
        public string Logradouro { get; set; }
        /// <summary>
        /// Numero is a decimal, so it holds only numeric values, and it starts at 0.
        /// </summary>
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
        public string PontoReferencia { get; set; }
        public string Distrito { get; set; }
        public string CodMunicipio { get; set; }
        public string HorarioEntrega { get; set; }

        /// <summary>
        /// Tipo starts as "C" and Classe as "E", and Estado, Pais and CodMunicipio get fixed
        /// values. Every other string starts empty.
        /// </summary>
        public Endereco()
        {
            Codigo = "";
            Nome = "";
            Tipo = "C";
            Classe = "E";
            Logradouro = "";
            Numero = 0;
            Complemento = "";
            Bairro = "";
            Cidade = "";
            CEP = "";
            Estado = "MG";
            Pais = "BRASIL";
            Contato = "";
            Telefone = "";
            Celular = "";
            Fax = "";
            EMail = "";
            PontoReferencia = "";
            Distrito = "";
            CodMunicipio = "3106200";
            HorarioEntrega = "";
        }
    }

    public class CliforTipo
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }

        /// <summary>
        /// The default code "1" lines up with the CodTipo that a new Clifor starts with.
        /// </summary>
        public CliforTipo()
        {
            Codigo = "1";
            Nome = "Um";
        }
    }
}
