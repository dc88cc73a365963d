/*
 * Runs a Windows Forms screen that looks up, creates, edits and deletes natureza group records,
 * each made of a code and a name. Leaving the code field reads the record through
 * NaturezaGrupoDAL.Ler. That read sets the main button's caption to "Incluir" or "Alterar" and
 * enables the buttons according to the permission flags loaded when the form opens. Clicking a
 * button calls Confirmar, which reads the record again, validates the fields, runs the insert,
 * update or delete and refreshes the side grid. A search dialog, opened by function keys or the
 * function combo, or a click on a grid row only fills the code field; the lookup itself happens
 * when focus leaves it.
 */
using System;
using System.Windows.Forms;

namespace Visao.Cadastro
{
    public class fmNaturezasGrupos : Form
    {
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The caption of this button is the mode that cmCodigo_Leave hands to cmEditar_Click, so
        /// the two must agree on the texts "Incluir" and "Alterar".
        /// </summary>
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

        /// <summary>
        /// Only Pesquisa uses this instance, for the dialog width and height; every other
        /// NaturezaGrupoDAL call in the form goes through static members.
        /// </summary>
        private Persistencia.Cadastro.NaturezaGrupoDAL dal = new Persistencia.Cadastro.NaturezaGrupoDAL();
        /// <summary>
        /// Holds "S" or other values per right; the form reads Pesquisar, Incluir, Alterar, Excluir
        /// and Exibir, and Confirmar relies on the button states derived from them instead of
        /// checking them again.
        /// </summary>
        private Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();

        /// <summary>
        /// Owns the ToolTip and ErrorProvider created in InitializeComponent, and Dispose releases
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public fmNaturezasGrupos()
        {
            // Also wires every event handler, so no handler runs before this call.
            InitializeComponent();
        }

        private void fmNaturezasGrupos_Load(object sender, EventArgs e)
        {
            // Each entry pairs a value (codigo) with a caption (nome); the placeholder comes first
            // so the selection made when the list is bound starts no search.
            var funcao = new[]
            {
                new { codigo = ".", nome = "+ Funções " },
                new { codigo = "Pesquisar", nome = "Pesquisar e Listar " }
            };

            // DataSource is assigned before DisplayMember and ValueMember, so the two member names
            // apply to the already bound list.
            cmFuncoes.DataSource = funcao;
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";

            // Operators released with "T" skip the permission read, so the flags stay at whatever
            // values a new Permissao holds; any other release loads the group's rights for this
            // screen.
            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
            {
                // Ler fills the permissao object passed in; "fmbnaturezasGrupos" is the key under
                // which this screen's rights are read.
                Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmbnaturezasGrupos", permissao);
            }

            // The side grid is filled only when the operator may search, so without that right it
            // stays empty.
            if (permissao.Pesquisar.Equals("S"))
                Mostragem();
        }

        private void fmNaturezasGrupos_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (13) moves focus as Tab does, and marking it handled keeps the key from
            // reaching the control; Escape (27) closes the form.
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }

            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                Close();
            }
        }

        private void fmNaturezasGrupos_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so F11 and F12 open the search from any field.
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }

        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            // Clearing the mark on entry hides an earlier "Código Inválido." while the code is
            // retyped; cmCodigo_Leave sets it again if the new code still fails.
            cmErro.SetError(cmCodigo, "");
        }

        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            // A fresh object per lookup means the name shown below is the one Ler left for this
            // code, not one from an earlier lookup.
            var grupo = new Modelo.Cadastro.NaturezaGrupo();
            grupo.Codigo = cmCodigo.Text;

            var retorno = Persistencia.Cadastro.NaturezaGrupoDAL.Ler(grupo);
            // An empty return from Ler means the code was found, so the screen switches to edit
            // mode; any non-empty text means it is absent and the screen offers inclusion.
            if (retorno.Equals(""))
            {
                cmEditar.Text = "Alterar";

                // Both buttons are disabled before the flags are tested, so rights granted for a
                // previous code do not carry over; for example, with Alterar "S" and Excluir "N"
                // only the main button ends up enabled.
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;

                // The name is shown only if the operator holds at least one of the four rights;
                // otherwise the field keeps its previous text.
                if ((permissao.Incluir.Equals("S")) ||
                    (permissao.Alterar.Equals("S")) ||
                    (permissao.Excluir.Equals("S")) ||
                    (permissao.Exibir.Equals("S")))
                {
                    cmNome.Text = grupo.Nome;
                }

            }
            else
            {
                // A missing code is checked for format here only to flag it; the button still
                // switches to inclusion even when the code is rejected.
                if (!Persistencia.Cadastro.NaturezaGrupoDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(cmCodigo, "Código Inválido.");
                }

                // Exclusion stays disabled for a code that does not exist, so only Incluir, when
                // permitted, can act on it.
                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
            }
        }

        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 opens the search only while the code field has focus.
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

        private void cmNome_Leave(object sender, EventArgs e)
        {
            // The mark is cleared first so that a corrected name removes the earlier error;
            // ConsistirNome returns an empty string when the name is accepted.
            cmErro.SetError(cmNome, "");
            if (!Persistencia.Cadastro.NaturezaGrupoDAL.ConsistirNome(cmNome.Text).Equals(""))
            {
                cmErro.SetError(cmNome, "Nome Inválido.");
            }
        }
        private void cmEditar_Click(object sender, EventArgs e)
        {
            // Any caption other than "Incluir" leads to alteration, including the designer's
            // initial "Editar" when the code field has not yet been left.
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
            Confirmar("EXCL");
        }

        /// <summary>
        /// Takes "INCL", "ALTE" or "EXCL" and checks existence against a fresh Ler instead of the
        /// mode left on the button, so a record added or removed meanwhile is caught here; every
        /// message is shown as a dialog and focus returns to the code.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                string retorno;
                var grupo = new Modelo.Cadastro.NaturezaGrupo();
                grupo.Codigo = cmCodigo.Text;
                retorno = Persistencia.Cadastro.NaturezaGrupoDAL.Ler(grupo);
                // Ler returns an empty string when the code exists, so inclusion stops on an empty
                // result and alteration or exclusion stop on a non-empty one.
                if (retorno.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!retorno.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!retorno.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                // Exclusion returns before the code and name checks run, so a record can be
                // deleted whatever the name field holds.
                if (operacao.Equals("EXCL"))
                {
                    // Nothing is deleted unless the user answers Yes in this dialog.
                    DialogResult result = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        retorno = Persistencia.Cadastro.NaturezaGrupoDAL.Excluir(grupo);
                        if (retorno.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(retorno, "Falha na exclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // The grid is reloaded and focus goes back to the code even when the user
                    // answers No.
                    Mostragem();
                    cmCodigo.Focus();
                    return;
                }

                // Both check messages are joined, so one dialog lists every problem; an empty
                // total means both fields passed.
                retorno = "";
                // Each check returns an empty string on success, so when both fail the dialog
                // shows the code message followed directly by the name message.
                retorno += Persistencia.Cadastro.NaturezaGrupoDAL.ConsistirCodigo(cmCodigo.Text);
                retorno += Persistencia.Cadastro.NaturezaGrupoDAL.ConsistirNome(cmNome.Text);

                if (!retorno.Equals(""))
                {
                    MessageBox.Show("Consistencia: " + retorno, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                // The fields are copied again after the checks so the saved record carries the
                // name just validated, not the one Ler loaded.
                grupo.Codigo = cmCodigo.Text;
                grupo.Nome = cmNome.Text;

                if (operacao.Equals("INCL"))
                {
                    // Incluir, like Alterar and Excluir, returns an empty string on success; any
                    // other text is shown as the body of the failure dialog.
                    retorno = Persistencia.Cadastro.NaturezaGrupoDAL.Incluir(grupo);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Falha na inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                if (operacao.Equals("ALTE"))
                {
                    retorno = Persistencia.Cadastro.NaturezaGrupoDAL.Alterar(grupo);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Falha na alteração.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // The grid is reloaded after an insert or update whether or not it succeeded.
                Mostragem();
                cmCodigo.Focus();
            }
            catch (Exception erro)
            {
                // A failure thrown by any DAL call ends here, after the grid refresh and focus
                // change have been skipped.
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmTabela_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows, so a click on an empty grid does
            // nothing.
            if (cmTabela.CurrentRow == null) return;
            // Cell 0 is the Codigo column of the query in Mostragem; the focus change leads to the
            // code's Leave event, which looks the record up.
            cmCodigo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
            cmCodigo.Focus();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            string funcao;

            // The first entry "." is a placeholder title; only "Pesquisar" triggers an action.
            funcao = cmFuncoes.SelectedValue.ToString();
            if (funcao.Equals("Pesquisar"))
            {
                Pesquisa();
            }
        }
        /// <summary>
        /// Builds a new DataSet on each call and rebinds the grid to it, replacing whatever rows it
        /// showed before; every record of the table is listed, with no filter.
        /// </summary>
        private void Mostragem()
        {
            var data = new System.Data.DataSet();
            data.Clear();
            // The grid binds to the table named "Pesquisa", the name this query fills inside the
            // DataSet.
            Persistencia.Cadastro.PesquisaDAL.Pesquisar("select Codigo, Nome from NaturezasGrupos ", data);
            cmTabela.DataSource = data;
            cmTabela.DataMember = "Pesquisa";
            data.Dispose();
        }

        private void Pesquisa()
        {
            // The title, permission screen and query come from static getters, while the size
            // comes from the dal instance.
            var pesquisa = new Visao.Cadastro.FmPesquisa(Persistencia.Cadastro.NaturezaGrupoDAL.GetNome(), Persistencia.Cadastro.NaturezaGrupoDAL.GetTelaPermissao(), Persistencia.Cadastro.NaturezaGrupoDAL.GetQuery(),
                dal.GetLargura(), dal.GetAltura());
            // ShowDialog blocks until the search closes, so GetRetorno is read only after the
            // choice is made.
            pesquisa.ShowDialog();
            // An empty result means the search closed without a choice, so the code field keeps
            // its text.
            if (!pesquisa.GetRetorno().Equals(""))
            {
                // If focus is already in the code field, as after F1, Focus raises no Leave, so
                // the lookup waits until the user leaves the field.
                cmCodigo.Text = pesquisa.GetRetorno();
                cmCodigo.Focus();
            }
            // The result is read before Dispose, because the dialog is not used again after this
            // line.
            pesquisa.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the ToolTip and ErrorProvider are added to components, so they are released
            // here along with the container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the code field to at most 6 characters and the name to 40, and makes the grid
        /// read-only with full-row selection. It turns on KeyPreview so the form's key handlers see
        /// keys first, and attaches Load, key, Enter, Leave and Click handlers to the form and its
        /// controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmNaturezasGrupos));
            this.label1 = new System.Windows.Forms.Label();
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
            this.cmSair = new System.Windows.Forms.Button();
            this.cmExcluir = new System.Windows.Forms.Button();
            this.cmEditar = new System.Windows.Forms.Button();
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
            this.cmFuncoes.Location = new System.Drawing.Point(326, 18);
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
            this.cmCodigo.Enter += new System.EventHandler(this.cmCodigo_Enter);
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
            this.tabControl1.Location = new System.Drawing.Point(10, 50);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(535, 134);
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
            this.cmTab.Size = new System.Drawing.Size(527, 106);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Grupo";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // cmNome
            // 
            this.cmNome.Location = new System.Drawing.Point(100, 35);
            this.cmNome.MaxLength = 40;
            this.cmNome.Name = "cmNome";
            this.cmNome.Size = new System.Drawing.Size(408, 20);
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
            this.cmTabela.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmTabela.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.cmTabela.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.cmTabela.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cmTabela.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.cmTabela.Location = new System.Drawing.Point(551, 0);
            this.cmTabela.Name = "cmTabela";
            this.cmTabela.ReadOnly = true;
            this.cmTabela.RowHeadersVisible = false;
            this.cmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cmTabela.Size = new System.Drawing.Size(215, 246);
            this.cmTabela.TabIndex = 9;
            this.cmTabela.TabStop = false;
            this.cmTabela.Click += new System.EventHandler(this.cmTabela_Click);
            // 
            // cmSair
            // 
            this.cmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmSair.Location = new System.Drawing.Point(289, 190);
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
            this.cmExcluir.Location = new System.Drawing.Point(221, 190);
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
            this.cmEditar.Image = global::Visao.Properties.Resources.Incluir;
            this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmEditar.Location = new System.Drawing.Point(153, 190);
            this.cmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEditar.Name = "cmEditar";
            this.cmEditar.Size = new System.Drawing.Size(67, 46);
            this.cmEditar.TabIndex = 4;
            this.cmEditar.Text = "Editar";
            this.cmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmEditar.UseVisualStyleBackColor = true;
            this.cmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // fmNaturezasGrupos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(765, 247);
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
            this.Name = "fmNaturezasGrupos";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Grupos de Naturezas";
            this.Load += new System.EventHandler(this.fmNaturezasGrupos_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmNaturezasGrupos_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmNaturezasGrupos_KeyPress);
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
