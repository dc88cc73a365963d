namespace Visao.Contabil
{
    partial class FmContMeses
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.cmTab = new System.Windows.Forms.TabPage();
            this.CmStatus = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.CmTabela = new System.Windows.Forms.DataGridView();
            this.CmSair = new System.Windows.Forms.Button();
            this.CmEditar = new System.Windows.Forms.Button();
            this.CmData = new System.Windows.Forms.DateTimePicker();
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
            this.label1.Size = new System.Drawing.Size(25, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Mês";
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Código";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Nome";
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
            this.tabControl1.TabIndex = 2;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.CmStatus);
            this.cmTab.Controls.Add(this.label3);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(377, 169);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Mês";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // CmStatus
            // 
            this.CmStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmStatus.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmStatus.FormattingEnabled = true;
            this.CmStatus.Location = new System.Drawing.Point(140, 64);
            this.CmStatus.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmStatus.Name = "CmStatus";
            this.CmStatus.Size = new System.Drawing.Size(100, 23);
            this.CmStatus.TabIndex = 1;
            this.CmStatus.Leave += new System.EventHandler(this.CmStatus_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(92, 64);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 15);
            this.label3.TabIndex = 0;
            this.label3.Text = "Status";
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
            this.CmTabela.Location = new System.Drawing.Point(394, 12);
            this.CmTabela.Name = "CmTabela";
            this.CmTabela.ReadOnly = true;
            this.CmTabela.RowHeadersVisible = false;
            this.CmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.CmTabela.Size = new System.Drawing.Size(132, 329);
            this.CmTabela.TabIndex = 6;
            this.CmTabela.TabStop = false;
            // 
            // CmSair
            // 
            this.CmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.CmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmSair.Location = new System.Drawing.Point(187, 292);
            this.CmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmSair.Name = "CmSair";
            this.CmSair.Size = new System.Drawing.Size(67, 46);
            this.CmSair.TabIndex = 5;
            this.CmSair.Text = "Sair";
            this.CmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmSair.UseVisualStyleBackColor = true;
            this.CmSair.Click += new System.EventHandler(this.CmSair_Click);
            // 
            // CmEditar
            // 
            this.CmEditar.Image = global::Visao.Properties.Resources.Alterar;
            this.CmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmEditar.Location = new System.Drawing.Point(116, 292);
            this.CmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmEditar.Name = "CmEditar";
            this.CmEditar.Size = new System.Drawing.Size(67, 46);
            this.CmEditar.TabIndex = 3;
            this.CmEditar.Text = "Editar";
            this.CmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmEditar.UseVisualStyleBackColor = true;
            this.CmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // CmData
            // 
            this.CmData.CustomFormat = "mm/yyyy";
            this.CmData.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.CmData.Location = new System.Drawing.Point(89, 18);
            this.CmData.Name = "CmData";
            this.CmData.Size = new System.Drawing.Size(87, 20);
            this.CmData.TabIndex = 1;
            this.CmData.Enter += new System.EventHandler(this.CmMes_Enter);
            this.CmData.Leave += new System.EventHandler(this.CmData_Leave);
            // 
            // FmContMeses
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(528, 353);
            this.Controls.Add(this.CmData);
            this.Controls.Add(this.CmTabela);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.CmSair);
            this.Controls.Add(this.CmEditar);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "FmContMeses";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Contabilidade - Meses                                    [FmContMeses]";
            this.Load += new System.EventHandler(this.FmContMeses_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FmContMeses_KeyPress);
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
        private System.Windows.Forms.Button CmSair;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ToolTip cmTip;
        private System.Windows.Forms.ErrorProvider cmErro;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage cmTab;
        private System.Windows.Forms.DataGridView CmTabela;
        private System.Windows.Forms.ComboBox CmStatus;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker CmData;
    }
}
