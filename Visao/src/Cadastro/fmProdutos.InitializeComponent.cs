/*
 * Builds the product form's tabbed fields, lists and buttons and hooks up their event handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Servico;
using Modelo;

using System.Windows.Forms.DataVisualization.Charting;


namespace Visao.Cadastro
{
    public partial class fmProdutos : Form
    {
        /// <summary>
        /// Layout is suspended while controls are added, then resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmProdutos));
            this.label1 = new System.Windows.Forms.Label();
            this.cmEditar = new System.Windows.Forms.Button();
            this.cmExcluir = new System.Windows.Forms.Button();
            this.cmSair = new System.Windows.Forms.Button();
            this.cmFuncoes = new System.Windows.Forms.ComboBox();
            this.cmCodigo = new System.Windows.Forms.TextBox();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            this.cmTab = new System.Windows.Forms.TabControl();
            this.tabCadastro = new System.Windows.Forms.TabPage();
            this.cmSeguir = new System.Windows.Forms.Button();
            this.cmSaldos = new System.Windows.Forms.ListView();
            this.cmGTIN = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cmDiasValidade = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cmPrazoEntrega = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cmFracao = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmVolume = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmPesoBruto = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmPeso = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmMesmoPrecoNome = new System.Windows.Forms.Label();
            this.cmMesmoPreco = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.cmMarcaNome = new System.Windows.Forms.Label();
            this.cmMarca = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmPrecoVenda4 = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.cmTexto = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.cmPrecoVenda3 = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.cmPrecoVenda2 = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.cmGrupoPrecos = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.cmTipo = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.cmFornecedorNome = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.cmGrupo = new System.Windows.Forms.ComboBox();
            this.cmFornecedor = new System.Windows.Forms.TextBox();
            this.cmNomeExtra = new System.Windows.Forms.TextBox();
            this.cmNome = new System.Windows.Forms.TextBox();
            this.cmQPorEmbalagem = new System.Windows.Forms.TextBox();
            this.cmPrecoVenda1 = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cmNatureza = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmStatus = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmUnidade = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmControles = new System.Windows.Forms.GroupBox();
            this.cmGuelta = new System.Windows.Forms.CheckBox();
            this.cmEstocavel = new System.Windows.Forms.CheckBox();
            this.cmWMS = new System.Windows.Forms.CheckBox();
            this.cmGrade = new System.Windows.Forms.CheckBox();
            this.cmPesavel = new System.Windows.Forms.CheckBox();
            this.cmSerie = new System.Windows.Forms.CheckBox();
            this.cmPecas = new System.Windows.Forms.CheckBox();
            this.cmLote = new System.Windows.Forms.CheckBox();
            this.tabFiscal = new System.Windows.Forms.TabPage();
            this.cmTributacao = new System.Windows.Forms.ListView();
            this.label49 = new System.Windows.Forms.Label();
            this.cmCSTCOFINSCupom = new System.Windows.Forms.ComboBox();
            this.cmAliquotaCOFINS = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.cmCSTPISCupom = new System.Windows.Forms.ComboBox();
            this.cmAliquotaPIS = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.cmCSTICMSCupom = new System.Windows.Forms.ComboBox();
            this.cmEsquemaLFCupom = new System.Windows.Forms.ComboBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.cmTotalizador = new System.Windows.Forms.ComboBox();
            this.cmCSTSaidaPIS = new System.Windows.Forms.ComboBox();
            this.cmCSTSaidaCOFINS = new System.Windows.Forms.ComboBox();
            this.cmNatRecPISCOFINS = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.cmCodServico = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.cmGenero = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.cmCodEnquadramentoIPI = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.cmCest = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmGrupoImpostos = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.cmNCMReduzida = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.cmNCM = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.cmExtIPI = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.cmCSTEntradaCOFINS = new System.Windows.Forms.ComboBox();
            this.cmCSTEntradaPIS = new System.Windows.Forms.ComboBox();
            this.cmCSTEntradaIPI = new System.Windows.Forms.ComboBox();
            this.cmCSTSaidaIPI = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.cmCSTEntradaICMS = new System.Windows.Forms.ComboBox();
            this.cmCSTSaidaICMS = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tabEstoque = new System.Windows.Forms.TabPage();
            this.cmLimiteDisponivel = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.cmPagarAtraso = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.cmPagarAberto = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.cmReceberAtraso = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.cmReceberAberto = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.cmMorAtrasoFinanceiro = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.cmAtrasoMedioFinanceiro = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.cmNumCompras = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.cmRendaFinanceira = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.cmDesde = new System.Windows.Forms.DateTimePicker();
            this.cmAberto = new System.Windows.Forms.CheckBox();
            this.cmLiquidado = new System.Windows.Forms.CheckBox();
            this.cmAPagar = new System.Windows.Forms.CheckBox();
            this.cmAReceber = new System.Windows.Forms.CheckBox();
            this.cmPesquisarFichaFinanceira = new System.Windows.Forms.Button();
            this.cmFichaFinanceira = new System.Windows.Forms.ListView();
            this.tabEstoquesLocais = new System.Windows.Forms.TabPage();
            this.tabConcorrencia = new System.Windows.Forms.TabPage();
            this.tabMix = new System.Windows.Forms.TabPage();
            this.tabPerfil = new System.Windows.Forms.TabPage();
            this.tabExtrato = new System.Windows.Forms.TabPage();
            this.button1 = new System.Windows.Forms.Button();
            this.label84 = new System.Windows.Forms.Label();
            this.cmDesdeExtrato = new System.Windows.Forms.DateTimePicker();
            this.cmCompra = new System.Windows.Forms.CheckBox();
            this.cmVenda = new System.Windows.Forms.CheckBox();
            this.cmExtrato = new System.Windows.Forms.ListView();
            this.tabTributacao = new System.Windows.Forms.TabPage();
            this.tabAlternativo = new System.Windows.Forms.TabPage();
            this.cmAlternativos = new System.Windows.Forms.ListView();
            this.CmIsencaoST = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.CmOrgaoFiscalizador = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.cmTab.SuspendLayout();
            this.tabCadastro.SuspendLayout();
            this.cmControles.SuspendLayout();
            this.tabFiscal.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabEstoque.SuspendLayout();
            this.tabExtrato.SuspendLayout();
            this.tabAlternativo.SuspendLayout();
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
            this.cmEditar.Location = new System.Drawing.Point(470, 614);
            this.cmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEditar.Name = "cmEditar";
            this.cmEditar.Size = new System.Drawing.Size(74, 46);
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
            this.cmExcluir.Location = new System.Drawing.Point(544, 614);
            this.cmExcluir.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmExcluir.Name = "cmExcluir";
            this.cmExcluir.Size = new System.Drawing.Size(74, 46);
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
            this.cmSair.Location = new System.Drawing.Point(618, 614);
            this.cmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(74, 46);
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
            this.cmFuncoes.Location = new System.Drawing.Point(678, 18);
            this.cmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new System.Drawing.Size(376, 23);
            this.cmFuncoes.TabIndex = 7;
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // cmCodigo
            // 
            this.cmCodigo.Location = new System.Drawing.Point(89, 21);
            this.cmCodigo.MaxLength = 16;
            this.cmCodigo.Name = "cmCodigo";
            this.cmCodigo.Enter += new System.EventHandler(this.cmCodigo_Enter);
            this.cmCodigo.Size = new System.Drawing.Size(103, 20);
            this.cmCodigo.TabIndex = 2;
            this.cmTip.SetToolTip(this.cmCodigo, "Entre com o código\r\n");
            this.cmCodigo.Click += new System.EventHandler(this.cmCodigo_Leave);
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
            // cmTab
            // 
            this.cmTab.Controls.Add(this.tabCadastro);
            this.cmTab.Controls.Add(this.tabFiscal);
            this.cmTab.Controls.Add(this.tabEstoque);
            this.cmTab.Controls.Add(this.tabEstoquesLocais);
            this.cmTab.Controls.Add(this.tabConcorrencia);
            this.cmTab.Controls.Add(this.tabMix);
            this.cmTab.Controls.Add(this.tabPerfil);
            this.cmTab.Controls.Add(this.tabExtrato);
            this.cmTab.Controls.Add(this.tabTributacao);
            this.cmTab.Controls.Add(this.tabAlternativo);
            this.cmTab.Location = new System.Drawing.Point(10, 47);
            this.cmTab.Name = "cmTab";
            this.cmTab.SelectedIndex = 0;
            this.cmTab.Size = new System.Drawing.Size(1049, 560);
            this.cmTab.TabIndex = 3;
            this.cmTab.TabStop = false;
            // 
            // tabCadastro
            // 
            this.tabCadastro.AutoScrollMargin = new System.Drawing.Size(0, 240);
            this.tabCadastro.BackColor = System.Drawing.Color.Transparent;
            this.tabCadastro.Controls.Add(this.cmSeguir);
            this.tabCadastro.Controls.Add(this.cmSaldos);
            this.tabCadastro.Controls.Add(this.cmGTIN);
            this.tabCadastro.Controls.Add(this.label17);
            this.tabCadastro.Controls.Add(this.cmDiasValidade);
            this.tabCadastro.Controls.Add(this.label16);
            this.tabCadastro.Controls.Add(this.cmPrazoEntrega);
            this.tabCadastro.Controls.Add(this.label13);
            this.tabCadastro.Controls.Add(this.cmFracao);
            this.tabCadastro.Controls.Add(this.label12);
            this.tabCadastro.Controls.Add(this.cmVolume);
            this.tabCadastro.Controls.Add(this.label11);
            this.tabCadastro.Controls.Add(this.cmPesoBruto);
            this.tabCadastro.Controls.Add(this.label10);
            this.tabCadastro.Controls.Add(this.cmPeso);
            this.tabCadastro.Controls.Add(this.label9);
            this.tabCadastro.Controls.Add(this.cmMesmoPrecoNome);
            this.tabCadastro.Controls.Add(this.cmMesmoPreco);
            this.tabCadastro.Controls.Add(this.label34);
            this.tabCadastro.Controls.Add(this.cmMarcaNome);
            this.tabCadastro.Controls.Add(this.cmMarca);
            this.tabCadastro.Controls.Add(this.label7);
            this.tabCadastro.Controls.Add(this.cmPrecoVenda4);
            this.tabCadastro.Controls.Add(this.label53);
            this.tabCadastro.Controls.Add(this.cmTexto);
            this.tabCadastro.Controls.Add(this.label50);
            this.tabCadastro.Controls.Add(this.cmPrecoVenda3);
            this.tabCadastro.Controls.Add(this.label41);
            this.tabCadastro.Controls.Add(this.cmPrecoVenda2);
            this.tabCadastro.Controls.Add(this.label40);
            this.tabCadastro.Controls.Add(this.cmGrupoPrecos);
            this.tabCadastro.Controls.Add(this.label38);
            this.tabCadastro.Controls.Add(this.cmTipo);
            this.tabCadastro.Controls.Add(this.label37);
            this.tabCadastro.Controls.Add(this.cmFornecedorNome);
            this.tabCadastro.Controls.Add(this.label26);
            this.tabCadastro.Controls.Add(this.cmGrupo);
            this.tabCadastro.Controls.Add(this.cmFornecedor);
            this.tabCadastro.Controls.Add(this.cmNomeExtra);
            this.tabCadastro.Controls.Add(this.cmNome);
            this.tabCadastro.Controls.Add(this.cmQPorEmbalagem);
            this.tabCadastro.Controls.Add(this.cmPrecoVenda1);
            this.tabCadastro.Controls.Add(this.label24);
            this.tabCadastro.Controls.Add(this.label20);
            this.tabCadastro.Controls.Add(this.label15);
            this.tabCadastro.Controls.Add(this.cmNatureza);
            this.tabCadastro.Controls.Add(this.label14);
            this.tabCadastro.Controls.Add(this.cmStatus);
            this.tabCadastro.Controls.Add(this.label5);
            this.tabCadastro.Controls.Add(this.label4);
            this.tabCadastro.Controls.Add(this.cmUnidade);
            this.tabCadastro.Controls.Add(this.label3);
            this.tabCadastro.Controls.Add(this.label2);
            this.tabCadastro.Controls.Add(this.cmControles);
            this.tabCadastro.Location = new System.Drawing.Point(4, 24);
            this.tabCadastro.Name = "tabCadastro";
            this.tabCadastro.Padding = new System.Windows.Forms.Padding(3);
            this.tabCadastro.Size = new System.Drawing.Size(1041, 532);
            this.tabCadastro.TabIndex = 0;
            this.tabCadastro.Text = "Cadastro";
            // 
            // cmSeguir
            // 
            this.cmSeguir.Image = global::Visao.Properties.Resources.Seguir;
            this.cmSeguir.Location = new System.Drawing.Point(988, 480);
            this.cmSeguir.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmSeguir.Name = "cmSeguir";
            this.cmSeguir.Size = new System.Drawing.Size(39, 46);
            this.cmSeguir.TabIndex = 53;
            this.cmSeguir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmSeguir.UseVisualStyleBackColor = true;
            this.cmSeguir.Leave += new System.EventHandler(this.cmSeguir_Leave);
            // 
            // cmSaldos
            // 
            this.cmSaldos.FullRowSelect = true;
            this.cmSaldos.GridLines = true;
            this.cmSaldos.Location = new System.Drawing.Point(556, 24);
            this.cmSaldos.Name = "cmSaldos";
            this.cmSaldos.Size = new System.Drawing.Size(373, 261);
            this.cmSaldos.TabIndex = 35;
            this.cmSaldos.TabStop = false;
            this.cmSaldos.UseCompatibleStateImageBehavior = false;
            this.cmSaldos.View = System.Windows.Forms.View.Details;
            // 
            // cmGTIN
            // 
            this.cmGTIN.Location = new System.Drawing.Point(934, 421);
            this.cmGTIN.MaxLength = 14;
            this.cmGTIN.Name = "cmGTIN";
            this.cmGTIN.Size = new System.Drawing.Size(101, 20);
            this.cmGTIN.TabIndex = 52;
            this.cmGTIN.Leave += new System.EventHandler(this.cmGTIN_Leave);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(819, 421);
            this.label17.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(103, 15);
            this.label17.TabIndex = 51;
            this.label17.Text = "GTIN (Global  Number)";
            // 
            // cmDiasValidade
            // 
            this.cmDiasValidade.Location = new System.Drawing.Point(988, 395);
            this.cmDiasValidade.MaxLength = 6;
            this.cmDiasValidade.Name = "cmDiasValidade";
            this.cmDiasValidade.Size = new System.Drawing.Size(47, 20);
            this.cmDiasValidade.TabIndex = 50;
            this.cmDiasValidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmDiasValidade.Leave += new System.EventHandler(this.cmDiasValidade_Leave);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(819, 395);
            this.label16.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(116, 15);
            this.label16.TabIndex = 49;
            this.label16.Text = "Validade/Garantia em Dias";
            // 
            // cmPrazoEntrega
            // 
            this.cmPrazoEntrega.Location = new System.Drawing.Point(988, 369);
            this.cmPrazoEntrega.MaxLength = 4;
            this.cmPrazoEntrega.Name = "cmPrazoEntrega";
            this.cmPrazoEntrega.Size = new System.Drawing.Size(47, 20);
            this.cmPrazoEntrega.TabIndex = 48;
            this.cmPrazoEntrega.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmPrazoEntrega.Leave += new System.EventHandler(this.cmPrazoEntrega_Leave);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(819, 369);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(75, 15);
            this.label13.TabIndex = 47;
            this.label13.Text = "Entrega em Dias";
            // 
            // cmFracao
            // 
            this.cmFracao.Location = new System.Drawing.Point(988, 343);
            this.cmFracao.MaxLength = 2;
            this.cmFracao.Name = "cmFracao";
            this.cmFracao.Size = new System.Drawing.Size(47, 20);
            this.cmFracao.TabIndex = 46;
            this.cmFracao.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmFracao.Leave += new System.EventHandler(this.cmFracao_Leave);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(819, 343);
            this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(74, 15);
            this.label12.TabIndex = 45;
            this.label12.Text = "Casas decimais";
            // 
            // cmVolume
            // 
            this.cmVolume.Location = new System.Drawing.Point(663, 421);
            this.cmVolume.MaxLength = 16;
            this.cmVolume.Name = "cmVolume";
            this.cmVolume.Size = new System.Drawing.Size(101, 20);
            this.cmVolume.TabIndex = 44;
            this.cmVolume.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmVolume.Leave += new System.EventHandler(this.cmVolume_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(555, 421);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(70, 15);
            this.label11.TabIndex = 43;
            this.label11.Text = "Volume em m3";
            // 
            // cmPesoBruto
            // 
            this.cmPesoBruto.Location = new System.Drawing.Point(663, 395);
            this.cmPesoBruto.MaxLength = 16;
            this.cmPesoBruto.Name = "cmPesoBruto";
            this.cmPesoBruto.Size = new System.Drawing.Size(101, 20);
            this.cmPesoBruto.TabIndex = 42;
            this.cmPesoBruto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmPesoBruto.Leave += new System.EventHandler(this.cmPesoBruto_Leave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(555, 395);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(82, 15);
            this.label10.TabIndex = 41;
            this.label10.Text = "Peso Bruto em Kg";
            // 
            // cmPeso
            // 
            this.cmPeso.Location = new System.Drawing.Point(663, 369);
            this.cmPeso.MaxLength = 16;
            this.cmPeso.Name = "cmPeso";
            this.cmPeso.Size = new System.Drawing.Size(101, 20);
            this.cmPeso.TabIndex = 40;
            this.cmPeso.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmPeso.Leave += new System.EventHandler(this.cmPeso_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(555, 369);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(90, 15);
            this.label9.TabIndex = 39;
            this.label9.Text = "Peso Líquido em Kg";
            // 
            // cmMesmoPrecoNome
            // 
            this.cmMesmoPrecoNome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmMesmoPrecoNome.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmMesmoPrecoNome.Location = new System.Drawing.Point(213, 396);
            this.cmMesmoPrecoNome.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.cmMesmoPrecoNome.Name = "cmMesmoPrecoNome";
            this.cmMesmoPrecoNome.Size = new System.Drawing.Size(299, 20);
            this.cmMesmoPrecoNome.TabIndex = 32;
            // 
            // cmMesmoPreco
            // 
            this.cmMesmoPreco.Location = new System.Drawing.Point(112, 396);
            this.cmMesmoPreco.MaxLength = 16;
            this.cmMesmoPreco.Name = "cmMesmoPreco";
            this.cmMesmoPreco.Size = new System.Drawing.Size(92, 20);
            this.cmMesmoPreco.TabIndex = 31;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(17, 396);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(85, 15);
            this.label34.TabIndex = 30;
            this.label34.Text = "Mesmo Preço Que";
            // 
            // cmMarcaNome
            // 
            this.cmMarcaNome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmMarcaNome.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmMarcaNome.Location = new System.Drawing.Point(213, 369);
            this.cmMarcaNome.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.cmMarcaNome.Name = "cmMarcaNome";
            this.cmMarcaNome.Size = new System.Drawing.Size(299, 20);
            this.cmMarcaNome.TabIndex = 29;
            // 
            // cmMarca
            // 
            this.cmMarca.Location = new System.Drawing.Point(112, 369);
            this.cmMarca.MaxLength = 15;
            this.cmMarca.Name = "cmMarca";
            this.cmMarca.Size = new System.Drawing.Size(92, 20);
            this.cmMarca.TabIndex = 28;
            this.cmMarca.Leave += new System.EventHandler(this.cmMarca_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 369);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(33, 15);
            this.label7.TabIndex = 27;
            this.label7.Text = "Marca";
            // 
            // cmPrecoVenda4
            // 
            this.cmPrecoVenda4.Location = new System.Drawing.Point(414, 233);
            this.cmPrecoVenda4.MaxLength = 6;
            this.cmPrecoVenda4.Name = "cmPrecoVenda4";
            this.cmPrecoVenda4.Size = new System.Drawing.Size(111, 20);
            this.cmPrecoVenda4.TabIndex = 23;
            this.cmPrecoVenda4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmPrecoVenda4.Leave += new System.EventHandler(this.cmPrecoVenda4_Leave);
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(325, 233);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(81, 15);
            this.label53.TabIndex = 22;
            this.label53.Text = "Preço de Venda 4";
            // 
            // cmTexto
            // 
            this.cmTexto.Location = new System.Drawing.Point(112, 442);
            this.cmTexto.MaxLength = 180;
            this.cmTexto.Multiline = true;
            this.cmTexto.Name = "cmTexto";
            this.cmTexto.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.cmTexto.Size = new System.Drawing.Size(400, 47);
            this.cmTexto.TabIndex = 34;
            this.cmTexto.Leave += new System.EventHandler(this.cmTexto_Leave);
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(17, 442);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(31, 15);
            this.label50.TabIndex = 33;
            this.label50.Text = "Texto";
            // 
            // cmPrecoVenda3
            // 
            this.cmPrecoVenda3.Location = new System.Drawing.Point(414, 206);
            this.cmPrecoVenda3.MaxLength = 6;
            this.cmPrecoVenda3.Name = "cmPrecoVenda3";
            this.cmPrecoVenda3.Size = new System.Drawing.Size(111, 20);
            this.cmPrecoVenda3.TabIndex = 21;
            this.cmPrecoVenda3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmPrecoVenda3.Leave += new System.EventHandler(this.cmPrecoVenda3_Leave);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(325, 206);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(81, 15);
            this.label41.TabIndex = 20;
            this.label41.Text = "Preço de Venda 3";
            // 
            // cmPrecoVenda2
            // 
            this.cmPrecoVenda2.Location = new System.Drawing.Point(414, 179);
            this.cmPrecoVenda2.MaxLength = 6;
            this.cmPrecoVenda2.Name = "cmPrecoVenda2";
            this.cmPrecoVenda2.Size = new System.Drawing.Size(111, 20);
            this.cmPrecoVenda2.TabIndex = 19;
            this.cmPrecoVenda2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmPrecoVenda2.Leave += new System.EventHandler(this.cmPrecoVenda2_Leave);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(325, 179);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(81, 15);
            this.label40.TabIndex = 18;
            this.label40.Text = "Preço de Venda 2";
            // 
            // cmGrupoPrecos
            // 
            this.cmGrupoPrecos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmGrupoPrecos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmGrupoPrecos.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmGrupoPrecos.FormattingEnabled = true;
            this.cmGrupoPrecos.Location = new System.Drawing.Point(101, 234);
            this.cmGrupoPrecos.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmGrupoPrecos.Name = "cmGrupoPrecos";
            this.cmGrupoPrecos.Leave += new System.EventHandler(this.cmGrupoPrecos_Leave);
            this.cmGrupoPrecos.Size = new System.Drawing.Size(150, 23);
            this.cmGrupoPrecos.TabIndex = 13;
            this.cmGrupoPrecos.Leave += new System.EventHandler(this.cmGrupoPrecos_Leave_1);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(11, 234);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(85, 15);
            this.label38.TabIndex = 12;
            this.label38.Text = "Grupo para Preços";
            // 
            // cmTipo
            // 
            this.cmTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmTipo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmTipo.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmTipo.FormattingEnabled = true;
            this.cmTipo.Location = new System.Drawing.Point(101, 261);
            this.cmTipo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmTipo.Name = "cmTipo";
            this.cmTipo.Size = new System.Drawing.Size(150, 23);
            this.cmTipo.TabIndex = 15;
            this.cmTipo.Leave += new System.EventHandler(this.cmTipo_Leave);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(11, 261);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(72, 15);
            this.label37.TabIndex = 14;
            this.label37.Text = "Tipo do Produto";
            // 
            // cmFornecedorNome
            // 
            this.cmFornecedorNome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmFornecedorNome.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmFornecedorNome.Location = new System.Drawing.Point(213, 343);
            this.cmFornecedorNome.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.cmFornecedorNome.Name = "cmFornecedorNome";
            this.cmFornecedorNome.Size = new System.Drawing.Size(299, 20);
            this.cmFornecedorNome.TabIndex = 26;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(11, 74);
            this.label26.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(118, 15);
            this.label26.TabIndex = 4;
            this.label26.Text = "Grupo, Subgrupo e Família";
            // 
            // cmGrupo
            // 
            this.cmGrupo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmGrupo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmGrupo.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmGrupo.FormattingEnabled = true;
            this.cmGrupo.Location = new System.Drawing.Point(11, 93);
            this.cmGrupo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmGrupo.Name = "cmGrupo";
            this.cmGrupo.Size = new System.Drawing.Size(516, 22);
            this.cmGrupo.TabIndex = 5;
            this.cmGrupo.Leave += new System.EventHandler(this.cmGrupo_Leave);
            // 
            // cmFornecedor
            // 
            this.cmFornecedor.Location = new System.Drawing.Point(112, 343);
            this.cmFornecedor.MaxLength = 6;
            this.cmFornecedor.Name = "cmFornecedor";
            this.cmFornecedor.Size = new System.Drawing.Size(92, 20);
            this.cmFornecedor.TabIndex = 25;
            this.cmFornecedor.Leave += new System.EventHandler(this.cmFornecedor_Leave);
            // 
            // cmNomeExtra
            // 
            this.cmNomeExtra.Location = new System.Drawing.Point(101, 44);
            this.cmNomeExtra.MaxLength = 32;
            this.cmNomeExtra.Name = "cmNomeExtra";
            this.cmNomeExtra.Size = new System.Drawing.Size(300, 20);
            this.cmNomeExtra.TabIndex = 3;
            this.cmNomeExtra.Leave += new System.EventHandler(this.cmNomeReduzido_Leave);
            // 
            // cmNome
            // 
            this.cmNome.Location = new System.Drawing.Point(101, 21);
            this.cmNome.MaxLength = 40;
            this.cmNome.Name = "cmNome";
            this.cmNome.Size = new System.Drawing.Size(424, 20);
            this.cmNome.TabIndex = 1;
            this.cmNome.Leave += new System.EventHandler(this.cmNome_Leave);
            // 
            // cmQPorEmbalagem
            // 
            this.cmQPorEmbalagem.Location = new System.Drawing.Point(663, 343);
            this.cmQPorEmbalagem.MaxLength = 16;
            this.cmQPorEmbalagem.Name = "cmQPorEmbalagem";
            this.cmQPorEmbalagem.Size = new System.Drawing.Size(101, 20);
            this.cmQPorEmbalagem.TabIndex = 38;
            this.cmQPorEmbalagem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmQPorEmbalagem.Leave += new System.EventHandler(this.cmQuantPorEmbalagem_Leave);
            // 
            // cmPrecoVenda1
            // 
            this.cmPrecoVenda1.Location = new System.Drawing.Point(414, 152);
            this.cmPrecoVenda1.MaxLength = 16;
            this.cmPrecoVenda1.Name = "cmPrecoVenda1";
            this.cmPrecoVenda1.Size = new System.Drawing.Size(111, 20);
            this.cmPrecoVenda1.TabIndex = 17;
            this.cmPrecoVenda1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmPrecoVenda1.Leave += new System.EventHandler(this.cmPrecoVenda1_Leave);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(17, 343);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(54, 15);
            this.label24.TabIndex = 24;
            this.label24.Text = "Fornecedor";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(325, 152);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(81, 15);
            this.label20.TabIndex = 16;
            this.label20.Text = "Preço de Venda 1";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(11, 207);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(44, 15);
            this.label15.TabIndex = 10;
            this.label15.Text = "Natureza";
            // 
            // cmNatureza
            // 
            this.cmNatureza.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmNatureza.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmNatureza.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmNatureza.FormattingEnabled = true;
            this.cmNatureza.Location = new System.Drawing.Point(101, 207);
            this.cmNatureza.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmNatureza.Name = "cmNatureza";
            this.cmNatureza.Size = new System.Drawing.Size(150, 23);
            this.cmNatureza.TabIndex = 11;
            this.cmNatureza.Leave += new System.EventHandler(this.cmNatureza_Leave);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(11, 181);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(32, 15);
            this.label14.TabIndex = 8;
            this.label14.Text = "Status";
            // 
            // cmStatus
            // 
            this.cmStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmStatus.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmStatus.FormattingEnabled = true;
            this.cmStatus.Location = new System.Drawing.Point(101, 181);
            this.cmStatus.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmStatus.Name = "cmStatus";
            this.cmStatus.Size = new System.Drawing.Size(150, 23);
            this.cmStatus.TabIndex = 9;
            this.cmStatus.Leave += new System.EventHandler(this.cmStatus_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(555, 343);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(99, 15);
            this.label5.TabIndex = 37;
            this.label5.Text = "Quant por Embalagem";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(11, 152);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 15);
            this.label4.TabIndex = 6;
            this.label4.Text = "Unidade";
            // 
            // cmUnidade
            // 
            this.cmUnidade.DisplayMember = "None";
            this.cmUnidade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmUnidade.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmUnidade.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmUnidade.FormattingEnabled = true;
            this.cmUnidade.Location = new System.Drawing.Point(101, 152);
            this.cmUnidade.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmUnidade.Name = "cmUnidade";
            this.cmUnidade.Size = new System.Drawing.Size(150, 23);
            this.cmUnidade.TabIndex = 7;
            this.cmUnidade.Leave += new System.EventHandler(this.cmUnidade_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(11, 44);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 15);
            this.label3.TabIndex = 2;
            this.label3.Text = "Nome Extra";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(11, 21);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Nome";
            // 
            // cmControles
            // 
            this.cmControles.Controls.Add(this.cmGuelta);
            this.cmControles.Controls.Add(this.cmEstocavel);
            this.cmControles.Controls.Add(this.cmWMS);
            this.cmControles.Controls.Add(this.cmGrade);
            this.cmControles.Controls.Add(this.cmPesavel);
            this.cmControles.Controls.Add(this.cmSerie);
            this.cmControles.Controls.Add(this.cmPecas);
            this.cmControles.Controls.Add(this.cmLote);
            this.cmControles.Location = new System.Drawing.Point(961, 15);
            this.cmControles.Name = "cmControles";
            this.cmControles.Size = new System.Drawing.Size(78, 246);
            this.cmControles.TabIndex = 36;
            this.cmControles.TabStop = false;
            this.cmControles.Text = "Controles";
            // 
            // cmGuelta
            // 
            this.cmGuelta.AutoSize = true;
            this.cmGuelta.Location = new System.Drawing.Point(14, 202);
            this.cmGuelta.Name = "cmGuelta";
            this.cmGuelta.Size = new System.Drawing.Size(57, 19);
            this.cmGuelta.TabIndex = 7;
            this.cmGuelta.TabStop = false;
            this.cmGuelta.Text = "Guelta?";
            this.cmGuelta.UseVisualStyleBackColor = true;
            // 
            // cmEstocavel
            // 
            this.cmEstocavel.AutoSize = true;
            this.cmEstocavel.Location = new System.Drawing.Point(14, 34);
            this.cmEstocavel.Name = "cmEstocavel";
            this.cmEstocavel.Size = new System.Drawing.Size(64, 19);
            this.cmEstocavel.TabIndex = 0;
            this.cmEstocavel.TabStop = false;
            this.cmEstocavel.Text = "Estoque?";
            this.cmEstocavel.UseVisualStyleBackColor = true;
            // 
            // cmWMS
            // 
            this.cmWMS.AutoSize = true;
            this.cmWMS.Location = new System.Drawing.Point(14, 106);
            this.cmWMS.Name = "cmWMS";
            this.cmWMS.Size = new System.Drawing.Size(53, 19);
            this.cmWMS.TabIndex = 3;
            this.cmWMS.TabStop = false;
            this.cmWMS.Text = "WMS?";
            this.cmWMS.UseVisualStyleBackColor = true;
            // 
            // cmGrade
            // 
            this.cmGrade.AutoSize = true;
            this.cmGrade.Location = new System.Drawing.Point(14, 130);
            this.cmGrade.Name = "cmGrade";
            this.cmGrade.Size = new System.Drawing.Size(56, 19);
            this.cmGrade.TabIndex = 4;
            this.cmGrade.TabStop = false;
            this.cmGrade.Text = "Grade?";
            this.cmGrade.UseVisualStyleBackColor = true;
            // 
            // cmPesavel
            // 
            this.cmPesavel.AutoSize = true;
            this.cmPesavel.Location = new System.Drawing.Point(14, 178);
            this.cmPesavel.Name = "cmPesavel";
            this.cmPesavel.Size = new System.Drawing.Size(65, 19);
            this.cmPesavel.TabIndex = 6;
            this.cmPesavel.TabStop = false;
            this.cmPesavel.Text = "Pesável?";
            this.cmPesavel.UseVisualStyleBackColor = true;
            // 
            // cmSerie
            // 
            this.cmSerie.AutoSize = true;
            this.cmSerie.Location = new System.Drawing.Point(14, 58);
            this.cmSerie.Name = "cmSerie";
            this.cmSerie.Size = new System.Drawing.Size(52, 19);
            this.cmSerie.TabIndex = 1;
            this.cmSerie.TabStop = false;
            this.cmSerie.Text = "Série?";
            this.cmSerie.UseVisualStyleBackColor = true;
            // 
            // cmPecas
            // 
            this.cmPecas.AutoSize = true;
            this.cmPecas.Location = new System.Drawing.Point(14, 82);
            this.cmPecas.Name = "cmPecas";
            this.cmPecas.Size = new System.Drawing.Size(57, 19);
            this.cmPecas.TabIndex = 2;
            this.cmPecas.TabStop = false;
            this.cmPecas.Text = "Peças?";
            this.cmPecas.UseVisualStyleBackColor = true;
            // 
            // cmLote
            // 
            this.cmLote.AutoSize = true;
            this.cmLote.Location = new System.Drawing.Point(14, 154);
            this.cmLote.Name = "cmLote";
            this.cmLote.Size = new System.Drawing.Size(48, 19);
            this.cmLote.TabIndex = 5;
            this.cmLote.TabStop = false;
            this.cmLote.Text = "Lote?";
            this.cmLote.UseVisualStyleBackColor = true;
            // 
            // tabFiscal
            // 
            this.tabFiscal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabFiscal.Controls.Add(this.CmOrgaoFiscalizador);
            this.tabFiscal.Controls.Add(this.label31);
            this.tabFiscal.Controls.Add(this.CmIsencaoST);
            this.tabFiscal.Controls.Add(this.label27);
            this.tabFiscal.Controls.Add(this.cmTributacao);
            this.tabFiscal.Controls.Add(this.label49);
            this.tabFiscal.Controls.Add(this.cmCSTCOFINSCupom);
            this.tabFiscal.Controls.Add(this.cmAliquotaCOFINS);
            this.tabFiscal.Controls.Add(this.label51);
            this.tabFiscal.Controls.Add(this.label48);
            this.tabFiscal.Controls.Add(this.cmCSTPISCupom);
            this.tabFiscal.Controls.Add(this.cmAliquotaPIS);
            this.tabFiscal.Controls.Add(this.label47);
            this.tabFiscal.Controls.Add(this.checkBox1);
            this.tabFiscal.Controls.Add(this.cmCSTICMSCupom);
            this.tabFiscal.Controls.Add(this.cmEsquemaLFCupom);
            this.tabFiscal.Controls.Add(this.label46);
            this.tabFiscal.Controls.Add(this.label45);
            this.tabFiscal.Controls.Add(this.cmTotalizador);
            this.tabFiscal.Controls.Add(this.cmCSTSaidaPIS);
            this.tabFiscal.Controls.Add(this.cmCSTSaidaCOFINS);
            this.tabFiscal.Controls.Add(this.cmNatRecPISCOFINS);
            this.tabFiscal.Controls.Add(this.label44);
            this.tabFiscal.Controls.Add(this.cmCodServico);
            this.tabFiscal.Controls.Add(this.label43);
            this.tabFiscal.Controls.Add(this.cmGenero);
            this.tabFiscal.Controls.Add(this.label35);
            this.tabFiscal.Controls.Add(this.cmCodEnquadramentoIPI);
            this.tabFiscal.Controls.Add(this.label29);
            this.tabFiscal.Controls.Add(this.cmCest);
            this.tabFiscal.Controls.Add(this.label8);
            this.tabFiscal.Controls.Add(this.cmGrupoImpostos);
            this.tabFiscal.Controls.Add(this.label36);
            this.tabFiscal.Controls.Add(this.cmNCMReduzida);
            this.tabFiscal.Controls.Add(this.label30);
            this.tabFiscal.Controls.Add(this.cmNCM);
            this.tabFiscal.Controls.Add(this.label28);
            this.tabFiscal.Controls.Add(this.cmExtIPI);
            this.tabFiscal.Controls.Add(this.label39);
            this.tabFiscal.Controls.Add(this.cmCSTEntradaCOFINS);
            this.tabFiscal.Controls.Add(this.cmCSTEntradaPIS);
            this.tabFiscal.Controls.Add(this.cmCSTEntradaIPI);
            this.tabFiscal.Controls.Add(this.cmCSTSaidaIPI);
            this.tabFiscal.Controls.Add(this.label33);
            this.tabFiscal.Controls.Add(this.label25);
            this.tabFiscal.Controls.Add(this.label23);
            this.tabFiscal.Controls.Add(this.label22);
            this.tabFiscal.Controls.Add(this.label21);
            this.tabFiscal.Controls.Add(this.label19);
            this.tabFiscal.Controls.Add(this.label18);
            this.tabFiscal.Controls.Add(this.cmCSTEntradaICMS);
            this.tabFiscal.Controls.Add(this.cmCSTSaidaICMS);
            this.tabFiscal.Controls.Add(this.groupBox1);
            this.tabFiscal.Controls.Add(this.groupBox2);
            this.tabFiscal.Location = new System.Drawing.Point(4, 24);
            this.tabFiscal.Name = "tabFiscal";
            this.tabFiscal.Size = new System.Drawing.Size(1041, 532);
            this.tabFiscal.TabIndex = 3;
            this.tabFiscal.Text = "Inf. Fiscais";
            this.tabFiscal.UseVisualStyleBackColor = true;
            // 
            // cmTributacao
            // 
            this.cmTributacao.FullRowSelect = true;
            this.cmTributacao.GridLines = true;
            this.cmTributacao.Location = new System.Drawing.Point(3, 278);
            this.cmTributacao.Name = "cmTributacao";
            this.cmTributacao.Size = new System.Drawing.Size(1028, 247);
            this.cmTributacao.TabIndex = 53;
            this.cmTributacao.TabStop = false;
            this.cmTributacao.UseCompatibleStateImageBehavior = false;
            this.cmTributacao.View = System.Windows.Forms.View.Details;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label49.Location = new System.Drawing.Point(929, 211);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(26, 15);
            this.label49.TabIndex = 51;
            this.label49.Text = "CST";
            // 
            // cmCSTCOFINSCupom
            // 
            this.cmCSTCOFINSCupom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmCSTCOFINSCupom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmCSTCOFINSCupom.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmCSTCOFINSCupom.FormattingEnabled = true;
            this.cmCSTCOFINSCupom.Location = new System.Drawing.Point(962, 205);
            this.cmCSTCOFINSCupom.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmCSTCOFINSCupom.Name = "cmCSTCOFINSCupom";
            this.cmCSTCOFINSCupom.Size = new System.Drawing.Size(44, 23);
            this.cmCSTCOFINSCupom.TabIndex = 52;
            // 
            // cmAliquotaCOFINS
            // 
            this.cmAliquotaCOFINS.Location = new System.Drawing.Point(859, 208);
            this.cmAliquotaCOFINS.MaxLength = 6;
            this.cmAliquotaCOFINS.Name = "cmAliquotaCOFINS";
            this.cmAliquotaCOFINS.Size = new System.Drawing.Size(39, 20);
            this.cmAliquotaCOFINS.TabIndex = 50;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label51.Location = new System.Drawing.Point(744, 208);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(110, 15);
            this.label51.TabIndex = 49;
            this.label51.Text = "Aliquota COFINS Cupom";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label48.Location = new System.Drawing.Point(929, 182);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(26, 15);
            this.label48.TabIndex = 47;
            this.label48.Text = "CST";
            // 
            // cmCSTPISCupom
            // 
            this.cmCSTPISCupom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmCSTPISCupom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmCSTPISCupom.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmCSTPISCupom.FormattingEnabled = true;
            this.cmCSTPISCupom.Location = new System.Drawing.Point(962, 176);
            this.cmCSTPISCupom.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmCSTPISCupom.Name = "cmCSTPISCupom";
            this.cmCSTPISCupom.Size = new System.Drawing.Size(44, 23);
            this.cmCSTPISCupom.TabIndex = 48;
            // 
            // cmAliquotaPIS
            // 
            this.cmAliquotaPIS.Location = new System.Drawing.Point(859, 179);
            this.cmAliquotaPIS.MaxLength = 6;
            this.cmAliquotaPIS.Name = "cmAliquotaPIS";
            this.cmAliquotaPIS.Size = new System.Drawing.Size(39, 20);
            this.cmAliquotaPIS.TabIndex = 46;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label47.Location = new System.Drawing.Point(744, 179);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(89, 15);
            this.label47.TabIndex = 45;
            this.label47.Text = "Aliquota PIS Cupom";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.checkBox1.Location = new System.Drawing.Point(744, 150);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(166, 19);
            this.checkBox1.TabIndex = 44;
            this.checkBox1.Text = "Calcular PIS/COFINS no Cupom?";
            this.checkBox1.UseVisualStyleBackColor = false;
            // 
            // cmCSTICMSCupom
            // 
            this.cmCSTICMSCupom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmCSTICMSCupom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmCSTICMSCupom.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmCSTICMSCupom.FormattingEnabled = true;
            this.cmCSTICMSCupom.Location = new System.Drawing.Point(878, 95);
            this.cmCSTICMSCupom.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmCSTICMSCupom.Name = "cmCSTICMSCupom";
            this.cmCSTICMSCupom.Size = new System.Drawing.Size(148, 23);
            this.cmCSTICMSCupom.TabIndex = 43;
            // 
            // cmEsquemaLFCupom
            // 
            this.cmEsquemaLFCupom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmEsquemaLFCupom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmEsquemaLFCupom.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmEsquemaLFCupom.FormattingEnabled = true;
            this.cmEsquemaLFCupom.Location = new System.Drawing.Point(878, 65);
            this.cmEsquemaLFCupom.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEsquemaLFCupom.Name = "cmEsquemaLFCupom";
            this.cmEsquemaLFCupom.Size = new System.Drawing.Size(148, 23);
            this.cmEsquemaLFCupom.TabIndex = 42;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label46.Location = new System.Drawing.Point(742, 65);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(132, 15);
            this.label46.TabIndex = 41;
            this.label46.Text = "Esquema LF do ICMS Cupom";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label45.Location = new System.Drawing.Point(742, 35);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(124, 15);
            this.label45.TabIndex = 39;
            this.label45.Text = "Totalizador do ICMS Cupom";
            // 
            // cmTotalizador
            // 
            this.cmTotalizador.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmTotalizador.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmTotalizador.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmTotalizador.FormattingEnabled = true;
            this.cmTotalizador.Location = new System.Drawing.Point(878, 35);
            this.cmTotalizador.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmTotalizador.Name = "cmTotalizador";
            this.cmTotalizador.Size = new System.Drawing.Size(148, 23);
            this.cmTotalizador.TabIndex = 40;
            // 
            // cmCSTSaidaPIS
            // 
            this.cmCSTSaidaPIS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmCSTSaidaPIS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmCSTSaidaPIS.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmCSTSaidaPIS.FormattingEnabled = true;
            this.cmCSTSaidaPIS.Location = new System.Drawing.Point(526, 128);
            this.cmCSTSaidaPIS.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmCSTSaidaPIS.Name = "cmCSTSaidaPIS";
            this.cmCSTSaidaPIS.Leave += new System.EventHandler(this.cmCSTSaidaPIS_Leave);
            this.cmCSTSaidaPIS.Size = new System.Drawing.Size(189, 23);
            this.cmCSTSaidaPIS.TabIndex = 32;
            // 
            // cmCSTSaidaCOFINS
            // 
            this.cmCSTSaidaCOFINS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmCSTSaidaCOFINS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmCSTSaidaCOFINS.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmCSTSaidaCOFINS.FormattingEnabled = true;
            this.cmCSTSaidaCOFINS.Location = new System.Drawing.Point(526, 161);
            this.cmCSTSaidaCOFINS.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmCSTSaidaCOFINS.Name = "cmCSTSaidaCOFINS";
            this.cmCSTSaidaCOFINS.Leave += new System.EventHandler(this.cmCSTSaidaCOFINS_Leave);
            this.cmCSTSaidaCOFINS.Size = new System.Drawing.Size(189, 23);
            this.cmCSTSaidaCOFINS.TabIndex = 35;
            // 
            // cmNatRecPISCOFINS
            // 
            this.cmNatRecPISCOFINS.Location = new System.Drawing.Point(159, 221);
            this.cmNatRecPISCOFINS.MaxLength = 3;
            this.cmNatRecPISCOFINS.Name = "cmNatRecPISCOFINS";
            this.cmNatRecPISCOFINS.Size = new System.Drawing.Size(86, 20);
            this.cmNatRecPISCOFINS.TabIndex = 17;
            this.cmNatRecPISCOFINS.Leave += new System.EventHandler(this.cmNatRecPISCOFINS_Leave);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(14, 221);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(133, 15);
            this.label44.TabIndex = 16;
            this.label44.Text = "Natureza Receita PIS COFINS";
            // 
            // cmCodServico
            // 
            this.cmCodServico.Location = new System.Drawing.Point(159, 197);
            this.cmCodServico.MaxLength = 4;
            this.cmCodServico.Name = "cmCodServico";
            this.cmCodServico.Size = new System.Drawing.Size(86, 20);
            this.cmCodServico.TabIndex = 15;
            this.cmCodServico.Leave += new System.EventHandler(this.cmCodServico_Leave);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(14, 197);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(100, 15);
            this.label43.TabIndex = 14;
            this.label43.Text = "Cód Fiscal de Serviço";
            // 
            // cmGenero
            // 
            this.cmGenero.Location = new System.Drawing.Point(159, 173);
            this.cmGenero.MaxLength = 2;
            this.cmGenero.Name = "cmGenero";
            this.cmGenero.Size = new System.Drawing.Size(86, 20);
            this.cmGenero.TabIndex = 13;
            this.cmGenero.Leave += new System.EventHandler(this.cmGenero_Leave);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(14, 173);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(37, 15);
            this.label35.TabIndex = 12;
            this.label35.Text = "Gênero";
            // 
            // cmCodEnquadramentoIPI
            // 
            this.cmCodEnquadramentoIPI.Location = new System.Drawing.Point(159, 149);
            this.cmCodEnquadramentoIPI.MaxLength = 3;
            this.cmCodEnquadramentoIPI.Name = "cmCodEnquadramentoIPI";
            this.cmCodEnquadramentoIPI.Size = new System.Drawing.Size(86, 20);
            this.cmCodEnquadramentoIPI.TabIndex = 11;
            this.cmCodEnquadramentoIPI.Leave += new System.EventHandler(this.cmCodEnquadramentoIPI_Leave);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(14, 149);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(104, 15);
            this.label29.TabIndex = 10;
            this.label29.Text = "Cód Enquadramento IPI";
            // 
            // cmCest
            // 
            this.cmCest.Location = new System.Drawing.Point(117, 101);
            this.cmCest.MaxLength = 7;
            this.cmCest.Name = "cmCest";
            this.cmCest.Size = new System.Drawing.Size(128, 20);
            this.cmCest.TabIndex = 7;
            this.cmCest.Leave += new System.EventHandler(this.cmCest_Leave);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(14, 101);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(26, 15);
            this.label8.TabIndex = 6;
            this.label8.Text = "Cest";
            // 
            // cmGrupoImpostos
            // 
            this.cmGrupoImpostos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmGrupoImpostos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmGrupoImpostos.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmGrupoImpostos.FormattingEnabled = true;
            this.cmGrupoImpostos.Location = new System.Drawing.Point(117, 26);
            this.cmGrupoImpostos.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmGrupoImpostos.Name = "cmGrupoImpostos";
            this.cmGrupoImpostos.Size = new System.Drawing.Size(128, 23);
            this.cmGrupoImpostos.TabIndex = 1;
            this.cmGrupoImpostos.Leave += new System.EventHandler(this.cmGrupoImpostos_Leave);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(14, 30);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(93, 15);
            this.label36.TabIndex = 0;
            this.label36.Text = "Grupo para Impostos";
            // 
            // cmNCMReduzida
            // 
            this.cmNCMReduzida.Location = new System.Drawing.Point(117, 77);
            this.cmNCMReduzida.MaxLength = 10;
            this.cmNCMReduzida.Name = "cmNCMReduzida";
            this.cmNCMReduzida.Size = new System.Drawing.Size(128, 20);
            this.cmNCMReduzida.TabIndex = 5;
            this.cmNCMReduzida.Leave += new System.EventHandler(this.cmNCMReduzida_Leave);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(14, 77);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(71, 15);
            this.label30.TabIndex = 4;
            this.label30.Text = "NCM Reduzida";
            // 
            // cmNCM
            // 
            this.cmNCM.Location = new System.Drawing.Point(117, 53);
            this.cmNCM.MaxLength = 10;
            this.cmNCM.Name = "cmNCM";
            this.cmNCM.Size = new System.Drawing.Size(128, 20);
            this.cmNCM.TabIndex = 3;
            this.cmNCM.Leave += new System.EventHandler(this.cmNCM_Leave);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(14, 53);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(29, 15);
            this.label28.TabIndex = 2;
            this.label28.Text = "NCM";
            // 
            // cmExtIPI
            // 
            this.cmExtIPI.Location = new System.Drawing.Point(159, 125);
            this.cmExtIPI.MaxLength = 3;
            this.cmExtIPI.Name = "cmExtIPI";
            this.cmExtIPI.Size = new System.Drawing.Size(86, 20);
            this.cmExtIPI.TabIndex = 9;
            this.cmExtIPI.Leave += new System.EventHandler(this.cmExtIPI_Leave);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(14, 125);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(96, 15);
            this.label39.TabIndex = 8;
            this.label39.Text = "Cód Exceção Tab IPI";
            // 
            // cmCSTEntradaCOFINS
            // 
            this.cmCSTEntradaCOFINS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmCSTEntradaCOFINS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmCSTEntradaCOFINS.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmCSTEntradaCOFINS.FormattingEnabled = true;
            this.cmCSTEntradaCOFINS.Location = new System.Drawing.Point(320, 161);
            this.cmCSTEntradaCOFINS.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmCSTEntradaCOFINS.Name = "cmCSTEntradaCOFINS";
            this.cmCSTEntradaCOFINS.Leave += new System.EventHandler(this.cmCSTEntradaCOFINS_Leave);
            this.cmCSTEntradaCOFINS.Size = new System.Drawing.Size(189, 23);
            this.cmCSTEntradaCOFINS.TabIndex = 34;
            // 
            // cmCSTEntradaPIS
            // 
            this.cmCSTEntradaPIS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmCSTEntradaPIS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmCSTEntradaPIS.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmCSTEntradaPIS.FormattingEnabled = true;
            this.cmCSTEntradaPIS.Location = new System.Drawing.Point(320, 128);
            this.cmCSTEntradaPIS.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmCSTEntradaPIS.Name = "cmCSTEntradaPIS";
            this.cmCSTEntradaPIS.Leave += new System.EventHandler(this.cmCSTEntradaPIS_Leave);
            this.cmCSTEntradaPIS.Size = new System.Drawing.Size(189, 23);
            this.cmCSTEntradaPIS.TabIndex = 31;
            // 
            // cmCSTEntradaIPI
            // 
            this.cmCSTEntradaIPI.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmCSTEntradaIPI.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmCSTEntradaIPI.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmCSTEntradaIPI.FormattingEnabled = true;
            this.cmCSTEntradaIPI.Location = new System.Drawing.Point(320, 95);
            this.cmCSTEntradaIPI.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmCSTEntradaIPI.Name = "cmCSTEntradaIPI";
            this.cmCSTEntradaIPI.Leave += new System.EventHandler(this.cmCSTEntradaIPI_Leave);
            this.cmCSTEntradaIPI.Size = new System.Drawing.Size(189, 23);
            this.cmCSTEntradaIPI.TabIndex = 28;
            // 
            // cmCSTSaidaIPI
            // 
            this.cmCSTSaidaIPI.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmCSTSaidaIPI.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmCSTSaidaIPI.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmCSTSaidaIPI.FormattingEnabled = true;
            this.cmCSTSaidaIPI.Location = new System.Drawing.Point(526, 95);
            this.cmCSTSaidaIPI.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmCSTSaidaIPI.Name = "cmCSTSaidaIPI";
            this.cmCSTSaidaIPI.Leave += new System.EventHandler(this.cmCSTSaidaIPI_Leave);
            this.cmCSTSaidaIPI.Size = new System.Drawing.Size(189, 23);
            this.cmCSTSaidaIPI.TabIndex = 29;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(265, 161);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(42, 15);
            this.label33.TabIndex = 33;
            this.label33.Text = "COFINS";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(265, 128);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(21, 15);
            this.label25.TabIndex = 30;
            this.label25.Text = "PIS";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(265, 95);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(17, 15);
            this.label23.TabIndex = 27;
            this.label23.Text = "IPI";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(265, 62);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(30, 15);
            this.label22.TabIndex = 24;
            this.label22.Text = "ICMS";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(265, 38);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(39, 15);
            this.label21.TabIndex = 21;
            this.label21.Text = "Imposto";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(359, 38);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(73, 15);
            this.label19.TabIndex = 22;
            this.label19.Text = "CST de Entrada";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(537, 38);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(65, 15);
            this.label18.TabIndex = 23;
            this.label18.Text = "CST de Saída";
            // 
            // cmCSTEntradaICMS
            // 
            this.cmCSTEntradaICMS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmCSTEntradaICMS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmCSTEntradaICMS.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmCSTEntradaICMS.FormattingEnabled = true;
            this.cmCSTEntradaICMS.Location = new System.Drawing.Point(320, 62);
            this.cmCSTEntradaICMS.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmCSTEntradaICMS.Name = "cmCSTEntradaICMS";
            this.cmCSTEntradaICMS.Size = new System.Drawing.Size(189, 23);
            this.cmCSTEntradaICMS.TabIndex = 25;
            this.cmCSTEntradaICMS.Leave += new System.EventHandler(this.cmCSTEntradaICMS_Leave);
            // 
            // cmCSTSaidaICMS
            // 
            this.cmCSTSaidaICMS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmCSTSaidaICMS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmCSTSaidaICMS.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmCSTSaidaICMS.FormattingEnabled = true;
            this.cmCSTSaidaICMS.Location = new System.Drawing.Point(526, 62);
            this.cmCSTSaidaICMS.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmCSTSaidaICMS.Name = "cmCSTSaidaICMS";
            this.cmCSTSaidaICMS.Leave += new System.EventHandler(this.cmCSTSaidaICMS_Leave);
            this.cmCSTSaidaICMS.Size = new System.Drawing.Size(189, 23);
            this.cmCSTSaidaICMS.TabIndex = 26;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(251, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(474, 185);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox2.Controls.Add(this.label32);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Location = new System.Drawing.Point(731, 14);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(300, 235);
            this.groupBox2.TabIndex = 38;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Tributação para Cupom";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(13, 79);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(98, 15);
            this.label32.TabIndex = 0;
            this.label32.Text = "CST ICMS do Cupom";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(742, 84);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(111, 15);
            this.label6.TabIndex = 228;
            this.label6.Text = "CST de ICMS do Cupom";
            // 
            // tabEstoque
            // 
            this.tabEstoque.AutoScrollMargin = new System.Drawing.Size(0, 240);
            this.tabEstoque.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabEstoque.Controls.Add(this.cmLimiteDisponivel);
            this.tabEstoque.Controls.Add(this.label73);
            this.tabEstoque.Controls.Add(this.cmPagarAtraso);
            this.tabEstoque.Controls.Add(this.label71);
            this.tabEstoque.Controls.Add(this.cmPagarAberto);
            this.tabEstoque.Controls.Add(this.label69);
            this.tabEstoque.Controls.Add(this.cmReceberAtraso);
            this.tabEstoque.Controls.Add(this.label67);
            this.tabEstoque.Controls.Add(this.cmReceberAberto);
            this.tabEstoque.Controls.Add(this.label65);
            this.tabEstoque.Controls.Add(this.cmMorAtrasoFinanceiro);
            this.tabEstoque.Controls.Add(this.label63);
            this.tabEstoque.Controls.Add(this.cmAtrasoMedioFinanceiro);
            this.tabEstoque.Controls.Add(this.label61);
            this.tabEstoque.Controls.Add(this.cmNumCompras);
            this.tabEstoque.Controls.Add(this.label59);
            this.tabEstoque.Controls.Add(this.cmRendaFinanceira);
            this.tabEstoque.Controls.Add(this.label57);
            this.tabEstoque.Controls.Add(this.label56);
            this.tabEstoque.Controls.Add(this.cmDesde);
            this.tabEstoque.Controls.Add(this.cmAberto);
            this.tabEstoque.Controls.Add(this.cmLiquidado);
            this.tabEstoque.Controls.Add(this.cmAPagar);
            this.tabEstoque.Controls.Add(this.cmAReceber);
            this.tabEstoque.Controls.Add(this.cmPesquisarFichaFinanceira);
            this.tabEstoque.Controls.Add(this.cmFichaFinanceira);
            this.tabEstoque.Location = new System.Drawing.Point(4, 24);
            this.tabEstoque.Name = "tabEstoque";
            this.tabEstoque.Padding = new System.Windows.Forms.Padding(3);
            this.tabEstoque.Size = new System.Drawing.Size(1041, 532);
            this.tabEstoque.TabIndex = 1;
            this.tabEstoque.Text = "Estoque";
            this.tabEstoque.UseVisualStyleBackColor = true;
            // 
            // cmLimiteDisponivel
            // 
            this.cmLimiteDisponivel.AutoSize = true;
            this.cmLimiteDisponivel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmLimiteDisponivel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmLimiteDisponivel.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmLimiteDisponivel.Location = new System.Drawing.Point(85, 379);
            this.cmLimiteDisponivel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmLimiteDisponivel.MinimumSize = new System.Drawing.Size(80, 2);
            this.cmLimiteDisponivel.Name = "cmLimiteDisponivel";
            this.cmLimiteDisponivel.Size = new System.Drawing.Size(80, 17);
            this.cmLimiteDisponivel.TabIndex = 33;
            this.cmLimiteDisponivel.Text = "0,00";
            this.cmLimiteDisponivel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label73.Location = new System.Drawing.Point(6, 379);
            this.label73.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(77, 15);
            this.label73.TabIndex = 32;
            this.label73.Text = "Limite Disponível";
            // 
            // cmPagarAtraso
            // 
            this.cmPagarAtraso.AutoSize = true;
            this.cmPagarAtraso.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmPagarAtraso.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmPagarAtraso.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmPagarAtraso.Location = new System.Drawing.Point(85, 358);
            this.cmPagarAtraso.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmPagarAtraso.MinimumSize = new System.Drawing.Size(80, 2);
            this.cmPagarAtraso.Name = "cmPagarAtraso";
            this.cmPagarAtraso.Size = new System.Drawing.Size(80, 17);
            this.cmPagarAtraso.TabIndex = 31;
            this.cmPagarAtraso.Text = "0,00";
            this.cmPagarAtraso.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label71.Location = new System.Drawing.Point(6, 358);
            this.label71.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(60, 15);
            this.label71.TabIndex = 30;
            this.label71.Text = "Pagar Atraso";
            // 
            // cmPagarAberto
            // 
            this.cmPagarAberto.AutoSize = true;
            this.cmPagarAberto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmPagarAberto.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmPagarAberto.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmPagarAberto.Location = new System.Drawing.Point(85, 337);
            this.cmPagarAberto.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmPagarAberto.MinimumSize = new System.Drawing.Size(80, 2);
            this.cmPagarAberto.Name = "cmPagarAberto";
            this.cmPagarAberto.Size = new System.Drawing.Size(80, 17);
            this.cmPagarAberto.TabIndex = 29;
            this.cmPagarAberto.Text = "0,00";
            this.cmPagarAberto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label69.Location = new System.Drawing.Point(6, 337);
            this.label69.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(60, 15);
            this.label69.TabIndex = 28;
            this.label69.Text = "Pagar Aberto";
            // 
            // cmReceberAtraso
            // 
            this.cmReceberAtraso.AutoSize = true;
            this.cmReceberAtraso.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmReceberAtraso.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmReceberAtraso.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmReceberAtraso.Location = new System.Drawing.Point(85, 316);
            this.cmReceberAtraso.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmReceberAtraso.MinimumSize = new System.Drawing.Size(80, 2);
            this.cmReceberAtraso.Name = "cmReceberAtraso";
            this.cmReceberAtraso.Size = new System.Drawing.Size(80, 17);
            this.cmReceberAtraso.TabIndex = 27;
            this.cmReceberAtraso.Text = "0,00";
            this.cmReceberAtraso.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label67.Location = new System.Drawing.Point(6, 316);
            this.label67.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(71, 15);
            this.label67.TabIndex = 26;
            this.label67.Text = "Receber Atraso";
            // 
            // cmReceberAberto
            // 
            this.cmReceberAberto.AutoSize = true;
            this.cmReceberAberto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmReceberAberto.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmReceberAberto.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmReceberAberto.Location = new System.Drawing.Point(85, 295);
            this.cmReceberAberto.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmReceberAberto.MinimumSize = new System.Drawing.Size(80, 2);
            this.cmReceberAberto.Name = "cmReceberAberto";
            this.cmReceberAberto.Size = new System.Drawing.Size(80, 17);
            this.cmReceberAberto.TabIndex = 25;
            this.cmReceberAberto.Text = "0,00";
            this.cmReceberAberto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label65.Location = new System.Drawing.Point(6, 295);
            this.label65.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(71, 15);
            this.label65.TabIndex = 24;
            this.label65.Text = "Receber Aberto";
            // 
            // cmMorAtrasoFinanceiro
            // 
            this.cmMorAtrasoFinanceiro.AutoSize = true;
            this.cmMorAtrasoFinanceiro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmMorAtrasoFinanceiro.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmMorAtrasoFinanceiro.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmMorAtrasoFinanceiro.Location = new System.Drawing.Point(85, 274);
            this.cmMorAtrasoFinanceiro.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmMorAtrasoFinanceiro.MinimumSize = new System.Drawing.Size(80, 2);
            this.cmMorAtrasoFinanceiro.Name = "cmMorAtrasoFinanceiro";
            this.cmMorAtrasoFinanceiro.Size = new System.Drawing.Size(80, 17);
            this.cmMorAtrasoFinanceiro.TabIndex = 23;
            this.cmMorAtrasoFinanceiro.Text = "0,00";
            this.cmMorAtrasoFinanceiro.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label63.Location = new System.Drawing.Point(6, 274);
            this.label63.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(59, 15);
            this.label63.TabIndex = 22;
            this.label63.Text = "Maior Atraso";
            // 
            // cmAtrasoMedioFinanceiro
            // 
            this.cmAtrasoMedioFinanceiro.AutoSize = true;
            this.cmAtrasoMedioFinanceiro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmAtrasoMedioFinanceiro.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmAtrasoMedioFinanceiro.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmAtrasoMedioFinanceiro.Location = new System.Drawing.Point(85, 253);
            this.cmAtrasoMedioFinanceiro.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmAtrasoMedioFinanceiro.MinimumSize = new System.Drawing.Size(80, 2);
            this.cmAtrasoMedioFinanceiro.Name = "cmAtrasoMedioFinanceiro";
            this.cmAtrasoMedioFinanceiro.Size = new System.Drawing.Size(80, 17);
            this.cmAtrasoMedioFinanceiro.TabIndex = 21;
            this.cmAtrasoMedioFinanceiro.Text = "0,00";
            this.cmAtrasoMedioFinanceiro.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label61.Location = new System.Drawing.Point(6, 253);
            this.label61.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(61, 15);
            this.label61.TabIndex = 20;
            this.label61.Text = "Atraso Médio";
            // 
            // cmNumCompras
            // 
            this.cmNumCompras.AutoSize = true;
            this.cmNumCompras.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmNumCompras.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmNumCompras.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmNumCompras.Location = new System.Drawing.Point(85, 232);
            this.cmNumCompras.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmNumCompras.MinimumSize = new System.Drawing.Size(80, 2);
            this.cmNumCompras.Name = "cmNumCompras";
            this.cmNumCompras.Size = new System.Drawing.Size(80, 17);
            this.cmNumCompras.TabIndex = 19;
            this.cmNumCompras.Text = "0,00";
            this.cmNumCompras.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label59.Location = new System.Drawing.Point(6, 232);
            this.label59.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(68, 15);
            this.label59.TabIndex = 18;
            this.label59.Text = "Núm Compras";
            // 
            // cmRendaFinanceira
            // 
            this.cmRendaFinanceira.AutoSize = true;
            this.cmRendaFinanceira.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmRendaFinanceira.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmRendaFinanceira.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmRendaFinanceira.Location = new System.Drawing.Point(85, 211);
            this.cmRendaFinanceira.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmRendaFinanceira.MinimumSize = new System.Drawing.Size(80, 2);
            this.cmRendaFinanceira.Name = "cmRendaFinanceira";
            this.cmRendaFinanceira.Size = new System.Drawing.Size(80, 17);
            this.cmRendaFinanceira.TabIndex = 17;
            this.cmRendaFinanceira.Text = "0,00";
            this.cmRendaFinanceira.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label57.Location = new System.Drawing.Point(6, 211);
            this.label57.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(34, 15);
            this.label57.TabIndex = 16;
            this.label57.Text = "Renda";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label56.Location = new System.Drawing.Point(12, 150);
            this.label56.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(33, 15);
            this.label56.TabIndex = 15;
            this.label56.Text = "Desde";
            // 
            // cmDesde
            // 
            this.cmDesde.CustomFormat = "dd/mm/yyyy";
            this.cmDesde.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.cmDesde.Location = new System.Drawing.Point(50, 150);
            this.cmDesde.Name = "cmDesde";
            this.cmDesde.Size = new System.Drawing.Size(69, 20);
            this.cmDesde.TabIndex = 14;
            this.cmDesde.TabStop = false;
            // 
            // cmAberto
            // 
            this.cmAberto.AutoSize = true;
            this.cmAberto.Checked = true;
            this.cmAberto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cmAberto.Location = new System.Drawing.Point(15, 110);
            this.cmAberto.Name = "cmAberto";
            this.cmAberto.Size = new System.Drawing.Size(52, 19);
            this.cmAberto.TabIndex = 12;
            this.cmAberto.TabStop = false;
            this.cmAberto.Text = "Aberto";
            this.cmAberto.UseVisualStyleBackColor = true;
            // 
            // cmLiquidado
            // 
            this.cmLiquidado.AutoSize = true;
            this.cmLiquidado.Checked = true;
            this.cmLiquidado.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cmLiquidado.Location = new System.Drawing.Point(15, 130);
            this.cmLiquidado.Name = "cmLiquidado";
            this.cmLiquidado.Size = new System.Drawing.Size(65, 19);
            this.cmLiquidado.TabIndex = 11;
            this.cmLiquidado.TabStop = false;
            this.cmLiquidado.Text = "Liquidado";
            this.cmLiquidado.UseVisualStyleBackColor = true;
            // 
            // cmAPagar
            // 
            this.cmAPagar.AutoSize = true;
            this.cmAPagar.Checked = true;
            this.cmAPagar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cmAPagar.Location = new System.Drawing.Point(15, 90);
            this.cmAPagar.Name = "cmAPagar";
            this.cmAPagar.Size = new System.Drawing.Size(59, 19);
            this.cmAPagar.TabIndex = 10;
            this.cmAPagar.TabStop = false;
            this.cmAPagar.Text = "A Pagar";
            this.cmAPagar.UseVisualStyleBackColor = true;
            // 
            // cmAReceber
            // 
            this.cmAReceber.AutoSize = true;
            this.cmAReceber.Checked = true;
            this.cmAReceber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cmAReceber.Location = new System.Drawing.Point(15, 70);
            this.cmAReceber.Name = "cmAReceber";
            this.cmAReceber.Size = new System.Drawing.Size(70, 19);
            this.cmAReceber.TabIndex = 9;
            this.cmAReceber.TabStop = false;
            this.cmAReceber.Text = "A Receber";
            this.cmAReceber.UseVisualStyleBackColor = true;
            // 
            // cmPesquisarFichaFinanceira
            // 
            this.cmPesquisarFichaFinanceira.Image = global::Visao.Properties.Resources.Pesquisar;
            this.cmPesquisarFichaFinanceira.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmPesquisarFichaFinanceira.Location = new System.Drawing.Point(5, 6);
            this.cmPesquisarFichaFinanceira.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmPesquisarFichaFinanceira.Name = "cmPesquisarFichaFinanceira";
            this.cmPesquisarFichaFinanceira.Size = new System.Drawing.Size(114, 46);
            this.cmPesquisarFichaFinanceira.TabIndex = 5;
            this.cmPesquisarFichaFinanceira.Text = "Buscar Ficha";
            this.cmPesquisarFichaFinanceira.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmPesquisarFichaFinanceira.UseVisualStyleBackColor = true;
            this.cmPesquisarFichaFinanceira.Click += new System.EventHandler(this.cmPesquisarFichaFinanceira_Click);
            // 
            // cmFichaFinanceira
            // 
            this.cmFichaFinanceira.FullRowSelect = true;
            this.cmFichaFinanceira.GridLines = true;
            this.cmFichaFinanceira.Location = new System.Drawing.Point(174, 6);
            this.cmFichaFinanceira.Name = "cmFichaFinanceira";
            this.cmFichaFinanceira.Size = new System.Drawing.Size(831, 547);
            this.cmFichaFinanceira.TabIndex = 0;
            this.cmFichaFinanceira.UseCompatibleStateImageBehavior = false;
            this.cmFichaFinanceira.View = System.Windows.Forms.View.Details;
            // 
            // tabEstoquesLocais
            // 
            this.tabEstoquesLocais.Location = new System.Drawing.Point(4, 24);
            this.tabEstoquesLocais.Name = "tabEstoquesLocais";
            this.tabEstoquesLocais.Size = new System.Drawing.Size(1041, 532);
            this.tabEstoquesLocais.TabIndex = 5;
            this.tabEstoquesLocais.Text = "Estoques Locais";
            this.tabEstoquesLocais.UseVisualStyleBackColor = true;
            // 
            // tabConcorrencia
            // 
            this.tabConcorrencia.Location = new System.Drawing.Point(4, 24);
            this.tabConcorrencia.Name = "tabConcorrencia";
            this.tabConcorrencia.Size = new System.Drawing.Size(1041, 532);
            this.tabConcorrencia.TabIndex = 6;
            this.tabConcorrencia.Text = "Concorrência";
            this.tabConcorrencia.UseVisualStyleBackColor = true;
            // 
            // tabMix
            // 
            this.tabMix.Location = new System.Drawing.Point(4, 24);
            this.tabMix.Name = "tabMix";
            this.tabMix.Size = new System.Drawing.Size(1041, 532);
            this.tabMix.TabIndex = 7;
            this.tabMix.Text = "Mix";
            this.tabMix.UseVisualStyleBackColor = true;
            // 
            // tabPerfil
            // 
            this.tabPerfil.Location = new System.Drawing.Point(4, 24);
            this.tabPerfil.Name = "tabPerfil";
            this.tabPerfil.Size = new System.Drawing.Size(1041, 532);
            this.tabPerfil.TabIndex = 8;
            this.tabPerfil.Text = "Perfil";
            this.tabPerfil.UseVisualStyleBackColor = true;
            // 
            // tabExtrato
            // 
            this.tabExtrato.Controls.Add(this.button1);
            this.tabExtrato.Controls.Add(this.label84);
            this.tabExtrato.Controls.Add(this.cmDesdeExtrato);
            this.tabExtrato.Controls.Add(this.cmCompra);
            this.tabExtrato.Controls.Add(this.cmVenda);
            this.tabExtrato.Controls.Add(this.cmExtrato);
            this.tabExtrato.Location = new System.Drawing.Point(4, 24);
            this.tabExtrato.Name = "tabExtrato";
            this.tabExtrato.Padding = new System.Windows.Forms.Padding(3);
            this.tabExtrato.Size = new System.Drawing.Size(1041, 532);
            this.tabExtrato.TabIndex = 2;
            this.tabExtrato.Text = "Extrato";
            this.tabExtrato.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Image = global::Visao.Properties.Resources.Pesquisar;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(5, 18);
            this.button1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(114, 46);
            this.button1.TabIndex = 59;
            this.button1.Text = "Buscar Extrato";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.cmPesquisarExtrato_Click);
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label84.Location = new System.Drawing.Point(12, 127);
            this.label84.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(33, 15);
            this.label84.TabIndex = 40;
            this.label84.Text = "Desde";
            // 
            // cmDesdeExtrato
            // 
            this.cmDesdeExtrato.CustomFormat = "dd/mm/yyyy";
            this.cmDesdeExtrato.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.cmDesdeExtrato.Location = new System.Drawing.Point(50, 127);
            this.cmDesdeExtrato.Name = "cmDesdeExtrato";
            this.cmDesdeExtrato.Size = new System.Drawing.Size(69, 20);
            this.cmDesdeExtrato.TabIndex = 39;
            this.cmDesdeExtrato.TabStop = false;
            // 
            // cmCompra
            // 
            this.cmCompra.AutoSize = true;
            this.cmCompra.Checked = true;
            this.cmCompra.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cmCompra.Location = new System.Drawing.Point(11, 102);
            this.cmCompra.Name = "cmCompra";
            this.cmCompra.Size = new System.Drawing.Size(59, 19);
            this.cmCompra.TabIndex = 36;
            this.cmCompra.TabStop = false;
            this.cmCompra.Text = "Compra";
            this.cmCompra.UseVisualStyleBackColor = true;
            // 
            // cmVenda
            // 
            this.cmVenda.AutoSize = true;
            this.cmVenda.Checked = true;
            this.cmVenda.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cmVenda.Location = new System.Drawing.Point(11, 82);
            this.cmVenda.Name = "cmVenda";
            this.cmVenda.Size = new System.Drawing.Size(52, 19);
            this.cmVenda.TabIndex = 35;
            this.cmVenda.TabStop = false;
            this.cmVenda.Text = "Venda";
            this.cmVenda.UseVisualStyleBackColor = true;
            // 
            // cmExtrato
            // 
            this.cmExtrato.FullRowSelect = true;
            this.cmExtrato.GridLines = true;
            this.cmExtrato.Location = new System.Drawing.Point(125, 6);
            this.cmExtrato.Name = "cmExtrato";
            this.cmExtrato.Size = new System.Drawing.Size(889, 547);
            this.cmExtrato.TabIndex = 34;
            this.cmExtrato.UseCompatibleStateImageBehavior = false;
            this.cmExtrato.View = System.Windows.Forms.View.Details;
            // 
            // tabTributacao
            // 
            this.tabTributacao.Location = new System.Drawing.Point(4, 24);
            this.tabTributacao.Name = "tabTributacao";
            this.tabTributacao.Size = new System.Drawing.Size(1041, 532);
            this.tabTributacao.TabIndex = 4;
            this.tabTributacao.Text = "Tributação";
            this.tabTributacao.UseVisualStyleBackColor = true;
            // 
            // tabAlternativo
            // 
            this.tabAlternativo.Controls.Add(this.cmAlternativos);
            this.tabAlternativo.Location = new System.Drawing.Point(4, 24);
            this.tabAlternativo.Name = "tabAlternativo";
            this.tabAlternativo.Size = new System.Drawing.Size(1041, 532);
            this.tabAlternativo.TabIndex = 9;
            this.tabAlternativo.Text = "Códigos Alternativos";
            this.tabAlternativo.UseVisualStyleBackColor = true;
            // 
            // cmAlternativos
            // 
            this.cmAlternativos.FullRowSelect = true;
            this.cmAlternativos.GridLines = true;
            this.cmAlternativos.Location = new System.Drawing.Point(3, 0);
            this.cmAlternativos.Name = "cmAlternativos";
            this.cmAlternativos.Size = new System.Drawing.Size(1037, 529);
            this.cmAlternativos.TabIndex = 36;
            this.cmAlternativos.TabStop = false;
            this.cmAlternativos.UseCompatibleStateImageBehavior = false;
            this.cmAlternativos.View = System.Windows.Forms.View.Details;
            // 
            // CmIsencaoST
            // 
            this.CmIsencaoST.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmIsencaoST.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmIsencaoST.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmIsencaoST.FormattingEnabled = true;
            this.CmIsencaoST.Location = new System.Drawing.Point(447, 245);
            this.CmIsencaoST.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmIsencaoST.Name = "CmIsencaoST";
            this.CmIsencaoST.Size = new System.Drawing.Size(62, 23);
            this.CmIsencaoST.TabIndex = 37;
            this.CmIsencaoST.Leave += new System.EventHandler(this.CmIsencaoST_Leave);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(259, 248);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(145, 15);
            this.label27.TabIndex = 36;
            this.label27.Text = "Isenção de Substituição Tributária";
            // 
            // CmOrgaoFiscalizador
            // 
            this.CmOrgaoFiscalizador.Location = new System.Drawing.Point(117, 245);
            this.CmOrgaoFiscalizador.MaxLength = 32;
            this.CmOrgaoFiscalizador.Name = "CmOrgaoFiscalizador";
            this.CmOrgaoFiscalizador.Size = new System.Drawing.Size(128, 20);
            this.CmOrgaoFiscalizador.TabIndex = 19;
            this.CmOrgaoFiscalizador.Leave += new System.EventHandler(this.CmOrgaoFiscalizador_Leave);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(14, 248);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(85, 15);
            this.label31.TabIndex = 18;
            this.label31.Text = "Órgão Fiscalizador";
            // 
            // fmProdutos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1069, 662);
            this.Controls.Add(this.cmTab);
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
            this.Name = "fmProdutos";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Produtos";
            this.Load += new System.EventHandler(this.fmProdutos_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmProdutos_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmProdutos_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.cmTab.ResumeLayout(false);
            this.tabCadastro.ResumeLayout(false);
            this.tabCadastro.PerformLayout();
            this.cmControles.ResumeLayout(false);
            this.cmControles.PerformLayout();
            this.tabFiscal.ResumeLayout(false);
            this.tabFiscal.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabEstoque.ResumeLayout(false);
            this.tabEstoque.PerformLayout();
            this.tabExtrato.ResumeLayout(false);
            this.tabExtrato.PerformLayout();
            this.tabAlternativo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
