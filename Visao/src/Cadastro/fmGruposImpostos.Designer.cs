using System;

namespace Visao.Cadastro
{
    partial class fmGruposImpostos
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmGruposImpostos));
            this.label1 = new System.Windows.Forms.Label();
            this.cmEditar = new System.Windows.Forms.Button();
            this.cmExcluir = new System.Windows.Forms.Button();
            this.cmSair = new System.Windows.Forms.Button();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.cmFuncoes = new System.Windows.Forms.ComboBox();
            this.cmCodigo = new System.Windows.Forms.TextBox();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.cmTab = new System.Windows.Forms.TabPage();
            this.cmNome = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmTabela = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.cmTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmTabela)).BeginInit();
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
            // cmEditar
            // 
            this.cmEditar.Image = global::Visao.Properties.Resources.Incluir;
            this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmEditar.Location = new System.Drawing.Point(68, 252);
            this.cmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEditar.Name = "cmEditar";
            this.cmEditar.Size = new System.Drawing.Size(67, 46);
            this.cmEditar.TabIndex = 4;
            this.cmEditar.Text = "Editar";
            this.cmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmEditar.UseVisualStyleBackColor = true;
            this.cmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // cmExcluir
            // 
            this.cmExcluir.Image = global::Visao.Properties.Resources.Excluir;
            this.cmExcluir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmExcluir.Location = new System.Drawing.Point(136, 252);
            this.cmExcluir.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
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
            this.cmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmSair.Location = new System.Drawing.Point(204, 252);
            this.cmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(67, 46);
            this.cmSair.TabIndex = 6;
            this.cmSair.Text = "Sair";
            this.cmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmSair.UseVisualStyleBackColor = true;
            this.cmSair.Click += new System.EventHandler(this.cmSair_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Código";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Nome";
            // 
            // cmFuncoes
            // 
            this.cmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFuncoes.FormattingEnabled = true;
            this.cmFuncoes.Location = new System.Drawing.Point(165, 18);
            this.cmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new System.Drawing.Size(215, 23);
            this.cmFuncoes.TabIndex = 7;
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // cmCodigo
            // 
            this.cmCodigo.Location = new System.Drawing.Point(89, 21);
            this.cmCodigo.MaxLength = 6;
            this.cmCodigo.Name = "cmCodigo";
            this.cmCodigo.Size = new System.Drawing.Size(60, 20);
            this.cmCodigo.TabIndex = 2;
            this.cmTip.SetToolTip(this.cmCodigo, "Entre com o código ou branco para inclusão.");
            this.cmCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmCodigo_KeyDown);
            this.cmCodigo.Leave += new System.EventHandler(this.cmCodigo_Leave);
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
            this.tabControl1.Location = new System.Drawing.Point(2, 92);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(378, 134);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.cmNome);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(370, 106);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Grupo";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // cmNome
            // 
            this.cmNome.Location = new System.Drawing.Point(100, 35);
            this.cmNome.MaxLength = 20;
            this.cmNome.Name = "cmNome";
            this.cmNome.Size = new System.Drawing.Size(174, 20);
            this.cmNome.TabIndex = 3;
            this.cmNome.Leave += new System.EventHandler(this.cmNome_Leave);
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
            // cmTabela
            // 
            this.cmTabela.AllowUserToAddRows = false;
            this.cmTabela.AllowUserToDeleteRows = false;
            this.cmTabela.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cmTabela.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.cmTabela.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmTabela.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.cmTabela.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.cmTabela.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cmTabela.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.cmTabela.Location = new System.Drawing.Point(384, 18);
            this.cmTabela.Name = "cmTabela";
            this.cmTabela.ReadOnly = true;
            this.cmTabela.RowHeadersVisible = false;
            this.cmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cmTabela.Size = new System.Drawing.Size(214, 280);
            this.cmTabela.TabIndex = 10;
            this.cmTabela.TabStop = false;
            this.cmTabela.Click += new System.EventHandler(this.cmTabela_Click);
            // 
            // fmGruposImpostos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(598, 311);
            this.Controls.Add(this.cmTabela);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmCodigo);
            this.Controls.Add(this.cmFuncoes);
            this.Controls.Add(this.cmSair);
            this.Controls.Add(this.cmExcluir);
            this.Controls.Add(this.cmEditar);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "fmGruposImpostos";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Grupos de Impostos";
            this.Load += new System.EventHandler(this.fmGruposImpostos_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmGruposImpostos_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmTabela)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmEditar;
        private System.Windows.Forms.Button cmExcluir;
        private System.Windows.Forms.Button cmSair;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ComboBox cmFuncoes;
        private System.Windows.Forms.TextBox cmCodigo;
        private System.Windows.Forms.ToolTip cmTip;
        private System.Windows.Forms.ErrorProvider cmErro;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage cmTab;
        private System.Windows.Forms.TextBox cmNome;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView cmTabela;
        Persistencia.Cadastro.GrupoImpostoDAL dal = new Persistencia.Cadastro.GrupoImpostoDAL();

        private Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();
    }
}
