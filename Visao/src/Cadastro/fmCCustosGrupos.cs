/*
 * Maintains cost-center groups, each a code and a name, through a lookup field, a name field, edit
 * buttons and a grid of all groups. The permissions are read into the shared permissao object at
 * load time, and later handlers check its "S" flags to decide what to enable or show. Leaving the
 * code field looks the group up and sets the cmEditar caption. cmEditar_Click later reads that
 * caption to choose between an insert and an update. Grid clicks and the search dialog only put a
 * code into cmCodigo and focus it, so the lookup runs when focus next leaves that field. All saves
 * and deletes go through Confirmar, which refreshes the grid afterwards.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Cadastro;
using Persistencia.Cadastro;

namespace Visao.Cadastro
{
    public class fmCCustosGrupos : Form
    {
        private Label label1;
        private Button cmEditar;
        private Button cmExcluir;
        private Button cmSair;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ComboBox cmFuncoes;
        private TextBox cmCodigo;
        private ToolTip cmTip;
        private ErrorProvider cmErro;
        private TabControl tabControl1;
        private TabPage cmTab;
        private TextBox cmNome;
        private Label label2;
        private DataGridView cmTabela;
        /// <summary>
        /// Used only to supply the search dialog's settings; reads, writes and validation call
        /// static CCustoGrupoDAL methods instead.
        /// </summary>
        private readonly CCustoGrupoDAL dal = new CCustoGrupoDAL();
        /// <summary>
        /// Filled once in the Load handler; later handlers only compare its fields to "S", so
        /// rights changed elsewhere take effect only after the form is reopened.
        /// </summary>
        private readonly Permissao permissao = new Permissao();
        private System.ComponentModel.IContainer components = null;

        public fmCCustosGrupos()
        {
            InitializeComponent();
        }

        private void fmCCustosGrupos_Load(object sender, EventArgs e)
        {
            // The form opens with code "1" in place; its lookup runs only when focus leaves the
            // field.
            cmCodigo.Text = "1";

            // Setting SelectedItem below fires SelectedIndexChanged, but that handler ignores "+
            // Funções", so opening the form starts no search.
            cmFuncoes.Items.Insert(0, "+ Funções");
            cmFuncoes.Items.Insert(1, "Pesquisar");
            cmFuncoes.Items.Insert(2, "Listar");
            cmFuncoes.SelectedItem = "+ Funções";

            // Operators whose release flag is "T" skip the permission read, so their rights stay
            // whatever the new Permissao object starts with.
            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                // The form key is passed as a literal, so renaming the class does not change which
                // permission record is read.
                PermissaoDAL.Ler(Comum.OperadorGrupo, "fmCCustosGrupos", permissao);
            }
            // The grid is filled only when the group may search; without that right it stays empty
            // until a save or delete refreshes it.
            if (permissao.Pesquisar.Equals("S")) Mostragem();
        }

        private void fmCCustosGrupos_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is turned into Tab so the user can move between fields with it; Handled stops
            // the default Enter action. KeyPreview is on, so this runs before the focused control
            // gets the key.
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)
            {
                e.Handled = true;
                // The Tab keystroke is posted to the focused control, so focus moves along the
                // TabIndex order set in InitializeComponent.
                SendKeys.Send("{TAB}");
            }

            // Escape closes the form from any field.
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                Close();
            }
        }

        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCodigo, "");
            var g = new CCustoGrupo();
            // Only this lookup trims the code; Confirmar passes cmCodigo.Text as typed.
            g.Codigo = cmCodigo.Text.Trim();

            // CCustoGrupoDAL.Ler returns an empty string when the code exists and fills g, so the
            // empty branch is the "found" path and the button becomes "Alterar".
            if (CCustoGrupoDAL.Ler(g).Equals(""))
            {
                cmEditar.Text = "Alterar";
                // Both buttons are disabled first and then re-enabled per right; for example, with
                // Alterar "S" and Excluir "N", only cmEditar ends up enabled.
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;
                // The name is shown only if the group holds at least one of these rights;
                // otherwise the field keeps its previous text.
                if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") ||
                    permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
                {
                    cmNome.Text = g.Nome;
                }
            }
            else
            {
                // A code that is not found only gets an error mark if it also fails validation;
                // the button still switches to "Incluir" either way.
                if (!CCustoGrupoDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(cmCodigo, "Código Inválido.");
                }
                cmEditar.Text = "Incluir";
                // For a code that is not on file, Excluir stays disabled whatever the rights, and
                // cmEditar is enabled only with the insert right.
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
            }
        }

        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 in the code field opens the same search dialog as the combo box.
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

        private void cmNome_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNome, "");
            // Any non-empty text from ConsistirNome counts as invalid; the mark shows a fixed
            // message instead of the returned one.
            if (!CCustoGrupoDAL.ConsistirNome(cmNome.Text).Equals(""))
            {
                cmErro.SetError(cmNome, "Nome Inválido.");
            }
        }

        private void cmEditar_Click(object sender, EventArgs e)
        {
            // The action is picked from the button caption set in cmCodigo_Leave, so that caption
            // text must stay exactly "Incluir" or "Alterar".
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
            // Deletion uses the same path as the other operations, so the existence check and the
            // confirmation prompt run there.
            Confirmar("EXCL");
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The operation is one of "INCL", "ALTE" or "EXCL". Existence is checked again when the
        /// button is clicked instead of relying on the state set by cmCodigo_Leave. An exception
        /// from any DAL call is caught at the end, its message is shown, and the grid is not
        /// refreshed.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                string Operacoesqlretorno;
                var g = new CCustoGrupo();
                g.Codigo = cmCodigo.Text;
                // Ler also fills g when the record exists; for an update, g.Nome is overwritten
                // further down before saving.
                Operacoesqlretorno = CCustoGrupoDAL.Ler(g);
                // Ler returns an empty string when the record exists, so an empty result blocks an
                // insert and a non-empty result blocks a change or delete.
                if (Operacoesqlretorno.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if ((!Operacoesqlretorno.Equals("")) && (operacao.Equals("ALTE")))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                // A delete of a missing code stops here, before the confirmation prompt.
                if ((!Operacoesqlretorno.Equals("")) && (operacao.Equals("EXCL")))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                // A delete needs only the existence check and a Yes answer; the code and name are
                // not validated first.
                if (operacao.Equals("EXCL"))
                {
                    var r = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (r == DialogResult.Yes)
                    {
                        // The returned text is reused: empty means success, and anything else is
                        // shown as the error.
                        Operacoesqlretorno = CCustoGrupoDAL.Excluir(g);
                        if (Operacoesqlretorno.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(Operacoesqlretorno, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // The grid is reloaded even when the user answers No, so the list reflects the
                    // table's current state.
                    Mostragem();
                    cmCodigo.Focus();
                    return;
                }
                // The result is reset here so the validation messages below are not appended to
                // the read result; each Consistir call returns an empty string when the value is
                // valid, and their texts are joined into one message.
                Operacoesqlretorno = "";
                Operacoesqlretorno += CCustoGrupoDAL.ConsistirCodigo(cmCodigo.Text);
                Operacoesqlretorno += CCustoGrupoDAL.ConsistirNome(cmNome.Text);
                if (!Operacoesqlretorno.Equals(""))
                {
                    MessageBox.Show("Consistência " + Operacoesqlretorno, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                // The fields are read again after validation so the saved values match what was
                // validated.
                g.Codigo = cmCodigo.Text;
                g.Nome = cmNome.Text;
                // Insert and update each show their own success or error message, then both fall
                // through to the shared refresh.
                if (operacao.Equals("INCL"))
                {
                    Operacoesqlretorno = CCustoGrupoDAL.Incluir(g);
                    if (Operacoesqlretorno.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(Operacoesqlretorno, "Erro....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    Operacoesqlretorno = CCustoGrupoDAL.Alterar(g);
                    if (Operacoesqlretorno.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(Operacoesqlretorno, "Erro......", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // The grid is reloaded whether the DAL call succeeded or returned an error text.
                Mostragem();
                cmCodigo.Focus();
            }
            catch (Exception z)
            {
                // The focus stays where it was, because cmCodigo.Focus is skipped on this path.
                MessageBox.Show(z.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            string funcao;
            // The combo is a drop-down list, so Text is always one of the three inserted items.
            funcao = cmFuncoes.Text;

            // Because the event fires only on a change, choosing the item already selected does
            // not open the dialog again.
            if (funcao.Equals("Pesquisar"))
            {
                Pesquisa();
            }

            // "Listar" opens the same search dialog as "Pesquisar".
            if (funcao.Equals("Listar"))
            {
                Pesquisa();
            }
        }

        private void cmTabela_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows, for example when it was never filled
            // for lack of the search right.
            if (cmTabela.CurrentRow == null) return;
            // Cells[0] is the Codigo column from Mostragem's query; Focus is called so leaving the
            // code field later runs cmCodigo_Leave and loads the picked group.
            cmCodigo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
            cmCodigo.Focus();
        }

        private void Pesquisa()
        {
            // The five constructor arguments all come from dal's getters, so this dialog's title,
            // query and size are set in the DAL class.
            FmPesquisa form = new FmPesquisa(dal.GetNome(), dal.GetTelaPermissao(), dal.GetQuery(), dal.GetLargura(), dal.GetAltura());

            // ShowDialog blocks until the dialog closes, so GetRetorno is read only after the user
            // has chosen or cancelled.
            form.ShowDialog();

            // An empty return means the dialog was closed without a choice, so the typed code is
            // kept.
            if (!form.GetRetorno().Equals(""))
            {
                cmCodigo.Text = form.GetRetorno();
                cmCodigo.Focus();
            }

            // A form shown with ShowDialog is not disposed when it closes, so it is released here
            // after its return value is read.
            form.Dispose();
        }

        private void Mostragem()
        {
            var ds = new DataSet();
            ds.Clear();
            // The query has no ORDER BY, so the row order is whatever the database returns; the
            // user can still reorder the columns.
            PesquisaDAL.Pesquisar("select Codigo, Nome from CCustosGrupos", ds);
            cmTabela.DataSource = ds;
            // Pesquisar is expected to fill a table named "Pesquisa"; DataMember must match that
            // name.
            cmTabela.DataMember = "Pesquisa";
            // The grid stays bound to this DataSet after the call; only the local reference is
            // released.
            ds.Dispose();
        }

        /// <summary>
        /// components holds the tooltip and the error provider, so disposing it releases both with
        /// the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires every event handler used above. KeyPreview is
        /// set to true so the form's KeyPress sees keys first. The code field is limited to 6
        /// characters and the name to 20. The grid is read-only with full-row selection, and rows
        /// cannot be added or deleted in it, so changes go only through the buttons.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmCCustosGrupos));
            label1 = new Label();
            cmEditar = new Button();
            cmExcluir = new Button();
            cmSair = new Button();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            cmFuncoes = new ComboBox();
            cmCodigo = new TextBox();
            cmTip = new ToolTip(components);
            cmErro = new ErrorProvider(components);
            tabControl1 = new TabControl();
            cmTab = new TabPage();
            cmNome = new TextBox();
            label2 = new Label();
            cmTabela = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(cmErro)).BeginInit();
            tabControl1.SuspendLayout();
            cmTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(cmTabela)).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new Point(10, 21);
            label1.Margin = new Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new Size(36, 15);
            label1.TabIndex = 1;
            label1.Text = "Código";
            // 
            // cmEditar
            // 
            cmEditar.Image = Visao.Properties.Resources.Incluir;
            cmEditar.ImageAlign = ContentAlignment.MiddleLeft;
            cmEditar.Location = new Point(68, 252);
            cmEditar.Margin = new Padding(2, 3, 2, 3);
            cmEditar.Name = "cmEditar";
            cmEditar.Size = new Size(67, 46);
            cmEditar.TabIndex = 4;
            cmEditar.Text = "Editar";
            cmEditar.TextAlign = ContentAlignment.MiddleRight;
            cmEditar.UseVisualStyleBackColor = true;
            cmEditar.Click += new EventHandler(cmEditar_Click);
            // 
            // cmExcluir
            // 
            cmExcluir.Image = Visao.Properties.Resources.Excluir;
            cmExcluir.ImageAlign = ContentAlignment.MiddleLeft;
            cmExcluir.Location = new Point(136, 252);
            cmExcluir.Margin = new Padding(2, 3, 2, 3);
            cmExcluir.Name = "cmExcluir";
            cmExcluir.Size = new Size(67, 46);
            cmExcluir.TabIndex = 5;
            cmExcluir.Text = "Excluir";
            cmExcluir.TextAlign = ContentAlignment.MiddleRight;
            cmExcluir.UseVisualStyleBackColor = true;
            cmExcluir.Click += new EventHandler(cmExcluir_Click);
            // 
            // cmSair
            // 
            cmSair.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cmSair.Image = Visao.Properties.Resources.SAIR;
            cmSair.ImageAlign = ContentAlignment.MiddleLeft;
            cmSair.Location = new Point(204, 252);
            cmSair.Margin = new Padding(2, 3, 2, 3);
            cmSair.Name = "cmSair";
            cmSair.Size = new Size(67, 46);
            cmSair.TabIndex = 6;
            cmSair.Text = "Sair";
            cmSair.TextAlign = ContentAlignment.MiddleRight;
            cmSair.UseVisualStyleBackColor = true;
            cmSair.Click += new EventHandler(cmSair_Click);
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "Código";
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "Nome";
            // 
            // cmFuncoes
            // 
            cmFuncoes.DropDownStyle = ComboBoxStyle.DropDownList;
            cmFuncoes.FormattingEnabled = true;
            cmFuncoes.Location = new Point(165, 18);
            cmFuncoes.Margin = new Padding(2, 3, 2, 3);
            cmFuncoes.Name = "cmFuncoes";
            cmFuncoes.Size = new Size(215, 23);
            cmFuncoes.TabIndex = 7;
            cmFuncoes.TabStop = false;
            cmFuncoes.SelectedIndexChanged += new EventHandler(cmFuncoes_SelectedIndexChanged);
            // 
            // cmCodigo
            // 
            cmCodigo.Location = new Point(89, 21);
            cmCodigo.MaxLength = 6;
            cmCodigo.Name = "cmCodigo";
            cmCodigo.Size = new Size(60, 20);
            cmCodigo.TabIndex = 2;
            cmTip.SetToolTip(cmCodigo, "Entre com o código ou branco para inclusão.");
            cmCodigo.KeyDown += new KeyEventHandler(cmCodigo_KeyDown);
            cmCodigo.Leave += new EventHandler(cmCodigo_Leave);
            // 
            // cmTip
            // 
            cmTip.IsBalloon = true;
            cmTip.ShowAlways = true;
            // 
            // cmErro
            // 
            cmErro.ContainerControl = this;
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(cmTab);
            tabControl1.Location = new Point(2, 92);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(378, 134);
            tabControl1.TabIndex = 3;
            tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            cmTab.Controls.Add(cmNome);
            cmTab.Controls.Add(label2);
            cmTab.Location = new Point(4, 24);
            cmTab.Name = "cmTab";
            cmTab.Padding = new Padding(3);
            cmTab.Size = new Size(370, 106);
            cmTab.TabIndex = 0;
            cmTab.Text = "Grupo";
            cmTab.UseVisualStyleBackColor = true;
            // 
            // cmNome
            // 
            cmNome.Location = new Point(100, 35);
            cmNome.MaxLength = 20;
            cmNome.Name = "cmNome";
            cmNome.Size = new Size(174, 20);
            cmNome.TabIndex = 3;
            cmNome.Leave += new EventHandler(cmNome_Leave);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new Point(23, 35);
            label2.Margin = new Padding(2, 0, 2, 0);
            label2.Name = "label2";
            label2.Size = new Size(32, 15);
            label2.TabIndex = 2;
            label2.Text = "Nome";
            // 
            // cmTabela
            // 
            cmTabela.AllowUserToAddRows = false;
            cmTabela.AllowUserToDeleteRows = false;
            cmTabela.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(192, 255, 192);
            cmTabela.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            cmTabela.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmTabela.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            cmTabela.BackgroundColor = SystemColors.ButtonFace;
            cmTabela.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            cmTabela.GridColor = SystemColors.ButtonFace;
            cmTabela.Location = new Point(384, 18);
            cmTabela.Name = "cmTabela";
            cmTabela.ReadOnly = true;
            cmTabela.RowHeadersVisible = false;
            cmTabela.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            cmTabela.Size = new Size(214, 280);
            cmTabela.TabIndex = 10;
            cmTabela.TabStop = false;
            cmTabela.Click += new EventHandler(cmTabela_Click);
            // 
            // fmCCustosGrupos
            // 
            AutoScaleDimensions = new SizeF(5F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(598, 311);
            Controls.Add(cmTabela);
            Controls.Add(tabControl1);
            Controls.Add(cmCodigo);
            Controls.Add(cmFuncoes);
            Controls.Add(cmSair);
            Controls.Add(cmExcluir);
            Controls.Add(cmEditar);
            Controls.Add(label1);
            Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            KeyPreview = true;
            Margin = new Padding(2, 3, 2, 3);
            Name = "fmCCustosGrupos";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Grupos de Centros de Custo";
            Load += new EventHandler(fmCCustosGrupos_Load);
            KeyPress += new KeyPressEventHandler(fmCCustosGrupos_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(cmErro)).EndInit();
            tabControl1.ResumeLayout(false);
            cmTab.ResumeLayout(false);
            cmTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(cmTabela)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
