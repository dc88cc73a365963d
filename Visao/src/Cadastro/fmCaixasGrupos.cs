/*
 * Maintains cash-box groups, each a record with a code and a name, through a Windows Forms screen.
 * The user types a code or picks one from the grid or the search dialog. Leaving the code box
 * looks the record up and switches the edit button between "Incluir" and "Alterar". The buttons
 * route into Confirmar, which rereads the database before it includes, alters or deletes the
 * record. Every action is gated by the Permissao flags read at load, where "S" enables it, and
 * persistence calls report errors as strings, with an empty string meaning success.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Persistencia.Cadastro;
using Modelo.Cadastro;

namespace Visao.Cadastro
{
	public class fmCaixasGrupos : System.Windows.Forms.Form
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
		private System.Windows.Forms.TextBox cmNome;
		private System.Windows.Forms.Label label2;
			
		// -----------------------------------------------
		// Conexão com a Persistência
		// -----------------------------------------------
		private CaixaGrupoDAL dal = new CaixaGrupoDAL();

		// -----------------------------------------------
		// Defini a area comum.
		// -----------------------------------------------
		private Permissao permissao = new Permissao();
		// -----------------------------------------------
		private DataGridView cmTabela;
		/// <summary>
		/// Designer container that owns the tooltip and the error provider, released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public fmCaixasGrupos()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Builds the function combo, loads this screen's permissions and fills the grid.
		/// </summary>
		private void fmCaixasGrupos_Load(object sender, System.EventArgs e)
		{
			// -----------------------------------------------
			// Carrega as funções na combo.
			// -----------------------------------------------
			var Itens = new[]{
			    new {nome="+ Funções ", codigo="."},
                new {nome="Pesquisar e Listar ", codigo="Pesquisar"}};
			// Only the value "Pesquisar" is acted on in cmFuncoes_SelectedIndexChanged, so the "."
			// entry works as a heading that does nothing when selected.
			cmFuncoes.DataSource   = Itens;
			cmFuncoes.DisplayMember = "nome";
			cmFuncoes.ValueMember  = "codigo";
            // -----------------------------------------------
            // Verifica a permissão do usuário para esta tela.
            // -----------------------------------------------
            if (Comum.OperadorLiberacao.Equals("T")){}
            else{PermissaoDAL.Ler(Comum.OperadorGrupo, "fmCaixasGrupos", permissao);}
			// -----------------------------------------------
		    if (permissao.Pesquisar.Equals("S")) Mostragem();
		}

		/// <summary>
		/// Handles keys for the whole form, because KeyPreview is set in InitializeComponent.
		/// </summary>
		private void fmCaixasGrupos_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter is swallowed and replayed as Tab, so it moves to the next field instead of
			// reaching the focused control.
			if (e.KeyChar.CompareTo((char)(Keys.Enter)) == 0) 
			{
				e.Handled = true;
				SendKeys.Send ("{TAB}");
			}
			if (e.KeyChar.CompareTo((char)(Keys.Escape)) == 0) 
			{
				Close();
			}
		}

		private void fmCaixasGrupos_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// F11 and F12 open the search from anywhere on the form, while F1 does so only from
			// the code box.
			if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12) 
			{
				Pesquisa();
			}
		}

		private void cmCodigo_Enter(object sender, System.EventArgs e)
		{
			// Clears the "Código Inválido." mark that a previous Leave may have set.
			cmErro.SetError(cmCodigo, "");
		}

		private void cmCodigo_Leave(object sender, System.EventArgs e)
		{
			// Ler fills Registro and returns "" when the code exists. For an existing code the
			// button becomes "Alterar", and Alterar and Excluir are enabled by their own flags.
			// For a missing code the button becomes "Incluir", only the Incluir flag enables it,
			// delete stays disabled, and cmNome keeps whatever text it already had.
			CaixaGrupo Registro = new CaixaGrupo();
			Registro.Codigo = cmCodigo.Text;
			string erro = CaixaGrupoDAL.Ler(Registro);
			if (erro.Equals(""))
			{
				cmEditar.Text    = "Alterar";
				cmEditar.Enabled = false;
				cmExcluir.Enabled= false;
				if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
				if (permissao.Excluir.Equals("S")) cmExcluir.Enabled= true;
				if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S")|| permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
				{
				    cmNome.Text      = Registro.Nome;
				}
			}
			else
			{
				// A missing code is only flagged as invalid when ConsistirCodigo also rejects its
				// format.
				if (!dal.ConsistirCodigo(cmCodigo.Text).Equals(""))
				{
					cmErro.SetError(cmCodigo, "Código Inválido.");
				}
				cmEditar.Text    = "Incluir";
				cmEditar.Enabled = false;
				cmExcluir.Enabled= false;
				if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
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
			cmErro.SetError(cmNome, "");
			// ConsistirNome returns "" for an acceptable name, and any other text marks the field.
			if (!dal.ConsistirNome(cmNome.Text).Equals(""))
			{
				cmErro.SetError(cmNome, "Nome Inválido.");
			}
		}

		private void cmEditar_Click(object sender, System.EventArgs e)
		{
			// Routes on the caption set by cmCodigo_Leave, so any caption other than "Incluir",
			// including the initial "Editar", is handled as an alteration.
			if(cmEditar.Text.Equals("Incluir"))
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

		private void Confirmar(string operacao)
		{
			try
			{
				// Confirmar reads the record again because the database may have changed since the
				// code box was left. For example, INCL with Ler returning "" stops with "Já
				// existe.", and ALTE or EXCL with a non-empty return stops with "Não existe.".
				string Retorno = "";
				CaixaGrupo Registro = new CaixaGrupo();
				Registro.Codigo = cmCodigo.Text;

				// A partir da tela vou no banco e vejo se o Registro existe ou não. 
				Retorno = CaixaGrupoDAL.Ler(Registro);

				// Testo a sincronia do banco com a tela, isto é,
				// se o Registro existe na tela ele não deve existir no banco.
				if (Retorno.Equals("")  && operacao.Equals("INCL"))
				{
					MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK,MessageBoxIcon.Error);
					cmCodigo.Focus();
					return;
				}
			
				// Testo a sincronia do banco com a tela, isto é,
				// se a tela foi enviada para alteração e o registro não existir no banco ...
				if (!Retorno.Equals("") && (operacao.Equals("ALTE")))
				{
					MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK,MessageBoxIcon.Error);
					cmCodigo.Focus();
					return;
				}

				// Testo a sincronia do banco com a tela, isto é,
				if (!Retorno.Equals("") && operacao.Equals("EXCL"))
				{
					MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK,MessageBoxIcon.Error);
					cmCodigo.Focus();
					return;
				}

				// Testo a exclusão solicitada desviando o fluxo para área de Exclusão e retirando
				// todo o processamento da área inclusão/alteração, já na exclusão nova consistência
				// será realizada na DAL.
				if (operacao.Equals("EXCL"))
				{
					// Aqui será solicitada a confirmação do Cliente.
					DialogResult Resp = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					// The record is deleted only on Yes, without checking the fields. The grid is
					// refreshed and focus returns to the code either way.
					if(Resp == DialogResult.Yes)
					{
						// Como exclusão não utilizo campos.
						Retorno = dal.Excluir(Registro);
						if (Retorno.Equals(""))
						{
							MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						else
						{
							MessageBox.Show(Retorno, "Falha na exclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
					Mostragem();
					cmCodigo.Focus();
					return;
				}
				
				// Consiste variáveis de tela.
				Retorno = ""; 
				// The two validation messages are concatenated, so a bad code and a bad name are
				// reported together in one box. Any non-empty result blocks the write.
				Retorno += dal.ConsistirCodigo(cmCodigo.Text);
				Retorno += dal.ConsistirNome(cmNome.Text);
				if(!Retorno.Equals(""))
				{
				    MessageBox.Show("Consistência: " + Retorno, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				// Passo 2 de 3 - Envio da informação da tela para Modelo.
				Registro.Codigo = cmCodigo.Text;
				Registro.Nome   = cmNome.Text;

				// Incluo na base de dados.
				if (operacao.Equals("INCL"))
				{
					Retorno = dal.Incluir(Registro);
					if (Retorno.Equals(""))
					{
						MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						MessageBox.Show(Retorno, "Falha na inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}

				// Altero na base de dados.
				if (operacao.Equals("ALTE"))
				{
					Retorno = dal.Alterar(Registro);
					if (Retorno.Equals(""))
					{
						MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						MessageBox.Show(Retorno, "Falha na alteração.", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				// Refreshes after an include or alter, whether it succeeded or failed.
				Mostragem();
				cmCodigo.Focus();
			}
			catch(Exception erro)
			{
				// Any exception from the lookup or the writes is shown as a message, and the form
				// stays open.
				MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void cmSair_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void cmTabela_Click(object sender, System.EventArgs e)
		{
			if (cmTabela.CurrentRow == null) return;
			// Column 0 is Grupo from Mostragem's query. Focusing the code box means the lookup in
			// cmCodigo_Leave runs when the user leaves it.
			cmCodigo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
			cmCodigo.Focus();
		}

		private void cmFuncoes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string Selecao = cmFuncoes.SelectedValue.ToString();
			if(Selecao.Equals("Pesquisar"))
			{
				Pesquisa();
			}
		}

		private void Mostragem()
		{
		    DataSet Tab = new DataSet();
		    Tab.Clear();
            // Only groups whose Finalidade is 'CX' are listed. The grid binds to the table named
            // "Pesquisa", which Pesquisar has to create in Tab.
            PesquisaDAL.Pesquisar("select Grupo, Nome from Grupos where Finalidade = 'CX' ", Tab);
		    cmTabela.DataSource   = Tab;
		    cmTabela.DataMember   = "Pesquisa";
		    Tab.Dispose();
		}

		private void Pesquisa()
		{
			// The dialog is configured from the DAL's name, permission screen, query and size. It
			// is modal, so GetRetorno is read only after it closes, and an empty return leaves the
			// code box untouched.
			FmPesquisa tela = new FmPesquisa (dal.GetNome(),dal.GetTelaPermissao(), dal.GetQuery(), dal.GetLargura(), dal.GetAltura());
			tela.ShowDialog();
			if (!tela.GetRetorno().Equals(""))
			{
				cmCodigo.Text = tela.GetRetorno();
				cmCodigo.Focus();
			}
			tela.Dispose();
		}

        #region "Windows Form Designer generated code"

        /// <summary>
        /// Clean up any resources being used.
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

        /// <summary>
        /// Sets the code box limit to 6 characters and the name box limit to 40, and turns on
        /// KeyPreview so the form's key handlers run before the focused control's.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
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
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cmTabela.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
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
            this.cmTabela.Size = new System.Drawing.Size(211, 246);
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
            // fmCaixasGrupos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(761, 247);
            this.Controls.Add(this.cmTabela);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmCodigo);
            this.Controls.Add(this.cmFuncoes);
            this.Controls.Add(this.cmSair);
            this.Controls.Add(this.cmExcluir);
            this.Controls.Add(this.cmEditar);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "fmCaixasGrupos";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Grupos de Caixa";
            this.Load += new System.EventHandler(this.fmCaixasGrupos_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmCaixasGrupos_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmCaixasGrupos_KeyPress);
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
