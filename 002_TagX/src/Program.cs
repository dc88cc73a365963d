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
            if (args.Length > 0 && args[0] == "producao")
                Application.Run(new FmProducao());
            else
                Application.Run(new FmCRM());
        }
    }
}
