namespace Visao.Cadastro
{
    partial class fmTransportadoras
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmTransportadoras));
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
            this.cmEstado = new System.Windows.Forms.ComboBox();
            this.cmCorVeiculo = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmModeloVeiculo = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.cmMarcaVeiculo = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.cmCubagem = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.cmFornecedorNome = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.cmVia = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.cmTipo = new System.Windows.Forms.ComboBox();
            this.cmTipoVeiculo = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.cmEspecieVeiculo = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmAnoVeiculo = new System.Windows.Forms.TextBox();
            this.cmFornecedor = new System.Windows.Forms.TextBox();
            this.cmMunicipio = new System.Windows.Forms.TextBox();
            this.cmEndereco = new System.Windows.Forms.TextBox();
            this.cmNome = new System.Windows.Forms.TextBox();
            this.cmPlaca = new System.Windows.Forms.TextBox();
            this.cmANTT = new System.Windows.Forms.TextBox();
            this.cmPeso = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.cmStatus = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmLista = new System.Windows.Forms.ListView();
            this.label3 = new System.Windows.Forms.Label();
            this.CmFretes = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.cmTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 14);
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
            this.cmEditar.Location = new System.Drawing.Point(361, 324);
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
            this.cmExcluir.Location = new System.Drawing.Point(435, 324);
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
            this.cmSair.Location = new System.Drawing.Point(509, 324);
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
            this.cmFuncoes.Location = new System.Drawing.Point(717, 18);
            this.cmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            this.cmFuncoes.Size = new System.Drawing.Size(264, 23);
            this.cmFuncoes.TabIndex = 7;
            this.cmFuncoes.TabStop = false;
            // 
            // cmCodigo
            // 
            this.cmCodigo.Location = new System.Drawing.Point(89, 14);
            this.cmCodigo.MaxLength = 6;
            this.cmCodigo.Name = "cmCodigo";
            this.cmCodigo.Enter += new System.EventHandler(this.cmCodigo_Enter);
            this.cmCodigo.Size = new System.Drawing.Size(60, 20);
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
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.cmTab);
            this.tabControl1.Location = new System.Drawing.Point(10, 47);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(975, 271);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.AutoScrollMargin = new System.Drawing.Size(0, 240);
            this.cmTab.Controls.Add(this.label3);
            this.cmTab.Controls.Add(this.CmFretes);
            this.cmTab.Controls.Add(this.cmEstado);
            this.cmTab.Controls.Add(this.cmCorVeiculo);
            this.cmTab.Controls.Add(this.label11);
            this.cmTab.Controls.Add(this.cmModeloVeiculo);
            this.cmTab.Controls.Add(this.label46);
            this.cmTab.Controls.Add(this.cmMarcaVeiculo);
            this.cmTab.Controls.Add(this.label45);
            this.cmTab.Controls.Add(this.cmCubagem);
            this.cmTab.Controls.Add(this.label40);
            this.cmTab.Controls.Add(this.cmFornecedorNome);
            this.cmTab.Controls.Add(this.label32);
            this.cmTab.Controls.Add(this.cmVia);
            this.cmTab.Controls.Add(this.label31);
            this.cmTab.Controls.Add(this.cmTipo);
            this.cmTab.Controls.Add(this.cmTipoVeiculo);
            this.cmTab.Controls.Add(this.label25);
            this.cmTab.Controls.Add(this.cmEspecieVeiculo);
            this.cmTab.Controls.Add(this.label12);
            this.cmTab.Controls.Add(this.cmAnoVeiculo);
            this.cmTab.Controls.Add(this.cmFornecedor);
            this.cmTab.Controls.Add(this.cmMunicipio);
            this.cmTab.Controls.Add(this.cmEndereco);
            this.cmTab.Controls.Add(this.cmNome);
            this.cmTab.Controls.Add(this.cmPlaca);
            this.cmTab.Controls.Add(this.cmANTT);
            this.cmTab.Controls.Add(this.cmPeso);
            this.cmTab.Controls.Add(this.label24);
            this.cmTab.Controls.Add(this.label23);
            this.cmTab.Controls.Add(this.label22);
            this.cmTab.Controls.Add(this.label20);
            this.cmTab.Controls.Add(this.label17);
            this.cmTab.Controls.Add(this.label16);
            this.cmTab.Controls.Add(this.label14);
            this.cmTab.Controls.Add(this.cmStatus);
            this.cmTab.Controls.Add(this.label9);
            this.cmTab.Controls.Add(this.label5);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Controls.Add(this.groupBox1);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(967, 243);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Transportador";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // cmEstado
            // 
            this.cmEstado.DisplayMember = "None";
            this.cmEstado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmEstado.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmEstado.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmEstado.FormattingEnabled = true;
            this.cmEstado.Location = new System.Drawing.Point(88, 118);
            this.cmEstado.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEstado.Name = "cmEstado";
            this.cmEstado.Size = new System.Drawing.Size(43, 23);
            this.cmEstado.TabIndex = 7;
            this.cmEstado.Leave += new System.EventHandler(this.cmEstado_Leave);
            // 
            // cmCorVeiculo
            // 
            this.cmCorVeiculo.Location = new System.Drawing.Point(781, 84);
            this.cmCorVeiculo.MaxLength = 24;
            this.cmCorVeiculo.Name = "cmCorVeiculo";
            this.cmCorVeiculo.Size = new System.Drawing.Size(161, 20);
            this.cmCorVeiculo.TabIndex = 31;
            this.cmCorVeiculo.Leave += new System.EventHandler(this.cmCorVeiculo_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Gainsboro;
            this.label11.Location = new System.Drawing.Point(718, 84);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(22, 15);
            this.label11.TabIndex = 30;
            this.label11.Text = "Cor";
            // 
            // cmModeloVeiculo
            // 
            this.cmModeloVeiculo.Location = new System.Drawing.Point(534, 156);
            this.cmModeloVeiculo.MaxLength = 60;
            this.cmModeloVeiculo.Name = "cmModeloVeiculo";
            this.cmModeloVeiculo.Size = new System.Drawing.Size(161, 20);
            this.cmModeloVeiculo.TabIndex = 27;
            this.cmModeloVeiculo.Leave += new System.EventHandler(this.cmModeloVeiculo_Leave);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.BackColor = System.Drawing.Color.Gainsboro;
            this.label46.Location = new System.Drawing.Point(460, 156);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(37, 15);
            this.label46.TabIndex = 26;
            this.label46.Text = "Modelo";
            // 
            // cmMarcaVeiculo
            // 
            this.cmMarcaVeiculo.Location = new System.Drawing.Point(534, 132);
            this.cmMarcaVeiculo.MaxLength = 60;
            this.cmMarcaVeiculo.Name = "cmMarcaVeiculo";
            this.cmMarcaVeiculo.Size = new System.Drawing.Size(161, 20);
            this.cmMarcaVeiculo.TabIndex = 25;
            this.cmMarcaVeiculo.Leave += new System.EventHandler(this.cmMarcaVeiculo_Leave);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.BackColor = System.Drawing.Color.Gainsboro;
            this.label45.Location = new System.Drawing.Point(460, 132);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(33, 15);
            this.label45.TabIndex = 24;
            this.label45.Text = "Marca";
            // 
            // cmCubagem
            // 
            this.cmCubagem.Location = new System.Drawing.Point(784, 180);
            this.cmCubagem.MaxLength = 6;
            this.cmCubagem.Name = "cmCubagem";
            this.cmCubagem.Size = new System.Drawing.Size(51, 20);
            this.cmCubagem.TabIndex = 37;
            this.cmCubagem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmCubagem.Leave += new System.EventHandler(this.cmCubagem_Leave);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.BackColor = System.Drawing.Color.Gainsboro;
            this.label40.Location = new System.Drawing.Point(718, 180);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(47, 15);
            this.label40.TabIndex = 36;
            this.label40.Text = "Cubagem";
            // 
            // cmFornecedorNome
            // 
            this.cmFornecedorNome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmFornecedorNome.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmFornecedorNome.Location = new System.Drawing.Point(168, 184);
            this.cmFornecedorNome.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.cmFornecedorNome.Name = "cmFornecedorNome";
            this.cmFornecedorNome.Size = new System.Drawing.Size(273, 20);
            this.cmFornecedorNome.TabIndex = 16;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new System.Drawing.Point(269, 118);
            this.label32.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(20, 15);
            this.label32.TabIndex = 12;
            this.label32.Text = "Via";
            // 
            // cmVia
            // 
            this.cmVia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmVia.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmVia.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmVia.FormattingEnabled = true;
            this.cmVia.Location = new System.Drawing.Point(313, 118);
            this.cmVia.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmVia.Name = "cmVia";
            this.cmVia.Size = new System.Drawing.Size(128, 23);
            this.cmVia.TabIndex = 13;
            this.cmVia.Leave += new System.EventHandler(this.cmVia_Leave);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new System.Drawing.Point(269, 91);
            this.label31.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(25, 15);
            this.label31.TabIndex = 10;
            this.label31.Text = "Tipo";
            // 
            // cmTipo
            // 
            this.cmTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmTipo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmTipo.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmTipo.FormattingEnabled = true;
            this.cmTipo.Location = new System.Drawing.Point(313, 91);
            this.cmTipo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmTipo.Name = "cmTipo";
            this.cmTipo.Size = new System.Drawing.Size(128, 23);
            this.cmTipo.TabIndex = 11;
            this.cmTipo.Leave += new System.EventHandler(this.cmTipo_Leave);
            // 
            // cmTipoVeiculo
            // 
            this.cmTipoVeiculo.Location = new System.Drawing.Point(534, 108);
            this.cmTipoVeiculo.MaxLength = 60;
            this.cmTipoVeiculo.Name = "cmTipoVeiculo";
            this.cmTipoVeiculo.Size = new System.Drawing.Size(161, 20);
            this.cmTipoVeiculo.TabIndex = 23;
            this.cmTipoVeiculo.Leave += new System.EventHandler(this.cmTipoVeiculo_Leave);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.Gainsboro;
            this.label25.Location = new System.Drawing.Point(460, 84);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(40, 15);
            this.label25.TabIndex = 20;
            this.label25.Text = "Espécie";
            // 
            // cmEspecieVeiculo
            // 
            this.cmEspecieVeiculo.Location = new System.Drawing.Point(534, 84);
            this.cmEspecieVeiculo.MaxLength = 30;
            this.cmEspecieVeiculo.Name = "cmEspecieVeiculo";
            this.cmEspecieVeiculo.Size = new System.Drawing.Size(161, 20);
            this.cmEspecieVeiculo.TabIndex = 21;
            this.cmEspecieVeiculo.Leave += new System.EventHandler(this.cmEspecieVeiculo_Leave);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(11, 118);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 15);
            this.label12.TabIndex = 6;
            this.label12.Text = "Estado";
            // 
            // cmAnoVeiculo
            // 
            this.cmAnoVeiculo.Location = new System.Drawing.Point(783, 108);
            this.cmAnoVeiculo.MaxLength = 16;
            this.cmAnoVeiculo.Name = "cmAnoVeiculo";
            this.cmAnoVeiculo.Size = new System.Drawing.Size(161, 20);
            this.cmAnoVeiculo.TabIndex = 33;
            this.cmAnoVeiculo.Leave += new System.EventHandler(this.cmAnoVeiculo_Leave);
            // 
            // cmFornecedor
            // 
            this.cmFornecedor.Location = new System.Drawing.Point(88, 184);
            this.cmFornecedor.MaxLength = 6;
            this.cmFornecedor.Name = "cmFornecedor";
            this.cmFornecedor.Size = new System.Drawing.Size(53, 20);
            this.cmFornecedor.TabIndex = 15;
            this.cmFornecedor.Leave += new System.EventHandler(this.cmFornecedor_Leave);
            // 
            // cmMunicipio
            // 
            this.cmMunicipio.Location = new System.Drawing.Point(88, 91);
            this.cmMunicipio.MaxLength = 15;
            this.cmMunicipio.Name = "cmMunicipio";
            this.cmMunicipio.Size = new System.Drawing.Size(168, 20);
            this.cmMunicipio.TabIndex = 5;
            this.cmMunicipio.Leave += new System.EventHandler(this.cmMunicipio_Leave);
            // 
            // cmEndereco
            // 
            this.cmEndereco.Location = new System.Drawing.Point(88, 213);
            this.cmEndereco.MaxLength = 40;
            this.cmEndereco.Name = "cmEndereco";
            this.cmEndereco.Size = new System.Drawing.Size(353, 20);
            this.cmEndereco.TabIndex = 18;
            this.cmEndereco.Leave += new System.EventHandler(this.cmEndereco_Leave);
            // 
            // cmNome
            // 
            this.cmNome.Location = new System.Drawing.Point(88, 15);
            this.cmNome.MaxLength = 27;
            this.cmNome.Name = "cmNome";
            this.cmNome.Size = new System.Drawing.Size(168, 20);
            this.cmNome.TabIndex = 1;
            this.cmNome.Leave += new System.EventHandler(this.cmNome_Leave);
            // 
            // cmPlaca
            // 
            this.cmPlaca.Location = new System.Drawing.Point(88, 64);
            this.cmPlaca.MaxLength = 10;
            this.cmPlaca.Name = "cmPlaca";
            this.cmPlaca.Size = new System.Drawing.Size(70, 20);
            this.cmPlaca.TabIndex = 3;
            this.cmPlaca.Leave += new System.EventHandler(this.cmPlaca_Leave);
            // 
            // cmANTT
            // 
            this.cmANTT.Location = new System.Drawing.Point(781, 132);
            this.cmANTT.MaxLength = 16;
            this.cmANTT.Name = "cmANTT";
            this.cmANTT.Size = new System.Drawing.Size(161, 20);
            this.cmANTT.TabIndex = 35;
            this.cmANTT.Leave += new System.EventHandler(this.cmANTT_Leave);
            // 
            // cmPeso
            // 
            this.cmPeso.Location = new System.Drawing.Point(534, 180);
            this.cmPeso.MaxLength = 16;
            this.cmPeso.Name = "cmPeso";
            this.cmPeso.Size = new System.Drawing.Size(51, 20);
            this.cmPeso.TabIndex = 29;
            this.cmPeso.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmPeso.Leave += new System.EventHandler(this.cmPeso_Leave);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(11, 184);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(54, 15);
            this.label24.TabIndex = 14;
            this.label24.Text = "Fornecedor";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Gainsboro;
            this.label23.Location = new System.Drawing.Point(460, 108);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(25, 15);
            this.label23.TabIndex = 22;
            this.label23.Text = "Tipo";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.BackColor = System.Drawing.Color.Gainsboro;
            this.label22.Location = new System.Drawing.Point(718, 132);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(32, 15);
            this.label22.TabIndex = 34;
            this.label22.Text = "ANTT";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.Gainsboro;
            this.label20.Location = new System.Drawing.Point(460, 180);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(28, 15);
            this.label20.TabIndex = 28;
            this.label20.Text = "Peso";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Gainsboro;
            this.label17.Location = new System.Drawing.Point(718, 108);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(23, 15);
            this.label17.TabIndex = 32;
            this.label17.Text = "Ano";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(11, 91);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(46, 15);
            this.label16.TabIndex = 4;
            this.label16.Text = "Município";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(269, 64);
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
            this.cmStatus.Location = new System.Drawing.Point(313, 64);
            this.cmStatus.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmStatus.Name = "cmStatus";
            this.cmStatus.Size = new System.Drawing.Size(128, 23);
            this.cmStatus.TabIndex = 9;
            this.cmStatus.Leave += new System.EventHandler(this.cmStatus_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 213);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 15);
            this.label9.TabIndex = 17;
            this.label9.Text = "Endereço";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(11, 64);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(30, 15);
            this.label5.TabIndex = 2;
            this.label5.Text = "Placa";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(11, 15);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Nome";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Gainsboro;
            this.groupBox1.Location = new System.Drawing.Point(452, 58);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(506, 175);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Veículo";
            // 
            // cmLista
            // 
            this.cmLista.FullRowSelect = true;
            this.cmLista.GridLines = true;
            this.cmLista.Location = new System.Drawing.Point(8, 376);
            this.cmLista.Name = "cmLista";
            this.cmLista.Size = new System.Drawing.Size(973, 203);
            this.cmLista.TabIndex = 0;
            this.cmLista.TabStop = false;
            this.cmLista.UseCompatibleStateImageBehavior = false;
            this.cmLista.View = System.Windows.Forms.View.Details;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(269, 146);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 15);
            this.label3.TabIndex = 38;
            this.label3.Text = "Frete";
            // 
            // CmFretes
            // 
            this.CmFretes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmFretes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmFretes.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmFretes.FormattingEnabled = true;
            this.CmFretes.Location = new System.Drawing.Point(313, 146);
            this.CmFretes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmFretes.Name = "CmFretes";
            this.CmFretes.Leave += new System.EventHandler(this.cmFretes_Leave);
            this.CmFretes.Size = new System.Drawing.Size(128, 23);
            this.CmFretes.TabIndex = 39;
            // 
            // fmTransportadoras
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(989, 590);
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
            this.Name = "fmTransportadoras";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Transportadores";
            this.Load += new System.EventHandler(this.fmTransportadoras_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmTransportadoras_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmTransportadoras_KeyPress);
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
        private System.Windows.Forms.TextBox cmEspecieVeiculo;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox cmAnoVeiculo;
        private System.Windows.Forms.TextBox cmMunicipio;
        private System.Windows.Forms.TextBox cmEndereco;
        private System.Windows.Forms.TextBox cmNome;
        private System.Windows.Forms.TextBox cmPlaca;
        private System.Windows.Forms.TextBox cmANTT;
        private System.Windows.Forms.TextBox cmPeso;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmStatus;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.ComboBox cmVia;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ComboBox cmTipo;
        private System.Windows.Forms.TextBox cmTipoVeiculo;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox cmModeloVeiculo;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox cmMarcaVeiculo;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox cmCubagem;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox cmCorVeiculo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cmEstado;
        private System.Windows.Forms.Label cmFornecedorNome;
        private System.Windows.Forms.TextBox cmFornecedor;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView cmLista;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox CmFretes;
    }
}
