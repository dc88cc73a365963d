namespace Visao.Cadastro
{
    partial class fmCFOP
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmCFOP));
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
            this.cmAlterado = new System.Windows.Forms.CheckBox();
            this.cmDentro = new System.Windows.Forms.CheckBox();
            this.cmBonificacao = new System.Windows.Forms.CheckBox();
            this.cmSaiMatTerceiros = new System.Windows.Forms.CheckBox();
            this.cmSaiConsignacao = new System.Windows.Forms.CheckBox();
            this.cmSaiInterna = new System.Windows.Forms.CheckBox();
            this.cmSaiTransf = new System.Windows.Forms.CheckBox();
            this.cmSaiCliente = new System.Windows.Forms.CheckBox();
            this.cmSaiFornec = new System.Windows.Forms.CheckBox();
            this.cmEntMatTerceiros = new System.Windows.Forms.CheckBox();
            this.cmEntConsignacao = new System.Windows.Forms.CheckBox();
            this.cmEntInterna = new System.Windows.Forms.CheckBox();
            this.cmEntTransf = new System.Windows.Forms.CheckBox();
            this.cmEntCliente = new System.Windows.Forms.CheckBox();
            this.cmEntFornec = new System.Windows.Forms.CheckBox();
            this.cmTexto = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cmContraPartidaNome = new System.Windows.Forms.Label();
            this.cmContraPartida = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmEntSai = new System.Windows.Forms.ComboBox();
            this.cmDescricao = new System.Windows.Forms.TextBox();
            this.cmNomeExtenso = new System.Windows.Forms.TextBox();
            this.cmNome = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmDestinacao = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmLista = new System.Windows.Forms.ListView();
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
            this.cmEditar.Location = new System.Drawing.Point(387, 359);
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
            this.cmExcluir.Location = new System.Drawing.Point(455, 359);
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
            this.cmSair.Location = new System.Drawing.Point(523, 359);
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
            this.cmFuncoes.Location = new System.Drawing.Point(722, 12);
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
            this.tabControl1.Size = new System.Drawing.Size(965, 312);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.cmAlterado);
            this.cmTab.Controls.Add(this.cmDentro);
            this.cmTab.Controls.Add(this.cmBonificacao);
            this.cmTab.Controls.Add(this.cmSaiMatTerceiros);
            this.cmTab.Controls.Add(this.cmSaiConsignacao);
            this.cmTab.Controls.Add(this.cmSaiInterna);
            this.cmTab.Controls.Add(this.cmSaiTransf);
            this.cmTab.Controls.Add(this.cmSaiCliente);
            this.cmTab.Controls.Add(this.cmSaiFornec);
            this.cmTab.Controls.Add(this.cmEntMatTerceiros);
            this.cmTab.Controls.Add(this.cmEntConsignacao);
            this.cmTab.Controls.Add(this.cmEntInterna);
            this.cmTab.Controls.Add(this.cmEntTransf);
            this.cmTab.Controls.Add(this.cmEntCliente);
            this.cmTab.Controls.Add(this.cmEntFornec);
            this.cmTab.Controls.Add(this.cmTexto);
            this.cmTab.Controls.Add(this.label15);
            this.cmTab.Controls.Add(this.cmContraPartidaNome);
            this.cmTab.Controls.Add(this.cmContraPartida);
            this.cmTab.Controls.Add(this.label7);
            this.cmTab.Controls.Add(this.label5);
            this.cmTab.Controls.Add(this.cmEntSai);
            this.cmTab.Controls.Add(this.cmDescricao);
            this.cmTab.Controls.Add(this.cmNomeExtenso);
            this.cmTab.Controls.Add(this.cmNome);
            this.cmTab.Controls.Add(this.label9);
            this.cmTab.Controls.Add(this.label4);
            this.cmTab.Controls.Add(this.cmDestinacao);
            this.cmTab.Controls.Add(this.label3);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(957, 284);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "CFOP";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // cmAlterado
            // 
            this.cmAlterado.AutoSize = true;
            this.cmAlterado.Location = new System.Drawing.Point(387, 193);
            this.cmAlterado.Name = "cmAlterado";
            this.cmAlterado.Size = new System.Drawing.Size(138, 19);
            this.cmAlterado.TabIndex = 16;
            this.cmAlterado.Text = "O nome pode ser alterado?";
            this.cmAlterado.UseVisualStyleBackColor = true;
            // 
            // cmDentro
            // 
            this.cmDentro.AutoSize = true;
            this.cmDentro.Location = new System.Drawing.Point(387, 168);
            this.cmDentro.Name = "cmDentro";
            this.cmDentro.Size = new System.Drawing.Size(108, 19);
            this.cmDentro.TabIndex = 15;
            this.cmDentro.Text = "É dentro do estado?";
            this.cmDentro.UseVisualStyleBackColor = true;
            // 
            // cmBonificacao
            // 
            this.cmBonificacao.AutoSize = true;
            this.cmBonificacao.Location = new System.Drawing.Point(387, 144);
            this.cmBonificacao.Name = "cmBonificacao";
            this.cmBonificacao.Size = new System.Drawing.Size(86, 19);
            this.cmBonificacao.TabIndex = 14;
            this.cmBonificacao.Text = "É bonificação?";
            this.cmBonificacao.UseVisualStyleBackColor = true;
            // 
            // cmSaiMatTerceiros
            // 
            this.cmSaiMatTerceiros.AutoSize = true;
            this.cmSaiMatTerceiros.Location = new System.Drawing.Point(786, 193);
            this.cmSaiMatTerceiros.Name = "cmSaiMatTerceiros";
            this.cmSaiMatTerceiros.Size = new System.Drawing.Size(152, 19);
            this.cmSaiMatTerceiros.TabIndex = 28;
            this.cmSaiMatTerceiros.Text = "Saída de Material de Terceiros";
            this.cmSaiMatTerceiros.UseVisualStyleBackColor = true;
            // 
            // cmSaiConsignacao
            // 
            this.cmSaiConsignacao.AutoSize = true;
            this.cmSaiConsignacao.Location = new System.Drawing.Point(786, 158);
            this.cmSaiConsignacao.Name = "cmSaiConsignacao";
            this.cmSaiConsignacao.Size = new System.Drawing.Size(127, 19);
            this.cmSaiConsignacao.TabIndex = 27;
            this.cmSaiConsignacao.Text = "Saída em Consignnação";
            this.cmSaiConsignacao.UseVisualStyleBackColor = true;
            // 
            // cmSaiInterna
            // 
            this.cmSaiInterna.AutoSize = true;
            this.cmSaiInterna.Location = new System.Drawing.Point(786, 123);
            this.cmSaiInterna.Name = "cmSaiInterna";
            this.cmSaiInterna.Size = new System.Drawing.Size(79, 19);
            this.cmSaiInterna.TabIndex = 26;
            this.cmSaiInterna.Text = "Saída Interna";
            this.cmSaiInterna.UseVisualStyleBackColor = true;
            // 
            // cmSaiTransf
            // 
            this.cmSaiTransf.AutoSize = true;
            this.cmSaiTransf.Location = new System.Drawing.Point(786, 88);
            this.cmSaiTransf.Name = "cmSaiTransf";
            this.cmSaiTransf.Size = new System.Drawing.Size(124, 19);
            this.cmSaiTransf.TabIndex = 25;
            this.cmSaiTransf.Text = "Saída por Transferência";
            this.cmSaiTransf.UseVisualStyleBackColor = true;
            // 
            // cmSaiCliente
            // 
            this.cmSaiCliente.AutoSize = true;
            this.cmSaiCliente.Location = new System.Drawing.Point(786, 53);
            this.cmSaiCliente.Name = "cmSaiCliente";
            this.cmSaiCliente.Size = new System.Drawing.Size(101, 19);
            this.cmSaiCliente.TabIndex = 24;
            this.cmSaiCliente.Text = "Saída para Cliente";
            this.cmSaiCliente.UseVisualStyleBackColor = true;
            // 
            // cmSaiFornec
            // 
            this.cmSaiFornec.AutoSize = true;
            this.cmSaiFornec.Location = new System.Drawing.Point(786, 18);
            this.cmSaiFornec.Name = "cmSaiFornec";
            this.cmSaiFornec.Size = new System.Drawing.Size(120, 19);
            this.cmSaiFornec.TabIndex = 23;
            this.cmSaiFornec.Text = "Saída para Fornecedor";
            this.cmSaiFornec.UseVisualStyleBackColor = true;
            // 
            // cmEntMatTerceiros
            // 
            this.cmEntMatTerceiros.AutoSize = true;
            this.cmEntMatTerceiros.Location = new System.Drawing.Point(585, 193);
            this.cmEntMatTerceiros.Name = "cmEntMatTerceiros";
            this.cmEntMatTerceiros.Size = new System.Drawing.Size(160, 19);
            this.cmEntMatTerceiros.TabIndex = 22;
            this.cmEntMatTerceiros.Text = "Entrada de Material de Terceiros";
            this.cmEntMatTerceiros.UseVisualStyleBackColor = true;
            // 
            // cmEntConsignacao
            // 
            this.cmEntConsignacao.AutoSize = true;
            this.cmEntConsignacao.Location = new System.Drawing.Point(585, 158);
            this.cmEntConsignacao.Name = "cmEntConsignacao";
            this.cmEntConsignacao.Size = new System.Drawing.Size(135, 19);
            this.cmEntConsignacao.TabIndex = 21;
            this.cmEntConsignacao.Text = "Entrada por Consignnação";
            this.cmEntConsignacao.UseVisualStyleBackColor = true;
            // 
            // cmEntInterna
            // 
            this.cmEntInterna.AutoSize = true;
            this.cmEntInterna.Location = new System.Drawing.Point(585, 123);
            this.cmEntInterna.Name = "cmEntInterna";
            this.cmEntInterna.Size = new System.Drawing.Size(87, 19);
            this.cmEntInterna.TabIndex = 20;
            this.cmEntInterna.Text = "Entrada Interna";
            this.cmEntInterna.UseVisualStyleBackColor = true;
            // 
            // cmEntTransf
            // 
            this.cmEntTransf.AutoSize = true;
            this.cmEntTransf.Location = new System.Drawing.Point(585, 88);
            this.cmEntTransf.Name = "cmEntTransf";
            this.cmEntTransf.Size = new System.Drawing.Size(132, 19);
            this.cmEntTransf.TabIndex = 19;
            this.cmEntTransf.Text = "Entrada por Transferência";
            this.cmEntTransf.UseVisualStyleBackColor = true;
            // 
            // cmEntCliente
            // 
            this.cmEntCliente.AutoSize = true;
            this.cmEntCliente.Location = new System.Drawing.Point(585, 53);
            this.cmEntCliente.Name = "cmEntCliente";
            this.cmEntCliente.Size = new System.Drawing.Size(101, 19);
            this.cmEntCliente.TabIndex = 18;
            this.cmEntCliente.Text = "Entrada de Cliente";
            this.cmEntCliente.UseVisualStyleBackColor = true;
            // 
            // cmEntFornec
            // 
            this.cmEntFornec.AutoSize = true;
            this.cmEntFornec.Location = new System.Drawing.Point(585, 18);
            this.cmEntFornec.Name = "cmEntFornec";
            this.cmEntFornec.Size = new System.Drawing.Size(120, 19);
            this.cmEntFornec.TabIndex = 17;
            this.cmEntFornec.Text = "Entrada de Fornecedor";
            this.cmEntFornec.UseVisualStyleBackColor = true;
            // 
            // cmTexto
            // 
            this.cmTexto.Location = new System.Drawing.Point(87, 115);
            this.cmTexto.MaxLength = 6;
            this.cmTexto.Name = "cmTexto";
            this.cmTexto.Size = new System.Drawing.Size(43, 20);
            this.cmTexto.TabIndex = 8;
            this.cmTexto.Leave += new System.EventHandler(this.cmTexto_Leave);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(9, 115);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(31, 15);
            this.label15.TabIndex = 7;
            this.label15.Text = "Texto";
            // 
            // cmContraPartidaNome
            // 
            this.cmContraPartidaNome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmContraPartidaNome.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmContraPartidaNome.Location = new System.Drawing.Point(143, 16);
            this.cmContraPartidaNome.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.cmContraPartidaNome.Name = "cmContraPartidaNome";
            this.cmContraPartidaNome.Size = new System.Drawing.Size(377, 20);
            this.cmContraPartidaNome.TabIndex = 2;
            // 
            // cmContraPartida
            // 
            this.cmContraPartida.Location = new System.Drawing.Point(87, 16);
            this.cmContraPartida.MaxLength = 6;
            this.cmContraPartida.Name = "cmContraPartida";
            this.cmContraPartida.Size = new System.Drawing.Size(43, 20);
            this.cmContraPartida.TabIndex = 1;
            this.cmContraPartida.Leave += new System.EventHandler(this.cmContraPartida_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 15);
            this.label7.TabIndex = 0;
            this.label7.Text = "Contra Partida";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(9, 148);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 15);
            this.label5.TabIndex = 10;
            this.label5.Text = "Entrada / Saída";
            // 
            // cmEntSai
            // 
            this.cmEntSai.DisplayMember = "None";
            this.cmEntSai.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmEntSai.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmEntSai.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmEntSai.FormattingEnabled = true;
            this.cmEntSai.Location = new System.Drawing.Point(87, 148);
            this.cmEntSai.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEntSai.Name = "cmEntSai";
            this.cmEntSai.Size = new System.Drawing.Size(127, 23);
            this.cmEntSai.TabIndex = 11;
            this.cmEntSai.Leave += new System.EventHandler(this.cmEntSai_Leave);
            // 
            // cmDescricao
            // 
            this.cmDescricao.Location = new System.Drawing.Point(87, 220);
            this.cmDescricao.MaxLength = 250;
            this.cmDescricao.Multiline = true;
            this.cmDescricao.Name = "cmDescricao";
            this.cmDescricao.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.cmDescricao.Size = new System.Drawing.Size(864, 50);
            this.cmDescricao.TabIndex = 30;
            this.cmDescricao.Leave += new System.EventHandler(this.cmDescricao_Leave);
            // 
            // cmNomeExtenso
            // 
            this.cmNomeExtenso.Location = new System.Drawing.Point(87, 82);
            this.cmNomeExtenso.MaxLength = 40;
            this.cmNomeExtenso.Name = "cmNomeExtenso";
            this.cmNomeExtenso.Size = new System.Drawing.Size(433, 20);
            this.cmNomeExtenso.TabIndex = 6;
            this.cmNomeExtenso.Leave += new System.EventHandler(this.cmNomeExtenso_Leave);
            // 
            // cmNome
            // 
            this.cmNome.Location = new System.Drawing.Point(87, 49);
            this.cmNome.MaxLength = 60;
            this.cmNome.Name = "cmNome";
            this.cmNome.Size = new System.Drawing.Size(429, 20);
            this.cmNome.TabIndex = 4;
            this.cmNome.Leave += new System.EventHandler(this.cmNome_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(9, 220);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 15);
            this.label9.TabIndex = 29;
            this.label9.Text = "Descrição";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(9, 184);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 15);
            this.label4.TabIndex = 12;
            this.label4.Text = "Destinação";
            // 
            // cmDestinacao
            // 
            this.cmDestinacao.DisplayMember = "None";
            this.cmDestinacao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmDestinacao.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmDestinacao.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmDestinacao.FormattingEnabled = true;
            this.cmDestinacao.Location = new System.Drawing.Point(87, 184);
            this.cmDestinacao.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmDestinacao.Name = "cmDestinacao";
            this.cmDestinacao.Size = new System.Drawing.Size(127, 23);
            this.cmDestinacao.TabIndex = 13;
            this.cmDestinacao.Leave += new System.EventHandler(this.cmDestinacao_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(9, 82);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 15);
            this.label3.TabIndex = 5;
            this.label3.Text = "Extenso";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(9, 49);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Nome";
            // 
            // cmLista
            // 
            this.cmLista.FullRowSelect = true;
            this.cmLista.GridLines = true;
            this.cmLista.Location = new System.Drawing.Point(10, 411);
            this.cmLista.Name = "cmLista";
            this.cmLista.Click += new System.EventHandler(this.cmLista_Click);
            this.cmLista.Size = new System.Drawing.Size(965, 222);
            this.cmLista.TabIndex = 36;
            this.cmLista.UseCompatibleStateImageBehavior = false;
            this.cmLista.View = System.Windows.Forms.View.Details;
            // 
            // fmCFOP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(979, 645);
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
            this.Name = "fmCFOP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CFOP";
            this.Load += new System.EventHandler(this.fmCFOP_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmCFOP_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmCFOP_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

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
        private System.Windows.Forms.TextBox cmContraPartida;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmEntSai;
        private System.Windows.Forms.TextBox cmDescricao;
        private System.Windows.Forms.TextBox cmNomeExtenso;
        private System.Windows.Forms.TextBox cmNome;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmDestinacao;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label cmContraPartidaNome;
        private System.Windows.Forms.TextBox cmTexto;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ListView cmLista;
        private System.Windows.Forms.CheckBox cmAlterado;
        private System.Windows.Forms.CheckBox cmDentro;
        private System.Windows.Forms.CheckBox cmBonificacao;
        private System.Windows.Forms.CheckBox cmSaiMatTerceiros;
        private System.Windows.Forms.CheckBox cmSaiConsignacao;
        private System.Windows.Forms.CheckBox cmSaiInterna;
        private System.Windows.Forms.CheckBox cmSaiTransf;
        private System.Windows.Forms.CheckBox cmSaiCliente;
        private System.Windows.Forms.CheckBox cmSaiFornec;
        private System.Windows.Forms.CheckBox cmEntMatTerceiros;
        private System.Windows.Forms.CheckBox cmEntConsignacao;
        private System.Windows.Forms.CheckBox cmEntInterna;
        private System.Windows.Forms.CheckBox cmEntTransf;
        private System.Windows.Forms.CheckBox cmEntCliente;
        private System.Windows.Forms.CheckBox cmEntFornec;
    }
}
