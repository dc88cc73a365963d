namespace Visao.Cadastro
{
    partial class fmTransacoes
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmTransacoes));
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
            this.cmSaiProducao = new System.Windows.Forms.CheckBox();
            this.cmSaiInterna = new System.Windows.Forms.CheckBox();
            this.cmSaiTransf = new System.Windows.Forms.CheckBox();
            this.cmSaiCliente = new System.Windows.Forms.CheckBox();
            this.cmSaiFornec = new System.Windows.Forms.CheckBox();
            this.cmEntProducao = new System.Windows.Forms.CheckBox();
            this.cmEntInterna = new System.Windows.Forms.CheckBox();
            this.cmEntTransf = new System.Windows.Forms.CheckBox();
            this.cmEntCliente = new System.Windows.Forms.CheckBox();
            this.cmEntFornec = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmTipo = new System.Windows.Forms.ComboBox();
            this.cmDescricao = new System.Windows.Forms.TextBox();
            this.cmNome = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmLista = new System.Windows.Forms.ListView();
            this.cmNatureza = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.cmTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 12);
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
            this.cmEditar.Location = new System.Drawing.Point(305, 302);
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
            this.cmExcluir.Location = new System.Drawing.Point(373, 302);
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
            this.cmSair.Location = new System.Drawing.Point(441, 302);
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
            this.cmFuncoes.Location = new System.Drawing.Point(612, 12);
            this.cmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new System.Drawing.Size(247, 23);
            this.cmFuncoes.TabIndex = 7;
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // cmCodigo
            // 
            this.cmCodigo.Location = new System.Drawing.Point(92, 12);
            this.cmCodigo.MaxLength = 6;
            this.cmCodigo.Name = "cmCodigo";
            this.cmCodigo.Size = new System.Drawing.Size(60, 20);
            this.cmCodigo.TabIndex = 2;
            this.cmTip.SetToolTip(this.cmCodigo, "Entre com o código\r\n");
            this.cmCodigo.Enter += new System.EventHandler(this.cmCodigo_Enter);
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
            this.tabControl1.Location = new System.Drawing.Point(10, 41);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(849, 255);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.cmNatureza);
            this.cmTab.Controls.Add(this.cmSaiProducao);
            this.cmTab.Controls.Add(this.cmSaiInterna);
            this.cmTab.Controls.Add(this.cmSaiTransf);
            this.cmTab.Controls.Add(this.cmSaiCliente);
            this.cmTab.Controls.Add(this.cmSaiFornec);
            this.cmTab.Controls.Add(this.cmEntProducao);
            this.cmTab.Controls.Add(this.cmEntInterna);
            this.cmTab.Controls.Add(this.cmEntTransf);
            this.cmTab.Controls.Add(this.cmEntCliente);
            this.cmTab.Controls.Add(this.cmEntFornec);
            this.cmTab.Controls.Add(this.label15);
            this.cmTab.Controls.Add(this.label5);
            this.cmTab.Controls.Add(this.cmTipo);
            this.cmTab.Controls.Add(this.cmDescricao);
            this.cmTab.Controls.Add(this.cmNome);
            this.cmTab.Controls.Add(this.label9);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(841, 227);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Transação";
            this.cmTab.UseVisualStyleBackColor = true;
            this.cmTab.Click += new System.EventHandler(this.cmTab_Click);
            // 
            // cmSaiProducao
            // 
            this.cmSaiProducao.AutoSize = true;
            this.cmSaiProducao.Location = new System.Drawing.Point(684, 191);
            this.cmSaiProducao.Name = "cmSaiProducao";
            this.cmSaiProducao.Size = new System.Drawing.Size(112, 19);
            this.cmSaiProducao.TabIndex = 17;
            this.cmSaiProducao.Text = "Saída para Produção";
            this.cmSaiProducao.UseVisualStyleBackColor = true;
            // 
            // cmSaiInterna
            // 
            this.cmSaiInterna.AutoSize = true;
            this.cmSaiInterna.Location = new System.Drawing.Point(684, 156);
            this.cmSaiInterna.Name = "cmSaiInterna";
            this.cmSaiInterna.Size = new System.Drawing.Size(79, 19);
            this.cmSaiInterna.TabIndex = 16;
            this.cmSaiInterna.Text = "Saída Interna";
            this.cmSaiInterna.UseVisualStyleBackColor = true;
            // 
            // cmSaiTransf
            // 
            this.cmSaiTransf.AutoSize = true;
            this.cmSaiTransf.Location = new System.Drawing.Point(684, 121);
            this.cmSaiTransf.Name = "cmSaiTransf";
            this.cmSaiTransf.Size = new System.Drawing.Size(124, 19);
            this.cmSaiTransf.TabIndex = 15;
            this.cmSaiTransf.Text = "Saída por Transferência";
            this.cmSaiTransf.UseVisualStyleBackColor = true;
            // 
            // cmSaiCliente
            // 
            this.cmSaiCliente.AutoSize = true;
            this.cmSaiCliente.Location = new System.Drawing.Point(684, 86);
            this.cmSaiCliente.Name = "cmSaiCliente";
            this.cmSaiCliente.Size = new System.Drawing.Size(101, 19);
            this.cmSaiCliente.TabIndex = 14;
            this.cmSaiCliente.Text = "Saída para Cliente";
            this.cmSaiCliente.UseVisualStyleBackColor = true;
            // 
            // cmSaiFornec
            // 
            this.cmSaiFornec.AutoSize = true;
            this.cmSaiFornec.Location = new System.Drawing.Point(684, 51);
            this.cmSaiFornec.Name = "cmSaiFornec";
            this.cmSaiFornec.Size = new System.Drawing.Size(120, 19);
            this.cmSaiFornec.TabIndex = 13;
            this.cmSaiFornec.Text = "Saída para Fornecedor";
            this.cmSaiFornec.UseVisualStyleBackColor = true;
            // 
            // cmEntProducao
            // 
            this.cmEntProducao.AutoSize = true;
            this.cmEntProducao.Location = new System.Drawing.Point(483, 191);
            this.cmEntProducao.Name = "cmEntProducao";
            this.cmEntProducao.Size = new System.Drawing.Size(115, 19);
            this.cmEntProducao.TabIndex = 12;
            this.cmEntProducao.Text = "Entrada por Produção";
            this.cmEntProducao.UseVisualStyleBackColor = true;
            // 
            // cmEntInterna
            // 
            this.cmEntInterna.AutoSize = true;
            this.cmEntInterna.Location = new System.Drawing.Point(483, 156);
            this.cmEntInterna.Name = "cmEntInterna";
            this.cmEntInterna.Size = new System.Drawing.Size(87, 19);
            this.cmEntInterna.TabIndex = 11;
            this.cmEntInterna.Text = "Entrada Interna";
            this.cmEntInterna.UseVisualStyleBackColor = true;
            // 
            // cmEntTransf
            // 
            this.cmEntTransf.AutoSize = true;
            this.cmEntTransf.Location = new System.Drawing.Point(483, 121);
            this.cmEntTransf.Name = "cmEntTransf";
            this.cmEntTransf.Size = new System.Drawing.Size(132, 19);
            this.cmEntTransf.TabIndex = 10;
            this.cmEntTransf.Text = "Entrada por Transferência";
            this.cmEntTransf.UseVisualStyleBackColor = true;
            // 
            // cmEntCliente
            // 
            this.cmEntCliente.AutoSize = true;
            this.cmEntCliente.Location = new System.Drawing.Point(483, 86);
            this.cmEntCliente.Name = "cmEntCliente";
            this.cmEntCliente.Size = new System.Drawing.Size(101, 19);
            this.cmEntCliente.TabIndex = 9;
            this.cmEntCliente.Text = "Entrada de Cliente";
            this.cmEntCliente.UseVisualStyleBackColor = true;
            // 
            // cmEntFornec
            // 
            this.cmEntFornec.AutoSize = true;
            this.cmEntFornec.Location = new System.Drawing.Point(483, 51);
            this.cmEntFornec.Name = "cmEntFornec";
            this.cmEntFornec.Size = new System.Drawing.Size(120, 19);
            this.cmEntFornec.TabIndex = 8;
            this.cmEntFornec.Text = "Entrada de Fornecedor";
            this.cmEntFornec.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 53);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(44, 15);
            this.label15.TabIndex = 2;
            this.label15.Text = "Natureza";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(9, 88);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 15);
            this.label5.TabIndex = 4;
            this.label5.Text = "Tipo";
            // 
            // cmTipo
            // 
            this.cmTipo.DisplayMember = "None";
            this.cmTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmTipo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmTipo.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmTipo.FormattingEnabled = true;
            this.cmTipo.Location = new System.Drawing.Point(87, 88);
            this.cmTipo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmTipo.Name = "cmTipo";
            this.cmTipo.Size = new System.Drawing.Size(127, 23);
            this.cmTipo.TabIndex = 5;
            this.cmTipo.Leave += new System.EventHandler(this.cmTipo_Leave);
            // 
            // cmDescricao
            // 
            this.cmDescricao.Location = new System.Drawing.Point(87, 135);
            this.cmDescricao.MaxLength = 400;
            this.cmDescricao.Multiline = true;
            this.cmDescricao.Name = "cmDescricao";
            this.cmDescricao.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.cmDescricao.Size = new System.Drawing.Size(379, 77);
            this.cmDescricao.TabIndex = 7;
            this.cmDescricao.Leave += new System.EventHandler(this.cmDescricao_Leave);
            // 
            // cmNome
            // 
            this.cmNome.Location = new System.Drawing.Point(87, 22);
            this.cmNome.MaxLength = 20;
            this.cmNome.Name = "cmNome";
            this.cmNome.Size = new System.Drawing.Size(127, 20);
            this.cmNome.TabIndex = 1;
            this.cmNome.Leave += new System.EventHandler(this.cmNome_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(9, 135);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 15);
            this.label9.TabIndex = 6;
            this.label9.Text = "Descrição";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(9, 22);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Nome";
            // 
            // cmLista
            // 
            this.cmLista.FullRowSelect = true;
            this.cmLista.GridLines = true;
            this.cmLista.Location = new System.Drawing.Point(6, 356);
            this.cmLista.Name = "cmLista";
            this.cmLista.Click += new System.EventHandler(this.cmLista_Click);
            this.cmLista.Size = new System.Drawing.Size(849, 222);
            this.cmLista.TabIndex = 36;
            this.cmLista.UseCompatibleStateImageBehavior = false;
            this.cmLista.View = System.Windows.Forms.View.Details;
            // 
            // cmNatureza
            // 
            this.cmNatureza.DisplayMember = "None";
            this.cmNatureza.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmNatureza.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmNatureza.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmNatureza.FormattingEnabled = true;
            this.cmNatureza.Location = new System.Drawing.Point(87, 53);
            this.cmNatureza.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmNatureza.Name = "cmNatureza";
            this.cmNatureza.Leave += new System.EventHandler(this.cmNatureza_Leave);
            this.cmNatureza.Size = new System.Drawing.Size(127, 23);
            this.cmNatureza.TabIndex = 3;
            // 
            // fmTransacoes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(865, 591);
            this.Controls.Add(this.cmLista);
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
            this.Name = "fmTransacoes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Transações";
            this.Load += new System.EventHandler(this.fmTransacoes_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmTransacoes_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmTransacoes_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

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
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmTipo;
        private System.Windows.Forms.TextBox cmDescricao;
        private System.Windows.Forms.TextBox cmNome;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ListView cmLista;
        private System.Windows.Forms.CheckBox cmSaiProducao;
        private System.Windows.Forms.CheckBox cmSaiInterna;
        private System.Windows.Forms.CheckBox cmSaiTransf;
        private System.Windows.Forms.CheckBox cmSaiCliente;
        private System.Windows.Forms.CheckBox cmSaiFornec;
        private System.Windows.Forms.CheckBox cmEntProducao;
        private System.Windows.Forms.CheckBox cmEntInterna;
        private System.Windows.Forms.CheckBox cmEntTransf;
        private System.Windows.Forms.CheckBox cmEntCliente;
        private System.Windows.Forms.CheckBox cmEntFornec;
        private System.Windows.Forms.ComboBox cmNatureza;
    }
}
