namespace Visao.Cadastro {
    partial class fmCategoriaCredito {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmCategoriaCredito));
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
            this.cmMultaAtraso = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cmAtrasoMaximo = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cmVrDescMin = new System.Windows.Forms.TextBox();
            this.cmPercDescMin = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cmPrazoMinMedio = new System.Windows.Forms.TextBox();
            this.cmPrazoMinimo = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cmVrDescMax = new System.Windows.Forms.TextBox();
            this.cmPercDescMax = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cmPrazoMaxMedio = new System.Windows.Forms.TextBox();
            this.cmPrazoMaximo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmPercDescRev = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmTextoCobranca = new System.Windows.Forms.TextBox();
            this.cmNome = new System.Windows.Forms.TextBox();
            this.cmLimiteMensal = new System.Windows.Forms.TextBox();
            this.cmLimite = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.cmStatus = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmClasse = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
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
            this.cmEditar.Location = new System.Drawing.Point(299, 364);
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
            this.cmExcluir.Location = new System.Drawing.Point(367, 364);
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
            this.cmSair.Location = new System.Drawing.Point(435, 364);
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
            this.cmCodigo.MaxLength = 3;
            this.cmCodigo.Name = "cmCodigo";
            this.cmCodigo.Size = new System.Drawing.Size(43, 20);
            this.cmCodigo.TabIndex = 2;
            this.cmTip.SetToolTip(this.cmCodigo, "Entre com o código\r\n");
            this.cmCodigo.Leave += new System.EventHandler(this.cmCodigo_Leave);
            this.cmCodigo.Enter += new System.EventHandler(this.cmCodigo_Enter);
            this.cmCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmCodigo_KeyDown);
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
            this.tabControl1.Size = new System.Drawing.Size(815, 308);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.cmMultaAtraso);
            this.cmTab.Controls.Add(this.label15);
            this.cmTab.Controls.Add(this.cmAtrasoMaximo);
            this.cmTab.Controls.Add(this.label13);
            this.cmTab.Controls.Add(this.cmVrDescMin);
            this.cmTab.Controls.Add(this.cmPercDescMin);
            this.cmTab.Controls.Add(this.label11);
            this.cmTab.Controls.Add(this.label12);
            this.cmTab.Controls.Add(this.cmPrazoMinMedio);
            this.cmTab.Controls.Add(this.cmPrazoMinimo);
            this.cmTab.Controls.Add(this.label9);
            this.cmTab.Controls.Add(this.label10);
            this.cmTab.Controls.Add(this.cmVrDescMax);
            this.cmTab.Controls.Add(this.cmPercDescMax);
            this.cmTab.Controls.Add(this.label7);
            this.cmTab.Controls.Add(this.label8);
            this.cmTab.Controls.Add(this.cmPrazoMaxMedio);
            this.cmTab.Controls.Add(this.cmPrazoMaximo);
            this.cmTab.Controls.Add(this.label5);
            this.cmTab.Controls.Add(this.label6);
            this.cmTab.Controls.Add(this.cmPercDescRev);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Controls.Add(this.cmTextoCobranca);
            this.cmTab.Controls.Add(this.cmNome);
            this.cmTab.Controls.Add(this.cmLimiteMensal);
            this.cmTab.Controls.Add(this.cmLimite);
            this.cmTab.Controls.Add(this.label21);
            this.cmTab.Controls.Add(this.label20);
            this.cmTab.Controls.Add(this.label19);
            this.cmTab.Controls.Add(this.label14);
            this.cmTab.Controls.Add(this.cmStatus);
            this.cmTab.Controls.Add(this.label4);
            this.cmTab.Controls.Add(this.cmClasse);
            this.cmTab.Controls.Add(this.label3);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(807, 280);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Categoria";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // cmMultaAtraso
            // 
            this.cmMultaAtraso.Location = new System.Drawing.Point(669, 220);
            this.cmMultaAtraso.MaxLength = 9;
            this.cmMultaAtraso.Name = "cmMultaAtraso";
            this.cmMultaAtraso.Size = new System.Drawing.Size(102, 20);
            this.cmMultaAtraso.TabIndex = 33;
            this.cmMultaAtraso.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmMultaAtraso.Leave += new System.EventHandler(this.cmMultaAtraso_Leave);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(575, 220);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(69, 15);
            this.label15.TabIndex = 32;
            this.label15.Text = "% Multa Atraso";
            // 
            // cmAtrasoMaximo
            // 
            this.cmAtrasoMaximo.Location = new System.Drawing.Point(388, 184);
            this.cmAtrasoMaximo.MaxLength = 4;
            this.cmAtrasoMaximo.Name = "cmAtrasoMaximo";
            this.cmAtrasoMaximo.Size = new System.Drawing.Size(102, 20);
            this.cmAtrasoMaximo.TabIndex = 23;
            this.cmAtrasoMaximo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmAtrasoMaximo.Leave += new System.EventHandler(this.cmAtrasoMaximo_Leave);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(299, 184);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(70, 15);
            this.label13.TabIndex = 22;
            this.label13.Text = "Atraso Máximo";
            // 
            // cmVrDescMin
            // 
            this.cmVrDescMin.Location = new System.Drawing.Point(669, 148);
            this.cmVrDescMin.MaxLength = 16;
            this.cmVrDescMin.Name = "cmVrDescMin";
            this.cmVrDescMin.Size = new System.Drawing.Size(102, 20);
            this.cmVrDescMin.TabIndex = 31;
            this.cmVrDescMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmVrDescMin.Leave += new System.EventHandler(this.cmVrDescMin_Leave);
            // 
            // cmPercDescMin
            // 
            this.cmPercDescMin.Location = new System.Drawing.Point(669, 115);
            this.cmPercDescMin.MaxLength = 8;
            this.cmPercDescMin.Name = "cmPercDescMin";
            this.cmPercDescMin.Size = new System.Drawing.Size(102, 20);
            this.cmPercDescMin.TabIndex = 29;
            this.cmPercDescMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmPercDescMin.Leave += new System.EventHandler(this.cmPercDescMin_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(575, 148);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(73, 15);
            this.label11.TabIndex = 30;
            this.label11.Text = "Vr Desc Mínimo";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(575, 115);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 15);
            this.label12.TabIndex = 28;
            this.label12.Text = "% Desc Mínimo";
            // 
            // cmPrazoMinMedio
            // 
            this.cmPrazoMinMedio.Location = new System.Drawing.Point(669, 82);
            this.cmPrazoMinMedio.MaxLength = 4;
            this.cmPrazoMinMedio.Name = "cmPrazoMinMedio";
            this.cmPrazoMinMedio.Size = new System.Drawing.Size(102, 20);
            this.cmPrazoMinMedio.TabIndex = 27;
            this.cmPrazoMinMedio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmPrazoMinMedio.Leave += new System.EventHandler(this.cmPrazoMinMedio_Leave);
            // 
            // cmPrazoMinimo
            // 
            this.cmPrazoMinimo.Location = new System.Drawing.Point(669, 49);
            this.cmPrazoMinimo.MaxLength = 4;
            this.cmPrazoMinimo.Name = "cmPrazoMinimo";
            this.cmPrazoMinimo.Size = new System.Drawing.Size(102, 20);
            this.cmPrazoMinimo.TabIndex = 25;
            this.cmPrazoMinimo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmPrazoMinimo.Leave += new System.EventHandler(this.cmPrazoMinimo_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(575, 82);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 15);
            this.label9.TabIndex = 26;
            this.label9.Text = "Prazo Mín Médio";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(575, 49);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(64, 15);
            this.label10.TabIndex = 24;
            this.label10.Text = "Prazo Mínimo";
            // 
            // cmVrDescMax
            // 
            this.cmVrDescMax.Location = new System.Drawing.Point(388, 148);
            this.cmVrDescMax.MaxLength = 16;
            this.cmVrDescMax.Name = "cmVrDescMax";
            this.cmVrDescMax.Size = new System.Drawing.Size(102, 20);
            this.cmVrDescMax.TabIndex = 21;
            this.cmVrDescMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmVrDescMax.Leave += new System.EventHandler(this.cmVrDescMax_Leave);
            // 
            // cmPercDescMax
            // 
            this.cmPercDescMax.Location = new System.Drawing.Point(388, 115);
            this.cmPercDescMax.MaxLength = 8;
            this.cmPercDescMax.Name = "cmPercDescMax";
            this.cmPercDescMax.Size = new System.Drawing.Size(102, 20);
            this.cmPercDescMax.TabIndex = 19;
            this.cmPercDescMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmPercDescMax.Leave += new System.EventHandler(this.cmPercDescMax_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(299, 148);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 15);
            this.label7.TabIndex = 20;
            this.label7.Text = "Vr Desc Máximo";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(299, 115);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(76, 15);
            this.label8.TabIndex = 18;
            this.label8.Text = "% Desc Máximo";
            // 
            // cmPrazoMaxMedio
            // 
            this.cmPrazoMaxMedio.Location = new System.Drawing.Point(388, 82);
            this.cmPrazoMaxMedio.MaxLength = 4;
            this.cmPrazoMaxMedio.Name = "cmPrazoMaxMedio";
            this.cmPrazoMaxMedio.Size = new System.Drawing.Size(102, 20);
            this.cmPrazoMaxMedio.TabIndex = 17;
            this.cmPrazoMaxMedio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmPrazoMaxMedio.Leave += new System.EventHandler(this.cmPrazoMaxMedio_Leave);
            // 
            // cmPrazoMaximo
            // 
            this.cmPrazoMaximo.Location = new System.Drawing.Point(388, 49);
            this.cmPrazoMaximo.MaxLength = 4;
            this.cmPrazoMaximo.Name = "cmPrazoMaximo";
            this.cmPrazoMaximo.Size = new System.Drawing.Size(102, 20);
            this.cmPrazoMaximo.TabIndex = 15;
            this.cmPrazoMaximo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmPrazoMaximo.Leave += new System.EventHandler(this.cmPrazoMaximo_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(299, 82);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 15);
            this.label5.TabIndex = 16;
            this.label5.Text = "Prazo Máx Médio";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(299, 49);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 15);
            this.label6.TabIndex = 14;
            this.label6.Text = "Prazo Máximo";
            // 
            // cmPercDescRev
            // 
            this.cmPercDescRev.Location = new System.Drawing.Point(107, 220);
            this.cmPercDescRev.MaxLength = 6;
            this.cmPercDescRev.Name = "cmPercDescRev";
            this.cmPercDescRev.Size = new System.Drawing.Size(102, 20);
            this.cmPercDescRev.TabIndex = 13;
            this.cmPercDescRev.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmPercDescRev.Leave += new System.EventHandler(this.cmPercDescRev_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 220);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 15);
            this.label2.TabIndex = 12;
            this.label2.Text = "% Desc Reversível";
            // 
            // cmTextoCobranca
            // 
            this.cmTextoCobranca.Location = new System.Drawing.Point(107, 115);
            this.cmTextoCobranca.MaxLength = 12;
            this.cmTextoCobranca.Name = "cmTextoCobranca";
            this.cmTextoCobranca.Size = new System.Drawing.Size(102, 20);
            this.cmTextoCobranca.TabIndex = 7;
            this.cmTextoCobranca.Leave += new System.EventHandler(this.cmTextoCobranca_Leave);
            // 
            // cmNome
            // 
            this.cmNome.Location = new System.Drawing.Point(107, 16);
            this.cmNome.MaxLength = 15;
            this.cmNome.Name = "cmNome";
            this.cmNome.Size = new System.Drawing.Size(127, 20);
            this.cmNome.TabIndex = 1;
            this.cmNome.Leave += new System.EventHandler(this.cmNome_Leave);
            // 
            // cmLimiteMensal
            // 
            this.cmLimiteMensal.Location = new System.Drawing.Point(107, 82);
            this.cmLimiteMensal.MaxLength = 13;
            this.cmLimiteMensal.Name = "cmLimiteMensal";
            this.cmLimiteMensal.Size = new System.Drawing.Size(102, 20);
            this.cmLimiteMensal.TabIndex = 5;
            this.cmLimiteMensal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmLimiteMensal.Leave += new System.EventHandler(this.cmLimiteMensal_Leave);
            // 
            // cmLimite
            // 
            this.cmLimite.Location = new System.Drawing.Point(107, 49);
            this.cmLimite.MaxLength = 13;
            this.cmLimite.Name = "cmLimite";
            this.cmLimite.Size = new System.Drawing.Size(102, 20);
            this.cmLimite.TabIndex = 3;
            this.cmLimite.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmLimite.Leave += new System.EventHandler(this.cmLimite_Leave);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(13, 82);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(64, 15);
            this.label21.TabIndex = 4;
            this.label21.Text = "Limite Mensal";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(13, 49);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(63, 15);
            this.label20.TabIndex = 2;
            this.label20.Text = "Limite Crédito";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(13, 115);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(74, 15);
            this.label19.TabIndex = 6;
            this.label19.Text = "Texto Cobrança";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(12, 184);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(32, 15);
            this.label14.TabIndex = 10;
            this.label14.Text = "Status";
            // 
            // cmStatus
            // 
            this.cmStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmStatus.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmStatus.FormattingEnabled = true;
            this.cmStatus.Location = new System.Drawing.Point(107, 184);
            this.cmStatus.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmStatus.Name = "cmStatus";
            this.cmStatus.Size = new System.Drawing.Size(102, 23);
            this.cmStatus.TabIndex = 11;
            this.cmStatus.Leave += new System.EventHandler(this.cmStatus_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(12, 148);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 15);
            this.label4.TabIndex = 8;
            this.label4.Text = "Classe";
            // 
            // cmClasse
            // 
            this.cmClasse.DisplayMember = "None";
            this.cmClasse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmClasse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmClasse.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmClasse.FormattingEnabled = true;
            this.cmClasse.Location = new System.Drawing.Point(107, 148);
            this.cmClasse.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmClasse.Name = "cmClasse";
            this.cmClasse.Size = new System.Drawing.Size(102, 23);
            this.cmClasse.TabIndex = 9;
            this.cmClasse.Leave += new System.EventHandler(this.cmClasse_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(11, 16);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 15);
            this.label3.TabIndex = 0;
            this.label3.Text = "Nome";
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
            this.cmTabela.Location = new System.Drawing.Point(10, 416);
            this.cmTabela.Name = "cmTabela";
            this.cmTabela.ReadOnly = true;
            this.cmTabela.RowHeadersVisible = false;
            this.cmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cmTabela.Size = new System.Drawing.Size(811, 246);
            this.cmTabela.TabIndex = 10;
            this.cmTabela.TabStop = false;
            this.cmTabela.Click += new System.EventHandler(this.cmTabela_Click);
            // 
            // fmCategoriaCredito
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(830, 669);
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
            this.Name = "fmCategoriaCredito";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Categorias de Crédito";
            this.Load += new System.EventHandler(this.fmCategoriaCredito_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmCategoriaCredito_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmCategoriaCredito_KeyPress);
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
        private System.Windows.Forms.TextBox cmTextoCobranca;
        private System.Windows.Forms.TextBox cmNome;
        private System.Windows.Forms.TextBox cmLimiteMensal;
        private System.Windows.Forms.TextBox cmLimite;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmStatus;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmClasse;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView cmTabela;
        private System.Windows.Forms.TextBox cmAtrasoMaximo;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox cmVrDescMin;
        private System.Windows.Forms.TextBox cmPercDescMin;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox cmPrazoMinMedio;
        private System.Windows.Forms.TextBox cmPrazoMinimo;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox cmVrDescMax;
        private System.Windows.Forms.TextBox cmPercDescMax;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox cmPrazoMaxMedio;
        private System.Windows.Forms.TextBox cmPrazoMaximo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox cmPercDescRev;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox cmMultaAtraso;
        private System.Windows.Forms.Label label15;
    }
}
