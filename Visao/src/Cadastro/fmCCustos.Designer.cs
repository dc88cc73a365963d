namespace Visao.Cadastro
{
    partial class fmCCustos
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmCCustos));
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
            this.cmGrupoExclusivoNome = new System.Windows.Forms.Label();
            this.cmGrupoExclusivo = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cmFornecedorNome = new System.Windows.Forms.Label();
            this.cmFornecedor = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmFilial = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmGrupo = new System.Windows.Forms.ComboBox();
            this.cmEstado = new System.Windows.Forms.ComboBox();
            this.cmContato = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.cmCEP = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cmFax = new System.Windows.Forms.TextBox();
            this.cmResponsavel = new System.Windows.Forms.TextBox();
            this.cmTelefone = new System.Windows.Forms.TextBox();
            this.cmCidade = new System.Windows.Forms.TextBox();
            this.cmBairro = new System.Windows.Forms.TextBox();
            this.cmEndereco = new System.Windows.Forms.TextBox();
            this.cmNomeReduzido = new System.Windows.Forms.TextBox();
            this.cmNome = new System.Windows.Forms.TextBox();
            this.cmLimite = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.cmStatus = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmTipo = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmEstoque = new System.Windows.Forms.ListView();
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
            this.cmEditar.Location = new System.Drawing.Point(387, 404);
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
            this.cmExcluir.Location = new System.Drawing.Point(455, 404);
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
            this.cmSair.Location = new System.Drawing.Point(523, 404);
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
            this.cmFuncoes.Location = new System.Drawing.Point(728, 12);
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
            this.tabControl1.Size = new System.Drawing.Size(542, 357);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.cmGrupoExclusivoNome);
            this.cmTab.Controls.Add(this.cmGrupoExclusivo);
            this.cmTab.Controls.Add(this.label15);
            this.cmTab.Controls.Add(this.cmFornecedorNome);
            this.cmTab.Controls.Add(this.cmFornecedor);
            this.cmTab.Controls.Add(this.label7);
            this.cmTab.Controls.Add(this.label6);
            this.cmTab.Controls.Add(this.cmFilial);
            this.cmTab.Controls.Add(this.label5);
            this.cmTab.Controls.Add(this.cmGrupo);
            this.cmTab.Controls.Add(this.cmEstado);
            this.cmTab.Controls.Add(this.cmContato);
            this.cmTab.Controls.Add(this.label28);
            this.cmTab.Controls.Add(this.cmCEP);
            this.cmTab.Controls.Add(this.label13);
            this.cmTab.Controls.Add(this.label12);
            this.cmTab.Controls.Add(this.cmFax);
            this.cmTab.Controls.Add(this.cmResponsavel);
            this.cmTab.Controls.Add(this.cmTelefone);
            this.cmTab.Controls.Add(this.cmCidade);
            this.cmTab.Controls.Add(this.cmBairro);
            this.cmTab.Controls.Add(this.cmEndereco);
            this.cmTab.Controls.Add(this.cmNomeReduzido);
            this.cmTab.Controls.Add(this.cmNome);
            this.cmTab.Controls.Add(this.cmLimite);
            this.cmTab.Controls.Add(this.label20);
            this.cmTab.Controls.Add(this.label19);
            this.cmTab.Controls.Add(this.label18);
            this.cmTab.Controls.Add(this.label17);
            this.cmTab.Controls.Add(this.label14);
            this.cmTab.Controls.Add(this.cmStatus);
            this.cmTab.Controls.Add(this.label11);
            this.cmTab.Controls.Add(this.label10);
            this.cmTab.Controls.Add(this.label9);
            this.cmTab.Controls.Add(this.label4);
            this.cmTab.Controls.Add(this.cmTipo);
            this.cmTab.Controls.Add(this.label3);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(534, 329);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "CCusto";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // cmGrupoExclusivoNome
            // 
            this.cmGrupoExclusivoNome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmGrupoExclusivoNome.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmGrupoExclusivoNome.Location = new System.Drawing.Point(364, 95);
            this.cmGrupoExclusivoNome.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.cmGrupoExclusivoNome.Name = "cmGrupoExclusivoNome";
            this.cmGrupoExclusivoNome.Size = new System.Drawing.Size(156, 20);
            this.cmGrupoExclusivoNome.TabIndex = 21;
            // 
            // cmGrupoExclusivo
            // 
            this.cmGrupoExclusivo.Location = new System.Drawing.Point(312, 95);
            this.cmGrupoExclusivo.MaxLength = 6;
            this.cmGrupoExclusivo.Name = "cmGrupoExclusivo";
            this.cmGrupoExclusivo.Size = new System.Drawing.Size(43, 20);
            this.cmGrupoExclusivo.TabIndex = 20;
            this.cmGrupoExclusivo.Leave += new System.EventHandler(this.cmGrupoExclusivo_Leave);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(230, 95);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(77, 15);
            this.label15.TabIndex = 19;
            this.label15.Text = "Gr Op Exclusivo";
            // 
            // cmFornecedorNome
            // 
            this.cmFornecedorNome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmFornecedorNome.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmFornecedorNome.Location = new System.Drawing.Point(364, 68);
            this.cmFornecedorNome.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.cmFornecedorNome.Name = "cmFornecedorNome";
            this.cmFornecedorNome.Size = new System.Drawing.Size(156, 20);
            this.cmFornecedorNome.TabIndex = 18;
            // 
            // cmFornecedor
            // 
            this.cmFornecedor.Location = new System.Drawing.Point(312, 68);
            this.cmFornecedor.MaxLength = 6;
            this.cmFornecedor.Name = "cmFornecedor";
            this.cmFornecedor.Size = new System.Drawing.Size(43, 20);
            this.cmFornecedor.TabIndex = 17;
            this.cmFornecedor.Leave += new System.EventHandler(this.cmFornecedor_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(230, 68);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(54, 15);
            this.label7.TabIndex = 16;
            this.label7.Text = "Fornecedor";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(15, 151);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(26, 15);
            this.label6.TabIndex = 10;
            this.label6.Text = "Filial";
            // 
            // cmFilial
            // 
            this.cmFilial.DisplayMember = "None";
            this.cmFilial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFilial.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmFilial.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmFilial.FormattingEnabled = true;
            this.cmFilial.Location = new System.Drawing.Point(91, 149);
            this.cmFilial.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmFilial.Name = "cmFilial";
            this.cmFilial.Size = new System.Drawing.Size(127, 23);
            this.cmFilial.TabIndex = 11;
            this.cmFilial.Leave += new System.EventHandler(this.cmFilial_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(15, 71);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 15);
            this.label5.TabIndex = 4;
            this.label5.Text = "Grupo";
            // 
            // cmGrupo
            // 
            this.cmGrupo.DisplayMember = "None";
            this.cmGrupo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmGrupo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmGrupo.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmGrupo.FormattingEnabled = true;
            this.cmGrupo.Location = new System.Drawing.Point(91, 68);
            this.cmGrupo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmGrupo.Name = "cmGrupo";
            this.cmGrupo.Size = new System.Drawing.Size(127, 23);
            this.cmGrupo.TabIndex = 5;
            this.cmGrupo.Leave += new System.EventHandler(this.cmGrupo_Leave);
            // 
            // cmEstado
            // 
            this.cmEstado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmEstado.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmEstado.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmEstado.FormattingEnabled = true;
            this.cmEstado.Location = new System.Drawing.Point(85, 298);
            this.cmEstado.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEstado.Name = "cmEstado";
            this.cmEstado.Size = new System.Drawing.Size(41, 23);
            this.cmEstado.TabIndex = 33;
            this.cmEstado.Leave += new System.EventHandler(this.cmEstado_Leave);
            // 
            // cmContato
            // 
            this.cmContato.Location = new System.Drawing.Point(364, 149);
            this.cmContato.MaxLength = 24;
            this.cmContato.Name = "cmContato";
            this.cmContato.Size = new System.Drawing.Size(156, 20);
            this.cmContato.TabIndex = 25;
            this.cmContato.Leave += new System.EventHandler(this.cmContato_Leave);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(230, 149);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(93, 15);
            this.label28.TabIndex = 24;
            this.label28.Text = "Contato para Contato";
            // 
            // cmCEP
            // 
            this.cmCEP.Location = new System.Drawing.Point(160, 301);
            this.cmCEP.MaxLength = 10;
            this.cmCEP.Name = "cmCEP";
            this.cmCEP.Size = new System.Drawing.Size(52, 20);
            this.cmCEP.TabIndex = 35;
            this.cmCEP.Leave += new System.EventHandler(this.cmCEP_Leave);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(131, 301);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(26, 15);
            this.label13.TabIndex = 34;
            this.label13.Text = "CEP";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 301);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 15);
            this.label12.TabIndex = 32;
            this.label12.Text = "Estado";
            // 
            // cmFax
            // 
            this.cmFax.Location = new System.Drawing.Point(91, 209);
            this.cmFax.MaxLength = 14;
            this.cmFax.Name = "cmFax";
            this.cmFax.Size = new System.Drawing.Size(127, 20);
            this.cmFax.TabIndex = 15;
            this.cmFax.Leave += new System.EventHandler(this.cmFax_Leave);
            // 
            // cmResponsavel
            // 
            this.cmResponsavel.Location = new System.Drawing.Point(364, 122);
            this.cmResponsavel.MaxLength = 40;
            this.cmResponsavel.Name = "cmResponsavel";
            this.cmResponsavel.Size = new System.Drawing.Size(156, 20);
            this.cmResponsavel.TabIndex = 23;
            this.cmResponsavel.Leave += new System.EventHandler(this.cmResponsavel_Leave);
            // 
            // cmTelefone
            // 
            this.cmTelefone.Location = new System.Drawing.Point(91, 188);
            this.cmTelefone.MaxLength = 14;
            this.cmTelefone.Name = "cmTelefone";
            this.cmTelefone.Size = new System.Drawing.Size(127, 20);
            this.cmTelefone.TabIndex = 13;
            this.cmTelefone.Leave += new System.EventHandler(this.cmTelefone_Leave);
            // 
            // cmCidade
            // 
            this.cmCidade.Location = new System.Drawing.Point(360, 274);
            this.cmCidade.MaxLength = 35;
            this.cmCidade.Name = "cmCidade";
            this.cmCidade.Size = new System.Drawing.Size(127, 20);
            this.cmCidade.TabIndex = 37;
            this.cmCidade.Leave += new System.EventHandler(this.cmCidade_Leave);
            // 
            // cmBairro
            // 
            this.cmBairro.Location = new System.Drawing.Point(85, 274);
            this.cmBairro.MaxLength = 35;
            this.cmBairro.Name = "cmBairro";
            this.cmBairro.Size = new System.Drawing.Size(127, 20);
            this.cmBairro.TabIndex = 31;
            this.cmBairro.Leave += new System.EventHandler(this.cmBairro_Leave);
            // 
            // cmEndereco
            // 
            this.cmEndereco.Location = new System.Drawing.Point(87, 247);
            this.cmEndereco.MaxLength = 60;
            this.cmEndereco.Name = "cmEndereco";
            this.cmEndereco.Size = new System.Drawing.Size(404, 20);
            this.cmEndereco.TabIndex = 29;
            this.cmEndereco.Leave += new System.EventHandler(this.cmEndereco_Leave);
            // 
            // cmNomeReduzido
            // 
            this.cmNomeReduzido.Location = new System.Drawing.Point(91, 44);
            this.cmNomeReduzido.MaxLength = 15;
            this.cmNomeReduzido.Name = "cmNomeReduzido";
            this.cmNomeReduzido.Size = new System.Drawing.Size(127, 20);
            this.cmNomeReduzido.TabIndex = 3;
            this.cmNomeReduzido.Leave += new System.EventHandler(this.cmNomeReduzido_Leave);
            // 
            // cmNome
            // 
            this.cmNome.Location = new System.Drawing.Point(91, 20);
            this.cmNome.MaxLength = 40;
            this.cmNome.Name = "cmNome";
            this.cmNome.Size = new System.Drawing.Size(429, 20);
            this.cmNome.TabIndex = 1;
            this.cmNome.Leave += new System.EventHandler(this.cmNome_Leave);
            // 
            // cmLimite
            // 
            this.cmLimite.Location = new System.Drawing.Point(364, 188);
            this.cmLimite.MaxLength = 16;
            this.cmLimite.Name = "cmLimite";
            this.cmLimite.Size = new System.Drawing.Size(156, 20);
            this.cmLimite.TabIndex = 27;
            this.cmLimite.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmLimite.Leave += new System.EventHandler(this.cmLimite_Leave);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(230, 188);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(71, 15);
            this.label20.TabIndex = 26;
            this.label20.Text = "Limite de Gasto";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(15, 215);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(24, 15);
            this.label19.TabIndex = 14;
            this.label19.Text = "Fax";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(230, 122);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(103, 15);
            this.label18.TabIndex = 22;
            this.label18.Text = "Nome do Responsável";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(15, 188);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(42, 15);
            this.label17.TabIndex = 12;
            this.label17.Text = "Telefone";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(13, 120);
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
            this.cmStatus.Location = new System.Drawing.Point(91, 122);
            this.cmStatus.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmStatus.Name = "cmStatus";
            this.cmStatus.Size = new System.Drawing.Size(127, 23);
            this.cmStatus.TabIndex = 9;
            this.cmStatus.Leave += new System.EventHandler(this.cmStatus_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(284, 274);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(36, 15);
            this.label11.TabIndex = 36;
            this.label11.Text = "Cidade";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 274);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(31, 15);
            this.label10.TabIndex = 30;
            this.label10.Text = "Bairro";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 247);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 15);
            this.label9.TabIndex = 28;
            this.label9.Text = "Endereço";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(13, 93);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(25, 15);
            this.label4.TabIndex = 6;
            this.label4.Text = "Tipo";
            // 
            // cmTipo
            // 
            this.cmTipo.DisplayMember = "None";
            this.cmTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmTipo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmTipo.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmTipo.FormattingEnabled = true;
            this.cmTipo.Location = new System.Drawing.Point(91, 95);
            this.cmTipo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmTipo.Name = "cmTipo";
            this.cmTipo.Size = new System.Drawing.Size(127, 23);
            this.cmTipo.TabIndex = 7;
            this.cmTipo.Leave += new System.EventHandler(this.cmTipo_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(14, 47);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 15);
            this.label3.TabIndex = 2;
            this.label3.Text = "Nome Reduzido";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(14, 20);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Nome";
            // 
            // cmEstoque
            // 
            this.cmEstoque.FullRowSelect = true;
            this.cmEstoque.GridLines = true;
            this.cmEstoque.Location = new System.Drawing.Point(558, 65);
            this.cmEstoque.Name = "cmEstoque";
            this.cmEstoque.Size = new System.Drawing.Size(417, 329);
            this.cmEstoque.TabIndex = 35;
            this.cmEstoque.UseCompatibleStateImageBehavior = false;
            this.cmEstoque.View = System.Windows.Forms.View.Details;
            // 
            // cmLista
            // 
            this.cmLista.FullRowSelect = true;
            this.cmLista.GridLines = true;
            this.cmLista.Location = new System.Drawing.Point(10, 456);
            this.cmLista.Name = "cmLista";
            this.cmLista.Click += new System.EventHandler(this.cmLista_Click);
            this.cmLista.Size = new System.Drawing.Size(965, 177);
            this.cmLista.TabIndex = 36;
            this.cmLista.UseCompatibleStateImageBehavior = false;
            this.cmLista.View = System.Windows.Forms.View.Details;
            // 
            // fmCCustos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(979, 645);
            this.Controls.Add(this.cmLista);
            this.Controls.Add(this.cmEstoque);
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
            this.Name = "fmCCustos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Centros de Custo";
            this.Load += new System.EventHandler(this.fmCCustos_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmCCustos_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmCCustos_KeyPress);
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
        private System.Windows.Forms.TextBox cmFornecedor;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmFilial;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmGrupo;
        private System.Windows.Forms.ComboBox cmEstado;
        private System.Windows.Forms.TextBox cmContato;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox cmCEP;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox cmFax;
        private System.Windows.Forms.TextBox cmResponsavel;
        private System.Windows.Forms.TextBox cmTelefone;
        private System.Windows.Forms.TextBox cmCidade;
        private System.Windows.Forms.TextBox cmBairro;
        private System.Windows.Forms.TextBox cmEndereco;
        private System.Windows.Forms.TextBox cmNomeReduzido;
        private System.Windows.Forms.TextBox cmNome;
        private System.Windows.Forms.TextBox cmLimite;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmStatus;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmTipo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label cmFornecedorNome;
        private System.Windows.Forms.Label cmGrupoExclusivoNome;
        private System.Windows.Forms.TextBox cmGrupoExclusivo;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ListView cmLista;
        private System.Windows.Forms.ListView cmEstoque;
    }
}
