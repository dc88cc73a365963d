/*
 * Holds one Agente record whose constructor fills every field with a starting value, most codes
 * read from the shared Iniciante settings and a few hard-coded. It also exposes static option
 * lists for Status, TipoContribuinte and RegimeTributario. Each option list pairs a display Nome
 * with a stored Valor, and its matching Validos array repeats the same Valor codes in the same
 * order.
 */
using System;

namespace Modelo.Cadastro
{

    public class Agente
    {
        public String Codigo { get; set; }
        public String Nome { get; set; }
        public String NomeReduzido { get; set; }
        public String Status { get; set; }
        /// <summary>
        /// StatusNome is not derived from Status; the constructor sets the pair to "A" and "Ativo",
        /// and code that changes one must change the other.
        /// </summary>
        public String StatusNome { get; set; }
        public Vendedor Vendedor { get; set; }
        public String CodPromotor { get; set; }
        public String CodEquipe { get; set; }
        public String CodTerritorio { get; set; }
        public String CodRegiaoFiscal { get; set; }
        public String CodGrupoImposto { get; set; }
        public String CodGrupoPreco { get; set; }
        public String Estado { get; set; }
        public String CNPJ { get; set; }
        public String InscricaoEstadual { get; set; }
        public String CNAE { get; set; }
        public String NIRE { get; set; }
        public Decimal XComissao { get; set; }
        public String RegimeTributario { get; set; }
        public String TipoContribuinte { get; set; }
        public String Tipo { get; set; }
        /// <summary>
        /// TipoNome is the only string property the constructor leaves unassigned, so it is null on
        /// a new Agente.
        /// </summary>
        public String TipoNome { get; set; }
        public String CodCategoriaCredito { get; set; }
        public String CodigoContabil { get; set; }
        public Endereco Endereco { get; set; }

        public Agente()
        {
            // Values read from Iniciante are copied at construction time, so changing Iniciante
            // later does not touch agents already built.
            Codigo = Cadastro.Iniciante.Cliente;
            Nome = "";
            NomeReduzido = "";
            Status = "A";
            StatusNome = "Ativo";
            Vendedor = new Vendedor();
            CodPromotor = Iniciante.Vendedor;
            // Reads from the Vendedor created just above; moving this line before that assignment
            // would dereference a null Vendedor.
            CodEquipe = Vendedor.CodEquipe;
            CodTerritorio = Iniciante.Territorio;
            CodRegiaoFiscal = Iniciante.RegiaoFiscal;
            CodGrupoImposto = Iniciante.GrupoImpostos;
            CodGrupoPreco = Iniciante.GrupoPrecos;
            Estado = "MG";
            CNPJ = "";
            InscricaoEstadual = "ISENTO";
            CNAE = "";
            NIRE = "";
            XComissao = 1;
            RegimeTributario = "3";
            TipoContribuinte = "1";
            Tipo = "1";
            CodCategoriaCredito = Iniciante.CatCredito;
            CodigoContabil = "";
            Endereco = new Endereco();
        }
        
        /// <summary>
        /// Typed as Object, so callers reach Nome and Valor only through reflection or dynamic;
        /// keep it in step with StatussValidos.
        /// </summary>
        public static Object Statuss = new[]
            {
                new {Nome = "Ativo" , Valor = "A"},
                new {Nome = "Inativo" , Valor = "I"},
            };
        public static String[] StatussValidos = { "A", "I" };

        public static Object TiposContribuintes = new[]
            {
                new {Nome = "Contribuinte" , Valor = "1"},
                new {Nome = "Isento" , Valor = "2"},
                new {Nome = "Não Contribuinte" , Valor = "9"},
            };
        public static String[] TiposContribuintesValidos = { "1", "2", "9" };

        public static Object RegimesTributarios = new[]
            {
                new {Nome = "Simples" , Valor = "1"},
                new {Nome = "Simples Excesso" , Valor = "2"},
                new {Nome = "Normal" , Valor = "3"},
            };
        public static String[] RegimesTributarioValidos = { "1", "2", "3" };

    }
}
