namespace Visao.Cadastro
{
    partial class fmVendedores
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmVendedores));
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
            this.cmEMail = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cmTipo = new System.Windows.Forms.ComboBox();
            this.cmCelular = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmEquipe = new System.Windows.Forms.ComboBox();
            this.cmOpVinculado = new System.Windows.Forms.ComboBox();
            this.cmFilial = new System.Windows.Forms.ComboBox();
            this.cmTerritorio = new System.Windows.Forms.ComboBox();
            this.cmEstado = new System.Windows.Forms.ComboBox();
            this.cmDoc = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.cmTipoDoc = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.cmCEP = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cmFax = new System.Windows.Forms.TextBox();
            this.cmTelefone = new System.Windows.Forms.TextBox();
            this.cmCidade = new System.Windows.Forms.TextBox();
            this.cmBairro = new System.Windows.Forms.TextBox();
            this.cmEndereco = new System.Windows.Forms.TextBox();
            this.cmInscEst = new System.Windows.Forms.TextBox();
            this.cmNomeReduzido = new System.Windows.Forms.TextBox();
            this.cmNome = new System.Windows.Forms.TextBox();
            this.cmCNPJ = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.cmStatus = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmPessoa = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmTabela = new System.Windows.Forms.DataGridView();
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
            this.cmEditar.Location = new System.Drawing.Point(288, 416);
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
            this.cmExcluir.Location = new System.Drawing.Point(356, 416);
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
            this.cmSair.Location = new System.Drawing.Point(424, 416);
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
            this.cmFuncoes.Location = new System.Drawing.Point(604, 21);
            this.cmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new System.Drawing.Size(215, 23);
            this.cmFuncoes.TabIndex = 7;
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // cmCodigo
            // 
            this.cmCodigo.Location = new System.Drawing.Point(89, 21);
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
            this.tabControl1.Location = new System.Drawing.Point(10, 50);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(815, 360);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.cmEMail);
            this.cmTab.Controls.Add(this.label16);
            this.cmTab.Controls.Add(this.label15);
            this.cmTab.Controls.Add(this.cmTipo);
            this.cmTab.Controls.Add(this.cmCelular);
            this.cmTab.Controls.Add(this.label8);
            this.cmTab.Controls.Add(this.cmEquipe);
            this.cmTab.Controls.Add(this.cmOpVinculado);
            this.cmTab.Controls.Add(this.cmFilial);
            this.cmTab.Controls.Add(this.cmTerritorio);
            this.cmTab.Controls.Add(this.cmEstado);
            this.cmTab.Controls.Add(this.cmDoc);
            this.cmTab.Controls.Add(this.label29);
            this.cmTab.Controls.Add(this.label27);
            this.cmTab.Controls.Add(this.label26);
            this.cmTab.Controls.Add(this.cmTipoDoc);
            this.cmTab.Controls.Add(this.label25);
            this.cmTab.Controls.Add(this.cmCEP);
            this.cmTab.Controls.Add(this.label13);
            this.cmTab.Controls.Add(this.label12);
            this.cmTab.Controls.Add(this.cmFax);
            this.cmTab.Controls.Add(this.cmTelefone);
            this.cmTab.Controls.Add(this.cmCidade);
            this.cmTab.Controls.Add(this.cmBairro);
            this.cmTab.Controls.Add(this.cmEndereco);
            this.cmTab.Controls.Add(this.cmInscEst);
            this.cmTab.Controls.Add(this.cmNomeReduzido);
            this.cmTab.Controls.Add(this.cmNome);
            this.cmTab.Controls.Add(this.cmCNPJ);
            this.cmTab.Controls.Add(this.label23);
            this.cmTab.Controls.Add(this.label19);
            this.cmTab.Controls.Add(this.label17);
            this.cmTab.Controls.Add(this.label14);
            this.cmTab.Controls.Add(this.cmStatus);
            this.cmTab.Controls.Add(this.label11);
            this.cmTab.Controls.Add(this.label10);
            this.cmTab.Controls.Add(this.label9);
            this.cmTab.Controls.Add(this.label7);
            this.cmTab.Controls.Add(this.label6);
            this.cmTab.Controls.Add(this.label5);
            this.cmTab.Controls.Add(this.label4);
            this.cmTab.Controls.Add(this.cmPessoa);
            this.cmTab.Controls.Add(this.label3);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(807, 332);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Vendedor & Comprador";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // cmEMail
            // 
            this.cmEMail.Location = new System.Drawing.Point(91, 289);
            this.cmEMail.MaxLength = 60;
            this.cmEMail.Name = "cmEMail";
            this.cmEMail.Size = new System.Drawing.Size(404, 20);
            this.cmEMail.TabIndex = 29;
            this.cmEMail.Leave += new System.EventHandler(this.cmEMail_Leave);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(540, 196);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(88, 15);
            this.label16.TabIndex = 38;
            this.label16.Text = "Operador Vinculado";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(540, 20);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(25, 15);
            this.label15.TabIndex = 30;
            this.label15.Text = "Tipo";
            // 
            // cmTipo
            // 
            this.cmTipo.DisplayMember = "None";
            this.cmTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmTipo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmTipo.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmTipo.FormattingEnabled = true;
            this.cmTipo.Location = new System.Drawing.Point(624, 20);
            this.cmTipo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmTipo.Name = "cmTipo";
            this.cmTipo.Size = new System.Drawing.Size(153, 23);
            this.cmTipo.TabIndex = 31;
            // 
            // cmCelular
            // 
            this.cmCelular.Location = new System.Drawing.Point(393, 88);
            this.cmCelular.MaxLength = 14;
            this.cmCelular.Name = "cmCelular";
            this.cmCelular.Size = new System.Drawing.Size(102, 20);
            this.cmCelular.TabIndex = 13;
            this.cmCelular.Leave += new System.EventHandler(this.cmCelular_Leave);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(277, 88);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(36, 15);
            this.label8.TabIndex = 12;
            this.label8.Text = "Celular";
            // 
            // cmEquipe
            // 
            this.cmEquipe.DisplayMember = "None";
            this.cmEquipe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmEquipe.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmEquipe.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmEquipe.FormattingEnabled = true;
            this.cmEquipe.Location = new System.Drawing.Point(624, 240);
            this.cmEquipe.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEquipe.Name = "cmEquipe";
            this.cmEquipe.Size = new System.Drawing.Size(153, 23);
            this.cmEquipe.TabIndex = 41;
            // 
            // cmOpVinculado
            // 
            this.cmOpVinculado.DisplayMember = "None";
            this.cmOpVinculado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmOpVinculado.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmOpVinculado.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmOpVinculado.FormattingEnabled = true;
            this.cmOpVinculado.Location = new System.Drawing.Point(679, 196);
            this.cmOpVinculado.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmOpVinculado.Name = "cmOpVinculado";
            this.cmOpVinculado.Size = new System.Drawing.Size(98, 23);
            this.cmOpVinculado.TabIndex = 39;
            // 
            // cmFilial
            // 
            this.cmFilial.DisplayMember = "None";
            this.cmFilial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFilial.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmFilial.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmFilial.FormattingEnabled = true;
            this.cmFilial.Location = new System.Drawing.Point(679, 152);
            this.cmFilial.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmFilial.Name = "cmFilial";
            this.cmFilial.Size = new System.Drawing.Size(98, 23);
            this.cmFilial.TabIndex = 37;
            this.cmFilial.Leave += new System.EventHandler(this.cmFilial_Leave);
            // 
            // cmTerritorio
            // 
            this.cmTerritorio.DisplayMember = "None";
            this.cmTerritorio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmTerritorio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmTerritorio.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmTerritorio.FormattingEnabled = true;
            this.cmTerritorio.Location = new System.Drawing.Point(624, 284);
            this.cmTerritorio.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmTerritorio.Name = "cmTerritorio";
            this.cmTerritorio.Size = new System.Drawing.Size(153, 23);
            this.cmTerritorio.TabIndex = 43;
            this.cmTerritorio.Leave += new System.EventHandler(this.cmTerritorio_Leave);
            // 
            // cmEstado
            // 
            this.cmEstado.DisplayMember = "None";
            this.cmEstado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmEstado.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmEstado.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmEstado.FormattingEnabled = true;
            this.cmEstado.Location = new System.Drawing.Point(91, 258);
            this.cmEstado.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEstado.Name = "cmEstado";
            this.cmEstado.Size = new System.Drawing.Size(150, 23);
            this.cmEstado.TabIndex = 25;
            this.cmEstado.Leave += new System.EventHandler(this.cmEstado_Leave);
            // 
            // cmDoc
            // 
            this.cmDoc.Location = new System.Drawing.Point(393, 156);
            this.cmDoc.MaxLength = 14;
            this.cmDoc.Name = "cmDoc";
            this.cmDoc.Size = new System.Drawing.Size(102, 20);
            this.cmDoc.TabIndex = 17;
            this.cmDoc.Leave += new System.EventHandler(this.cmDoc_Leave);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(277, 156);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(48, 15);
            this.label29.TabIndex = 16;
            this.label29.Text = "Doc Extra";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(540, 152);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(26, 15);
            this.label27.TabIndex = 36;
            this.label27.Text = "Filial";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(540, 240);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(35, 15);
            this.label26.TabIndex = 40;
            this.label26.Text = "Equipe";
            // 
            // cmTipoDoc
            // 
            this.cmTipoDoc.Location = new System.Drawing.Point(91, 156);
            this.cmTipoDoc.MaxLength = 3;
            this.cmTipoDoc.Name = "cmTipoDoc";
            this.cmTipoDoc.Size = new System.Drawing.Size(28, 20);
            this.cmTipoDoc.TabIndex = 9;
            this.cmTipoDoc.Leave += new System.EventHandler(this.cmTipoDoc_Leave);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(14, 156);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(69, 15);
            this.label25.TabIndex = 8;
            this.label25.Text = "Tipo Doc Extra";
            // 
            // cmCEP
            // 
            this.cmCEP.Location = new System.Drawing.Point(441, 258);
            this.cmCEP.MaxLength = 10;
            this.cmCEP.Name = "cmCEP";
            this.cmCEP.Size = new System.Drawing.Size(52, 20);
            this.cmCEP.TabIndex = 27;
            this.cmCEP.Leave += new System.EventHandler(this.cmCEP_Leave);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(277, 258);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(26, 15);
            this.label13.TabIndex = 26;
            this.label13.Text = "CEP";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(14, 258);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 15);
            this.label12.TabIndex = 24;
            this.label12.Text = "Estado";
            // 
            // cmFax
            // 
            this.cmFax.Location = new System.Drawing.Point(393, 122);
            this.cmFax.MaxLength = 14;
            this.cmFax.Name = "cmFax";
            this.cmFax.Size = new System.Drawing.Size(102, 20);
            this.cmFax.TabIndex = 15;
            this.cmFax.Leave += new System.EventHandler(this.cmFax_Leave);
            // 
            // cmTelefone
            // 
            this.cmTelefone.Location = new System.Drawing.Point(393, 54);
            this.cmTelefone.MaxLength = 14;
            this.cmTelefone.Name = "cmTelefone";
            this.cmTelefone.Size = new System.Drawing.Size(102, 20);
            this.cmTelefone.TabIndex = 11;
            this.cmTelefone.Leave += new System.EventHandler(this.cmTelefone_Leave);
            // 
            // cmCidade
            // 
            this.cmCidade.Location = new System.Drawing.Point(342, 230);
            this.cmCidade.MaxLength = 20;
            this.cmCidade.Name = "cmCidade";
            this.cmCidade.Size = new System.Drawing.Size(151, 20);
            this.cmCidade.TabIndex = 23;
            this.cmCidade.Leave += new System.EventHandler(this.cmCidade_Leave);
            // 
            // cmBairro
            // 
            this.cmBairro.Location = new System.Drawing.Point(91, 230);
            this.cmBairro.MaxLength = 15;
            this.cmBairro.Name = "cmBairro";
            this.cmBairro.Size = new System.Drawing.Size(150, 20);
            this.cmBairro.TabIndex = 21;
            this.cmBairro.Leave += new System.EventHandler(this.cmBairro_Leave);
            // 
            // cmEndereco
            // 
            this.cmEndereco.Location = new System.Drawing.Point(91, 202);
            this.cmEndereco.MaxLength = 30;
            this.cmEndereco.Name = "cmEndereco";
            this.cmEndereco.Size = new System.Drawing.Size(404, 20);
            this.cmEndereco.TabIndex = 19;
            this.cmEndereco.Leave += new System.EventHandler(this.cmEndereco_Leave);
            // 
            // cmInscEst
            // 
            this.cmInscEst.Location = new System.Drawing.Point(91, 122);
            this.cmInscEst.MaxLength = 14;
            this.cmInscEst.Name = "cmInscEst";
            this.cmInscEst.Size = new System.Drawing.Size(127, 20);
            this.cmInscEst.TabIndex = 7;
            this.cmInscEst.Leave += new System.EventHandler(this.cmInscEst_Leave);
            // 
            // cmNomeReduzido
            // 
            this.cmNomeReduzido.Location = new System.Drawing.Point(91, 54);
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
            this.cmNome.Size = new System.Drawing.Size(404, 20);
            this.cmNome.TabIndex = 1;
            this.cmNome.Leave += new System.EventHandler(this.cmNome_Leave);
            // 
            // cmCNPJ
            // 
            this.cmCNPJ.Location = new System.Drawing.Point(91, 88);
            this.cmCNPJ.MaxLength = 14;
            this.cmCNPJ.Name = "cmCNPJ";
            this.cmCNPJ.Size = new System.Drawing.Size(127, 20);
            this.cmCNPJ.TabIndex = 5;
            this.cmCNPJ.Leave += new System.EventHandler(this.cmCNPJ_Leave);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(14, 289);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(29, 15);
            this.label23.TabIndex = 28;
            this.label23.Text = "eMail";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(277, 122);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(24, 15);
            this.label19.TabIndex = 14;
            this.label19.Text = "Fax";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(277, 54);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(42, 15);
            this.label17.TabIndex = 10;
            this.label17.Text = "Telefone";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(540, 108);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(32, 15);
            this.label14.TabIndex = 34;
            this.label14.Text = "Status";
            // 
            // cmStatus
            // 
            this.cmStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmStatus.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmStatus.FormattingEnabled = true;
            this.cmStatus.Location = new System.Drawing.Point(679, 108);
            this.cmStatus.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmStatus.Name = "cmStatus";
            this.cmStatus.Size = new System.Drawing.Size(98, 23);
            this.cmStatus.TabIndex = 35;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(277, 230);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(36, 15);
            this.label11.TabIndex = 22;
            this.label11.Text = "Cidade";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(14, 230);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(31, 15);
            this.label10.TabIndex = 20;
            this.label10.Text = "Bairro";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(14, 202);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 15);
            this.label9.TabIndex = 18;
            this.label9.Text = "Endereço";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(540, 284);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(43, 15);
            this.label7.TabIndex = 42;
            this.label7.Text = "Território";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(14, 122);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 15);
            this.label6.TabIndex = 6;
            this.label6.Text = "Insc. Estadual";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(14, 88);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 15);
            this.label5.TabIndex = 4;
            this.label5.Text = "CNPJ";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(540, 64);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 15);
            this.label4.TabIndex = 32;
            this.label4.Text = "Pessoa";
            // 
            // cmPessoa
            // 
            this.cmPessoa.DisplayMember = "None";
            this.cmPessoa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmPessoa.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmPessoa.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmPessoa.FormattingEnabled = true;
            this.cmPessoa.Location = new System.Drawing.Point(679, 64);
            this.cmPessoa.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmPessoa.Name = "cmPessoa";
            this.cmPessoa.Size = new System.Drawing.Size(98, 23);
            this.cmPessoa.TabIndex = 33;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(14, 54);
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
            this.cmTabela.Location = new System.Drawing.Point(7, 468);
            this.cmTabela.Name = "cmTabela";
            this.cmTabela.ReadOnly = true;
            this.cmTabela.RowHeadersVisible = false;
            this.cmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cmTabela.Size = new System.Drawing.Size(811, 204);
            this.cmTabela.TabIndex = 10;
            this.cmTabela.TabStop = false;
            this.cmTabela.Click += new System.EventHandler(this.cmTabela_Click);
            // 
            // fmVendedores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(830, 684);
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
            this.Name = "fmVendedores";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Vendedores & Compradores";
            this.Load += new System.EventHandler(this.fmVendedores_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmVendedores_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmVendedores_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmTabela)).EndInit();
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
        private System.Windows.Forms.TextBox cmCEP;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox cmFax;
        private System.Windows.Forms.TextBox cmTelefone;
        private System.Windows.Forms.TextBox cmCidade;
        private System.Windows.Forms.TextBox cmBairro;
        private System.Windows.Forms.TextBox cmEndereco;
        private System.Windows.Forms.TextBox cmInscEst;
        private System.Windows.Forms.TextBox cmNomeReduzido;
        private System.Windows.Forms.TextBox cmNome;
        private System.Windows.Forms.TextBox cmCNPJ;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmStatus;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmPessoa;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView cmTabela;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox cmTipoDoc;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox cmDoc;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox cmTerritorio;
        private System.Windows.Forms.ComboBox cmEstado;
        private System.Windows.Forms.TextBox cmEMail;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cmTipo;
        private System.Windows.Forms.TextBox cmCelular;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmEquipe;
        private System.Windows.Forms.ComboBox cmOpVinculado;
        private System.Windows.Forms.ComboBox cmFilial;
    }
}
