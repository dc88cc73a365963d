/*
 * Lets the user search ChatChaters rows and pick one, handing its Codigo back to the caller. On
 * load it decides whether searching is allowed, from the operator's release flag or the group
 * permission. CmPesquisar_Click then builds a SQL select from the status checkboxes and the search
 * text, loads the result into the shared DataSet and binds the grid. A click or Enter stores the
 * first cell of the chosen row in retorno and closes the form, while Escape clears retorno and
 * closes. The caller reads the result with GetRetorno after the form closes, and the grid can also
 * be printed as an image.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using Modelo.Cadastro;
using Persistencia.Cadastro;


namespace Visao.Chat
{
    /// <summary>
    /// Search dialog for chat participants; after it closes, GetRetorno gives the chosen Codigo, or
    /// an empty string when the user left with Escape.
    /// </summary>
    public class FmChatChatersPesquisa : System.Windows.Forms.Form
    {
        /// <summary>
        /// Filled by PermissaoDAL.Ler in the load handler; only its Pesquisar flag is read here.
        /// </summary>
        private Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();
        /// <summary>
        /// Shared between searches and bound to the grid; each search clears and refills it.
        /// </summary>
        private DataSet ds = new DataSet();
        private string retorno = "";
        private string comando = "";
        /// <summary>
        /// Screen name passed to the permission lookup; an empty value skips the check and leaves
        /// search denied, while "!" grants it outright.
        /// </summary>
        private string telaPermissao = "fmChatChater";
        private bool temPermissao = false;
        /// <summary>
        /// Row index saved by cmTabela_PreviewKeyDown when Enter is pressed in the grid, -1 until
        /// then; the Enter handlers read it while the grid has focus.
        /// </summary>
        private int linhaEnter = -1;
        private System.Windows.Forms.DataGridView cmTabela;
        private System.Windows.Forms.Button cmExcel;
        private System.Windows.Forms.Button cmImprimir;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
		private System.Windows.Forms.CheckBox CmAtivos;
		private System.Windows.Forms.CheckBox CmInativos;
		private System.Windows.Forms.TextBox CmProcuraPor;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Button CmPesquisar;
		private System.Windows.Forms.CheckBox CmBloqueados;
        private System.ComponentModel.IContainer components = null;

        public FmChatChatersPesquisa()
        {
            InitializeComponent();
        }

        private void fmPesquisa_Load(object sender, System.EventArgs e)
        {

            // Reset on every load so rights never carry over; search stays blocked unless a branch
            // below sets it.
            temPermissao = false;

            // The query is built in CmPesquisar_Click, so only a missing screen name leaves the
            // rights unread.
            if (telaPermissao.Equals(""))
            {

            }
            else
            {
                // An operator release of "T", or a screen name of "!", grants search rights
                // without reading the group permission.
                if (Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T") | telaPermissao.Equals("!"))
                {
                    temPermissao = true;
                }
                else
                {
                    // Otherwise the right comes from the operator group's Pesquisar flag for this
                    // screen, which must be "S".
                    Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, telaPermissao, permissao);
                    if (permissao.Pesquisar.Equals("S"))
                    {
                        temPermissao = true;
                    }
                }
                // The caption changes only when a screen name is set; otherwise it keeps the
                // designer text "Pesquisa".
                this.Text = "Pesquisa de Chater";

            }

        }

        // recuperar retorno -----------------------------------------------------------------------
        public string GetRetorno()
        {
            return retorno;
        }

        /// <summary>
        /// Lets the caller preset the value; any later search, selection or Escape overwrites it.
        /// </summary>
        public void SetRetorno(string x)
        {
            retorno = x;
        }

        // abandona --------------------------------------------------------------------------------
        private void fmKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // With KeyPreview on, the form sees this key before the grid's own KeyPress handler
            // does.
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0) // abandona 
            {
                retorno = "";
                Close();
            }

            if (e.KeyChar.CompareTo((char)Keys.Return) == 0) // retorno com dado 
            {
                if (cmTabela.CurrentRow == null) return;
                // When the grid has focus, Enter has already moved the current row down, so the
                // index saved before the move is used: with row 3 current, Enter moves to row 4
                // and linhaEnter still holds 3.
                int i = cmTabela.ContainsFocus ? linhaEnter : cmTabela.CurrentRow.Index;
                // Cell 0 holds Codigo because it is the first column in the search select.
                retorno = cmTabela.Rows[i].Cells[0].Value.ToString();
                Close();
            }

        }

        // tabela com mouse -------------------------------------------------------------------------
        private void cmTabela_Click(object sender, System.EventArgs e)
        {
            if (cmTabela.CurrentRow == null) return;
            int i = cmTabela.CurrentRow.Index;
            // A click returns the code of the current row, again from column 0.
            retorno = cmTabela.Rows[i].Cells[0].Value.ToString();
            Close();
        }

        /// <summary>
        /// Same Escape and Enter rules as fmKeyPress, for keys that reach the grid itself.
        /// </summary>
        private void cmTabela_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0) // abandona 
            {
                retorno = "";
                Close();
            }

            if (e.KeyChar.CompareTo((char)Keys.Return) == 0) // retorno com dado 
            {
                if (cmTabela.CurrentRow == null) return;
                int i = cmTabela.ContainsFocus ? linhaEnter : cmTabela.CurrentRow.Index;
                retorno = cmTabela.Rows[i].Cells[0].Value.ToString();
                Close();
            }

        }

        // guarda a linha corrente antes de o grid avançar com Enter
        private void cmTabela_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            // PreviewKeyDown fires before the grid handles Enter, the last point where the current
            // row is still the one the user meant.
            if (e.KeyCode == Keys.Return && cmTabela.CurrentRow != null)
            {
                linhaEnter = cmTabela.CurrentRow.Index;
            }
        }

        private void cmExcel_Click(object sender, System.EventArgs e)
        {
        }

        
        private void cmImprimir_Click(object sender, System.EventArgs e)
        {
            // The page setup dialog edits printDocument1's settings before Print, which then
            // raises PrintPage.
            pageSetupDialog1.Document = printDocument1;
            pageSetupDialog1.ShowDialog();
            printDocument1.Print();
        }

        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The grid is printed as a bitmap of its on-screen size, so only what fits on one page
            // at that size appears.
            Bitmap grid_image = new Bitmap(cmTabela.Width, cmTabela.Height);
            cmTabela.DrawToBitmap(grid_image, new Rectangle(0, 0, cmTabela.Width, cmTabela.Height));
            // Drawn at the origin of the page graphics at full size, with no scaling to the page.
            e.Graphics.DrawImage(grid_image, 0, 0); //image size  
        }

        private void CmPesquisar_Click(object sender, System.EventArgs e)
        {
            // Without search rights the grid stays unbound, as in FmPesquisa.
            if (!temPermissao) return;
			string StrSql   = "";
			string WStatus  = "A";
			string WStatus1 = "I";
			string WStatus2 = "B";
            // An unchecked status is swapped for "Z", so that slot of the OR clause matches only
            // rows whose Status is Z; with the defaults (only Ativos checked) the filter reads
            // Status = 'A' or 'Z' or 'Z'.
            if (!CmAtivos.Checked) { WStatus = "Z"; }
            if (!CmInativos.Checked) { WStatus1 = "Z"; }
            if (!CmBloqueados.Checked) { WStatus2 = "Z"; }
            // Clauses are appended in order: select list, table, status filter, then the optional
            // name filter, which starts with "and" so it joins the status filter.
            StrSql += " select Codigo, Nome, Razao, Classe, Atividade, Consultor, Supervisor, Diretor, Status ";
            StrSql += " from ChatChaters "; 
            StrSql += " where (ChatChaters.Status = '"+ WStatus + "' or ChatChaters.Status = '"+ WStatus1 + "' or ChatChaters.Status = '"+ WStatus2 + "') "; 
            // The empty check uses the untrimmed text, so spaces alone pass it, trim to nothing
            // and give '%%', which matches every name.
            if (!CmProcuraPor.Text.Equals(""))
			{
                // Single quotes are doubled to keep the text inside the SQL literal; for example,
                // "d'avila" becomes "D''AVILA".
                string procura = CmProcuraPor.Text.Trim().ToUpper().Replace("'", "''");
                // The pattern is wrapped in % on both sides, so the text may appear anywhere in
                // Nome or Razao, and both sides are upper-cased so case is ignored.
                StrSql += "    and (upper(ChatChaters.Nome) "+" like upper('%"+procura+"%') "; 
                StrSql += "    or upper(ChatChaters.Razao) " + "like upper('%"+procura+"%')) "; 
			}
			
            // Clearing first keeps rows from an earlier search from piling up in the same DataSet.
            ds.Clear();
            PesquisaDAL.Pesquisar(StrSql, ds);
            // A new search drops any earlier choice, so closing without picking returns empty.
            retorno = "";
            // Binding the DataSet and then naming the member shows the Pesquisa table, whose
            // columns come straight from the select list.
            cmTabela.DataSource = ds;
            // The grid binds to the table named "Pesquisa" inside ds; this name must match the
            // table the query is loaded into.
            cmTabela.DataMember = "Pesquisa";
        }

        /// <summary>
        /// Releases the designer components, if any, before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: CmAtivos starts checked, so the first search covers active rows only;
        /// KeyPreview routes keys to fmKeyPress first, and the load, click, key and PrintPage
        /// handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmChatChatersPesquisa));
            this.cmTabela = new System.Windows.Forms.DataGridView();
            this.cmExcel = new System.Windows.Forms.Button();
            this.cmImprimir = new System.Windows.Forms.Button();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.CmAtivos = new System.Windows.Forms.CheckBox();
            this.CmInativos = new System.Windows.Forms.CheckBox();
            this.CmProcuraPor = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.CmPesquisar = new System.Windows.Forms.Button();
            this.CmBloqueados = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmTabela)).BeginInit();
            this.SuspendLayout();
            // 
            // cmTabela
            // 
            this.cmTabela.AllowUserToAddRows = false;
            this.cmTabela.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cmTabela.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.cmTabela.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmTabela.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.cmTabela.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.cmTabela.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.cmTabela.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cmTabela.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.cmTabela.Location = new System.Drawing.Point(8, 43);
            this.cmTabela.Name = "cmTabela";
            this.cmTabela.ReadOnly = true;
            this.cmTabela.RowHeadersVisible = false;
            this.cmTabela.RowTemplate.Height = 18;
            this.cmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.cmTabela.Size = new System.Drawing.Size(999, 580);
            this.cmTabela.TabIndex = 7;
            this.cmTabela.TabStop = false;
            this.cmTabela.Click += new System.EventHandler(this.cmTabela_Click);
            this.cmTabela.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmTabela_KeyPress);
            this.cmTabela.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.cmTabela_PreviewKeyDown);
            // 
            // cmExcel
            // 
            this.cmExcel.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmExcel.Image = global::Visao.Properties.Resources.Seguir;
            this.cmExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmExcel.Location = new System.Drawing.Point(766, 9);
            this.cmExcel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmExcel.Name = "cmExcel";
            this.cmExcel.Size = new System.Drawing.Size(92, 28);
            this.cmExcel.TabIndex = 5;
            this.cmExcel.TabStop = false;
            this.cmExcel.Text = "Excel";
            this.cmExcel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmExcel.UseVisualStyleBackColor = true;
            this.cmExcel.Click += new System.EventHandler(this.cmExcel_Click);
            // 
            // cmImprimir
            // 
            this.cmImprimir.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmImprimir.Image = global::Visao.Properties.Resources.Seguir;
            this.cmImprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmImprimir.Location = new System.Drawing.Point(862, 9);
            this.cmImprimir.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmImprimir.Name = "cmImprimir";
            this.cmImprimir.Size = new System.Drawing.Size(92, 28);
            this.cmImprimir.TabIndex = 6;
            this.cmImprimir.TabStop = false;
            this.cmImprimir.Text = "Imprimir";
            this.cmImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmImprimir.UseVisualStyleBackColor = true;
            this.cmImprimir.Click += new System.EventHandler(this.cmImprimir_Click);
            // 
            // CmAtivos
            // 
            this.CmAtivos.AutoSize = true;
            this.CmAtivos.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CmAtivos.Checked = true;
            this.CmAtivos.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CmAtivos.Location = new System.Drawing.Point(203, 9);
            this.CmAtivos.Name = "CmAtivos";
            this.CmAtivos.Size = new System.Drawing.Size(55, 19);
            this.CmAtivos.TabIndex = 1;
            this.CmAtivos.TabStop = false;
            this.CmAtivos.Text = "Ativos";
            this.CmAtivos.UseVisualStyleBackColor = false;
            // 
            // CmInativos
            // 
            this.CmInativos.AutoSize = true;
            this.CmInativos.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CmInativos.Location = new System.Drawing.Point(266, 9);
            this.CmInativos.Name = "CmInativos";
            this.CmInativos.Size = new System.Drawing.Size(62, 19);
            this.CmInativos.TabIndex = 2;
            this.CmInativos.TabStop = false;
            this.CmInativos.Text = "Inativos";
            this.CmInativos.UseVisualStyleBackColor = false;
            // 
            // CmProcuraPor
            // 
            this.CmProcuraPor.Location = new System.Drawing.Point(509, 9);
            this.CmProcuraPor.MaxLength = 20;
            this.CmProcuraPor.Name = "CmProcuraPor";
            this.CmProcuraPor.Size = new System.Drawing.Size(156, 20);
            this.CmProcuraPor.TabIndex = 4;
            this.CmProcuraPor.TabStop = false;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(434, 9);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(69, 15);
            this.label28.TabIndex = 3;
            this.label28.Text = "Procurar por:";
            // 
            // CmPesquisar
            // 
            this.CmPesquisar.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmPesquisar.Image = global::Visao.Properties.Resources.Seguir;
            this.CmPesquisar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmPesquisar.Location = new System.Drawing.Point(8, 9);
            this.CmPesquisar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmPesquisar.Name = "CmPesquisar";
            this.CmPesquisar.Size = new System.Drawing.Size(92, 28);
            this.CmPesquisar.TabIndex = 0;
            this.CmPesquisar.TabStop = false;
            this.CmPesquisar.Text = "Pesquisar";
            this.CmPesquisar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmPesquisar.UseVisualStyleBackColor = true;
            this.CmPesquisar.Click += new System.EventHandler(this.CmPesquisar_Click);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // CmBloqueados
            // 
            this.CmBloqueados.AutoSize = true;
            this.CmBloqueados.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CmBloqueados.Location = new System.Drawing.Point(345, 9);
            this.CmBloqueados.Name = "CmBloqueados";
            this.CmBloqueados.Size = new System.Drawing.Size(81, 19);
            this.CmBloqueados.TabIndex = 8;
            this.CmBloqueados.TabStop = false;
            this.CmBloqueados.Text = "Bloqueados";
            this.CmBloqueados.UseVisualStyleBackColor = false;
            // 
            // FmChatChatersPesquisa
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1005, 635);
            this.Controls.Add(this.CmBloqueados);
            this.Controls.Add(this.CmPesquisar);
            this.Controls.Add(this.CmProcuraPor);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.CmInativos);
            this.Controls.Add(this.CmAtivos);
            this.Controls.Add(this.cmImprimir);
            this.Controls.Add(this.cmExcel);
            this.Controls.Add(this.cmTabela);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "FmChatChatersPesquisa";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pesquisa";
            this.Load += new System.EventHandler(this.fmPesquisa_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmKeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmTabela)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
