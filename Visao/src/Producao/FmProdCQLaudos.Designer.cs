namespace Visao.Producao
{
    partial class FmProdCQLaudos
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
            this.cmNumero = new System.Windows.Forms.TextBox();
            this.cmProduto = new System.Windows.Forms.TextBox();
            this.cmLote = new System.Windows.Forms.TextBox();
            this.cmResponsavel = new System.Windows.Forms.TextBox();
            this.cmAnalista = new System.Windows.Forms.TextBox();
            this.cmData = new System.Windows.Forms.TextBox();
            this.cmDescricao = new System.Windows.Forms.TextBox();
            this.cmProdutoNome = new System.Windows.Forms.Label();
            this.cmResultado = new System.Windows.Forms.Label();
            this.cmFuncoes = new System.Windows.Forms.ComboBox();
            this.cmExames = new System.Windows.Forms.DataGridView();
            this.cmEditar = new System.Windows.Forms.Button();
            this.cmSair = new System.Windows.Forms.Button();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cmExames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 21);
            this.label1.Name = "label1";
            this.label1.Text = "Laudo";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Name = "label2";
            this.label2.Text = "Produto";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(330, 48);
            this.label3.Name = "label3";
            this.label3.Text = "Lote";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 75);
            this.label4.Name = "label4";
            this.label4.Text = "Responsável";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(330, 75);
            this.label5.Name = "label5";
            this.label5.Text = "Analista";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 102);
            this.label6.Name = "label6";
            this.label6.Text = "Data";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(330, 102);
            this.label7.Name = "label7";
            this.label7.Text = "Resultado";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 129);
            this.label8.Name = "label8";
            this.label8.Text = "Descrição";
            // 
            // cmNumero
            // 
            this.cmNumero.Location = new System.Drawing.Point(90, 18);
            this.cmNumero.MaxLength = 8;
            this.cmNumero.Name = "cmNumero";
            this.cmNumero.Size = new System.Drawing.Size(90, 20);
            this.cmNumero.TabIndex = 0;
            this.cmTip.SetToolTip(this.cmNumero, "Número do laudo, F1 para pesquisar ou 0 para um laudo novo.");
            this.cmNumero.Enter += new System.EventHandler(this.cmNumero_Enter);
            this.cmNumero.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmNumero_KeyDown);
            this.cmNumero.Leave += new System.EventHandler(this.cmNumero_Leave);
            // 
            // cmProduto
            // 
            this.cmProduto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cmProduto.Location = new System.Drawing.Point(90, 45);
            this.cmProduto.MaxLength = 16;
            this.cmProduto.Name = "cmProduto";
            this.cmProduto.Size = new System.Drawing.Size(110, 20);
            this.cmProduto.TabIndex = 1;
            this.cmTip.SetToolTip(this.cmProduto, "Produto ou F1 para pesquisar.");
            this.cmProduto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmProduto_KeyDown);
            // 
            // cmLote
            // 
            this.cmLote.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cmLote.Location = new System.Drawing.Point(390, 45);
            this.cmLote.MaxLength = 20;
            this.cmLote.Name = "cmLote";
            this.cmLote.Size = new System.Drawing.Size(100, 20);
            this.cmLote.TabIndex = 2;
            // 
            // cmResponsavel
            // 
            this.cmResponsavel.Location = new System.Drawing.Point(90, 72);
            this.cmResponsavel.MaxLength = 60;
            this.cmResponsavel.Name = "cmResponsavel";
            this.cmResponsavel.Size = new System.Drawing.Size(220, 20);
            this.cmResponsavel.TabIndex = 3;
            // 
            // cmAnalista
            // 
            this.cmAnalista.Location = new System.Drawing.Point(390, 72);
            this.cmAnalista.MaxLength = 60;
            this.cmAnalista.Name = "cmAnalista";
            this.cmAnalista.Size = new System.Drawing.Size(220, 20);
            this.cmAnalista.TabIndex = 4;
            // 
            // cmData
            // 
            this.cmData.Location = new System.Drawing.Point(90, 99);
            this.cmData.MaxLength = 10;
            this.cmData.Name = "cmData";
            this.cmData.Size = new System.Drawing.Size(90, 20);
            this.cmData.TabIndex = 5;
            // 
            // cmDescricao
            // 
            this.cmDescricao.Location = new System.Drawing.Point(90, 126);
            this.cmDescricao.MaxLength = 900;
            this.cmDescricao.Name = "cmDescricao";
            this.cmDescricao.Size = new System.Drawing.Size(618, 20);
            this.cmDescricao.TabIndex = 6;
            // 
            // cmProdutoNome
            // 
            this.cmProdutoNome.Location = new System.Drawing.Point(210, 48);
            this.cmProdutoNome.Name = "cmProdutoNome";
            this.cmProdutoNome.Size = new System.Drawing.Size(115, 15);
            // 
            // cmResultado
            // 
            this.cmResultado.Location = new System.Drawing.Point(390, 102);
            this.cmResultado.Name = "cmResultado";
            this.cmResultado.Size = new System.Drawing.Size(200, 15);
            // 
            // cmFuncoes
            // 
            this.cmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFuncoes.Location = new System.Drawing.Point(493, 18);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new System.Drawing.Size(215, 23);
            this.cmFuncoes.TabIndex = 11;
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // cmExames
            // 
            this.cmExames.BackgroundColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.cmExames.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cmExames.Location = new System.Drawing.Point(12, 155);
            this.cmExames.Name = "cmExames";
            this.cmExames.Size = new System.Drawing.Size(696, 200);
            this.cmExames.StandardTab = true;
            this.cmExames.TabIndex = 7;
            // 
            // cmEditar
            // 
            this.cmEditar.Enabled = false;
            this.cmEditar.Image = global::Visao.Properties.Resources.Gravar;
            this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmEditar.Location = new System.Drawing.Point(290, 362);
            this.cmEditar.Name = "cmEditar";
            this.cmEditar.Size = new System.Drawing.Size(67, 46);
            this.cmEditar.TabIndex = 8;
            this.cmEditar.Text = "Gravar";
            this.cmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmEditar.UseVisualStyleBackColor = true;
            this.cmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // cmSair
            // 
            this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmSair.Location = new System.Drawing.Point(358, 362);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(67, 46);
            this.cmSair.TabIndex = 9;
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
            // FmProdCQLaudos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 420);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cmNumero);
            this.Controls.Add(this.cmProduto);
            this.Controls.Add(this.cmLote);
            this.Controls.Add(this.cmResponsavel);
            this.Controls.Add(this.cmAnalista);
            this.Controls.Add(this.cmData);
            this.Controls.Add(this.cmDescricao);
            this.Controls.Add(this.cmProdutoNome);
            this.Controls.Add(this.cmResultado);
            this.Controls.Add(this.cmFuncoes);
            this.Controls.Add(this.cmExames);
            this.Controls.Add(this.cmEditar);
            this.Controls.Add(this.cmSair);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Name = "FmProdCQLaudos";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Laudos de Controle de Qualidade                    [FmProdCQLaudos]";
            this.Load += new System.EventHandler(this.FmProdCQLaudos_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FmProdCQLaudos_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FmProdCQLaudos_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmExames)).EndInit();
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
        private System.Windows.Forms.TextBox cmNumero;
        private System.Windows.Forms.TextBox cmProduto;
        private System.Windows.Forms.TextBox cmLote;
        private System.Windows.Forms.TextBox cmResponsavel;
        private System.Windows.Forms.TextBox cmAnalista;
        private System.Windows.Forms.TextBox cmData;
        private System.Windows.Forms.TextBox cmDescricao;
        private System.Windows.Forms.Label cmProdutoNome;
        private System.Windows.Forms.Label cmResultado;
        private System.Windows.Forms.ComboBox cmFuncoes;
        private System.Windows.Forms.DataGridView cmExames;
        private System.Windows.Forms.Button cmEditar;
        private System.Windows.Forms.Button cmSair;
        private System.Windows.Forms.ToolTip cmTip;
        private System.Windows.Forms.ErrorProvider cmErro;
    }
}
