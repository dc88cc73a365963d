using System;

namespace Visao.Cadastro
{
    partial class fmConsulta
    {
        private System.Windows.Forms.DataGridView cmTabela;
        private System.Windows.Forms.Button cmExcel;
        private System.Windows.Forms.Button cmImprimir;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.Button cmSair;
        private System.Windows.Forms.Button cmConsulta;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox cmQuery;
        private System.Data.DataSet ds = new System.Data.DataSet();
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmConsulta));
            this.cmTabela = new System.Windows.Forms.DataGridView();
            this.cmExcel = new System.Windows.Forms.Button();
            this.cmImprimir = new System.Windows.Forms.Button();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.cmSair = new System.Windows.Forms.Button();
            this.cmConsulta = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmQuery = new System.Windows.Forms.TextBox();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            ((System.ComponentModel.ISupportInitialize)(this.cmTabela)).BeginInit();
            this.SuspendLayout();
            // 
            // cmTabela
            // 
            this.cmTabela.AllowUserToAddRows = false;
            this.cmTabela.AllowUserToDeleteRows = false;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cmTabela.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.cmTabela.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.cmTabela.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.cmTabela.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.cmTabela.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cmTabela.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.cmTabela.Location = new System.Drawing.Point(1, 70);
            this.cmTabela.Name = "cmTabela";
            this.cmTabela.ReadOnly = true;
            this.cmTabela.RowHeadersVisible = false;
            this.cmTabela.RowTemplate.Height = 18;
            this.cmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.cmTabela.Size = new System.Drawing.Size(943, 358);
            this.cmTabela.TabIndex = 6;
            this.cmTabela.TabStop = false;
            // 
            // cmExcel
            // 
            this.cmExcel.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmExcel.Image = global::Visao.Properties.Resources.Seguir;
            this.cmExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmExcel.Location = new System.Drawing.Point(865, 36);
            this.cmExcel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmExcel.Name = "cmExcel";
            this.cmExcel.Size = new System.Drawing.Size(79, 28);
            this.cmExcel.TabIndex = 5;
            this.cmExcel.TabStop = false;
            this.cmExcel.Text = "Excel";
            this.cmExcel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmExcel.UseVisualStyleBackColor = true;
            this.cmExcel.Click += new System.EventHandler(this.cmExcel_Click);
            // 
            // cmImprimir
            // 
            this.cmImprimir.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmImprimir.Image = global::Visao.Properties.Resources.Seguir;
            this.cmImprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmImprimir.Location = new System.Drawing.Point(782, 36);
            this.cmImprimir.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmImprimir.Name = "cmImprimir";
            this.cmImprimir.Size = new System.Drawing.Size(79, 28);
            this.cmImprimir.TabIndex = 4;
            this.cmImprimir.TabStop = false;
            this.cmImprimir.Text = "Imprimir";
            this.cmImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmImprimir.UseVisualStyleBackColor = true;
            this.cmImprimir.Click += new System.EventHandler(this.cmImprimir_Click);
            // 
            // cmSair
            // 
            this.cmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmSair.Image = global::Visao.Properties.Resources.Seguir;
            this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmSair.Location = new System.Drawing.Point(865, 12);
            this.cmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(79, 28);
            this.cmSair.TabIndex = 3;
            this.cmSair.Text = "Sair";
            this.cmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmSair.UseVisualStyleBackColor = true;
            this.cmSair.Click += new System.EventHandler(this.cmSair_Click);
            // 
            // cmConsulta
            // 
            this.cmConsulta.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmConsulta.Image = global::Visao.Properties.Resources.Seguir;
            this.cmConsulta.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmConsulta.Location = new System.Drawing.Point(782, 12);
            this.cmConsulta.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmConsulta.Name = "cmConsulta";
            this.cmConsulta.Size = new System.Drawing.Size(79, 28);
            this.cmConsulta.TabIndex = 2;
            this.cmConsulta.Text = "Consultar";
            this.cmConsulta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmConsulta.UseVisualStyleBackColor = true;
            this.cmConsulta.Click += new System.EventHandler(this.cmConsulta_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Texto da Consulta";
            // 
            // cmQuery
            // 
            this.cmQuery.Location = new System.Drawing.Point(107, 9);
            this.cmQuery.Multiline = true;
            this.cmQuery.Name = "cmQuery";
            this.cmQuery.Size = new System.Drawing.Size(664, 55);
            this.cmQuery.TabIndex = 1;
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // fmConsulta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(949, 440);
            this.Controls.Add(this.cmQuery);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmConsulta);
            this.Controls.Add(this.cmSair);
            this.Controls.Add(this.cmImprimir);
            this.Controls.Add(this.cmExcel);
            this.Controls.Add(this.cmTabela);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "fmConsulta";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Consulta";
            this.Load += new System.EventHandler(this.fmLoad);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmKeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmTabela)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
