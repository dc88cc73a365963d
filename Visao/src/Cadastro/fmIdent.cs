using System;
using System.Windows.Forms;
using Modelo.Cadastro;
using Persistencia.Cadastro;

namespace Visao.Cadastro
{
    /// <summary>
    /// Login dialog that FmCRM and FmProducao open before anything else. After ShowDialog the
    /// caller reads GetValidacao and GetOperador; closing it without validating leaves
    /// GetValidacao false.
    /// </summary>
    public partial class fmIdent : Form
    {
        private bool validacao = false;
        private string operador = "";

        public fmIdent()
        {
            InitializeComponent();
        }

        public bool GetValidacao()
        {
            return validacao;
        }

        public string GetOperador()
        {
            return operador;
        }

        /// <summary>
        /// "" when the operator exists, the password is his and it has not expired; otherwise
        /// the message to show.
        /// </summary>
        public static string Validar(string codigo, string senha)
        {
            Operador local = new Operador();
            local.Codigo = codigo.Trim();
            string msg = OperadorDAL.Ler(local);
            if (!msg.Equals("")) return msg;
            if (!local.Senha.Equals(senha.Trim())) return "Senha inválida.";
            if (local.DataValidadeSenha.Date < DateTime.Today) return "Senha vencida em " + local.DataValidadeSenha.ToShortDateString() + ".";
            return "";
        }

        private void fmIdent_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                Close();
            }
        }

        private void cmOk_Click(object sender, EventArgs e)
        {
            string msg;
            try
            {
                msg = Validar(cmOperador.Text, cmSenha.Text);
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            if (!msg.Equals(""))
            {
                MessageBox.Show(msg, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cmSenha.Text = "";
                cmSenha.Focus();
                return;
            }
            validacao = true;
            operador = cmOperador.Text.Trim();
            Close();
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
