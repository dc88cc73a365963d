namespace Visao.Cadastro
{
    partial class fmSeries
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmSeries));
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
            this.cmTerceiros = new System.Windows.Forms.CheckBox();
            this.cmPropria = new System.Windows.Forms.CheckBox();
            this.cmECF = new System.Windows.Forms.CheckBox();
            this.cmSintegra = new System.Windows.Forms.CheckBox();
            this.cmMunicipal = new System.Windows.Forms.CheckBox();
            this.cmEstadual = new System.Windows.Forms.CheckBox();
            this.cmFederal = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmEletronica = new System.Windows.Forms.ComboBox();
            this.cmLista = new System.Windows.Forms.ListView();
            this.label2 = new System.Windows.Forms.Label();
            this.cmFilial = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.cmTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(13, 42);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Série";
            // 
            // cmEditar
            // 
            this.cmEditar.Image = global::Visao.Properties.Resources.Incluir;
            this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmEditar.Location = new System.Drawing.Point(203, 257);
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
            this.cmExcluir.Location = new System.Drawing.Point(271, 257);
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
            this.cmSair.Location = new System.Drawing.Point(339, 257);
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
            this.cmFuncoes.Location = new System.Drawing.Point(375, 12);
            this.cmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new System.Drawing.Size(247, 23);
            this.cmFuncoes.TabIndex = 8;
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // cmCodigo
            // 
            this.cmCodigo.Location = new System.Drawing.Point(95, 42);
            this.cmCodigo.MaxLength = 12;
            this.cmCodigo.Name = "cmCodigo";
            this.cmCodigo.Size = new System.Drawing.Size(60, 20);
            this.cmCodigo.TabIndex = 3;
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
            this.tabControl1.Location = new System.Drawing.Point(10, 82);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(618, 169);
            this.tabControl1.TabIndex = 4;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.cmTerceiros);
            this.cmTab.Controls.Add(this.cmPropria);
            this.cmTab.Controls.Add(this.cmECF);
            this.cmTab.Controls.Add(this.cmSintegra);
            this.cmTab.Controls.Add(this.cmMunicipal);
            this.cmTab.Controls.Add(this.cmEstadual);
            this.cmTab.Controls.Add(this.cmFederal);
            this.cmTab.Controls.Add(this.label5);
            this.cmTab.Controls.Add(this.cmEletronica);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(610, 141);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Série";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // cmTerceiros
            // 
            this.cmTerceiros.AutoSize = true;
            this.cmTerceiros.Location = new System.Drawing.Point(245, 60);
            this.cmTerceiros.Name = "cmTerceiros";
            this.cmTerceiros.Size = new System.Drawing.Size(117, 19);
            this.cmTerceiros.TabIndex = 6;
            this.cmTerceiros.Text = "Emissão de Terceiros";
            this.cmTerceiros.UseVisualStyleBackColor = true;
            // 
            // cmPropria
            // 
            this.cmPropria.AutoSize = true;
            this.cmPropria.Location = new System.Drawing.Point(245, 25);
            this.cmPropria.Name = "cmPropria";
            this.cmPropria.Size = new System.Drawing.Size(94, 19);
            this.cmPropria.TabIndex = 5;
            this.cmPropria.Text = "Emissão Própria";
            this.cmPropria.UseVisualStyleBackColor = true;
            // 
            // cmECF
            // 
            this.cmECF.AutoSize = true;
            this.cmECF.Location = new System.Drawing.Point(116, 60);
            this.cmECF.Name = "cmECF";
            this.cmECF.Size = new System.Drawing.Size(112, 19);
            this.cmECF.TabIndex = 4;
            this.cmECF.Text = "Cupom Fiscal (ECF)";
            this.cmECF.UseVisualStyleBackColor = true;
            // 
            // cmSintegra
            // 
            this.cmSintegra.AutoSize = true;
            this.cmSintegra.Location = new System.Drawing.Point(116, 25);
            this.cmSintegra.Name = "cmSintegra";
            this.cmSintegra.Size = new System.Drawing.Size(59, 19);
            this.cmSintegra.TabIndex = 3;
            this.cmSintegra.Text = "Sintegra";
            this.cmSintegra.UseVisualStyleBackColor = true;
            // 
            // cmMunicipal
            // 
            this.cmMunicipal.AutoSize = true;
            this.cmMunicipal.Location = new System.Drawing.Point(37, 95);
            this.cmMunicipal.Name = "cmMunicipal";
            this.cmMunicipal.Size = new System.Drawing.Size(65, 19);
            this.cmMunicipal.TabIndex = 2;
            this.cmMunicipal.Text = "Municipal";
            this.cmMunicipal.UseVisualStyleBackColor = true;
            // 
            // cmEstadual
            // 
            this.cmEstadual.AutoSize = true;
            this.cmEstadual.Location = new System.Drawing.Point(37, 60);
            this.cmEstadual.Name = "cmEstadual";
            this.cmEstadual.Size = new System.Drawing.Size(61, 19);
            this.cmEstadual.TabIndex = 1;
            this.cmEstadual.Text = "Estadual";
            this.cmEstadual.UseVisualStyleBackColor = true;
            // 
            // cmFederal
            // 
            this.cmFederal.AutoSize = true;
            this.cmFederal.Location = new System.Drawing.Point(37, 25);
            this.cmFederal.Name = "cmFederal";
            this.cmFederal.Size = new System.Drawing.Size(57, 19);
            this.cmFederal.TabIndex = 0;
            this.cmFederal.Text = "Federal";
            this.cmFederal.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(378, 25);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 15);
            this.label5.TabIndex = 7;
            this.label5.Text = "Nota Eletrônica";
            // 
            // cmEletronica
            // 
            this.cmEletronica.DisplayMember = "None";
            this.cmEletronica.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmEletronica.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmEletronica.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmEletronica.FormattingEnabled = true;
            this.cmEletronica.Location = new System.Drawing.Point(456, 25);
            this.cmEletronica.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEletronica.Name = "cmEletronica";
            this.cmEletronica.Size = new System.Drawing.Size(127, 23);
            this.cmEletronica.TabIndex = 8;
            this.cmEletronica.Leave += new System.EventHandler(this.cmEletronica_Leave);
            // 
            // cmLista
            // 
            this.cmLista.FullRowSelect = true;
            this.cmLista.GridLines = true;
            this.cmLista.Location = new System.Drawing.Point(6, 312);
            this.cmLista.Name = "cmLista";
            this.cmLista.Size = new System.Drawing.Size(622, 275);
            this.cmLista.TabIndex = 36;
            this.cmLista.UseCompatibleStateImageBehavior = false;
            this.cmLista.View = System.Windows.Forms.View.Details;
            this.cmLista.Click += new System.EventHandler(this.cmLista_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(13, 10);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Filial";
            // 
            // cmFilial
            // 
            this.cmFilial.DisplayMember = "None";
            this.cmFilial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFilial.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmFilial.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmFilial.FormattingEnabled = true;
            this.cmFilial.Location = new System.Drawing.Point(95, 10);
            this.cmFilial.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmFilial.Name = "cmFilial";
            this.cmFilial.Size = new System.Drawing.Size(127, 23);
            this.cmFilial.TabIndex = 1;
            this.cmFilial.Leave += new System.EventHandler(this.cmFilial_Leave);
            // 
            // fmSeries
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 591);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmFilial);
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
            this.Name = "fmSeries";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Séries";
            this.Load += new System.EventHandler(this.fmSeries_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmSeries_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmSeries_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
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
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmEletronica;
        private System.Windows.Forms.ListView cmLista;
        private System.Windows.Forms.CheckBox cmTerceiros;
        private System.Windows.Forms.CheckBox cmPropria;
        private System.Windows.Forms.CheckBox cmECF;
        private System.Windows.Forms.CheckBox cmSintegra;
        private System.Windows.Forms.CheckBox cmMunicipal;
        private System.Windows.Forms.CheckBox cmEstadual;
        private System.Windows.Forms.CheckBox cmFederal;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmFilial;
    }
}
