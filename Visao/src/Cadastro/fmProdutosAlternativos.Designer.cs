namespace Visao.Cadastro
{
    partial class fmProdutosAlternativos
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmProdutosAlternativos));
            this.label1 = new System.Windows.Forms.Label();
            this.cmEditar = new System.Windows.Forms.Button();
            this.cmExcluir = new System.Windows.Forms.Button();
            this.cmSair = new System.Windows.Forms.Button();
            this.cmFuncoes = new System.Windows.Forms.ComboBox();
            this.cmCodigo = new System.Windows.Forms.TextBox();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmProduto = new System.Windows.Forms.TextBox();
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.cmTab = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.cmGrade = new System.Windows.Forms.ComboBox();
            this.cmProporcaoPreco = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cmTipoProporcao = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmUnidade = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmVaiParaPalm = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.cmVaiParaPDV = new System.Windows.Forms.ComboBox();
            this.cmNome = new System.Windows.Forms.TextBox();
            this.cmProporcao = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.cmTipo = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmPrecoBase = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmTabela = new System.Windows.Forms.DataGridView();
            this.label15 = new System.Windows.Forms.Label();
            this.cmProdutoNome = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.CmVaiParaECommerce = new System.Windows.Forms.ComboBox();
            this.CmGTIN = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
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
            this.label1.Location = new System.Drawing.Point(17, 12);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Código Alternativo";
            // 
            // cmEditar
            // 
            this.cmEditar.Image = global::Visao.Properties.Resources.Incluir;
            this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmEditar.Location = new System.Drawing.Point(155, 421);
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
            this.cmExcluir.Location = new System.Drawing.Point(223, 421);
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
            this.cmSair.Location = new System.Drawing.Point(291, 421);
            this.cmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(67, 46);
            this.cmSair.TabIndex = 7;
            this.cmSair.Text = "Sair";
            this.cmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmSair.UseVisualStyleBackColor = true;
            this.cmSair.Click += new System.EventHandler(this.cmSair_Click);
            // 
            // cmFuncoes
            // 
            this.cmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFuncoes.FormattingEnabled = true;
            this.cmFuncoes.Location = new System.Drawing.Point(287, 12);
            this.cmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new System.Drawing.Size(247, 23);
            this.cmFuncoes.TabIndex = 9;
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // cmCodigo
            // 
            this.cmCodigo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cmCodigo.Location = new System.Drawing.Point(107, 12);
            this.cmCodigo.MaxLength = 16;
            this.cmCodigo.Name = "cmCodigo";
            this.cmCodigo.Size = new System.Drawing.Size(104, 20);
            this.cmCodigo.TabIndex = 1;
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
            // cmProduto
            // 
            this.cmProduto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cmProduto.Location = new System.Drawing.Point(107, 46);
            this.cmProduto.MaxLength = 16;
            this.cmProduto.Name = "cmProduto";
            this.cmProduto.Leave += new System.EventHandler(this.cmProduto_Leave);
            this.cmProduto.Size = new System.Drawing.Size(104, 20);
            this.cmProduto.TabIndex = 3;
            this.cmTip.SetToolTip(this.cmProduto, "Entre com o código\r\n");
            // 
            // cmErro
            // 
            this.cmErro.ContainerControl = this;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.cmTab);
            this.tabControl1.Location = new System.Drawing.Point(10, 91);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(532, 324);
            this.tabControl1.TabIndex = 4;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.CmGTIN);
            this.cmTab.Controls.Add(this.label7);
            this.cmTab.Controls.Add(this.label6);
            this.cmTab.Controls.Add(this.CmVaiParaECommerce);
            this.cmTab.Controls.Add(this.label5);
            this.cmTab.Controls.Add(this.cmGrade);
            this.cmTab.Controls.Add(this.cmProporcaoPreco);
            this.cmTab.Controls.Add(this.label3);
            this.cmTab.Controls.Add(this.label9);
            this.cmTab.Controls.Add(this.cmTipoProporcao);
            this.cmTab.Controls.Add(this.label11);
            this.cmTab.Controls.Add(this.cmUnidade);
            this.cmTab.Controls.Add(this.label8);
            this.cmTab.Controls.Add(this.cmVaiParaPalm);
            this.cmTab.Controls.Add(this.label29);
            this.cmTab.Controls.Add(this.cmVaiParaPDV);
            this.cmTab.Controls.Add(this.cmNome);
            this.cmTab.Controls.Add(this.cmProporcao);
            this.cmTab.Controls.Add(this.label20);
            this.cmTab.Controls.Add(this.label14);
            this.cmTab.Controls.Add(this.cmTipo);
            this.cmTab.Controls.Add(this.label4);
            this.cmTab.Controls.Add(this.cmPrecoBase);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(524, 296);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Código";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(283, 218);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 15);
            this.label5.TabIndex = 22;
            this.label5.Text = "Grade";
            // 
            // cmGrade
            // 
            this.cmGrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmGrade.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmGrade.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmGrade.FormattingEnabled = true;
            this.cmGrade.Location = new System.Drawing.Point(401, 218);
            this.cmGrade.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmGrade.Name = "cmGrade";
            this.cmGrade.Leave += new System.EventHandler(this.cmGrade_Leave);
            this.cmGrade.Size = new System.Drawing.Size(98, 23);
            this.cmGrade.TabIndex = 23;
            // 
            // cmProporcaoPreco
            // 
            this.cmProporcaoPreco.Location = new System.Drawing.Point(401, 180);
            this.cmProporcaoPreco.MaxLength = 16;
            this.cmProporcaoPreco.Name = "cmProporcaoPreco";
            this.cmProporcaoPreco.Leave += new System.EventHandler(this.cmProporcaoPreco_Leave);
            this.cmProporcaoPreco.Size = new System.Drawing.Size(102, 20);
            this.cmProporcaoPreco.TabIndex = 21;
            this.cmProporcaoPreco.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(283, 180);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 15);
            this.label3.TabIndex = 20;
            this.label3.Text = "Proporção para Preço";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(283, 63);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(83, 15);
            this.label9.TabIndex = 14;
            this.label9.Text = "Tipo de Proporção";
            // 
            // cmTipoProporcao
            // 
            this.cmTipoProporcao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmTipoProporcao.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmTipoProporcao.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmTipoProporcao.FormattingEnabled = true;
            this.cmTipoProporcao.Location = new System.Drawing.Point(401, 63);
            this.cmTipoProporcao.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmTipoProporcao.Name = "cmTipoProporcao";
            this.cmTipoProporcao.Leave += new System.EventHandler(this.cmTipoProporcao_Leave);
            this.cmTipoProporcao.Size = new System.Drawing.Size(98, 23);
            this.cmTipoProporcao.TabIndex = 15;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(13, 63);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 15);
            this.label11.TabIndex = 2;
            this.label11.Text = "Unidade";
            // 
            // cmUnidade
            // 
            this.cmUnidade.DisplayMember = "None";
            this.cmUnidade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmUnidade.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmUnidade.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmUnidade.FormattingEnabled = true;
            this.cmUnidade.Location = new System.Drawing.Point(101, 63);
            this.cmUnidade.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmUnidade.Name = "cmUnidade";
            this.cmUnidade.Leave += new System.EventHandler(this.cmUnidade_Leave);
            this.cmUnidade.Size = new System.Drawing.Size(98, 23);
            this.cmUnidade.TabIndex = 3;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(14, 141);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(71, 15);
            this.label8.TabIndex = 6;
            this.label8.Text = "Vai Para Palm?";
            // 
            // cmVaiParaPalm
            // 
            this.cmVaiParaPalm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmVaiParaPalm.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmVaiParaPalm.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmVaiParaPalm.FormattingEnabled = true;
            this.cmVaiParaPalm.Location = new System.Drawing.Point(101, 141);
            this.cmVaiParaPalm.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmVaiParaPalm.Name = "cmVaiParaPalm";
            this.cmVaiParaPalm.Leave += new System.EventHandler(this.cmVaiParaPalm_Leave);
            this.cmVaiParaPalm.Size = new System.Drawing.Size(98, 23);
            this.cmVaiParaPalm.TabIndex = 7;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.Location = new System.Drawing.Point(13, 102);
            this.label29.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(68, 15);
            this.label29.TabIndex = 4;
            this.label29.Text = "Vai Para PDV?";
            // 
            // cmVaiParaPDV
            // 
            this.cmVaiParaPDV.DisplayMember = "None";
            this.cmVaiParaPDV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmVaiParaPDV.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmVaiParaPDV.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmVaiParaPDV.FormattingEnabled = true;
            this.cmVaiParaPDV.Location = new System.Drawing.Point(101, 102);
            this.cmVaiParaPDV.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmVaiParaPDV.Name = "cmVaiParaPDV";
            this.cmVaiParaPDV.Leave += new System.EventHandler(this.cmVaiParaPDV_Leave);
            this.cmVaiParaPDV.Size = new System.Drawing.Size(98, 23);
            this.cmVaiParaPDV.TabIndex = 5;
            // 
            // cmNome
            // 
            this.cmNome.Location = new System.Drawing.Point(101, 27);
            this.cmNome.MaxLength = 40;
            this.cmNome.Name = "cmNome";
            this.cmNome.Size = new System.Drawing.Size(398, 20);
            this.cmNome.TabIndex = 1;
            this.cmNome.Leave += new System.EventHandler(this.cmNome_Leave);
            // 
            // cmProporcao
            // 
            this.cmProporcao.Location = new System.Drawing.Point(397, 102);
            this.cmProporcao.MaxLength = 16;
            this.cmProporcao.Name = "cmProporcao";
            this.cmProporcao.Size = new System.Drawing.Size(102, 20);
            this.cmProporcao.TabIndex = 17;
            this.cmProporcao.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmProporcao.Leave += new System.EventHandler(this.cmProporcao_Leave);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(283, 102);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(106, 15);
            this.label20.TabIndex = 16;
            this.label20.Text = "Proporção para Estoque";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(10, 218);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(70, 15);
            this.label14.TabIndex = 10;
            this.label14.Text = "Tipo de Código";
            // 
            // cmTipo
            // 
            this.cmTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmTipo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmTipo.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmTipo.FormattingEnabled = true;
            this.cmTipo.Location = new System.Drawing.Point(101, 218);
            this.cmTipo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmTipo.Name = "cmTipo";
            this.cmTipo.Size = new System.Drawing.Size(98, 23);
            this.cmTipo.TabIndex = 11;
            this.cmTipo.Leave += new System.EventHandler(this.cmTipo_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(283, 141);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(97, 15);
            this.label4.TabIndex = 18;
            this.label4.Text = "Preço Base de Venda";
            // 
            // cmPrecoBase
            // 
            this.cmPrecoBase.DisplayMember = "None";
            this.cmPrecoBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmPrecoBase.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmPrecoBase.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmPrecoBase.FormattingEnabled = true;
            this.cmPrecoBase.Location = new System.Drawing.Point(401, 141);
            this.cmPrecoBase.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmPrecoBase.Name = "cmPrecoBase";
            this.cmPrecoBase.Leave += new System.EventHandler(this.cmPrecoBase_Leave);
            this.cmPrecoBase.Size = new System.Drawing.Size(98, 23);
            this.cmPrecoBase.TabIndex = 19;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(14, 27);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Nome Alternativo";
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
            this.cmTabela.Location = new System.Drawing.Point(548, 12);
            this.cmTabela.Name = "cmTabela";
            this.cmTabela.ReadOnly = true;
            this.cmTabela.RowHeadersVisible = false;
            this.cmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cmTabela.Size = new System.Drawing.Size(492, 455);
            this.cmTabela.TabIndex = 8;
            this.cmTabela.TabStop = false;
            this.cmTabela.Click += new System.EventHandler(this.cmTabela_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(17, 46);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(74, 15);
            this.label15.TabIndex = 2;
            this.label15.Text = "Código Principal";
            // 
            // cmProdutoNome
            // 
            this.cmProdutoNome.AutoSize = true;
            this.cmProdutoNome.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmProdutoNome.Location = new System.Drawing.Point(216, 46);
            this.cmProdutoNome.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmProdutoNome.Name = "cmProdutoNome";
            this.cmProdutoNome.Size = new System.Drawing.Size(120, 15);
            this.cmProdutoNome.TabIndex = 10;
            this.cmProdutoNome.Text = "Nome do Produto  Principal";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(14, 180);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(84, 15);
            this.label6.TabIndex = 8;
            this.label6.Text = "Vai Para EComm?";
            // 
            // CmVaiParaECommerce
            // 
            this.CmVaiParaECommerce.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmVaiParaECommerce.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmVaiParaECommerce.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmVaiParaECommerce.FormattingEnabled = true;
            this.CmVaiParaECommerce.Location = new System.Drawing.Point(101, 180);
            this.CmVaiParaECommerce.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmVaiParaECommerce.Name = "CmVaiParaECommerce";
            this.CmVaiParaECommerce.Size = new System.Drawing.Size(98, 23);
            this.CmVaiParaECommerce.TabIndex = 9;
            this.CmVaiParaECommerce.Leave += new System.EventHandler(this.CmVaiParaECommerce_Leave);
            // 
            // CmGTIN
            // 
            this.CmGTIN.Location = new System.Drawing.Point(101, 256);
            this.CmGTIN.MaxLength = 14;
            this.CmGTIN.Name = "CmGTIN";
            this.CmGTIN.Size = new System.Drawing.Size(98, 20);
            this.CmGTIN.TabIndex = 13;
            this.CmGTIN.Leave += new System.EventHandler(this.CmGTIN_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(14, 256);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 15);
            this.label7.TabIndex = 12;
            this.label7.Text = "GTIN";
            // 
            // fmProdutosAlternativos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1047, 473);
            this.Controls.Add(this.cmProdutoNome);
            this.Controls.Add(this.cmProduto);
            this.Controls.Add(this.label15);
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
            this.Name = "fmProdutosAlternativos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Códigos Alternativos de Produtos";
            this.Load += new System.EventHandler(this.fmProdutosAlternativos_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmProdutosAlternativos_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmProdutosAlternativos_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmTabela)).EndInit();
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
        private System.Windows.Forms.TextBox cmNome;
        private System.Windows.Forms.TextBox cmProporcao;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmTipo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmPrecoBase;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView cmTabela;
        private System.Windows.Forms.TextBox cmProduto;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox cmProporcaoPreco;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmTipoProporcao;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cmUnidade;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmVaiParaPalm;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox cmVaiParaPDV;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmGrade;
        private System.Windows.Forms.Label cmProdutoNome;
        private System.Windows.Forms.TextBox CmGTIN;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox CmVaiParaECommerce;
    }
}
