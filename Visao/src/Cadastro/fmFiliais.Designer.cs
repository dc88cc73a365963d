using System;
using Modelo.Cadastro;
using Persistencia.Cadastro;


namespace Visao.Cadastro
{
    partial class fmFiliais
    {
        FilialDAL dal = new FilialDAL();
        Permissao permissao = new Permissao();
        System.Data.DataSet ds = new System.Data.DataSet();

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmFiliais));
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
            this.cmRegiaoFiscal = new System.Windows.Forms.ComboBox();
            this.cmTerritorio = new System.Windows.Forms.ComboBox();
            this.cmEstado = new System.Windows.Forms.ComboBox();
            this.cmDataConstituicao = new System.Windows.Forms.DateTimePicker();
            this.cmPlanoOficial = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.cmCPFResponsavel = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.cmNIRE = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.cmContato = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.cmComplemento = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.cmNumero = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.cmEMail = new System.Windows.Forms.TextBox();
            this.cmCEP = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cmFax = new System.Windows.Forms.TextBox();
            this.cmNomeResponsavel = new System.Windows.Forms.TextBox();
            this.cmTelefone = new System.Windows.Forms.TextBox();
            this.cmCNAE = new System.Windows.Forms.TextBox();
            this.cmCodigoMunicipio = new System.Windows.Forms.TextBox();
            this.cmCidade = new System.Windows.Forms.TextBox();
            this.cmBairro = new System.Windows.Forms.TextBox();
            this.cmEndereco = new System.Windows.Forms.TextBox();
            this.cmInscMunicipal = new System.Windows.Forms.TextBox();
            this.cmInscEst = new System.Windows.Forms.TextBox();
            this.cmNome = new System.Windows.Forms.TextBox();
            this.cmRazaoFiscal = new System.Windows.Forms.TextBox();
            this.cmCNPJ = new System.Windows.Forms.TextBox();
            this.cmCodigoResponsavel = new System.Windows.Forms.TextBox();
            this.cmPercRepasseSimples = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.cmStatus = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmRegimeTributario = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmTabela = new System.Windows.Forms.DataGridView();
            this.CmContribuinteIPI = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.CmContribuinteST = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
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
            this.cmEditar.Location = new System.Drawing.Point(301, 424);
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
            this.cmExcluir.Location = new System.Drawing.Point(369, 424);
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
            this.cmSair.Location = new System.Drawing.Point(437, 424);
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
            this.cmFuncoes.Location = new System.Drawing.Point(604, 12);
            this.cmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new System.Drawing.Size(215, 23);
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
            this.tabControl1.Size = new System.Drawing.Size(815, 377);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.CmContribuinteST);
            this.cmTab.Controls.Add(this.label32);
            this.cmTab.Controls.Add(this.CmContribuinteIPI);
            this.cmTab.Controls.Add(this.label15);
            this.cmTab.Controls.Add(this.cmRegiaoFiscal);
            this.cmTab.Controls.Add(this.cmTerritorio);
            this.cmTab.Controls.Add(this.cmEstado);
            this.cmTab.Controls.Add(this.cmDataConstituicao);
            this.cmTab.Controls.Add(this.cmPlanoOficial);
            this.cmTab.Controls.Add(this.label31);
            this.cmTab.Controls.Add(this.cmCPFResponsavel);
            this.cmTab.Controls.Add(this.label30);
            this.cmTab.Controls.Add(this.cmNIRE);
            this.cmTab.Controls.Add(this.label29);
            this.cmTab.Controls.Add(this.cmContato);
            this.cmTab.Controls.Add(this.label28);
            this.cmTab.Controls.Add(this.cmComplemento);
            this.cmTab.Controls.Add(this.label27);
            this.cmTab.Controls.Add(this.cmNumero);
            this.cmTab.Controls.Add(this.label26);
            this.cmTab.Controls.Add(this.label25);
            this.cmTab.Controls.Add(this.cmEMail);
            this.cmTab.Controls.Add(this.cmCEP);
            this.cmTab.Controls.Add(this.label13);
            this.cmTab.Controls.Add(this.label12);
            this.cmTab.Controls.Add(this.cmFax);
            this.cmTab.Controls.Add(this.cmNomeResponsavel);
            this.cmTab.Controls.Add(this.cmTelefone);
            this.cmTab.Controls.Add(this.cmCNAE);
            this.cmTab.Controls.Add(this.cmCodigoMunicipio);
            this.cmTab.Controls.Add(this.cmCidade);
            this.cmTab.Controls.Add(this.cmBairro);
            this.cmTab.Controls.Add(this.cmEndereco);
            this.cmTab.Controls.Add(this.cmInscMunicipal);
            this.cmTab.Controls.Add(this.cmInscEst);
            this.cmTab.Controls.Add(this.cmNome);
            this.cmTab.Controls.Add(this.cmRazaoFiscal);
            this.cmTab.Controls.Add(this.cmCNPJ);
            this.cmTab.Controls.Add(this.cmCodigoResponsavel);
            this.cmTab.Controls.Add(this.cmPercRepasseSimples);
            this.cmTab.Controls.Add(this.label24);
            this.cmTab.Controls.Add(this.label23);
            this.cmTab.Controls.Add(this.label22);
            this.cmTab.Controls.Add(this.label21);
            this.cmTab.Controls.Add(this.label20);
            this.cmTab.Controls.Add(this.label19);
            this.cmTab.Controls.Add(this.label18);
            this.cmTab.Controls.Add(this.label17);
            this.cmTab.Controls.Add(this.label16);
            this.cmTab.Controls.Add(this.label14);
            this.cmTab.Controls.Add(this.cmStatus);
            this.cmTab.Controls.Add(this.label11);
            this.cmTab.Controls.Add(this.label10);
            this.cmTab.Controls.Add(this.label9);
            this.cmTab.Controls.Add(this.label8);
            this.cmTab.Controls.Add(this.label7);
            this.cmTab.Controls.Add(this.label6);
            this.cmTab.Controls.Add(this.label5);
            this.cmTab.Controls.Add(this.label4);
            this.cmTab.Controls.Add(this.cmRegimeTributario);
            this.cmTab.Controls.Add(this.label3);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(807, 349);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Filial";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // cmRegiaoFiscal
            // 
            this.cmRegiaoFiscal.DisplayMember = "None";
            this.cmRegiaoFiscal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmRegiaoFiscal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmRegiaoFiscal.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmRegiaoFiscal.FormattingEnabled = true;
            this.cmRegiaoFiscal.Location = new System.Drawing.Point(91, 154);
            this.cmRegiaoFiscal.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmRegiaoFiscal.Name = "cmRegiaoFiscal";
            this.cmRegiaoFiscal.Size = new System.Drawing.Size(127, 23);
            this.cmRegiaoFiscal.TabIndex = 13;
            this.cmRegiaoFiscal.Leave += new System.EventHandler(this.cmRegiaoFiscal_Leave);
            // 
            // cmTerritorio
            // 
            this.cmTerritorio.DisplayMember = "None";
            this.cmTerritorio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmTerritorio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmTerritorio.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmTerritorio.FormattingEnabled = true;
            this.cmTerritorio.Location = new System.Drawing.Point(91, 126);
            this.cmTerritorio.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmTerritorio.Name = "cmTerritorio";
            this.cmTerritorio.Size = new System.Drawing.Size(127, 23);
            this.cmTerritorio.TabIndex = 11;
            this.cmTerritorio.Leave += new System.EventHandler(this.cmTerritorio_Leave);
            // 
            // cmEstado
            // 
            this.cmEstado.DisplayMember = "None";
            this.cmEstado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmEstado.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmEstado.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmEstado.FormattingEnabled = true;
            this.cmEstado.Location = new System.Drawing.Point(91, 263);
            this.cmEstado.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEstado.Name = "cmEstado";
            this.cmEstado.Size = new System.Drawing.Size(47, 23);
            this.cmEstado.TabIndex = 25;
            this.cmEstado.Leave += new System.EventHandler(this.cmEstado_Leave);
            // 
            // cmDataConstituicao
            // 
            this.cmDataConstituicao.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.cmDataConstituicao.Location = new System.Drawing.Point(691, 155);
            this.cmDataConstituicao.Name = "cmDataConstituicao";
            this.cmDataConstituicao.Size = new System.Drawing.Size(102, 20);
            this.cmDataConstituicao.TabIndex = 51;
            this.cmDataConstituicao.Leave += new System.EventHandler(this.cmDataConstituicao_Leave);
            // 
            // cmPlanoOficial
            // 
            this.cmPlanoOficial.Location = new System.Drawing.Point(691, 290);
            this.cmPlanoOficial.MaxLength = 6;
            this.cmPlanoOficial.Name = "cmPlanoOficial";
            this.cmPlanoOficial.Size = new System.Drawing.Size(102, 20);
            this.cmPlanoOficial.TabIndex = 59;
            this.cmPlanoOficial.Leave += new System.EventHandler(this.cmPlanoOficial_Leave);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(575, 290);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(30, 15);
            this.label31.TabIndex = 58;
            this.label31.Text = "Plano";
            // 
            // cmCPFResponsavel
            // 
            this.cmCPFResponsavel.Location = new System.Drawing.Point(691, 263);
            this.cmCPFResponsavel.MaxLength = 11;
            this.cmCPFResponsavel.Name = "cmCPFResponsavel";
            this.cmCPFResponsavel.Size = new System.Drawing.Size(102, 20);
            this.cmCPFResponsavel.TabIndex = 57;
            this.cmCPFResponsavel.Leave += new System.EventHandler(this.cmCPFResponsavel_Leave);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(575, 263);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(84, 15);
            this.label30.TabIndex = 56;
            this.label30.Text = "CPF Responsável";
            // 
            // cmNIRE
            // 
            this.cmNIRE.Location = new System.Drawing.Point(371, 155);
            this.cmNIRE.MaxLength = 11;
            this.cmNIRE.Name = "cmNIRE";
            this.cmNIRE.Size = new System.Drawing.Size(124, 20);
            this.cmNIRE.TabIndex = 41;
            this.cmNIRE.Leave += new System.EventHandler(this.cmNIRE_Leave);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(292, 155);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(29, 15);
            this.label29.TabIndex = 40;
            this.label29.Text = "NIRE";
            // 
            // cmContato
            // 
            this.cmContato.Location = new System.Drawing.Point(91, 290);
            this.cmContato.MaxLength = 24;
            this.cmContato.Name = "cmContato";
            this.cmContato.Size = new System.Drawing.Size(126, 20);
            this.cmContato.TabIndex = 31;
            this.cmContato.Leave += new System.EventHandler(this.cmContato_Leave);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(14, 290);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(38, 15);
            this.label28.TabIndex = 30;
            this.label28.Text = "Contato";
            // 
            // cmComplemento
            // 
            this.cmComplemento.Location = new System.Drawing.Point(371, 209);
            this.cmComplemento.MaxLength = 22;
            this.cmComplemento.Name = "cmComplemento";
            this.cmComplemento.Size = new System.Drawing.Size(124, 20);
            this.cmComplemento.TabIndex = 19;
            this.cmComplemento.Leave += new System.EventHandler(this.cmComplemento_Leave);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(290, 209);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(64, 15);
            this.label27.TabIndex = 18;
            this.label27.Text = "Complemento";
            // 
            // cmNumero
            // 
            this.cmNumero.Location = new System.Drawing.Point(91, 209);
            this.cmNumero.MaxLength = 5;
            this.cmNumero.Name = "cmNumero";
            this.cmNumero.Size = new System.Drawing.Size(47, 20);
            this.cmNumero.TabIndex = 17;
            this.cmNumero.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmNumero.Leave += new System.EventHandler(this.cmNumero_Leave);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(14, 209);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(40, 15);
            this.label26.TabIndex = 16;
            this.label26.Text = "Número";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(14, 155);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(64, 15);
            this.label25.TabIndex = 12;
            this.label25.Text = "Região Fiscal";
            // 
            // cmEMail
            // 
            this.cmEMail.Location = new System.Drawing.Point(342, 290);
            this.cmEMail.MaxLength = 30;
            this.cmEMail.Name = "cmEMail";
            this.cmEMail.Size = new System.Drawing.Size(153, 20);
            this.cmEMail.TabIndex = 33;
            this.cmEMail.Leave += new System.EventHandler(this.cmEMail_Leave);
            // 
            // cmCEP
            // 
            this.cmCEP.Location = new System.Drawing.Point(167, 263);
            this.cmCEP.MaxLength = 10;
            this.cmCEP.Name = "cmCEP";
            this.cmCEP.Size = new System.Drawing.Size(49, 20);
            this.cmCEP.TabIndex = 27;
            this.cmCEP.Leave += new System.EventHandler(this.cmCEP_Leave);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(139, 263);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(26, 15);
            this.label13.TabIndex = 26;
            this.label13.Text = "CEP";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(14, 263);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 15);
            this.label12.TabIndex = 24;
            this.label12.Text = "Estado";
            // 
            // cmFax
            // 
            this.cmFax.Location = new System.Drawing.Point(691, 101);
            this.cmFax.MaxLength = 14;
            this.cmFax.Name = "cmFax";
            this.cmFax.Size = new System.Drawing.Size(102, 20);
            this.cmFax.TabIndex = 47;
            this.cmFax.Leave += new System.EventHandler(this.cmFax_Leave);
            // 
            // cmNomeResponsavel
            // 
            this.cmNomeResponsavel.Location = new System.Drawing.Point(691, 209);
            this.cmNomeResponsavel.MaxLength = 40;
            this.cmNomeResponsavel.Name = "cmNomeResponsavel";
            this.cmNomeResponsavel.Size = new System.Drawing.Size(102, 20);
            this.cmNomeResponsavel.TabIndex = 53;
            this.cmNomeResponsavel.Leave += new System.EventHandler(this.cmNomeResponsavel_Leave);
            // 
            // cmTelefone
            // 
            this.cmTelefone.Location = new System.Drawing.Point(691, 74);
            this.cmTelefone.MaxLength = 14;
            this.cmTelefone.Name = "cmTelefone";
            this.cmTelefone.Size = new System.Drawing.Size(102, 20);
            this.cmTelefone.TabIndex = 45;
            this.cmTelefone.Leave += new System.EventHandler(this.cmTelefone_Leave);
            // 
            // cmCNAE
            // 
            this.cmCNAE.Location = new System.Drawing.Point(691, 47);
            this.cmCNAE.MaxLength = 9;
            this.cmCNAE.Name = "cmCNAE";
            this.cmCNAE.Size = new System.Drawing.Size(102, 20);
            this.cmCNAE.TabIndex = 43;
            this.cmCNAE.Leave += new System.EventHandler(this.cmCNAE_Leave);
            // 
            // cmCodigoMunicipio
            // 
            this.cmCodigoMunicipio.Location = new System.Drawing.Point(423, 263);
            this.cmCodigoMunicipio.MaxLength = 7;
            this.cmCodigoMunicipio.Name = "cmCodigoMunicipio";
            this.cmCodigoMunicipio.Size = new System.Drawing.Size(72, 20);
            this.cmCodigoMunicipio.TabIndex = 29;
            this.cmCodigoMunicipio.Leave += new System.EventHandler(this.cmCodigoMunicipio_Leave);
            // 
            // cmCidade
            // 
            this.cmCidade.Location = new System.Drawing.Point(368, 236);
            this.cmCidade.MaxLength = 20;
            this.cmCidade.Name = "cmCidade";
            this.cmCidade.Size = new System.Drawing.Size(127, 20);
            this.cmCidade.TabIndex = 23;
            this.cmCidade.Leave += new System.EventHandler(this.cmCidade_Leave);
            // 
            // cmBairro
            // 
            this.cmBairro.Location = new System.Drawing.Point(91, 236);
            this.cmBairro.MaxLength = 15;
            this.cmBairro.Name = "cmBairro";
            this.cmBairro.Size = new System.Drawing.Size(127, 20);
            this.cmBairro.TabIndex = 21;
            this.cmBairro.Leave += new System.EventHandler(this.cmBairro_Leave);
            // 
            // cmEndereco
            // 
            this.cmEndereco.Location = new System.Drawing.Point(91, 182);
            this.cmEndereco.MaxLength = 33;
            this.cmEndereco.Name = "cmEndereco";
            this.cmEndereco.Size = new System.Drawing.Size(404, 20);
            this.cmEndereco.TabIndex = 15;
            this.cmEndereco.Leave += new System.EventHandler(this.cmEndereco_Leave);
            // 
            // cmInscMunicipal
            // 
            this.cmInscMunicipal.Location = new System.Drawing.Point(368, 128);
            this.cmInscMunicipal.MaxLength = 14;
            this.cmInscMunicipal.Name = "cmInscMunicipal";
            this.cmInscMunicipal.Size = new System.Drawing.Size(127, 20);
            this.cmInscMunicipal.TabIndex = 39;
            this.cmInscMunicipal.Leave += new System.EventHandler(this.cmInscMunicipal_Leave);
            // 
            // cmInscEst
            // 
            this.cmInscEst.Location = new System.Drawing.Point(91, 101);
            this.cmInscEst.MaxLength = 14;
            this.cmInscEst.Name = "cmInscEst";
            this.cmInscEst.Size = new System.Drawing.Size(127, 20);
            this.cmInscEst.TabIndex = 9;
            this.cmInscEst.Leave += new System.EventHandler(this.cmInscEst_Leave);
            // 
            // cmNome
            // 
            this.cmNome.Location = new System.Drawing.Point(91, 47);
            this.cmNome.MaxLength = 15;
            this.cmNome.Name = "cmNome";
            this.cmNome.Size = new System.Drawing.Size(127, 20);
            this.cmNome.TabIndex = 5;
            this.cmNome.Leave += new System.EventHandler(this.cmNome_Leave);
            // 
            // cmRazaoFiscal
            // 
            this.cmRazaoFiscal.Location = new System.Drawing.Point(91, 20);
            this.cmRazaoFiscal.MaxLength = 80;
            this.cmRazaoFiscal.Name = "cmRazaoFiscal";
            this.cmRazaoFiscal.Size = new System.Drawing.Size(408, 20);
            this.cmRazaoFiscal.TabIndex = 3;
            this.cmRazaoFiscal.Leave += new System.EventHandler(this.cmRazaoFiscal_Leave);
            // 
            // cmCNPJ
            // 
            this.cmCNPJ.Location = new System.Drawing.Point(91, 74);
            this.cmCNPJ.MaxLength = 14;
            this.cmCNPJ.Name = "cmCNPJ";
            this.cmCNPJ.Size = new System.Drawing.Size(127, 20);
            this.cmCNPJ.TabIndex = 7;
            this.cmCNPJ.Leave += new System.EventHandler(this.cmCNPJ_Leave);
            // 
            // cmCodigoResponsavel
            // 
            this.cmCodigoResponsavel.Location = new System.Drawing.Point(691, 236);
            this.cmCodigoResponsavel.MaxLength = 40;
            this.cmCodigoResponsavel.Name = "cmCodigoResponsavel";
            this.cmCodigoResponsavel.Size = new System.Drawing.Size(102, 20);
            this.cmCodigoResponsavel.TabIndex = 55;
            this.cmCodigoResponsavel.Leave += new System.EventHandler(this.cmCodigoResponsavel_Leave);
            // 
            // cmPercRepasseSimples
            // 
            this.cmPercRepasseSimples.Location = new System.Drawing.Point(691, 128);
            this.cmPercRepasseSimples.MaxLength = 16;
            this.cmPercRepasseSimples.Name = "cmPercRepasseSimples";
            this.cmPercRepasseSimples.Size = new System.Drawing.Size(102, 20);
            this.cmPercRepasseSimples.TabIndex = 49;
            this.cmPercRepasseSimples.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmPercRepasseSimples.Leave += new System.EventHandler(this.cmPercRepasseSimples_Leave);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(575, 47);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(33, 15);
            this.label24.TabIndex = 42;
            this.label24.Text = "CNAE";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(290, 290);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(29, 15);
            this.label23.TabIndex = 32;
            this.label23.Text = "eMail";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(575, 236);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(82, 15);
            this.label22.TabIndex = 54;
            this.label22.Text = "Cód Responsável";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(575, 155);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(78, 15);
            this.label21.TabIndex = 50;
            this.label21.Text = "Data Constituição";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(575, 128);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(91, 15);
            this.label20.TabIndex = 48;
            this.label20.Text = "% Repasse Simples";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(575, 101);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(24, 15);
            this.label19.TabIndex = 46;
            this.label19.Text = "Fax";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(575, 209);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(90, 15);
            this.label18.TabIndex = 52;
            this.label18.Text = "Nome Responsável";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(575, 74);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(42, 15);
            this.label17.TabIndex = 44;
            this.label17.Text = "Telefone";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(290, 263);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(66, 15);
            this.label16.TabIndex = 28;
            this.label16.Text = "Cód Município";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(292, 101);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(32, 15);
            this.label14.TabIndex = 36;
            this.label14.Text = "Status";
            // 
            // cmStatus
            // 
            this.cmStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmStatus.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmStatus.FormattingEnabled = true;
            this.cmStatus.Location = new System.Drawing.Point(397, 101);
            this.cmStatus.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmStatus.Name = "cmStatus";
            this.cmStatus.Size = new System.Drawing.Size(98, 23);
            this.cmStatus.TabIndex = 37;
            this.cmStatus.Leave += new System.EventHandler(this.cmStatus_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(290, 236);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(36, 15);
            this.label11.TabIndex = 22;
            this.label11.Text = "Cidade";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(14, 236);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(31, 15);
            this.label10.TabIndex = 20;
            this.label10.Text = "Bairro";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(14, 182);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 15);
            this.label9.TabIndex = 14;
            this.label9.Text = "Endereço";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(292, 128);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(66, 15);
            this.label8.TabIndex = 38;
            this.label8.Text = "Insc Municipal";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 128);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(43, 15);
            this.label7.TabIndex = 10;
            this.label7.Text = "Território";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(14, 101);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 15);
            this.label6.TabIndex = 8;
            this.label6.Text = "Insc. Estadual";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(14, 74);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 15);
            this.label5.TabIndex = 6;
            this.label5.Text = "CNPJ";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(292, 74);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 15);
            this.label4.TabIndex = 34;
            this.label4.Text = "Regime Tributário";
            // 
            // cmRegimeTributario
            // 
            this.cmRegimeTributario.DisplayMember = "None";
            this.cmRegimeTributario.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmRegimeTributario.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmRegimeTributario.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmRegimeTributario.FormattingEnabled = true;
            this.cmRegimeTributario.Location = new System.Drawing.Point(397, 74);
            this.cmRegimeTributario.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmRegimeTributario.Name = "cmRegimeTributario";
            this.cmRegimeTributario.Size = new System.Drawing.Size(98, 23);
            this.cmRegimeTributario.TabIndex = 35;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(14, 47);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "Nome";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(14, 20);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Razão Social";
            // 
            // cmTabela
            // 
            this.cmTabela.AllowUserToAddRows = false;
            this.cmTabela.AllowUserToDeleteRows = false;
            this.cmTabela.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cmTabela.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.cmTabela.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmTabela.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.cmTabela.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.cmTabela.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cmTabela.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.cmTabela.Location = new System.Drawing.Point(7, 476);
            this.cmTabela.Name = "cmTabela";
            this.cmTabela.ReadOnly = true;
            this.cmTabela.RowHeadersVisible = false;
            this.cmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cmTabela.Size = new System.Drawing.Size(811, 189);
            this.cmTabela.TabIndex = 10;
            this.cmTabela.TabStop = false;
            this.cmTabela.Click += new System.EventHandler(this.cmTabela_Click);
            // 
            // CmContribuinteIPI
            // 
            this.CmContribuinteIPI.DisplayMember = "None";
            this.CmContribuinteIPI.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmContribuinteIPI.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmContribuinteIPI.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmContribuinteIPI.FormattingEnabled = true;
            this.CmContribuinteIPI.Location = new System.Drawing.Point(91, 316);
            this.CmContribuinteIPI.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmContribuinteIPI.Name = "CmContribuinteIPI";
            this.CmContribuinteIPI.Size = new System.Drawing.Size(53, 23);
            this.CmContribuinteIPI.TabIndex = 61;
            this.CmContribuinteIPI.Leave += new System.EventHandler(this.CmContribuinteIPI_Leave);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(14, 316);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(68, 15);
            this.label15.TabIndex = 60;
            this.label15.Text = "Contribuinte IPI";
            // 
            // CmContribuinteST
            // 
            this.CmContribuinteST.DisplayMember = "None";
            this.CmContribuinteST.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmContribuinteST.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmContribuinteST.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmContribuinteST.FormattingEnabled = true;
            this.CmContribuinteST.Location = new System.Drawing.Point(442, 316);
            this.CmContribuinteST.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmContribuinteST.Name = "CmContribuinteST";
            this.CmContribuinteST.Size = new System.Drawing.Size(53, 23);
            this.CmContribuinteST.TabIndex = 63;
            this.CmContribuinteST.Leave += new System.EventHandler(this.CmContribuinteST_Leave);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(290, 316);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(70, 15);
            this.label32.TabIndex = 62;
            this.label32.Text = "Contribuinte ST";
            // 
            // fmFiliais
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(830, 674);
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
            this.Name = "fmFiliais";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Filiais";
            this.Load += new System.EventHandler(this.fmFiliais_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmFiliais_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmFiliais_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmTabela)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Button cmEditar;
        internal System.Windows.Forms.Button cmExcluir;
        internal System.Windows.Forms.Button cmSair;
        internal System.Windows.Forms.ComboBox cmFuncoes;
        internal System.Windows.Forms.TextBox cmCodigo;
        internal System.Windows.Forms.ToolTip cmTip;
        internal System.Windows.Forms.ErrorProvider cmErro;
        internal System.Windows.Forms.TabControl tabControl1;
        internal System.Windows.Forms.TabPage cmTab;
        internal System.Windows.Forms.TextBox cmEMail;
        internal System.Windows.Forms.TextBox cmCEP;
        internal System.Windows.Forms.Label label13;
        internal System.Windows.Forms.Label label12;
        internal System.Windows.Forms.TextBox cmFax;
        internal System.Windows.Forms.TextBox cmNomeResponsavel;
        internal System.Windows.Forms.TextBox cmTelefone;
        internal System.Windows.Forms.TextBox cmCNAE;
        internal System.Windows.Forms.TextBox cmCodigoMunicipio;
        internal System.Windows.Forms.TextBox cmCidade;
        internal System.Windows.Forms.TextBox cmBairro;
        internal System.Windows.Forms.TextBox cmEndereco;
        internal System.Windows.Forms.TextBox cmInscMunicipal;
        internal System.Windows.Forms.TextBox cmInscEst;
        internal System.Windows.Forms.TextBox cmNome;
        internal System.Windows.Forms.TextBox cmRazaoFiscal;
        internal System.Windows.Forms.TextBox cmCNPJ;
        internal System.Windows.Forms.TextBox cmCodigoResponsavel;
        internal System.Windows.Forms.TextBox cmPercRepasseSimples;
        internal System.Windows.Forms.Label label24;
        internal System.Windows.Forms.Label label23;
        internal System.Windows.Forms.Label label22;
        internal System.Windows.Forms.Label label21;
        internal System.Windows.Forms.Label label20;
        internal System.Windows.Forms.Label label19;
        internal System.Windows.Forms.Label label18;
        internal System.Windows.Forms.Label label17;
        internal System.Windows.Forms.Label label16;
        internal System.Windows.Forms.Label label14;
        internal System.Windows.Forms.ComboBox cmStatus;
        internal System.Windows.Forms.Label label11;
        internal System.Windows.Forms.Label label10;
        internal System.Windows.Forms.Label label9;
        internal System.Windows.Forms.Label label8;
        internal System.Windows.Forms.Label label7;
        internal System.Windows.Forms.Label label6;
        internal System.Windows.Forms.Label label5;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.ComboBox cmRegimeTributario;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.DataGridView cmTabela;
        private System.Windows.Forms.TextBox cmContato;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox cmComplemento;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox cmNumero;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        internal System.Windows.Forms.TextBox cmNIRE;
        internal System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox cmPlanoOficial;
        internal System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox cmCPFResponsavel;
        internal System.Windows.Forms.Label label30;
        internal System.Windows.Forms.DateTimePicker cmDataConstituicao;
        internal System.Windows.Forms.ComboBox cmEstado;
        internal System.Windows.Forms.ComboBox cmRegiaoFiscal;
        internal System.Windows.Forms.ComboBox cmTerritorio;
        internal System.Windows.Forms.ComboBox CmContribuinteST;
        private System.Windows.Forms.Label label32;
        internal System.Windows.Forms.ComboBox CmContribuinteIPI;
        private System.Windows.Forms.Label label15;
    }
}
