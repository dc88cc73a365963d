namespace Visao.Cadastro
{
    partial class fmCReceber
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmCReceber));
            this.label1 = new System.Windows.Forms.Label();
            this.cmFuncoes = new System.Windows.Forms.ComboBox();
            this.cmNumero = new System.Windows.Forms.TextBox();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmParcela = new System.Windows.Forms.TextBox();
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabLancamento = new System.Windows.Forms.TabControl();
            this.cmTab = new System.Windows.Forms.TabPage();
            this.cmPadrao = new System.Windows.Forms.ComboBox();
            this.cmCliforNome = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.cmTic = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.cmNumExterno = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.cmBordero = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.cmMultaAtraso = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.cmComissao = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.cmDiasPermanencia = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cmTaxaAdminist = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.cmVendedores = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmCarteira = new System.Windows.Forms.ComboBox();
            this.cmCodigoBarra = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmValor = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmTaxaPermanencia = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmDocumento = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmTexto = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.cmVencimento = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.cmCCusto = new System.Windows.Forms.ComboBox();
            this.cmClifor = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cmEspecie = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmNatureza = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmPosicao = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cmCaixa = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cmDataPagamento = new System.Windows.Forms.TextBox();
            this.cmVrAcrescimo = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.cmVrCancelado = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.cmVrDesconto = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.cmVrPago = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.cmEmitido = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.cmVencOriginal = new System.Windows.Forms.TextBox();
            this.cmSituacao = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cmLiberacao = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cmMotivo = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cmNota = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cmVrOriginal = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.cmSair = new System.Windows.Forms.Button();
            this.cmExcluir = new System.Windows.Forms.Button();
            this.cmEditar = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cmSituaçãoNome = new System.Windows.Forms.Label();
            this.cmFiliais = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.tabLancamento.SuspendLayout();
            this.cmTab.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 47);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Número";
            // 
            // cmFuncoes
            // 
            this.cmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFuncoes.FormattingEnabled = true;
            this.cmFuncoes.Location = new System.Drawing.Point(444, 24);
            this.cmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new System.Drawing.Size(247, 23);
            this.cmFuncoes.TabIndex = 11;
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // cmNumero
            // 
            this.cmNumero.Location = new System.Drawing.Point(89, 47);
            this.cmNumero.MaxLength = 8;
            this.cmNumero.Name = "cmNumero";
            this.cmNumero.Size = new System.Drawing.Size(61, 20);
            this.cmNumero.TabIndex = 3;
            this.cmNumero.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmNumero.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmNumero_KeyDown);
            this.cmTip.SetToolTip(this.cmNumero, "Entre com o número do título");
            this.cmNumero.Click += new System.EventHandler(this.cmNumero_Leave);
            this.cmNumero.Leave += new System.EventHandler(this.cmNumero_Leave);
            // 
            // cmTip
            // 
            this.cmTip.IsBalloon = true;
            this.cmTip.ShowAlways = true;
            // 
            // cmParcela
            // 
            this.cmParcela.Location = new System.Drawing.Point(89, 73);
            this.cmParcela.MaxLength = 3;
            this.cmParcela.Name = "cmParcela";
            this.cmParcela.Size = new System.Drawing.Size(31, 20);
            this.cmParcela.TabIndex = 5;
            this.cmTip.SetToolTip(this.cmParcela, "Entre com o código\r\n da parcela");
            this.cmParcela.Leave += new System.EventHandler(this.cmParcela_Leave);
            // 
            // cmErro
            // 
            this.cmErro.ContainerControl = this;
            // 
            // tabLancamento
            // 
            this.tabLancamento.Controls.Add(this.cmTab);
            this.tabLancamento.Controls.Add(this.tabPage1);
            this.tabLancamento.Location = new System.Drawing.Point(10, 99);
            this.tabLancamento.Name = "tabLancamento";
            this.tabLancamento.SelectedIndex = 0;
            this.tabLancamento.Size = new System.Drawing.Size(688, 368);
            this.tabLancamento.TabIndex = 7;
            this.tabLancamento.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.AutoScrollMargin = new System.Drawing.Size(0, 240);
            this.cmTab.Controls.Add(this.cmPadrao);
            this.cmTab.Controls.Add(this.cmCliforNome);
            this.cmTab.Controls.Add(this.label33);
            this.cmTab.Controls.Add(this.cmTic);
            this.cmTab.Controls.Add(this.label32);
            this.cmTab.Controls.Add(this.cmNumExterno);
            this.cmTab.Controls.Add(this.label31);
            this.cmTab.Controls.Add(this.cmBordero);
            this.cmTab.Controls.Add(this.label29);
            this.cmTab.Controls.Add(this.cmMultaAtraso);
            this.cmTab.Controls.Add(this.label28);
            this.cmTab.Controls.Add(this.cmComissao);
            this.cmTab.Controls.Add(this.label25);
            this.cmTab.Controls.Add(this.cmDiasPermanencia);
            this.cmTab.Controls.Add(this.label24);
            this.cmTab.Controls.Add(this.cmTaxaAdminist);
            this.cmTab.Controls.Add(this.label6);
            this.cmTab.Controls.Add(this.label16);
            this.cmTab.Controls.Add(this.cmVendedores);
            this.cmTab.Controls.Add(this.label10);
            this.cmTab.Controls.Add(this.cmCarteira);
            this.cmTab.Controls.Add(this.cmCodigoBarra);
            this.cmTab.Controls.Add(this.label12);
            this.cmTab.Controls.Add(this.cmValor);
            this.cmTab.Controls.Add(this.label11);
            this.cmTab.Controls.Add(this.cmTaxaPermanencia);
            this.cmTab.Controls.Add(this.label7);
            this.cmTab.Controls.Add(this.cmDocumento);
            this.cmTab.Controls.Add(this.label5);
            this.cmTab.Controls.Add(this.cmTexto);
            this.cmTab.Controls.Add(this.label30);
            this.cmTab.Controls.Add(this.cmVencimento);
            this.cmTab.Controls.Add(this.label3);
            this.cmTab.Controls.Add(this.cmCCusto);
            this.cmTab.Controls.Add(this.cmClifor);
            this.cmTab.Controls.Add(this.label22);
            this.cmTab.Controls.Add(this.label15);
            this.cmTab.Controls.Add(this.cmEspecie);
            this.cmTab.Controls.Add(this.label14);
            this.cmTab.Controls.Add(this.cmNatureza);
            this.cmTab.Controls.Add(this.label4);
            this.cmTab.Controls.Add(this.cmPosicao);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(680, 340);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Conta";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // cmPadrao
            // 
            this.cmPadrao.DisplayMember = "None";
            this.cmPadrao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmPadrao.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmPadrao.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmPadrao.FormattingEnabled = true;
            this.cmPadrao.Location = new System.Drawing.Point(572, 222);
            this.cmPadrao.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmPadrao.Name = "cmPadrao";
            this.cmPadrao.Size = new System.Drawing.Size(101, 23);
            this.cmPadrao.TabIndex = 42;
            // 
            // cmCliforNome
            // 
            this.cmCliforNome.AutoSize = true;
            this.cmCliforNome.Location = new System.Drawing.Point(201, 73);
            this.cmCliforNome.Name = "cmCliforNome";
            this.cmCliforNome.Size = new System.Drawing.Size(96, 15);
            this.cmCliforNome.TabIndex = 6;
            this.cmCliforNome.Text = "Dados do Fornecedor";
            this.cmCliforNome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.Location = new System.Drawing.Point(500, 222);
            this.label33.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(36, 15);
            this.label33.TabIndex = 41;
            this.label33.Text = "Padrão";
            // 
            // cmTic
            // 
            this.cmTic.Location = new System.Drawing.Point(572, 195);
            this.cmTic.MaxLength = 2;
            this.cmTic.Name = "cmTic";
            this.cmTic.Size = new System.Drawing.Size(19, 20);
            this.cmTic.TabIndex = 40;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new System.Drawing.Point(500, 195);
            this.label32.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(20, 15);
            this.label32.TabIndex = 39;
            this.label32.Text = "Tic";
            // 
            // cmNumExterno
            // 
            this.cmNumExterno.Location = new System.Drawing.Point(572, 168);
            this.cmNumExterno.MaxLength = 18;
            this.cmNumExterno.Name = "cmNumExterno";
            this.cmNumExterno.Size = new System.Drawing.Size(101, 20);
            this.cmNumExterno.TabIndex = 38;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new System.Drawing.Point(500, 168);
            this.label31.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(65, 15);
            this.label31.TabIndex = 37;
            this.label31.Text = "Núm. Externo";
            // 
            // cmBordero
            // 
            this.cmBordero.Location = new System.Drawing.Point(572, 141);
            this.cmBordero.MaxLength = 18;
            this.cmBordero.Name = "cmBordero";
            this.cmBordero.Size = new System.Drawing.Size(101, 20);
            this.cmBordero.TabIndex = 36;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.Location = new System.Drawing.Point(500, 141);
            this.label29.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(39, 15);
            this.label29.TabIndex = 35;
            this.label29.Text = "Borderô";
            // 
            // cmMultaAtraso
            // 
            this.cmMultaAtraso.Location = new System.Drawing.Point(428, 168);
            this.cmMultaAtraso.MaxLength = 10;
            this.cmMultaAtraso.Name = "cmMultaAtraso";
            this.cmMultaAtraso.Size = new System.Drawing.Size(43, 20);
            this.cmMultaAtraso.TabIndex = 28;
            this.cmMultaAtraso.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.Location = new System.Drawing.Point(337, 168);
            this.label28.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(85, 15);
            this.label28.TabIndex = 27;
            this.label28.Text = "% Multa por Atraso";
            // 
            // cmComissao
            // 
            this.cmComissao.Location = new System.Drawing.Point(428, 222);
            this.cmComissao.MaxLength = 10;
            this.cmComissao.Name = "cmComissao";
            this.cmComissao.Size = new System.Drawing.Size(43, 20);
            this.cmComissao.TabIndex = 32;
            this.cmComissao.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(337, 222);
            this.label25.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(64, 15);
            this.label25.TabIndex = 31;
            this.label25.Text = "Vr. Comissão";
            // 
            // cmDiasPermanencia
            // 
            this.cmDiasPermanencia.Location = new System.Drawing.Point(428, 141);
            this.cmDiasPermanencia.MaxLength = 5;
            this.cmDiasPermanencia.Name = "cmDiasPermanencia";
            this.cmDiasPermanencia.Size = new System.Drawing.Size(43, 20);
            this.cmDiasPermanencia.TabIndex = 26;
            this.cmDiasPermanencia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(337, 141);
            this.label24.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(82, 15);
            this.label24.TabIndex = 25;
            this.label24.Text = "Dias Permanência";
            // 
            // cmTaxaAdminist
            // 
            this.cmTaxaAdminist.Location = new System.Drawing.Point(428, 195);
            this.cmTaxaAdminist.MaxLength = 10;
            this.cmTaxaAdminist.Name = "cmTaxaAdminist";
            this.cmTaxaAdminist.Size = new System.Drawing.Size(43, 20);
            this.cmTaxaAdminist.TabIndex = 30;
            this.cmTaxaAdminist.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(337, 195);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 15);
            this.label6.TabIndex = 29;
            this.label6.Text = "Taxa Administrat";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(11, 114);
            this.label16.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(46, 15);
            this.label16.TabIndex = 7;
            this.label16.Text = "Vendedor";
            // 
            // cmVendedores
            // 
            this.cmVendedores.DisplayMember = "None";
            this.cmVendedores.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmVendedores.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmVendedores.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmVendedores.FormattingEnabled = true;
            this.cmVendedores.Location = new System.Drawing.Point(116, 114);
            this.cmVendedores.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmVendedores.Name = "cmVendedores";
            this.cmVendedores.Size = new System.Drawing.Size(208, 23);
            this.cmVendedores.TabIndex = 8;
            this.cmVendedores.Leave += new System.EventHandler(this.cmVendedor_Leave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(11, 141);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(39, 15);
            this.label10.TabIndex = 9;
            this.label10.Text = "Carteira";
            // 
            // cmCarteira
            // 
            this.cmCarteira.DisplayMember = "None";
            this.cmCarteira.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmCarteira.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmCarteira.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmCarteira.FormattingEnabled = true;
            this.cmCarteira.Location = new System.Drawing.Point(116, 141);
            this.cmCarteira.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmCarteira.Name = "cmCarteira";
            this.cmCarteira.Size = new System.Drawing.Size(208, 23);
            this.cmCarteira.TabIndex = 10;
            // 
            // cmCodigoBarra
            // 
            this.cmCodigoBarra.Location = new System.Drawing.Point(116, 303);
            this.cmCodigoBarra.MaxLength = 60;
            this.cmCodigoBarra.Name = "cmCodigoBarra";
            this.cmCodigoBarra.Size = new System.Drawing.Size(557, 20);
            this.cmCodigoBarra.TabIndex = 22;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(11, 303);
            this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(57, 15);
            this.label12.TabIndex = 21;
            this.label12.Text = "Cód. Barras";
            // 
            // cmValor
            // 
            this.cmValor.Location = new System.Drawing.Point(116, 46);
            this.cmValor.MaxLength = 15;
            this.cmValor.Name = "cmValor";
            this.cmValor.Size = new System.Drawing.Size(77, 20);
            this.cmValor.TabIndex = 3;
            this.cmValor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmValor.Leave += new System.EventHandler(this.cmValor_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(11, 46);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(28, 15);
            this.label11.TabIndex = 2;
            this.label11.Text = "Valor";
            // 
            // cmTaxaPermanencia
            // 
            this.cmTaxaPermanencia.Location = new System.Drawing.Point(428, 114);
            this.cmTaxaPermanencia.MaxLength = 10;
            this.cmTaxaPermanencia.Name = "cmTaxaPermanencia";
            this.cmTaxaPermanencia.Size = new System.Drawing.Size(43, 20);
            this.cmTaxaPermanencia.TabIndex = 24;
            this.cmTaxaPermanencia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(337, 114);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(86, 15);
            this.label7.TabIndex = 23;
            this.label7.Text = "Taxa Permanência";
            // 
            // cmDocumento
            // 
            this.cmDocumento.Location = new System.Drawing.Point(572, 114);
            this.cmDocumento.MaxLength = 18;
            this.cmDocumento.Name = "cmDocumento";
            this.cmDocumento.Size = new System.Drawing.Size(101, 20);
            this.cmDocumento.TabIndex = 34;
            this.cmDocumento.Leave += new System.EventHandler(this.cmDocumento_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(500, 114);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 15);
            this.label5.TabIndex = 33;
            this.label5.Text = "Documento";
            // 
            // cmTexto
            // 
            this.cmTexto.Location = new System.Drawing.Point(116, 278);
            this.cmTexto.MaxLength = 60;
            this.cmTexto.Name = "cmTexto";
            this.cmTexto.Size = new System.Drawing.Size(557, 20);
            this.cmTexto.TabIndex = 20;
            this.cmTexto.Leave += new System.EventHandler(this.cmTexto_Leave);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(11, 19);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(55, 15);
            this.label30.TabIndex = 0;
            this.label30.Text = "Vencimento";
            // 
            // cmVencimento
            // 
            this.cmVencimento.CustomFormat = "";
            this.cmVencimento.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.cmVencimento.Location = new System.Drawing.Point(116, 19);
            this.cmVencimento.Name = "cmVencimento";
            this.cmVencimento.Size = new System.Drawing.Size(77, 20);
            this.cmVencimento.TabIndex = 1;
            this.cmVencimento.Leave += new System.EventHandler(this.cmVencimento_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(11, 249);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 15);
            this.label3.TabIndex = 17;
            this.label3.Text = "C Custo";
            // 
            // cmCCusto
            // 
            this.cmCCusto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmCCusto.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmCCusto.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmCCusto.FormattingEnabled = true;
            this.cmCCusto.Location = new System.Drawing.Point(116, 249);
            this.cmCCusto.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmCCusto.Name = "cmCCusto";
            this.cmCCusto.Size = new System.Drawing.Size(208, 23);
            this.cmCCusto.TabIndex = 18;
            this.cmCCusto.Leave += new System.EventHandler(this.cmCCusto_Leave);
            // 
            // cmClifor
            // 
            this.cmClifor.Location = new System.Drawing.Point(116, 73);
            this.cmClifor.MaxLength = 15;
            this.cmClifor.Name = "cmClifor";
            this.cmClifor.Size = new System.Drawing.Size(77, 20);
            this.cmClifor.TabIndex = 5;
            this.cmClifor.Leave += new System.EventHandler(this.cmClifor_Leave);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(11, 73);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(54, 15);
            this.label22.TabIndex = 4;
            this.label22.Text = "Fornecedor";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(11, 195);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(40, 15);
            this.label15.TabIndex = 13;
            this.label15.Text = "Espécie";
            // 
            // cmEspecie
            // 
            this.cmEspecie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmEspecie.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmEspecie.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmEspecie.FormattingEnabled = true;
            this.cmEspecie.Location = new System.Drawing.Point(116, 195);
            this.cmEspecie.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEspecie.Name = "cmEspecie";
            this.cmEspecie.Size = new System.Drawing.Size(208, 23);
            this.cmEspecie.TabIndex = 14;
            this.cmEspecie.Leave += new System.EventHandler(this.cmEspecie_Leave);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(11, 222);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(44, 15);
            this.label14.TabIndex = 15;
            this.label14.Text = "Natureza";
            // 
            // cmNatureza
            // 
            this.cmNatureza.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmNatureza.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmNatureza.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmNatureza.FormattingEnabled = true;
            this.cmNatureza.Location = new System.Drawing.Point(116, 222);
            this.cmNatureza.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmNatureza.Name = "cmNatureza";
            this.cmNatureza.Size = new System.Drawing.Size(208, 23);
            this.cmNatureza.TabIndex = 16;
            this.cmNatureza.Leave += new System.EventHandler(this.cmNatureza_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(11, 168);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 15);
            this.label4.TabIndex = 11;
            this.label4.Text = "Posição";
            // 
            // cmPosicao
            // 
            this.cmPosicao.DisplayMember = "None";
            this.cmPosicao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmPosicao.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmPosicao.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmPosicao.FormattingEnabled = true;
            this.cmPosicao.Location = new System.Drawing.Point(116, 168);
            this.cmPosicao.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmPosicao.Name = "cmPosicao";
            this.cmPosicao.Size = new System.Drawing.Size(208, 23);
            this.cmPosicao.TabIndex = 12;
            this.cmPosicao.Leave += new System.EventHandler(this.cmFilial_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(11, 278);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 15);
            this.label2.TabIndex = 19;
            this.label2.Text = "Observação";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.cmCaixa);
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.cmDataPagamento);
            this.tabPage1.Controls.Add(this.cmVrAcrescimo);
            this.tabPage1.Controls.Add(this.label34);
            this.tabPage1.Controls.Add(this.cmVrCancelado);
            this.tabPage1.Controls.Add(this.label36);
            this.tabPage1.Controls.Add(this.cmVrDesconto);
            this.tabPage1.Controls.Add(this.label37);
            this.tabPage1.Controls.Add(this.cmVrPago);
            this.tabPage1.Controls.Add(this.label38);
            this.tabPage1.Controls.Add(this.label39);
            this.tabPage1.Controls.Add(this.cmEmitido);
            this.tabPage1.Controls.Add(this.label26);
            this.tabPage1.Controls.Add(this.cmVencOriginal);
            this.tabPage1.Controls.Add(this.cmSituacao);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.cmLiberacao);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.cmMotivo);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.cmNota);
            this.tabPage1.Controls.Add(this.label20);
            this.tabPage1.Controls.Add(this.cmVrOriginal);
            this.tabPage1.Controls.Add(this.label23);
            this.tabPage1.Controls.Add(this.label27);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(680, 340);
            this.tabPage1.TabIndex = 1;
            this.tabPage1.Text = "Adicionais";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // cmCaixa
            // 
            this.cmCaixa.Location = new System.Drawing.Point(522, 232);
            this.cmCaixa.MaxLength = 15;
            this.cmCaixa.Name = "cmCaixa";
            this.cmCaixa.Size = new System.Drawing.Size(97, 20);
            this.cmCaixa.TabIndex = 25;
            this.cmCaixa.TabStop = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(417, 232);
            this.label17.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(69, 15);
            this.label17.TabIndex = 24;
            this.label17.Text = "Caixa Pagador";
            // 
            // cmDataPagamento
            // 
            this.cmDataPagamento.Location = new System.Drawing.Point(522, 27);
            this.cmDataPagamento.MaxLength = 15;
            this.cmDataPagamento.Name = "cmDataPagamento";
            this.cmDataPagamento.Size = new System.Drawing.Size(86, 20);
            this.cmDataPagamento.TabIndex = 15;
            this.cmDataPagamento.TabStop = false;
            this.cmDataPagamento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmVrAcrescimo
            // 
            this.cmVrAcrescimo.Location = new System.Drawing.Point(522, 150);
            this.cmVrAcrescimo.MaxLength = 60;
            this.cmVrAcrescimo.Name = "cmVrAcrescimo";
            this.cmVrAcrescimo.Size = new System.Drawing.Size(97, 20);
            this.cmVrAcrescimo.TabIndex = 21;
            this.cmVrAcrescimo.TabStop = false;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new System.Drawing.Point(417, 150);
            this.label34.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(75, 15);
            this.label34.TabIndex = 20;
            this.label34.Text = "Valor Acréscimo";
            // 
            // cmVrCancelado
            // 
            this.cmVrCancelado.Location = new System.Drawing.Point(522, 191);
            this.cmVrCancelado.MaxLength = 15;
            this.cmVrCancelado.Name = "cmVrCancelado";
            this.cmVrCancelado.Size = new System.Drawing.Size(97, 20);
            this.cmVrCancelado.TabIndex = 23;
            this.cmVrCancelado.TabStop = false;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.Location = new System.Drawing.Point(417, 191);
            this.label36.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(75, 15);
            this.label36.TabIndex = 22;
            this.label36.Text = "Valor Cancelado";
            // 
            // cmVrDesconto
            // 
            this.cmVrDesconto.Location = new System.Drawing.Point(522, 109);
            this.cmVrDesconto.MaxLength = 60;
            this.cmVrDesconto.Name = "cmVrDesconto";
            this.cmVrDesconto.Size = new System.Drawing.Size(97, 20);
            this.cmVrDesconto.TabIndex = 19;
            this.cmVrDesconto.TabStop = false;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(417, 27);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(74, 15);
            this.label37.TabIndex = 14;
            this.label37.Text = "Data Pagamento";
            // 
            // cmVrPago
            // 
            this.cmVrPago.Location = new System.Drawing.Point(522, 68);
            this.cmVrPago.MaxLength = 15;
            this.cmVrPago.Name = "cmVrPago";
            this.cmVrPago.Size = new System.Drawing.Size(86, 20);
            this.cmVrPago.TabIndex = 17;
            this.cmVrPago.TabStop = false;
            this.cmVrPago.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(417, 68);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(52, 15);
            this.label38.TabIndex = 16;
            this.label38.Text = "Valor Pago";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label39.Location = new System.Drawing.Point(417, 109);
            this.label39.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(69, 15);
            this.label39.TabIndex = 18;
            this.label39.Text = "Valor Desconto";
            // 
            // cmEmitido
            // 
            this.cmEmitido.Location = new System.Drawing.Point(122, 232);
            this.cmEmitido.MaxLength = 15;
            this.cmEmitido.Name = "cmEmitido";
            this.cmEmitido.Size = new System.Drawing.Size(120, 20);
            this.cmEmitido.TabIndex = 11;
            this.cmEmitido.TabStop = false;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(17, 232);
            this.label26.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(42, 15);
            this.label26.TabIndex = 10;
            this.label26.Text = "Emitido?";
            // 
            // cmVencOriginal
            // 
            this.cmVencOriginal.Location = new System.Drawing.Point(122, 27);
            this.cmVencOriginal.MaxLength = 15;
            this.cmVencOriginal.Name = "cmVencOriginal";
            this.cmVencOriginal.Size = new System.Drawing.Size(120, 20);
            this.cmVencOriginal.TabIndex = 1;
            this.cmVencOriginal.TabStop = false;
            this.cmVencOriginal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmSituacao
            // 
            this.cmSituacao.Location = new System.Drawing.Point(122, 150);
            this.cmSituacao.MaxLength = 60;
            this.cmSituacao.Name = "cmSituacao";
            this.cmSituacao.Size = new System.Drawing.Size(120, 20);
            this.cmSituacao.TabIndex = 7;
            this.cmSituacao.TabStop = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(17, 150);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(42, 15);
            this.label13.TabIndex = 6;
            this.label13.Text = "Situação";
            // 
            // cmLiberacao
            // 
            this.cmLiberacao.Location = new System.Drawing.Point(122, 273);
            this.cmLiberacao.MaxLength = 10;
            this.cmLiberacao.Name = "cmLiberacao";
            this.cmLiberacao.Size = new System.Drawing.Size(120, 20);
            this.cmLiberacao.TabIndex = 13;
            this.cmLiberacao.TabStop = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(17, 273);
            this.label18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(47, 15);
            this.label18.TabIndex = 12;
            this.label18.Text = "Liberação";
            // 
            // cmMotivo
            // 
            this.cmMotivo.Location = new System.Drawing.Point(122, 191);
            this.cmMotivo.MaxLength = 15;
            this.cmMotivo.Name = "cmMotivo";
            this.cmMotivo.Size = new System.Drawing.Size(120, 20);
            this.cmMotivo.TabIndex = 9;
            this.cmMotivo.TabStop = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(17, 191);
            this.label19.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(35, 15);
            this.label19.TabIndex = 8;
            this.label19.Text = "Motivo";
            // 
            // cmNota
            // 
            this.cmNota.Location = new System.Drawing.Point(122, 109);
            this.cmNota.MaxLength = 60;
            this.cmNota.Name = "cmNota";
            this.cmNota.Size = new System.Drawing.Size(120, 20);
            this.cmNota.TabIndex = 5;
            this.cmNota.TabStop = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(17, 27);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(62, 15);
            this.label20.TabIndex = 0;
            this.label20.Text = "Venc Original";
            // 
            // cmVrOriginal
            // 
            this.cmVrOriginal.Location = new System.Drawing.Point(122, 68);
            this.cmVrOriginal.MaxLength = 15;
            this.cmVrOriginal.Name = "cmVrOriginal";
            this.cmVrOriginal.Size = new System.Drawing.Size(120, 20);
            this.cmVrOriginal.TabIndex = 3;
            this.cmVrOriginal.TabStop = false;
            this.cmVrOriginal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(17, 68);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(62, 15);
            this.label23.TabIndex = 2;
            this.label23.Text = "Valor Original";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(17, 109);
            this.label27.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(26, 15);
            this.label27.TabIndex = 4;
            this.label27.Text = "Nota";
            // 
            // cmSair
            // 
            this.cmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmSair.Location = new System.Drawing.Point(380, 476);
            this.cmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(67, 46);
            this.cmSair.TabIndex = 10;
            this.cmSair.Text = "Sair";
            this.cmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmSair.UseVisualStyleBackColor = true;
            this.cmSair.Click += new System.EventHandler(this.cmSair_Click);
            // 
            // cmExcluir
            // 
            this.cmExcluir.Image = global::Visao.Properties.Resources.Excluir;
            this.cmExcluir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmExcluir.Location = new System.Drawing.Point(312, 476);
            this.cmExcluir.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmExcluir.Name = "cmExcluir";
            this.cmExcluir.Size = new System.Drawing.Size(67, 46);
            this.cmExcluir.TabIndex = 9;
            this.cmExcluir.Text = "Excluir";
            this.cmExcluir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmExcluir.UseVisualStyleBackColor = true;
            this.cmExcluir.Click += new System.EventHandler(this.cmExcluir_Click);
            // 
            // cmEditar
            // 
            this.cmEditar.Image = global::Visao.Properties.Resources.Incluir;
            this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmEditar.Location = new System.Drawing.Point(244, 476);
            this.cmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEditar.Name = "cmEditar";
            this.cmEditar.Size = new System.Drawing.Size(67, 46);
            this.cmEditar.TabIndex = 8;
            this.cmEditar.Text = "Editar";
            this.cmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmEditar.UseVisualStyleBackColor = true;
            this.cmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(10, 21);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(26, 15);
            this.label8.TabIndex = 0;
            this.label8.Text = "Filial";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(10, 73);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(38, 15);
            this.label9.TabIndex = 4;
            this.label9.Text = "Parcela";
            // 
            // cmSituaçãoNome
            // 
            this.cmSituaçãoNome.AutoSize = true;
            this.cmSituaçãoNome.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmSituaçãoNome.Location = new System.Drawing.Point(155, 73);
            this.cmSituaçãoNome.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmSituaçãoNome.Name = "cmSituaçãoNome";
            this.cmSituaçãoNome.Size = new System.Drawing.Size(42, 15);
            this.cmSituaçãoNome.TabIndex = 6;
            this.cmSituaçãoNome.Text = "Situação";
            this.cmSituaçãoNome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmFiliais
            // 
            this.cmFiliais.DisplayMember = "None";
            this.cmFiliais.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFiliais.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmFiliais.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmFiliais.FormattingEnabled = true;
            this.cmFiliais.Location = new System.Drawing.Point(89, 18);
            this.cmFiliais.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmFiliais.Name = "cmFiliais";
            this.cmFiliais.Size = new System.Drawing.Size(101, 23);
            this.cmFiliais.TabIndex = 1;
            this.cmFiliais.Leave += new System.EventHandler(this.cmFilial_Leave);
            // 
            // fmCReceber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(706, 530);
            this.Controls.Add(this.cmFiliais);
            this.Controls.Add(this.cmSituaçãoNome);
            this.Controls.Add(this.cmParcela);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tabLancamento);
            this.Controls.Add(this.cmNumero);
            this.Controls.Add(this.cmFuncoes);
            this.Controls.Add(this.cmSair);
            this.Controls.Add(this.cmExcluir);
            this.Controls.Add(this.cmEditar);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "fmCReceber";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Contas a Receber";
            this.Load += new System.EventHandler(this.fmCReceber_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmCReceber_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmCReceber_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabLancamento.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmEditar;
        private System.Windows.Forms.Button cmExcluir;
        private System.Windows.Forms.Button cmSair;
        private System.Windows.Forms.ComboBox cmFuncoes;
        private System.Windows.Forms.TextBox cmNumero;
        private System.Windows.Forms.ToolTip cmTip;
        private System.Windows.Forms.ErrorProvider cmErro;
        private System.Windows.Forms.TabControl tabLancamento;
        private System.Windows.Forms.TabPage cmTab;
        private System.Windows.Forms.TextBox cmClifor;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cmEspecie;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmNatureza;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmPosicao;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmCCusto;
        private System.Windows.Forms.TextBox cmTexto;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.DateTimePicker cmVencimento;
        private System.Windows.Forms.TextBox cmDocumento;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox cmParcela;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox cmValor;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox cmCodigoBarra;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox cmSituacao;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox cmLiberacao;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox cmMotivo;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox cmNota;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox cmVrOriginal;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label cmSituaçãoNome;
        private System.Windows.Forms.Label cmCliforNome;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox cmTic;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox cmNumExterno;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox cmBordero;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox cmMultaAtraso;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox cmComissao;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox cmDiasPermanencia;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox cmTaxaAdminist;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cmVendedores;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmCarteira;
        private System.Windows.Forms.TextBox cmTaxaPermanencia;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox cmCaixa;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox cmDataPagamento;
        private System.Windows.Forms.TextBox cmVrAcrescimo;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox cmVrCancelado;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox cmVrDesconto;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox cmVrPago;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox cmEmitido;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox cmVencOriginal;
        private System.Windows.Forms.ComboBox cmPadrao;
        private System.Windows.Forms.ComboBox cmFiliais;
    }
}
