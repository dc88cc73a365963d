namespace Visao.Cadastro
{
    public class fmProdutosGrupos : System.Windows.Forms.Form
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
        private System.Windows.Forms.DataGridView cmTabela;
        private Persistencia.Cadastro.ProdutoGrupoDAL dal = new Persistencia.Cadastro.ProdutoGrupoDAL();
        private Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();
        private System.ComponentModel.IContainer components = null;

        public fmProdutosGrupos()
        {
            InitializeComponent();
        }

        private void fmProdutosGrupos_Load(object sender, System.EventArgs e)
        {
            var linhas = new[] { new { Nome = "+ Funções ", Codigo = "." },
            new { Nome = "Pesquisar e Listar ", Codigo = "Pesquisar" },
            new { Nome = "Subgrupos", Codigo = "Subgrupos" },};

            cmFuncoes.DataSource = linhas;
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";

            // Obtém do Banco de Dados
            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
            {
                Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmprodutoGrupos", permissao);
            }

            if (permissao.Pesquisar.Equals("S")) Mostragem();  

        }  // Load

        private void fmProdutosGrupos_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar.CompareTo('\r') == 0)
            {
                e.Handled = true;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo('\u001B') == 0)
            {
                Close();
            }
        }

        private void fmProdutosGrupos_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F11 ||
                e.KeyCode == System.Windows.Forms.Keys.F12)
            {
                Pesquisa();
            }
        }

        private void cmCodigo_Enter(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmCodigo, "");
        }

        private void cmCodigo_Leave(object sender, System.EventArgs e)
        {
            Modelo.Cadastro.ProdutoGrupo x = new Modelo.Cadastro.ProdutoGrupo();
            x.Codigo = cmCodigo.Text;
            var retorno = Persistencia.Cadastro.ProdutoGrupoDAL.Ler(x);
            if (retorno.Equals(""))       // Registro existe na tabela
            {
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;
                if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
                {
                    cmNome.Text = x.Nome;
                }
            }
            else                            // Não existe o registro
            {
                if (!Persistencia.Cadastro.ProdutoGrupoDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(cmCodigo, "Código Inválido.");
                }
                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
            }
        }  // cmCodigo_Leave

        private void cmCodigo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F1)
            {
                Pesquisa();
            }
        }

        private void cmNome_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmNome, "");
            if (!Persistencia.Cadastro.ProdutoGrupoDAL.ConsistirNome(cmNome.Text).Equals(""))
            {
                cmErro.SetError(cmNome, "Nome Inválido.");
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

        private void Confirmar(string operacao)
        {
            try
            {
                // Verifica se existe no banco de dados um registro com o mesmo código.
                string Retorno;
                Modelo.Cadastro.ProdutoGrupo x = new Modelo.Cadastro.ProdutoGrupo();
                x.Codigo = cmCodigo.Text;
                Retorno = Persistencia.Cadastro.ProdutoGrupoDAL.Ler(x);

                // Verifica se o registro existe: Inclusão
                if (Retorno.Equals("") && operacao.Equals("INCL"))
                {
                    System.Windows.Forms.MessageBox.Show("Já existe.", "Erro.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    cmCodigo.Focus(); 
                    return;
                }

                // Verifica se o registro existe: Alteração
                if (!Retorno.Equals("") && operacao.Equals("ALTE"))
                {
                    System.Windows.Forms.MessageBox.Show("Não existe.", "Erro.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    cmCodigo.Focus(); 
                    return;
                }
                // Verifica se o registro existe: Exclusão
                if (!Retorno.Equals("") && operacao.Equals("EXCL"))
                {
                    System.Windows.Forms.MessageBox.Show("Não existe.", "Erro.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    cmCodigo.Focus(); 
                    return;
                }

                // Roda Procedimento Exclusão.
                if (operacao.Equals("EXCL"))
                {
                    System.Windows.Forms.DialogResult dr;
                    dr = System.Windows.Forms.MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (dr == System.Windows.Forms.DialogResult.Yes)
                    {
                        Retorno = Persistencia.Cadastro.ProdutoGrupoDAL.Excluir(x);
                        if (Retorno.Equals(""))
                        {
                            System.Windows.Forms.MessageBox.Show("Excluído", "Confirmação", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(Retorno, "Falha na exclusão.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                    }
                    Mostragem();
                    cmCodigo.Focus(); 
                    return;
                }



                // Executa a Inclusão ou Alteração
                Retorno = "";
                Retorno = Retorno + Persistencia.Cadastro.ProdutoGrupoDAL.ConsistirCodigo(cmCodigo.Text);
                Retorno = Retorno + Persistencia.Cadastro.ProdutoGrupoDAL.ConsistirNome(cmNome.Text);

                if (!Retorno.Equals(""))
                {
                    System.Windows.Forms.MessageBox.Show("Consistência: " + Retorno, "Erro", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }


                x.Codigo = cmCodigo.Text;
                x.Nome = cmNome.Text;

                if (operacao.Equals("INCL"))
                {
                    Retorno = Persistencia.Cadastro.ProdutoGrupoDAL.Incluir(x);
                    if (Retorno.Equals(""))
                    {
                        System.Windows.Forms.MessageBox.Show("Incluído", "Confirmação", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(Retorno, "Falha na inclusão.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    Retorno = Persistencia.Cadastro.ProdutoGrupoDAL.Alterar(x);
                    if (Retorno.Equals(""))
                    {
                        System.Windows.Forms.MessageBox.Show("Alterado", "Confirmação", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(Retorno, "Falha na alteração.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }

                Mostragem();
                cmCodigo.Focus();
            }  // Try
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Erro", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }  // Confirmar

        private void cmSair_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void cmTabela_Click(object sender, System.EventArgs e)
        {
            if (cmTabela.CurrentRow == null) return;
            cmCodigo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
            cmCodigo.Focus();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            var funcao = cmFuncoes.SelectedValue.ToString();
            if (funcao.Equals("Pesquisar"))
            {
                Pesquisa();
            }
            if (funcao.Equals("Subgrupos"))
            {
                Visao.Cadastro.fmProdutosSubgrupos janela = new Visao.Cadastro.fmProdutosSubgrupos();
                janela.ShowDialog();
                janela.Dispose();
            }
        }

        private void Mostragem()
        {
            // Form, componente e o método que trará os dados do Banco.
            System.Data.DataSet dt = new System.Data.DataSet();
            dt.Clear();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar("select Grupo, Nome from Grupos where Finalidade = 'PR' ", dt);
            cmTabela.DataSource = dt;
            cmTabela.DataMember = "Pesquisa";
            dt.Dispose(); 
        }  // Mostragem

        private void Pesquisa()
        {
            Visao.Cadastro.FmPesquisa janela = new Visao.Cadastro.FmPesquisa(dal.GetNome(), dal.GetTelaPermissao(), dal.GetQuery(), dal.GetLargura(), dal.GetAltura());
            janela.ShowDialog();
            if (!janela.GetRetorno().Equals(""))
            {
                cmCodigo.Text = janela.GetRetorno();
                cmCodigo.Focus();
            }
            janela.Dispose();
        }  // Pesquisa

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmProdutosGrupos));
            label1 = new System.Windows.Forms.Label();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            columnHeader2 = new System.Windows.Forms.ColumnHeader();
            cmFuncoes = new System.Windows.Forms.ComboBox();
            cmCodigo = new System.Windows.Forms.TextBox();
            cmTip = new System.Windows.Forms.ToolTip(components);
            cmErro = new System.Windows.Forms.ErrorProvider(components);
            tabControl1 = new System.Windows.Forms.TabControl();
            cmTab = new System.Windows.Forms.TabPage();
            cmNome = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            cmTabela = new System.Windows.Forms.DataGridView();
            cmSair = new System.Windows.Forms.Button();
            cmExcluir = new System.Windows.Forms.Button();
            cmEditar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)cmErro).BeginInit();
            tabControl1.SuspendLayout();
            cmTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cmTabela).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(10, 21);
            label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(36, 15);
            label1.TabIndex = 1;
            label1.Text = "Código";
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
            cmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmFuncoes.FormattingEnabled = true;
            cmFuncoes.Location = new System.Drawing.Point(326, 18);
            cmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            cmFuncoes.Name = "cmFuncoes";
            cmFuncoes.Size = new System.Drawing.Size(215, 23);
            cmFuncoes.TabIndex = 7;
            cmFuncoes.TabStop = false;
            cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // cmCodigo
            // 
            cmCodigo.Location = new System.Drawing.Point(89, 21);
            cmCodigo.MaxLength = 6;
            cmCodigo.Name = "cmCodigo";
            cmCodigo.Size = new System.Drawing.Size(60, 20);
            cmCodigo.TabIndex = 2;
            cmTip.SetToolTip(cmCodigo, "Entre com o código ou branco para inclusão.");
            cmCodigo.Enter += new System.EventHandler(this.cmCodigo_Enter);
            cmCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmCodigo_KeyDown);
            cmCodigo.Leave += new System.EventHandler(this.cmCodigo_Leave);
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
            tabControl1.Location = new System.Drawing.Point(10, 50);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(535, 134);
            tabControl1.TabIndex = 3;
            tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            cmTab.Controls.Add(cmNome);
            cmTab.Controls.Add(label2);
            cmTab.Location = new System.Drawing.Point(4, 24);
            cmTab.Name = "cmTab";
            cmTab.Padding = new System.Windows.Forms.Padding(3);
            cmTab.Size = new System.Drawing.Size(527, 106);
            cmTab.TabIndex = 0;
            cmTab.Text = "Grupo";
            cmTab.UseVisualStyleBackColor = true;
            // 
            // cmNome
            // 
            cmNome.Location = new System.Drawing.Point(100, 35);
            cmNome.MaxLength = 40;
            cmNome.Name = "cmNome";
            cmNome.Size = new System.Drawing.Size(408, 20);
            cmNome.TabIndex = 3;
            cmNome.Leave += new System.EventHandler(this.cmNome_Leave);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label2.Location = new System.Drawing.Point(23, 35);
            label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(32, 15);
            label2.TabIndex = 2;
            label2.Text = "Nome";
            // 
            // cmTabela
            // 
            cmTabela.AllowUserToAddRows = false;
            cmTabela.AllowUserToDeleteRows = false;
            cmTabela.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            cmTabela.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            cmTabela.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            cmTabela.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            cmTabela.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            cmTabela.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            cmTabela.GridColor = System.Drawing.SystemColors.ButtonFace;
            cmTabela.Location = new System.Drawing.Point(551, 0);
            cmTabela.Name = "cmTabela";
            cmTabela.ReadOnly = true;
            cmTabela.RowHeadersVisible = false;
            cmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            cmTabela.Size = new System.Drawing.Size(211, 246);
            cmTabela.TabIndex = 9;
            cmTabela.TabStop = false;
            cmTabela.Click += new System.EventHandler(this.cmTabela_Click);
            // 
            // cmSair
            // 
            cmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmSair.Image = Properties.Resources.SAIR;
            cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            cmSair.Location = new System.Drawing.Point(289, 190);
            cmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            cmSair.Name = "cmSair";
            cmSair.Size = new System.Drawing.Size(67, 46);
            cmSair.TabIndex = 6;
            cmSair.Text = "Sair";
            cmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            cmSair.UseVisualStyleBackColor = true;
            cmSair.Click += new System.EventHandler(this.cmSair_Click);
            // 
            // cmExcluir
            // 
            cmExcluir.Image = Properties.Resources.Excluir;
            cmExcluir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            cmExcluir.Location = new System.Drawing.Point(221, 190);
            cmExcluir.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            cmExcluir.Name = "cmExcluir";
            cmExcluir.Size = new System.Drawing.Size(67, 46);
            cmExcluir.TabIndex = 5;
            cmExcluir.Text = "Excluir";
            cmExcluir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            cmExcluir.UseVisualStyleBackColor = true;
            cmExcluir.Click += new System.EventHandler(this.cmExcluir_Click);
            // 
            // cmEditar
            // 
            cmEditar.Image = Properties.Resources.Incluir;
            cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            cmEditar.Location = new System.Drawing.Point(153, 190);
            cmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            cmEditar.Name = "cmEditar";
            cmEditar.Size = new System.Drawing.Size(67, 46);
            cmEditar.TabIndex = 4;
            cmEditar.Text = "Editar";
            cmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            cmEditar.UseVisualStyleBackColor = true;
            cmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // fmProdutosGrupos
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(761, 247);
            Controls.Add(cmTabela);
            Controls.Add(tabControl1);
            Controls.Add(cmCodigo);
            Controls.Add(cmFuncoes);
            Controls.Add(cmSair);
            Controls.Add(cmExcluir);
            Controls.Add(cmEditar);
            Controls.Add(label1);
            Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            KeyPreview = true;
            Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            Name = "fmProdutosGrupos";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Grupos de Produto";
            Load += new System.EventHandler(fmProdutosGrupos_Load);
            KeyDown += new System.Windows.Forms.KeyEventHandler(fmProdutosGrupos_KeyDown);
            KeyPress += new System.Windows.Forms.KeyPressEventHandler(fmProdutosGrupos_KeyPress);
            ((System.ComponentModel.ISupportInitialize)cmErro).EndInit();
            tabControl1.ResumeLayout(false);
            cmTab.ResumeLayout(false);
            cmTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)cmTabela).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
