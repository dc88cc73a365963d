namespace Visao.Contabil
{
    partial class FmContPlanos
    {
        private System.ComponentModel.IContainer components = null;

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
            this.label1 = new System.Windows.Forms.Label();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.CmFuncoes = new System.Windows.Forms.ComboBox();
            this.CmCodigo = new System.Windows.Forms.TextBox();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.cmTab = new System.Windows.Forms.TabPage();
            this.CmNome = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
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
            this.label1.Location = new System.Drawing.Point(10, 18);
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
            this.CmFuncoes.Location = new System.Drawing.Point(189, 18);
            this.CmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmFuncoes.Name = "CmFuncoes";
            this.CmFuncoes.Size = new System.Drawing.Size(202, 23);
            this.CmFuncoes.TabIndex = 7;
            this.CmFuncoes.TabStop = false;
            this.CmFuncoes.SelectedIndexChanged += new System.EventHandler(this.CmFuncoes_SelectedIndexChanged);
            // 
            // CmCodigo
            // 
            this.CmCodigo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmCodigo.Location = new System.Drawing.Point(89, 18);
            this.CmCodigo.MaxLength = 6;
            this.CmCodigo.Name = "CmCodigo";
            this.CmCodigo.Size = new System.Drawing.Size(44, 20);
            this.CmCodigo.TabIndex = 2;
            this.CmCodigo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.cmTip.SetToolTip(this.CmCodigo, "Entre com o código ou branco para inclusão.");
            this.CmCodigo.Enter += new System.EventHandler(this.CmCodigo_Enter);
            this.CmCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CmCodigo_KeyDown);
            this.CmCodigo.Leave += new System.EventHandler(this.CmCodigo_Leave);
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
            this.tabControl1.Location = new System.Drawing.Point(10, 72);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(385, 197);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.CmNome);
            this.cmTab.Controls.Add(this.label7);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(377, 169);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Plano";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // CmNome
            // 
            this.CmNome.Location = new System.Drawing.Point(139, 35);
            this.CmNome.MaxLength = 30;
            this.CmNome.Name = "CmNome";
            this.CmNome.Size = new System.Drawing.Size(222, 20);
            this.CmNome.TabIndex = 1;
            this.CmNome.Leave += new System.EventHandler(this.CmNome_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(23, 35);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(32, 15);
            this.label7.TabIndex = 0;
            this.label7.Text = "Nome";
            // 
            // CmTabela
            // 
            this.CmTabela.AllowUserToAddRows = false;
            this.CmTabela.AllowUserToDeleteRows = false;
            this.CmTabela.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.CmTabela.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.CmTabela.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CmTabela.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.CmTabela.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.CmTabela.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CmTabela.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.CmTabela.Location = new System.Drawing.Point(399, 18);
            this.CmTabela.Name = "CmTabela";
            this.CmTabela.ReadOnly = true;
            this.CmTabela.RowHeadersVisible = false;
            this.CmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.CmTabela.Size = new System.Drawing.Size(355, 320);
            this.CmTabela.TabIndex = 9;
            this.CmTabela.TabStop = false;
            this.CmTabela.Click += new System.EventHandler(this.CmTabela_Click);
            // 
            // CmSair
            // 
            this.CmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.CmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmSair.Location = new System.Drawing.Point(224, 292);
            this.CmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmSair.Name = "CmSair";
            this.CmSair.Size = new System.Drawing.Size(67, 46);
            this.CmSair.TabIndex = 6;
            this.CmSair.Text = "Sair";
            this.CmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmSair.UseVisualStyleBackColor = true;
            this.CmSair.Click += new System.EventHandler(this.CmSair_Click);
            // 
            // CmExcluir
            // 
            this.CmExcluir.Image = global::Visao.Properties.Resources.Excluir;
            this.CmExcluir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmExcluir.Location = new System.Drawing.Point(156, 292);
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
            this.CmEditar.Location = new System.Drawing.Point(88, 292);
            this.CmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmEditar.Name = "CmEditar";
            this.CmEditar.Size = new System.Drawing.Size(67, 46);
            this.CmEditar.TabIndex = 4;
            this.CmEditar.Text = "Editar";
            this.CmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmEditar.UseVisualStyleBackColor = true;
            this.CmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // FmContPlanos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(759, 353);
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
            this.Name = "FmContPlanos";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Contabilidade - Planos";
            this.Load += new System.EventHandler(this.FmContPlanos_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FmContPlanos_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FmContPlanos_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CmTabela)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button CmEditar;
        private System.Windows.Forms.Button CmExcluir;
        private System.Windows.Forms.Button CmSair;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ComboBox CmFuncoes;
        private System.Windows.Forms.TextBox CmCodigo;
        private System.Windows.Forms.ToolTip cmTip;
        private System.Windows.Forms.ErrorProvider cmErro;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage cmTab;
        private System.Windows.Forms.DataGridView CmTabela;
        private System.Windows.Forms.TextBox CmNome;
        private System.Windows.Forms.Label label7;
    }
}
