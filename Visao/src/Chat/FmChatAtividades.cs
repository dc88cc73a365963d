/*
 * Maintains chat activity entries, each a code and a name, on one screen that talks to
 * ChatAtividadeDAL. On load it fills the functions menu, reads the operator group's permissions
 * into permissao and fills the side grid. When focus leaves the code box, the entry is looked up,
 * the Editar button's text is set to "Alterar" or "Incluir", and the buttons are enabled according
 * to permissao. The buttons call Confirmar, which reads the entry again, runs the DAL operation
 * and reloads the grid. The search dialog and grid clicks only place a code in the code box, so
 * the lookup still happens when focus leaves it.
 */
using Modelo.Cadastro;
using System;
using Persistencia.Chat;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Visao.Chat
{
    public class FmChatAtividades : Form
    {
        private Label label1;
        /// <summary>
        /// This instance is used only for GetLargura and GetAltura in Pesquisa; every other DAL
        /// call on this form is static.
        /// </summary>
        private Persistencia.Chat.ChatAtividadeDAL dal = new Persistencia.Chat.ChatAtividadeDAL();
        /// <summary>
        /// Each permission field is compared with "S". Load fills them, and the code box handler
        /// and Load read them.
        /// </summary>
        private Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();
        /// <summary>
        /// Confirmar sets this to "#107" and then "#146". The consistency message is reached only
        /// after "#146", so that is the value it shows.
        /// </summary>
        private string Linha = "#000";
        private Button CmEditar;
        private Button CmExcluir;
        private Button CmSair;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ComboBox CmFuncoes;
        private TextBox CmCodigo;
        private ToolTip cmTip;
        private ErrorProvider cmErro;
        private TabControl tabControl1;
        private TabPage cmTab;
        private TextBox CmNome;
        private Label label2;
        private DataGridView CmTabela;
        private System.ComponentModel.IContainer components = null;

        public FmChatAtividades()
        {
            InitializeComponent();
        }

        private void fmChatAtividades_Load(object sender, EventArgs e)
        {
            // Item 0 is a placeholder. Selecting it fires SelectedIndexChanged, but its text
            // matches neither option, so no search opens.
            CmFuncoes.Items.Insert(0, "+ Funções");
            CmFuncoes.Items.Insert(1, "Pesquisar");
            CmFuncoes.Items.Insert(2, "Listar");
            CmFuncoes.SelectedItem = "+ Funções";
            // Group permissions are read only when the operator's release flag is not "T".
            // Otherwise permissao keeps the values it was created with.
            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
            {
                // Ler fills the permissao object passed to it for the operator's group and this
                // screen's name.
                Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmChatAtividades", permissao);
            }
            // The list loads only with search permission.
            if (permissao.Pesquisar.Equals("S")) Mostragem();
        }

        /// <summary>
        /// Escape closes the form from any field, because KeyPreview routes child keys here.
        /// </summary>
        private void fmChatAtividades_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter acts as Tab to move to the next field. KeyPreview lets the form see keys typed
            // in any child control.
            if (e.KeyChar.CompareTo((char)Keys.Return) == 0)
            {
                // Handled stops the Enter character from reaching the focused control before the
                // Tab is sent.
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                Close();
            }
        }

        /// <summary>
        /// F11 and F12 open the search from anywhere on the form. In the code box, F1 also opens
        /// it.
        /// </summary>
        private void fmChatAtividades_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }

        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            // Clears any earlier mark as soon as the operator returns to the code box.
            cmErro.SetError(CmCodigo, "");
        }

        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            // A fresh object each time, so a failed lookup leaves no name from an earlier code.
            Modelo.Chat.ChatAtividade atividade = new Modelo.Chat.ChatAtividade();
            atividade.Codigo = CmCodigo.Text;
            // Ler returns an empty message when the code exists and fills atividade. Any other text means
            // no entry, so the screen switches to inclusion mode.
            string m = Persistencia.Chat.ChatAtividadeDAL.Ler(atividade);
            if (m.Equals(""))
            {
                // Both buttons start disabled, and each is enabled again only by its own
                // permission.
                CmEditar.Text = "Alterar";
                CmEditar.Enabled = false;
                CmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S")) CmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) CmExcluir.Enabled = true;
                // The name is shown only if the group has at least one of these four permissions.
                if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
                {
                    // Without any of these permissions, CmNome keeps whatever text it already had.
                    CmNome.Text = atividade.Nome;
                }
            }
            else
            {
                // An invalid code is flagged but still leaves inclusion mode on. Confirmar checks
                // it again before saving.
                if (!ChatAtividadeDAL.ConsistirCodigo(CmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(CmCodigo, "Código Inválido.");
                }
                // In inclusion mode CmNome is not cleared, and Excluir stays disabled whatever the
                // permissions.
                CmEditar.Text = "Incluir";
                CmEditar.Enabled = false;
                CmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S")) CmEditar.Enabled = true;    
            }
        }

        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

        private void cmNome_Leave(object sender, EventArgs e)
        {
            // Clearing first lets a corrected name remove an earlier mark.
            cmErro.SetError(CmNome, "");
            if (!ChatAtividadeDAL.ConsistirNome(CmNome.Text).Equals(""))
            {
                cmErro.SetError(CmNome, "Nome Inválido.");
            }
        }

        /// <summary>
        /// The operation follows the button text, which cmCodigo_Leave sets. Until then the text is
        /// "Editar", so a click runs an alteration.
        /// </summary>
        private void cmEditar_Click(object sender, EventArgs e)
        {
            // Example: leaving the box with an unknown code sets "Incluir", so this calls
            // Confirmar("INCL").
            if (CmEditar.Text.Equals("Incluir"))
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
            Confirmar("EXCL");
        }

        /// <summary>
        /// Runs one operation: "INCL" includes, "ALTE" alters, "EXCL" deletes. An empty message
        /// from Ler means the code exists, so inclusion needs it absent and the other two need it
        /// present.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                // Linha marks the step reached and is added to the consistency error message.
                Linha = "#107";
                // The entry is read again because it may have changed since focus left the code
                // box.
                string msg;
                Modelo.Chat.ChatAtividade atividade = new Modelo.Chat.ChatAtividade();
                atividade.Codigo = CmCodigo.Text;
                msg = Persistencia.Chat.ChatAtividadeDAL.Ler(atividade);
                // Example: code exists, so msg is "" and an inclusion is refused with "Já
                // existe.".
                if (msg.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmCodigo.Focus();
                    return;
                }
                if (!msg.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmCodigo.Focus();
                    return;
                }
                if (!msg.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmCodigo.Focus();
                    return;
                }
                // Deletion returns before the code and name checks below, so it works on whatever
                // code is typed. The grid reloads even if the operator answers No.
                if (operacao.Equals("EXCL"))
                {
                    DialogResult d;
                    d = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (d == DialogResult.Yes)
                    {
                        // An empty return from Excluir means success; any other text is shown as
                        // the error.
                        msg = ChatAtividadeDAL.Excluir(atividade);
                        if (msg.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(msg, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    Mostragem();
                    CmCodigo.Focus();
                    return;
                }
                // Both checks always run and their messages are joined. Any non-empty result
                // blocks the save.
                Linha = "#146";
                msg = "";
                // Each check returns "" when the value is valid, so their joined text is empty
                // only if both pass.
                msg += ChatAtividadeDAL.ConsistirCodigo(CmCodigo.Text);
                msg += ChatAtividadeDAL.ConsistirNome(CmNome.Text);
                if (!msg.Equals(""))
                {
                    MessageBox.Show("Consistência " + msg + " " + Linha, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The code is set from the same box text again, together with the name that is
                // saved.
                atividade.Codigo = CmCodigo.Text;
                atividade.Nome = CmNome.Text;
                // Past the deletion branch, operacao can only be "INCL" or "ALTE" from the buttons
                // on this form.
                if (operacao.Equals("INCL"))
                {
                    msg = ChatAtividadeDAL.Incluir(atividade);
                    if (msg.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(msg, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    msg = ChatAtividadeDAL.Alterar(atividade);
                    if (msg.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(msg, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // The grid reloads whether the DAL call succeeded or returned an error message.
                Mostragem();
                CmCodigo.Focus();
            } catch(Exception erro)
            {
                // An exception from any step is shown, and the grid is not reloaded.
                System.Windows.Forms.MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Filling the code does not load the entry. Loading happens in cmCodigo_Leave when focus
        /// leaves the code box.
        /// </summary>
        private void cmTabela_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows, so the click is ignored.
            if (CmTabela.CurrentRow == null) return;
            // Cell 0 holds Codigo, the first column of the query in Mostragem.
            CmCodigo.Text = CmTabela.CurrentRow.Cells[0].Value.ToString(); ;
            CmCodigo.Focus();
        }

        /// <summary>
        /// Both options open the same search.
        /// </summary>
        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected item's text is compared, not its index.
            string opcao = CmFuncoes.Text;
            if (opcao.Equals("Pesquisar"))
            {
                Pesquisa();
            }
            if (opcao.Equals("Listar"))
            {
                Pesquisa();
            }
        }

        private void Mostragem()
        {
            // A new DataSet is built on each call, so reloading replaces the grid's source
            // entirely.
            DataSet ds = new DataSet();
            ds.Clear();
            // Pesquisar fills ds from this query. The grid then shows every row of ChatAtividades.
            Persistencia.Cadastro.PesquisaDAL.Pesquisar
            (
                "select Codigo, Nome from ChatAtividades ",
                ds
            );
            CmTabela.DataSource = ds;
            // The grid binds to the table named "Pesquisa" inside the set.
            CmTabela.DataMember = "Pesquisa";
            ds.Dispose();
        }

        private void Pesquisa()
        {
            // The dialog takes the DAL's name, permission screen, query and the dialog size from
            // the DAL instance.
            Visao.Cadastro.FmPesquisa form = new Visao.Cadastro.FmPesquisa(ChatAtividadeDAL.GetNome(), ChatAtividadeDAL.GetTelaPermissao(), ChatAtividadeDAL.GetQuery(), dal.GetLargura(), dal.GetAltura());
            // ShowDialog blocks until the dialog closes, so GetRetorno is read only after the
            // choice is made.
            form.ShowDialog();
            // An empty return means nothing was chosen, so the typed code stays.
            if (!form.GetRetorno().Equals(""))
            {
                // Setting the text does not load the entry; cmCodigo_Leave does that when focus
                // later leaves the box.
                CmCodigo.Text = form.GetRetorno();
                CmCodigo.Focus();
            }
            // ShowDialog does not dispose the form, so it is disposed here after its return value
            // is read.
            form.Dispose();
        }

        //* ********************************** * 
        //* MÉTODOS ABAIXO NÃO PODEM SER EDITADOS *
        //* ********************************** *
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip and the error provider, so disposing it releases both.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events. KeyPreview is set so the form's key handlers
        /// see keys typed in any field, and the code box forces upper case with at most 20
        /// characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.CmFuncoes = new System.Windows.Forms.ComboBox();
            this.CmCodigo = new System.Windows.Forms.TextBox();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.cmTab = new System.Windows.Forms.TabPage();
            this.CmNome = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.CmTabela = new System.Windows.Forms.DataGridView();
            this.CmSair = new System.Windows.Forms.Button();
            this.CmExcluir = new System.Windows.Forms.Button();
            this.CmEditar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.cmTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CmTabela)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 21);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Código";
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
            this.CmFuncoes.Location = new System.Drawing.Point(326, 18);
            this.CmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmFuncoes.Name = "CmFuncoes";
            this.CmFuncoes.Size = new System.Drawing.Size(215, 23);
            this.CmFuncoes.TabIndex = 7;
            this.CmFuncoes.TabStop = false;
            this.CmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // CmCodigo
            // 
            this.CmCodigo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmCodigo.Location = new System.Drawing.Point(89, 21);
            this.CmCodigo.MaxLength = 20;
            this.CmCodigo.Name = "CmCodigo";
            this.CmCodigo.Size = new System.Drawing.Size(60, 20);
            this.CmCodigo.TabIndex = 2;
            this.cmTip.SetToolTip(this.CmCodigo, "Entre com o código ou branco para inclusão.");
            this.CmCodigo.Enter += new System.EventHandler(this.cmCodigo_Enter);
            this.CmCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmCodigo_KeyDown);
            this.CmCodigo.Leave += new System.EventHandler(this.cmCodigo_Leave);
            // 
            // cmTip
            // 
            this.cmTip.IsBalloon = true;
            this.cmTip.ShowAlways = true;
            // 
            // cmErro
            // 
            this.cmErro.ContainerControl = this;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.cmTab);
            this.tabControl1.Location = new System.Drawing.Point(10, 50);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(535, 155);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.CmNome);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(527, 127);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Atividade";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // CmNome
            // 
            this.CmNome.Location = new System.Drawing.Point(100, 35);
            this.CmNome.MaxLength = 256;
            this.CmNome.Name = "CmNome";
            this.CmNome.Size = new System.Drawing.Size(408, 20);
            this.CmNome.TabIndex = 3;
            this.CmNome.Leave += new System.EventHandler(this.cmNome_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(23, 35);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Nome";
            // 
            // CmTabela
            // 
            this.CmTabela.AllowUserToAddRows = false;
            this.CmTabela.AllowUserToDeleteRows = false;
            this.CmTabela.AllowUserToOrderColumns = true;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.CmTabela.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.CmTabela.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CmTabela.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.CmTabela.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.CmTabela.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CmTabela.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.CmTabela.Location = new System.Drawing.Point(552, 2);
            this.CmTabela.Name = "CmTabela";
            this.CmTabela.ReadOnly = true;
            this.CmTabela.RowHeadersVisible = false;
            this.CmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.CmTabela.Size = new System.Drawing.Size(249, 272);
            this.CmTabela.TabIndex = 9;
            this.CmTabela.TabStop = false;
            this.CmTabela.Click += new System.EventHandler(this.cmTabela_Click);
            // 
            // CmSair
            // 
            this.CmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.CmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmSair.Location = new System.Drawing.Point(289, 224);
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
            this.CmExcluir.Location = new System.Drawing.Point(221, 224);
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
            this.CmEditar.Location = new System.Drawing.Point(153, 224);
            this.CmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmEditar.Name = "CmEditar";
            this.CmEditar.Size = new System.Drawing.Size(67, 46);
            this.CmEditar.TabIndex = 4;
            this.CmEditar.Text = "Editar";
            this.CmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmEditar.UseVisualStyleBackColor = true;
            this.CmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // FmChatAtividades
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(805, 275);
            this.Controls.Add(this.CmTabela);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.CmCodigo);
            this.Controls.Add(this.CmFuncoes);
            this.Controls.Add(this.CmSair);
            this.Controls.Add(this.CmExcluir);
            this.Controls.Add(this.CmEditar);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "FmChatAtividades";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Chat - Atividades de Chaters                                [FmChatAtividades]";
            this.Load += new System.EventHandler(this.fmChatAtividades_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmChatAtividades_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmChatAtividades_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CmTabela)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
