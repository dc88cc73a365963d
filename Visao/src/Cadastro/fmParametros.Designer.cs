namespace Visao.Cadastro
{
    partial class fmParametros
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmParametros));
            this.label1 = new System.Windows.Forms.Label();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.cmFuncoes = new System.Windows.Forms.ComboBox();
            this.cmCodigo = new System.Windows.Forms.TextBox();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmValor = new System.Windows.Forms.TextBox();
            this.cmGrupo = new System.Windows.Forms.TextBox();
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            this.cmSair = new System.Windows.Forms.Button();
            this.cmEditar = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmLista = new System.Windows.Forms.ListView();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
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
            this.label1.TabIndex = 0;
            this.label1.Text = "Código";
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Código";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Nome";
            // 
            // cmFuncoes
            // 
            this.cmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFuncoes.FormattingEnabled = true;
            this.cmFuncoes.Location = new System.Drawing.Point(789, 21);
            this.cmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new System.Drawing.Size(215, 23);
            this.cmFuncoes.TabIndex = 8;
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // cmCodigo
            // 
            this.cmCodigo.Location = new System.Drawing.Point(89, 21);
            this.cmCodigo.MaxLength = 6;
            this.cmCodigo.Name = "cmCodigo";
            this.cmCodigo.Size = new System.Drawing.Size(60, 20);
            this.cmCodigo.TabIndex = 1;
            this.cmTip.SetToolTip(this.cmCodigo, "Entre com o código ou branco para inclusão.");
            this.cmCodigo.Enter += new System.EventHandler(this.cmCodigo_Enter);
            this.cmCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmCodigo_KeyDown);
            this.cmCodigo.Leave += new System.EventHandler(this.cmCodigo_Leave);
            // 
            // cmTip
            // 
            this.cmTip.IsBalloon = true;
            this.cmTip.ShowAlways = true;
            // 
            // cmValor
            // 
            this.cmValor.Location = new System.Drawing.Point(89, 98);
            this.cmValor.MaxLength = 50;
            this.cmValor.Name = "cmValor";
            this.cmValor.Size = new System.Drawing.Size(452, 20);
            this.cmValor.TabIndex = 5;
            this.cmTip.SetToolTip(this.cmValor, "Entre com o código ou branco para inclusão.");
            this.cmValor.Leave += new System.EventHandler(this.cmValor_Leave);
            // 
            // cmGrupo
            // 
            this.cmGrupo.Location = new System.Drawing.Point(89, 58);
            this.cmGrupo.MaxLength = 6;
            this.cmGrupo.Name = "cmGrupo";
            this.cmGrupo.Size = new System.Drawing.Size(60, 20);
            this.cmGrupo.TabIndex = 3;
            this.cmGrupo.Leave += new System.EventHandler(this.cmGrupo_Leave);
            // 
            // cmErro
            // 
            this.cmErro.ContainerControl = this;
            // 
            // cmSair
            // 
            this.cmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmSair.Location = new System.Drawing.Point(460, 128);
            this.cmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(67, 46);
            this.cmSair.TabIndex = 7;
            this.cmSair.Text = "Sair";
            this.cmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmSair.UseVisualStyleBackColor = true;
            this.cmSair.Click += new System.EventHandler(this.cmSair_Click);
            // 
            // cmEditar
            // 
            this.cmEditar.Image = global::Visao.Properties.Resources.Incluir;
            this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmEditar.Location = new System.Drawing.Point(391, 128);
            this.cmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEditar.Name = "cmEditar";
            this.cmEditar.Size = new System.Drawing.Size(67, 46);
            this.cmEditar.TabIndex = 6;
            this.cmEditar.Text = "Editar";
            this.cmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmEditar.UseVisualStyleBackColor = true;
            this.cmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(10, 98);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 15);
            this.label2.TabIndex = 4;
            this.label2.Text = "Valor";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(10, 58);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 15);
            this.label3.TabIndex = 2;
            this.label3.Text = "Grupo";
            // 
            // cmLista
            // 
            this.cmLista.FullRowSelect = true;
            this.cmLista.GridLines = true;
            this.cmLista.Location = new System.Drawing.Point(2, 184);
            this.cmLista.Name = "cmLista";
            this.cmLista.Size = new System.Drawing.Size(1011, 352);
            this.cmLista.TabIndex = 9;
            this.cmLista.UseCompatibleStateImageBehavior = false;
            this.cmLista.View = System.Windows.Forms.View.Details;
            this.cmLista.Click += new System.EventHandler(this.cmLista_Click);
            // 
            // fmParametros
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1015, 537);
            this.Controls.Add(this.cmLista);
            this.Controls.Add(this.cmGrupo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmValor);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmCodigo);
            this.Controls.Add(this.cmFuncoes);
            this.Controls.Add(this.cmSair);
            this.Controls.Add(this.cmEditar);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "fmParametros";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Regras de Negócio";
            this.Load += new System.EventHandler(this.fmParametros_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmParametros_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmParametros_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmEditar;
        private System.Windows.Forms.Button cmSair;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ComboBox cmFuncoes;
        private System.Windows.Forms.TextBox cmCodigo;
        private System.Windows.Forms.ToolTip cmTip;
        private System.Windows.Forms.ErrorProvider cmErro;
        private System.Windows.Forms.TextBox cmGrupo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox cmValor;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListView cmLista;

    }
}
