/*
 * Edits chat tasks one at a time on a Windows Forms screen and lists them in a grid beside the
 * fields. Load fills the combo lists from fixed arrays and from the consultor and assunto tables,
 * reads the group's permissions and the operator's consultor, then fills the grid through
 * Mostragem. Leaving the number field looks the task up with ChatTarefaDAL.Ler, switches the
 * Editar button between "Incluir" and "Alterar", and fills the fields and the progress grid. The
 * Editar and Excluir buttons pass an operation code to Confirmar, which rechecks everything
 * through the ChatTarefaDAL checks, writes, and refreshes the list. Several task fields also run
 * the same DAL check when left and mark failures on the shared ErrorProvider.
 */
using System;
using Persistencia.Chat;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Modelo;

namespace Visao.Chat
{
    /// <summary>
    /// This screen creates, alters and deletes chat tasks. It lists them by consultor, chater and
    /// date, and shows each task's progress entries.
    /// </summary>
    public class FmChatTarefas : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button CmEditar;
        private System.Windows.Forms.Button CmExcluir;
        private System.Windows.Forms.Button CmSair;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ComboBox CmFuncoes;
        /// <summary>
        /// Holds the task key read by cmNumero_Leave and Confirmar. The field is limited to six
        /// characters and upper-cased, and Pesquisa and a grid click can write into it.
        /// </summary>
        private System.Windows.Forms.TextBox CmNumero;
        private System.Windows.Forms.ToolTip cmTip;
        /// <summary>
        /// Shared error marker. Each Leave handler first clears the mark on its own control and
        /// sets it again only when the DAL check returns text, so a corrected value loses its mark
        /// the next time the field is left.
        /// </summary>
        private System.Windows.Forms.ErrorProvider cmErro;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage cmTab;
        /// <summary>
        /// Task list filled by Mostragem. A click copies its first column into the number field.
        /// </summary>
        private System.Windows.Forms.DataGridView CmTabela;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox CmTipos;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox CmConsultores;
        private System.Windows.Forms.TextBox CmDetalhamento;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label cmDataNome;
        private System.Windows.Forms.DateTimePicker CmData;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox CmAssuntos;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox CmExecutores;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker CmDataPrevTermino;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox CmStatus;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox CmMotivos;
        private System.Windows.Forms.TextBox CmChaterNome;
        private System.Windows.Forms.TextBox CmCodigoChater;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button CmPesquisar;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// CmChaterSelecionado, CmDataSelecionada, CmConsultorSelecionado and CmProntos only feed
        /// the WHERE clause that Mostragem builds, and none of them touches the task being edited.
        /// </summary>
        private System.Windows.Forms.TextBox CmChaterSelecionado;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DateTimePicker CmDataSelecionada;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox CmConsultorSelecionado;
        /// <summary>
        /// Linha holds a stage marker that Confirmar shows in its messages.
        /// </summary>
        private Persistencia.Chat.ChatTarefaDAL dal = new Persistencia.Chat.ChatTarefaDAL();
        /// <summary>
        /// Starts at "#000". Confirmar sets it to "#107" before the number check and to "#146"
        /// before the field checks, and nothing resets it, so it keeps the last stage reached
        /// between operations.
        /// </summary>
        private string Linha = "#000";
        private System.Windows.Forms.CheckBox CmProntos;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGridView CmEvolucao;
        /// <summary>
        /// Every flag is compared with "S", so any other value counts as denied. The grid is filled
        /// at load only when Pesquisar is "S".
        /// </summary>
        private Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();
        /// <summary>
        /// Only the operator code is set on this object before LerOperador runs in Load, and its
        /// Codigo is then used as the starting consultor filter for the list.
        /// </summary>
        private Modelo.Chat.ChatConsultor consultor = new Modelo.Chat.ChatConsultor();
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Only builds the controls. The lists and the grid are filled later, in
        /// fmChatTarefas_Load.
        /// </summary>
        public FmChatTarefas()
        {
            //
            // Necessário para suporte ao Windows Forms Designer
            //
            InitializeComponent();
        }

        /// <summary>
        /// Runs once before the form first appears. The order matters: the combos must be bound
        /// before the operator's consultor is selected in the filter, and that selection must
        /// happen before Mostragem reads CmConsultorSelecionado.SelectedValue.
        /// </summary>
        private void fmChatTarefas_Load(object sender, EventArgs e)
        {
            // Parte I - Funcoes
            CmFuncoes.Items.Insert(0, "+ Funções");
            CmFuncoes.Items.Insert(1, "Pesquisar");
            CmFuncoes.Items.Insert(2, "Listar");
            // Selecting the placeholder raises SelectedIndexChanged, but
            // cmFuncoes_SelectedIndexChanged ignores any text other than "Pesquisar" and "Listar",
            // so no search window opens at start.
            CmFuncoes.SelectedItem = "+ Funções";

            // Permissions are read only when the operator's release is not "T". Otherwise the
            // permission object keeps the values it was constructed with.
            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
            {
                Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmChatTarefas", permissao);
            }

            // Parte I - Campos auxiliares

            var Tipos = new[] {
                new {nome="Técnico ", codigo="T" },
                new {nome="Comercial ", codigo="C" }
            };
            // Bound to anonymous objects. The combo shows nome, and SelectedValue is the
            // one-letter code that Confirmar stores and that Mostragem turns back into a name. The
            // trailing space in each name is display text only.
            CmTipos.DataSource = Tipos;
            CmTipos.DisplayMember = "nome";
            CmTipos.ValueMember = "codigo";

            var Status = new[] {
                new {nome="Aberto ", codigo="A" },
                new {nome="Fechado ", codigo="F" }
            };
            // Status codes are "A" and "F". Mostragem hides rows with "F" unless CmProntos is
            // checked.
            CmStatus.DataSource = Status;
            CmStatus.DisplayMember = "nome";
            CmStatus.ValueMember = "codigo";

            // ValueMember is the name itself, so the motive stored on the task is the displayed
            // text.
            var Motivos = new[] {
                new {nome="Aguardando Autorização"},
                new {nome="Autorizado"},
                new {nome="Não Autorizado"},
                new {nome="Em Execução"},
                new {nome="Em Validação"},
                new {nome="Aguardando Chater"},
                new {nome="Pronto"},
                new {nome="Em Negociação"},
                new {nome="Perdido"},
                new {nome="Fechado"}
            };
            CmMotivos.DataSource = Motivos;
            CmMotivos.DisplayMember = "nome";
            CmMotivos.ValueMember = "nome";

            DataSet dsConsultores = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select " +
                                                        "  ChatConsultores.Nome as Nome, " +
                                                        "  ChatConsultores.Codigo as Codigo " +
                                                        "  from ChatConsultores " +
                                                        "  order by ChatConsultores.Codigo ", dsConsultores);
            // The table is bound before the set is disposed, and the combo keeps reading it
            // afterwards.
            CmConsultores.DataSource = dsConsultores.Tables[0];
            CmConsultores.DisplayMember = "Nome";
            CmConsultores.ValueMember = "Codigo";
            dsConsultores.Dispose();

            DataSet dsConsultoresSelecionado = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select " +
                                                        "  ChatConsultores.Nome as Nome, " +
                                                        "  ChatConsultores.Codigo as Codigo " +
                                                        "  from ChatConsultores " +
                                                        "  union all " +
                                                        "  select top 1 " +
                                                        "  'Todos' as Nome, " +
                                                        "  'Todos' as Codigo " +
                                                        "  from ChatConsultores " +
                                                        "  order by 1 ", dsConsultoresSelecionado);

            CmConsultorSelecionado.DataSource = dsConsultoresSelecionado.Tables[0];
            CmConsultorSelecionado.DisplayMember = "Nome";
            CmConsultorSelecionado.ValueMember = "Codigo";
            dsConsultoresSelecionado.Dispose();

            // Executors come from the same table as CmConsultores but are bound to a separate
            // DataTable. This gives each combo its own binding position, so choosing an executor
            // does not move the consultor selection.
            DataSet dsExecutores = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select " +
                                                        "  ChatConsultores.Nome as Nome, " +
                                                        "  ChatConsultores.Codigo as Codigo " +
                                                        "  from ChatConsultores " +
                                                        "  order by ChatConsultores.Codigo ", dsExecutores);
            CmExecutores.DataSource = dsExecutores.Tables[0];
            CmExecutores.DisplayMember = "Nome";
            CmExecutores.ValueMember = "Codigo";
            dsExecutores.Dispose();

            // Assuntos are sorted by code. The value bound here is what Confirmar trims and checks
            // before saving.
            DataSet dsAssuntos = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select " +
                                                        "  ChatAssuntos.Nome as Nome, " +
                                                        "  ChatAssuntos.Codigo as Codigo " +
                                                        "  from ChatAssuntos " +
                                                        "  order by ChatAssuntos.Codigo ", dsAssuntos);
            CmAssuntos.DataSource = dsAssuntos.Tables[0];
            CmAssuntos.DisplayMember = "Nome";
            CmAssuntos.ValueMember = "Codigo";
            dsAssuntos.Dispose();

            // The number starts at 0.
            CmNumero.Text = 0.ToString();
            // The list filter starts one year before today.
            CmDataSelecionada.Value = System.DateTime.Now.AddYears(-1);
            // The operator's code links this screen to a consultor. The code selected in the
            // filter below is read from the same object after LerOperador returns.
            consultor.Operador.Codigo = Modelo.Cadastro.Comum.CodOperador;
            // LerOperador returns an empty string when the operator has a consultor. Any other
            // text closes the form before the lists are filtered.
            string Retornoconsultor = Persistencia.Chat.ChatConsultorDAL.LerOperador(consultor);
            if (! Retornoconsultor.Equals(""))
            {
                MessageBox.Show("Este operador não tem consultor referenciado.", "Erro",
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
            else
            {
                // The filter starts on the operator's own consultor, and the list is loaded only
                // if the group may search.
                CmConsultorSelecionado.SelectedValue = consultor.Codigo;
                CmChaterSelecionado.Text = "";

                if (permissao.Pesquisar.Equals("S"))
                    Mostragem();
            }
        }

        private void fmChatTarefas_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // KeyPreview is on, so the form sees keys first. Enter is consumed and turned into Tab
            // to move to the next field, and Esc closes the form.
            if (e.KeyChar.CompareTo((char)13) == 0)
            {
                // Marking the key handled keeps the focused control from receiving the Enter
                // character itself.
                e.Handled = true;
                // Tab moves focus to the next control, which also fires the Leave handler of the
                // field just left, so Enter runs that field's check too.
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)27) == 0)
            {
                // Esc closes the form from any field, without a confirmation and without saving.
                Close();
            }
        }

        private void fmChatTarefas_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // F11 or F12 anywhere opens the task search, and F1 does the same from the number
            // field.
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }
        /// <summary>
        /// Entering the number field clears its error and resets it to 0.
        /// </summary>
        private void cmCodigo_Enter(object sender, System.EventArgs e)
        {
            cmErro.SetError(CmNumero, "");
            // This reset runs on every entry into the field, so focusing it wipes any number
            // already there. For that reason cmTabela_Click focuses the field before writing into
            // it.
            CmNumero.Text = 0.ToString();
        }

        /// <summary>
        /// When the user leaves the number field, the screen decides between alteration and
        /// inclusion mode. The Editar button text set here is what cmEditar_Click reads to choose
        /// "INCL" or "ALTE".
        /// </summary>
        private void cmNumero_Leave(object sender, System.EventArgs e)
        {
            // This is a fresh task object for the lookup. Ler fills it only when the number is
            // found.
            Modelo.Chat.ChatTarefa tarefa = new Modelo.Chat.ChatTarefa();

            cmErro.SetError(CmNumero, "");

            // An invalid number moves focus to Sair instead of into the task fields.
            if (!ChatTarefaDAL.ConsistirNumero(CmNumero.Text).Equals(""))
            {
                cmErro.SetError(CmNumero, "Número Inválido.");
                CmSair.Focus();
            }
            else
            {
                // int.Parse runs only after ConsistirNumero has accepted the text.
                tarefa.Numero = int.Parse(CmNumero.Text);
                // The result picks the mode below. The inclusion branch does not clear the fields,
                // so values from the last task shown stay on screen as the starting point for a
                // new one.
                string erro = Persistencia.Chat.ChatTarefaDAL.Ler(tarefa);
                if (erro.Equals(""))
                {
                    // Alterar ou Excluir - Parte II

                    CmEditar.Text = "Alterar";
                    CmEditar.Enabled = false;
                    CmExcluir.Enabled = false;
                    // The date label reads "Evolução" for an existing task and "Abertura" for a
                    // new one.
                    cmDataNome.Text = "Data da Evolução";

                    // Both buttons start disabled and are enabled one by one per permission.
                    if (permissao.Alterar.Equals("S"))
                        CmEditar.Enabled = true;
                    if (permissao.Excluir.Equals("S"))
                        CmExcluir.Enabled = true;

                    // The fields are filled only if the group has at least one permission.
                    // Otherwise they keep whatever they held before.
                    if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S") ||
                        permissao.Exibir.Equals("S"))
                    {
                        // The combos are set by SelectedValue, so the stored codes must match the
                        // codes bound in Load and, for Motivo, the list left by the last
                        // cmTipos_Leave.
                        CmTipos.SelectedValue = tarefa.Tipo;
                        CmData.Value = tarefa.Data;
                        CmDataPrevTermino.Value = tarefa.DataPrevTermino;
                        CmCodigoChater.Text = tarefa.Chater.Codigo;
                        CmChaterNome.Text = tarefa.Chater.Nome;
                        CmConsultores.SelectedValue = tarefa.Consultor.Codigo;
                        CmExecutores.SelectedValue = tarefa.Executor.Codigo;
                        CmAssuntos.SelectedValue = tarefa.Assunto.Codigo;
                        CmStatus.SelectedValue = tarefa.Status;
                        CmMotivos.SelectedValue = tarefa.Motivo;
                        CmDetalhamento.Text = tarefa.Detalhamento;
                        // The progress grid is refreshed only on this path. After a number that is
                        // not found, it still shows the entries of the last task loaded.
                        MostrarEvolucao(tarefa.Numero);
                    }
                }
                else
                {
                    // Incluir - Parte II

                    CmEditar.Text = "Incluir";
                    CmEditar.Enabled = false;
                    CmExcluir.Enabled = false;
                    // A new task gets the opening date label. CmData is not reset here, so the
                    // picker keeps whatever date it last held.
                    cmDataNome.Text = "Data da Abertura";

                    // In inclusion mode only Editar can be enabled, and Excluir stays off.
                    if (permissao.Incluir.Equals("S"))
                        CmEditar.Enabled = true;
                }
            }
        }

        /// <summary>
        /// F1 here opens the same task search as F11 or F12. Because KeyPreview is on, the form's
        /// KeyDown handler sees the key first.
        /// </summary>
        private void cmNumero_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {// Rotinas de Ajuda
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

        private void cmTipos_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(CmTipos, "");
            if (! ChatTarefaDAL.ConsistirTipo(CmTipos.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(CmTipos, "Tipo Inválido.");
            }
            else
            {
                // Tipo "T" limits the motive list to the technical motives, and any other type
                // limits it to the commercial ones. Replacing the DataSource resets the selected
                // motive. At load the list holds all ten motives, so a task loaded before this
                // runs can show any of them.
                if (CmTipos.SelectedValue.ToString().Equals("T"))
                {
                    // These are the seven technical motives. Replacing the source moves the
                    // selection to the first item, so a commercial motive chosen earlier is
                    // dropped.
                    var Motivos = new[] {
                        new {nome="Aguardando Autorização"},
                        new {nome="Autorizado"},
                        new {nome="Não Autorizado"},
                        new {nome="Em Execução"},
                        new {nome="Em Validação"},
                        new {nome="Aguardando Chater"},
                        new {nome="Pronto"}
                    };
                    CmMotivos.DataSource = Motivos;
                    CmMotivos.DisplayMember = "nome";
                    CmMotivos.ValueMember = "nome";
                }
                else
                {
                    // These are the three commercial motives. For example, a task that showed
                    // "Pronto" and is switched to Tipo "C" ends up with "Em Negociação", the first
                    // item here, until the user picks again.
                    var Motivos = new[] {
                        new {nome="Em Negociação"},
                        new {nome="Perdido"},
                        new {nome="Fechado"}
                    };
                    CmMotivos.DataSource = Motivos;
                    CmMotivos.DisplayMember = "nome";
                    CmMotivos.ValueMember = "nome";
                }
            }
        }

        private void cmData_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(CmData, "");
            // The check reads the picker text, which is the short date of the current culture, so
            // only the date part is checked here. Confirmar checks Value.ToString() instead.
            if (!ChatTarefaDAL.ConsistirData(CmData.Text).Equals(""))
            {
                cmErro.SetError(CmData, "Data Inválida.");
            }
        }

        private void cmDataPrevTermino_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(CmDataPrevTermino, "");
            // This uses the general date check, while Confirmar uses ConsistirDataPrevTermino for
            // the same field.
            if (!ChatTarefaDAL.ConsistirData(CmDataPrevTermino.Text).Equals(""))
            {
                cmErro.SetError(CmDataPrevTermino, "Data prevista de término inválida.");
            }
        }

        private void CmCodigoChater_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {// Rotinas de Ajuda
            // F1 opens the chater search without a filter. A non-empty choice replaces the code,
            // and the name is filled in later by cmCodigoChater_Leave when the field is left.
            if (e.KeyValue.CompareTo((Int32)Keys.F1) == 0)
            {
                Persistencia.Chat.ChatChaterDAL apoio = new Persistencia.Chat.ChatChaterDAL();
                Visao.Cadastro.FmPesquisa tela_pesquisa = new Visao.Cadastro.FmPesquisa(ChatChaterDAL.GetNome(), ChatChaterDAL.GetTelaPermissao(), ChatChaterDAL.GetQuery(),
                    apoio.GetLargura(), dal.GetAltura());
                tela_pesquisa.ShowDialog();
                if (!tela_pesquisa.GetRetorno().Equals(""))
                {
                    CmCodigoChater.Text = tela_pesquisa.GetRetorno();
                }
                tela_pesquisa.Dispose();
            }
        }

        private void cmCodigoChater_Leave(object sender, System.EventArgs e)
        {
            // An empty chater code skips the check here. Confirmar still checks it before saving.
            if (CmCodigoChater.Text.Equals(""))
                return;

            // The mark is cleared only after the empty-code return, so an empty field keeps any
            // earlier mark.
            cmErro.SetError(CmCodigoChater, "");
            // For an unknown code, the search screen opens filtered by the typed text. The code is
            // then checked again, and the name is read whatever the result.
            if (!ChatTarefaDAL.ConsistirChater(CmCodigoChater.Text).Equals(""))
            {
                Persistencia.Chat.ChatChaterDAL apoio = new Persistencia.Chat.ChatChaterDAL();
                Visao.Cadastro.FmPesquisa Tela_Pesquisa = new Visao.Cadastro.FmPesquisa(ChatChaterDAL.GetNome(), ChatChaterDAL.GetTelaPermissao(),
                    ChatChaterDAL.GetQuery(CmCodigoChater.Text), apoio.GetLargura(), apoio.GetAltura());
                Tela_Pesquisa.ShowDialog();
                if (!Tela_Pesquisa.GetRetorno().Equals(""))
                {
                    CmCodigoChater.Text = Tela_Pesquisa.GetRetorno();
                }
                Tela_Pesquisa.Dispose();
            }
            // The check runs again because the search may have replaced the code or been closed
            // with nothing chosen, which leaves the typed code.
            if (!ChatTarefaDAL.ConsistirChater(CmCodigoChater.Text).Equals(""))
            {
                cmErro.SetError(CmCodigoChater, "Chater Inválido.");
            }
            // le e joga o texto 
            Modelo.Chat.ChatChater chater = new Modelo.Chat.ChatChater();
            // The name is read even when the code failed the check, so for an unknown code
            // CmChaterNome shows whatever Ler leaves in Nome.
            chater.Codigo = CmCodigoChater.Text;
            Persistencia.Chat.ChatChaterDAL.Ler(chater);
            CmChaterNome.Text = chater.Nome;
        }

        private void cmConsultores_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(CmConsultores, "");
            // SelectedValue is the consultor code bound in Load. The same code is trimmed before
            // saving in Confirmar.
            if (!ChatTarefaDAL.ConsistirConsultor(CmConsultores.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(CmConsultores, "Consultor Inválido.");
            }
        }

        private void cmExecutores_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(CmExecutores, "");
            // This uses the same kind of code check as the consultor combo, against the executor
            // rule in the DAL.
            if (!ChatTarefaDAL.ConsistirExecutor(CmExecutores.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(CmExecutores, "Executor Inválido.");
            }
        }

        private void cmAssuntos_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(CmAssuntos, "");
            // The value is checked here untrimmed, while Confirmar trims it before both checking
            // and saving.
            if (!ChatTarefaDAL.ConsistirAssunto(CmAssuntos.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(CmAssuntos, "Assunto inválido.");
            }
        }

        private void cmMotivos_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(CmMotivos, "");
            // The motive is checked together with the type and the status, not alone.
            if (!ChatTarefaDAL.ConsistirMotivo(CmTipos.SelectedValue.ToString(), CmStatus.SelectedValue.ToString(),
                CmMotivos.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(CmMotivos, "Motivo inválido ou incoerente. ");
            }
        }

        private void cmDetalhamento_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(CmDetalhamento, "");
            // The text is passed as typed, with line breaks included, because the box is
            // multiline.
            if (!ChatTarefaDAL.ConsistirDetalhamento(CmDetalhamento.Text).Equals(""))
            {
                cmErro.SetError(CmDetalhamento, "Detalhamento Inválido.");
            }
        }

        private void CmChaterSelecionado_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Rotinas de Ajuda
            if (e.KeyValue.CompareTo((Int32)Keys.F1) == 0)
            {
                Persistencia.Chat.ChatChaterDAL apoio = new Persistencia.Chat.ChatChaterDAL();
                Visao.Cadastro.FmPesquisa Tela_Pesquisa = new Visao.Cadastro.FmPesquisa(ChatChaterDAL.GetNome(), ChatChaterDAL.GetTelaPermissao(), ChatChaterDAL.GetQuery(),
                    apoio.GetLargura(), dal.GetAltura());
                Tela_Pesquisa.ShowDialog();
                if (!Tela_Pesquisa.GetRetorno().Equals(""))
                {
                    CmChaterSelecionado.Text = Tela_Pesquisa.GetRetorno();
                }
                Tela_Pesquisa.Dispose();
            }
        }

        /// <summary>
        /// This field only filters the list. An empty value means no chater filter in Mostragem.
        /// </summary>
        private void CmChaterSelecionado_Leave(object sender, System.EventArgs e)
        {
            if (CmChaterSelecionado.Text.Equals(""))
            {
                return;
            }
            // For an unknown code, the search opens filtered by the typed text. If nothing is
            // chosen the code stays, and when it is not a chater code the ChatChaters join in
            // Mostragem returns no rows.
            if (!ChatTarefaDAL.ConsistirChater(CmChaterSelecionado.Text).Equals(""))
            {
                Persistencia.Chat.ChatChaterDAL apoio = new Persistencia.Chat.ChatChaterDAL();
                Visao.Cadastro.FmPesquisa Tela_Pesquisa = new Visao.Cadastro.FmPesquisa(ChatChaterDAL.GetNome(), ChatChaterDAL.GetTelaPermissao(),
                    ChatChaterDAL.GetQuery(CmChaterSelecionado.Text), apoio.GetLargura(), apoio.GetAltura());
                Tela_Pesquisa.ShowDialog();
                if (!Tela_Pesquisa.GetRetorno().Equals(""))
                {
                    CmChaterSelecionado.Text = Tela_Pesquisa.GetRetorno();
                }
                Tela_Pesquisa.Dispose();
            }
        }

        private void CmPesquisar_Click(object sender, System.EventArgs e)
        {
            // Filter changes take effect only when Mostragem runs: from this button, at load, or
            // after Confirmar finishes.
            Mostragem();
        }

        private void cmEditar_Click(object sender, System.EventArgs e)
        {// Parte III - Ultima pagina
            // Any other text, including the initial "Editar" shown before a number has been left,
            // runs an alteration.
            if (CmEditar.Text.Equals("Incluir"))
            {
                Confirmar("INCL");
            }
            else
            {
                Confirmar("ALTE");
            }
        }

        private void cmExcluir_Click(object sender, System.EventArgs e)
        {// Parte III - Ultima pagina
            // Confirmar checks again that the task exists, so nothing here depends on the button
            // being enabled only for found tasks.
            Confirmar("EXCL");
        }

        /// <summary>
        /// The steps run in a fixed order. First the number is checked, then the record's existence
        /// is checked against the operation, and deletion returns before the field checks, so a
        /// deletion does not need valid fields. The field errors are joined into one string so all
        /// of them show in a single message.
        /// </summary>
        private void Confirmar(string operacao)
        {
            // An exception from a DAL call, from parsing, or from calling ToString on a null
            // SelectedValue is shown as its own message and ends the operation. Linha is not added
            // to that message.
            try
            {
                string Erro = "";
                Linha = "#107";
                // Each check returns text, and an empty string means the value passed. Here only
                // the number decides whether to go on.
                Erro += ChatTarefaDAL.ConsistirNumero(CmNumero.Text);
                if (!Erro.Equals(""))
                {
                    MessageBox.Show("Número inválido.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmNumero.Focus();
                    return;
                }
                Modelo.Chat.ChatTarefa tarefa = new Modelo.Chat.ChatTarefa();
                tarefa.Numero = int.Parse(CmNumero.Text);
                Erro = Persistencia.Chat.ChatTarefaDAL.Ler(tarefa);
                // Ler returns an empty string when the task exists. So inclusion needs that call
                // to fail, while alteration and deletion need it to succeed.
                if (Erro.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmNumero.Focus();
                    return;
                }
                if (!Erro.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmNumero.Focus();
                    return;
                }
                if (!Erro.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmNumero.Focus();
                    return;
                }
                // Deletion asks for confirmation first. The list is refreshed and focus returns to
                // the number whether or not the user confirms.
                if (operacao.Equals("EXCL"))
                {
                    DialogResult Resposta;
                    Resposta = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Resposta == DialogResult.Yes)
                    {
                        Erro = ChatTarefaDAL.Excluir(tarefa);
                        if (Erro.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(Erro, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    Mostragem();
                    CmNumero.Focus();
                    return;
                }
                // Linha marks the stage reached and is appended to the consistency message.
                Linha = "#146";                                                 // Verificar Consistencia Alteracao
                // Erro is reset because it still holds the text returned by Ler, which is
                // non-empty on an inclusion.
                Erro = "";
                Erro += ChatTarefaDAL.ConsistirNumero(CmNumero.Text);
                Erro += ChatTarefaDAL.ConsistirTipo(CmTipos.SelectedValue.ToString());
                // The date checks read Value.ToString(), which includes the time, while the values
                // saved below are parsed from the short date text.
                Erro += ChatTarefaDAL.ConsistirData(CmData.Value.ToString());
                Erro += ChatTarefaDAL.ConsistirDataPrevTermino(CmDataPrevTermino.Value.ToString());             
                Erro += ChatTarefaDAL.ConsistirChater(CmCodigoChater.Text);
                Erro += ChatTarefaDAL.ConsistirConsultor(CmConsultores.SelectedValue.ToString());
                Erro += ChatTarefaDAL.ConsistirExecutor(CmExecutores.SelectedValue.ToString());
                Erro += ChatTarefaDAL.ConsistirAssunto(CmAssuntos.SelectedValue.ToString().Trim());         
                Erro += ChatTarefaDAL.ConsistirDetalhamento(CmDetalhamento.Text);                           
                Erro += ChatTarefaDAL.ConsistirStatus(CmStatus.SelectedValue.ToString());                    
                Erro += ChatTarefaDAL.ConsistirMotivo(CmTipos.SelectedValue.ToString(), CmStatus.SelectedValue.ToString(),
                    CmMotivos.SelectedValue.ToString());
                if (!Erro.Equals(""))
                {
                    // The message is "Consistência ", then the joined error texts, a space and the
                    // stage marker, which is "#146" at this point.
                    MessageBox.Show("Consistência "+Erro+" "+Linha, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // For an alteration, tarefa still holds what Ler read, and every field assigned
                // below is overwritten from the screen.
                tarefa.Numero = int.Parse(CmNumero.Text);
                tarefa.Tipo = CmTipos.SelectedValue.ToString().Trim();
                // The dates are parsed back from the picker text in the current culture.
                tarefa.Data = System.DateTime.Parse(CmData.Text);                                    
                tarefa.DataPrevTermino = System.DateTime.Parse(CmDataPrevTermino.Text);              
                // The chater code is saved as typed, upper-cased by the field but not trimmed,
                // unlike the combo codes below.
                tarefa.Chater.Codigo = CmCodigoChater.Text;
                tarefa.Consultor.Codigo = CmConsultores.SelectedValue.ToString().Trim();                
                tarefa.Executor.Codigo = CmExecutores.SelectedValue.ToString().Trim();                  
                tarefa.Assunto.Codigo = CmAssuntos.SelectedValue.ToString().Trim();                     
                tarefa.Status = CmStatus.SelectedValue.ToString().Trim();                           
                tarefa.Motivo = CmMotivos.SelectedValue.ToString().Trim();
                tarefa.Detalhamento = CmDetalhamento.Text;
                // Only INCL and ALTE reach this point, because EXCL returned earlier, so exactly
                // one of these two blocks runs.
                if (operacao.Equals("INCL"))
                {
                    Erro = ChatTarefaDAL.Incluir(tarefa);
                    if (Erro.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(Erro, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    Erro = ChatTarefaDAL.Alterar(tarefa);
                    if (Erro.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(Erro, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // The list is refreshed after inclusion or alteration, even when the DAL returned
                // an error.
                Mostragem();
                CmNumero.Focus();
            }
            catch (Exception erro)
            {
                // Focus is not moved after an exception, so the user stays in the control that was
                // active.
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmSair_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void cmTabela_Click(object sender, System.EventArgs e)
        {
            // Column 0 of the grid is Número, because it comes first in the Mostragem query.
            // Reordering that query's columns changes what is copied here.
            if (CmTabela.CurrentRow == null)
                return;
            // Focus comes before the text. Focusing fires cmCodigo_Enter, which resets the field
            // to 0, so writing the number first would lose it. The task is then loaded when the
            // user leaves the field.
            CmNumero.Focus();
            CmNumero.Text = CmTabela.CurrentRow.Cells[0].Value.ToString();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only "Pesquisar" and "Listar" open the search, and item 0 is a placeholder.
            // SelectedIndexChanged fires only on a change, so picking the same item again does
            // nothing.
            string funcao = CmFuncoes.Text;
            if ((funcao.Equals("Pesquisar"))
                || (funcao.Equals("Listar")))
            {
                Pesquisa();
            }
        }
        /// <summary>
        /// Builds a single SQL query from the four filter controls, runs it through
        /// PesquisaDAL.Pesquisar and binds the result to CmTabela. It is called at load, by the
        /// Pesquisar button, and by Confirmar after each write or deletion attempt.
        /// </summary>
        private void Mostragem()
        {
            DataSet ds = new DataSet();

            ds.Clear();

            string Comando = "";
            string DePesquisa = "";
            // With no chater typed, the range runs from the empty string to "zzz", which stands
            // for no chater filter. With a chater typed, both bounds hold the same code, so the
            // range becomes an exact match.
            string AtePesquisa = "zzz";

            if (! CmChaterSelecionado.Text.Equals(""))
            {
                // Single quotes are doubled so the typed code stays inside the SQL string literal.
                DePesquisa = CmChaterSelecionado.Text.Trim().Replace("'", "''");
                AtePesquisa = CmChaterSelecionado.Text.Trim().Replace("'", "''");
            }
            // The filter date goes through its text form and back, and the range starts at that
            // moment, time of day included.
            System.DateTime Date = System.DateTime.Parse(CmDataSelecionada.Value.ToString());
            System.DateTime VigenciaFinal = Date.AddYears(6);

            string CodConsultor = CmConsultorSelecionado.SelectedValue.ToString().Replace("'", "''");

            Comando += " select ";
            Comando += "   ChatTarefas.Numero as Número,";
            // Tipo codes are shown as names. Codes not listed here are shown as stored.
            Comando += "   case";
            Comando += "    when ChatTarefas.Tipo = 'T' then 'Técnico' ";
            Comando += "    when ChatTarefas.Tipo = 'C' then 'Comercial' ";
            Comando += "    when ChatTarefas.Tipo = 'A' then 'Administrativo' ";
            Comando += "    else ChatTarefas.Tipo ";
            Comando += "   end as Tipo, ";
            Comando += "   ChatTarefas.Data, ";
            // The chater code is right-trimmed before the name is joined to it.
            Comando += "   Rtrim(ChatTarefas.Chater) + ' ' +  ChatChaters.Nome as Chater,";
            Comando += "   Rtrim(ChatConsultores.Nome) as Consultor,";
            Comando += "   ChatTarefas.Detalhamento as Detalhamento, ";
            Comando += "   ChatAssuntos.Nome as Assunto ";
            // These are inner joins. A task whose chater, consultor or assunto has no matching row
            // is left out of the list.
            Comando += " from ChatTarefas, ChatChaters, ChatAssuntos, ChatConsultores ";
            Comando += " where ChatChaters.Codigo = ChatTarefas.Chater ";
            Comando += "   and ChatConsultores.Codigo = ChatTarefas.Consultor ";
            Comando += "   and ChatTarefas.Chater between '" + DePesquisa + "' and '" + AtePesquisa + "' ";
            // The date filter runs from the chosen date to six years after it. For example,
            // 10/03/2023 gives the range 10/03/2023 to 10/03/2029. Both ends are sent in the ISO
            // 8601 form (yyyy-MM-ddTHH:mm:ss), which the database reads the same under any
            // culture or date format.
            Comando += "   and ChatTarefas.Data between '" + Date.ToString("s") + "' and  '" + VigenciaFinal.ToString("s") + "' "; 
            Comando += "   and ChatAssuntos.Codigo = ChatTarefas.Assunto ";
            if (! CodConsultor.Equals("Todos"))
            {
                // A task matches when the chosen consultor is either its consultor or its
                // executor, so the list also shows tasks opened by others and assigned to that
                // consultor.
                Comando += "   and (ChatTarefas.Consultor = '" + CodConsultor + "' or ChatTarefas.Executor = '"+ CodConsultor +"') ";
            }
            // Unless "Mostrar Finalizados" is checked, tasks with status 'F' (Fechado) are hidden.
            if (!CmProntos.Checked)
            {
                // With the box unchecked, only status "F" is removed, so "A" and any other stored
                // status stay in the list.
                Comando += " and ChatTarefas.Status <> 'F' ";
            }

            Persistencia.Cadastro.PesquisaDAL.Pesquisar(Comando, ds);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            CmTabela.DataSource = null;
            CmTabela.DataSource = ds;
            // The grid binds to the table named "Pesquisa" in the set, so that name must match the
            // table PesquisaDAL.Pesquisar fills.
            CmTabela.DataMember = "Pesquisa";
            ds.Dispose();
        }
        /// <summary>
        /// This lists the progress entries of one task, ordered by date (column 2). Entries whose
        /// executor has no consultor row are left out by the join.
        /// </summary>
        private void MostrarEvolucao(decimal tarefa)
        {
            DataSet ds = new DataSet();

            string Comando = "";
            Comando += " select  ";
            Comando += " ChatConsultores.Nome as Executor, ";
            Comando += " ChatTarefasDinamica.Data as Data, ";
            Comando += " ChatTarefasDinamica.Detalhamento as Detalhes ";
            Comando += " from ChatTarefasDinamica, ChatConsultores ";
            // The task number goes straight into the SQL without quotes. It comes from the int
            // read by Ler in cmNumero_Leave, converted to decimal.
            Comando += " where ChatTarefasDinamica.Tarefa = " + tarefa.ToString() + " ";
            Comando += "   and ChatConsultores.Codigo = ChatTarefasDinamica.Executor ";
            Comando += "   order by 2 ";

            Persistencia.Cadastro.PesquisaDAL.Pesquisar(Comando, ds);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            CmEvolucao.DataSource = null;
            // The grid reads the "Pesquisa" table from the set, the same table name Mostragem
            // binds.
            CmEvolucao.DataSource = ds;
            CmEvolucao.DataMember = "Pesquisa";
            ds.Dispose();
        }
        /// <summary>
        /// An empty return means the search was closed without a choice, and the number is kept.
        /// </summary>
        private void Pesquisa()
        {
            // The instance dal supplies only the window width and height. The name, permission
            // screen and query come from static members of ChatTarefaDAL.
            Visao.Cadastro.FmPesquisa Tela_Pesquisa = new Visao.Cadastro.FmPesquisa(ChatTarefaDAL.GetNome(), ChatTarefaDAL.GetTelaPermissao(), ChatTarefaDAL.GetQuery(), dal.GetLargura(),
                dal.GetAltura());
            // ShowDialog blocks until the search window closes, so GetRetorno is read only after
            // the user has chosen or cancelled.
            Tela_Pesquisa.ShowDialog();
            if (!Tela_Pesquisa.GetRetorno().Equals(""))
            {
                CmNumero.Text = Tela_Pesquisa.GetRetorno();
            }
            Tela_Pesquisa.Dispose();
        }
        /// <summary>
        /// Limpar os recursos que estão sendo utilizados.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container's components, such as the tooltip and the error provider, are released
            // only on an explicit Dispose call, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer do Windows Form
        /// <summary>
        /// Método necessário para suporte ao Designer - Não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.CmFuncoes = new System.Windows.Forms.ComboBox();
            this.CmNumero = new System.Windows.Forms.TextBox();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.CmCodigoChater = new System.Windows.Forms.TextBox();
            this.CmChaterSelecionado = new System.Windows.Forms.TextBox();
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.cmTab = new System.Windows.Forms.TabPage();
            this.CmChaterNome = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.CmMotivos = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.CmStatus = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.CmDataPrevTermino = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.CmExecutores = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.CmAssuntos = new System.Windows.Forms.ComboBox();
            this.cmDataNome = new System.Windows.Forms.Label();
            this.CmData = new System.Windows.Forms.DateTimePicker();
            this.CmDetalhamento = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.CmConsultores = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.CmTipos = new System.Windows.Forms.ComboBox();
            this.CmTabela = new System.Windows.Forms.DataGridView();
            this.CmSair = new System.Windows.Forms.Button();
            this.CmExcluir = new System.Windows.Forms.Button();
            this.CmEditar = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.CmConsultorSelecionado = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.CmDataSelecionada = new System.Windows.Forms.DateTimePicker();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.CmPesquisar = new System.Windows.Forms.Button();
            this.CmProntos = new System.Windows.Forms.CheckBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.CmEvolucao = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.cmTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CmTabela)).BeginInit();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CmEvolucao)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 21);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Número";
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Código";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Nome";
            // 
            // CmFuncoes
            // 
            this.CmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmFuncoes.FormattingEnabled = true;
            this.CmFuncoes.Location = new System.Drawing.Point(244, 18);
            this.CmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmFuncoes.Name = "CmFuncoes";
            this.CmFuncoes.Size = new System.Drawing.Size(271, 23);
            this.CmFuncoes.TabIndex = 2;
            this.CmFuncoes.TabStop = false;
            this.CmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // CmNumero
            // 
            this.CmNumero.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmNumero.Location = new System.Drawing.Point(89, 21);
            this.CmNumero.MaxLength = 6;
            this.CmNumero.Name = "CmNumero";
            this.CmNumero.Size = new System.Drawing.Size(44, 20);
            this.CmNumero.TabIndex = 1;
            this.CmNumero.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.cmTip.SetToolTip(this.CmNumero, "Entre com o código ou branco para inclusão.");
            this.CmNumero.Enter += new System.EventHandler(this.cmCodigo_Enter);
            this.CmNumero.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmNumero_KeyDown);
            this.CmNumero.Leave += new System.EventHandler(this.cmNumero_Leave);
            // 
            // cmTip
            // 
            this.cmTip.IsBalloon = true;
            this.cmTip.ShowAlways = true;
            // 
            // CmCodigoChater
            // 
            this.CmCodigoChater.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmCodigoChater.Location = new System.Drawing.Point(125, 96);
            this.CmCodigoChater.MaxLength = 20;
            this.CmCodigoChater.Name = "CmCodigoChater";
            this.CmCodigoChater.Size = new System.Drawing.Size(106, 20);
            this.CmCodigoChater.TabIndex = 7;
            this.cmTip.SetToolTip(this.CmCodigoChater, "Entre com o código do chater.");
            this.CmCodigoChater.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CmCodigoChater_KeyDown);
            this.CmCodigoChater.Leave += new System.EventHandler(this.cmCodigoChater_Leave);
            // 
            // CmChaterSelecionado
            // 
            this.CmChaterSelecionado.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmChaterSelecionado.Location = new System.Drawing.Point(881, 438);
            this.CmChaterSelecionado.MaxLength = 20;
            this.CmChaterSelecionado.Name = "CmChaterSelecionado";
            this.CmChaterSelecionado.Size = new System.Drawing.Size(116, 20);
            this.CmChaterSelecionado.TabIndex = 16;
            this.CmChaterSelecionado.TabStop = false;
            this.cmTip.SetToolTip(this.CmChaterSelecionado, "Entre com o código do chater.");
            this.CmChaterSelecionado.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CmChaterSelecionado_KeyDown);
            this.CmChaterSelecionado.Leave += new System.EventHandler(this.CmChaterSelecionado_Leave);
            // 
            // cmErro
            // 
            this.cmErro.ContainerControl = this;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.cmTab);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(10, 50);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(527, 382);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.CmChaterNome);
            this.cmTab.Controls.Add(this.CmCodigoChater);
            this.cmTab.Controls.Add(this.label22);
            this.cmTab.Controls.Add(this.label7);
            this.cmTab.Controls.Add(this.CmMotivos);
            this.cmTab.Controls.Add(this.label9);
            this.cmTab.Controls.Add(this.CmStatus);
            this.cmTab.Controls.Add(this.label6);
            this.cmTab.Controls.Add(this.CmDataPrevTermino);
            this.cmTab.Controls.Add(this.label4);
            this.cmTab.Controls.Add(this.CmExecutores);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Controls.Add(this.CmAssuntos);
            this.cmTab.Controls.Add(this.cmDataNome);
            this.cmTab.Controls.Add(this.CmData);
            this.cmTab.Controls.Add(this.CmDetalhamento);
            this.cmTab.Controls.Add(this.label8);
            this.cmTab.Controls.Add(this.label3);
            this.cmTab.Controls.Add(this.CmConsultores);
            this.cmTab.Controls.Add(this.label15);
            this.cmTab.Controls.Add(this.CmTipos);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(519, 354);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Tarefa";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // CmChaterNome
            // 
            this.CmChaterNome.Location = new System.Drawing.Point(237, 96);
            this.CmChaterNome.MaxLength = 100;
            this.CmChaterNome.Name = "CmChaterNome";
            this.CmChaterNome.ReadOnly = true;
            this.CmChaterNome.Size = new System.Drawing.Size(257, 20);
            this.CmChaterNome.TabIndex = 8;
            this.CmChaterNome.TabStop = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(9, 96);
            this.label22.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(79, 15);
            this.label22.TabIndex = 6;
            this.label22.Text = "Código do Chater";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(290, 171);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 15);
            this.label7.TabIndex = 15;
            this.label7.Text = "Motivo";
            // 
            // CmMotivos
            // 
            this.CmMotivos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmMotivos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmMotivos.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmMotivos.FormattingEnabled = true;
            this.CmMotivos.Location = new System.Drawing.Point(354, 171);
            this.CmMotivos.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmMotivos.Name = "CmMotivos";
            this.CmMotivos.Size = new System.Drawing.Size(140, 23);
            this.CmMotivos.TabIndex = 16;
            this.CmMotivos.Leave += new System.EventHandler(this.cmMotivos_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(9, 171);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(32, 15);
            this.label9.TabIndex = 13;
            this.label9.Text = "Status";
            // 
            // CmStatus
            // 
            this.CmStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmStatus.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmStatus.FormattingEnabled = true;
            this.CmStatus.Location = new System.Drawing.Point(125, 171);
            this.CmStatus.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmStatus.Name = "CmStatus";
            this.CmStatus.Size = new System.Drawing.Size(140, 23);
            this.CmStatus.TabIndex = 14;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(290, 60);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(112, 15);
            this.label6.TabIndex = 4;
            this.label6.Text = "Data Prevista de Término";
            // 
            // CmDataPrevTermino
            // 
            this.CmDataPrevTermino.CustomFormat = "dd/mm/yyyy";
            this.CmDataPrevTermino.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.CmDataPrevTermino.Location = new System.Drawing.Point(407, 60);
            this.CmDataPrevTermino.Name = "CmDataPrevTermino";
            this.CmDataPrevTermino.Size = new System.Drawing.Size(87, 20);
            this.CmDataPrevTermino.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(290, 132);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 15);
            this.label4.TabIndex = 11;
            this.label4.Text = "Executor";
            // 
            // CmExecutores
            // 
            this.CmExecutores.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmExecutores.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmExecutores.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmExecutores.FormattingEnabled = true;
            this.CmExecutores.Location = new System.Drawing.Point(354, 132);
            this.CmExecutores.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmExecutores.Name = "CmExecutores";
            this.CmExecutores.Size = new System.Drawing.Size(140, 23);
            this.CmExecutores.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(9, 210);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 15);
            this.label2.TabIndex = 17;
            this.label2.Text = "Assunto";
            // 
            // CmAssuntos
            // 
            this.CmAssuntos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmAssuntos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmAssuntos.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmAssuntos.FormattingEnabled = true;
            this.CmAssuntos.Location = new System.Drawing.Point(125, 210);
            this.CmAssuntos.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmAssuntos.Name = "CmAssuntos";
            this.CmAssuntos.Size = new System.Drawing.Size(140, 23);
            this.CmAssuntos.TabIndex = 18;
            this.CmAssuntos.Leave += new System.EventHandler(this.cmAssuntos_Leave);
            // 
            // cmDataNome
            // 
            this.cmDataNome.AutoSize = true;
            this.cmDataNome.Location = new System.Drawing.Point(9, 60);
            this.cmDataNome.Name = "cmDataNome";
            this.cmDataNome.Size = new System.Drawing.Size(75, 15);
            this.cmDataNome.TabIndex = 2;
            this.cmDataNome.Text = "Data de Abertura";
            // 
            // CmData
            // 
            this.CmData.CustomFormat = "dd/mm/yyyy";
            this.CmData.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.CmData.Location = new System.Drawing.Point(125, 60);
            this.CmData.Name = "CmData";
            this.CmData.Size = new System.Drawing.Size(87, 20);
            this.CmData.TabIndex = 3;
            this.CmData.Leave += new System.EventHandler(this.cmData_Leave);
            // 
            // CmDetalhamento
            // 
            this.CmDetalhamento.Location = new System.Drawing.Point(125, 249);
            this.CmDetalhamento.MaxLength = 4000;
            this.CmDetalhamento.Multiline = true;
            this.CmDetalhamento.Name = "CmDetalhamento";
            this.CmDetalhamento.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.CmDetalhamento.Size = new System.Drawing.Size(369, 95);
            this.CmDetalhamento.TabIndex = 20;
            this.CmDetalhamento.Leave += new System.EventHandler(this.cmDetalhamento_Leave);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(9, 249);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(42, 15);
            this.label8.TabIndex = 19;
            this.label8.Text = "Detalhes";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(9, 132);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 15);
            this.label3.TabIndex = 9;
            this.label3.Text = "Consultor";
            // 
            // CmConsultores
            // 
            this.CmConsultores.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmConsultores.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmConsultores.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmConsultores.FormattingEnabled = true;
            this.CmConsultores.Location = new System.Drawing.Point(125, 132);
            this.CmConsultores.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmConsultores.Name = "CmConsultores";
            this.CmConsultores.Size = new System.Drawing.Size(140, 23);
            this.CmConsultores.TabIndex = 10;
            this.CmConsultores.Leave += new System.EventHandler(this.cmConsultores_Leave);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(9, 21);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(25, 15);
            this.label15.TabIndex = 0;
            this.label15.Text = "Tipo";
            // 
            // CmTipos
            // 
            this.CmTipos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmTipos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmTipos.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmTipos.FormattingEnabled = true;
            this.CmTipos.Location = new System.Drawing.Point(125, 21);
            this.CmTipos.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmTipos.Name = "CmTipos";
            this.CmTipos.Size = new System.Drawing.Size(86, 23);
            this.CmTipos.TabIndex = 1;
            this.CmTipos.Leave += new System.EventHandler(this.cmTipos_Leave);
            // 
            // CmTabela
            // 
            this.CmTabela.AllowUserToAddRows = false;
            this.CmTabela.AllowUserToDeleteRows = false;
            this.CmTabela.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.CmTabela.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.CmTabela.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CmTabela.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.CmTabela.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.CmTabela.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CmTabela.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.CmTabela.Location = new System.Drawing.Point(543, 22);
            this.CmTabela.Name = "CmTabela";
            this.CmTabela.ReadOnly = true;
            this.CmTabela.RowHeadersVisible = false;
            this.CmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.CmTabela.Size = new System.Drawing.Size(607, 407);
            this.CmTabela.TabIndex = 7;
            this.CmTabela.TabStop = false;
            this.CmTabela.Click += new System.EventHandler(this.cmTabela_Click);
            // 
            // CmSair
            // 
            this.CmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.CmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmSair.Location = new System.Drawing.Point(295, 438);
            this.CmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmSair.Name = "CmSair";
            this.CmSair.Size = new System.Drawing.Size(67, 46);
            this.CmSair.TabIndex = 6;
            this.CmSair.Text = "Sair";
            this.CmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmSair.UseVisualStyleBackColor = true;
            this.CmSair.Click += new System.EventHandler(this.cmSair_Click);
            // 
            // CmExcluir
            // 
            this.CmExcluir.Image = global::Visao.Properties.Resources.Excluir;
            this.CmExcluir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmExcluir.Location = new System.Drawing.Point(227, 438);
            this.CmExcluir.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmExcluir.Name = "CmExcluir";
            this.CmExcluir.Size = new System.Drawing.Size(67, 46);
            this.CmExcluir.TabIndex = 5;
            this.CmExcluir.Text = "Excluir";
            this.CmExcluir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmExcluir.UseVisualStyleBackColor = true;
            this.CmExcluir.Click += new System.EventHandler(this.cmExcluir_Click);
            // 
            // CmEditar
            // 
            this.CmEditar.Image = global::Visao.Properties.Resources.Alterar;
            this.CmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmEditar.Location = new System.Drawing.Point(159, 438);
            this.CmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmEditar.Name = "CmEditar";
            this.CmEditar.Size = new System.Drawing.Size(67, 46);
            this.CmEditar.TabIndex = 4;
            this.CmEditar.Text = "Editar";
            this.CmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmEditar.UseVisualStyleBackColor = true;
            this.CmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(613, 438);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 15);
            this.label5.TabIndex = 11;
            this.label5.Text = "Consultor";
            // 
            // CmConsultorSelecionado
            // 
            this.CmConsultorSelecionado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmConsultorSelecionado.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmConsultorSelecionado.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmConsultorSelecionado.FormattingEnabled = true;
            this.CmConsultorSelecionado.Location = new System.Drawing.Point(665, 438);
            this.CmConsultorSelecionado.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmConsultorSelecionado.Name = "CmConsultorSelecionado";
            this.CmConsultorSelecionado.Size = new System.Drawing.Size(121, 23);
            this.CmConsultorSelecionado.TabIndex = 12;
            this.CmConsultorSelecionado.TabStop = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(613, 473);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(61, 15);
            this.label10.TabIndex = 13;
            this.label10.Text = "Posteriores a";
            // 
            // CmDataSelecionada
            // 
            this.CmDataSelecionada.CustomFormat = "dd/mm/yyyy";
            this.CmDataSelecionada.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.CmDataSelecionada.Location = new System.Drawing.Point(710, 468);
            this.CmDataSelecionada.Name = "CmDataSelecionada";
            this.CmDataSelecionada.Size = new System.Drawing.Size(76, 20);
            this.CmDataSelecionada.TabIndex = 14;
            this.CmDataSelecionada.TabStop = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(843, 438);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(34, 15);
            this.label11.TabIndex = 15;
            this.label11.Text = "Chater";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(551, 438);
            this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(62, 15);
            this.label12.TabIndex = 17;
            this.label12.Text = "Selecionar ...";
            // 
            // CmPesquisar
            // 
            this.CmPesquisar.Image = global::Visao.Properties.Resources.Pesquisar;
            this.CmPesquisar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmPesquisar.Location = new System.Drawing.Point(1029, 438);
            this.CmPesquisar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmPesquisar.Name = "CmPesquisar";
            this.CmPesquisar.Size = new System.Drawing.Size(104, 50);
            this.CmPesquisar.TabIndex = 18;
            this.CmPesquisar.TabStop = false;
            this.CmPesquisar.Text = "Pesquisar";
            this.CmPesquisar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmPesquisar.UseVisualStyleBackColor = true;
            this.CmPesquisar.Click += new System.EventHandler(this.CmPesquisar_Click);
            // 
            // CmProntos
            // 
            this.CmProntos.AutoSize = true;
            this.CmProntos.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmProntos.Location = new System.Drawing.Point(843, 469);
            this.CmProntos.Name = "CmProntos";
            this.CmProntos.Size = new System.Drawing.Size(154, 19);
            this.CmProntos.TabIndex = 27;
            this.CmProntos.TabStop = false;
            this.CmProntos.Text = "Mostrar Finalizados?              ";
            this.CmProntos.UseVisualStyleBackColor = true;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.CmEvolucao);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(519, 354);
            this.tabPage1.TabIndex = 1;
            this.tabPage1.Text = "Evolução";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // CmEvolucao
            // 
            this.CmEvolucao.AllowUserToAddRows = false;
            this.CmEvolucao.AllowUserToDeleteRows = false;
            this.CmEvolucao.AllowUserToOrderColumns = true;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.CmEvolucao.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.CmEvolucao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CmEvolucao.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.CmEvolucao.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.CmEvolucao.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CmEvolucao.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.CmEvolucao.Location = new System.Drawing.Point(0, 0);
            this.CmEvolucao.Name = "CmEvolucao";
            this.CmEvolucao.ReadOnly = true;
            this.CmEvolucao.RowHeadersVisible = false;
            this.CmEvolucao.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.CmEvolucao.Size = new System.Drawing.Size(519, 352);
            this.CmEvolucao.TabIndex = 8;
            this.CmEvolucao.TabStop = false;
            // 
            // FmChatTarefas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1154, 501);
            this.Controls.Add(this.CmProntos);
            this.Controls.Add(this.CmPesquisar);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.CmChaterSelecionado);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.CmDataSelecionada);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.CmConsultorSelecionado);
            this.Controls.Add(this.CmTabela);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.CmNumero);
            this.Controls.Add(this.CmFuncoes);
            this.Controls.Add(this.CmSair);
            this.Controls.Add(this.CmExcluir);
            this.Controls.Add(this.CmEditar);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "FmChatTarefas";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Chat - Tarefas                                                               [f" +
    "mChatTarefas]";
            this.Load += new System.EventHandler(this.fmChatTarefas_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmChatTarefas_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmChatTarefas_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CmTabela)).EndInit();
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CmEvolucao)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
