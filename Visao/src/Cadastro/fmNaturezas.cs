/*
 * Maintains "natureza" records (code, name, type and group) in a Windows form, with a grid listing
 * them and a search dialog. Typing or picking a code and leaving the code box loads the record
 * through NaturezaDAL.Ler, where an empty return string means the record was found. The Editar
 * button's caption is then set to "Incluir" or "Alterar", and its click handler reads that caption
 * back to choose the operation. Permissions are read once at load into a shared field, and every
 * handler checks it for "S" flags. The DAL calls report success with an empty string and failure
 * with a message text.
 */
namespace Visao.Cadastro
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using Modelo.Cadastro;
    using Persistencia.Cadastro;

	/// <summary>
	/// Summary description for fmNaturezas.
	/// </summary>
	public class fmNaturezas : System.Windows.Forms.Form
	{
        private Label label1;
        /// <summary>
        /// Its Text doubles as state: cmCodigo_Leave sets it to "Incluir" or "Alterar", and
        /// cmEditar_Click reads it to pick the operation.
        /// </summary>
        private Button cmEditar;
        private Button cmExcluir;
        private Button cmSair;
        private ComboBox cmFuncoes;
        private TextBox cmCodigo;
        private ToolTip cmTip;
        private ErrorProvider cmErro;
        private TabControl tabControl1;
        private TabPage cmTab;
        private TextBox cmNome;
        private Label label15;
        private ComboBox cmTipo;
        private Label label4;
        private ComboBox cmGrupo;
        private Label label2;
        private DataGridView cmTabela;

        /// <summary>
        /// Supplies the listing query and the search dialog's title, permission screen and size for
        /// Mostragem and Pesquisa.
        /// </summary>
        NaturezaDAL dal = new NaturezaDAL();
        /// <summary>
        /// Filled once in fmNaturezas_Load and read by the handlers, which enable actions only
        /// where a flag equals "S".
        /// </summary>
        Permissao permissao = new Permissao();
        DataSet ds = new DataSet();

        private System.ComponentModel.IContainer components = null;

		public fmNaturezas()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Binds the function menu, applies permissions, fills the grid, then binds the type and
		/// group lists.
		/// </summary>
		private void fmNaturezas_Load(object sender, System.EventArgs e)
		{
		    // Funcao---------------------------------------------------
            var funcao = new[]
            {
                new { nome = "+ Funções ", codigo = "."},
                new { nome = "Pesquisar e Listar ",  codigo = "Pesquisar" },
                new { nome = "Cadastrar Grupos  ", codigo = "Grupos" }
            };

            // The first entry "." matches neither branch in cmFuncoes_SelectedIndexChanged, so it
            // only serves as a heading.
            cmFuncoes.DataSource = funcao;
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";

            // Permissoes
            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                // Operators whose release flag is "T" skip this read, so permissao keeps the
                // values it was constructed with.
                PermissaoDAL.Ler(Comum.OperadorGrupo, "fmNaturezas", permissao);
            }

            // The grid is filled only for operators allowed to search, before the type and group
            // combos are bound.
            if (permissao.Pesquisar.Equals("S")) Mostragem();

            // Tipo------------------------------------------------
            var tipo = new[]
            {
                new { nome = "Receita Mercantil ", codigo = "R"},
                new { nome = "Despesa Mercantil  ",  codigo = "D" },
                new { nome = "Receita Não Mercantil", codigo = "X" },
                new { nome = "Despesa Não Mercantil", codigo = "Y" },
                new { nome = "Neutra", codigo = "N" }
            };

            // The codes R, D, X, Y and N are the values written to registro.Tipo and checked by
            // ConsistirTipo.
            cmTipo.DataSource = tipo;
            cmTipo.DisplayMember = "nome";
            cmTipo.ValueMember = "codigo";

            // Grupo combobox
            DataSet tabela = new DataSet();
            PesquisaDAL.Pesquisar("select Nome, Codigo from NaturezasGrupos ", tabela);
            // Shows each group's Nome while SelectedValue carries its Codigo, which is stored as
            // registro.CodGrupo.
            cmGrupo.DataSource = tabela.Tables[0];
            cmGrupo.DisplayMember = "Nome";
            cmGrupo.ValueMember = "Codigo";
            tabela.Dispose();
		}

		/// <summary>
		/// KeyPreview is set in InitializeComponent, so this sees keys before the focused control
		/// does.
		/// </summary>
		private void fmNaturezas_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar.CompareTo((char)Keys.Enter) == 0)
			{
				e.Handled = true;
				// Enter becomes Tab, so the cursor moves to the next field and that field's Leave
				// validation runs.
				System.Windows.Forms.SendKeys.Send("{TAB}");
				return;
			}

			if(e.KeyChar.CompareTo((char)Keys.Escape) == 0)
			{
				this.Close();
			}
		}

		private void fmNaturezas_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// F11 and F12 open the search from any control, whereas F1 opens it only from the code
			// box.
			if(e.KeyCode == System.Windows.Forms.Keys.F11 || e.KeyCode == System.Windows.Forms.Keys.F12)
			{
				Pesquisa();
			}
		}

		private void cmCodigo_Enter(object sender, System.EventArgs e)
		{
			// Clears a "Código Inválido." mark left by the previous Leave, so it does not stay
			// while the code is edited.
			this.cmErro.SetError(this.cmCodigo, "");
		}

		/// <summary>
		/// Loads the record when the code box loses focus and sets the buttons for an edit or an
		/// insert.
		/// </summary>
		private void cmCodigo_Leave(object sender, System.EventArgs e)
		{
            Natureza registro = new Natureza();
			registro.Codigo = cmCodigo.Text;
			string resultado = Persistencia.Cadastro.NaturezaDAL.Ler(registro);

			// An empty result means the code exists and registro was filled from storage.
			if(resultado.Equals(""))
			{
				cmEditar.Text = "Alterar";
				cmEditar.Enabled = false;
				cmExcluir.Enabled = false;

				// Permissoes
				if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
				if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;

				// The fields are filled only when the operator holds at least one of the four
				// permissions.
				if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
				{
					this.cmNome.Text = registro.Nome;
					this.cmTipo.SelectedValue = registro.Tipo;
                    this.cmGrupo.SelectedValue = registro.CodGrupo;
				}
			}
			else
			{
				// For a new code, a non-empty result from ConsistirCodigo marks the box but does
				// not stop the button from being set to "Incluir".
				if (!Persistencia.Cadastro.NaturezaDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
				{
					this.cmErro.SetError(this.cmCodigo, "Código Inválido.");
				}
				cmEditar.Text = "Incluir";
				cmEditar.Enabled = false;
				cmExcluir.Enabled = false;

				// Permissoes
				if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
			}
		}

		private void cmCodigo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.F1)
			{
				Pesquisa();
			}
		}

		/// <summary>
		/// Each Leave validator clears its own error mark first, so a corrected value removes the
		/// icon.
		/// </summary>
		private void cmTipo_Leave(object sender, System.EventArgs e)
		{
			this.cmErro.SetError(cmTipo, "");
			if (!Persistencia.Cadastro.NaturezaDAL.ConsistirTipo(cmTipo.SelectedValue.ToString()).Equals(""))
			{
				this.cmErro.SetError(this.cmTipo, "Tipo Inválido.");
			}	
		}

		private void cmNome_Leave(object sender, System.EventArgs e)
		{
			this.cmErro.SetError(cmNome, "");
			if (!Persistencia.Cadastro.NaturezaDAL.ConsistirNome(cmNome.Text).Equals(""))
			{
				this.cmErro.SetError(this.cmNome, "Nome Inválido.");
			}		
		}		

		private void cmGrupo_Leave(object sender, System.EventArgs e)
		{
			this.cmErro.SetError(cmGrupo, "");

            string resultado = Persistencia.Cadastro.NaturezaDAL.ConsistirGrupo(cmGrupo.SelectedValue.ToString());
			if (!Persistencia.Cadastro.NaturezaDAL.ConsistirGrupo(cmGrupo.SelectedValue.ToString()).Equals(""))
			{
				this.cmErro.SetError(this.cmGrupo, "Grupo Inválido. " );
			}
		}

		private void cmEditar_Click(object sender, System.EventArgs e)
		{
			if (cmEditar.Text.Equals("Incluir"))
			{
				Confirmar("INCL");
			}
			else
			{
				Confirmar("ALTE");
			}
		}

		private void cmExcluir_Click(object sender, System.EventArgs e)
		{
			Confirmar("EXCL");
		}

		/// <summary>
		/// Runs the operation "INCL", "ALTE" or "EXCL" and re-reads the record first, so the
		/// outcome does not depend on the state left by cmCodigo_Leave.
		/// </summary>
		private void Confirmar(string operacao)
		{
            try
            {
                System.String resultado;
                Natureza registro = new Natureza();
                registro.Codigo = cmCodigo.Text;

                resultado = Persistencia.Cadastro.NaturezaDAL.Ler(registro);

                // Ler returning "" means the code exists, so an insert is refused; the next two
                // checks refuse a change or deletion of a code that is not found.
                if (resultado.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                if (!resultado.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                if (!resultado.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                if (operacao.Equals("EXCL"))
                {
                    // Answering No skips the delete, but the grid is still refreshed and focus
                    // goes back to the code.
                    DialogResult r = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (r == DialogResult.Yes)
                    {
                        resultado = Persistencia.Cadastro.NaturezaDAL.Excluir(registro);

                        if (resultado.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(resultado, "Falha na exclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    Mostragem();
                    cmCodigo.Focus();

                    return;
                }

                // Each Consistir call returns "" when valid, so the concatenation is empty only if
                // all four pass; for example, a bad name and a bad type join into one message.
                resultado = "";
                resultado += Persistencia.Cadastro.NaturezaDAL.ConsistirCodigo(cmCodigo.Text);
                resultado += Persistencia.Cadastro.NaturezaDAL.ConsistirNome(cmNome.Text);
                resultado += Persistencia.Cadastro.NaturezaDAL.ConsistirTipo(cmTipo.SelectedValue.ToString());
                resultado += Persistencia.Cadastro.NaturezaDAL.ConsistirGrupo(cmGrupo.SelectedValue.ToString());

                if (!resultado.Equals(""))
                {
                    MessageBox.Show("Consistência: " + resultado, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                // Fields are copied only after validation, so registro holds screen values solely
                // for Incluir or Alterar.
                registro.Codigo = cmCodigo.Text;
                registro.Nome = cmNome.Text;
                registro.Tipo = cmTipo.SelectedValue.ToString();
                registro.CodGrupo = cmGrupo.SelectedValue.ToString();

                if (operacao.Equals("INCL"))
                {
                    resultado = Persistencia.Cadastro.NaturezaDAL.Incluir(registro);

                    if (resultado.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(resultado, "Falha na inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                if (operacao.Equals("ALTE"))
                {
                    resultado = Persistencia.Cadastro.NaturezaDAL.Alterar(registro);

                    if (resultado.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(resultado, "Falha na alteração.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                Mostragem();
                cmCodigo.Focus();
            }
            catch (Exception ex)
            {
                // An exception from any step is shown as a message, for example a ToString on an
                // empty SelectedValue when the group list has no rows.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		private void cmSair_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cmTabela_Click(object sender, System.EventArgs e)
		{
			if (cmTabela.CurrentRow == null) return;

			// Only the first column is used as the code, and focusing the box means the record
			// loads when focus next leaves it.
			cmCodigo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
			cmCodigo.Focus();
		}

		private void cmFuncoes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string funcao = cmFuncoes.SelectedValue.ToString();

			if(funcao.Equals("Pesquisar"))
			{
				Pesquisa();
			}	
	
            if (funcao.Equals("Grupos"))
            {
                // The group editor is modal, and the cmGrupo list bound at load is not reloaded
                // after it closes.
                fmNaturezasGrupos frm = new fmNaturezasGrupos();
                frm.ShowDialog();
                frm.Dispose();
            }
		}

		private void Mostragem()
		{
			DataSet tabela = new DataSet();
			tabela.Clear();

            // The grid binds to the DataMember "Pesquisa", so the query result must arrive in a
            // table of that name.
            PesquisaDAL.Pesquisar(dal.GetQuery(),tabela);

			cmTabela.DataSource = tabela;
			cmTabela.DataMember ="Pesquisa";
			tabela.Dispose();
		}

		private void Pesquisa()
		{
			// The dialog is built from NaturezaDAL metadata, and GetRetorno yields the chosen code
			// or "" when nothing was picked.
			FmPesquisa frm = new FmPesquisa(dal.GetNome(), dal.GetTelaPermissao(), dal.GetQuery(), dal.GetLargura(), dal.GetAltura());
			frm.ShowDialog();
			
			if (!frm.GetRetorno().Equals(""))
			{
				// Focusing the box after setting the code makes cmCodigo_Leave load the record
				// once the user moves on.
				cmCodigo.Text = frm.GetRetorno();
				cmCodigo.Focus();
			}
		
			frm.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout and event wiring, with code and name limited to 8 and 40 characters.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle estiloAlternado = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmNaturezas));
			this.label1 = new System.Windows.Forms.Label();
			this.cmEditar = new System.Windows.Forms.Button();
			this.cmExcluir = new System.Windows.Forms.Button();
			this.cmSair = new System.Windows.Forms.Button();
			this.cmFuncoes = new System.Windows.Forms.ComboBox();
			this.cmCodigo = new System.Windows.Forms.TextBox();
			this.cmTip = new System.Windows.Forms.ToolTip(this.components);
			this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.cmTab = new System.Windows.Forms.TabPage();
			this.cmNome = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.cmTipo = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cmGrupo = new System.Windows.Forms.ComboBox();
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
			this.cmEditar.Location = new System.Drawing.Point(382, 370);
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
			this.cmExcluir.Location = new System.Drawing.Point(450, 370);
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
			this.cmSair.Location = new System.Drawing.Point(518, 370);
			this.cmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.cmSair.Name = "cmSair";
			this.cmSair.Size = new System.Drawing.Size(67, 46);
			this.cmSair.TabIndex = 6;
			this.cmSair.Text = "Sair";
			this.cmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmSair.UseVisualStyleBackColor = true;
			this.cmSair.Click += new System.EventHandler(this.cmSair_Click);
			// 
			// cmFuncoes
			// 
			this.cmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmFuncoes.FormattingEnabled = true;
			this.cmFuncoes.Location = new System.Drawing.Point(664, 21);
			this.cmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.cmFuncoes.Name = "cmFuncoes";
			this.cmFuncoes.Size = new System.Drawing.Size(256, 23);
			this.cmFuncoes.TabIndex = 7;
			this.cmFuncoes.TabStop = false;
			this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
			// 
			// cmCodigo
			// 
			this.cmCodigo.Location = new System.Drawing.Point(82, 21);
			this.cmCodigo.MaxLength = 8;
			this.cmCodigo.Name = "cmCodigo";
			this.cmCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmCodigo_KeyDown);
			this.cmCodigo.Enter += new System.EventHandler(this.cmCodigo_Enter);
			this.cmCodigo.Size = new System.Drawing.Size(60, 20);
			this.cmCodigo.TabIndex = 2;
			this.cmTip.SetToolTip(this.cmCodigo, "Entre com o código\r\n");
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
			this.tabControl1.Size = new System.Drawing.Size(434, 308);
			this.tabControl1.TabIndex = 3;
			this.tabControl1.TabStop = false;
			// 
			// cmTab
			// 
			this.cmTab.Controls.Add(this.cmNome);
			this.cmTab.Controls.Add(this.label15);
			this.cmTab.Controls.Add(this.cmTipo);
			this.cmTab.Controls.Add(this.label4);
			this.cmTab.Controls.Add(this.cmGrupo);
			this.cmTab.Controls.Add(this.label2);
			this.cmTab.Location = new System.Drawing.Point(4, 24);
			this.cmTab.Name = "cmTab";
			this.cmTab.Padding = new System.Windows.Forms.Padding(3);
			this.cmTab.Size = new System.Drawing.Size(426, 280);
			this.cmTab.TabIndex = 0;
			this.cmTab.Text = "Natureza";
			this.cmTab.UseVisualStyleBackColor = true;
			// 
			// cmNome
			// 
			this.cmNome.Location = new System.Drawing.Point(130, 32);
			this.cmNome.MaxLength = 40;
			this.cmNome.Name = "cmNome";
			this.cmNome.Size = new System.Drawing.Size(290, 20);
			this.cmNome.TabIndex = 1;
			this.cmNome.Leave += new System.EventHandler(this.cmNome_Leave);
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label15.Location = new System.Drawing.Point(11, 185);
			this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(25, 15);
			this.label15.TabIndex = 4;
			this.label15.Text = "Tipo";
			// 
			// cmTipo
			// 
			this.cmTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmTipo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmTipo.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmTipo.FormattingEnabled = true;
			this.cmTipo.Location = new System.Drawing.Point(130, 185);
			this.cmTipo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.cmTipo.Name = "cmTipo";
			this.cmTipo.Size = new System.Drawing.Size(168, 23);
			this.cmTipo.TabIndex = 5;
			this.cmTipo.Leave += new System.EventHandler(this.cmTipo_Leave);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(11, 107);
			this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 15);
			this.label4.TabIndex = 2;
			this.label4.Text = "Grupo";
			// 
			// cmGrupo
			// 
			this.cmGrupo.DisplayMember = "None";
			this.cmGrupo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmGrupo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmGrupo.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmGrupo.FormattingEnabled = true;
			this.cmGrupo.Location = new System.Drawing.Point(130, 107);
			this.cmGrupo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.cmGrupo.Name = "cmGrupo";
			this.cmGrupo.Size = new System.Drawing.Size(168, 23);
			this.cmGrupo.TabIndex = 3;
			this.cmGrupo.Leave += new System.EventHandler(this.cmGrupo_Leave);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(11, 32);
			this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 15);
			this.label2.TabIndex = 0;
			this.label2.Text = "Nome";
			// 
			// cmTabela
			// 
			this.cmTabela.AllowUserToAddRows = false;
			this.cmTabela.AllowUserToDeleteRows = false;
			this.cmTabela.AllowUserToOrderColumns = true;
			estiloAlternado.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.cmTabela.AlternatingRowsDefaultCellStyle = estiloAlternado;
			this.cmTabela.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmTabela.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.cmTabela.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
			this.cmTabela.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.cmTabela.GridColor = System.Drawing.SystemColors.ButtonFace;
			this.cmTabela.Location = new System.Drawing.Point(450, 74);
			this.cmTabela.Name = "cmTabela";
			this.cmTabela.ReadOnly = true;
			this.cmTabela.RowHeadersVisible = false;
			this.cmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.cmTabela.Size = new System.Drawing.Size(470, 280);
			this.cmTabela.TabIndex = 10;
			this.cmTabela.TabStop = false;
			this.cmTabela.Click += new System.EventHandler(this.cmTabela_Click);
			// 
			// fmNaturezas
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(932, 422);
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
			this.Name = "fmNaturezas";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Naturezas";
			this.Load += new System.EventHandler(this.fmNaturezas_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmNaturezas_KeyDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmNaturezas_KeyPress);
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
