namespace Visao.Producao
{
    partial class FmProdEngenharia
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
            this.cmNome = new System.Windows.Forms.Label();
            this.cmFuncoes = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmBatelada = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmQuantitativo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmProduzir = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmFases = new System.Windows.Forms.DataGridView();
            this.label6 = new System.Windows.Forms.Label();
            this.cmInsumos = new System.Windows.Forms.DataGridView();
            this.label7 = new System.Windows.Forms.Label();
            this.cmOperacoes = new System.Windows.Forms.DataGridView();
            this.cmEditar = new System.Windows.Forms.Button();
            this.cmExcluir = new System.Windows.Forms.Button();
            this.cmSair = new System.Windows.Forms.Button();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cmFases)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmInsumos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmOperacoes)).BeginInit();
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
            // cmCodigo
            // 
            this.cmCodigo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cmCodigo.Location = new System.Drawing.Point(90, 18);
            this.cmCodigo.MaxLength = 16;
            this.cmCodigo.Name = "cmCodigo";
            this.cmCodigo.Size = new System.Drawing.Size(110, 20);
            this.cmCodigo.TabIndex = 0;
            this.cmTip.SetToolTip(this.cmCodigo, "Código do produto da engenharia ou F1 para pesquisar.");
            this.cmCodigo.Enter += new System.EventHandler(this.cmCodigo_Enter);
            this.cmCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmCodigo_KeyDown);
            this.cmCodigo.Leave += new System.EventHandler(this.cmCodigo_Leave);
            // 
            // cmNome
            // 
            this.cmNome.Location = new System.Drawing.Point(210, 21);
            this.cmNome.Name = "cmNome";
            this.cmNome.Size = new System.Drawing.Size(400, 15);
            // 
            // cmFuncoes
            // 
            this.cmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFuncoes.Location = new System.Drawing.Point(735, 18);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new System.Drawing.Size(215, 23);
            this.cmFuncoes.TabIndex = 10;
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 50);
            this.label2.Name = "label2";
            this.label2.Text = "Batelada";
            // 
            // cmBatelada
            // 
            this.cmBatelada.Location = new System.Drawing.Point(90, 47);
            this.cmBatelada.Name = "cmBatelada";
            this.cmBatelada.Size = new System.Drawing.Size(80, 20);
            this.cmBatelada.TabIndex = 1;
            this.cmBatelada.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(190, 50);
            this.label3.Name = "label3";
            this.label3.Text = "Quantidade base";
            // 
            // cmQuantitativo
            // 
            this.cmQuantitativo.Location = new System.Drawing.Point(275, 47);
            this.cmQuantitativo.Name = "cmQuantitativo";
            this.cmQuantitativo.Size = new System.Drawing.Size(80, 20);
            this.cmQuantitativo.TabIndex = 2;
            this.cmQuantitativo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(735, 50);
            this.label4.Name = "label4";
            this.label4.Text = "Produzir (insumos)";
            // 
            // cmProduzir
            // 
            this.cmProduzir.Location = new System.Drawing.Point(830, 47);
            this.cmProduzir.Name = "cmProduzir";
            this.cmProduzir.Size = new System.Drawing.Size(80, 20);
            this.cmProduzir.TabIndex = 9;
            this.cmProduzir.TabStop = false;
            this.cmProduzir.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmTip.SetToolTip(this.cmProduzir, "Quantidade a produzir para a função Insumos.");
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 78);
            this.label5.Name = "label5";
            this.label5.Text = "Fases";
            // 
            // cmFases
            // 
            this.cmFases.BackgroundColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.cmFases.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cmFases.Location = new System.Drawing.Point(12, 95);
            this.cmFases.Name = "cmFases";
            this.cmFases.Size = new System.Drawing.Size(938, 130);
            this.cmFases.StandardTab = true;
            this.cmFases.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 233);
            this.label6.Name = "label6";
            this.label6.Text = "Insumos";
            // 
            // cmInsumos
            // 
            this.cmInsumos.BackgroundColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.cmInsumos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cmInsumos.Location = new System.Drawing.Point(12, 250);
            this.cmInsumos.Name = "cmInsumos";
            this.cmInsumos.Size = new System.Drawing.Size(560, 130);
            this.cmInsumos.StandardTab = true;
            this.cmInsumos.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(582, 233);
            this.label7.Name = "label7";
            this.label7.Text = "Operações";
            // 
            // cmOperacoes
            // 
            this.cmOperacoes.BackgroundColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.cmOperacoes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cmOperacoes.Location = new System.Drawing.Point(582, 250);
            this.cmOperacoes.Name = "cmOperacoes";
            this.cmOperacoes.Size = new System.Drawing.Size(368, 130);
            this.cmOperacoes.StandardTab = true;
            this.cmOperacoes.TabIndex = 5;
            // 
            // cmEditar
            // 
            this.cmEditar.Enabled = false;
            this.cmEditar.Image = global::Visao.Properties.Resources.Alterar;
            this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmEditar.Location = new System.Drawing.Point(378, 390);
            this.cmEditar.Name = "cmEditar";
            this.cmEditar.Size = new System.Drawing.Size(67, 46);
            this.cmEditar.TabIndex = 6;
            this.cmEditar.Text = "Editar";
            this.cmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmEditar.UseVisualStyleBackColor = true;
            this.cmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // cmExcluir
            // 
            this.cmExcluir.Enabled = false;
            this.cmExcluir.Image = global::Visao.Properties.Resources.Excluir;
            this.cmExcluir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmExcluir.Location = new System.Drawing.Point(446, 390);
            this.cmExcluir.Name = "cmExcluir";
            this.cmExcluir.Size = new System.Drawing.Size(67, 46);
            this.cmExcluir.TabIndex = 7;
            this.cmExcluir.Text = "Excluir";
            this.cmExcluir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmExcluir.UseVisualStyleBackColor = true;
            this.cmExcluir.Click += new System.EventHandler(this.cmExcluir_Click);
            // 
            // cmSair
            // 
            this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmSair.Location = new System.Drawing.Point(514, 390);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(67, 46);
            this.cmSair.TabIndex = 8;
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
            // FmProdEngenharia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(962, 445);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmCodigo);
            this.Controls.Add(this.cmNome);
            this.Controls.Add(this.cmFuncoes);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmBatelada);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmQuantitativo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmProduzir);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmFases);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmInsumos);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cmOperacoes);
            this.Controls.Add(this.cmEditar);
            this.Controls.Add(this.cmExcluir);
            this.Controls.Add(this.cmSair);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Name = "FmProdEngenharia";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Engenharia de Produção                    [FmProdEngenharia]";
            this.Load += new System.EventHandler(this.FmProdEngenharia_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FmProdEngenharia_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FmProdEngenharia_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmFases)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmInsumos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmOperacoes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox cmCodigo;
        private System.Windows.Forms.Label cmNome;
        private System.Windows.Forms.ComboBox cmFuncoes;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox cmBatelada;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox cmQuantitativo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox cmProduzir;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridView cmFases;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridView cmInsumos;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DataGridView cmOperacoes;
        private System.Windows.Forms.Button cmEditar;
        private System.Windows.Forms.Button cmExcluir;
        private System.Windows.Forms.Button cmSair;
        private System.Windows.Forms.ToolTip cmTip;
        private System.Windows.Forms.ErrorProvider cmErro;
    }
}
