namespace Visao.Producao
{
    partial class FmProdExecucao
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
            this.cmData = new System.Windows.Forms.TextBox();
            this.cmMinutos = new System.Windows.Forms.TextBox();
            this.cmQuantidade = new System.Windows.Forms.TextBox();
            this.cmQNConformidade = new System.Windows.Forms.TextBox();
            this.cmLote = new System.Windows.Forms.TextBox();
            this.cmTexto = new System.Windows.Forms.TextBox();
            this.cmStatusFase = new System.Windows.Forms.Label();
            this.cmOS = new System.Windows.Forms.ComboBox();
            this.cmFase = new System.Windows.Forms.ComboBox();
            this.cmStatus = new System.Windows.Forms.ComboBox();
            this.cmMotivo = new System.Windows.Forms.ComboBox();
            this.cmFuncoes = new System.Windows.Forms.ComboBox();
            this.cmDinamicas = new System.Windows.Forms.DataGridView();
            this.cmEditar = new System.Windows.Forms.Button();
            this.cmSair = new System.Windows.Forms.Button();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cmDinamicas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 21);
            this.label1.Name = "label1";
            this.label1.Text = "OS";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Name = "label2";
            this.label2.Text = "Fase";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 75);
            this.label3.Name = "label3";
            this.label3.Text = "Novo status";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(250, 75);
            this.label4.Name = "label4";
            this.label4.Text = "Data";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(400, 75);
            this.label5.Name = "label5";
            this.label5.Text = "Minutos";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 102);
            this.label6.Name = "label6";
            this.label6.Text = "Qtd. produzida";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(250, 102);
            this.label7.Name = "label7";
            this.label7.Text = "Qtd. não conforme";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(470, 102);
            this.label8.Name = "label8";
            this.label8.Text = "Lote";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 129);
            this.label9.Name = "label9";
            this.label9.Text = "Motivo";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(250, 129);
            this.label10.Name = "label10";
            this.label10.Text = "Texto";
            // 
            // cmData
            // 
            this.cmData.Location = new System.Drawing.Point(290, 72);
            this.cmData.MaxLength = 10;
            this.cmData.Name = "cmData";
            this.cmData.Size = new System.Drawing.Size(90, 20);
            this.cmData.TabIndex = 3;
            // 
            // cmMinutos
            // 
            this.cmMinutos.Location = new System.Drawing.Point(450, 72);
            this.cmMinutos.Name = "cmMinutos";
            this.cmMinutos.Size = new System.Drawing.Size(70, 20);
            this.cmMinutos.TabIndex = 4;
            // 
            // cmQuantidade
            // 
            this.cmQuantidade.Location = new System.Drawing.Point(90, 99);
            this.cmQuantidade.Name = "cmQuantidade";
            this.cmQuantidade.Size = new System.Drawing.Size(90, 20);
            this.cmQuantidade.TabIndex = 5;
            // 
            // cmQNConformidade
            // 
            this.cmQNConformidade.Location = new System.Drawing.Point(350, 99);
            this.cmQNConformidade.Name = "cmQNConformidade";
            this.cmQNConformidade.Size = new System.Drawing.Size(90, 20);
            this.cmQNConformidade.TabIndex = 6;
            // 
            // cmLote
            // 
            this.cmLote.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cmLote.Location = new System.Drawing.Point(500, 99);
            this.cmLote.MaxLength = 20;
            this.cmLote.Name = "cmLote";
            this.cmLote.Size = new System.Drawing.Size(100, 20);
            this.cmLote.TabIndex = 7;
            // 
            // cmTexto
            // 
            this.cmTexto.Location = new System.Drawing.Point(290, 126);
            this.cmTexto.MaxLength = 180;
            this.cmTexto.Name = "cmTexto";
            this.cmTexto.Size = new System.Drawing.Size(418, 20);
            this.cmTexto.TabIndex = 9;
            // 
            // cmStatusFase
            // 
            this.cmStatusFase.Location = new System.Drawing.Point(350, 48);
            this.cmStatusFase.Name = "cmStatusFase";
            this.cmStatusFase.Size = new System.Drawing.Size(250, 15);
            // 
            // cmOS
            // 
            this.cmOS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmOS.Location = new System.Drawing.Point(90, 18);
            this.cmOS.Name = "cmOS";
            this.cmOS.Size = new System.Drawing.Size(250, 23);
            this.cmOS.TabIndex = 0;
            this.cmOS.SelectedIndexChanged += new System.EventHandler(this.cmOS_SelectedIndexChanged);
            // 
            // cmFase
            // 
            this.cmFase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFase.Location = new System.Drawing.Point(90, 45);
            this.cmFase.Name = "cmFase";
            this.cmFase.Size = new System.Drawing.Size(250, 23);
            this.cmFase.TabIndex = 1;
            this.cmFase.SelectedIndexChanged += new System.EventHandler(this.cmFase_SelectedIndexChanged);
            // 
            // cmStatus
            // 
            this.cmStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmStatus.Location = new System.Drawing.Point(90, 72);
            this.cmStatus.Name = "cmStatus";
            this.cmStatus.Size = new System.Drawing.Size(140, 23);
            this.cmStatus.TabIndex = 2;
            // 
            // cmMotivo
            // 
            this.cmMotivo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmMotivo.Location = new System.Drawing.Point(90, 126);
            this.cmMotivo.Name = "cmMotivo";
            this.cmMotivo.Size = new System.Drawing.Size(140, 23);
            this.cmMotivo.TabIndex = 8;
            // 
            // cmFuncoes
            // 
            this.cmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFuncoes.Location = new System.Drawing.Point(493, 18);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new System.Drawing.Size(215, 23);
            this.cmFuncoes.TabIndex = 13;
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // cmDinamicas
            // 
            this.cmDinamicas.AllowUserToAddRows = false;
            this.cmDinamicas.AllowUserToDeleteRows = false;
            this.cmDinamicas.ReadOnly = true;
            this.cmDinamicas.BackgroundColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.cmDinamicas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cmDinamicas.Location = new System.Drawing.Point(12, 160);
            this.cmDinamicas.Name = "cmDinamicas";
            this.cmDinamicas.Size = new System.Drawing.Size(696, 190);
            this.cmDinamicas.StandardTab = true;
            this.cmDinamicas.TabIndex = 10;
            // 
            // cmEditar
            // 
            this.cmEditar.Enabled = false;
            this.cmEditar.Image = global::Visao.Properties.Resources.Seguir;
            this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmEditar.Location = new System.Drawing.Point(290, 360);
            this.cmEditar.Name = "cmEditar";
            this.cmEditar.Size = new System.Drawing.Size(67, 46);
            this.cmEditar.TabIndex = 11;
            this.cmEditar.Text = "Executar";
            this.cmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmEditar.UseVisualStyleBackColor = true;
            this.cmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // cmSair
            // 
            this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmSair.Location = new System.Drawing.Point(358, 360);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(67, 46);
            this.cmSair.TabIndex = 12;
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
            // FmProdExecucao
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
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cmData);
            this.Controls.Add(this.cmMinutos);
            this.Controls.Add(this.cmQuantidade);
            this.Controls.Add(this.cmQNConformidade);
            this.Controls.Add(this.cmLote);
            this.Controls.Add(this.cmTexto);
            this.Controls.Add(this.cmStatusFase);
            this.Controls.Add(this.cmOS);
            this.Controls.Add(this.cmFase);
            this.Controls.Add(this.cmStatus);
            this.Controls.Add(this.cmMotivo);
            this.Controls.Add(this.cmFuncoes);
            this.Controls.Add(this.cmDinamicas);
            this.Controls.Add(this.cmEditar);
            this.Controls.Add(this.cmSair);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Name = "FmProdExecucao";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Execução de OS                    [FmProdExecucao]";
            this.Load += new System.EventHandler(this.FmProdExecucao_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FmProdExecucao_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FmProdExecucao_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmDinamicas)).EndInit();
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
        private System.Windows.Forms.TextBox cmData;
        private System.Windows.Forms.TextBox cmMinutos;
        private System.Windows.Forms.TextBox cmQuantidade;
        private System.Windows.Forms.TextBox cmQNConformidade;
        private System.Windows.Forms.TextBox cmLote;
        private System.Windows.Forms.TextBox cmTexto;
        private System.Windows.Forms.Label cmStatusFase;
        private System.Windows.Forms.ComboBox cmOS;
        private System.Windows.Forms.ComboBox cmFase;
        private System.Windows.Forms.ComboBox cmStatus;
        private System.Windows.Forms.ComboBox cmMotivo;
        private System.Windows.Forms.ComboBox cmFuncoes;
        private System.Windows.Forms.DataGridView cmDinamicas;
        private System.Windows.Forms.Button cmEditar;
        private System.Windows.Forms.Button cmSair;
        private System.Windows.Forms.ToolTip cmTip;
        private System.Windows.Forms.ErrorProvider cmErro;
    }
}
