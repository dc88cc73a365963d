namespace Visao.Producao
{
    partial class FmProdProgramacao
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
            this.cmCodigo = new System.Windows.Forms.TextBox();
            this.cmFuncoes = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmDescricao = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmData = new System.Windows.Forms.TextBox();
            this.cmItens = new System.Windows.Forms.DataGridView();
            this.cmEditar = new System.Windows.Forms.Button();
            this.cmExcluir = new System.Windows.Forms.Button();
            this.cmSair = new System.Windows.Forms.Button();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cmItens)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 21);
            this.label1.Name = "label1";
            this.label1.Text = "Plano";
            // 
            // cmCodigo
            // 
            this.cmCodigo.Location = new System.Drawing.Point(80, 18);
            this.cmCodigo.MaxLength = 8;
            this.cmCodigo.Name = "cmCodigo";
            this.cmCodigo.Size = new System.Drawing.Size(80, 20);
            this.cmCodigo.TabIndex = 0;
            this.cmTip.SetToolTip(this.cmCodigo, "Número do plano, F1 para pesquisar ou 0 para um plano novo.");
            this.cmCodigo.Enter += new System.EventHandler(this.cmCodigo_Enter);
            this.cmCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmCodigo_KeyDown);
            this.cmCodigo.Leave += new System.EventHandler(this.cmCodigo_Leave);
            // 
            // cmFuncoes
            // 
            this.cmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFuncoes.Location = new System.Drawing.Point(435, 18);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new System.Drawing.Size(215, 23);
            this.cmFuncoes.TabIndex = 8;
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 50);
            this.label2.Name = "label2";
            this.label2.Text = "Descrição";
            // 
            // cmDescricao
            // 
            this.cmDescricao.Location = new System.Drawing.Point(80, 47);
            this.cmDescricao.MaxLength = 240;
            this.cmDescricao.Name = "cmDescricao";
            this.cmDescricao.Size = new System.Drawing.Size(400, 20);
            this.cmDescricao.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(500, 50);
            this.label3.Name = "label3";
            this.label3.Text = "Data";
            // 
            // cmData
            // 
            this.cmData.Location = new System.Drawing.Point(550, 47);
            this.cmData.MaxLength = 10;
            this.cmData.Name = "cmData";
            this.cmData.Size = new System.Drawing.Size(100, 20);
            this.cmData.TabIndex = 2;
            // 
            // cmItens
            // 
            this.cmItens.BackgroundColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.cmItens.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cmItens.Location = new System.Drawing.Point(12, 80);
            this.cmItens.Name = "cmItens";
            this.cmItens.Size = new System.Drawing.Size(638, 200);
            this.cmItens.StandardTab = true;
            this.cmItens.TabIndex = 3;
            // 
            // cmEditar
            // 
            this.cmEditar.Enabled = false;
            this.cmEditar.Image = global::Visao.Properties.Resources.Gravar;
            this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmEditar.Location = new System.Drawing.Point(228, 290);
            this.cmEditar.Name = "cmEditar";
            this.cmEditar.Size = new System.Drawing.Size(67, 46);
            this.cmEditar.TabIndex = 4;
            this.cmEditar.Text = "Gravar";
            this.cmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmEditar.UseVisualStyleBackColor = true;
            this.cmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // cmExcluir
            // 
            this.cmExcluir.Enabled = false;
            this.cmExcluir.Image = global::Visao.Properties.Resources.Excluir;
            this.cmExcluir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmExcluir.Location = new System.Drawing.Point(296, 290);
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
            this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmSair.Location = new System.Drawing.Point(364, 290);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(67, 46);
            this.cmSair.TabIndex = 6;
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
            // FmProdProgramacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 345);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmCodigo);
            this.Controls.Add(this.cmFuncoes);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmDescricao);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmData);
            this.Controls.Add(this.cmItens);
            this.Controls.Add(this.cmEditar);
            this.Controls.Add(this.cmExcluir);
            this.Controls.Add(this.cmSair);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Name = "FmProdProgramacao";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Plano de Produção                    [FmProdProgramacao]";
            this.Load += new System.EventHandler(this.FmProdProgramacao_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FmProdProgramacao_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FmProdProgramacao_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmItens)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox cmCodigo;
        private System.Windows.Forms.ComboBox cmFuncoes;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox cmDescricao;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox cmData;
        private System.Windows.Forms.DataGridView cmItens;
        private System.Windows.Forms.Button cmEditar;
        private System.Windows.Forms.Button cmExcluir;
        private System.Windows.Forms.Button cmSair;
        private System.Windows.Forms.ToolTip cmTip;
        private System.Windows.Forms.ErrorProvider cmErro;
    }
}
