/*
 * Keeps one shared set of values, such as company, branch, operator, restriction codes, connection
 * and the parameters for the next search, in static properties, so any code using them reads and
 * writes the same copy. The instance constructor serves only to reset those statics: each new
 * Comum() overwrites them with fixed defaults, so it has to run before real values are loaded, and
 * running it again discards them. Equipe reads Comum.CodOperador when built, which yields null if
 * neither this constructor nor other code has set it.
 */
using System;

namespace Modelo.Cadastro
{
    public class Comum
    {
        /// <summary>
        /// Seq, Conexao and CamposContabeis are not assigned by the constructor, so they stay null
        /// until set elsewhere and keep any earlier value across a new Comum().
        /// </summary>
        public static string Seq { get; set; }
        public static string Nome { get; set; }
        public static DateTime Data { get; set; }
        public static string Empresa { get; set; }
        public static string RazaoSocial { get; set; }
        public static string CodFilial { get; set; }
        public static string FilialNome { get; set; }
        public static string LocalFaturamento { get; set; }
        public static string CodOperador { get; set; }
        public static string OperadorNome { get; set; }
        public static string OperadorLiberacao { get; set; }
        public static string OperadorGrupo { get; set; }
        public static string CodFilialRestrita { get; set; }
        public static string CodClienteRestrito { get; set; }
        public static string CodOperadorRestrito { get; set; }
        public static string CodFornecedorRestrito { get; set; }
        public static string CodVendedorRestrito { get; set; }
        public static string Tela { get; set; }
        public static string DLL { get; set; }
        public static string Conexao { get; set; }
        public static string IPC { get; set; }
        public static string Origem { get; set; }
        public static string CamposContabeis { get; set; }

        // Parametros para a proxima pesquisa
        public static string PesquisaNome { get; set; }
        public static string PesquisaTela { get; set; }
        public static string PesquisaComando { get; set; }
        public static string PesquisaColuna1 { get; set; }
        public static string PesquisaColuna2 { get; set; }
        public static string PesquisaColuna3 { get; set; }
        public static string PesquisaColuna4 { get; set; }

       public Comum()
        {
            Nome = "Premium";
            Data = DateTime.Now;
            Empresa = "001";
            RazaoSocial = "Premium S.A.";
            CodFilial = "01";
            FilialNome = "Matriz";
            LocalFaturamento = "01";
            CodOperador = "1313";
            OperadorNome = "Administrador";
            OperadorLiberacao = "T";
            OperadorGrupo = "131313";
            // The restriction codes, Tela and DLL start as a single space rather than an empty
            // string, so an empty-string check treats them as filled, while IPC, Origem and the
            // search fields start truly empty.
            CodFilialRestrita = " ";
            CodClienteRestrito = " ";
            CodOperadorRestrito = " ";
            CodFornecedorRestrito = " ";
            CodVendedorRestrito = " ";
            Tela = " ";
            DLL = " ";
            IPC = "";
            Origem = "";

            // Parametros para a proxima pesquisa
            PesquisaNome = "";
            PesquisaTela = "";
            PesquisaComando = "";
            PesquisaColuna1 = "";
            PesquisaColuna2 = "";
            PesquisaColuna3 = "";
            PesquisaColuna4 = "";

        }
      
    }
}
