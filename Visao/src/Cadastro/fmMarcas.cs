/*
 * A Windows Forms screen that looks up, adds, changes and deletes brand records by code, with a
 * grid that lists them all. When focus leaves cmCodigo, the code is read through MarcaDAL. That
 * read sets the edit button caption to "Incluir" or "Alterar" and enables buttons from the
 * permission flags read on load. Button clicks go through Confirmar, which reads the record again,
 * checks that the operation suits whether the record exists, writes through MarcaDAL and refreshes
 * the grid. The search window, opened by F1 in the code box, by F11 or F12 anywhere, or by the
 * functions combo, only fills in the code, and the record loads on the next Leave. MarcaDAL calls
 * report success as an empty string and failure as message text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Visao.Cadastro
{
	/// <summary>
	/// Brand register screen. Every action is gated by the permission flags in permissao, which are
	/// compared against "S". Administrators (OperadorLiberacao "T") skip the permission read, so
	/// they keep whatever values permissao holds after construction.
	/// </summary>
	public class fmMarcas : System.Windows.Forms.Form
	{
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

		/// <summary>
		/// Used only by Pesquisa to supply the search window's settings. Every other MarcaDAL call
		/// here is static.
		/// </summary>
		Persistencia.Cadastro.MarcaDAL dal = new Persistencia.Cadastro.MarcaDAL();
		/// <summary>
		/// Keeps its constructed defaults until fmMarcas_Load fills it for non-administrators.
		/// Load, cmCodigo_Leave and their button states all depend on these flags.
		/// </summary>
		Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();
		private System.Windows.Forms.TextBox cmNome;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DataGridView cmTabela;
		private System.ComponentModel.IContainer components = null;

		public fmMarcas()
		{
			InitializeComponent();
		}

		private void fmMarcas_Load(object sender, System.EventArgs e)
		{
			// cmFuncoes_SelectedIndexChanged compares by text, so these strings must match the
			// ones tested there exactly.
			cmFuncoes.Items.Insert(0, "+ Funções");
			cmFuncoes.Items.Insert(1, "Pesquisar");
			cmFuncoes.Items.Insert(2, "Listar");

			// Selecting the placeholder fires SelectedIndexChanged. Its text matches neither
			// option, so no search opens on load.
			cmFuncoes.SelectedItem = "+ Funções";


			// Desnecessário verificar se for administrador
			if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
			{
				// lê as permissões para o operador nesta tela
				Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmmarcas", permissao);
			}

			// Without Pesquisar permission the grid stays empty until a write in Confirmar calls
			// Mostragem.
			if (permissao.Pesquisar.Equals("S"))
				Mostragem();
		}

		private void fmMarcas_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter moves focus like Tab. This works because KeyPreview is on. Handled stops the
			// default Enter handling, and moving focus triggers the Leave validations.
			if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)
			{
				e.Handled = true;
				SendKeys.Send("{TAB}");
			}

			// Esc fecha a janela atual
			if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
			{
				// Closing writes nothing, so unsaved typed values are lost.
				this.Close();
			}
		}

		private void fmMarcas_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Chamar pesquisa
			if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
			{
				// The form sees F11 and F12 from any child control because KeyPreview is on.
				Pesquisa();
			}
		}

		private void cmCodigo_Enter(object sender, System.EventArgs e)
		{
			// The code error stays visible until the user comes back to this box.
			cmErro.SetError(cmCodigo, "");
		}

		/// <summary>
		/// This is the only place that switches the screen between insert and change mode.
		/// cmEditar_Click later reads the caption set here.
		/// </summary>
		private void cmCodigo_Leave(object sender, System.EventArgs e)
		{
			Modelo.Cadastro.Marca ocorrencia = new Modelo.Cadastro.Marca();
			ocorrencia.Codigo = cmCodigo.Text;
			string resp;

			// MarcaDAL.Ler returns an empty string when the code exists and fills ocorrencia. Any
			// other text means it was not found, so an empty resp here means "record exists".
			resp = Persistencia.Cadastro.MarcaDAL.Ler(ocorrencia);
			if (resp.Equals(""))
			{
				// This caption makes cmEditar_Click send "ALTE" to Confirmar.
				cmEditar.Text = "Alterar";

				// Habilitar/desabilitar funções
				cmEditar.Enabled = false;
				cmExcluir.Enabled = false;

				// Edit and delete start disabled and are re-enabled only by their own permission
				// flags.
				if (permissao.Alterar.Equals("S"))
					cmEditar.Enabled = true;

				if (permissao.Excluir.Equals("S"))
					cmExcluir.Enabled = true;

				// Somente carregar informações quando houver início de alguma operação
				if (permissao.Incluir.Equals("S") || 
					permissao.Alterar.Equals("S") || 
					permissao.Excluir.Equals("S") ||
					permissao.Exibir.Equals("S") )
				{
					// The name is loaded only if the operator may do at least one operation on
					// this screen.
					cmNome.Text = ocorrencia.Nome;
				}
			}
			else
			{
				// Código inválido
				if (!Persistencia.Cadastro.MarcaDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
				{
					// The error appears only when ConsistirCodigo returns text. A well-formed code
					// that is not found simply switches to insert mode.
					cmErro.SetError(cmCodigo, "Código Inválido.");
				}

				// For example, a code that is not found gets the caption "Incluir", delete stays
				// disabled, and edit is enabled only with Incluir permission.
				cmEditar.Text = "Incluir";

				// Habilitar/desabilitar funções
				cmEditar.Enabled = false;
				cmExcluir.Enabled = false;

				if (permissao.Incluir.Equals("S"))
					cmEditar.Enabled = true;
			}
		}

		private void cmCodigo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1)
			{
				Pesquisa();
			}
		}

		private void cmNome_Leave(object sender, System.EventArgs e)
		{
			// The error is cleared first so that a corrected name drops the previous message.
			cmErro.SetError(cmNome, "");
			if (!Persistencia.Cadastro.MarcaDAL.ConsistirNome(cmNome.Text).Equals(""))
			{
				cmErro.SetError(cmNome, "Nome Inválido.");
			}

		}

		/// <summary>
		/// The caption chosen by cmCodigo_Leave decides between inclusion and alteration.
		/// </summary>
		private void cmEditar_Click(object sender, System.EventArgs e)
		{
			// Operações de gravação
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
		/// Takes "INCL", "ALTE" or "EXCL". Any exception thrown during the reads, writes or dialogs
		/// is caught at the end and shown.
		/// </summary>
		private void Confirmar(string operacao)
		{
			try
			{
				Modelo.Cadastro.Marca ocorrencia = new Modelo.Cadastro.Marca();

				// Consiste chave
				ocorrencia.Codigo = cmCodigo.Text;

				string resp;
				// The record is read again here instead of trusting the button caption, because
				// the code may have changed since cmCodigo_Leave ran.
				resp = Persistencia.Cadastro.MarcaDAL.Ler(ocorrencia);
				// For example, "INCL" on a code that already exists stops here, with focus back on
				// the code.
				if (resp.Equals("") && operacao.Equals("INCL"))
				{
					MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					cmCodigo.Focus();
					return;
				}
				if (!resp.Equals("") && operacao.Equals("ALTE"))
				{
					MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					cmCodigo.Focus();
					return;
				}
				if (!resp.Equals("") && operacao.Equals("EXCL"))
				{
					MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					cmCodigo.Focus();
					return;
				}

				// Exclusão tem tratamento ligeiramente diferente
				if (operacao.Equals("EXCL"))
				{
					// Confirmação
					DialogResult resultado = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					// Answering No deletes nothing, but the grid is still refreshed and focus
					// returns to the code.
					if (resultado == DialogResult.Yes)
					{
						resp = Persistencia.Cadastro.MarcaDAL.Excluir(ocorrencia);
						if (resp.Equals(""))
						{
							MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show(resp, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						}
						// Se exclusão, atualiza mostragem
					}
					Mostragem();
					cmCodigo.Focus();
					return;
				}

				resp = "";
				resp = Persistencia.Cadastro.MarcaDAL.ConsistirCodigo(cmCodigo.Text);
				resp = Persistencia.Cadastro.MarcaDAL.ConsistirNome(cmNome.Text);

				// A non-empty consistency result stops the method before anything is written.
				if (!resp.Equals(""))
				{
					MessageBox.Show("Consistência: " + resp, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					cmCodigo.Focus();
					return;
				}

				// Carrega variáveis
				ocorrencia.Codigo = cmCodigo.Text;

				// The fields are copied from the boxes just before the write, so the saved name is
				// whatever is in the box now, not what Leave loaded.
				ocorrencia.Nome = cmNome.Text;
 
						
				// Inclusão
				if (operacao.Equals("INCL"))
				{
					resp = Persistencia.Cadastro.MarcaDAL.Incluir(ocorrencia);
					if (resp.Equals(""))
					{
						MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show(resp, "Falha na inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
				}
			
				// Alteração
				if (operacao.Equals("ALTE"))
				{
					resp = Persistencia.Cadastro.MarcaDAL.Alterar(ocorrencia);
					if (resp.Equals(""))
					{
						MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show(resp, "Falha na alteração.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
				}

				// The grid is refreshed whether the write succeeded or failed.
				Mostragem();
				cmCodigo.Focus();

			}
			catch (Exception e)
			{
				// The form stays open, so the user can correct the input and try again.
				MessageBox.Show(e.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}  

		}

		private void cmSair_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cmTabela_Click(object sender, System.EventArgs e)
		{
			// CurrentRow is null when the grid has no rows, for example before Mostragem has run.
			if (cmTabela.CurrentRow == null)
				return;

			// Column 0 is Codigo because Mostragem selects Codigo first. Reordering that query
			// changes what is copied here.
			cmCodigo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
			// Focus lands here so that leaving the box later runs cmCodigo_Leave and loads the
			// chosen record.
			cmCodigo.Focus();
		}

		/// <summary>
		/// Also fires when Load selects the placeholder. Both real options open the same search
		/// window.
		/// </summary>
		private void cmFuncoes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string opcao = cmFuncoes.Text;

			if (opcao.Equals("Pesquisar"))
			{
				Pesquisa();
			}

			// mostra os dados do BD na grid
			if (opcao.Equals("Listar"))
			{
				Pesquisa();
			}
		}

		/// <summary>
		/// Runs a fixed query over every brand and binds the result to cmTabela.
		/// </summary>
		private void Mostragem()
		{
			System.Data.DataSet conjuntoDados = new System.Data.DataSet();
			conjuntoDados.Clear();
			Persistencia.Cadastro.PesquisaDAL.Pesquisar("select Codigo, Nome from Marcas ", conjuntoDados);
			cmTabela.DataSource = conjuntoDados;
			// "Pesquisa" must be the table name that PesquisaDAL.Pesquisar creates in the DataSet.
			// Otherwise the grid binds to nothing.
			cmTabela.DataMember = "Pesquisa";
			// Fechar dataSet
			conjuntoDados.Dispose();
		}

		private void Pesquisa()
		{
			// The search window is configured entirely from values supplied by MarcaDAL.
			FmPesquisa pesquisa = new FmPesquisa(dal.GetNome(), dal.GetTelaPermissao(), dal.GetQuery(),
				dal.GetLargura(), dal.GetAltura());

			// ShowDialog blocks until the search window closes, so GetRetorno is read only after
			// the user has chosen or cancelled.
			pesquisa.ShowDialog();
			// Houve algum valor de retorno
			if (!pesquisa.GetRetorno().Equals(""))
			{
				// Setting Text does not raise Leave, so the record is loaded only when focus later
				// leaves cmCodigo.
				cmCodigo.Text = pesquisa.GetRetorno();
				cmCodigo.Focus();
			}
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			pesquisa.Dispose();
		}


		/// <summary>
		/// components owns cmTip and cmErro, which were created with it. When disposing is false,
		/// only the base cleanup runs.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the layout and wires every event handler used above. KeyPreview lets the form's
		/// key handlers run before the focused control's. The code box accepts at most 15
		/// characters and the name box 30. The grid is read-only with full-row selection, so a
		/// click selects a whole row.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmMarcas));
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
			this.cmCodigo.MaxLength = 15;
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
			this.cmTab.Text = "Marca";
			this.cmTab.UseVisualStyleBackColor = true;
			// 
			// cmNome
			// 
			this.cmNome.Location = new System.Drawing.Point(100, 35);
			this.cmNome.MaxLength = 30;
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
			this.cmTabela.Location = new System.Drawing.Point(549, 0);
			this.cmTabela.Name = "cmTabela";
			this.cmTabela.ReadOnly = true;
			this.cmTabela.RowHeadersVisible = false;
			this.cmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.cmTabela.Size = new System.Drawing.Size(174, 246);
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
			// fmMarcas
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(722, 247);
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
			this.Name = "fmMarcas";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Marcas";
			this.Load += new System.EventHandler(this.fmMarcas_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmMarcas_KeyDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmMarcas_KeyPress);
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
