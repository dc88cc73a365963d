namespace Visao.Cadastro
{
    partial class fmMVSC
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
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lbCliente = new System.Windows.Forms.Label();
            this.lbTotais = new System.Windows.Forms.Label();
            this.cmNumero = new System.Windows.Forms.TextBox();
            this.cmFilial = new System.Windows.Forms.TextBox();
            this.cmSerie = new System.Windows.Forms.TextBox();
            this.cmEmissao = new System.Windows.Forms.TextBox();
            this.cmSaida = new System.Windows.Forms.TextBox();
            this.cmCliente = new System.Windows.Forms.TextBox();
            this.cmVendedor = new System.Windows.Forms.TextBox();
            this.cmTransacao = new System.Windows.Forms.TextBox();
            this.cmCFOP = new System.Windows.Forms.TextBox();
            this.cmNatureza = new System.Windows.Forms.TextBox();
            this.cmCCusto = new System.Windows.Forms.TextBox();
            this.cmCPG = new System.Windows.Forms.TextBox();
            this.cmTransp = new System.Windows.Forms.TextBox();
            this.cmTranspCNPJ = new System.Windows.Forms.TextBox();
            this.cmTranspIE = new System.Windows.Forms.TextBox();
            this.cmFuncoes = new System.Windows.Forms.ComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.cmTab = new System.Windows.Forms.TabPage();
            this.cmItens = new System.Windows.Forms.DataGridView();
            this.cmParcelas = new System.Windows.Forms.DataGridView();
            this.cmCalcular = new System.Windows.Forms.Button();
            this.cmGravar = new System.Windows.Forms.Button();
            this.cmSair = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.cmTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmItens)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmParcelas)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Número";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 13);
            this.label2.Name = "label2";
            this.label2.Text = "Filial";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(140, 13);
            this.label3.Name = "label3";
            this.label3.Text = "Série";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(240, 13);
            this.label4.Name = "label4";
            this.label4.Text = "Emissão";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(390, 13);
            this.label5.Name = "label5";
            this.label5.Text = "Saída";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 41);
            this.label6.Name = "label6";
            this.label6.Text = "Cliente";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 69);
            this.label7.Name = "label7";
            this.label7.Text = "Vendedor";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(140, 69);
            this.label8.Name = "label8";
            this.label8.Text = "Transação";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(290, 69);
            this.label9.Name = "label9";
            this.label9.Text = "CFOP";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(420, 69);
            this.label10.Name = "label10";
            this.label10.Text = "Natureza";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(560, 69);
            this.label11.Name = "label11";
            this.label11.Text = "C Custo";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(700, 69);
            this.label12.Name = "label12";
            this.label12.Text = "CPG";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 97);
            this.label13.Name = "label13";
            this.label13.Text = "Transportadora";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(180, 97);
            this.label14.Name = "label14";
            this.label14.Text = "CNPJ";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(390, 97);
            this.label15.Name = "label15";
            this.label15.Text = "Inscrição";
            // 
            // lbCliente
            // 
            this.lbCliente.AutoSize = true;
            this.lbCliente.Location = new System.Drawing.Point(200, 41);
            this.lbCliente.Name = "lbCliente";
            // 
            // lbTotais
            // 
            this.lbTotais.AutoSize = true;
            this.lbTotais.Location = new System.Drawing.Point(10, 375);
            this.lbTotais.Name = "lbTotais";
            // 
            // cmNumero
            // 
            this.cmNumero.Location = new System.Drawing.Point(70, 12);
            this.cmNumero.MaxLength = 8;
            this.cmNumero.Name = "cmNumero";
            this.cmNumero.Size = new System.Drawing.Size(80, 20);
            this.cmNumero.TabIndex = 1;
            this.cmNumero.Leave += new System.EventHandler(this.cmNumero_Leave);
            // 
            // cmFilial
            // 
            this.cmFilial.Location = new System.Drawing.Point(90, 10);
            this.cmFilial.MaxLength = 6;
            this.cmFilial.Name = "cmFilial";
            this.cmFilial.Size = new System.Drawing.Size(40, 20);
            this.cmFilial.TabIndex = 2;
            // 
            // cmSerie
            // 
            this.cmSerie.Location = new System.Drawing.Point(180, 10);
            this.cmSerie.MaxLength = 6;
            this.cmSerie.Name = "cmSerie";
            this.cmSerie.Size = new System.Drawing.Size(40, 20);
            this.cmSerie.TabIndex = 3;
            // 
            // cmEmissao
            // 
            this.cmEmissao.Location = new System.Drawing.Point(300, 10);
            this.cmEmissao.MaxLength = 10;
            this.cmEmissao.Name = "cmEmissao";
            this.cmEmissao.Size = new System.Drawing.Size(80, 20);
            this.cmEmissao.TabIndex = 4;
            // 
            // cmSaida
            // 
            this.cmSaida.Location = new System.Drawing.Point(430, 10);
            this.cmSaida.MaxLength = 10;
            this.cmSaida.Name = "cmSaida";
            this.cmSaida.Size = new System.Drawing.Size(80, 20);
            this.cmSaida.TabIndex = 5;
            // 
            // cmCliente
            // 
            this.cmCliente.Location = new System.Drawing.Point(90, 38);
            this.cmCliente.MaxLength = 20;
            this.cmCliente.Name = "cmCliente";
            this.cmCliente.Size = new System.Drawing.Size(100, 20);
            this.cmCliente.TabIndex = 6;
            this.cmCliente.Leave += new System.EventHandler(this.cmCliente_Leave);
            // 
            // cmVendedor
            // 
            this.cmVendedor.Location = new System.Drawing.Point(90, 66);
            this.cmVendedor.MaxLength = 6;
            this.cmVendedor.Name = "cmVendedor";
            this.cmVendedor.Size = new System.Drawing.Size(40, 20);
            this.cmVendedor.TabIndex = 7;
            // 
            // cmTransacao
            // 
            this.cmTransacao.Location = new System.Drawing.Point(210, 66);
            this.cmTransacao.MaxLength = 6;
            this.cmTransacao.Name = "cmTransacao";
            this.cmTransacao.Size = new System.Drawing.Size(60, 20);
            this.cmTransacao.TabIndex = 8;
            // 
            // cmCFOP
            // 
            this.cmCFOP.Location = new System.Drawing.Point(330, 66);
            this.cmCFOP.MaxLength = 6;
            this.cmCFOP.Name = "cmCFOP";
            this.cmCFOP.Size = new System.Drawing.Size(70, 20);
            this.cmCFOP.TabIndex = 9;
            // 
            // cmNatureza
            // 
            this.cmNatureza.Location = new System.Drawing.Point(480, 66);
            this.cmNatureza.MaxLength = 10;
            this.cmNatureza.Name = "cmNatureza";
            this.cmNatureza.Size = new System.Drawing.Size(60, 20);
            this.cmNatureza.TabIndex = 10;
            // 
            // cmCCusto
            // 
            this.cmCCusto.Location = new System.Drawing.Point(610, 66);
            this.cmCCusto.MaxLength = 10;
            this.cmCCusto.Name = "cmCCusto";
            this.cmCCusto.Size = new System.Drawing.Size(70, 20);
            this.cmCCusto.TabIndex = 11;
            // 
            // cmCPG
            // 
            this.cmCPG.Location = new System.Drawing.Point(730, 66);
            this.cmCPG.MaxLength = 6;
            this.cmCPG.Name = "cmCPG";
            this.cmCPG.Size = new System.Drawing.Size(60, 20);
            this.cmCPG.TabIndex = 12;
            // 
            // cmTransp
            // 
            this.cmTransp.Location = new System.Drawing.Point(90, 94);
            this.cmTransp.MaxLength = 6;
            this.cmTransp.Name = "cmTransp";
            this.cmTransp.Size = new System.Drawing.Size(60, 20);
            this.cmTransp.TabIndex = 13;
            this.cmTransp.Leave += new System.EventHandler(this.cmTransp_Leave);
            // 
            // cmTranspCNPJ
            // 
            this.cmTranspCNPJ.Location = new System.Drawing.Point(220, 94);
            this.cmTranspCNPJ.MaxLength = 14;
            this.cmTranspCNPJ.Name = "cmTranspCNPJ";
            this.cmTranspCNPJ.Size = new System.Drawing.Size(150, 20);
            this.cmTranspCNPJ.TabIndex = 14;
            // 
            // cmTranspIE
            // 
            this.cmTranspIE.Location = new System.Drawing.Point(450, 94);
            this.cmTranspIE.MaxLength = 14;
            this.cmTranspIE.Name = "cmTranspIE";
            this.cmTranspIE.Size = new System.Drawing.Size(150, 20);
            this.cmTranspIE.TabIndex = 15;
            // 
            // cmFuncoes
            // 
            this.cmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFuncoes.FormattingEnabled = true;
            this.cmFuncoes.Location = new System.Drawing.Point(660, 12);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new System.Drawing.Size(215, 23);
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.cmTab);
            this.tabControl1.Location = new System.Drawing.Point(10, 42);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(865, 150);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Controls.Add(this.label3);
            this.cmTab.Controls.Add(this.label4);
            this.cmTab.Controls.Add(this.label5);
            this.cmTab.Controls.Add(this.label6);
            this.cmTab.Controls.Add(this.label7);
            this.cmTab.Controls.Add(this.label8);
            this.cmTab.Controls.Add(this.label9);
            this.cmTab.Controls.Add(this.label10);
            this.cmTab.Controls.Add(this.label11);
            this.cmTab.Controls.Add(this.label12);
            this.cmTab.Controls.Add(this.label13);
            this.cmTab.Controls.Add(this.label14);
            this.cmTab.Controls.Add(this.label15);
            this.cmTab.Controls.Add(this.lbCliente);
            this.cmTab.Controls.Add(this.cmFilial);
            this.cmTab.Controls.Add(this.cmSerie);
            this.cmTab.Controls.Add(this.cmEmissao);
            this.cmTab.Controls.Add(this.cmSaida);
            this.cmTab.Controls.Add(this.cmCliente);
            this.cmTab.Controls.Add(this.cmVendedor);
            this.cmTab.Controls.Add(this.cmTransacao);
            this.cmTab.Controls.Add(this.cmCFOP);
            this.cmTab.Controls.Add(this.cmNatureza);
            this.cmTab.Controls.Add(this.cmCCusto);
            this.cmTab.Controls.Add(this.cmCPG);
            this.cmTab.Controls.Add(this.cmTransp);
            this.cmTab.Controls.Add(this.cmTranspCNPJ);
            this.cmTab.Controls.Add(this.cmTranspIE);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(857, 122);
            this.cmTab.Text = "Nota";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // cmItens
            // 
            this.cmItens.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.cmItens.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cmItens.Location = new System.Drawing.Point(10, 198);
            this.cmItens.Name = "cmItens";
            this.cmItens.Size = new System.Drawing.Size(865, 170);
            this.cmItens.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.cmItens_EditingControlShowing);
            this.cmItens.TabIndex = 16;
            // 
            // cmParcelas
            // 
            this.cmParcelas.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.cmParcelas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cmParcelas.Location = new System.Drawing.Point(10, 400);
            this.cmParcelas.Name = "cmParcelas";
            this.cmParcelas.Size = new System.Drawing.Size(600, 181);
            this.cmParcelas.TabIndex = 17;
            // 
            // cmCalcular
            // 
            this.cmCalcular.Image = global::Visao.Properties.Resources.ok;
            this.cmCalcular.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmCalcular.Location = new System.Drawing.Point(620, 535);
            this.cmCalcular.Name = "cmCalcular";
            this.cmCalcular.Size = new System.Drawing.Size(75, 46);
            this.cmCalcular.TabIndex = 18;
            this.cmCalcular.Text = "Calcular";
            this.cmCalcular.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmCalcular.UseVisualStyleBackColor = true;
            this.cmCalcular.Click += new System.EventHandler(this.cmCalcular_Click);
            // 
            // cmGravar
            // 
            this.cmGravar.Image = global::Visao.Properties.Resources.Gravar;
            this.cmGravar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmGravar.Location = new System.Drawing.Point(700, 535);
            this.cmGravar.Name = "cmGravar";
            this.cmGravar.Size = new System.Drawing.Size(75, 46);
            this.cmGravar.TabIndex = 19;
            this.cmGravar.Text = "Gravar";
            this.cmGravar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmGravar.UseVisualStyleBackColor = true;
            this.cmGravar.Click += new System.EventHandler(this.cmGravar_Click);
            // 
            // cmSair
            // 
            this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmSair.Location = new System.Drawing.Point(780, 535);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(75, 46);
            this.cmSair.TabIndex = 20;
            this.cmSair.Text = "Sair";
            this.cmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmSair.UseVisualStyleBackColor = true;
            this.cmSair.Click += new System.EventHandler(this.cmSair_Click);
            // 
            // fmMVSC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(885, 590);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmNumero);
            this.Controls.Add(this.cmFuncoes);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmItens);
            this.Controls.Add(this.lbTotais);
            this.Controls.Add(this.cmParcelas);
            this.Controls.Add(this.cmCalcular);
            this.Controls.Add(this.cmGravar);
            this.Controls.Add(this.cmSair);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Name = "fmMVSC";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Saída para Cliente";
            this.Load += new System.EventHandler(this.fmMVSC_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmMVSC_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmMVSC_KeyPress);
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmItens)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmParcelas)).EndInit();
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
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lbCliente;
        private System.Windows.Forms.Label lbTotais;
        private System.Windows.Forms.TextBox cmNumero;
        private System.Windows.Forms.TextBox cmFilial;
        private System.Windows.Forms.TextBox cmSerie;
        private System.Windows.Forms.TextBox cmEmissao;
        private System.Windows.Forms.TextBox cmSaida;
        private System.Windows.Forms.TextBox cmCliente;
        private System.Windows.Forms.TextBox cmVendedor;
        private System.Windows.Forms.TextBox cmTransacao;
        private System.Windows.Forms.TextBox cmCFOP;
        private System.Windows.Forms.TextBox cmNatureza;
        private System.Windows.Forms.TextBox cmCCusto;
        private System.Windows.Forms.TextBox cmCPG;
        private System.Windows.Forms.TextBox cmTransp;
        private System.Windows.Forms.TextBox cmTranspCNPJ;
        private System.Windows.Forms.TextBox cmTranspIE;
        private System.Windows.Forms.ComboBox cmFuncoes;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage cmTab;
        private System.Windows.Forms.DataGridView cmItens;
        private System.Windows.Forms.DataGridView cmParcelas;
        private System.Windows.Forms.Button cmCalcular;
        private System.Windows.Forms.Button cmGravar;
        private System.Windows.Forms.Button cmSair;
    }
}
