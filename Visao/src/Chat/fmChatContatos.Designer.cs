namespace Visao.Chat
{
    partial class FmChatContatos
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
            this.label1 = new System.Windows.Forms.Label();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.CmFuncoes = new System.Windows.Forms.ComboBox();
            this.CmNumero = new System.Windows.Forms.TextBox();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.CmCodigoChater = new System.Windows.Forms.TextBox();
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.cmTab = new System.Windows.Forms.TabPage();
            this.CmNomeChater = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.CmAgenda = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.CmAssuntos = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.CmData = new System.Windows.Forms.DateTimePicker();
            this.CmDuracao = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.CmDetalhamento = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.CmContatados = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.CmConsultores = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.CmTipos = new System.Windows.Forms.ComboBox();
            this.CmTabela = new System.Windows.Forms.DataGridView();
            this.cmSair = new System.Windows.Forms.Button();
            this.cmExcluir = new System.Windows.Forms.Button();
            this.cmEditar = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.CmResultados = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.cmTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CmTabela)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 21);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Número";
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Código";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Nome";
            // 
            // CmFuncoes
            // 
            this.CmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmFuncoes.FormattingEnabled = true;
            this.CmFuncoes.Location = new System.Drawing.Point(270, 18);
            this.CmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmFuncoes.Name = "CmFuncoes";
            this.CmFuncoes.Size = new System.Drawing.Size(271, 23);
            this.CmFuncoes.TabIndex = 7;
            this.CmFuncoes.TabStop = false;
            this.CmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // CmNumero
            // 
            this.CmNumero.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmNumero.Location = new System.Drawing.Point(89, 21);
            this.CmNumero.MaxLength = 6;
            this.CmNumero.Name = "CmNumero";
            this.CmNumero.Size = new System.Drawing.Size(44, 20);
            this.CmNumero.TabIndex = 2;
            this.CmNumero.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.cmTip.SetToolTip(this.CmNumero, "Entre com o código ou branco para inclusão.");
            this.CmNumero.Enter += new System.EventHandler(this.cmCodigo_Enter);
            this.CmNumero.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmNumero_KeyDown);
            this.CmNumero.Leave += new System.EventHandler(this.cmNumero_Leave);
            // 
            // cmTip
            // 
            this.cmTip.IsBalloon = true;
            this.cmTip.ShowAlways = true;
            // 
            // CmCodigoChater
            // 
            this.CmCodigoChater.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmCodigoChater.Location = new System.Drawing.Point(139, 90);
            this.CmCodigoChater.MaxLength = 20;
            this.CmCodigoChater.Name = "CmCodigoChater";
            this.CmCodigoChater.Size = new System.Drawing.Size(60, 20);
            this.CmCodigoChater.TabIndex = 5;
            this.cmTip.SetToolTip(this.CmCodigoChater, "Entre com o código do chater.");
            this.CmCodigoChater.Leave += new System.EventHandler(this.cmChater_Leave);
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
            this.tabControl1.Size = new System.Drawing.Size(535, 453);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.label5);
            this.cmTab.Controls.Add(this.CmResultados);
            this.cmTab.Controls.Add(this.CmNomeChater);
            this.cmTab.Controls.Add(this.CmCodigoChater);
            this.cmTab.Controls.Add(this.label22);
            this.cmTab.Controls.Add(this.CmAgenda);
            this.cmTab.Controls.Add(this.label4);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Controls.Add(this.CmAssuntos);
            this.cmTab.Controls.Add(this.label28);
            this.cmTab.Controls.Add(this.CmData);
            this.cmTab.Controls.Add(this.CmDuracao);
            this.cmTab.Controls.Add(this.label10);
            this.cmTab.Controls.Add(this.CmDetalhamento);
            this.cmTab.Controls.Add(this.label8);
            this.cmTab.Controls.Add(this.CmContatados);
            this.cmTab.Controls.Add(this.label7);
            this.cmTab.Controls.Add(this.label3);
            this.cmTab.Controls.Add(this.CmConsultores);
            this.cmTab.Controls.Add(this.label15);
            this.cmTab.Controls.Add(this.CmTipos);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(527, 425);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Contato";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // CmNomeChater
            // 
            this.CmNomeChater.AutoSize = true;
            this.CmNomeChater.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmNomeChater.Location = new System.Drawing.Point(248, 90);
            this.CmNomeChater.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.CmNomeChater.Name = "CmNomeChater";
            this.CmNomeChater.Size = new System.Drawing.Size(75, 15);
            this.CmNomeChater.TabIndex = 6;
            this.CmNomeChater.Text = "Nome do Chater";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(23, 90);
            this.label22.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(79, 15);
            this.label22.TabIndex = 4;
            this.label22.Text = "Código do Chater";
            // 
            // CmAgenda
            // 
            this.CmAgenda.Location = new System.Drawing.Point(139, 297);
            this.CmAgenda.MaxLength = 10;
            this.CmAgenda.Name = "CmAgenda";
            this.CmAgenda.Size = new System.Drawing.Size(46, 20);
            this.CmAgenda.TabIndex = 18;
            this.CmAgenda.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(23, 297);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(87, 15);
            this.label4.TabIndex = 17;
            this.label4.Text = "Número da Agenda";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(23, 225);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 15);
            this.label2.TabIndex = 13;
            this.label2.Text = "Assunto";
            // 
            // CmAssuntos
            // 
            this.CmAssuntos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmAssuntos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmAssuntos.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmAssuntos.FormattingEnabled = true;
            this.CmAssuntos.Location = new System.Drawing.Point(139, 225);
            this.CmAssuntos.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmAssuntos.Name = "CmAssuntos";
            this.CmAssuntos.Size = new System.Drawing.Size(140, 23);
            this.CmAssuntos.TabIndex = 14;
            this.CmAssuntos.Leave += new System.EventHandler(this.cmAssuntos_Leave);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(23, 57);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(25, 15);
            this.label28.TabIndex = 2;
            this.label28.Text = "Data";
            // 
            // CmData
            // 
            this.CmData.CustomFormat = "dd/mm/yyyy";
            this.CmData.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.CmData.Location = new System.Drawing.Point(139, 57);
            this.CmData.Name = "CmData";
            this.CmData.Size = new System.Drawing.Size(87, 20);
            this.CmData.TabIndex = 3;
            this.CmData.Leave += new System.EventHandler(this.cmData_Leave);
            // 
            // CmDuracao
            // 
            this.CmDuracao.Location = new System.Drawing.Point(139, 192);
            this.CmDuracao.MaxLength = 10;
            this.CmDuracao.Name = "CmDuracao";
            this.CmDuracao.Size = new System.Drawing.Size(46, 20);
            this.CmDuracao.TabIndex = 12;
            this.CmDuracao.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.CmDuracao.Leave += new System.EventHandler(this.cmDuracao_Leave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(23, 192);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(68, 15);
            this.label10.TabIndex = 11;
            this.label10.Text = "Duração (mim)";
            // 
            // CmDetalhamento
            // 
            this.CmDetalhamento.Location = new System.Drawing.Point(139, 330);
            this.CmDetalhamento.MaxLength = 4000;
            this.CmDetalhamento.Multiline = true;
            this.CmDetalhamento.Name = "CmDetalhamento";
            this.CmDetalhamento.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.CmDetalhamento.Size = new System.Drawing.Size(369, 75);
            this.CmDetalhamento.TabIndex = 20;
            this.CmDetalhamento.Leave += new System.EventHandler(this.cmDetalhamento_Leave);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(23, 330);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(42, 15);
            this.label8.TabIndex = 19;
            this.label8.Text = "Detalhes";
            // 
            // CmContatados
            // 
            this.CmContatados.Location = new System.Drawing.Point(139, 123);
            this.CmContatados.MaxLength = 180;
            this.CmContatados.Name = "CmContatados";
            this.CmContatados.Size = new System.Drawing.Size(369, 20);
            this.CmContatados.TabIndex = 8;
            this.CmContatados.Leave += new System.EventHandler(this.cmContatados_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(23, 123);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 15);
            this.label7.TabIndex = 7;
            this.label7.Text = "Contatados";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(23, 156);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 15);
            this.label3.TabIndex = 9;
            this.label3.Text = "Consultor";
            // 
            // CmConsultores
            // 
            this.CmConsultores.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmConsultores.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmConsultores.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmConsultores.FormattingEnabled = true;
            this.CmConsultores.Location = new System.Drawing.Point(139, 156);
            this.CmConsultores.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmConsultores.Name = "CmConsultores";
            this.CmConsultores.Size = new System.Drawing.Size(140, 23);
            this.CmConsultores.TabIndex = 10;
            this.CmConsultores.Leave += new System.EventHandler(this.cmConsultores_Leave);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(23, 21);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(25, 15);
            this.label15.TabIndex = 0;
            this.label15.Text = "Tipo";
            // 
            // CmTipos
            // 
            this.CmTipos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmTipos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmTipos.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmTipos.FormattingEnabled = true;
            this.CmTipos.Location = new System.Drawing.Point(139, 21);
            this.CmTipos.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmTipos.Name = "CmTipos";
            this.CmTipos.Size = new System.Drawing.Size(86, 23);
            this.CmTipos.TabIndex = 1;
            this.CmTipos.Leave += new System.EventHandler(this.cmTipos_Leave);
            // 
            // CmTabela
            // 
            this.CmTabela.AllowUserToAddRows = false;
            this.CmTabela.AllowUserToDeleteRows = false;
            this.CmTabela.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.CmTabela.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.CmTabela.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CmTabela.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.CmTabela.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.CmTabela.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CmTabela.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.CmTabela.Location = new System.Drawing.Point(547, 18);
            this.CmTabela.Name = "CmTabela";
            this.CmTabela.ReadOnly = true;
            this.CmTabela.RowHeadersVisible = false;
            this.CmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.CmTabela.Size = new System.Drawing.Size(500, 551);
            this.CmTabela.TabIndex = 9;
            this.CmTabela.TabStop = false;
            this.CmTabela.Click += new System.EventHandler(this.cmTabela_Click);
            // 
            // cmSair
            // 
            this.cmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmSair.Location = new System.Drawing.Point(322, 519);
            this.cmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(67, 46);
            this.cmSair.TabIndex = 6;
            this.cmSair.Text = "Sair";
            this.cmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmSair.UseVisualStyleBackColor = true;
            this.cmSair.Click += new System.EventHandler(this.cmSair_Click);
            // 
            // cmExcluir
            // 
            this.cmExcluir.Image = global::Visao.Properties.Resources.Excluir;
            this.cmExcluir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmExcluir.Location = new System.Drawing.Point(254, 519);
            this.cmExcluir.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmExcluir.Name = "cmExcluir";
            this.cmExcluir.Size = new System.Drawing.Size(67, 46);
            this.cmExcluir.TabIndex = 5;
            this.cmExcluir.Text = "Excluir";
            this.cmExcluir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmExcluir.UseVisualStyleBackColor = true;
            this.cmExcluir.Click += new System.EventHandler(this.cmExcluir_Click);
            // 
            // cmEditar
            // 
            this.cmEditar.Image = global::Visao.Properties.Resources.Alterar;
            this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmEditar.Location = new System.Drawing.Point(186, 519);
            this.cmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEditar.Name = "cmEditar";
            this.cmEditar.Size = new System.Drawing.Size(67, 46);
            this.cmEditar.TabIndex = 4;
            this.cmEditar.Text = "Editar";
            this.cmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmEditar.UseVisualStyleBackColor = true;
            this.cmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(23, 261);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 15);
            this.label5.TabIndex = 15;
            this.label5.Text = "Resultado";
            // 
            // CmResultados
            // 
            this.CmResultados.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmResultados.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmResultados.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmResultados.FormattingEnabled = true;
            this.CmResultados.Location = new System.Drawing.Point(139, 261);
            this.CmResultados.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmResultados.Name = "CmResultados";
            this.CmResultados.Size = new System.Drawing.Size(140, 23);
            this.CmResultados.TabIndex = 16;
            this.CmResultados.Leave += new System.EventHandler(this.CmResultados_Leave);
            // 
            // FmChatContatos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1051, 572);
            this.Controls.Add(this.CmTabela);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.CmNumero);
            this.Controls.Add(this.CmFuncoes);
            this.Controls.Add(this.cmSair);
            this.Controls.Add(this.cmExcluir);
            this.Controls.Add(this.cmEditar);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "FmChatContatos";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Chat - Contatos                                                   [FmChatContatos]";
            this.Load += new System.EventHandler(this.fmChatContatos_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmChatContatos_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmChatContatos_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CmTabela)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmEditar;
        private System.Windows.Forms.Button cmExcluir;
        private System.Windows.Forms.Button cmSair;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ComboBox CmFuncoes;
        private System.Windows.Forms.TextBox CmNumero;
        private System.Windows.Forms.ToolTip cmTip;
        private System.Windows.Forms.ErrorProvider cmErro;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage cmTab;
        private System.Windows.Forms.DataGridView CmTabela;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox CmTipos;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox CmConsultores;
        private System.Windows.Forms.TextBox CmDetalhamento;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox CmContatados;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox CmDuracao;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.DateTimePicker CmData;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox CmAssuntos;
        private System.Windows.Forms.TextBox CmAgenda;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label CmNomeChater;
        private System.Windows.Forms.TextBox CmCodigoChater;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox CmResultados;
    }
}
