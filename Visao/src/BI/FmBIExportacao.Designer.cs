namespace Visao.BI
{
    partial class FmBIExportacao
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
            this.CmGerarExcel = new System.Windows.Forms.Button();
            this.CmVenda = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.CmDataInf = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.CmCompra = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.CmDataSup = new System.Windows.Forms.DateTimePicker();
            this.CmSair = new System.Windows.Forms.Button();
            this.CmProgresso = new System.Windows.Forms.ProgressBar();
            this.CmLinhas = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // CmGerarExcel
            // 
            this.CmGerarExcel.Image = global::Visao.Properties.Resources.Gravar;
            this.CmGerarExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmGerarExcel.Location = new System.Drawing.Point(154, 168);
            this.CmGerarExcel.Name = "CmGerarExcel";
            this.CmGerarExcel.Size = new System.Drawing.Size(105, 61);
            this.CmGerarExcel.TabIndex = 8;
            this.CmGerarExcel.Text = "Gerar Excel";
            this.CmGerarExcel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmGerarExcel.UseVisualStyleBackColor = true;
            this.CmGerarExcel.Click += new System.EventHandler(this.CmGerarExcel_Click);
            // 
            // CmVenda
            // 
            this.CmVenda.Location = new System.Drawing.Point(183, 41);
            this.CmVenda.Name = "CmVenda";
            this.CmVenda.Size = new System.Drawing.Size(337, 20);
            this.CmVenda.TabIndex = 1;
            this.CmVenda.Text = "c:\\Temporario\\BIVendasExcel.xls";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(135, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Arquivo de Vendas a Gerar";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(5, 110);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(110, 13);
            this.label28.TabIndex = 4;
            this.label28.Text = "Intervalo a Selecionar";
            // 
            // CmDataInf
            // 
            this.CmDataInf.CustomFormat = "dd/MM/yyyy";
            this.CmDataInf.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.CmDataInf.Location = new System.Drawing.Point(183, 110);
            this.CmDataInf.Name = "CmDataInf";
            this.CmDataInf.Size = new System.Drawing.Size(100, 20);
            this.CmDataInf.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(140, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Arquivo de Compras a Gerar";
            // 
            // CmCompra
            // 
            this.CmCompra.Location = new System.Drawing.Point(183, 71);
            this.CmCompra.Name = "CmCompra";
            this.CmCompra.Size = new System.Drawing.Size(337, 20);
            this.CmCompra.TabIndex = 3;
            this.CmCompra.Text = "c:\\Temporario\\BIComprasExcel.xls";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(345, 110);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(13, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "a";
            // 
            // CmDataSup
            // 
            this.CmDataSup.CustomFormat = "dd/MM/yyyy";
            this.CmDataSup.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.CmDataSup.Location = new System.Drawing.Point(420, 110);
            this.CmDataSup.Name = "CmDataSup";
            this.CmDataSup.Size = new System.Drawing.Size(99, 20);
            this.CmDataSup.TabIndex = 7;
            // 
            // CmSair
            // 
            this.CmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.CmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmSair.Location = new System.Drawing.Point(262, 168);
            this.CmSair.Name = "CmSair";
            this.CmSair.Size = new System.Drawing.Size(105, 61);
            this.CmSair.TabIndex = 9;
            this.CmSair.Text = "Sair";
            this.CmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmSair.UseVisualStyleBackColor = true;
            this.CmSair.Click += new System.EventHandler(this.CmSair_Click);
            // 
            // CmProgresso
            // 
            this.CmProgresso.Location = new System.Drawing.Point(8, 274);
            this.CmProgresso.Name = "CmProgresso";
            this.CmProgresso.Size = new System.Drawing.Size(512, 23);
            this.CmProgresso.Step = 1;
            this.CmProgresso.TabIndex = 10;
            // 
            // CmLinhas
            // 
            this.CmLinhas.AutoSize = true;
            this.CmLinhas.Location = new System.Drawing.Point(13, 252);
            this.CmLinhas.Name = "CmLinhas";
            this.CmLinhas.Size = new System.Drawing.Size(13, 13);
            this.CmLinhas.TabIndex = 11;
            this.CmLinhas.Text = "0";
            // 
            // FmBIExportacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(529, 309);
            this.Controls.Add(this.CmLinhas);
            this.Controls.Add(this.CmProgresso);
            this.Controls.Add(this.CmSair);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.CmDataSup);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.CmCompra);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.CmDataInf);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.CmVenda);
            this.Controls.Add(this.CmGerarExcel);
            this.Name = "FmBIExportacao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BI - Exportação para Excel                       [FmBIExportacao]";
            this.Load += new System.EventHandler(this.FmBIExportacao_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button CmGerarExcel;
        private System.Windows.Forms.TextBox CmVenda;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.DateTimePicker CmDataInf;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox CmCompra;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker CmDataSup;
        private System.Windows.Forms.Button CmSair;
        private System.Windows.Forms.ProgressBar CmProgresso;
        private System.Windows.Forms.Label CmLinhas;
    }
}
