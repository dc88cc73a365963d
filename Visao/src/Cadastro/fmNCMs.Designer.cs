namespace Visao.Cadastro
{
    partial class fmNCM
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;


        private System.Windows.Forms.Button cmEditar;
        private System.Windows.Forms.Button cmExcluir;
        private System.Windows.Forms.Button cmSair;
        private System.Windows.Forms.ComboBox cmFuncoes;
        private System.Windows.Forms.TextBox cmCodigo;
        private System.Windows.Forms.ToolTip cmTip;
        private System.Windows.Forms.ErrorProvider cmErro;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage cmTab;
        private System.Windows.Forms.TextBox cmNCMResumido;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox cmDenominacao;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox cmAliquotaMunicipal;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox cmAliquotaEstadual;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox cmAliquotaFederal;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox cmAliquotaImportada;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox cmAliquotaNacional;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView cmTabela;
        private Persistencia.Cadastro.NCMDAL dal = new Persistencia.Cadastro.NCMDAL();
        private Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();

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
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmNCM));
            this.label1 = new System.Windows.Forms.Label();
            this.cmEditar = new System.Windows.Forms.Button();
            this.cmExcluir = new System.Windows.Forms.Button();
            this.cmSair = new System.Windows.Forms.Button();
            this.cmFuncoes = new System.Windows.Forms.ComboBox();
            this.cmCodigo = new System.Windows.Forms.TextBox();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.cmTab = new System.Windows.Forms.TabPage();
            this.cmAliquotaMunicipal = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmAliquotaEstadual = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmAliquotaFederal = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmAliquotaImportada = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmAliquotaNacional = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmDenominacao = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmNCMResumido = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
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
            this.cmEditar.Location = new System.Drawing.Point(128, 346);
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
            this.cmExcluir.Location = new System.Drawing.Point(196, 346);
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
            this.cmSair.Location = new System.Drawing.Point(264, 346);
            this.cmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(67, 46);
            this.cmSair.TabIndex = 6;
            this.cmSair.Text = "Sair";
            this.cmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmSair.UseVisualStyleBackColor = true;
            this.cmSair.Click += new System.EventHandler(this.cmSair_Click);
            // 
            // cmFuncoes
            // 
            this.cmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFuncoes.FormattingEnabled = true;
            this.cmFuncoes.Location = new System.Drawing.Point(236, 21);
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
            this.cmCodigo.MaxLength = 10;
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
            this.tabControl1.Location = new System.Drawing.Point(10, 50);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(441, 284);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.cmAliquotaMunicipal);
            this.cmTab.Controls.Add(this.label7);
            this.cmTab.Controls.Add(this.cmAliquotaEstadual);
            this.cmTab.Controls.Add(this.label6);
            this.cmTab.Controls.Add(this.cmAliquotaFederal);
            this.cmTab.Controls.Add(this.label5);
            this.cmTab.Controls.Add(this.cmAliquotaImportada);
            this.cmTab.Controls.Add(this.label4);
            this.cmTab.Controls.Add(this.cmAliquotaNacional);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Controls.Add(this.cmDenominacao);
            this.cmTab.Controls.Add(this.label3);
            this.cmTab.Controls.Add(this.cmNCMResumido);
            this.cmTab.Controls.Add(this.label19);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(433, 256);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "NCM";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // cmAliquotaMunicipal
            // 
            this.cmAliquotaMunicipal.Location = new System.Drawing.Point(126, 213);
            this.cmAliquotaMunicipal.MaxLength = 10;
            this.cmAliquotaMunicipal.Name = "cmAliquotaMunicipal";
            this.cmAliquotaMunicipal.Size = new System.Drawing.Size(123, 20);
            this.cmAliquotaMunicipal.TabIndex = 53;
            this.cmAliquotaMunicipal.Leave += new System.EventHandler(this.cmAliquotaMunicipal_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 213);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(81, 15);
            this.label7.TabIndex = 52;
            this.label7.Text = "Alíquota Municipal";
            // 
            // cmAliquotaEstadual
            // 
            this.cmAliquotaEstadual.Location = new System.Drawing.Point(126, 180);
            this.cmAliquotaEstadual.MaxLength = 10;
            this.cmAliquotaEstadual.Name = "cmAliquotaEstadual";
            this.cmAliquotaEstadual.Size = new System.Drawing.Size(123, 20);
            this.cmAliquotaEstadual.TabIndex = 51;
            this.cmAliquotaEstadual.Leave += new System.EventHandler(this.cmAliquotaEstadual_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 180);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 15);
            this.label6.TabIndex = 50;
            this.label6.Text = "Alíquota Estadual";
            // 
            // cmAliquotaFederal
            // 
            this.cmAliquotaFederal.Location = new System.Drawing.Point(126, 147);
            this.cmAliquotaFederal.MaxLength = 10;
            this.cmAliquotaFederal.Name = "cmAliquotaFederal";
            this.cmAliquotaFederal.Size = new System.Drawing.Size(123, 20);
            this.cmAliquotaFederal.TabIndex = 49;
            this.cmAliquotaFederal.Leave += new System.EventHandler(this.cmAliquotaFederal_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 147);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(73, 15);
            this.label5.TabIndex = 48;
            this.label5.Text = "Alíquota Federal";
            // 
            // cmAliquotaImportada
            // 
            this.cmAliquotaImportada.Location = new System.Drawing.Point(126, 114);
            this.cmAliquotaImportada.MaxLength = 10;
            this.cmAliquotaImportada.Name = "cmAliquotaImportada";
            this.cmAliquotaImportada.Size = new System.Drawing.Size(123, 20);
            this.cmAliquotaImportada.TabIndex = 47;
            this.cmAliquotaImportada.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmAliquotaImportada.Leave += new System.EventHandler(this.cmAliquotaImportada_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 114);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 15);
            this.label4.TabIndex = 46;
            this.label4.Text = "Alíquota Importado";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmAliquotaNacional
            // 
            this.cmAliquotaNacional.Location = new System.Drawing.Point(126, 81);
            this.cmAliquotaNacional.MaxLength = 10;
            this.cmAliquotaNacional.Name = "cmAliquotaNacional";
            this.cmAliquotaNacional.Size = new System.Drawing.Size(123, 20);
            this.cmAliquotaNacional.TabIndex = 45;
            this.cmAliquotaNacional.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmAliquotaNacional.Leave += new System.EventHandler(this.cmAliquotaNacional_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 15);
            this.label2.TabIndex = 44;
            this.label2.Text = "Alíquota Nacional";
            // 
            // cmDenominacao
            // 
            this.cmDenominacao.Location = new System.Drawing.Point(126, 48);
            this.cmDenominacao.MaxLength = 60;
            this.cmDenominacao.Name = "cmDenominacao";
            this.cmDenominacao.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.cmDenominacao.Size = new System.Drawing.Size(299, 20);
            this.cmDenominacao.TabIndex = 43;
            this.cmDenominacao.Leave += new System.EventHandler(this.cmDenominacao_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(10, 48);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 15);
            this.label3.TabIndex = 42;
            this.label3.Text = "Denominação";
            // 
            // cmNCMResumido
            // 
            this.cmNCMResumido.Location = new System.Drawing.Point(126, 15);
            this.cmNCMResumido.MaxLength = 10;
            this.cmNCMResumido.Name = "cmNCMResumido";
            this.cmNCMResumido.Size = new System.Drawing.Size(174, 20);
            this.cmNCMResumido.TabIndex = 41;
            this.cmNCMResumido.Leave += new System.EventHandler(this.cmNCMResumido_Leave);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(10, 15);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(74, 15);
            this.label19.TabIndex = 40;
            this.label19.Text = "NCM Resumida";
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
            this.cmTabela.Location = new System.Drawing.Point(457, 21);
            this.cmTabela.Name = "cmTabela";
            this.cmTabela.ReadOnly = true;
            this.cmTabela.RowHeadersVisible = false;
            this.cmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cmTabela.Size = new System.Drawing.Size(484, 371);
            this.cmTabela.TabIndex = 10;
            this.cmTabela.TabStop = false;
            this.cmTabela.Click += new System.EventHandler(this.cmTabela_Click);
            // 
            // fmNCM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(946, 404);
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
            this.Name = "fmNCM";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "NCM";
            this.Load += new System.EventHandler(this.fmNCMs_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmNCMs_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmTabela)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
