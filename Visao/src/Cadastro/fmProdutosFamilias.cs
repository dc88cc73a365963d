/*
 * Provides a Windows Forms screen for keeping product families, each keyed by group, subgroup and
 * code, with ProdutoFamiliaDAL doing the lookups, checks and writes. On load it fills the
 * functions combo and reads the operator's rights into the shared permissao field. If search is
 * allowed, it then fills the grid through Mostragem. Leaving the code field looks up the key,
 * fills the name and captions the edit button as include or change. cmEditar_Click reads that
 * caption to pick the operation it passes to Confirmar, which reads the key again, checks the
 * fields, calls the DAL, reports the result and reloads the grid. Pesquisa opens a lookup dialog
 * and puts the chosen code back into the code field.
 */
namespace Visao.Cadastro
{
	using System;
	using Framework;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.SqlClient;
	using System.Resources;
	using Modelo.Cadastro;
	using Persistencia;
	using Persistencia.Cadastro;


	public class fmProdutosFamilias : System.Windows.Forms.Form
	{
		/// <summary>
		/// Used only for the lookup dialog's width and height in Pesquisa; every other DAL call in
		/// this form goes through static members.
		/// </summary>
		ProdutoFamiliaDAL dal = new ProdutoFamiliaDAL();
		/// <summary>
		/// Holds the operator's rights as "S" flags, filled once in the Load handler and read
		/// afterwards to enable buttons, load the grid and show the name.
		/// </summary>
		Permissao permissao = new Permissao();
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
		private System.Windows.Forms.TextBox cmGrupo;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox cmSubgrupo;
		private System.Windows.Forms.Label label4;

		// Required designer variable.
		private System.ComponentModel.Container components = null;
	

		public fmProdutosFamilias()
		{
		
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void fmProdutosFamilias_Load(object sender, System.EventArgs e)
		{
			// Funcoes
			{ KeyValue<string, string>[] Itens = {new KeyValue<string, string>("+ Funções ", "."), new KeyValue<string, string>("Pesquisar e Listar ", "Pesquisar")};
				// The first item's value "." matches no case in cmFuncoes_SelectedIndexChanged, so
				// it works as an idle caption, and binding it as the selected item starts no
				// search.
				cmFuncoes.DataSource = Itens;
				// These strings must match the property names of KeyValue, or the combo shows and
				// returns the wrong members.
				cmFuncoes.DisplayMember = "nome";
				cmFuncoes.ValueMember = "codigo";
			}
			// Operators whose release flag is "T" skip the permission read and keep the defaults
			// of a new Permissao. Everyone else gets the rights stored for their group on this
			// form.
			if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
			{
				Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo,"fmProdutosFamilias",permissao);
			}
			// The listing is loaded only for operators allowed to search.
			if (permissao.Pesquisar.Equals("S")) Mostragem();
		}

		private void fmProdutosFamilias_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// KeyPreview is on, so the form sees keys before the controls do. Enter is swallowed
			// and sent as TAB to move to the next field, which runs the Leave checks.
			if (e.KeyChar.CompareTo('\r') == 0) 
			{
				e.Handled = true;
				SendKeys.Send("{TAB}");
			}
			// Escape closes the form from any field, and nothing typed is saved.
			if (e.KeyChar.CompareTo((char)Keys.Escape) == 0) 
			{
				this.Close();
			}
		}



		private void fmProdutosFamilias_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview lets F11 or F12 open the lookup whichever control has focus.
			if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
			{
				Pesquisa();
			}
		}

		private void cmGrupo_Enter(object sender, System.EventArgs e)
		{
			// Entering a field clears its earlier mark, so an old message does not stay up while
			// the operator retypes.
			cmErro.SetError(cmGrupo, "");
		}

		private void cmGrupo_Leave(object sender, System.EventArgs e)
		{
			cmErro.SetError(cmGrupo, "");
			// A non-empty message from the check means the group is invalid.
			if (!ProdutoFamiliaDAL.ConsistirGrupo(cmGrupo.Text).Equals(""))
			{
				cmErro.SetError(cmGrupo, "Grupo Inválido.");
			}

		}

		private void cmSubgrupo_Enter(object sender, System.EventArgs e)
		{
			cmErro.SetError(cmSubgrupo, "");
		}

		private void cmSubgrupo_Leave(object sender, System.EventArgs e)
		{
			cmErro.SetError(cmSubgrupo, "");
			// The check also receives the group text, so the subgroup is judged within the group
			// currently typed.
			if (!ProdutoFamiliaDAL.ConsistirSubgrupo(cmGrupo.Text, cmSubgrupo.Text).Equals(""))
			{
				cmErro.SetError(cmGrupo, "Subgrupo Inválido.");
			}

		}


		private void cmCodigo_Enter(object sender, System.EventArgs e)
		{
			cmErro.SetError(cmCodigo, "");
		}

		private void cmCodigo_Leave(object sender, System.EventArgs e)
		{



			// Only the key is set here; the name shown on a hit is read from o after Ler returns.
			ProdutoFamilia o = new ProdutoFamilia();
			// Chave
			o.Grupo = cmGrupo.Text;
			o.Subgrupo = cmSubgrupo.Text;
			o.Codigo = cmCodigo.Text;

			// Ler
			String MSG = ProdutoFamiliaDAL.Ler(o);
			// An empty message from Ler means the key exists. The button turns into "Alterar" and
			// Edit and Delete follow the operator's permissions. Otherwise the button turns into
			// "Incluir" and Delete stays off.
			if (MSG.Equals(""))
			{
				cmEditar.Text = "Alterar";
                // Both buttons start disabled, and only the matching permission flag turns each
                // one back on.
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;

                // The name is filled in only when the operator holds at least one of these
                // permissions.
                if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
                {
                    cmNome.Text = o.Nome;
                }
            }
			else 
			{
				// Each failed check replaces the previous error on cmCodigo, so only the last
				// failure shows. For example, a bad group and a bad code show only "Código
				// Inválido.".
				if (!ProdutoFamiliaDAL.ConsistirGrupo(cmGrupo.Text).Equals(""))
				{
					cmErro.SetError(cmCodigo, "Grupo Inválido.");
				}
				if (!ProdutoFamiliaDAL.ConsistirSubgrupo(cmGrupo.Text, cmSubgrupo.Text).Equals(""))
				{
					cmErro.SetError(cmCodigo, "Subgrupo Inválido.");
				}
				if (!ProdutoFamiliaDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
				{
					cmErro.SetError(cmCodigo, "Código Inválido.");
				}

				cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;

			}
		}

		private void cmCodigo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// F1 opens the lookup only while the code field has focus; F11 and F12 work from
			// anywhere through the form's KeyDown.
			if (e.KeyCode == Keys.F1)
			{
				Pesquisa();
			}
		}
		
		private void cmNome_Leave(object sender, System.EventArgs e)
		{
			cmErro.SetError(cmNome, "");
			// As with the other checks, an empty string from ConsistirNome means the name is
			// accepted.
			if (!ProdutoFamiliaDAL.ConsistirNome(cmNome.Text).Equals(""))
			{
				cmErro.SetError(cmNome, "Nome Inválido.");
			}
		}


		private void cmEditar_Click(object sender, System.EventArgs e)
		{
			// The button caption doubles as the mode flag set in cmCodigo_Leave, so renaming the
			// caption changes which operation runs.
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
		/// Runs insert, update or delete, chosen by "INCL", "ALTE" or "EXCL". The record's
		/// existence is read again here because the key fields may have changed since the code
		/// field was left. Every path ends by refocusing the group field, and any exception is
		/// shown to the operator.
		/// </summary>
		private void Confirmar(String operacao)
		{
			try
			{
				String MSG;



				// The key is built from the untrimmed text here, matching the lookup done in
				// cmCodigo_Leave.
				ProdutoFamilia o = new ProdutoFamilia();
				// Chave
				o.Grupo = cmGrupo.Text;
				o.Subgrupo = cmSubgrupo.Text;
				o.Codigo = cmCodigo.Text;
				// Ler
				MSG = ProdutoFamiliaDAL.Ler(o);


				// An empty message from Ler means the record was found, so an insert is refused on
				// an empty MSG and an update or delete on a non-empty one.
				if (MSG.Equals("") && operacao.Equals("INCL"))
				{
					MessageBox.Show("Já existe.","Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					cmGrupo.Focus();
					return;
				}
				else if (!MSG.Equals("") && operacao.Equals("ALTE"))
				{
					MessageBox.Show("Não existe.","Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					cmGrupo.Focus();
					return;
				}
				else if (!MSG.Equals("") && operacao.Equals("EXCL"))
				{
					MessageBox.Show("Não existe.","Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					cmGrupo.Focus();
					return;
				}

				// Excluir

				if (operacao.Equals("EXCL"))
				{
					// Answering No skips the DAL call, but the grid is still reloaded and focus
					// still returns to the group field.
					DialogResult resultado = MessageBox.Show("Foi solicitada uma exclusão. Confirma?","Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (resultado == DialogResult.Yes)
					{
						MSG = ProdutoFamiliaDAL.Excluir(o);
						if (MSG.Equals(""))
						{
							MessageBox.Show("Excluído","Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						else 
						{
							MessageBox.Show(MSG,"Falha na exclusão. ", MessageBoxButtons.OK, MessageBoxIcon.Stop);                
						}
					}

					Mostragem();
					cmGrupo.Focus();
					return;
				}


				// Consistir

				MSG = "";
				// The messages are appended one after another, so any non-empty piece blocks the
				// save. A bad code and a bad name, for instance, appear together in one dialog.
				MSG += ProdutoFamiliaDAL.ConsistirSubgrupo(cmGrupo.Text.Trim(), cmSubgrupo.Text.Trim());
				MSG += ProdutoFamiliaDAL.ConsistirCodigo(cmCodigo.Text);
				MSG += ProdutoFamiliaDAL.ConsistirNome(cmNome.Text);

				if (!MSG.Equals(""))
				{
					MessageBox.Show("Consistência: " + MSG,"Erro",MessageBoxButtons.OK, MessageBoxIcon.Stop);
					cmGrupo.Focus();
					return;
				}
				// The key is set again with group and subgroup trimmed, so the saved values match
				// what was checked above.
				o.Grupo = cmGrupo.Text.Trim();
				o.Subgrupo = cmSubgrupo.Text.Trim();
				o.Codigo = cmCodigo.Text;
				// Campos
				o.Nome = cmNome.Text;

				// Incluir

				if (operacao.Equals("INCL"))
				{
					// An empty string from Incluir means success; any other text is the reason,
					// shown as is.
					MSG = ProdutoFamiliaDAL.Incluir(o);
					if (MSG.Equals(""))
					{
						MessageBox.Show("Incluído","Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else 
					{
						MessageBox.Show(MSG,"Falha na inclusão. ", MessageBoxButtons.OK, MessageBoxIcon.Stop);                
					}
				}

				// Alterar

				if (operacao.Equals("ALTE"))
				{
					// Same contract as Incluir: an empty string means the row was updated.
					MSG = ProdutoFamiliaDAL.Alterar(o);
					if (MSG.Equals(""))
					{
						MessageBox.Show("Alterado","Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else 
					{
						MessageBox.Show(MSG,"Falha na alteração. ", MessageBoxButtons.OK, MessageBoxIcon.Stop);                
					}

				}

				// The grid is reloaded after an insert or update whether or not the DAL reported a
				// failure.
				Mostragem();
				cmGrupo.Focus();
			}
			catch (Exception ex)
			{
				// Exceptions from the DAL or the key reads end up here, and focus is left wherever
				// it was.
				MessageBox.Show(ex.Message,"Erro",MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}
		private void cmSair_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void cmTabela_Click(object sender, System.EventArgs e)
		{
			// An empty grid has no current row, so there is nothing to copy.
			if (cmTabela.CurrentRow == null) return;
			// Cells 0 to 2 follow the column order of the query in Mostragem: Grupo, Subgrupo,
			// Familia.
			cmGrupo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
			cmSubgrupo.Text = cmTabela.CurrentRow.Cells[1].Value.ToString();
			cmCodigo.Text = cmTabela.CurrentRow.Cells[2].Value.ToString();
			// Focusing the code field means its Leave handler runs when the operator moves on,
			// which loads the name and sets the button mode.
			cmCodigo.Focus();
		}

		private void cmFuncoes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedValue is the codigo of the chosen KeyValue. Choosing the same entry again
			// does not raise this event, because the index does not change.
			String op = cmFuncoes.SelectedValue.ToString();
			if (op.Equals("Pesquisar"))
			{
				Pesquisa();
			}
		}


		private void Mostragem()
		{

			DataSet ds = new DataSet();
			// Mostragem
			ds.Clear();
			// Reads every family with no filter; its column order is what cmTabela_Click relies
			// on.
			Persistencia.Cadastro.PesquisaDAL.Pesquisar("select Grupo, Subgrupo, Familia, Nome from Familias " , ds);
			// Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
			// rebound straight to a new source.
			cmTabela.DataSource = null;
			cmTabela.DataSource = ds;
			// This name must match the table that PesquisaDAL fills in the data set.
			cmTabela.DataMember = "Pesquisa";
			ds.Dispose();
		}

		private void Pesquisa()
		{
			// The DAL supplies the title, permission screen, query and size, so the general lookup
			// form is set up for families.
			FmPesquisa Tela = new FmPesquisa(ProdutoFamiliaDAL.GetNome(), ProdutoFamiliaDAL.GetTelaPermissao(), ProdutoFamiliaDAL.GetQuery(), dal.GetLargura(),dal.GetAltura());
			// ShowDialog blocks until the lookup closes, so GetRetorno below sees the final
			// choice.
			Tela.ShowDialog();
			// An empty return means nothing was chosen, so the code field keeps its current text.
			if (!Tela.GetRetorno().Equals(""))
			{
				cmCodigo.Text = Tela.GetRetorno();
				// Moving focus on from here runs cmCodigo_Leave, which loads the chosen record.
				cmCodigo.Focus();
			}
			// A form shown with ShowDialog is not disposed when it closes, so it is released here.
			Tela.Dispose();
		}


		/// <summary>
		/// The designer container owns the tooltip and error provider created with it in
		/// InitializeComponent, so disposing it frees them.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the layout and wires the event handlers above. The text lengths are 4 for group
		/// and code, 2 for subgroup and 40 for name, and KeyPreview turns on the form-level key
		/// handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmProdutosFamilias));
			this.label1 = new System.Windows.Forms.Label();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.cmFuncoes = new System.Windows.Forms.ComboBox();
			this.cmCodigo = new System.Windows.Forms.TextBox();
			this.cmTip = new System.Windows.Forms.ToolTip(this.components);
			this.cmGrupo = new System.Windows.Forms.TextBox();
			this.cmSubgrupo = new System.Windows.Forms.TextBox();
			this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.cmTab = new System.Windows.Forms.TabPage();
			this.cmNome = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cmTabela = new System.Windows.Forms.DataGridView();
			this.cmSair = new System.Windows.Forms.Button();
			this.cmExcluir = new System.Windows.Forms.Button();
			this.cmEditar = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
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
			this.label1.Location = new System.Drawing.Point(17, 67);
			this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(37, 15);
			this.label1.TabIndex = 4;
			this.label1.Text = "Família";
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
			this.cmFuncoes.Location = new System.Drawing.Point(555, 12);
			this.cmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.cmFuncoes.Name = "cmFuncoes";
			this.cmFuncoes.Size = new System.Drawing.Size(215, 23);
			this.cmFuncoes.TabIndex = 10;
			this.cmFuncoes.TabStop = false;
			this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
			// 
			// cmCodigo
			// 
			this.cmCodigo.Location = new System.Drawing.Point(96, 66);
			this.cmCodigo.MaxLength = 4;
			this.cmCodigo.Name = "cmCodigo";
			this.cmCodigo.Size = new System.Drawing.Size(60, 20);
			this.cmCodigo.TabIndex = 5;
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
			// cmGrupo
			// 
			this.cmGrupo.Location = new System.Drawing.Point(96, 12);
			this.cmGrupo.MaxLength = 4;
			this.cmGrupo.Name = "cmGrupo";
			this.cmGrupo.Size = new System.Drawing.Size(60, 20);
			this.cmGrupo.TabIndex = 1;
			this.cmTip.SetToolTip(this.cmGrupo, "Entre com o código ou branco para inclusão.");
			this.cmGrupo.Enter += new System.EventHandler(this.cmGrupo_Enter);
			this.cmGrupo.Leave += new System.EventHandler(this.cmGrupo_Leave);
			// 
			// cmSubgrupo
			// 
			this.cmSubgrupo.Location = new System.Drawing.Point(96, 39);
			this.cmSubgrupo.MaxLength = 2;
			this.cmSubgrupo.Name = "cmSubgrupo";
			this.cmSubgrupo.Size = new System.Drawing.Size(60, 20);
			this.cmSubgrupo.TabIndex = 3;
			this.cmTip.SetToolTip(this.cmSubgrupo, "Entre com o código ou branco para inclusão.");
			// 
			// cmErro
			// 
			this.cmErro.ContainerControl = this;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.cmTab);
			this.tabControl1.Location = new System.Drawing.Point(12, 108);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(391, 134);
			this.tabControl1.TabIndex = 6;
			this.tabControl1.TabStop = false;
			// 
			// cmTab
			// 
			this.cmTab.Controls.Add(this.cmNome);
			this.cmTab.Controls.Add(this.label2);
			this.cmTab.Location = new System.Drawing.Point(4, 24);
			this.cmTab.Name = "cmTab";
			this.cmTab.Padding = new System.Windows.Forms.Padding(3);
			this.cmTab.Size = new System.Drawing.Size(383, 106);
			this.cmTab.TabIndex = 0;
			this.cmTab.Text = "Família";
			this.cmTab.UseVisualStyleBackColor = true;
			// 
			// cmNome
			// 
			this.cmNome.Location = new System.Drawing.Point(100, 35);
			this.cmNome.MaxLength = 40;
			this.cmNome.Name = "cmNome";
			this.cmNome.Size = new System.Drawing.Size(270, 20);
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
			this.cmTabela.Location = new System.Drawing.Point(423, 67);
			this.cmTabela.Name = "cmTabela";
			this.cmTabela.ReadOnly = true;
			this.cmTabela.RowHeadersVisible = false;
			this.cmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.cmTabela.Size = new System.Drawing.Size(349, 246);
			this.cmTabela.TabIndex = 11;
			this.cmTabela.TabStop = false;
			this.cmTabela.Click += new System.EventHandler(this.cmTabela_Click);
			// 
			// cmSair
			// 
			this.cmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
			this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmSair.Location = new System.Drawing.Point(230, 257);
			this.cmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.cmSair.Name = "cmSair";
			this.cmSair.Size = new System.Drawing.Size(67, 46);
			this.cmSair.TabIndex = 9;
			this.cmSair.Text = "Sair";
			this.cmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmSair.UseVisualStyleBackColor = true;
			this.cmSair.Click += new System.EventHandler(this.cmSair_Click);
			// 
			// cmExcluir
			// 
			this.cmExcluir.Image = global::Visao.Properties.Resources.Excluir;
			this.cmExcluir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmExcluir.Location = new System.Drawing.Point(162, 257);
			this.cmExcluir.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.cmExcluir.Name = "cmExcluir";
			this.cmExcluir.Size = new System.Drawing.Size(67, 46);
			this.cmExcluir.TabIndex = 8;
			this.cmExcluir.Text = "Excluir";
			this.cmExcluir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmExcluir.UseVisualStyleBackColor = true;
			this.cmExcluir.Click += new System.EventHandler(this.cmExcluir_Click);
			// 
			// cmEditar
			// 
			this.cmEditar.Image = global::Visao.Properties.Resources.Incluir;
			this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmEditar.Location = new System.Drawing.Point(94, 257);
			this.cmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.cmEditar.Name = "cmEditar";
			this.cmEditar.Size = new System.Drawing.Size(67, 46);
			this.cmEditar.TabIndex = 7;
			this.cmEditar.Text = "Editar";
			this.cmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmEditar.UseVisualStyleBackColor = true;
			this.cmEditar.Click += new System.EventHandler(this.cmEditar_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(17, 12);
			this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(32, 15);
			this.label3.TabIndex = 0;
			this.label3.Text = "Grupo";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(17, 39);
			this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(46, 15);
			this.label4.TabIndex = 2;
			this.label4.Text = "Subgrupo";
            // 
            // fmProdutosFamilias
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(775, 315);
			this.Controls.Add(this.cmSubgrupo);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.cmGrupo);
			this.Controls.Add(this.label3);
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
			this.Name = "fmProdutosFamilias";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Famílias de Produto";
			this.Load += new System.EventHandler(this.fmProdutosFamilias_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmProdutosFamilias_KeyDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmProdutosFamilias_KeyPress);
			((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.cmTab.ResumeLayout(false);
			this.cmTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmTabela)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
