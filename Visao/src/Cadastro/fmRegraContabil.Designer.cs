namespace Visao.Cadastro
{
    partial class fmRegraContabil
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmRegraContabil));
            this.label1 = new System.Windows.Forms.Label();
            this.cmEditar = new System.Windows.Forms.Button();
            this.cmExcluir = new System.Windows.Forms.Button();
            this.cmSair = new System.Windows.Forms.Button();
            this.CmFuncoes = new System.Windows.Forms.ComboBox();
            this.CmCodigo = new System.Windows.Forms.TextBox();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.cmTab = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.CmTipoProdutoSup = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.CmTipoProdutoInf = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.CmOperadorSup = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.CmOperadorInf = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.CmContaCaixaSup = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.CmContaCaixaInf = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.CmCFOPSup = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.CmCFOPInf = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.CmTransacaoSup = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.CmTransacaoInf = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.CmEspecieSup = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.CmEspecieInf = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.CmCPGSup = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.CmCPGInf = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.CmCarteiraSup = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.CmCarteiraInf = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.CmAgenteSup = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.CmAgenteInf = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.CmDestinacaoSup = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.CmDestinacaoInf = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.CmNaturezaSup = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.CmNaturezaInf = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.CmTipoNotaSup = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.CmTipoNotaInf = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.CmLocalFatSup = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.CmLocalFatInf = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.CmFilialSup = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.CmFilialInf = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.CmOrdem = new System.Windows.Forms.TextBox();
            this.CmNome = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.CmFatos = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cmLista = new System.Windows.Forms.ListView();
            this.cmMascaras = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.cmTab.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmMascaras)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 16);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Código";
            // 
            // cmEditar
            // 
            this.cmEditar.Image = global::Visao.Properties.Resources.Incluir;
            this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmEditar.Location = new System.Drawing.Point(347, 499);
            this.cmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEditar.Name = "cmEditar";
            this.cmEditar.Size = new System.Drawing.Size(67, 46);
            this.cmEditar.TabIndex = 5;
            this.cmEditar.Text = "Editar";
            this.cmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmEditar.UseVisualStyleBackColor = true;
            this.cmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // cmExcluir
            // 
            this.cmExcluir.Image = global::Visao.Properties.Resources.Excluir;
            this.cmExcluir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmExcluir.Location = new System.Drawing.Point(415, 499);
            this.cmExcluir.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmExcluir.Name = "cmExcluir";
            this.cmExcluir.Size = new System.Drawing.Size(67, 46);
            this.cmExcluir.TabIndex = 6;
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
            this.cmSair.Location = new System.Drawing.Point(483, 499);
            this.cmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(67, 46);
            this.cmSair.TabIndex = 7;
            this.cmSair.Text = "Sair";
            this.cmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmSair.UseVisualStyleBackColor = true;
            this.cmSair.Click += new System.EventHandler(this.cmSair_Click);
            // 
            // CmFuncoes
            // 
            this.CmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmFuncoes.FormattingEnabled = true;
            this.CmFuncoes.Location = new System.Drawing.Point(687, 18);
            this.CmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmFuncoes.Name = "CmFuncoes";
            this.CmFuncoes.Size = new System.Drawing.Size(256, 23);
            this.CmFuncoes.TabIndex = 8;
            this.CmFuncoes.TabStop = false;
            this.CmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // CmCodigo
            // 
            this.CmCodigo.Location = new System.Drawing.Point(62, 16);
            this.CmCodigo.MaxLength = 6;
            this.CmCodigo.Name = "CmCodigo";
            this.CmCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CmCodigo_KeyDown);
            this.CmCodigo.Enter += new System.EventHandler(this.cmCodigo_Enter);
            this.CmCodigo.Size = new System.Drawing.Size(60, 20);
            this.CmCodigo.TabIndex = 1;
            this.cmTip.SetToolTip(this.CmCodigo, "Entre com o código\r\n");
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
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(5, 50);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(942, 212);
            this.tabControl1.TabIndex = 2;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.groupBox1);
            this.cmTab.Controls.Add(this.CmOrdem);
            this.cmTab.Controls.Add(this.CmNome);
            this.cmTab.Controls.Add(this.label15);
            this.cmTab.Controls.Add(this.CmFatos);
            this.cmTab.Controls.Add(this.label3);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(934, 184);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Máscara";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox1.Controls.Add(this.CmTipoProdutoSup);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.CmTipoProdutoInf);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.CmOperadorSup);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.CmOperadorInf);
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.CmContaCaixaSup);
            this.groupBox1.Controls.Add(this.label31);
            this.groupBox1.Controls.Add(this.CmContaCaixaInf);
            this.groupBox1.Controls.Add(this.label32);
            this.groupBox1.Controls.Add(this.CmCFOPSup);
            this.groupBox1.Controls.Add(this.label33);
            this.groupBox1.Controls.Add(this.CmCFOPInf);
            this.groupBox1.Controls.Add(this.label34);
            this.groupBox1.Controls.Add(this.CmTransacaoSup);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.CmTransacaoInf);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.CmEspecieSup);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.CmEspecieInf);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.CmCPGSup);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.CmCPGInf);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.CmCarteiraSup);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.CmCarteiraInf);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.CmAgenteSup);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.CmAgenteInf);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.CmDestinacaoSup);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.CmDestinacaoInf);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.CmNaturezaSup);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.CmNaturezaInf);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.CmTipoNotaSup);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.CmTipoNotaInf);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.CmLocalFatSup);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.CmLocalFatInf);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.CmFilialSup);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.CmFilialInf);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Location = new System.Drawing.Point(222, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(701, 165);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Critérios de Seleção";
            // 
            // CmTipoProdutoSup
            // 
            this.CmTipoProdutoSup.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmTipoProdutoSup.Location = new System.Drawing.Point(646, 97);
            this.CmTipoProdutoSup.MaxLength = 4;
            this.CmTipoProdutoSup.Name = "CmTipoProdutoSup";
            this.CmTipoProdutoSup.Size = new System.Drawing.Size(44, 20);
            this.CmTipoProdutoSup.TabIndex = 55;
            this.CmTipoProdutoSup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(615, 97);
            this.label25.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(12, 15);
            this.label25.TabIndex = 54;
            this.label25.Text = "a";
            // 
            // CmTipoProdutoInf
            // 
            this.CmTipoProdutoInf.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmTipoProdutoInf.Location = new System.Drawing.Point(552, 97);
            this.CmTipoProdutoInf.MaxLength = 4;
            this.CmTipoProdutoInf.Name = "CmTipoProdutoInf";
            this.CmTipoProdutoInf.Size = new System.Drawing.Size(44, 20);
            this.CmTipoProdutoInf.TabIndex = 53;
            this.CmTipoProdutoInf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(489, 97);
            this.label26.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(59, 15);
            this.label26.TabIndex = 52;
            this.label26.Text = "Tipo Produto";
            // 
            // CmOperadorSup
            // 
            this.CmOperadorSup.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmOperadorSup.Location = new System.Drawing.Point(646, 72);
            this.CmOperadorSup.MaxLength = 4;
            this.CmOperadorSup.Name = "CmOperadorSup";
            this.CmOperadorSup.Size = new System.Drawing.Size(44, 20);
            this.CmOperadorSup.TabIndex = 51;
            this.CmOperadorSup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.Location = new System.Drawing.Point(615, 72);
            this.label29.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(12, 15);
            this.label29.TabIndex = 50;
            this.label29.Text = "a";
            // 
            // CmOperadorInf
            // 
            this.CmOperadorInf.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmOperadorInf.Location = new System.Drawing.Point(552, 72);
            this.CmOperadorInf.MaxLength = 4;
            this.CmOperadorInf.Name = "CmOperadorInf";
            this.CmOperadorInf.Size = new System.Drawing.Size(44, 20);
            this.CmOperadorInf.TabIndex = 49;
            this.CmOperadorInf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.Location = new System.Drawing.Point(489, 72);
            this.label30.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(45, 15);
            this.label30.TabIndex = 48;
            this.label30.Text = "Operador";
            // 
            // CmContaCaixaSup
            // 
            this.CmContaCaixaSup.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmContaCaixaSup.Location = new System.Drawing.Point(646, 47);
            this.CmContaCaixaSup.MaxLength = 23;
            this.CmContaCaixaSup.Name = "CmContaCaixaSup";
            this.CmContaCaixaSup.Size = new System.Drawing.Size(44, 20);
            this.CmContaCaixaSup.TabIndex = 47;
            this.CmContaCaixaSup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new System.Drawing.Point(615, 47);
            this.label31.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(12, 15);
            this.label31.TabIndex = 46;
            this.label31.Text = "a";
            // 
            // CmContaCaixaInf
            // 
            this.CmContaCaixaInf.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmContaCaixaInf.Location = new System.Drawing.Point(552, 47);
            this.CmContaCaixaInf.MaxLength = 23;
            this.CmContaCaixaInf.Name = "CmContaCaixaInf";
            this.CmContaCaixaInf.Size = new System.Drawing.Size(44, 20);
            this.CmContaCaixaInf.TabIndex = 45;
            this.CmContaCaixaInf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new System.Drawing.Point(489, 47);
            this.label32.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(59, 15);
            this.label32.TabIndex = 44;
            this.label32.Text = "Conta Caixa";
            // 
            // CmCFOPSup
            // 
            this.CmCFOPSup.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmCFOPSup.Location = new System.Drawing.Point(646, 22);
            this.CmCFOPSup.MaxLength = 6;
            this.CmCFOPSup.Name = "CmCFOPSup";
            this.CmCFOPSup.Size = new System.Drawing.Size(44, 20);
            this.CmCFOPSup.TabIndex = 43;
            this.CmCFOPSup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.Location = new System.Drawing.Point(615, 22);
            this.label33.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(12, 15);
            this.label33.TabIndex = 42;
            this.label33.Text = "a";
            // 
            // CmCFOPInf
            // 
            this.CmCFOPInf.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmCFOPInf.Location = new System.Drawing.Point(552, 22);
            this.CmCFOPInf.MaxLength = 6;
            this.CmCFOPInf.Name = "CmCFOPInf";
            this.CmCFOPInf.Size = new System.Drawing.Size(44, 20);
            this.CmCFOPInf.TabIndex = 41;
            this.CmCFOPInf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new System.Drawing.Point(489, 22);
            this.label34.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(33, 15);
            this.label34.TabIndex = 40;
            this.label34.Text = "CFOP";
            // 
            // CmTransacaoSup
            // 
            this.CmTransacaoSup.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmTransacaoSup.Location = new System.Drawing.Point(413, 122);
            this.CmTransacaoSup.MaxLength = 6;
            this.CmTransacaoSup.Name = "CmTransacaoSup";
            this.CmTransacaoSup.Size = new System.Drawing.Size(44, 20);
            this.CmTransacaoSup.TabIndex = 39;
            this.CmTransacaoSup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(382, 122);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(12, 15);
            this.label14.TabIndex = 38;
            this.label14.Text = "a";
            // 
            // CmTransacaoInf
            // 
            this.CmTransacaoInf.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmTransacaoInf.Location = new System.Drawing.Point(319, 122);
            this.CmTransacaoInf.MaxLength = 6;
            this.CmTransacaoInf.Name = "CmTransacaoInf";
            this.CmTransacaoInf.Size = new System.Drawing.Size(44, 20);
            this.CmTransacaoInf.TabIndex = 37;
            this.CmTransacaoInf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(259, 122);
            this.label16.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(51, 15);
            this.label16.TabIndex = 36;
            this.label16.Text = "Transação";
            // 
            // CmEspecieSup
            // 
            this.CmEspecieSup.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmEspecieSup.Location = new System.Drawing.Point(413, 97);
            this.CmEspecieSup.MaxLength = 8;
            this.CmEspecieSup.Name = "CmEspecieSup";
            this.CmEspecieSup.Size = new System.Drawing.Size(44, 20);
            this.CmEspecieSup.TabIndex = 35;
            this.CmEspecieSup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(382, 97);
            this.label17.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(12, 15);
            this.label17.TabIndex = 34;
            this.label17.Text = "a";
            // 
            // CmEspecieInf
            // 
            this.CmEspecieInf.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmEspecieInf.Location = new System.Drawing.Point(319, 97);
            this.CmEspecieInf.MaxLength = 8;
            this.CmEspecieInf.Name = "CmEspecieInf";
            this.CmEspecieInf.Size = new System.Drawing.Size(44, 20);
            this.CmEspecieInf.TabIndex = 33;
            this.CmEspecieInf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(259, 97);
            this.label18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(40, 15);
            this.label18.TabIndex = 32;
            this.label18.Text = "Espécie";
            // 
            // CmCPGSup
            // 
            this.CmCPGSup.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmCPGSup.Location = new System.Drawing.Point(413, 72);
            this.CmCPGSup.MaxLength = 3;
            this.CmCPGSup.Name = "CmCPGSup";
            this.CmCPGSup.Size = new System.Drawing.Size(44, 20);
            this.CmCPGSup.TabIndex = 31;
            this.CmCPGSup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(382, 72);
            this.label19.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(12, 15);
            this.label19.TabIndex = 30;
            this.label19.Text = "a";
            // 
            // CmCPGInf
            // 
            this.CmCPGInf.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmCPGInf.Location = new System.Drawing.Point(319, 72);
            this.CmCPGInf.MaxLength = 3;
            this.CmCPGInf.Name = "CmCPGInf";
            this.CmCPGInf.Size = new System.Drawing.Size(44, 20);
            this.CmCPGInf.TabIndex = 29;
            this.CmCPGInf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(259, 72);
            this.label20.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(55, 15);
            this.label20.TabIndex = 28;
            this.label20.Text = "Cond Pagto";
            // 
            // CmCarteiraSup
            // 
            this.CmCarteiraSup.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmCarteiraSup.Location = new System.Drawing.Point(413, 47);
            this.CmCarteiraSup.MaxLength = 6;
            this.CmCarteiraSup.Name = "CmCarteiraSup";
            this.CmCarteiraSup.Size = new System.Drawing.Size(44, 20);
            this.CmCarteiraSup.TabIndex = 27;
            this.CmCarteiraSup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(382, 47);
            this.label21.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(12, 15);
            this.label21.TabIndex = 26;
            this.label21.Text = "a";
            // 
            // CmCarteiraInf
            // 
            this.CmCarteiraInf.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmCarteiraInf.Location = new System.Drawing.Point(319, 47);
            this.CmCarteiraInf.MaxLength = 6;
            this.CmCarteiraInf.Name = "CmCarteiraInf";
            this.CmCarteiraInf.Size = new System.Drawing.Size(44, 20);
            this.CmCarteiraInf.TabIndex = 25;
            this.CmCarteiraInf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(259, 47);
            this.label22.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(39, 15);
            this.label22.TabIndex = 24;
            this.label22.Text = "Carteira";
            // 
            // CmAgenteSup
            // 
            this.CmAgenteSup.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmAgenteSup.Location = new System.Drawing.Point(413, 22);
            this.CmAgenteSup.MaxLength = 6;
            this.CmAgenteSup.Name = "CmAgenteSup";
            this.CmAgenteSup.Size = new System.Drawing.Size(44, 20);
            this.CmAgenteSup.TabIndex = 23;
            this.CmAgenteSup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(382, 22);
            this.label23.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(12, 15);
            this.label23.TabIndex = 22;
            this.label23.Text = "a";
            // 
            // CmAgenteInf
            // 
            this.CmAgenteInf.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmAgenteInf.Location = new System.Drawing.Point(319, 22);
            this.CmAgenteInf.MaxLength = 6;
            this.CmAgenteInf.Name = "CmAgenteInf";
            this.CmAgenteInf.Size = new System.Drawing.Size(44, 20);
            this.CmAgenteInf.TabIndex = 21;
            this.CmAgenteInf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(259, 22);
            this.label24.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(35, 15);
            this.label24.TabIndex = 20;
            this.label24.Text = "Agente";
            // 
            // CmDestinacaoSup
            // 
            this.CmDestinacaoSup.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmDestinacaoSup.Location = new System.Drawing.Point(177, 122);
            this.CmDestinacaoSup.MaxLength = 1;
            this.CmDestinacaoSup.Name = "CmDestinacaoSup";
            this.CmDestinacaoSup.Size = new System.Drawing.Size(44, 20);
            this.CmDestinacaoSup.TabIndex = 19;
            this.CmDestinacaoSup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(146, 122);
            this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(12, 15);
            this.label12.TabIndex = 18;
            this.label12.Text = "a";
            // 
            // CmDestinacaoInf
            // 
            this.CmDestinacaoInf.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmDestinacaoInf.Location = new System.Drawing.Point(83, 122);
            this.CmDestinacaoInf.MaxLength = 1;
            this.CmDestinacaoInf.Name = "CmDestinacaoInf";
            this.CmDestinacaoInf.Size = new System.Drawing.Size(44, 20);
            this.CmDestinacaoInf.TabIndex = 17;
            this.CmDestinacaoInf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(7, 122);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(52, 15);
            this.label13.TabIndex = 16;
            this.label13.Text = "Destinação";
            // 
            // CmNaturezaSup
            // 
            this.CmNaturezaSup.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmNaturezaSup.Location = new System.Drawing.Point(177, 97);
            this.CmNaturezaSup.MaxLength = 4;
            this.CmNaturezaSup.Name = "CmNaturezaSup";
            this.CmNaturezaSup.Size = new System.Drawing.Size(44, 20);
            this.CmNaturezaSup.TabIndex = 15;
            this.CmNaturezaSup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(146, 97);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(12, 15);
            this.label10.TabIndex = 14;
            this.label10.Text = "a";
            // 
            // CmNaturezaInf
            // 
            this.CmNaturezaInf.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmNaturezaInf.Location = new System.Drawing.Point(83, 97);
            this.CmNaturezaInf.MaxLength = 4;
            this.CmNaturezaInf.Name = "CmNaturezaInf";
            this.CmNaturezaInf.Size = new System.Drawing.Size(44, 20);
            this.CmNaturezaInf.TabIndex = 13;
            this.CmNaturezaInf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(7, 97);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(44, 15);
            this.label11.TabIndex = 12;
            this.label11.Text = "Natureza";
            // 
            // CmTipoNotaSup
            // 
            this.CmTipoNotaSup.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmTipoNotaSup.Location = new System.Drawing.Point(177, 72);
            this.CmTipoNotaSup.MaxLength = 1;
            this.CmTipoNotaSup.Name = "CmTipoNotaSup";
            this.CmTipoNotaSup.Size = new System.Drawing.Size(44, 20);
            this.CmTipoNotaSup.TabIndex = 11;
            this.CmTipoNotaSup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(146, 72);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(12, 15);
            this.label8.TabIndex = 10;
            this.label8.Text = "a";
            // 
            // CmTipoNotaInf
            // 
            this.CmTipoNotaInf.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmTipoNotaInf.Location = new System.Drawing.Point(83, 72);
            this.CmTipoNotaInf.MaxLength = 1;
            this.CmTipoNotaInf.Name = "CmTipoNotaInf";
            this.CmTipoNotaInf.Size = new System.Drawing.Size(44, 20);
            this.CmTipoNotaInf.TabIndex = 9;
            this.CmTipoNotaInf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(7, 72);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(76, 15);
            this.label9.TabIndex = 8;
            this.label9.Text = "Tipo Nota (NSR)";
            // 
            // CmLocalFatSup
            // 
            this.CmLocalFatSup.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmLocalFatSup.Location = new System.Drawing.Point(177, 47);
            this.CmLocalFatSup.MaxLength = 6;
            this.CmLocalFatSup.Name = "CmLocalFatSup";
            this.CmLocalFatSup.Size = new System.Drawing.Size(44, 20);
            this.CmLocalFatSup.TabIndex = 7;
            this.CmLocalFatSup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(146, 47);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(12, 15);
            this.label4.TabIndex = 6;
            this.label4.Text = "a";
            // 
            // CmLocalFatInf
            // 
            this.CmLocalFatInf.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmLocalFatInf.Location = new System.Drawing.Point(83, 47);
            this.CmLocalFatInf.MaxLength = 6;
            this.CmLocalFatInf.Name = "CmLocalFatInf";
            this.CmLocalFatInf.Size = new System.Drawing.Size(44, 20);
            this.CmLocalFatInf.TabIndex = 5;
            this.CmLocalFatInf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(7, 47);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(45, 15);
            this.label7.TabIndex = 4;
            this.label7.Text = "Local Fat";
            // 
            // CmFilialSup
            // 
            this.CmFilialSup.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmFilialSup.Location = new System.Drawing.Point(177, 22);
            this.CmFilialSup.MaxLength = 6;
            this.CmFilialSup.Name = "CmFilialSup";
            this.CmFilialSup.Size = new System.Drawing.Size(44, 20);
            this.CmFilialSup.TabIndex = 3;
            this.CmFilialSup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(146, 22);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(12, 15);
            this.label6.TabIndex = 2;
            this.label6.Text = "a";
            // 
            // CmFilialInf
            // 
            this.CmFilialInf.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmFilialInf.Location = new System.Drawing.Point(83, 22);
            this.CmFilialInf.MaxLength = 6;
            this.CmFilialInf.Name = "CmFilialInf";
            this.CmFilialInf.Size = new System.Drawing.Size(44, 20);
            this.CmFilialInf.TabIndex = 1;
            this.CmFilialInf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(7, 22);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 15);
            this.label5.TabIndex = 0;
            this.label5.Text = "Filial";
            // 
            // CmOrdem
            // 
            this.CmOrdem.Location = new System.Drawing.Point(48, 131);
            this.CmOrdem.MaxLength = 6;
            this.CmOrdem.Name = "CmOrdem";
            this.CmOrdem.Size = new System.Drawing.Size(60, 20);
            this.CmOrdem.TabIndex = 5;
            this.CmOrdem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.CmOrdem.Leave += new System.EventHandler(this.CmOrdem_Leave);
            // 
            // CmNome
            // 
            this.CmNome.Location = new System.Drawing.Point(48, 18);
            this.CmNome.MaxLength = 45;
            this.CmNome.Name = "CmNome";
            this.CmNome.Size = new System.Drawing.Size(168, 20);
            this.CmNome.TabIndex = 1;
            this.CmNome.Leave += new System.EventHandler(this.CmNome_Leave);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(11, 73);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(25, 15);
            this.label15.TabIndex = 2;
            this.label15.Text = "Fato";
            // 
            // CmFatos
            // 
            this.CmFatos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmFatos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmFatos.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmFatos.FormattingEnabled = true;
            this.CmFatos.Location = new System.Drawing.Point(48, 73);
            this.CmFatos.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmFatos.Name = "CmFatos";
            this.CmFatos.Size = new System.Drawing.Size(168, 23);
            this.CmFatos.TabIndex = 3;
            this.CmFatos.Leave += new System.EventHandler(this.CmFatos_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(11, 131);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "Ordem";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(11, 18);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Nome";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.cmLista);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(934, 184);
            this.tabPage1.TabIndex = 1;
            this.tabPage1.Text = "Regras";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // cmLista
            // 
            this.cmLista.FullRowSelect = true;
            this.cmLista.GridLines = true;
            this.cmLista.Location = new System.Drawing.Point(3, 6);
            this.cmLista.Name = "cmLista";
            this.cmLista.Size = new System.Drawing.Size(920, 172);
            this.cmLista.TabIndex = 37;
            this.cmLista.UseCompatibleStateImageBehavior = false;
            this.cmLista.View = System.Windows.Forms.View.Details;
            // 
            // cmMascaras
            // 
            this.cmMascaras.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cmMascaras.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.cmMascaras.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmMascaras.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.cmMascaras.BackgroundColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.cmMascaras.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cmMascaras.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.cmMascaras.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.cmMascaras.Location = new System.Drawing.Point(5, 268);
            this.cmMascaras.Name = "cmMascaras";
            this.cmMascaras.RowHeadersVisible = false;
            this.cmMascaras.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.cmMascaras.Size = new System.Drawing.Size(938, 221);
            this.cmMascaras.StandardTab = true;
            this.cmMascaras.TabIndex = 3;
            this.cmMascaras.TabStop = false;
            this.cmMascaras.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.cmMascaras_CellValueChanged);
            this.cmMascaras.Leave += new System.EventHandler(this.cmMascaras_Leave);
            // 
            // fmRegraContabil
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(951, 550);
            this.Controls.Add(this.cmMascaras);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.CmCodigo);
            this.Controls.Add(this.CmFuncoes);
            this.Controls.Add(this.cmSair);
            this.Controls.Add(this.cmExcluir);
            this.Controls.Add(this.cmEditar);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "fmRegraContabil";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Regras Contábeis                                                    [fmRegraContabil]";
            this.Load += new System.EventHandler(this.fmRegraContabil_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmRegraContabil_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmRegraContabil_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmMascaras)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmEditar;
        private System.Windows.Forms.Button cmExcluir;
        private System.Windows.Forms.Button cmSair;
        private System.Windows.Forms.ComboBox CmFuncoes;
        private System.Windows.Forms.TextBox CmCodigo;
        private System.Windows.Forms.ToolTip cmTip;
        private System.Windows.Forms.ErrorProvider cmErro;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage cmTab;
        private System.Windows.Forms.TextBox CmOrdem;
        private System.Windows.Forms.TextBox CmNome;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox CmFatos;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView cmMascaras;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox CmFilialSup;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox CmFilialInf;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ListView cmLista;
        private System.Windows.Forms.TextBox CmOperadorSup;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox CmOperadorInf;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox CmContaCaixaSup;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox CmContaCaixaInf;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox CmCFOPSup;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox CmCFOPInf;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox CmTransacaoSup;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox CmTransacaoInf;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox CmEspecieSup;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox CmEspecieInf;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox CmCPGSup;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox CmCPGInf;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox CmCarteiraSup;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox CmCarteiraInf;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox CmAgenteSup;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox CmAgenteInf;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox CmDestinacaoSup;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox CmDestinacaoInf;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox CmNaturezaSup;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox CmNaturezaInf;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox CmTipoNotaSup;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox CmTipoNotaInf;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox CmLocalFatSup;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox CmLocalFatInf;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox CmTipoProdutoSup;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox CmTipoProdutoInf;
        private System.Windows.Forms.Label label26;
    }
}
