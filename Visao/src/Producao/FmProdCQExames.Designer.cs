namespace Visao.Producao
{
    partial class FmProdCQExames
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.CmFuncoes = new System.Windows.Forms.ComboBox();
            this.CmCodigo = new System.Windows.Forms.TextBox();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.cmTab = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.CmNome = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.CmDescricao = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.CmMetodologia = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.CmEspecificacao = new System.Windows.Forms.TextBox();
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
            this.label1.Location = new System.Drawing.Point(10, 21);
            this.label1.Name = "label1";
            this.label1.Text = "Código";
            // 
            // CmFuncoes
            // 
            this.CmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmFuncoes.Location = new System.Drawing.Point(326, 18);
            this.CmFuncoes.Name = "CmFuncoes";
            this.CmFuncoes.Size = new System.Drawing.Size(215, 23);
            this.CmFuncoes.TabIndex = 7;
            this.CmFuncoes.TabStop = false;
            this.CmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // CmCodigo
            // 
            this.CmCodigo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmCodigo.Location = new System.Drawing.Point(89, 18);
            this.CmCodigo.MaxLength = 12;
            this.CmCodigo.Name = "CmCodigo";
            this.CmCodigo.Size = new System.Drawing.Size(90, 20);
            this.CmCodigo.TabIndex = 0;
            this.cmTip.SetToolTip(this.CmCodigo, "Entre com o código ou F1 para pesquisar.");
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
            this.tabControl1.Size = new System.Drawing.Size(535, 215);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Controls.Add(this.CmNome);
            this.cmTab.Controls.Add(this.label3);
            this.cmTab.Controls.Add(this.CmDescricao);
            this.cmTab.Controls.Add(this.label4);
            this.cmTab.Controls.Add(this.CmMetodologia);
            this.cmTab.Controls.Add(this.label5);
            this.cmTab.Controls.Add(this.CmEspecificacao);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(527, 187);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Exame";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 15);
            this.label2.Name = "label2";
            this.label2.Text = "Nome";
            // 
            // CmNome
            // 
            this.CmNome.Location = new System.Drawing.Point(100, 12);
            this.CmNome.MaxLength = 60;
            this.CmNome.Name = "CmNome";
            this.CmNome.Size = new System.Drawing.Size(408, 20);
            this.CmNome.TabIndex = 0;
            this.CmNome.Leave += new System.EventHandler(this.cmNome_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 42);
            this.label3.Name = "label3";
            this.label3.Text = "Descrição";
            // 
            // CmDescricao
            // 
            this.CmDescricao.Location = new System.Drawing.Point(100, 39);
            this.CmDescricao.MaxLength = 900;
            this.CmDescricao.Multiline = true;
            this.CmDescricao.Name = "CmDescricao";
            this.CmDescricao.Size = new System.Drawing.Size(408, 50);
            this.CmDescricao.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 99);
            this.label4.Name = "label4";
            this.label4.Text = "Metodologia";
            // 
            // CmMetodologia
            // 
            this.CmMetodologia.Location = new System.Drawing.Point(100, 96);
            this.CmMetodologia.MaxLength = 90;
            this.CmMetodologia.Name = "CmMetodologia";
            this.CmMetodologia.Size = new System.Drawing.Size(408, 20);
            this.CmMetodologia.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 126);
            this.label5.Name = "label5";
            this.label5.Text = "Especificação";
            // 
            // CmEspecificacao
            // 
            this.CmEspecificacao.Location = new System.Drawing.Point(100, 123);
            this.CmEspecificacao.MaxLength = 900;
            this.CmEspecificacao.Multiline = true;
            this.CmEspecificacao.Name = "CmEspecificacao";
            this.CmEspecificacao.Size = new System.Drawing.Size(408, 50);
            this.CmEspecificacao.TabIndex = 3;
            // 
            // CmTabela
            // 
            this.CmTabela.AllowUserToAddRows = false;
            this.CmTabela.AllowUserToDeleteRows = false;
            this.CmTabela.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.CmTabela.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.CmTabela.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CmTabela.Location = new System.Drawing.Point(549, 2);
            this.CmTabela.Name = "CmTabela";
            this.CmTabela.ReadOnly = true;
            this.CmTabela.RowHeadersVisible = false;
            this.CmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.CmTabela.Size = new System.Drawing.Size(220, 325);
            this.CmTabela.TabIndex = 9;
            this.CmTabela.TabStop = false;
            this.CmTabela.Click += new System.EventHandler(this.cmTabela_Click);
            // 
            // CmSair
            // 
            this.CmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.CmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmSair.Location = new System.Drawing.Point(289, 278);
            this.CmSair.Name = "CmSair";
            this.CmSair.Size = new System.Drawing.Size(67, 46);
            this.CmSair.TabIndex = 4;
            this.CmSair.Text = "Sair";
            this.CmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmSair.UseVisualStyleBackColor = true;
            this.CmSair.Click += new System.EventHandler(this.cmSair_Click);
            // 
            // CmExcluir
            // 
            this.CmExcluir.Enabled = false;
            this.CmExcluir.Image = global::Visao.Properties.Resources.Excluir;
            this.CmExcluir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmExcluir.Location = new System.Drawing.Point(221, 278);
            this.CmExcluir.Name = "CmExcluir";
            this.CmExcluir.Size = new System.Drawing.Size(67, 46);
            this.CmExcluir.TabIndex = 3;
            this.CmExcluir.Text = "Excluir";
            this.CmExcluir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmExcluir.UseVisualStyleBackColor = true;
            this.CmExcluir.Click += new System.EventHandler(this.cmExcluir_Click);
            // 
            // CmEditar
            // 
            this.CmEditar.Enabled = false;
            this.CmEditar.Image = global::Visao.Properties.Resources.Alterar;
            this.CmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmEditar.Location = new System.Drawing.Point(153, 278);
            this.CmEditar.Name = "CmEditar";
            this.CmEditar.Size = new System.Drawing.Size(67, 46);
            this.CmEditar.TabIndex = 2;
            this.CmEditar.Text = "Editar";
            this.CmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmEditar.UseVisualStyleBackColor = true;
            this.CmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // FmProdCQExames
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 330);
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
            this.Name = "FmProdCQExames";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Exames de Controle de Qualidade                    [FmProdCQExames]";
            this.Load += new System.EventHandler(this.FmProdCQExames_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FmProdCQExames_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FmProdCQExames_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CmTabela)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button CmEditar;
        private System.Windows.Forms.Button CmExcluir;
        private System.Windows.Forms.Button CmSair;
        private System.Windows.Forms.ComboBox CmFuncoes;
        private System.Windows.Forms.TextBox CmCodigo;
        private System.Windows.Forms.ToolTip cmTip;
        private System.Windows.Forms.ErrorProvider cmErro;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage cmTab;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox CmNome;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox CmDescricao;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox CmMetodologia;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox CmEspecificacao;
        private System.Windows.Forms.DataGridView CmTabela;
    }
}
