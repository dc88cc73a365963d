namespace Visao.Chat
{
    partial class FmChatResultados
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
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
            this.CmFuncoes = new System.Windows.Forms.ComboBox();
            this.CmCodigo = new System.Windows.Forms.TextBox();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.cmTab = new System.Windows.Forms.TabPage();
            this.label15 = new System.Windows.Forms.Label();
            this.CmCategorias = new System.Windows.Forms.ComboBox();
            this.CmNome = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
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
            this.label1.Location = new System.Drawing.Point(10, 21);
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
            this.CmFuncoes.Location = new System.Drawing.Point(326, 18);
            this.CmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmFuncoes.Name = "CmFuncoes";
            this.CmFuncoes.Size = new System.Drawing.Size(215, 23);
            this.CmFuncoes.TabIndex = 7;
            this.CmFuncoes.TabStop = false;
            this.CmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // CmCodigo
            // 
            this.CmCodigo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmCodigo.Location = new System.Drawing.Point(89, 21);
            this.CmCodigo.MaxLength = 20;
            this.CmCodigo.Name = "CmCodigo";
            this.CmCodigo.Size = new System.Drawing.Size(60, 20);
            this.CmCodigo.TabIndex = 2;
            this.cmTip.SetToolTip(this.CmCodigo, "Entre com o código ou branco para inclusão.");
            this.CmCodigo.Enter += new System.EventHandler(this.cmCodigo_Enter);
            this.CmCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmCodigo_KeyDown);
            this.CmCodigo.Leave += new System.EventHandler(this.cmCodigo_Leave);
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
            this.tabControl1.Location = new System.Drawing.Point(10, 50);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(535, 155);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.label15);
            this.cmTab.Controls.Add(this.CmCategorias);
            this.cmTab.Controls.Add(this.CmNome);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(527, 127);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Resultado";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(23, 73);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(46, 15);
            this.label15.TabIndex = 4;
            this.label15.Text = "Categoria";
            // 
            // CmCategorias
            // 
            this.CmCategorias.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmCategorias.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmCategorias.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmCategorias.FormattingEnabled = true;
            this.CmCategorias.Location = new System.Drawing.Point(100, 73);
            this.CmCategorias.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmCategorias.Name = "CmCategorias";
            this.CmCategorias.Size = new System.Drawing.Size(208, 23);
            this.CmCategorias.TabIndex = 5;
            // 
            // CmNome
            // 
            this.CmNome.Location = new System.Drawing.Point(100, 35);
            this.CmNome.MaxLength = 256;
            this.CmNome.Name = "CmNome";
            this.CmNome.Size = new System.Drawing.Size(408, 20);
            this.CmNome.TabIndex = 3;
            this.CmNome.Leave += new System.EventHandler(this.cmNome_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(23, 35);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Nome";
            // 
            // CmTabela
            // 
            this.CmTabela.AllowUserToAddRows = false;
            this.CmTabela.AllowUserToDeleteRows = false;
            this.CmTabela.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.CmTabela.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.CmTabela.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CmTabela.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.CmTabela.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.CmTabela.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CmTabela.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.CmTabela.Location = new System.Drawing.Point(549, 2);
            this.CmTabela.Name = "CmTabela";
            this.CmTabela.ReadOnly = true;
            this.CmTabela.RowHeadersVisible = false;
            this.CmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.CmTabela.Size = new System.Drawing.Size(174, 272);
            this.CmTabela.TabIndex = 9;
            this.CmTabela.TabStop = false;
            this.CmTabela.Click += new System.EventHandler(this.cmTabela_Click);
            // 
            // CmSair
            // 
            this.CmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.CmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmSair.Location = new System.Drawing.Point(289, 224);
            this.CmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmSair.Name = "CmSair";
            this.CmSair.Size = new System.Drawing.Size(67, 46);
            this.CmSair.TabIndex = 6;
            this.CmSair.Text = "Sair";
            this.CmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmSair.UseVisualStyleBackColor = true;
            this.CmSair.Click += new System.EventHandler(this.cmSair_Click);
            // 
            // CmExcluir
            // 
            this.CmExcluir.Image = global::Visao.Properties.Resources.Excluir;
            this.CmExcluir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmExcluir.Location = new System.Drawing.Point(221, 224);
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
            this.CmEditar.Location = new System.Drawing.Point(153, 224);
            this.CmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmEditar.Name = "CmEditar";
            this.CmEditar.Size = new System.Drawing.Size(67, 46);
            this.CmEditar.TabIndex = 4;
            this.CmEditar.Text = "Editar";
            this.CmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmEditar.UseVisualStyleBackColor = true;
            this.CmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // FmChatResultados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(722, 275);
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
            this.Name = "FmChatResultados";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Chat Resultados                                                            [fmChatR" +
    "esultados]";
            this.Load += new System.EventHandler(this.fmChatResultados_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmChatResultados_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmChatResultados_KeyPress);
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
        private System.Windows.Forms.TextBox CmNome;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView CmTabela;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox CmCategorias;

    }
}
