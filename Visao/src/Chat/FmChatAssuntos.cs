/*
 * A Windows Forms screen for chat subject records, each holding a code, a name and a category.
 * Load reads the operator's permissions, fills the grid and binds the category list. Leaving the
 * code field looks the record up and sets the edit button to "Alterar" or "Incluir". Clicking a
 * button makes Confirmar check existence and fields, call the DAL and reload the grid. Search
 * dialogs, opened by F1, F11, F12 or the functions list, write a chosen code back into the code
 * field, and that field's Leave handler then loads it.
 */
using Persistencia.Chat;
using Persistencia.Cadastro;
using System;
using System.Windows.Forms;
using Visao.Cadastro;

namespace Visao.Chat
{
    public class FmChatAssuntos : Form
    {
        private Label label1;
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
        private Label label15;
        private ComboBox CmCategorias;
        /// <summary>
        /// Only GetLargura and GetAltura need this instance, for the search dialog's size; every
        /// other DAL call here is static.
        /// </summary>
        ChatAssuntoDAL dal = new ChatAssuntoDAL();
        /// <summary>
        /// Shared by all handlers. Each rule is compared with "S", and the rules decide whether the
        /// grid loads and which buttons are enabled.
        /// </summary>
        Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();
        /// <summary>
        /// Step marker that Confirmar updates as it goes and appends to the validation message.
        /// </summary>
        private string Linha = "#000";
        private System.ComponentModel.IContainer components = null;
        public FmChatAssuntos()
        {
            // Creates the controls and attaches every handler, including Load and the key events,
            // so it must run before the form is shown.
            InitializeComponent();
        }

        private void fmChatAssuntos_Load(object sender, EventArgs e)
        {
            // The placeholder sits at index 0 and the two actions at 1 and 2, and
            // cmFuncoes_SelectedIndexChanged matches them by text.
            CmFuncoes.Items.Insert(0, "+ Funções");
            CmFuncoes.Items.Insert(1, "Pesquisar");
            CmFuncoes.Items.Insert(2, "Listar");
            // Selecting the placeholder can raise SelectedIndexChanged, but its text matches no
            // branch there, so no search opens.
            CmFuncoes.SelectedItem = "+ Funções";

            // The permission table is read only when OperadorLiberacao isn't "T". Otherwise
            // permissao keeps the values it was built with.
            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
            {
                // Fills permissao in place from the rules of the operator's group for the screen
                // name "fmChatAssuntos".
                PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmChatAssuntos",permissao);

            }
            // The grid is filled only for operators who may search.
            if (permissao.Pesquisar.Equals("S")) Mostragem();

            // The display names carry a trailing space and the codes don't. Only the code reaches
            // validation and the record.
            var categoriasSource = new[]
             {
                 new { nome = "Técnica ", codigo = "T" },
                 new { nome = "Comercial ", codigo = "C" },
                 new { nome = "Administrativa ", codigo = "A" },
             };
            CmCategorias.DataSource = categoriasSource;
            CmCategorias.DisplayMember = "nome";
            // With ValueMember set, SelectedValue returns the code rather than the display name.
            // Confirmar reads that code, and cmCodigo_Leave sets it.
            CmCategorias.ValueMember = "codigo";

        }
        /// <summary>
        /// KeyPreview is on, so this sees keys before the controls. Enter moves to the next field
        /// like Tab, and Escape closes the form.
        /// </summary>
        private void fmChatAssuntos_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.CompareTo(Convert.ToChar(Keys.Enter)) == 0)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo(Convert.ToChar(Keys.Escape)) == 0)
            {
                Close();
            }
        }
        private void fmChatAssuntos_KeyDown(object sender, KeyEventArgs e)
        {
            // F11 and F12 open the same search dialog.
            if (e.KeyCode == Keys.F11)
            {
                Pesquisa();
                return;
            }
            if (e.KeyCode == Keys.F12)
            {
                Pesquisa();
                return;
            }
        }
        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            // Entering the field clears its old error mark, and cmCodigo_Leave sets the mark again
            // if the code is still invalid.
            cmErro.SetError(CmCodigo, "");
        }
        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            Modelo.Chat.ChatAssunto modelo = new Modelo.Chat.ChatAssunto();

            // The box turns typed letters to upper case and holds at most 20 characters, so the
            // lookup uses that form.
            modelo.Codigo = CmCodigo.Text;
            // An empty return means the code was found and modelo has been filled. The button then
            // becomes "Alterar", and cmEditar_Click relies on that text.
            string ret = ChatAssuntoDAL.Ler(modelo);
            if (ret.Equals(""))
            {
                //Leitura ok
                CmEditar.Text = "Alterar";
                // Both buttons are disabled first and then enabled one by one, so a permission
                // missing since the last record can't leave a button on.
                CmEditar.Enabled = false;
                CmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S")) CmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) CmExcluir.Enabled = true;

                // The name and category are loaded only for an operator who holds at least one
                // permission, so without any permission the fields keep their previous values.
                if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
                {
                    CmNome.Text = modelo.Nome;
                    // Trim lets a stored category with trailing spaces still match one of the
                    // codes "T", "C" or "A".
                    CmCategorias.SelectedValue = modelo.Categoria.Trim();
                }
            }
            else
            {
                // An unknown code is marked only when it also fails the code check. A valid new
                // code just switches the button to insert.
                if (!ChatAssuntoDAL.ConsistirCodigo(CmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(CmCodigo, "Código Inválido.");
                }
                // Setting the text here sends the next click on CmEditar to an insert in
                // cmEditar_Click.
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
                // F1 on the code field opens the search. The form's KeyDown handler catches only
                // F11 and F12.
                Pesquisa();
                return;
            }
        }

        private void cmNome_Leave(object sender, EventArgs e)
        {
            // The old mark is cleared first, so a corrected name loses it.
            cmErro.SetError(CmNome, "");
            if (!ChatAssuntoDAL.ConsistirNome(CmNome.Text).Equals(""))
            {
                cmErro.SetError(CmNome, "Nome Inválido.");
            }
        }
        private void cmEditar_Click(object sender, EventArgs e)
        {

            // Botão Editar.
            if (CmEditar.Text.Equals("Incluir"))
            {
                Confirmar("INCL");
                return;
            }
            Confirmar("ALTE");
            return;


        }
        private void cmExcluir_Click(object sender, EventArgs e)
        {
            // Botao Excluir
            Confirmar("EXCL");
            return;
        }
        /// <summary>
        /// Runs one operation ("INCL", "ALTE" or "EXCL") on the current code. ChatAssuntoDAL.Ler
        /// returns an empty string when the code exists, so an empty result blocks an insert and a
        /// non-empty one blocks a change or delete.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                // Marks the existence-check stage. It is replaced by "#146" before field
                // validation.
                Linha = "#107";
                string retorno;
                Modelo.Chat.ChatAssunto modelo = new Modelo.Chat.ChatAssunto();

                // The record is looked up again here and not taken from cmCodigo_Leave, since it
                // may have changed since the field was left.
                modelo.Codigo = CmCodigo.Text;

                retorno = ChatAssuntoDAL.Ler(modelo);
                // Example: the code exists, so Ler returns "", and the operation is "INCL". The
                // insert stops with "Já existe." and the focus returns to the code.
                if (retorno.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmCodigo.Focus();
                    return;
                }
                if (!retorno.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmCodigo.Focus();
                    return;
                }
                if (!retorno.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmCodigo.Focus();
                    return;
                }
                // A delete returns from this branch before the field checks below, so it works
                // even when the name or category would fail validation. The grid is reloaded
                // whether or not the user answered Yes.
                if (operacao.Equals("EXCL"))
                {
                    DialogResult r = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (r == DialogResult.Yes)
                    {
                        // modelo holds what Ler loaded for this code, and that is passed to the
                        // delete.
                        retorno = ChatAssuntoDAL.Excluir(modelo);
                        if (retorno.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(retorno, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    Mostragem();
                    CmCodigo.Focus();
                    return;
                }
                // Linha is shown at the end of the validation message, so it tells which step
                // raised it.
                Linha = "#146";
                // The check messages are joined, so several failing fields come out together in
                // one message. An empty total means every check passed.
                retorno = "";
                retorno += ChatAssuntoDAL.ConsistirCodigo(CmCodigo.Text);
                retorno += ChatAssuntoDAL.ConsistirNome(CmNome.Text);
                // The category codes are "T", "C" and "A" from the list built on load, and Trim
                // keeps stray spaces out of the check. If no item is selected, SelectedValue is
                // null and the exception goes to the catch below.
                retorno += ChatAssuntoDAL.ConsistirCategoria(CmCategorias.SelectedValue.ToString().Trim());
                if (!retorno.Equals(""))
                {
                    MessageBox.Show("Consistência " + retorno + " " + Linha, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The screen values overwrite what Ler loaded, so a change writes the edited name
                // and category.
                modelo.Codigo = CmCodigo.Text;
                modelo.Nome = CmNome.Text;
                modelo.Categoria = CmCategorias.SelectedValue.ToString().Trim();

                // Only one of the insert and change branches runs for a given operation. The grid
                // reload below follows either result.
                if (operacao.Equals("INCL"))
                {
                    retorno = ChatAssuntoDAL.Incluir(modelo);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    retorno = ChatAssuntoDAL.Alterar(modelo);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                Mostragem();
                CmCodigo.Focus();
            }
            catch (Exception ex)
            {
                // Any exception lands here, such as a null category selection or a DAL failure.
                // The grid is not reloaded and the focus is not moved.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);


            }

        }
        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmTabela_Click(object sender, EventArgs e)
        {
            // A click with no current row, as on an empty grid, does nothing.
            if (CmTabela.CurrentRow == null) return;
            // Cell 0 is Codigo because Mostragem selects it first. Moving focus to the code field
            // lets cmCodigo_Leave load the record once the field is left.
            CmCodigo.Text = CmTabela.CurrentRow.Cells[0].Value.ToString();
            CmCodigo.Focus();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The selected item's text is compared, so "Pesquisar" and "Listar" open the same
            // search dialog and the placeholder opens nothing.
            string funcao = CmFuncoes.Text;
            if (funcao.Equals("Pesquisar"))
            {

                Pesquisa();
            }
            if (funcao.Equals("Listar"))
            {

                Pesquisa();
            }


        }
        private void Mostragem()
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            ds.Clear();
            // The grid shows three columns in the order Codigo, Nome, Categoria, and
            // cmTabela_Click relies on that order.
            PesquisaDAL.Pesquisar("select Codigo, Nome, Categoria from ChatAssuntos ", ds);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            CmTabela.DataSource = null;
            CmTabela.DataSource = ds;
            // The bound table name must match the one PesquisaDAL.Pesquisar gives its result.
            CmTabela.DataMember = "Pesquisa";
            ds.Dispose();
        }
        private void Pesquisa()
        {
            // The DAL supplies the dialog's title, permission screen, query and size, so this form
            // needs no knowledge of the search.
            FmPesquisa fmpesquisa = new FmPesquisa(ChatAssuntoDAL.GetNome(), ChatAssuntoDAL.GetTelaPermissao(), ChatAssuntoDAL.GetQuery(), dal.GetLargura(), dal.GetAltura());
            // ShowDialog blocks until the search closes, so GetRetorno is read only after the user
            // has chosen.
            fmpesquisa.ShowDialog();

            // Closing the search without a choice returns an empty string, which leaves the
            // current code in place.
            if (!fmpesquisa.GetRetorno().Equals(""))
            {
                CmCodigo.Text = fmpesquisa.GetRetorno();
                // Focus goes to the code field so that leaving it runs cmCodigo_Leave, which loads
                // the chosen record.
                CmCodigo.Focus();
            }
            // A modal form isn't disposed when it closes, so it is freed here after its result has
            // been read.
            fmpesquisa.Dispose();
        }
        private void Impressao()
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            ds.Clear();
            // Runs the same listing query as Mostragem and gives the report object the shared
            // connection string.
            PesquisaDAL.Pesquisar("select Codigo, Nome, Categoria from ChatAssuntos ", ds);
            Crystal.CrystalReport rel = new Crystal.CrystalReport();
            rel.Connect = Modelo.Cadastro.Comum.Conexao;
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the ToolTip and the ErrorProvider, created with it as their
            // container in InitializeComponent, so disposing it frees both.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.CmFuncoes = new System.Windows.Forms.ComboBox();
            this.CmCodigo = new System.Windows.Forms.TextBox();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.cmTab = new System.Windows.Forms.TabPage();
            this.label15 = new System.Windows.Forms.Label();
            this.CmCategorias = new System.Windows.Forms.ComboBox();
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
            this.cmTab.Controls.Add(this.label15);
            this.cmTab.Controls.Add(this.CmCategorias);
            this.cmTab.Controls.Add(this.CmNome);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(527, 127);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Assunto";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(23, 73);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(46, 15);
            this.label15.TabIndex = 4;
            this.label15.Text = "Categoria";
            // 
            // CmCategorias
            // 
            this.CmCategorias.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmCategorias.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmCategorias.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmCategorias.FormattingEnabled = true;
            this.CmCategorias.Location = new System.Drawing.Point(100, 73);
            this.CmCategorias.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmCategorias.Name = "CmCategorias";
            this.CmCategorias.Size = new System.Drawing.Size(208, 23);
            this.CmCategorias.TabIndex = 5;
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
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.CmTabela.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.CmTabela.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CmTabela.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.CmTabela.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.CmTabela.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CmTabela.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.CmTabela.Location = new System.Drawing.Point(549, 2);
            this.CmTabela.Name = "CmTabela";
            this.CmTabela.ReadOnly = true;
            this.CmTabela.RowHeadersVisible = false;
            this.CmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.CmTabela.Size = new System.Drawing.Size(174, 272);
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
            // FmChatAssuntos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(722, 275);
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
            this.Name = "FmChatAssuntos";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Chat Assuntos";
            this.Load += new System.EventHandler(this.fmChatAssuntos_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmChatAssuntos_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmChatAssuntos_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CmTabela)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
