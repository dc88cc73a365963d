namespace Visao.Producao
{
    partial class FmProdOS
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
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cmCodigo = new System.Windows.Forms.TextBox();
            this.cmNome = new System.Windows.Forms.TextBox();
            this.cmDescricao = new System.Windows.Forms.TextBox();
            this.cmProduto = new System.Windows.Forms.TextBox();
            this.cmQuantidade = new System.Windows.Forms.TextBox();
            this.cmLote = new System.Windows.Forms.TextBox();
            this.cmPrevInicio = new System.Windows.Forms.TextBox();
            this.cmPrevTermino = new System.Windows.Forms.TextBox();
            this.cmFilial = new System.Windows.Forms.Label();
            this.cmStatus = new System.Windows.Forms.Label();
            this.cmProdutoNome = new System.Windows.Forms.Label();
            this.cmFuncoes = new System.Windows.Forms.ComboBox();
            this.cmFases = new System.Windows.Forms.DataGridView();
            this.cmInsumos = new System.Windows.Forms.DataGridView();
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
            this.label1.Text = "Filial";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(120, 21);
            this.label2.Name = "label2";
            this.label2.Text = "OS";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 48);
            this.label3.Name = "label3";
            this.label3.Text = "Nome";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(330, 48);
            this.label4.Name = "label4";
            this.label4.Text = "Descrição";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 75);
            this.label5.Name = "label5";
            this.label5.Text = "Produto";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(330, 75);
            this.label6.Name = "label6";
            this.label6.Text = "Quantidade";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(470, 75);
            this.label7.Name = "label7";
            this.label7.Text = "Lote";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 102);
            this.label8.Name = "label8";
            this.label8.Text = "Previsão";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(190, 102);
            this.label9.Name = "label9";
            this.label9.Text = "a";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 128);
            this.label10.Name = "label10";
            this.label10.Text = "Fases";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 283);
            this.label11.Name = "label11";
            this.label11.Text = "Insumos";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(582, 283);
            this.label12.Name = "label12";
            this.label12.Text = "Operações";
            // 
            // cmCodigo
            // 
            this.cmCodigo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cmCodigo.Location = new System.Drawing.Point(150, 18);
            this.cmCodigo.MaxLength = 12;
            this.cmCodigo.Name = "cmCodigo";
            this.cmCodigo.Size = new System.Drawing.Size(100, 20);
            this.cmCodigo.TabIndex = 0;
            this.cmTip.SetToolTip(this.cmCodigo, "Código da OS ou F1 para pesquisar.");
            this.cmCodigo.Enter += new System.EventHandler(this.cmCodigo_Enter);
            this.cmCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmCodigo_KeyDown);
            this.cmCodigo.Leave += new System.EventHandler(this.cmCodigo_Leave);
            // 
            // cmNome
            // 
            this.cmNome.Location = new System.Drawing.Point(80, 45);
            this.cmNome.MaxLength = 40;
            this.cmNome.Name = "cmNome";
            this.cmNome.Size = new System.Drawing.Size(240, 20);
            this.cmNome.TabIndex = 1;
            // 
            // cmDescricao
            // 
            this.cmDescricao.Location = new System.Drawing.Point(390, 45);
            this.cmDescricao.MaxLength = 250;
            this.cmDescricao.Name = "cmDescricao";
            this.cmDescricao.Size = new System.Drawing.Size(560, 20);
            this.cmDescricao.TabIndex = 2;
            // 
            // cmProduto
            // 
            this.cmProduto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cmProduto.Location = new System.Drawing.Point(80, 72);
            this.cmProduto.MaxLength = 16;
            this.cmProduto.Name = "cmProduto";
            this.cmProduto.Size = new System.Drawing.Size(110, 20);
            this.cmProduto.TabIndex = 3;
            this.cmTip.SetToolTip(this.cmProduto, "Produto da OS ou F1 para pesquisar.");
            this.cmProduto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmProduto_KeyDown);
            // 
            // cmQuantidade
            // 
            this.cmQuantidade.Location = new System.Drawing.Point(390, 72);
            this.cmQuantidade.Name = "cmQuantidade";
            this.cmQuantidade.Size = new System.Drawing.Size(70, 20);
            this.cmQuantidade.TabIndex = 4;
            // 
            // cmLote
            // 
            this.cmLote.Location = new System.Drawing.Point(500, 72);
            this.cmLote.MaxLength = 20;
            this.cmLote.Name = "cmLote";
            this.cmLote.Size = new System.Drawing.Size(100, 20);
            this.cmLote.TabIndex = 5;
            // 
            // cmPrevInicio
            // 
            this.cmPrevInicio.Location = new System.Drawing.Point(80, 99);
            this.cmPrevInicio.MaxLength = 10;
            this.cmPrevInicio.Name = "cmPrevInicio";
            this.cmPrevInicio.Size = new System.Drawing.Size(100, 20);
            this.cmPrevInicio.TabIndex = 6;
            // 
            // cmPrevTermino
            // 
            this.cmPrevTermino.Location = new System.Drawing.Point(205, 99);
            this.cmPrevTermino.MaxLength = 10;
            this.cmPrevTermino.Name = "cmPrevTermino";
            this.cmPrevTermino.Size = new System.Drawing.Size(100, 20);
            this.cmPrevTermino.TabIndex = 7;
            // 
            // cmFilial
            // 
            this.cmFilial.Location = new System.Drawing.Point(50, 21);
            this.cmFilial.Name = "cmFilial";
            this.cmFilial.Size = new System.Drawing.Size(60, 15);
            // 
            // cmStatus
            // 
            this.cmStatus.Location = new System.Drawing.Point(270, 21);
            this.cmStatus.Name = "cmStatus";
            this.cmStatus.Size = new System.Drawing.Size(150, 15);
            // 
            // cmProdutoNome
            // 
            this.cmProdutoNome.Location = new System.Drawing.Point(195, 75);
            this.cmProdutoNome.Name = "cmProdutoNome";
            this.cmProdutoNome.Size = new System.Drawing.Size(130, 15);
            // 
            // cmFuncoes
            // 
            this.cmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFuncoes.Location = new System.Drawing.Point(735, 18);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new System.Drawing.Size(215, 23);
            this.cmFuncoes.TabIndex = 14;
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // cmFases
            // 
            this.cmFases.BackgroundColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.cmFases.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cmFases.Location = new System.Drawing.Point(12, 145);
            this.cmFases.Name = "cmFases";
            this.cmFases.Size = new System.Drawing.Size(938, 130);
            this.cmFases.StandardTab = true;
            this.cmFases.TabIndex = 8;
            // 
            // cmInsumos
            // 
            this.cmInsumos.BackgroundColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.cmInsumos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cmInsumos.Location = new System.Drawing.Point(12, 300);
            this.cmInsumos.Name = "cmInsumos";
            this.cmInsumos.Size = new System.Drawing.Size(560, 130);
            this.cmInsumos.StandardTab = true;
            this.cmInsumos.TabIndex = 9;
            // 
            // cmOperacoes
            // 
            this.cmOperacoes.BackgroundColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.cmOperacoes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cmOperacoes.Location = new System.Drawing.Point(582, 300);
            this.cmOperacoes.Name = "cmOperacoes";
            this.cmOperacoes.Size = new System.Drawing.Size(368, 130);
            this.cmOperacoes.StandardTab = true;
            this.cmOperacoes.TabIndex = 10;
            // 
            // cmEditar
            // 
            this.cmEditar.Enabled = false;
            this.cmEditar.Image = global::Visao.Properties.Resources.Alterar;
            this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmEditar.Location = new System.Drawing.Point(378, 440);
            this.cmEditar.Name = "cmEditar";
            this.cmEditar.Size = new System.Drawing.Size(67, 46);
            this.cmEditar.TabIndex = 11;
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
            this.cmExcluir.Location = new System.Drawing.Point(446, 440);
            this.cmExcluir.Name = "cmExcluir";
            this.cmExcluir.Size = new System.Drawing.Size(67, 46);
            this.cmExcluir.TabIndex = 12;
            this.cmExcluir.Text = "Excluir";
            this.cmExcluir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmExcluir.UseVisualStyleBackColor = true;
            this.cmExcluir.Click += new System.EventHandler(this.cmExcluir_Click);
            // 
            // cmSair
            // 
            this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmSair.Location = new System.Drawing.Point(514, 440);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(67, 46);
            this.cmSair.TabIndex = 13;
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
            // FmProdOS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(962, 495);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.cmCodigo);
            this.Controls.Add(this.cmNome);
            this.Controls.Add(this.cmDescricao);
            this.Controls.Add(this.cmProduto);
            this.Controls.Add(this.cmQuantidade);
            this.Controls.Add(this.cmLote);
            this.Controls.Add(this.cmPrevInicio);
            this.Controls.Add(this.cmPrevTermino);
            this.Controls.Add(this.cmFilial);
            this.Controls.Add(this.cmStatus);
            this.Controls.Add(this.cmProdutoNome);
            this.Controls.Add(this.cmFuncoes);
            this.Controls.Add(this.cmFases);
            this.Controls.Add(this.cmInsumos);
            this.Controls.Add(this.cmOperacoes);
            this.Controls.Add(this.cmEditar);
            this.Controls.Add(this.cmExcluir);
            this.Controls.Add(this.cmSair);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Name = "FmProdOS";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ordem de Serviço de Produção                    [FmProdOS]";
            this.Load += new System.EventHandler(this.FmProdOS_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FmProdOS_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FmProdOS_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmFases)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmInsumos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmOperacoes)).EndInit();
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
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox cmCodigo;
        private System.Windows.Forms.TextBox cmNome;
        private System.Windows.Forms.TextBox cmDescricao;
        private System.Windows.Forms.TextBox cmProduto;
        private System.Windows.Forms.TextBox cmQuantidade;
        private System.Windows.Forms.TextBox cmLote;
        private System.Windows.Forms.TextBox cmPrevInicio;
        private System.Windows.Forms.TextBox cmPrevTermino;
        private System.Windows.Forms.Label cmFilial;
        private System.Windows.Forms.Label cmStatus;
        private System.Windows.Forms.Label cmProdutoNome;
        private System.Windows.Forms.ComboBox cmFuncoes;
        private System.Windows.Forms.DataGridView cmFases;
        private System.Windows.Forms.DataGridView cmInsumos;
        private System.Windows.Forms.DataGridView cmOperacoes;
        private System.Windows.Forms.Button cmEditar;
        private System.Windows.Forms.Button cmExcluir;
        private System.Windows.Forms.Button cmSair;
        private System.Windows.Forms.ToolTip cmTip;
        private System.Windows.Forms.ErrorProvider cmErro;
    }
}
