/*
 * Maintains price groups. The operator types or looks up a code, and leaving the code field reads
 * the record and turns cmEditar into an insert or update button according to the operator's
 * permissions. Confirmar reads the code again, validates the fields through GrupoPrecoDAL, writes
 * the record and reloads the side grid through Mostragem. Permissions are loaded once in Load into
 * the permissao field, and Load and cmCodigo_Leave read them. Lookups go through the shared
 * FmPesquisa dialog, opened by F1 or the functions combo, and a grid click copies a code back into
 * the field.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace Visao.Cadastro
{
    /// <summary>
    /// Price group maintenance screen. The code field selects the record. The Editar button
    /// switches between insert and update according to whether the code exists. The grid on the
    /// right lists the groups stored with Finalidade 'PC'.
    /// </summary>
    public class fmGruposPrecos : System.Windows.Forms.Form
    {
        /// <summary>
        /// Used only for the lookup dialog's width and height; every other GrupoPrecoDAL call here
        /// is static.
        /// </summary>
        private Persistencia.Cadastro.GrupoPrecoDAL dal = new Persistencia.Cadastro.GrupoPrecoDAL();
        /// <summary>
        /// Stays as constructed when OperadorLiberacao is "T", because Load then skips
        /// PermissaoDAL.Ler. Every check below then depends on the default values of Permissao.
        /// </summary>
        Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmEditar;
        private System.Windows.Forms.Button cmExcluir;
        private System.Windows.Forms.Button cmSair;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ComboBox cmFuncoes;
        private System.Windows.Forms.TextBox cmCodigo;
        private System.Windows.Forms.ToolTip cmTip;
        private System.Windows.Forms.ErrorProvider cmErro;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage cmTab;
        private System.Windows.Forms.TextBox cmNome;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView cmTabela;
        private System.ComponentModel.IContainer components = null;

        public fmGruposPrecos()
        {
            InitializeComponent();
        }

        private void fmGruposPrecos_Load(object sender, System.EventArgs e)
        {
            // The field starts as "PC", and no record is read until focus leaves it.
            cmCodigo.Text = "PC";
            // Index 0 is a placeholder. SelectedIndexChanged ignores any text other than
            // "Pesquisar" and "Listar", so selecting it in Load opens nothing.
            cmFuncoes.Items.Insert(0, "+ Funções");
            cmFuncoes.Items.Insert(1, "Pesquisar");
            cmFuncoes.Items.Insert(2, "Listar");
            cmFuncoes.SelectedItem = "+ Funções";
            // Permissions are read for screen "fmGrupos" only for operators whose
            // OperadorLiberacao is not "T".
            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
            {
                Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmGrupos", permissao);
            }
            // Without Pesquisar "S" the grid starts empty, but Confirmar still refreshes it after
            // each operation.
            if (permissao.Pesquisar.Equals("S")) Mostragem();
        }

        /// <summary>
        /// KeyPreview is on, so this runs before the focused control. Enter is turned into Tab,
        /// which moves focus and fires the Leave validations. Esc closes the form.
        /// </summary>
        private void fmGruposPrecos_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)
            {
                // Marking the key handled keeps Enter from reaching the focused control, and the
                // queued Tab then moves focus as a real Tab would.
                e.Handled = true;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                // Closes with no confirmation, so values typed but not confirmed are dropped.
                Close();
            }
        }

        /// <summary>
        /// Ler returning "" means the code was found and x was filled. That case switches the form
        /// to update mode; any other reply switches it to insert mode. The button text set here is
        /// what cmEditar_Click later reads to pick the operation.
        /// </summary>
        private void cmCodigo_Leave(object sender, System.EventArgs e)
        {
            // Cleared first so that a code flagged earlier loses its error once it is found or
            // becomes valid.
            cmErro.SetError(cmCodigo, "");
            Modelo.Cadastro.GrupoPreco x = new Modelo.Cadastro.GrupoPreco();
            x.Codigo = cmCodigo.Text;
            string resp = Persistencia.Cadastro.GrupoPrecoDAL.Ler(x);
            if (resp.Equals(""))
            {
                cmEditar.Text = "Alterar";
                // Both buttons are disabled before the permission checks so that rights from an
                // earlier code never remain.
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;
                // The name is copied only when at least one permission is "S". Otherwise cmNome
                // keeps whatever it held before.
                if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
                {
                    // x.Nome was filled by Ler in this found case.
                    cmNome.Text = x.Nome;
                }
            }
            else
            {
                // The code is validated only when it was not found, since an existing code is
                // already valid.
                if (!Persistencia.Cadastro.GrupoPrecoDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(cmCodigo, "Código Inválido.");
                }
                // cmNome is left untouched, so the name shown for an earlier code is what an
                // insert writes unless it is edited.
                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                // Deletion is not offered for a code that was not found.
                cmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
            }
        }

        private void cmCodigo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // F1 in the code field opens the same lookup as the combo.
            if (e.KeyCode == System.Windows.Forms.Keys.F1)
            {
                Pesquisa();
            }
        }

        private void cmNome_Leave(object sender, System.EventArgs e)
        {
            // The name is checked here only as it loses focus; Confirmar checks it again before
            // writing.
            cmErro.SetError(cmNome, "");
            if (!Persistencia.Cadastro.GrupoPrecoDAL.ConsistirNome(cmNome.Text).Equals(""))
            {
                cmErro.SetError(cmNome, "Nome Inválido.");
            }
        }

        /// <summary>
        /// The operation comes from the button text set in cmCodigo_Leave. Renaming "Incluir" here
        /// or there changes which operation runs.
        /// </summary>
        private void cmEditar_Click(object sender, System.EventArgs e)
        {
            // Any other text, including the designer's "Editar" before the code field is first
            // left, runs an update.
            if (cmEditar.Text.Equals("Incluir")) { Confirmar("INCL"); }
            else { Confirmar("ALTE"); }
        }

        private void cmExcluir_Click(object sender, System.EventArgs e)
        {
            // Confirmar reads the code again, so it shows "Não existe." if the record is gone by
            // the time the button is pressed.
            Confirmar("EXCL");
        }

        private void cmSair_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Operation codes are "INCL", "ALTE" and "EXCL". The code is read again here because it
        /// may have changed since cmCodigo_Leave. Insert needs it absent; update and delete need it
        /// present.
        /// </summary>
        private void Confirmar(string operacao)
        {
            // An exception from any DAL call lands in the catch below, and the grid is then not
            // refreshed.
            try
            {
                string resp;
                Modelo.Cadastro.GrupoPreco x = new Modelo.Cadastro.GrupoPreco();
                x.Codigo = cmCodigo.Text;
                resp = Persistencia.Cadastro.GrupoPrecoDAL.Ler(x);
                // An empty resp means the code was found. These three checks reject INCL when the
                // code is found, and ALTE or EXCL when it is not.
                if (resp.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!resp.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!resp.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                // Deletion skips the code and name validation. The grid is refreshed even when the
                // operator answers No.
                if (operacao.Equals("EXCL"))
                {
                    System.Windows.Forms.DialogResult decisao = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (decisao == System.Windows.Forms.DialogResult.Yes)
                    {
                        resp = Persistencia.Cadastro.GrupoPrecoDAL.Excluir(x);
                        if (resp.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(resp, "Erro na exclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    Mostragem();
                    cmCodigo.Focus();
                    return;
                }
                // Both validation messages are joined. Any non-empty text means at least one field
                // failed, and nothing is written.
                resp = "";
                // Example: if both checks fail, resp holds the code message followed by the name
                // message, shown in one box.
                resp += Persistencia.Cadastro.GrupoPrecoDAL.ConsistirCodigo(cmCodigo.Text);
                resp += Persistencia.Cadastro.GrupoPrecoDAL.ConsistirNome(cmNome.Text);

                if (!resp.Equals(""))
                {
                    MessageBox.Show("Consistência: " + resp, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Nome from the edit box overwrites what Ler loaded into x, so the update writes
                // the values on screen.
                x.Codigo = cmCodigo.Text;
                x.Nome = cmNome.Text;
                if (operacao.Equals("INCL"))
                {
                    resp = Persistencia.Cadastro.GrupoPrecoDAL.Incluir(x);
                    if (resp.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(resp, "Erro na inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // INCL and ALTE are separate ifs; since operacao holds one code, at most one of
                // them runs.
                if (operacao.Equals("ALTE"))
                {
                    resp = Persistencia.Cadastro.GrupoPrecoDAL.Alterar(x);
                    if (resp.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(resp, "Erro na alteração.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // The reload runs after a success and after a DAL error text alike; only a
                // validation failure returns before it.
                Mostragem();
                cmCodigo.Focus();
            }
            catch (Exception x)
            {
                // Only the exception's message is shown, and focus and grid stay as they were.
                MessageBox.Show(x.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Both entries open the same lookup. Picking the already selected entry again does not
            // fire SelectedIndexChanged, because the index does not change.
            string procurar = cmFuncoes.Text;
            if (procurar.Equals("Pesquisar"))
            {
                Pesquisa();
            }
            if (procurar.Equals("Listar"))
            {
                Pesquisa();
            }
        }

        private void cmTabela_Click(object sender, System.EventArgs e)
        {
            // A click when there is no current row does nothing.
            if (cmTabela.CurrentRow == null) return;
            // Copies the first column (Grupo) into the code field. The lookup itself runs only
            // when focus leaves that field.
            cmCodigo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
            cmCodigo.Focus();
        }

        private void Pesquisa()
        {
            // The title, permission screen and query come from GrupoPrecoDAL, and FmPesquisa
            // clamps the width and height it is given.
            FmPesquisa form = new FmPesquisa(Persistencia.Cadastro.GrupoPrecoDAL.GetNome(), Persistencia.Cadastro.GrupoPrecoDAL.GetTelaPermissao(), Persistencia.Cadastro.GrupoPrecoDAL.GetQuery(), dal.GetLargura(), dal.GetAltura());
            // Modal: the lines below run only after the lookup closes.
            form.ShowDialog();
            // "" means the lookup was closed with Esc or without a choice, so the current code is
            // kept.
            if (!form.GetRetorno().Equals(""))
            {
                cmCodigo.Text = form.GetRetorno();
                // Focus goes to the code field, so leaving it again runs cmCodigo_Leave for the
                // chosen code.
                cmCodigo.Focus();
            }
            // The result is read before disposal, and the dialog is not reused.
            form.Dispose();
        }

        /// <summary>
        /// Reloads the grid with the price groups. The grid binds to the table named "Pesquisa",
        /// which PesquisaDAL.Pesquisar fills in ds.
        /// </summary>
        private void Mostragem()
        {
            // A new DataSet is made on each call, so rows from an earlier load never mix with the
            // new ones.
            DataSet ds = new DataSet();
            ds.Clear();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar("select Grupo, Nome from Grupos where Finalidade = 'PC'", ds);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            cmTabela.DataSource = null;
            cmTabela.DataSource = ds;
            cmTabela.DataMember = "Pesquisa";
            // Disposing a DataSet does not clear its tables, so the bound grid keeps its rows.
            ds.Dispose();
        }

        /// <summary>
        /// components holds the tooltip and the error provider, so they are disposed with the form.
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
		/// The code box takes at most 6 characters and the name at most 20. The combo and grid have
		/// TabStop off, so the Tab sent for Enter never lands on them.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmGruposPrecos));
            this.label1 = new System.Windows.Forms.Label();
            this.cmEditar = new System.Windows.Forms.Button();
            this.cmExcluir = new System.Windows.Forms.Button();
            this.cmSair = new System.Windows.Forms.Button();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.cmFuncoes = new System.Windows.Forms.ComboBox();
            this.cmCodigo = new System.Windows.Forms.TextBox();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.cmTab = new System.Windows.Forms.TabPage();
            this.cmNome = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmTabela = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.cmTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmTabela)).BeginInit();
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
            // cmEditar
            // 
            this.cmEditar.Image = global::Visao.Properties.Resources.Incluir;
            this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmEditar.Location = new System.Drawing.Point(68, 252);
            this.cmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEditar.Name = "cmEditar";
            this.cmEditar.Size = new System.Drawing.Size(67, 46);
            this.cmEditar.TabIndex = 4;
            this.cmEditar.Text = "Editar";
            this.cmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmEditar.UseVisualStyleBackColor = true;
            this.cmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // cmExcluir
            // 
            this.cmExcluir.Image = global::Visao.Properties.Resources.Excluir;
            this.cmExcluir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmExcluir.Location = new System.Drawing.Point(136, 252);
            this.cmExcluir.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmExcluir.Name = "cmExcluir";
            this.cmExcluir.Size = new System.Drawing.Size(67, 46);
            this.cmExcluir.TabIndex = 5;
            this.cmExcluir.Text = "Excluir";
            this.cmExcluir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmExcluir.UseVisualStyleBackColor = true;
            this.cmExcluir.Click += new System.EventHandler(this.cmExcluir_Click);
            // 
            // cmSair
            // 
            this.cmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmSair.Location = new System.Drawing.Point(204, 252);
            this.cmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(67, 46);
            this.cmSair.TabIndex = 6;
            this.cmSair.Text = "Sair";
            this.cmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmSair.UseVisualStyleBackColor = true;
            this.cmSair.Click += new System.EventHandler(this.cmSair_Click);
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
            this.cmFuncoes.Location = new System.Drawing.Point(165, 18);
            this.cmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new System.Drawing.Size(215, 23);
            this.cmFuncoes.TabIndex = 7;
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // cmCodigo
            // 
            this.cmCodigo.Location = new System.Drawing.Point(89, 21);
            this.cmCodigo.MaxLength = 6;
            this.cmCodigo.Name = "cmCodigo";
            this.cmCodigo.Size = new System.Drawing.Size(60, 20);
            this.cmCodigo.TabIndex = 2;
            this.cmTip.SetToolTip(this.cmCodigo, "Entre com o código ou branco para inclusão.");
            this.cmCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmCodigo_KeyDown);
            this.cmCodigo.Leave += new System.EventHandler(this.cmCodigo_Leave);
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
            this.tabControl1.Location = new System.Drawing.Point(2, 92);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(378, 134);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.cmNome);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(370, 106);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Grupo de Preço";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // cmNome
            // 
            this.cmNome.Location = new System.Drawing.Point(100, 35);
            this.cmNome.MaxLength = 20;
            this.cmNome.Name = "cmNome";
            this.cmNome.Size = new System.Drawing.Size(174, 20);
            this.cmNome.TabIndex = 3;
            this.cmNome.Leave += new System.EventHandler(this.cmNome_Leave);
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
            // cmTabela
            // 
            this.cmTabela.AllowUserToAddRows = false;
            this.cmTabela.AllowUserToDeleteRows = false;
            this.cmTabela.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cmTabela.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.cmTabela.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.cmTabela.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.cmTabela.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.cmTabela.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cmTabela.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.cmTabela.Location = new System.Drawing.Point(384, 18);
            this.cmTabela.Name = "cmTabela";
            this.cmTabela.ReadOnly = true;
            this.cmTabela.RowHeadersVisible = false;
            this.cmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cmTabela.Size = new System.Drawing.Size(214, 280);
            this.cmTabela.TabIndex = 10;
            this.cmTabela.TabStop = false;
            this.cmTabela.Click += new System.EventHandler(this.cmTabela_Click);
            // 
            // fmGruposPrecos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(598, 311);
            this.Controls.Add(this.cmTabela);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmCodigo);
            this.Controls.Add(this.cmFuncoes);
            this.Controls.Add(this.cmSair);
            this.Controls.Add(this.cmExcluir);
            this.Controls.Add(this.cmEditar);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "fmGruposPrecos";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Grupos de Preços";
            this.Load += new System.EventHandler(this.fmGruposPrecos_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmGruposPrecos_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmTabela)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
