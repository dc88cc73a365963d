namespace PainelNfe
{
    partial class principal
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(principal));
            this.panel = new System.Windows.Forms.SplitContainer();
            this.msgst = new System.Windows.Forms.Panel();
            this.msgst2 = new System.Windows.Forms.Label();
            this.btnml = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnproc = new System.Windows.Forms.Button();
            this.btnstatus = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.btncancelar = new System.Windows.Forms.Button();
            this.btnrefresh = new System.Windows.Forms.Button();
            this.btnfila = new System.Windows.Forms.Button();
            this.grpopc = new System.Windows.Forms.GroupBox();
            this.datta = new System.Windows.Forms.DateTimePicker();
            this.rbtdt = new System.Windows.Forms.RadioButton();
            this.rbtnall = new System.Windows.Forms.RadioButton();
            this.btnfalha = new System.Windows.Forms.Button();
            this.btncontigencia = new System.Windows.Forms.Button();
            this.btnaprovadas = new System.Windows.Forms.Button();
            this.btnall = new System.Windows.Forms.Button();
            this.btnenviar = new System.Windows.Forms.Button();
            this.btndanfe = new System.Windows.Forms.Button();
            this.panelmail = new System.Windows.Forms.Panel();
            this.btncanc = new System.Windows.Forms.Button();
            this.btnenvia = new System.Windows.Forms.Button();
            this.txtmail = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.FileList = new System.Windows.Forms.DataGridView();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.selecionado = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Nome = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cliente = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.documento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.envcont = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.informacao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel.Panel1.SuspendLayout();
            this.panel.Panel2.SuspendLayout();
            this.panel.SuspendLayout();
            this.msgst.SuspendLayout();
            this.grpopc.SuspendLayout();
            this.panelmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FileList)).BeginInit();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // panel.Panel1
            // 
            this.panel.Panel1.Controls.Add(this.msgst);
            this.panel.Panel1.Controls.Add(this.btnml);
            this.panel.Panel1.Controls.Add(this.btnproc);
            this.panel.Panel1.Controls.Add(this.btnstatus);
            this.panel.Panel1.Controls.Add(this.btncancel);
            this.panel.Panel1.Controls.Add(this.btncancelar);
            this.panel.Panel1.Controls.Add(this.btnrefresh);
            this.panel.Panel1.Controls.Add(this.btnfila);
            this.panel.Panel1.Controls.Add(this.grpopc);
            this.panel.Panel1.Controls.Add(this.btnfalha);
            this.panel.Panel1.Controls.Add(this.btncontigencia);
            this.panel.Panel1.Controls.Add(this.btnaprovadas);
            this.panel.Panel1.Controls.Add(this.btnall);
            this.panel.Panel1.Controls.Add(this.btnenviar);
            this.panel.Panel1.Controls.Add(this.btndanfe);
            this.panel.Panel1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // panel.Panel2
            // 
            this.panel.Panel2.Controls.Add(this.panelmail);
            this.panel.Panel2.Controls.Add(this.FileList);
            this.panel.Panel2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel.Size = new System.Drawing.Size(1040, 697);
            this.panel.SplitterDistance = 94;
            this.panel.TabIndex = 0;
            this.panel.TabStop = false;
            // 
            // msgst
            // 
            this.msgst.AutoSize = true;
            this.msgst.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.msgst.Controls.Add(this.msgst2);
            this.msgst.Location = new System.Drawing.Point(10, 24);
            this.msgst.Name = "msgst";
            this.msgst.Size = new System.Drawing.Size(313, 37);
            this.msgst.TabIndex = 90;
            this.msgst.Visible = false;
            // 
            // msgst2
            // 
            this.msgst2.AutoSize = true;
            this.msgst2.Font = new System.Drawing.Font("Arial", 14.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.msgst2.Location = new System.Drawing.Point(3, 14);
            this.msgst2.Name = "msgst2";
            this.msgst2.Size = new System.Drawing.Size(307, 23);
            this.msgst2.TabIndex = 1;
            this.msgst2.Text = "Favor aguardar, processando ...";
            // 
            // btnml
            // 
            this.btnml.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnml.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnml.ImageIndex = 12;
            this.btnml.ImageList = this.imageList1;
            this.btnml.Location = new System.Drawing.Point(184, 7);
            this.btnml.Name = "btnml";
            this.btnml.Size = new System.Drawing.Size(53, 59);
            this.btnml.TabIndex = 88;
            this.btnml.Text = "E-Mail";
            this.btnml.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnml.UseVisualStyleBackColor = true;
            this.btnml.Click += new System.EventHandler(this.btnml_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "transmitir.bmp");
            this.imageList1.Images.SetKeyName(1, "print.bmp");
            this.imageList1.Images.SetKeyName(2, "selectall.bmp");
            this.imageList1.Images.SetKeyName(3, "selectok.bmp");
            this.imageList1.Images.SetKeyName(4, "contigencia.bmp");
            this.imageList1.Images.SetKeyName(5, "falhas.bmp");
            this.imageList1.Images.SetKeyName(6, "fila.bmp");
            this.imageList1.Images.SetKeyName(7, "refresh.bmp");
            this.imageList1.Images.SetKeyName(8, "cancelar.bmp");
            this.imageList1.Images.SetKeyName(9, "Cancel.ico");
            this.imageList1.Images.SetKeyName(10, "comunica.bmp");
            this.imageList1.Images.SetKeyName(11, "proces.bmp");
            this.imageList1.Images.SetKeyName(12, "submitticket.gif");
            // 
            // btnproc
            // 
            this.btnproc.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnproc.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnproc.ImageIndex = 11;
            this.btnproc.ImageList = this.imageList1;
            this.btnproc.Location = new System.Drawing.Point(645, 7);
            this.btnproc.Name = "btnproc";
            this.btnproc.Size = new System.Drawing.Size(71, 59);
            this.btnproc.TabIndex = 85;
            this.btnproc.Text = "Em Proc.";
            this.btnproc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnproc.UseVisualStyleBackColor = true;
            this.btnproc.Click += new System.EventHandler(this.btnproc_Click);
            // 
            // btnstatus
            // 
            this.btnstatus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnstatus.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnstatus.ImageIndex = 10;
            this.btnstatus.ImageList = this.imageList1;
            this.btnstatus.Location = new System.Drawing.Point(129, 7);
            this.btnstatus.Name = "btnstatus";
            this.btnstatus.Size = new System.Drawing.Size(54, 59);
            this.btnstatus.TabIndex = 84;
            this.btnstatus.Text = "Status";
            this.btnstatus.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnstatus.UseVisualStyleBackColor = true;
            this.btnstatus.Click += new System.EventHandler(this.btnstatus_Click);
            // 
            // btncancel
            // 
            this.btncancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btncancel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btncancel.ImageIndex = 9;
            this.btncancel.ImageList = this.imageList1;
            this.btncancel.Location = new System.Drawing.Point(584, 7);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(60, 59);
            this.btncancel.TabIndex = 83;
            this.btncancel.Text = "Cancel.";
            this.btncancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btncancelar
            // 
            this.btncancelar.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btncancelar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btncancelar.ImageIndex = 8;
            this.btncancelar.ImageList = this.imageList1;
            this.btncancelar.Location = new System.Drawing.Point(127, 7);
            this.btncancelar.Name = "btncancelar";
            this.btncancelar.Size = new System.Drawing.Size(67, 59);
            this.btncancelar.TabIndex = 82;
            this.btncancelar.Text = "Cancelar";
            this.btncancelar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btncancelar.UseVisualStyleBackColor = true;
            this.btncancelar.Visible = false;
            this.btncancelar.Click += new System.EventHandler(this.btncancelar_Click);
            // 
            // btnrefresh
            // 
            this.btnrefresh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnrefresh.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnrefresh.ImageIndex = 7;
            this.btnrefresh.ImageList = this.imageList1;
            this.btnrefresh.Location = new System.Drawing.Point(927, 7);
            this.btnrefresh.Name = "btnrefresh";
            this.btnrefresh.Size = new System.Drawing.Size(40, 59);
            this.btnrefresh.TabIndex = 81;
            this.btnrefresh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnrefresh.UseVisualStyleBackColor = true;
            this.btnrefresh.Click += new System.EventHandler(this.btnrefresh_Click);
            // 
            // btnfila
            // 
            this.btnfila.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnfila.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnfila.ImageIndex = 6;
            this.btnfila.ImageList = this.imageList1;
            this.btnfila.Location = new System.Drawing.Point(521, 7);
            this.btnfila.Name = "btnfila";
            this.btnfila.Size = new System.Drawing.Size(62, 59);
            this.btnfila.TabIndex = 79;
            this.btnfila.Text = "Na Fila";
            this.btnfila.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnfila.UseVisualStyleBackColor = true;
            this.btnfila.Click += new System.EventHandler(this.btnfila_Click);
            // 
            // grpopc
            // 
            this.grpopc.Controls.Add(this.datta);
            this.grpopc.Controls.Add(this.rbtdt);
            this.grpopc.Controls.Add(this.rbtnall);
            this.grpopc.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.grpopc.Location = new System.Drawing.Point(719, 1);
            this.grpopc.Name = "grpopc";
            this.grpopc.Size = new System.Drawing.Size(207, 67);
            this.grpopc.TabIndex = 80;
            this.grpopc.TabStop = false;
            this.grpopc.Text = "Seleção ";
            // 
            // datta
            // 
            this.datta.CalendarForeColor = System.Drawing.Color.Maroon;
            this.datta.CalendarMonthBackground = System.Drawing.Color.Khaki;
            this.datta.CalendarTitleBackColor = System.Drawing.Color.BurlyWood;
            this.datta.CalendarTitleForeColor = System.Drawing.Color.White;
            this.datta.CalendarTrailingForeColor = System.Drawing.Color.Peru;
            this.datta.Cursor = System.Windows.Forms.Cursors.Default;
            this.datta.CustomFormat = "dd/MM -dddd";
            this.datta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.datta.Location = new System.Drawing.Point(67, 40);
            this.datta.MinDate = new System.DateTime(2009, 8, 1, 0, 0, 0, 0);
            this.datta.Name = "datta";
            this.datta.Size = new System.Drawing.Size(137, 22);
            this.datta.TabIndex = 2;
            this.datta.ValueChanged += new System.EventHandler(this.datta_ValueChanged);
            // 
            // rbtdt
            // 
            this.rbtdt.AutoSize = true;
            this.rbtdt.Checked = true;
            this.rbtdt.Location = new System.Drawing.Point(6, 40);
            this.rbtdt.Name = "rbtdt";
            this.rbtdt.Size = new System.Drawing.Size(63, 20);
            this.rbtdt.TabIndex = 1;
            this.rbtdt.TabStop = true;
            this.rbtdt.Text = "Do dia";
            this.rbtdt.UseVisualStyleBackColor = true;
            this.rbtdt.Click += new System.EventHandler(this.rbtdt_Click);
            // 
            // rbtnall
            // 
            this.rbtnall.AutoSize = true;
            this.rbtnall.Location = new System.Drawing.Point(6, 18);
            this.rbtnall.Name = "rbtnall";
            this.rbtnall.Size = new System.Drawing.Size(106, 20);
            this.rbtnall.TabIndex = 0;
            this.rbtnall.Text = "Mostrar todas";
            this.rbtnall.UseVisualStyleBackColor = true;
            this.rbtnall.Click += new System.EventHandler(this.rbtnall_Click);
            // 
            // btnfalha
            // 
            this.btnfalha.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnfalha.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnfalha.ImageIndex = 5;
            this.btnfalha.ImageList = this.imageList1;
            this.btnfalha.Location = new System.Drawing.Point(458, 7);
            this.btnfalha.Name = "btnfalha";
            this.btnfalha.Size = new System.Drawing.Size(62, 59);
            this.btnfalha.TabIndex = 78;
            this.btnfalha.Text = "Falha";
            this.btnfalha.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnfalha.UseVisualStyleBackColor = true;
            this.btnfalha.Click += new System.EventHandler(this.btnfalha_Click);
            // 
            // btncontigencia
            // 
            this.btncontigencia.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btncontigencia.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btncontigencia.ImageIndex = 4;
            this.btncontigencia.ImageList = this.imageList1;
            this.btncontigencia.Location = new System.Drawing.Point(373, 7);
            this.btncontigencia.Name = "btncontigencia";
            this.btncontigencia.Size = new System.Drawing.Size(84, 59);
            this.btncontigencia.TabIndex = 77;
            this.btncontigencia.Text = "Contigência";
            this.btncontigencia.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btncontigencia.UseVisualStyleBackColor = true;
            this.btncontigencia.Click += new System.EventHandler(this.btncontigencia_Click);
            // 
            // btnaprovadas
            // 
            this.btnaprovadas.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnaprovadas.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnaprovadas.ImageIndex = 3;
            this.btnaprovadas.ImageList = this.imageList1;
            this.btnaprovadas.Location = new System.Drawing.Point(300, 7);
            this.btnaprovadas.Name = "btnaprovadas";
            this.btnaprovadas.Size = new System.Drawing.Size(72, 59);
            this.btnaprovadas.TabIndex = 76;
            this.btnaprovadas.Text = "Liberadas";
            this.btnaprovadas.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnaprovadas.UseVisualStyleBackColor = true;
            this.btnaprovadas.Click += new System.EventHandler(this.btnaprovadas_Click);
            // 
            // btnall
            // 
            this.btnall.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnall.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnall.ImageIndex = 2;
            this.btnall.ImageList = this.imageList1;
            this.btnall.Location = new System.Drawing.Point(239, 7);
            this.btnall.Name = "btnall";
            this.btnall.Size = new System.Drawing.Size(60, 59);
            this.btnall.TabIndex = 75;
            this.btnall.Text = "Tudo";
            this.btnall.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnall.UseVisualStyleBackColor = true;
            this.btnall.Click += new System.EventHandler(this.btnall_Click);
            // 
            // btnenviar
            // 
            this.btnenviar.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnenviar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnenviar.ImageIndex = 0;
            this.btnenviar.ImageList = this.imageList1;
            this.btnenviar.Location = new System.Drawing.Point(3, 7);
            this.btnenviar.Name = "btnenviar";
            this.btnenviar.Size = new System.Drawing.Size(73, 59);
            this.btnenviar.TabIndex = 73;
            this.btnenviar.Text = "Transmitir";
            this.btnenviar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnenviar.UseVisualStyleBackColor = true;
            this.btnenviar.Click += new System.EventHandler(this.btnenviar_Click);
            // 
            // btndanfe
            // 
            this.btndanfe.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btndanfe.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btndanfe.ImageIndex = 1;
            this.btndanfe.ImageList = this.imageList1;
            this.btndanfe.Location = new System.Drawing.Point(77, 7);
            this.btndanfe.Name = "btndanfe";
            this.btndanfe.Size = new System.Drawing.Size(49, 59);
            this.btndanfe.TabIndex = 74;
            this.btndanfe.Text = "Danfe";
            this.btndanfe.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btndanfe.UseVisualStyleBackColor = true;
            this.btndanfe.Click += new System.EventHandler(this.btndanfe_Click);
            // 
            // panelmail
            // 
            this.panelmail.AutoSize = true;
            this.panelmail.Controls.Add(this.btncanc);
            this.panelmail.Controls.Add(this.btnenvia);
            this.panelmail.Controls.Add(this.txtmail);
            this.panelmail.Controls.Add(this.label1);
            this.panelmail.Location = new System.Drawing.Point(293, 32);
            this.panelmail.Name = "panelmail";
            this.panelmail.Size = new System.Drawing.Size(429, 127);
            this.panelmail.TabIndex = 92;
            this.panelmail.Visible = false;
            // 
            // btncanc
            // 
            this.btncanc.Image = ((System.Drawing.Image)(resources.GetObject("btncanc.Image")));
            this.btncanc.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btncanc.Location = new System.Drawing.Point(219, 68);
            this.btncanc.Name = "btncanc";
            this.btncanc.Size = new System.Drawing.Size(98, 55);
            this.btncanc.TabIndex = 3;
            this.btncanc.Text = "Cancelar";
            this.btncanc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btncanc.UseVisualStyleBackColor = true;
            this.btncanc.Click += new System.EventHandler(this.btncanc_Click);
            // 
            // btnenvia
            // 
            this.btnenvia.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnenvia.Image = ((System.Drawing.Image)(resources.GetObject("btnenvia.Image")));
            this.btnenvia.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnenvia.Location = new System.Drawing.Point(115, 68);
            this.btnenvia.Name = "btnenvia";
            this.btnenvia.Size = new System.Drawing.Size(98, 55);
            this.btnenvia.TabIndex = 2;
            this.btnenvia.Text = "Enviar";
            this.btnenvia.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnenvia.UseVisualStyleBackColor = true;
            this.btnenvia.Click += new System.EventHandler(this.btnenvia_Click);
            // 
            // txtmail
            // 
            this.txtmail.Location = new System.Drawing.Point(13, 44);
            this.txtmail.Name = "txtmail";
            this.txtmail.Size = new System.Drawing.Size(405, 22);
            this.txtmail.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(191, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Informe o e-mail de destino :";
            // 
            // FileList
            // 
            this.FileList.AllowUserToAddRows = false;
            this.FileList.AllowUserToDeleteRows = false;
            this.FileList.BackgroundColor = System.Drawing.Color.White;
            this.FileList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.FileList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selecionado,
            this.Nome,
            this.cliente,
            this.documento,
            this.Status,
            this.envcont,
            this.informacao});
            this.FileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FileList.GridColor = System.Drawing.Color.Olive;
            this.FileList.Location = new System.Drawing.Point(0, 0);
            this.FileList.Name = "FileList";
            this.FileList.Size = new System.Drawing.Size(1036, 595);
            this.FileList.TabIndex = 0;
            this.FileList.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.FileList_CellFormatting);
            this.FileList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.FileList_CellEndEdit);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 120000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 60000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // selecionado
            // 
            this.selecionado.FalseValue = "0";
            this.selecionado.HeaderText = "";
            this.selecionado.IndeterminateValue = "-1";
            this.selecionado.Name = "selecionado";
            this.selecionado.TrueValue = "1";
            this.selecionado.Width = 30;
            // 
            // Nome
            // 
            this.Nome.HeaderText = "Arquivo";
            this.Nome.Name = "Nome";
            this.Nome.ReadOnly = true;
            this.Nome.ToolTipText = "Nome do arquivo";
            this.Nome.Width = 120;
            // 
            // cliente
            // 
            this.cliente.HeaderText = "Cliente";
            this.cliente.Name = "cliente";
            this.cliente.ReadOnly = true;
            this.cliente.ToolTipText = "Nome do cliente na nota";
            this.cliente.Width = 320;
            // 
            // documento
            // 
            this.documento.HeaderText = "Núm./Série";
            this.documento.Name = "documento";
            this.documento.ReadOnly = true;
            // 
            // Status
            // 
            this.Status.HeaderText = "Status";
            this.Status.Items.AddRange(new object[] {
            "Aguardando",
            "Enviada",
            "Contigência",
            "Falha",
            "Fila",
            "Cancelada",
            "Processando"});
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Status.Width = 140;
            // 
            // envcont
            // 
            this.envcont.FalseValue = "0";
            this.envcont.HeaderText = "Emitir Cont.";
            this.envcont.IndeterminateValue = "-1";
            this.envcont.Name = "envcont";
            this.envcont.TrueValue = "1";
            this.envcont.Visible = false;
            // 
            // informacao
            // 
            this.informacao.HeaderText = "Informação";
            this.informacao.Name = "informacao";
            this.informacao.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.informacao.Width = 220;
            // 
            // principal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1040, 697);
            this.Controls.Add(this.panel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "principal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Painel NF-e";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.principal_Shown);
            this.panel.Panel1.ResumeLayout(false);
            this.panel.Panel1.PerformLayout();
            this.panel.Panel2.ResumeLayout(false);
            this.panel.Panel2.PerformLayout();
            this.panel.ResumeLayout(false);
            this.msgst.ResumeLayout(false);
            this.msgst.PerformLayout();
            this.grpopc.ResumeLayout(false);
            this.grpopc.PerformLayout();
            this.panelmail.ResumeLayout(false);
            this.panelmail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FileList)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer panel;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.DataGridView FileList;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Button btnproc;
        private System.Windows.Forms.Button btnstatus;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.Button btncancelar;
        private System.Windows.Forms.Button btnrefresh;
        private System.Windows.Forms.Button btnfila;
        private System.Windows.Forms.GroupBox grpopc;
        private System.Windows.Forms.DateTimePicker datta;
        private System.Windows.Forms.RadioButton rbtdt;
        private System.Windows.Forms.RadioButton rbtnall;
        private System.Windows.Forms.Button btnfalha;
        private System.Windows.Forms.Button btncontigencia;
        private System.Windows.Forms.Button btnaprovadas;
        private System.Windows.Forms.Button btnall;
        private System.Windows.Forms.Button btnenviar;
        private System.Windows.Forms.Button btndanfe;
        private System.Windows.Forms.Button btnml;
        private System.Windows.Forms.Panel msgst;
        private System.Windows.Forms.Label msgst2;
        private System.Windows.Forms.Panel panelmail;
        private System.Windows.Forms.Button btncanc;
        private System.Windows.Forms.Button btnenvia;
        private System.Windows.Forms.TextBox txtmail;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn selecionado;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nome;
        private System.Windows.Forms.DataGridViewTextBoxColumn cliente;
        private System.Windows.Forms.DataGridViewTextBoxColumn documento;
        private System.Windows.Forms.DataGridViewComboBoxColumn Status;
        private System.Windows.Forms.DataGridViewCheckBoxColumn envcont;
        private System.Windows.Forms.DataGridViewTextBoxColumn informacao;
    }
}
