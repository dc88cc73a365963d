namespace Visao.Cadastro
{
    partial class fmIdent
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

        #region Código gerado pelo Windows Form Designer

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cmOperador = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmSenha = new System.Windows.Forms.TextBox();
            this.cmOk = new System.Windows.Forms.Button();
            this.cmSair = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Operador";
            // 
            // cmOperador
            // 
            this.cmOperador.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cmOperador.Location = new System.Drawing.Point(80, 12);
            this.cmOperador.MaxLength = 4;
            this.cmOperador.Name = "cmOperador";
            this.cmOperador.Size = new System.Drawing.Size(60, 21);
            this.cmOperador.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Senha";
            // 
            // cmSenha
            // 
            this.cmSenha.Location = new System.Drawing.Point(80, 41);
            this.cmSenha.MaxLength = 8;
            this.cmSenha.Name = "cmSenha";
            this.cmSenha.PasswordChar = '*';
            this.cmSenha.Size = new System.Drawing.Size(100, 21);
            this.cmSenha.TabIndex = 3;
            // 
            // cmOk
            // 
            this.cmOk.Image = global::Visao.Properties.Resources.ok;
            this.cmOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmOk.Location = new System.Drawing.Point(80, 76);
            this.cmOk.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmOk.Name = "cmOk";
            this.cmOk.Size = new System.Drawing.Size(67, 46);
            this.cmOk.TabIndex = 4;
            this.cmOk.Text = "Ok";
            this.cmOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmOk.UseVisualStyleBackColor = true;
            this.cmOk.Click += new System.EventHandler(this.cmOk_Click);
            // 
            // cmSair
            // 
            this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmSair.Location = new System.Drawing.Point(148, 76);
            this.cmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(67, 46);
            this.cmSair.TabIndex = 5;
            this.cmSair.Text = "Sair";
            this.cmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmSair.UseVisualStyleBackColor = true;
            this.cmSair.Click += new System.EventHandler(this.cmSair_Click);
            // 
            // fmIdent
            // 
            this.AcceptButton = this.cmOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(230, 134);
            this.Controls.Add(this.cmSair);
            this.Controls.Add(this.cmOk);
            this.Controls.Add(this.cmSenha);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmOperador);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmIdent";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Identificação";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmIdent_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox cmOperador;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox cmSenha;
        private System.Windows.Forms.Button cmOk;
        private System.Windows.Forms.Button cmSair;
    }
}
