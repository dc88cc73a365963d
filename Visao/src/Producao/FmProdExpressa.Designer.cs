namespace Visao.Producao
{
    partial class FmProdExpressa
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmProduto = new System.Windows.Forms.TextBox();
            this.cmQuantidade = new System.Windows.Forms.TextBox();
            this.cmLote = new System.Windows.Forms.TextBox();
            this.cmNome = new System.Windows.Forms.TextBox();
            this.cmData = new System.Windows.Forms.TextBox();
            this.cmProdutoNome = new System.Windows.Forms.Label();
            this.cmOS = new System.Windows.Forms.Label();
            this.cmFuncoes = new System.Windows.Forms.ComboBox();
            this.cmInsumos = new System.Windows.Forms.DataGridView();
            this.cmEditar = new System.Windows.Forms.Button();
            this.cmSair = new System.Windows.Forms.Button();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cmInsumos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 21);
            this.label1.Name = "label1";
            this.label1.Text = "Produto";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Name = "label2";
            this.label2.Text = "Quantidade";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(200, 48);
            this.label3.Name = "label3";
            this.label3.Text = "Lote";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 75);
            this.label4.Name = "label4";
            this.label4.Text = "Nome da OS";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(400, 75);
            this.label5.Name = "label5";
            this.label5.Text = "Data";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 102);
            this.label6.Name = "label6";
            this.label6.Text = "Insumos requisitados";
            // 
            // cmProduto
            // 
            this.cmProduto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cmProduto.Location = new System.Drawing.Point(90, 18);
            this.cmProduto.MaxLength = 16;
            this.cmProduto.Name = "cmProduto";
            this.cmProduto.Size = new System.Drawing.Size(110, 20);
            this.cmProduto.TabIndex = 0;
            this.cmTip.SetToolTip(this.cmProduto, "Produto com engenharia ou F1 para pesquisar.");
            this.cmProduto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmProduto_KeyDown);
            this.cmProduto.Leave += new System.EventHandler(this.cmProduto_Leave);
            // 
            // cmQuantidade
            // 
            this.cmQuantidade.Location = new System.Drawing.Point(90, 45);
            this.cmQuantidade.Name = "cmQuantidade";
            this.cmQuantidade.Size = new System.Drawing.Size(90, 20);
            this.cmQuantidade.TabIndex = 1;
            // 
            // cmLote
            // 
            this.cmLote.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cmLote.Location = new System.Drawing.Point(240, 45);
            this.cmLote.MaxLength = 20;
            this.cmLote.Name = "cmLote";
            this.cmLote.Size = new System.Drawing.Size(100, 20);
            this.cmLote.TabIndex = 2;
            // 
            // cmNome
            // 
            this.cmNome.Location = new System.Drawing.Point(90, 72);
            this.cmNome.MaxLength = 40;
            this.cmNome.Name = "cmNome";
            this.cmNome.Size = new System.Drawing.Size(290, 20);
            this.cmNome.TabIndex = 3;
            // 
            // cmData
            // 
            this.cmData.Location = new System.Drawing.Point(440, 72);
            this.cmData.MaxLength = 10;
            this.cmData.Name = "cmData";
            this.cmData.Size = new System.Drawing.Size(90, 20);
            this.cmData.TabIndex = 4;
            // 
            // cmProdutoNome
            // 
            this.cmProdutoNome.Location = new System.Drawing.Point(210, 21);
            this.cmProdutoNome.Name = "cmProdutoNome";
            this.cmProdutoNome.Size = new System.Drawing.Size(175, 15);
            // 
            // cmOS
            // 
            this.cmOS.Location = new System.Drawing.Point(350, 48);
            this.cmOS.Name = "cmOS";
            this.cmOS.Size = new System.Drawing.Size(250, 15);
            // 
            // cmFuncoes
            // 
            this.cmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFuncoes.Location = new System.Drawing.Point(393, 18);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new System.Drawing.Size(215, 23);
            this.cmFuncoes.TabIndex = 9;
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // cmInsumos
            // 
            this.cmInsumos.AllowUserToAddRows = false;
            this.cmInsumos.AllowUserToDeleteRows = false;
            this.cmInsumos.ReadOnly = true;
            this.cmInsumos.BackgroundColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.cmInsumos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cmInsumos.Location = new System.Drawing.Point(12, 119);
            this.cmInsumos.Name = "cmInsumos";
            this.cmInsumos.Size = new System.Drawing.Size(596, 150);
            this.cmInsumos.StandardTab = true;
            this.cmInsumos.TabIndex = 5;
            // 
            // cmEditar
            // 
            this.cmEditar.Enabled = false;
            this.cmEditar.Image = global::Visao.Properties.Resources.Seguir;
            this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmEditar.Location = new System.Drawing.Point(240, 276);
            this.cmEditar.Name = "cmEditar";
            this.cmEditar.Size = new System.Drawing.Size(67, 46);
            this.cmEditar.TabIndex = 6;
            this.cmEditar.Text = "Produzir";
            this.cmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmEditar.UseVisualStyleBackColor = true;
            this.cmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // cmSair
            // 
            this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmSair.Location = new System.Drawing.Point(308, 276);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(67, 46);
            this.cmSair.TabIndex = 7;
            this.cmSair.Text = "Sair";
            this.cmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmSair.UseVisualStyleBackColor = true;
            this.cmSair.Click += new System.EventHandler(this.cmSair_Click);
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
            // FmProdExpressa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 330);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmProduto);
            this.Controls.Add(this.cmQuantidade);
            this.Controls.Add(this.cmLote);
            this.Controls.Add(this.cmNome);
            this.Controls.Add(this.cmData);
            this.Controls.Add(this.cmProdutoNome);
            this.Controls.Add(this.cmOS);
            this.Controls.Add(this.cmFuncoes);
            this.Controls.Add(this.cmInsumos);
            this.Controls.Add(this.cmEditar);
            this.Controls.Add(this.cmSair);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Name = "FmProdExpressa";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Produção Expressa                    [FmProdExpressa]";
            this.Load += new System.EventHandler(this.FmProdExpressa_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FmProdExpressa_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FmProdExpressa_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmInsumos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox cmProduto;
        private System.Windows.Forms.TextBox cmQuantidade;
        private System.Windows.Forms.TextBox cmLote;
        private System.Windows.Forms.TextBox cmNome;
        private System.Windows.Forms.TextBox cmData;
        private System.Windows.Forms.Label cmProdutoNome;
        private System.Windows.Forms.Label cmOS;
        private System.Windows.Forms.ComboBox cmFuncoes;
        private System.Windows.Forms.DataGridView cmInsumos;
        private System.Windows.Forms.Button cmEditar;
        private System.Windows.Forms.Button cmSair;
        private System.Windows.Forms.ToolTip cmTip;
        private System.Windows.Forms.ErrorProvider cmErro;
    }
}
