/*
 * Edits the date and details of the ChatAgenda handed to the constructor. Load copies its Data and
 * Detalhamento into the picker and text box. Editar runs Confirmar, which checks both fields with
 * ChatAgendaDAL's consistency methods, writes them into agenda and asks the DAL to alter the
 * record. An empty string from a DAL call means success, and any other text is shown to the user.
 * The Leave handlers give earlier feedback on each field through the error provider.
 */
using System;
using System.Windows.Forms;
using Modelo.Cadastro;
using Modelo.Chat;
using Persistencia.Chat;
using Persistencia.Cadastro;

namespace Visao.Chat
{
    public partial class FmChatAgendasMicro : Form
    {

        private ChatAgendaDAL dal = new ChatAgendaDAL();
        private ChatAgenda agenda = new ChatAgenda();
        private Permissao permissao = new Permissao();
        /// <summary>
        /// Marker appended to the consistency error message; Confirmar sets it to "#146".
        /// </summary>
        string Linha = "#000";

        public FmChatAgendasMicro(ChatAgenda local)
        {
            InitializeComponent();
            // Load reads from this object, so a null argument fails when the form loads.
            agenda = local;
        }
        private void fmChatAgendasMicro_Load(object sender, EventArgs e)
        {
            CmData.Value = agenda.Data;
            CmDetalhamento.Text = agenda.Detalhamento;
            cmEditar.Text = "Alterar";
        }

        private void fmChatAgendasMicro_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter acts like Tab; marking it handled stops the key from reaching the focused
            // control.
            if (e.KeyChar.CompareTo('\r') == 0)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo('\u001B') == 0)
            {
                this.Close();
            }
        }

        private void cmData_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmData, "");
            // The old error is cleared first, so a corrected value drops the icon; ConsistirData
            // reports valid input with an empty string.
            if (!ChatAgendaDAL.ConsistirData(CmData.Value.ToString()).Equals(""))
            {
                cmErro.SetError(CmData, "Data Inválida.");
            }
        }

        private void cmDetalhamento_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmDetalhamento, "");
            if (!ChatAgendaDAL.ConsistirDetalhamento(CmDetalhamento.Text).Equals(""))
            {
                cmErro.SetError(CmDetalhamento, "Detalhamento Inválido.");
            }
        }
        private void cmEditar_Click(object sender, EventArgs e)
        {
            Confirmar("ALTE");
        }
        private void Confirmar(string operacao)
        {
            try
            {
                string retorno = "";
                Linha = "#146";
                retorno = "";
                // Messages from both checks are joined, so one dialog reports every failed field.
                retorno = retorno + ChatAgendaDAL.ConsistirData(CmData.Value.ToString());
                retorno = retorno + ChatAgendaDAL.ConsistirDetalhamento(CmDetalhamento.Text);
                if (!retorno.Equals(""))
                {
                    MessageBox.Show("Consistência " + retorno + " " + Linha, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Fields are copied only after validation passes; if Alterar then fails, agenda
                // still holds the new values.
                agenda.Data = CmData.Value;
                agenda.Detalhamento = CmDetalhamento.Text;
                // Altero no banco de dados
                retorno = ChatAgendaDAL.Alterar(agenda);
                if (retorno.Equals(""))
                {
                    MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(retorno, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void cmSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
