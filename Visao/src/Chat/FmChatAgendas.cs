/*
 * Maintains call agendas for chaters and schedules them in batches. On the "Agenda" tab, a number
 * typed in CmNumero is looked up when the field is left. That lookup fills the fields and sets
 * cmEditar to "Incluir" or "Alterar", and the edit and delete buttons then go through Confirmar.
 * Confirmar re-reads the record, runs the ChatAgendaDAL Consistir* checks (each returns an empty
 * string on success), writes the record and refreshes the open-agenda list through Mostragem. On
 * the "Chamada" tab, cmBuscar turns the filters into one query and fills CmAgendas with chaters at
 * evenly spaced times; cmGravarAgenda validates the ticked rows and inserts them. The Load handler
 * must run first: it loads permissao, fills every combo and adds the grid columns whose indexes
 * the C* fields hold.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
//Modelos
using Modelo.Chat;
using Modelo.Cadastro;
//Persistencia
using Persistencia.Chat;




namespace Visao.Chat
{
    /// <summary>
    /// Schedules calls to chaters: the first tab edits one agenda by number, the "Chamada" tab
    /// builds and saves a timed batch from filtered chaters.
    /// </summary>
    public class FmChatAgendas : Form
    {
        /// <summary>
        /// The one instance is used only for the width and height handed to the search dialog;
        /// every other ChatAgendaDAL call here is static.
        /// </summary>
        private ChatAgendaDAL dal = new ChatAgendaDAL();
        /// <summary>
        /// Holds "S" or other values per action. It is filled in the Load handler, and its fields
        /// then decide which buttons are enabled and whether a found record is shown.
        /// </summary>
        Permissao permissao = new Permissao();
        /// <summary>
        /// Step marker shown with consistency errors, telling which stage of a routine failed.
        /// </summary>
        private string Linha = "#000";
        /// <summary>
        /// Column indexes into CmAgendas, reassigned in the load handler from Columns.Add.
        /// </summary>
        private int CConfirmacao = 0;
        private int CChater = 1;
        private int CChaterNome = 2;
        private int CData = 3;
        private int CConsultor = 4;
        private int CDetalhamento = 5;
        private Label label1;
        /// <summary>
        /// Its text is switched between "Incluir" and "Alterar" by cmNumero_Leave, and
        /// cmEditar_Click reads that text to choose the operation.
        /// </summary>
        private Button cmEditar;
        private Button cmExcluir;
        private Button cmSair;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ComboBox cmFuncoes;
        /// <summary>
        /// The agenda being edited. Its value is acted on only when the field is left, so any code
        /// that only sets its text loads nothing.
        /// </summary>
        private TextBox CmNumero;
        private ToolTip cmTip;
        private TextBox CmCodigoChater;
        /// <summary>
        /// Marks a field with a message next to it. Each check clears the mark first, so a
        /// corrected field loses its old error.
        /// </summary>
        private ErrorProvider cmErro;
        private TabControl tabControl1;
        private TabPage cmTab;
        private Label label15;
        private ComboBox CmStatus;
        private Label label3;
        private ComboBox CmConsultores;
        private TextBox CmDetalhamento;
        private Label label8;
        private TextBox CmMotivo;
        private Label label7;
        private TextBox CmDuracaoPrevista;
        private Label label10;
        private TextBox CmOrigem;
        private Label label9;
        private Label label28;
        private DateTimePicker CmData;
        /// <summary>
        /// Read-only list filled by Mostragem. A click copies the row's first cell, the agenda
        /// number, into CmNumero.
        /// </summary>
        private DataGridView CmTabela;
        private TabPage tabPage1;
        private Label label13;
        private ComboBox CmChamadaConsultores;
        private Label label12;
        private ComboBox CmChamadaAtividades;
        private Label label11;
        private ComboBox CmChamadaClasses;
        private Label label6;
        private DateTimePicker CmChamadaDataContato;
        private Label label4;
        private DateTimePicker CmChamadaDataPedido;
        private Label label2;
        private ComboBox CmChamadaTerritorios;
        /// <summary>
        /// Unbound grid whose columns are added in the Load handler. The user can edit its cells,
        /// so cmGravarAgenda validates them again before writing.
        /// </summary>
        private DataGridView CmAgendas;
        private Button cmGravarAgenda;
        private Button cmBuscar;
        private Label label16;
        /// <summary>
        /// Only the year, month and day of this picker are used when the first call time is built.
        /// </summary>
        private DateTimePicker CmChamadaDataMarcada;
        private Label label14;
        /// <summary>
        /// Consultant written into every proposed row. Its empty placeholder keeps each chater's
        /// own consultant.
        /// </summary>
        private ComboBox CmChamadaAgendados;
        private TextBox CmChamadaDuracao;
        private Label label17;
        /// <summary>
        /// Ticked, it lets chaters that already have an open agenda into the batch search.
        /// </summary>
        private CheckBox CmJaAgendado;
        private Label label19;
        private TextBox CmChamadaPotencialSup;
        private TextBox CmChamadaPotencialInf;
        private Label label18;
        private TextBox CmChamadaMaximo;
        private TextBox CmChamadaHoraInicial;
        private Label label21;
        private Label label20;
        private Label label22;
        /// <summary>
        /// Shows the chater's name after the code is checked, blank when the code is invalid, or
        /// "Não encontrado" when the code passes but the chater cannot be read.
        /// </summary>
        private Label cmNomeChater;
        /// <summary>
        /// Container for the tooltip and the error provider, so that Dispose releases them with the
        /// form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Only builds the controls. Data, permissions and grid columns are loaded in the Load
        /// handler.
        /// </summary>
        public FmChatAgendas()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Permissions are read before the list is filled, and the list is filled only with
        /// Pesquisar = "S". Reading permissions is skipped when OperadorLiberacao is "T".
        /// </summary>
        private void fmChatAgendas_Load(object sender, EventArgs e)
        {
            // Batch defaults: 5-minute spacing, 100 chaters at most, starting at hour 8. With
            // these values a full batch runs from 08:00 to 16:15.
            CmChamadaDuracao.Text = 5.ToString();
            // Default duration for a single agenda, independent of the batch spacing above.
            CmDuracaoPrevista.Text = 10.ToString();
            CmChamadaMaximo.Text = 100.ToString();
            CmChamadaHoraInicial.Text = 8.ToString();
            // Index 0 is a heading. Selecting it, as the assignment below does, raises
            // SelectedIndexChanged with text that matches neither branch, so nothing opens.
            cmFuncoes.Items.Insert(0, "+ Funções");
            cmFuncoes.Items.Insert(1, "Pesquisar");
            cmFuncoes.Items.Insert(2, "Listar");
            cmFuncoes.SelectedItem = "+ Funções";
            // When the read is skipped, permissao keeps the values its constructor gave it.
            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                Persistencia.Cadastro.PermissaoDAL.Ler(Comum.OperadorGrupo, ChatAgendaDAL.GetTelaPermissao(), permissao);
            }
            if (permissao.Pesquisar.Equals("S")) Mostragem();
            // Status codes: "A" open, "F" closed. The agenda list, the chater filter and the
            // open-agenda check all test for "A".
            var source = new[] { new { nome = "Aberta ", codigo = "A" }, new { nome = "Fechada ", codigo = "F" } };
            // The display names carry a trailing space and the codes do not. Confirmar still trims
            // the selected value before checking and saving it.
            CmStatus.DataSource = source;
            CmStatus.DisplayMember = "nome";
            CmStatus.ValueMember = "codigo";
            // The combo keeps the bound table, so the DataSet is disposed right after binding.
            // Every lookup below follows the same pattern.
            DataSet TABela = new DataSet();
            // The consultant list for a single agenda has no "all" row, so its value is always a
            // real code when the table has rows.
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select  ChatConsultores.Nome as Nome,  ChatConsultores.Codigo as Codigo  from ChatConsultores  order by ChatConsultores.Codigo ", TABela);
            CmConsultores.DataSource = TABela.Tables[0];
            CmConsultores.DisplayMember = "Nome";
            CmConsultores.ValueMember = "Codigo";
            TABela.Dispose();
            DataSet TABela2 = new DataSet();
            // The extra row has an empty code and means "all". Its leading space sorts it first
            // under "order by 1". It is taken from the same table with top 1, so an empty table
            // gives no placeholder either.
            string sql = " select ";
            sql += " ChatConsultores.Nome as Nome, ";
            sql += " ChatConsultores.Codigo as Codigo ";
            sql += " from ChatConsultores ";
            sql += " union all ";
            sql += " select top 1 ";
            sql += " ' ... Todos os Consultores', ";
            sql += " '' ";
            sql += " from ChatConsultores ";
            sql += " order by 1 ";
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(sql, TABela2);
            CmChamadaConsultores.DataSource = TABela2.Tables[0];
            CmChamadaConsultores.DisplayMember = "Nome";
            CmChamadaConsultores.ValueMember = "Codigo";
            TABela2.Dispose();
            DataSet TABela3 = new DataSet();
            // Same union pattern as the consultant filter. The rows come from ChatConsultores, but
            // they feed the combo that reassigns rows in the batch grid.
            sql = " select ";
            sql += " ChatConsultores.Nome as Nome, ";
            sql += " ChatConsultores.Codigo as Codigo ";
            sql += " from ChatConsultores ";
            sql += " union all ";
            sql += " select top 1 ";
            // Here the empty code means "keep each chater's own consultant" when the batch is
            // built.
            sql += " ' ... Consultor do Chater', ";
            sql += " '' ";
            sql += " from ChatConsultores ";
            sql += " order by 1 ";
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(sql, TABela3);
            CmChamadaAgendados.DataSource = TABela3.Tables[0];
            CmChamadaAgendados.DisplayMember = "Nome";
            CmChamadaAgendados.ValueMember = "Codigo";
            TABela3.Dispose();
            DataSet TABela7 = new DataSet();
            // Territory codes come from Regioes. They are compared with ChatChaters.Territorio in
            // the batch search.
            sql = " select ";
            sql += " Regioes.Nome as Nome, ";
            sql += " Regioes.Codigo as Codigo ";
            sql += " from Regioes ";
            sql += " union all ";
            sql += " select top 1 ";
            sql += " ' ... Todos os Territórios', ";
            sql += " '' ";
            sql += " from Regioes ";
            sql += " order by 1 ";
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(sql, TABela7);
            CmChamadaTerritorios.DataSource = TABela7.Tables[0];
            CmChamadaTerritorios.DisplayMember = "Nome";
            CmChamadaTerritorios.ValueMember = "Codigo";
            TABela7.Dispose();
            DataSet TABela4 = new DataSet();
            // Class filter. Its empty placeholder code leaves the class condition out of the
            // search.
            sql = " select ";
            sql += " ChatClasses.Nome as Nome, ";
            sql += " ChatClasses.Codigo as Codigo ";
            sql += " from ChatClasses ";
            sql += " union all ";
            sql += " select top 1 ";
            sql += " ' ... Todos as Classes', ";
            sql += " '' ";
            sql += " from ChatClasses ";
            sql += " order by 1 ";
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(sql, TABela4);
            CmChamadaClasses.DataSource = TABela4.Tables[0];
            CmChamadaClasses.DisplayMember = "Nome";
            CmChamadaClasses.ValueMember = "Codigo";
            TABela4.Dispose();
            DataSet TABela5 = new DataSet();
            // Activity filter, following the same empty-code convention.
            sql = " select ";
            sql += " ChatAtividades.Nome as Nome, ";
            sql += " ChatAtividades.Codigo as Codigo ";
            sql += " from ChatAtividades ";
            sql += " union all ";
            sql += " select top 1 ";
            sql += " ' ... Todos as Atividades', ";
            sql += " '' ";
            sql += " from ChatAtividades ";
            sql += " order by 1 ";
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(sql, TABela5);
            CmChamadaAtividades.DataSource = TABela5.Tables[0];
            CmChamadaAtividades.DisplayMember = "Nome";
            CmChamadaAtividades.ValueMember = "Codigo";
            TABela5.Dispose();
            // Checked cells hold "S" and unchecked ones "N". A cell never touched stays null, and
            // saving skips both null and "N".
            // Mono's grid, sizing its columns to all cells, fails when a column is added beside its
            // new-row line: the columns go in unsized, then the sizing comes back.
            CmAgendas.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            DataGridViewCheckBoxColumn colConfirmacao = new DataGridViewCheckBoxColumn();
            colConfirmacao.Name = "Agendar?";
            colConfirmacao.TrueValue = "S";
            colConfirmacao.FalseValue = "N";
            // Columns.Add returns the index, so the C* fields follow the order columns are added
            // here. The defaults above match that order.
            CConfirmacao = CmAgendas.Columns.Add(colConfirmacao);
            // The chater code column is read back by ConsistirChater and copied into
            // Agenda.Chater.Codigo when saving.
            DataGridViewTextBoxColumn colChater = new DataGridViewTextBoxColumn();
            colChater.Name = "Chater";
            CChater = CmAgendas.Columns.Add(colChater);
            DataGridViewTextBoxColumn colNomeChater = new DataGridViewTextBoxColumn();
            colNomeChater.Name = "Nome";
            colNomeChater.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            CChaterNome = CmAgendas.Columns.Add(colNomeChater);
            DataGridViewTextBoxColumn colData = new DataGridViewTextBoxColumn();
            // The cells are filled with text, not DateTime values. The grid applies a format
            // string only to formattable values, so the text is shown exactly as written.
            colData.DefaultCellStyle.Format = "dd/MM/yyyy HH:mm";
            colData.Name = "Data";
            colData.DataPropertyName = "Date";
            colData.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            CData = CmAgendas.Columns.Add(colData);
            DataGridViewTextBoxColumn colConsultor = new DataGridViewTextBoxColumn();
            colConsultor.Name = "Consultor";
            CConsultor = CmAgendas.Columns.Add(colConsultor);
            DataGridViewTextBoxColumn colDetalhamento = new DataGridViewTextBoxColumn();
            // The trailing spaces widen the header, and with AllCells sizing the column widens
            // with it.
            colDetalhamento.Name = "Detalhamento                                          .";
            CDetalhamento = CmAgendas.Columns.Add(colDetalhamento);
            // Sizing comes back only after every column exists, so the columns are measured once,
            // with their final headers.
            CmAgendas.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            // Same bounds the batch search falls back to when a potential field is invalid.
            CmChamadaPotencialInf.Text = 0.ToString();
            CmChamadaPotencialSup.Text = 99999.ToString();
        }
        private void fmChatAgendas_KeyPress(object sender, KeyPressEventArgs e)
        {
            // With KeyPreview on, the form sees keys first. Enter moves to the next control like
            // Tab, and Esc closes the form.
            if (e.KeyChar.CompareTo((char)13) == 0)
            {
                // Marking the key handled keeps the Enter character from being processed by the
                // focused control.
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)27) == 0)
            {
                // Closes at once; nothing typed in either tab is checked or saved first.
                Close();
            }
        }
        private void fmChatAgendas_KeyDown(object sender, KeyEventArgs e)
        {
            // F11 and F12 open the agenda search from anywhere on the form.
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }
        /// <summary>
        /// Entering the field resets it to 0 and clears its error mark.
        /// </summary>
        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            cmErro.SetError(CmNumero, "");
            CmNumero.Text = 0.ToString();
        }
        /// <summary>
        /// An empty return from Ler means the number exists. The button text set here, "Alterar" or
        /// "Incluir", is what cmEditar_Click dispatches on. Each button is enabled only when the
        /// matching permission is "S".
        /// </summary>
        private void cmNumero_Leave(object sender, EventArgs e)
        {
            ChatAgenda AGenda = new ChatAgenda();
            // The old mark is cleared before the check, so a number that is now valid shows no
            // error.
            cmErro.SetError(CmNumero, "");
            if (!ChatAgendaDAL.ConsistirNumero(CmNumero.Text).Equals(""))
            {
                cmErro.SetError(CmNumero, "Número Inválido.");
                // Focus moves to the exit button, not back into CmNumero. Re-entering CmNumero
                // would run cmCodigo_Enter and replace the typed value with 0.
                cmSair.Focus();
            }
            else
            {
                AGenda.Numero = int.Parse(CmNumero.Text);
                // Ler fills AGenda in place from the stored row. The fields below read from that
                // same object.
                string Retorno = ChatAgendaDAL.Ler(AGenda);
                if (Retorno.Equals(""))
                {
                    // Both buttons are disabled before permissions are applied. Otherwise state
                    // left from the previous number would survive, for example a delete button
                    // still enabled for a number that turns out to be new.
                    cmEditar.Text = "Alterar";
                    cmEditar.Enabled = false;
                    cmExcluir.Enabled = false;
                    if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                    if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;
                    // Fields are filled only for users holding at least one of these permissions.
                    // Others get the button state but not the record.
                    if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
                    {
                        // The form's fields are replaced only when the record is found and the
                        // user may see it.
                        CmData.Value = AGenda.Data;
                        CmDuracaoPrevista.Text = AGenda.DuracaoPrevista.ToString();
                        CmCodigoChater.Text = AGenda.Chater.Codigo;
                        CmConsultores.SelectedValue = AGenda.Consultor.Codigo;
                        CmDetalhamento.Text = AGenda.Detalhamento;
                        CmStatus.SelectedValue = AGenda.Status;
                        CmOrigem.Text = AGenda.Origem;
                        CmMotivo.Text = AGenda.Motivo;
                    }
                }
                else
                {
                    // Fields are not cleared here, so whatever was shown before is the starting
                    // content of the new agenda.
                    cmEditar.Text = "Incluir";
                    cmEditar.Enabled = false;
                    cmExcluir.Enabled = false;
                    // Delete stays disabled for a new number, so Confirmar("EXCL") is reached only
                    // for an existing one.
                    if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
                }
            }
        }
        private void cmNumero_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }
        private void cmData_Leave(object sender, EventArgs e)
        {
            // Leave checks only mark the field; they never keep focus in it. Confirmar runs the
            // same checks again before anything is written.
            cmErro.SetError(CmData, "");
            if (!ChatAgendaDAL.ConsistirData(CmData.Value.ToString()).Equals(""))
            {
                cmErro.SetError(CmData, "Data Inválida.");
            }
        }
        private void cmDuracaoPrevista_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmDuracaoPrevista, "");
            // A single agenda's duration and the batch spacing go through the same
            // ConsistirDuracaoPrevista rule.
            if (!ChatAgendaDAL.ConsistirDuracaoPrevista(CmDuracaoPrevista.Text).Equals(""))
            {
                cmErro.SetError(CmDuracaoPrevista, "Duração prevista inválida.");
            }
        }
        private void cmChamadaDuracao_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmChamadaDuracao, "");
            // The batch spacing is checked again in cmBuscar_Click and cmGravarAgenda_Click, since
            // this mark alone does not stop either button.
            if (!ChatAgendaDAL.ConsistirDuracaoPrevista(CmChamadaDuracao.Text).Equals(""))
            {
                cmErro.SetError(CmChamadaDuracao, "Duração prevista para agendamento inválida.");
            }
        }
        /// <summary>
        /// An invalid code opens the chater search filtered by what was typed. The code is checked
        /// again afterwards, so cancelling leaves the error mark and blanks the name.
        /// </summary>
        private void cmCodigoChater_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmCodigoChater, "");
            if (!ChatAgendaDAL.ConsistirChater(CmCodigoChater.Text).Equals(""))
            {
                Persistencia.Chat.ChatChaterDAL chatChaterDAL = new Persistencia.Chat.ChatChaterDAL();
                // The search query is built from the typed text, so the dialog opens on matching
                // chaters. An empty return from GetRetorno means the dialog was closed without a
                // choice.
                Visao.Cadastro.FmPesquisa PesquisaView = new Visao.Cadastro.FmPesquisa(ChatChaterDAL.GetNome(), ChatChaterDAL.GetTelaPermissao(), ChatChaterDAL.GetQuery(CmCodigoChater.Text), chatChaterDAL.GetLargura(), chatChaterDAL.GetAltura());
                PesquisaView.ShowDialog();
                if (!PesquisaView.GetRetorno().Equals(""))
                {
                    CmCodigoChater.Text = PesquisaView.GetRetorno();
                }
                PesquisaView.Dispose();
            }
            // This second check decides the final state. A code picked in the dialog clears the
            // error here, and a cancelled dialog leaves the invalid text and sets the mark.
            if (!ChatAgendaDAL.ConsistirChater(CmCodigoChater.Text).Equals(""))
            {
                cmErro.SetError(CmCodigoChater, "Chater Inválido.");
                cmNomeChater.Text = "";
            }
            else
            {
                ChatChater CHAter = new ChatChater();
                CHAter.Codigo = CmCodigoChater.Text;
                // Ler fills CHAter in place and returns an empty string when the chater is found.
                string Retorno = Persistencia.Chat.ChatChaterDAL.Ler(CHAter);
                if (Retorno.Equals(""))
                {
                    cmNomeChater.Text = CHAter.Nome;
                }
                else cmNomeChater.Text = "Não encontrado";
            }
        }
        private void cmCodigoChater_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 opens the unfiltered chater search. The chosen code is written to the field, and
            // its name appears only when the field is later left.
            if (e.KeyValue.CompareTo((int)Keys.F1) == 0)
            {
                Persistencia.Chat.ChatChaterDAL chatChaterDAL = new Persistencia.Chat.ChatChaterDAL();
                Visao.Cadastro.FmPesquisa PesquisaView = new Visao.Cadastro.FmPesquisa(ChatChaterDAL.GetNome(), ChatChaterDAL.GetTelaPermissao(), ChatChaterDAL.GetQuery(), chatChaterDAL.GetLargura(), dal.GetAltura());
                PesquisaView.ShowDialog();
                if (!PesquisaView.GetRetorno().Equals(""))
                {
                    CmCodigoChater.Text = PesquisaView.GetRetorno();
                }
                PesquisaView.Dispose();
            }
        }
        private void cmConsultores_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmConsultores, "");
            // The check receives the bound code, not the displayed name.
            if (!ChatAgendaDAL.ConsistirConsultor(CmConsultores.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(CmConsultores, "Consultor Inválido.");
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
        private void cmStatus_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmStatus, "");
            // Receives the status code, "A" or "F", not the name shown in the list.
            if (!ChatAgendaDAL.ConsistirStatus(CmStatus.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(CmStatus, "Status Inválido.");
            }
        }
        private void cmMotivo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmMotivo, "");
            if (!ChatAgendaDAL.ConsistirMotivo(CmMotivo.Text).Equals(""))
            {
                cmErro.SetError(CmMotivo, "Motivo inválido.");
            }
        }
        private void cmOrigem_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmOrigem, "");
            if (!ChatAgendaDAL.ConsistirOrigem(CmOrigem.Text).Equals(""))
            {
                cmErro.SetError(CmOrigem, "Origem inválida.");
            }
        }
        /// <summary>
        /// The button text was set by cmNumero_Leave from whether the number exists.
        /// </summary>
        private void cmEditar_Click(object sender, EventArgs e)
        {
            // Any other text, including the initial "Editar" shown before a number is looked up,
            // is sent as "ALTE". Confirmar then refuses it when the number does not exist.
            if (cmEditar.Text.Equals("Incluir"))
            {
                Confirmar("INCL");
            }
            else
            {
                Confirmar("ALTE");
            }
        }
        private void cmExcluir_Click(object sender, EventArgs e)
        {
            // The button is enabled only after cmNumero_Leave found the number and the user has
            // delete permission.
            Confirmar("EXCL");
        }
        /// <summary>
        /// Re-reads by number, so the add, alter or delete decision rests on what the database
        /// holds now. "INCL" needs the number absent; "ALTE" and "EXCL" need it present.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                string Retorno = "";
                // Linha is updated as the routine moves through its stages. Only the consistency
                // message below shows it.
                Linha = "#107";
                Retorno += ChatAgendaDAL.ConsistirNumero(CmNumero.Text); if (!Retorno.Equals(""))
                {
                    MessageBox.Show("Número inválido.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    CmNumero.Focus();
                    return;
                }
                ChatAgenda Agenda = new ChatAgenda();
                Agenda.Numero = (int.Parse(CmNumero.Text));
                // Ler also loads the stored values into Agenda. For "ALTE" the fields the form
                // edits are replaced below; any other fields keep what Ler read.
                Retorno = Persistencia.Chat.ChatAgendaDAL.Ler(Agenda); if (Retorno.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    CmNumero.Focus();
                    return;
                }
                // An empty Retorno from Ler means the number was found, so a non-empty one here
                // means the record to change or delete is missing.
                if (!Retorno.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    CmNumero.Focus();
                    return;
                }
                if (!Retorno.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    CmNumero.Focus();
                    return;
                }
                // Deletion needs only a valid, existing number; the other fields are not checked.
                // The list is refreshed and focus returned even when the user answers No.
                if (operacao.Equals("EXCL"))
                {
                    DialogResult Resposta;
                    Resposta = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Resposta == DialogResult.Yes)
                    {
                        // Only the number is needed, and it was set on Agenda before the read.
                        Retorno = ChatAgendaDAL.Excluir(Agenda);
                        if (Retorno.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(Retorno, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                    Mostragem();
                    CmNumero.Focus();
                    return;
                }
                // All field checks are concatenated so one message lists every failure. Linha
                // marks this stage in that message.
                Linha = "#146";
                Retorno = "";
                // ConsistirNumero runs again here so that its message joins the others in a single
                // list.
                Retorno += ChatAgendaDAL.ConsistirNumero(CmNumero.Text);
                // The date is checked from Value in its default text form, while the saved value
                // below is parsed from the picker's displayed text.
                Retorno += ChatAgendaDAL.ConsistirData(CmData.Value.ToString());
                Retorno += ChatAgendaDAL.ConsistirDuracaoPrevista(CmDuracaoPrevista.Text);
                Retorno += ChatAgendaDAL.ConsistirChater(CmCodigoChater.Text);
                Retorno += ChatAgendaDAL.ConsistirConsultor(CmConsultores.SelectedValue.ToString());
                Retorno += ChatAgendaDAL.ConsistirDetalhamento(CmDetalhamento.Text);
                Retorno += ChatAgendaDAL.ConsistirStatus(CmStatus.SelectedValue.ToString().Trim());
                Retorno += ChatAgendaDAL.ConsistirMotivo(CmMotivo.Text);
                Retorno += ChatAgendaDAL.ConsistirOrigem(CmOrigem.Text);
                if (!Retorno.Equals(""))
                {
                    MessageBox.Show("Consistência " + Retorno + " " + Linha, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // Every value the form edits is copied from the controls. For "ALTE" this
                // overwrites what Ler loaded into Agenda.
                Agenda.Numero = int.Parse(CmNumero.Text);
                // CmData.Text uses the custom day/month/year hour:minute format, so this parse
                // depends on the current culture reading the day before the month.
                Agenda.Data = DateTime.Parse(CmData.Text);
                Agenda.DuracaoPrevista = int.Parse(CmDuracaoPrevista.Text);
                Agenda.Chater.Codigo = CmCodigoChater.Text;
                // Trimmed before saving, although the check above received the untrimmed value.
                Agenda.Consultor.Codigo = CmConsultores.SelectedValue.ToString().Trim();
                Agenda.Detalhamento = CmDetalhamento.Text;
                Agenda.Status = CmStatus.SelectedValue.ToString().Trim();
                Agenda.Motivo = CmMotivo.Text;
                Agenda.Origem = CmOrigem.Text;
                // A failed insert or update shows the returned message but still falls through to
                // the refresh below.
                if (operacao.Equals("INCL"))
                {
                    Retorno = ChatAgendaDAL.Incluir(Agenda);
                    if (Retorno.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(Retorno, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    Retorno = ChatAgendaDAL.Alterar(Agenda);
                    if (Retorno.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(Retorno, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                // Focusing CmNumero below runs cmCodigo_Enter, which resets it to 0 and clears its
                // mark, ready for the next number.
                Mostragem();
                CmNumero.Focus();
            }
            catch (Exception erro)
            {
                // Any exception, a parse failure included, ends here as a message box and is not
                // rethrown.
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void cmTabela_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the list is empty or nothing is selected, and the click is
            // then ignored.
            if (CmTabela.CurrentRow == null) return;
            // Focus comes first on purpose. Entering CmNumero resets it to 0, and setting the text
            // afterwards keeps the clicked number; the record loads when the field is left.
            CmNumero.Focus();
            // Cell 0 is the Número column, the first item in Mostragem's select list.
            CmNumero.Text = CmTabela.CurrentRow.Cells[0].Value.ToString();
        }
        /// <summary>
        /// Both entries open the same search.
        /// </summary>
        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo keeps the chosen entry, so picking the same entry again raises no
            // SelectedIndexChanged and opens nothing.
            string Funções = cmFuncoes.Text;
            if (Funções.Equals("Pesquisar"))
            {
                Pesquisa();
            }
            if (Funções.Equals("Listar"))
            {
                Pesquisa();
            }
        }
        /// <summary>
        /// Lists up to 100 open ('A') agendas with their chater; agendas without a matching chater
        /// are dropped by the join. "Atrasada" marks those dated before now, compared as text in
        /// the current culture.
        /// </summary>
        private void Mostragem()
        {
            DataSet TABela = new DataSet();
            TABela.Clear();
            // TOP 100 without an ORDER BY, so which open agendas are listed is up to the database.
            string sql = "select top 100 ";
            sql += " ChatAgendas.Numero as Número, ";
            sql += " ChatAgendas.Data,  ";
            sql += " ChatAgendas.Chater, ";
            sql += " ChatChaters.Nome, ";
            sql += " ChatAgendas.Consultor, ";
            sql += " case ";
            sql += " when ChatAgendas.Data < '" + DateTime.Now.ToString() + "' then 'Atrasada' ";
            sql += " else ' ' ";
            sql += " end as Situação, ";
            sql += " ChatAgendas.Detalhamento ";
            // The comma join with the Codigo = Chater condition below acts as an inner join.
            sql += " from ChatAgendas, ChatChaters ";
            sql += " where ChatAgendas.Status = 'A' ";
            sql += "   and ChatChaters.Codigo = ChatAgendas.Chater ";
            // Pesquisar fills TABela from the query; the grid below depends on the table name it
            // gives.
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(sql, TABela);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            CmTabela.DataSource = null;
            CmTabela.DataSource = TABela;
            // The grid shows nothing unless the dataset holds a table named "Pesquisa".
            CmTabela.DataMember = "Pesquisa";
            // The grid keeps the bound table, so disposing the DataSet here does not blank the
            // list.
            TABela.Dispose();
        }
        private void Pesquisa()
        {
            // The agenda search uses the agenda query and this form's permission key.
            Visao.Cadastro.FmPesquisa PesquisaView = new Visao.Cadastro.FmPesquisa(ChatAgendaDAL.GetNome(), ChatAgendaDAL.GetTelaPermissao(), ChatAgendaDAL.GetQuery(), dal.GetLargura(), dal.GetAltura());
            PesquisaView.ShowDialog();
            if (!PesquisaView.GetRetorno().Equals(""))
            {
                // Only the text is set. The record loads through cmNumero_Leave when CmNumero
                // loses focus.
                CmNumero.Text = PesquisaView.GetRetorno();
            }
            PesquisaView.Dispose();
        }

        /// <summary>
        /// Duration, start hour and maximum are checked in turn, and the first invalid one stops
        /// the search. Invalid potential bounds don't stop it: they are reset to 0 and 99999 and
        /// the search goes on.
        /// </summary>
        private void cmBuscar_Click(object sender, EventArgs e)
        {
            // The trailing space keeps a step number apart from anything appended after it.
            Linha = "#505 ";
            cmErro.SetError(CmChamadaDuracao, "");
            if (!ChatAgendaDAL.ConsistirDuracaoPrevista(CmChamadaDuracao.Text).Equals(""))
            {
                cmErro.SetError(CmChamadaDuracao, "Duração prevista para agendamento inválida.");
            }
            else
            {
                cmErro.SetError(CmChamadaHoraInicial, "");
                if (!ChatAgendaDAL.ConsistirHora(CmChamadaHoraInicial.Text).Equals(""))
                {
                    cmErro.SetError(CmChamadaHoraInicial, "Hora inicial inválida.");
                }
                else
                {
                    cmErro.SetError(CmChamadaMaximo, "");
                    if (!ChatAgendaDAL.ConsistirMaximoAgendado(CmChamadaMaximo.Text).Equals(""))
                    {
                        cmErro.SetError(CmChamadaMaximo, "Número máximo de agendas inválido.");
                    }
                    else
                    {
                        cmErro.SetError(CmChamadaPotencialInf, "");
                        ChatChaterDAL chatCHater = new ChatChaterDAL();
                        if (!ChatChaterDAL.ConsistirPotencial(CmChamadaPotencialInf.Text).Equals(""))
                        {
                            cmErro.SetError(CmChamadaPotencialInf, "Potencial inferior inválid0.");
                            CmChamadaPotencialInf.Text = 0.ToString();
                        }
                        cmErro.SetError(CmChamadaPotencialSup, "");
                        if (!ChatChaterDAL.ConsistirPotencial(CmChamadaPotencialSup.Text).Equals(""))
                        {
                            cmErro.SetError(CmChamadaPotencialSup, "Potencial superior inválid0.");
                            CmChamadaPotencialSup.Text = 99999.ToString();
                        }
                        // The parses follow the checks above, and the potential fields were reset
                        // if invalid. A lower bound above the upper one is not rejected; BETWEEN
                        // then matches no chater, for example 500 to 100.
                        int potInferior = int.Parse(CmChamadaPotencialInf.Text);
                        int potSuperior = int.Parse(CmChamadaPotencialSup.Text);
                        int maximo = int.Parse(CmChamadaMaximo.Text);
                        // The start hour goes into the time string unchanged, so its range is
                        // whatever ConsistirHora accepts.
                        int horaInicial = int.Parse(CmChamadaHoraInicial.Text);
                        DateTime myDate = CmChamadaDataMarcada.Value;
                        int year = myDate.Year;
                        int month = myDate.Month;
                        int day = myDate.Day;
                        int hour = horaInicial;
                        int minute = 0;
                        // The first call starts on the picked day at the start hour, minute zero;
                        // the picker's own time of day is dropped. For hour 8 the string ends in "
                        // 8:0".
                        DateTime primeiraData = DateTime.Parse(year.ToString() + "-" + month.ToString() + "-" + day.ToString() + " " + hour.ToString() + ":" + minute.ToString());
                        // Offset in minutes from the first call. It grows by one duration per row.
                        int minutos = 0;
                        Linha = "#552 ";
                        DataSet TABela = new DataSet();
                        string sql = " select ";
                        // The maximum becomes TOP N and caps how many chaters are proposed.
                        sql += " top " + maximo.ToString() + " ";
                        sql += " ChatChaters.Codigo as Codigo, ";
                        sql += " ChatChaters.Nome as Nome, ";
                        sql += " ChatChaters.Consultor as Consultor, ";
                        // This unnamed column is read only by position. RTrim drops padding so the
                        // three parts join with single spaces.
                        sql += " RTrim(ChatChaters.Contato) + ' ' + RTrim(ChatChaters.Telefone) + ' ' + RTrim(ChatChaters.Detalhamento), ";
                        sql += " ChatChaters.Consultor as Consultor, ";
                        // The 1900-01-01 fallback makes a chater with no contact or order at all
                        // count as older than any cut-off, so it passes the "before" filters
                        // below.
                        sql += " (select coalesce(max(ChatContatos.Data), '1900-01-01') from ChatContatos where ChatContatos.Chater = ChatChaters.Codigo) as ÚltConato, ";
                        // The newest order is taken from Pedidos rows with Fato 'SC' linked
                        // through PedidosClientes to the chater's Clifor. A chater with no such
                        // order gets the 1900 fallback.
                        sql += " (select coalesce(max(Pedidos.Datta), '1900-01-01')  ";
                        sql += "             from Pedidos, PedidosClientes ";
                        sql += "            where Pedidos.Fato = 'SC' ";
                        sql += "              and PedidosClientes.SeqPedido = Pedidos.Seq ";
                        sql += "              and PedidosClientes.Cliente = ChatChaters.Clifor ";
                        sql += " ) as ÚltPedido  ";
                        sql += " from ChatChaters ";
                        sql += " where ";
                        // Only chaters with status 'A' are proposed.
                        sql += " ChatChaters.Status = 'A' ";
                        // BETWEEN includes both bounds.
                        sql += " and ChatChaters.Potencial between " + potInferior.ToString() + " and " + potSuperior + " ";
                        // The WHERE clause cannot use the select-list aliases, so both "latest
                        // date" subqueries are written out again here.
                        sql += " and ((select coalesce(max(ChatContatos.Data), '1900-01-01')  ";
                        sql += "         from ChatContatos ";
                        sql += "        where ChatContatos.Chater = ChatChaters.Codigo ";
                        // The cut-off is the picker's full value as text in the current culture,
                        // time of day included, so the comparison depends on the server reading
                        // that format.
                        sql += "      ) < '" + CmChamadaDataContato.Value.ToString() + "') ";
                        sql += " and ((select coalesce(max(Pedidos.Datta), '1900-01-01')  ";
                        sql += "        from Pedidos, PedidosClientes ";
                        sql += "       where Pedidos.Fato = 'SC' ";
                        sql += "       and PedidosClientes.SeqPedido = Pedidos.Seq ";
                        sql += "       and PedidosClientes.Cliente = ChatChaters.Clifor ";
                        // Same rule for the last order: the cut-off is the Pedido picker's full
                        // value as text.
                        sql += " ) < '" + CmChamadaDataPedido.Value.ToString() + "') ";
                        // Each filter is added only when its combo holds a real code. The
                        // placeholder row carries an empty code and means no filter.
                        if (!CmChamadaAtividades.SelectedValue.ToString().Equals(""))
                        {
                            // The emptiness test uses the raw value, while the condition uses the
                            // trimmed value with each single quote doubled so the literal stays
                            // intact.
                            sql += " and ChatChaters.Atividade = '" + CmChamadaAtividades.SelectedValue.ToString().Trim().Replace("'", "''") + "' ";
                        }
                        if (!CmChamadaTerritorios.SelectedValue.ToString().Equals(""))
                        {
                            sql += " and ChatChaters.Territorio = '" + CmChamadaTerritorios.SelectedValue.ToString().Trim().Replace("'", "''") + "' ";
                        }
                        if (!CmChamadaConsultores.SelectedValue.ToString().Equals(""))
                        {
                            // One consultant code matches chaters where it appears as consultant,
                            // supervisor or director.
                            sql += " and (ChatChaters.Consultor  = '" + CmChamadaConsultores.SelectedValue.ToString().Trim().Replace("'", "''") + "' ";
                            sql += "   or ChatChaters.Supervisor = '" + CmChamadaConsultores.SelectedValue.ToString().Trim().Replace("'", "''") + "' ";
                            sql += "   or ChatChaters.Diretor    = '" + CmChamadaConsultores.SelectedValue.ToString().Trim().Replace("'", "''") + "') ";
                        }
                        // Class filter, added on the same empty-code rule as the filters above.
                        if (!CmChamadaClasses.SelectedValue.ToString().Equals(""))
                        {
                            sql += " and ChatChaters.Classe = '" + CmChamadaClasses.SelectedValue.ToString().Trim().Replace("'", "''") + "' ";
                        }
                        // Unless the box is ticked, chaters with any open ('A') agenda are left
                        // out.
                        if (!CmJaAgendado.Checked)
                        {

                            // A chater counts as already scheduled when any of its agendas has
                            // status 'A', whatever its date.
                            sql += " and (select coalesce(count(*), 0) ";
                            sql += "        from ChatAgendas ";
                            sql += "       where ChatAgendas.Chater = ChatChaters.Codigo ";
                            sql += "         and ChatAgendas.Status = 'A' ";
                            sql += "      ) = 0 ";
                        }
                        Persistencia.Cadastro.PesquisaDAL.Pesquisar(sql, TABela);
                        // The number of chaters returned decides how many grid rows are filled. It
                        // is zero when no chater matches.
                        int Linhas = TABela.Tables[0].Rows.Count;
                        // Marks the grid-filling stage.
                        Linha = "#615 ";
                        // Clear leaves only the new-row line. RowCount counts that line too, so it
                        // is one more than the rows returned (the last chater went into the
                        // new-row line), and it is only set when the query returned rows.
                        CmAgendas.Rows.Clear();
                        if (Linhas > 0)
                        {
                            CmAgendas.RowCount = Linhas + 1;
                        }
                        // Each row is booked one duration after the previous one. With hour 8 and
                        // a duration of 5, rows get 08:00, 08:05, 08:10 and so on. 100 rows span
                        // 495 minutes, so the last call starts at 16:15.
                        for (int BR = 0; BR <= Linhas - 1; BR++)
                        {
                            // With hour 8 and a duration of 5, row 3 (BR = 2) gets 08:10.
                            DateTime dataMarcada = primeiraData.AddMinutes(minutos);
                            // Result columns are read by position: 0 code, 1 name, 2 consultant, 3
                            // contact, phone and details joined. Reordering the select list shifts
                            // these.
                            CmAgendas.Rows[BR].Cells[CChater].Value = TABela.Tables[0].Rows[BR].ItemArray[0].ToString();
                            CmAgendas.Rows[BR].Cells[CChaterNome].Value = TABela.Tables[0].Rows[BR].ItemArray[1].ToString();
                            // Stored as text in the current culture. cmGravarAgenda_Click parses
                            // it back with DateTime.Parse, and any edit to this cell is parsed the
                            // same way.
                            CmAgendas.Rows[BR].Cells[CData].Value = dataMarcada.ToString();
                            CmAgendas.Rows[BR].Cells[CConsultor].Value = TABela.Tables[0].Rows[BR].ItemArray[2].ToString(); //consultor
                            // A consultant picked in this combo replaces the chater's own on every
                            // row. The empty placeholder keeps each chater's consultant.
                            if (!CmChamadaAgendados.SelectedValue.ToString().Equals(""))
                            {
                                CmAgendas.Rows[BR].Cells[CConsultor].Value = CmChamadaAgendados.SelectedValue.ToString();
                            }
                            // Contact, phone and details become the agenda's Detalhamento when the
                            // row is saved.
                            CmAgendas.Rows[BR].Cells[CDetalhamento].Value = TABela.Tables[0].Rows[BR].ItemArray[3].ToString();
                            // The duration is parsed from the text on every row. It passed
                            // ConsistirDuracaoPrevista at the top of this handler.
                            minutos = minutos + int.Parse(CmChamadaDuracao.Text);
                        }
                        // Header height follows the header text, including the padded Detalhamento
                        // name.
                        CmAgendas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                        TABela.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Validation errors accumulate across rows. Once one checked row fails, no later row is
        /// collected and nothing is written. Writing stops at the first failed insert, and rows
        /// inserted before it stay.
        /// </summary>
        private void cmGravarAgenda_Click(object sender, EventArgs e)
        {
            // Checked rows are collected first and written only after all of them pass, so one
            // invalid row stops every insert.
            IList<ChatAgenda> ColecaoAgenda = new List<ChatAgenda>();
            string Retorno = "";
            cmErro.SetError(CmChamadaDuracao, "");
            // Every saved row takes this duration, so it is checked before any row is read.
            if (!ChatAgendaDAL.ConsistirDuracaoPrevista(CmChamadaDuracao.Text).Equals(""))
            {
                cmErro.SetError(CmChamadaDuracao, "Duração prevista para agendamento inválida.");
            }
            else
            {
                if (!Retorno.Equals(""))
                {
                    MessageBox.Show("Consistência " + Retorno, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    cmGravarAgenda.Focus();
                }
                else
                {
                    // Marks the start of row collection.
                    Linha = "#319 ";
                    ColecaoAgenda.Clear();

                    // RowCount includes the grid's new-row line. Its confirmation cell is null, so
                    // the null test below skips it.
                    for (int X = 0; X < CmAgendas.RowCount; X++)
                    {
                        ChatAgenda Agenda = new ChatAgenda();
                        Linha = "#332 " + X.ToString();
                        // A row counts as unchecked when its cell is null or "N". The null test
                        // must come first, since calling Equals on null would throw.
                        if (CmAgendas.Rows[X].Cells[CConfirmacao].Value == null) continue;
                        if (CmAgendas.Rows[X].Cells[CConfirmacao].Value.Equals("N")) continue;
                        // The cells are read again from the grid, since the user may have edited
                        // any of them after the search.
                        Retorno += ChatAgendaDAL.ConsistirChater(CmAgendas.Rows[X].Cells[CChater].Value.ToString());
                        Retorno += ChatAgendaDAL.ConsistirData(CmAgendas.Rows[X].Cells[CData].Value.ToString());
                        Retorno += ChatAgendaDAL.ConsistirConsultor(CmAgendas.Rows[X].Cells[CConsultor].Value.ToString());
                        Retorno += ChatAgendaDAL.ConsistirDetalhamento(CmAgendas.Rows[X].Cells[CDetalhamento].Value.ToString());
                        if (Retorno.Equals(""))
                        {
                            Linha = "#350 " + X.ToString();
                            Agenda.Chater.Codigo = CmAgendas.Rows[X].Cells[CChater].Value.ToString();
                            // The date text written by cmBuscar_Click, or typed over by the user,
                            // is parsed in the current culture.
                            Agenda.Data = DateTime.Parse(CmAgendas.Rows[X].Cells[CData].Value.ToString());
                            Agenda.Consultor.Codigo = CmAgendas.Rows[X].Cells[CConsultor].Value.ToString();
                            Agenda.Detalhamento = CmAgendas.Rows[X].Cells[CDetalhamento].Value.ToString();
                            // Every row gets the batch duration, and Motivo records the time of
                            // saving.
                            Agenda.DuracaoPrevista = int.Parse(CmChamadaDuracao.Text);
                            Agenda.Motivo = "Chamada " + DateTime.Now.ToShortTimeString();
                            ColecaoAgenda.Add(Agenda);
                        }
                    }
                    // A non-empty Retorno here means at least one ticked row failed, and nothing
                    // from this batch is written.
                    if (!Retorno.Equals(""))
                    {
                        MessageBox.Show(Retorno, "Erro de consistência. " + Retorno, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    else
                    {
                        foreach (ChatAgenda G in ColecaoAgenda)
                        {
                            // Each agenda is inserted on its own call. Retorno holds the last
                            // result, which decides the confirmation below.
                            Retorno = ChatAgendaDAL.Incluir(G);
                            if (!Retorno.Equals(""))
                            {
                                MessageBox.Show(Retorno, "Erro de gravação." + Retorno, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                break;
                            }
                        }
                    }
                    // With no row checked nothing is written, yet the confirmation still appears.
                    if (Retorno.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    // Only the first tab's list is refreshed. CmAgendas keeps its rows and ticks
                    // as they were.
                    Mostragem();
                    CmNumero.Focus();
                }
            }
        }
        
        #region Windows Form Designer generated code

        /// <summary>
        /// Disposing components also releases the tooltip and the error provider created with it;
        /// the base call disposes the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds both tab pages and wires every handler, including Load, KeyDown and KeyPress.
        /// KeyPreview is on so the form-level key handlers see keys before the focused control.
        /// CmNumero is limited to six characters and upper case. CmAgendas is editable, opening the
        /// editor on entry, and may gain user-added rows. Its columns are added later, in the Load
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.cmFuncoes = new System.Windows.Forms.ComboBox();
            this.CmNumero = new System.Windows.Forms.TextBox();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.CmCodigoChater = new System.Windows.Forms.TextBox();
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.cmTab = new System.Windows.Forms.TabPage();
            this.cmNomeChater = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.CmTabela = new System.Windows.Forms.DataGridView();
            this.label28 = new System.Windows.Forms.Label();
            this.CmData = new System.Windows.Forms.DateTimePicker();
            this.CmDuracaoPrevista = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.CmOrigem = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.CmDetalhamento = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.CmMotivo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.CmConsultores = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.CmStatus = new System.Windows.Forms.ComboBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.CmChamadaMaximo = new System.Windows.Forms.TextBox();
            this.CmChamadaHoraInicial = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.CmChamadaPotencialSup = new System.Windows.Forms.TextBox();
            this.CmChamadaPotencialInf = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.CmJaAgendado = new System.Windows.Forms.CheckBox();
            this.CmChamadaDuracao = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cmGravarAgenda = new System.Windows.Forms.Button();
            this.cmBuscar = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.CmChamadaDataMarcada = new System.Windows.Forms.DateTimePicker();
            this.label14 = new System.Windows.Forms.Label();
            this.CmChamadaAgendados = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.CmChamadaConsultores = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.CmChamadaAtividades = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.CmChamadaClasses = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.CmChamadaDataContato = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.CmChamadaDataPedido = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.CmChamadaTerritorios = new System.Windows.Forms.ComboBox();
            this.CmAgendas = new System.Windows.Forms.DataGridView();
            this.cmSair = new System.Windows.Forms.Button();
            this.cmExcluir = new System.Windows.Forms.Button();
            this.cmEditar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.cmTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CmTabela)).BeginInit();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CmAgendas)).BeginInit();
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
            this.label1.TabIndex = 1;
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
            // cmFuncoes
            // 
            this.cmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFuncoes.FormattingEnabled = true;
            this.cmFuncoes.Location = new System.Drawing.Point(727, 12);
            this.cmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new System.Drawing.Size(271, 23);
            this.cmFuncoes.TabIndex = 7;
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // CmNumero
            // 
            this.CmNumero.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmNumero.Location = new System.Drawing.Point(89, 21);
            this.CmNumero.MaxLength = 6;
            this.CmNumero.Name = "CmNumero";
            this.CmNumero.Size = new System.Drawing.Size(44, 20);
            this.CmNumero.TabIndex = 2;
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
            // cmCodigoChater
            // 
            this.CmCodigoChater.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmCodigoChater.Location = new System.Drawing.Point(179, 50);
            this.CmCodigoChater.MaxLength = 20;
            this.CmCodigoChater.Name = "CmCodigoChater";
            this.CmCodigoChater.Size = new System.Drawing.Size(77, 20);
            this.CmCodigoChater.TabIndex = 7;
            this.cmTip.SetToolTip(this.CmCodigoChater, "Entre com o código do chater.");
            this.CmCodigoChater.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmCodigoChater_KeyDown);
            this.CmCodigoChater.Leave += new System.EventHandler(this.cmCodigoChater_Leave);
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
            this.tabControl1.Size = new System.Drawing.Size(992, 477);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.cmNomeChater);
            this.cmTab.Controls.Add(this.CmCodigoChater);
            this.cmTab.Controls.Add(this.label22);
            this.cmTab.Controls.Add(this.CmTabela);
            this.cmTab.Controls.Add(this.label28);
            this.cmTab.Controls.Add(this.CmData);
            this.cmTab.Controls.Add(this.CmDuracaoPrevista);
            this.cmTab.Controls.Add(this.label10);
            this.cmTab.Controls.Add(this.CmOrigem);
            this.cmTab.Controls.Add(this.label9);
            this.cmTab.Controls.Add(this.CmDetalhamento);
            this.cmTab.Controls.Add(this.label8);
            this.cmTab.Controls.Add(this.CmMotivo);
            this.cmTab.Controls.Add(this.label7);
            this.cmTab.Controls.Add(this.label3);
            this.cmTab.Controls.Add(this.CmConsultores);
            this.cmTab.Controls.Add(this.label15);
            this.cmTab.Controls.Add(this.CmStatus);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(984, 449);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Agenda";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // cmNomeChater
            // 
            this.cmNomeChater.AutoSize = true;
            this.cmNomeChater.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmNomeChater.Location = new System.Drawing.Point(291, 50);
            this.cmNomeChater.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmNomeChater.Name = "cmNomeChater";
            this.cmNomeChater.Size = new System.Drawing.Size(75, 15);
            this.cmNomeChater.TabIndex = 17;
            this.cmNomeChater.Text = "Nome do Chater";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(63, 50);
            this.label22.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(79, 15);
            this.label22.TabIndex = 6;
            this.label22.Text = "Código do Chater";
            // 
            // CmTabela
            // 
            this.CmTabela.AllowUserToAddRows = false;
            this.CmTabela.AllowUserToDeleteRows = false;
            this.CmTabela.AllowUserToOrderColumns = true;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Silver;
            this.CmTabela.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.CmTabela.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CmTabela.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.CmTabela.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.CmTabela.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CmTabela.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.CmTabela.Location = new System.Drawing.Point(6, 144);
            this.CmTabela.Name = "CmTabela";
            this.CmTabela.ReadOnly = true;
            this.CmTabela.RowHeadersVisible = false;
            this.CmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.CmTabela.Size = new System.Drawing.Size(972, 299);
            this.CmTabela.TabIndex = 16;
            this.CmTabela.TabStop = false;
            this.CmTabela.Click += new System.EventHandler(this.cmTabela_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(63, 19);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(25, 15);
            this.label28.TabIndex = 0;
            this.label28.Text = "Data";
            // 
            // CmData
            // 
            this.CmData.CustomFormat = "dd/MM/yyyy HH:mm";
            this.CmData.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.CmData.Location = new System.Drawing.Point(179, 19);
            this.CmData.Name = "CmData";
            this.CmData.Size = new System.Drawing.Size(140, 20);
            this.CmData.TabIndex = 1;
            this.CmData.Leave += new System.EventHandler(this.cmData_Leave);
            // 
            // CmDuracaoPrevista
            // 
            this.CmDuracaoPrevista.Location = new System.Drawing.Point(604, 19);
            this.CmDuracaoPrevista.MaxLength = 10;
            this.CmDuracaoPrevista.Name = "CmDuracaoPrevista";
            this.CmDuracaoPrevista.Size = new System.Drawing.Size(46, 20);
            this.CmDuracaoPrevista.TabIndex = 3;
            this.CmDuracaoPrevista.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.CmDuracaoPrevista.Leave += new System.EventHandler(this.cmDuracaoPrevista_Leave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(450, 19);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(105, 15);
            this.label10.TabIndex = 2;
            this.label10.Text = "Duração Prevista (mim)";
            // 
            // CmOrigem
            // 
            this.CmOrigem.Location = new System.Drawing.Point(767, 84);
            this.CmOrigem.MaxLength = 90;
            this.CmOrigem.Name = "CmOrigem";
            this.CmOrigem.Size = new System.Drawing.Size(140, 20);
            this.CmOrigem.TabIndex = 15;
            this.CmOrigem.Leave += new System.EventHandler(this.cmOrigem_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(719, 84);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(37, 15);
            this.label9.TabIndex = 14;
            this.label9.Text = "Origem";
            // 
            // CmDetalhamento
            // 
            this.CmDetalhamento.Location = new System.Drawing.Point(179, 84);
            this.CmDetalhamento.MaxLength = 4000;
            this.CmDetalhamento.Multiline = true;
            this.CmDetalhamento.Name = "CmDetalhamento";
            this.CmDetalhamento.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.CmDetalhamento.Size = new System.Drawing.Size(471, 41);
            this.CmDetalhamento.TabIndex = 13;
            this.CmDetalhamento.Leave += new System.EventHandler(this.cmDetalhamento_Leave);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(63, 84);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(42, 15);
            this.label8.TabIndex = 12;
            this.label8.Text = "Detalhes";
            // 
            // CmMotivo
            // 
            this.CmMotivo.Location = new System.Drawing.Point(767, 50);
            this.CmMotivo.MaxLength = 90;
            this.CmMotivo.Name = "CmMotivo";
            this.CmMotivo.Size = new System.Drawing.Size(140, 20);
            this.CmMotivo.TabIndex = 11;
            this.CmMotivo.Leave += new System.EventHandler(this.cmMotivo_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(719, 50);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 15);
            this.label7.TabIndex = 10;
            this.label7.Text = "Motivo";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(450, 50);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 15);
            this.label3.TabIndex = 8;
            this.label3.Text = "Consultor";
            // 
            // CmConsultores
            // 
            this.CmConsultores.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmConsultores.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmConsultores.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmConsultores.FormattingEnabled = true;
            this.CmConsultores.Location = new System.Drawing.Point(510, 50);
            this.CmConsultores.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmConsultores.Name = "CmConsultores";
            this.CmConsultores.Size = new System.Drawing.Size(140, 23);
            this.CmConsultores.TabIndex = 9;
            this.CmConsultores.Leave += new System.EventHandler(this.cmConsultores_Leave);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(719, 19);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(32, 15);
            this.label15.TabIndex = 4;
            this.label15.Text = "Status";
            // 
            // CmStatus
            // 
            this.CmStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmStatus.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmStatus.FormattingEnabled = true;
            this.CmStatus.Location = new System.Drawing.Point(837, 19);
            this.CmStatus.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmStatus.Name = "CmStatus";
            this.CmStatus.Size = new System.Drawing.Size(70, 23);
            this.CmStatus.TabIndex = 5;
            this.CmStatus.Leave += new System.EventHandler(this.cmStatus_Leave);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.CmChamadaMaximo);
            this.tabPage1.Controls.Add(this.CmChamadaHoraInicial);
            this.tabPage1.Controls.Add(this.label21);
            this.tabPage1.Controls.Add(this.label20);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.CmChamadaPotencialSup);
            this.tabPage1.Controls.Add(this.CmChamadaPotencialInf);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.CmJaAgendado);
            this.tabPage1.Controls.Add(this.CmChamadaDuracao);
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.cmGravarAgenda);
            this.tabPage1.Controls.Add(this.cmBuscar);
            this.tabPage1.Controls.Add(this.label16);
            this.tabPage1.Controls.Add(this.CmChamadaDataMarcada);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.CmChamadaAgendados);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.CmChamadaConsultores);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.CmChamadaAtividades);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.CmChamadaClasses);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.CmChamadaDataContato);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.CmChamadaDataPedido);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.CmChamadaTerritorios);
            this.tabPage1.Controls.Add(this.CmAgendas);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(984, 449);
            this.tabPage1.TabIndex = 1;
            this.tabPage1.Text = "Chamada";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // CmChamadaMaximo
            // 
            this.CmChamadaMaximo.Location = new System.Drawing.Point(828, 98);
            this.CmChamadaMaximo.MaxLength = 10;
            this.CmChamadaMaximo.Name = "CmChamadaMaximo";
            this.CmChamadaMaximo.Size = new System.Drawing.Size(34, 20);
            this.CmChamadaMaximo.TabIndex = 27;
            this.CmChamadaMaximo.TabStop = false;
            this.CmChamadaMaximo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // CmChamadaHoraInicial
            // 
            this.CmChamadaHoraInicial.Location = new System.Drawing.Point(828, 44);
            this.CmChamadaHoraInicial.MaxLength = 10;
            this.CmChamadaHoraInicial.Name = "CmChamadaHoraInicial";
            this.CmChamadaHoraInicial.Size = new System.Drawing.Size(34, 20);
            this.CmChamadaHoraInicial.TabIndex = 32;
            this.CmChamadaHoraInicial.TabStop = false;
            this.CmChamadaHoraInicial.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(685, 98);
            this.label21.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(128, 15);
            this.label21.TabIndex = 26;
            this.label21.Text = "Número máximo de agendas";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(685, 44);
            this.label20.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(52, 15);
            this.label20.TabIndex = 31;
            this.label20.Text = "Hora Inicial";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(131, 102);
            this.label19.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(19, 15);
            this.label19.TabIndex = 30;
            this.label19.Text = "até";
            // 
            // CmChamadaPotencialSup
            // 
            this.CmChamadaPotencialSup.Location = new System.Drawing.Point(155, 100);
            this.CmChamadaPotencialSup.MaxLength = 10;
            this.CmChamadaPotencialSup.Name = "CmChamadaPotencialSup";
            this.CmChamadaPotencialSup.Size = new System.Drawing.Size(46, 20);
            this.CmChamadaPotencialSup.TabIndex = 29;
            this.CmChamadaPotencialSup.TabStop = false;
            this.CmChamadaPotencialSup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // CmChamadaPotencialInf
            // 
            this.CmChamadaPotencialInf.Location = new System.Drawing.Point(82, 102);
            this.CmChamadaPotencialInf.MaxLength = 10;
            this.CmChamadaPotencialInf.Name = "CmChamadaPotencialInf";
            this.CmChamadaPotencialInf.Size = new System.Drawing.Size(46, 20);
            this.CmChamadaPotencialInf.TabIndex = 28;
            this.CmChamadaPotencialInf.TabStop = false;
            this.CmChamadaPotencialInf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(18, 102);
            this.label18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(60, 15);
            this.label18.TabIndex = 27;
            this.label18.Text = "Potencial de ";
            // 
            // CmJaAgendado
            // 
            this.CmJaAgendado.AutoSize = true;
            this.CmJaAgendado.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmJaAgendado.Location = new System.Drawing.Point(685, 13);
            this.CmJaAgendado.Name = "CmJaAgendado";
            this.CmJaAgendado.Size = new System.Drawing.Size(177, 19);
            this.CmJaAgendado.TabIndex = 26;
            this.CmJaAgendado.Text = "Agendar para já chaters agendados?";
            this.CmJaAgendado.UseVisualStyleBackColor = true;
            // 
            // CmChamadaDuracao
            // 
            this.CmChamadaDuracao.Location = new System.Drawing.Point(828, 71);
            this.CmChamadaDuracao.MaxLength = 10;
            this.CmChamadaDuracao.Name = "CmChamadaDuracao";
            this.CmChamadaDuracao.Size = new System.Drawing.Size(34, 20);
            this.CmChamadaDuracao.TabIndex = 25;
            this.CmChamadaDuracao.TabStop = false;
            this.CmChamadaDuracao.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.CmChamadaDuracao.Leave += new System.EventHandler(this.cmChamadaDuracao_Leave);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(685, 71);
            this.label17.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(105, 15);
            this.label17.TabIndex = 24;
            this.label17.Text = "Duração Prevista (mim)";
            // 
            // cmGravarAgenda
            // 
            this.cmGravarAgenda.Image = global::Visao.Properties.Resources.ok;
            this.cmGravarAgenda.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmGravarAgenda.Location = new System.Drawing.Point(891, 72);
            this.cmGravarAgenda.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmGravarAgenda.Name = "cmGravarAgenda";
            this.cmGravarAgenda.Size = new System.Drawing.Size(85, 46);
            this.cmGravarAgenda.TabIndex = 23;
            this.cmGravarAgenda.TabStop = false;
            this.cmGravarAgenda.Text = "Gravar";
            this.cmGravarAgenda.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmGravarAgenda.UseVisualStyleBackColor = true;
            this.cmGravarAgenda.Click += new System.EventHandler(this.cmGravarAgenda_Click);
            // 
            // cmBuscar
            // 
            this.cmBuscar.Image = global::Visao.Properties.Resources.Pesquisar;
            this.cmBuscar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmBuscar.Location = new System.Drawing.Point(891, 8);
            this.cmBuscar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmBuscar.Name = "cmBuscar";
            this.cmBuscar.Size = new System.Drawing.Size(85, 46);
            this.cmBuscar.TabIndex = 22;
            this.cmBuscar.TabStop = false;
            this.cmBuscar.Text = "Buscar";
            this.cmBuscar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmBuscar.UseVisualStyleBackColor = true;
            this.cmBuscar.Click += new System.EventHandler(this.cmBuscar_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(451, 47);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(62, 15);
            this.label16.TabIndex = 20;
            this.label16.Text = "Agendar para";
            // 
            // CmChamadaDataMarcada
            // 
            this.CmChamadaDataMarcada.CustomFormat = "dd/MM/yyyy";
            this.CmChamadaDataMarcada.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.CmChamadaDataMarcada.Location = new System.Drawing.Point(519, 47);
            this.CmChamadaDataMarcada.Name = "CmChamadaDataMarcada";
            this.CmChamadaDataMarcada.Size = new System.Drawing.Size(140, 20);
            this.CmChamadaDataMarcada.TabIndex = 21;
            this.CmChamadaDataMarcada.TabStop = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(451, 13);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(62, 15);
            this.label14.TabIndex = 18;
            this.label14.Text = "Agendar para";
            // 
            // CmChamadaAgendados
            // 
            this.CmChamadaAgendados.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmChamadaAgendados.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmChamadaAgendados.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmChamadaAgendados.FormattingEnabled = true;
            this.CmChamadaAgendados.Location = new System.Drawing.Point(519, 13);
            this.CmChamadaAgendados.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmChamadaAgendados.Name = "CmChamadaAgendados";
            this.CmChamadaAgendados.Size = new System.Drawing.Size(140, 23);
            this.CmChamadaAgendados.TabIndex = 19;
            this.CmChamadaAgendados.TabStop = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(221, 78);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(46, 15);
            this.label13.TabIndex = 16;
            this.label13.Text = "Consultor";
            // 
            // CmChamadaConsultores
            // 
            this.CmChamadaConsultores.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmChamadaConsultores.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmChamadaConsultores.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmChamadaConsultores.FormattingEnabled = true;
            this.CmChamadaConsultores.Location = new System.Drawing.Point(273, 78);
            this.CmChamadaConsultores.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmChamadaConsultores.Name = "CmChamadaConsultores";
            this.CmChamadaConsultores.Size = new System.Drawing.Size(140, 23);
            this.CmChamadaConsultores.TabIndex = 17;
            this.CmChamadaConsultores.TabStop = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(223, 47);
            this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(45, 15);
            this.label12.TabIndex = 14;
            this.label12.Text = "Atividade";
            // 
            // CmChamadaAtividades
            // 
            this.CmChamadaAtividades.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmChamadaAtividades.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmChamadaAtividades.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmChamadaAtividades.FormattingEnabled = true;
            this.CmChamadaAtividades.Location = new System.Drawing.Point(275, 47);
            this.CmChamadaAtividades.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmChamadaAtividades.Name = "CmChamadaAtividades";
            this.CmChamadaAtividades.Size = new System.Drawing.Size(140, 23);
            this.CmChamadaAtividades.TabIndex = 15;
            this.CmChamadaAtividades.TabStop = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(223, 13);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(36, 15);
            this.label11.TabIndex = 12;
            this.label11.Text = "Classe";
            // 
            // CmChamadaClasses
            // 
            this.CmChamadaClasses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmChamadaClasses.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmChamadaClasses.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmChamadaClasses.FormattingEnabled = true;
            this.CmChamadaClasses.Location = new System.Drawing.Point(275, 13);
            this.CmChamadaClasses.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmChamadaClasses.Name = "CmChamadaClasses";
            this.CmChamadaClasses.Size = new System.Drawing.Size(140, 23);
            this.CmChamadaClasses.TabIndex = 13;
            this.CmChamadaClasses.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(18, 72);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 15);
            this.label6.TabIndex = 10;
            this.label6.Text = "Contato Anterior a";
            // 
            // CmChamadaDataContato
            // 
            this.CmChamadaDataContato.CustomFormat = "dd/mm/yyyy";
            this.CmChamadaDataContato.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.CmChamadaDataContato.Location = new System.Drawing.Point(114, 72);
            this.CmChamadaDataContato.Name = "CmChamadaDataContato";
            this.CmChamadaDataContato.Size = new System.Drawing.Size(87, 20);
            this.CmChamadaDataContato.TabIndex = 11;
            this.CmChamadaDataContato.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 15);
            this.label4.TabIndex = 8;
            this.label4.Text = "Pedido Anterior a";
            // 
            // CmChamadaDataPedido
            // 
            this.CmChamadaDataPedido.CustomFormat = "dd/mm/yyyy";
            this.CmChamadaDataPedido.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.CmChamadaDataPedido.Location = new System.Drawing.Point(114, 44);
            this.CmChamadaDataPedido.Name = "CmChamadaDataPedido";
            this.CmChamadaDataPedido.Size = new System.Drawing.Size(87, 20);
            this.CmChamadaDataPedido.TabIndex = 9;
            this.CmChamadaDataPedido.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 13);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 15);
            this.label2.TabIndex = 6;
            this.label2.Text = "Território";
            // 
            // CmChamadaTerritorios
            // 
            this.CmChamadaTerritorios.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmChamadaTerritorios.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmChamadaTerritorios.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmChamadaTerritorios.FormattingEnabled = true;
            this.CmChamadaTerritorios.Location = new System.Drawing.Point(64, 13);
            this.CmChamadaTerritorios.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmChamadaTerritorios.Name = "CmChamadaTerritorios";
            this.CmChamadaTerritorios.Size = new System.Drawing.Size(140, 23);
            this.CmChamadaTerritorios.TabIndex = 7;
            this.CmChamadaTerritorios.TabStop = false;
            // 
            // CmAgendas
            // 
            this.CmAgendas.AllowUserToOrderColumns = true;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.ControlLight;
            this.CmAgendas.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.CmAgendas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CmAgendas.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.CmAgendas.BackgroundColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.CmAgendas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CmAgendas.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.CmAgendas.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.CmAgendas.Location = new System.Drawing.Point(6, 134);
            this.CmAgendas.Name = "CmAgendas";
            this.CmAgendas.RowHeadersVisible = false;
            this.CmAgendas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.CmAgendas.Size = new System.Drawing.Size(972, 308);
            this.CmAgendas.StandardTab = true;
            this.CmAgendas.TabIndex = 5;
            this.CmAgendas.TabStop = false;
            // 
            // cmSair
            // 
            this.cmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmSair.Location = new System.Drawing.Point(498, 533);
            this.cmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(67, 46);
            this.cmSair.TabIndex = 6;
            this.cmSair.Text = "Sair";
            this.cmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmSair.UseVisualStyleBackColor = true;
            this.cmSair.Click += new System.EventHandler(this.cmSair_Click);
            // 
            // cmExcluir
            // 
            this.cmExcluir.Image = global::Visao.Properties.Resources.Excluir;
            this.cmExcluir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmExcluir.Location = new System.Drawing.Point(430, 533);
            this.cmExcluir.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmExcluir.Name = "cmExcluir";
            this.cmExcluir.Size = new System.Drawing.Size(67, 46);
            this.cmExcluir.TabIndex = 5;
            this.cmExcluir.Text = "Excluir";
            this.cmExcluir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmExcluir.UseVisualStyleBackColor = true;
            this.cmExcluir.Click += new System.EventHandler(this.cmExcluir_Click);
            // 
            // cmEditar
            // 
            this.cmEditar.Image = global::Visao.Properties.Resources.Alterar;
            this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmEditar.Location = new System.Drawing.Point(362, 533);
            this.cmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEditar.Name = "cmEditar";
            this.cmEditar.Size = new System.Drawing.Size(67, 46);
            this.cmEditar.TabIndex = 4;
            this.cmEditar.Text = "Editar";
            this.cmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmEditar.UseVisualStyleBackColor = true;
            this.cmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // FmChatAgendas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1005, 585);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.CmNumero);
            this.Controls.Add(this.cmFuncoes);
            this.Controls.Add(this.cmSair);
            this.Controls.Add(this.cmExcluir);
            this.Controls.Add(this.cmEditar);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "FmChatAgendas";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Chat - Agendas                                                               [FmChatAgendas]";
            this.Load += new System.EventHandler(this.fmChatAgendas_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmChatAgendas_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmChatAgendas_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CmTabela)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CmAgendas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

       
        #endregion
    }
}
