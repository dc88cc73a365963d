using System;
using System.Configuration;
using System.Windows.Forms;
using Modelo.Cadastro;

namespace TagX
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Parametro.Conexao = ConfigurationManager.ConnectionStrings["ERP"].ConnectionString;
            Comum.Conexao = Parametro.Conexao;
            // The session's and the registers' defaults (date, company, default codes) before the
            // login and ParametroDAL.Carga fill in theirs.
            new Comum();
            new Iniciante();
            Application.EnableVisualStyles();
            // As Windows does, an error that escapes a screen's handler shows its message and the
            // program goes on (Mono would end it).
            Application.ThreadException += (s, e) => MessageBox.Show(e.Exception.Message, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Form principal = args.Length > 0 && args[0] == "producao" ? new FmProducao() : new FmCRM();
            // Sair at the login or a refused check closes the main form in its Load, which ends the
            // program on Windows; Mono's Application.Run then shows the disposed form and throws.
            try { Application.Run(principal); }
            catch (ObjectDisposedException) when (principal.IsDisposed) { }
        }
    }
}
