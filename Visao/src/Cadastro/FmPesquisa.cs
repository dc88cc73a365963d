/*
 * Runs a SQL command into a read-only grid and lets the caller pick a row. The five-argument
 * constructor stores the title, permission screen and command, and sizes the grid. Load then
 * checks the permission, fills ds through PesquisaDAL and calls Pesquisar, which binds the grid
 * and sets the title only when the permission was granted. Enter, Esc or a grid click sets retorno
 * and closes the form, and the caller reads retorno after ShowDialog returns. The grid can also be
 * sent to Excel through the static Exportar or printed as a screen image.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;

namespace Visao.Cadastro
{
	/// <summary>
	/// Shared lookup dialog. After ShowDialog the caller reads GetRetorno: the first cell of the
	/// chosen row, or "" when nothing was chosen.
	/// </summary>
	public class FmPesquisa : System.Windows.Forms.Form
	{
        private System.Windows.Forms.DataGridView cmTabela;
        private System.Windows.Forms.Button cmExcel;
        private System.Windows.Forms.Button cmImprimir;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// With this constructor comando stays "". Load then runs no query and the grid stays
        /// empty.
        /// </summary>
        public FmPesquisa()
		{
            InitializeComponent();
		}

        /// <summary>
        /// Filled once in Load and bound in Pesquisar. A second Pesquisar call binds the same data
        /// again without rerunning the query.
        /// </summary>
        DataSet ds = new DataSet();
        /// <summary>
        /// Empty text means no row was chosen. Enter, a grid click or SetRetorno set it; Esc and
        /// each permitted Pesquisar clear it.
        /// </summary>
        private string retorno = "";
        /// <summary>
        /// An empty command makes Load skip both the permission check and the query.
        /// </summary>
        private string comando = "";
        private string telaPermissao = "";
        private string nome = "";
        Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();
        /// <summary>
        /// Only Load writes it and only Pesquisar reads it, so a Pesquisar call before Load leaves
        /// the grid unbound.
        /// </summary>
        private bool temPermissao = false;

        /// <summary>
        /// Clamps the grid to 220..999 wide and 220..600 high. Example: 1200 x 100 gives a 999 x
        /// 220 grid in a form 1014 wide whose client area is 265 high. Top 45 keeps the grid below
        /// the buttons, which end at y 37.
        /// </summary>
        public FmPesquisa(string nome, string telaPermissao, string comando, int largura, int altura)
        {
            this.nome = nome;
            this.telaPermissao = telaPermissao;
            this.comando = comando;
            InitializeComponent();
            if (largura < 220) largura = 220;
            if (largura > 999) largura = 999;
            if (altura < 220) altura = 220;
            if (altura > 600) altura = 600;
            // The form is 15 wider than the grid, and the grid keeps Left 1 from the designer.
            // Example: 500 gives a form 515 wide.
            this.Width = largura + 15;
            // Only the client height changes here; the width set on the line above is kept.
            this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, altura + 45);

            cmTabela.Width = largura;
            cmTabela.Height = altura;
            cmTabela.Top = 45;
        }

        private void fmPesquisa_Load(object sender, System.EventArgs e)
        {
            // Reset on each load so that an earlier grant never carries over.
            temPermissao = false;
            if (comando.Equals(""))
            {
            }
            else
            {
                // OperadorLiberacao "T", or telaPermissao "!", skips the permission read.
                if (Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T") || telaPermissao.Equals("!"))
                {
                    temPermissao = true;
                }
                else
                {
                    // Ler fills permissao for the operator's group and this screen; only its
                    // Pesquisar field is looked at here.
                    Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, telaPermissao, permissao);
                    if (permissao.Pesquisar.Equals("S"))
                    {
                        temPermissao = true;
                    }
                }

                // The query runs whatever temPermissao is. Only the binding in Pesquisar depends
                // on it.
                Persistencia.Cadastro.PesquisaDAL.Pesquisar(comando, ds);
                Pesquisar();
            }
        }

        public void Pesquisar()
        {
            // Without permission the grid stays unbound and the title stays "Pesquisa".
            if (!temPermissao)
            {
            }
            else
            {
                retorno = "";
                cmTabela.DataSource = ds;
                cmTabela.DataMember = "Pesquisa";
                this.Text = nome;
            }
        }

        public string GetRetorno()
        {
            return retorno;
        }

        public void SetRetorno(string x)
        {
            retorno = x;
        }

		/// <summary>
		/// KeyPreview is on and e.Handled is never set. When the grid has focus, this handler and
		/// cmTabela_KeyPress both run for the same key, so the two must pick the same row.
		/// </summary>
		private void fmKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
			{
				retorno = "";
				Close();
			}
			if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)
			{
                // With no current row, as when the grid is unbound or empty, retorno keeps its
                // present value and the dialog still closes.
                if (cmTabela.CurrentRow != null)
                {
                    int linha = cmTabela.CurrentRow.Index;
                    // Returns the row above the current one, except on row 0.
                    if (linha > 0) linha--;
                    retorno = cmTabela.Rows[linha].Cells[0].Value.ToString();
                }
				Close();
			}
		}

		private void cmTabela_Click(object sender, System.EventArgs e)
		{
            if (cmTabela.CurrentRow == null) return;
            int linha = cmTabela.CurrentRow.Index;
            // A single click selects the current row and closes the dialog.
            retorno = cmTabela.Rows[linha].Cells[0].Value.ToString();
			Close();
		}

		private void cmTabela_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
			{
				retorno = "";
				Close();
			}
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)
			{
                if (cmTabela.CurrentRow != null)
                {
                    int linha = cmTabela.CurrentRow.Index;
                    if (linha > 0) linha--;
                    retorno = cmTabela.Rows[linha].Cells[0].Value.ToString();
                }
				Close();
			}
		}

		/// <summary>
		/// Exports the grid as it is currently bound, so an unbound grid gives an empty sheet.
		/// </summary>
		private void cmExcel_Click(object sender, System.EventArgs e)
		{
            Exportar(cmTabela);
		}

        /// <summary>
        /// Puts the grid, header row first, into a new sheet of an Excel started from its class
        /// id, and shows it. fmConsulta exports its grid through here too.
        /// </summary>
        public static void Exportar(DataGridView tabela)
        {
            // The class is resolved from its fixed id. Any failure to start it is caught below and
            // ends in the message box.
            Type objClassType = Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046"));
            Excel.Application xlApp;
            try
            {
                xlApp = (Excel.Application)Activator.CreateInstance(objClassType);
            }
            catch (Exception)
            {
                xlApp = null;
            }
            if (xlApp == null)
            {
                MessageBox.Show("Excel não está adequadamente instalado.");
                return;
            }
            // Excel collections and cells are 1-based, so the first sheet is index 1.
            Excel.Worksheet planilha = (Excel.Worksheet)xlApp.Workbooks.Add(Type.Missing).Worksheets[1];
            // Header text goes to row 1 and grid row r to sheet row r + 2. For example, grid cell
            // [0,0] lands in sheet cell (2,1).
            for (int coluna = 0; coluna < tabela.Columns.Count; coluna++)
            {
                planilha.Cells[1, coluna + 1] = tabela.Columns[coluna].HeaderText;
                for (int linha = 0; linha < tabela.Rows.Count; linha++)
                    planilha.Cells[linha + 2, coluna + 1] = tabela.Rows[linha].Cells[coluna].Value;
            }
            // Excel becomes visible only after every cell is written, and the workbook is left
            // open and unsaved for the operator.
            xlApp.Visible = true;
        }

		/// <summary>
		/// The page setup dialog is bound to printDocument1, so its settings apply to this print.
		/// </summary>
		private void cmImprimir_Click(object sender, System.EventArgs e)
		{
            // The dialog's result is not checked, so Print runs whether the setup was confirmed or
            // cancelled.
            pageSetupDialog1.ShowDialog();
            printDocument1.Print();
        }

        /// <summary>
        /// Prints a bitmap of the grid as it appears on screen. Only the rows visible in the grid
        /// are printed, on one page, at the top-left corner.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The bitmap takes the grid control's size, not the page's.
            System.Drawing.Bitmap bitPesquisa = new System.Drawing.Bitmap(cmTabela.Width, cmTabela.Height);
            cmTabela.DrawToBitmap(bitPesquisa, new System.Drawing.Rectangle(0, 0, cmTabela.Width, cmTabela.Height));
            e.Graphics.DrawImage(bitPesquisa, 0, 0);
        }

        /// <summary>
        /// InitializeComponent never assigns components in this form, so only the base disposal
        /// runs.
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
		/// The grid's Location (1, -149) and size 965 x 614 hold only for the parameterless
		/// constructor; the other constructor replaces width, height and top.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmPesquisa));
            this.cmTabela = new System.Windows.Forms.DataGridView();
            this.cmExcel = new System.Windows.Forms.Button();
            this.cmImprimir = new System.Windows.Forms.Button();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            ((System.ComponentModel.ISupportInitialize)(this.cmTabela)).BeginInit();
            this.SuspendLayout();
            // 
            // cmTabela
            // 
            this.cmTabela.AllowUserToAddRows = false;
            this.cmTabela.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cmTabela.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.cmTabela.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right))));
            this.cmTabela.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.cmTabela.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.cmTabela.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.cmTabela.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cmTabela.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.cmTabela.Location = new System.Drawing.Point(1, -149);
            this.cmTabela.Name = "cmTabela";
            this.cmTabela.ReadOnly = true;
            this.cmTabela.RowHeadersVisible = false;
            this.cmTabela.RowTemplate.Height = 18;
            this.cmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.cmTabela.Size = new System.Drawing.Size(965, 614);
            this.cmTabela.TabIndex = 10;
            this.cmTabela.TabStop = false;
            this.cmTabela.Click += new System.EventHandler(this.cmTabela_Click);
            this.cmTabela.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmTabela_KeyPress);
            // 
            // cmExcel
            // 
            this.cmExcel.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmExcel.Image = global::Visao.Properties.Resources.Seguir;
            this.cmExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmExcel.Location = new System.Drawing.Point(1, 9);
            this.cmExcel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmExcel.Name = "cmExcel";
            this.cmExcel.Size = new System.Drawing.Size(92, 28);
            this.cmExcel.TabIndex = 11;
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
            this.cmImprimir.Location = new System.Drawing.Point(97, 9);
            this.cmImprimir.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmImprimir.Name = "cmImprimir";
            this.cmImprimir.Size = new System.Drawing.Size(92, 28);
            this.cmImprimir.TabIndex = 12;
            this.cmImprimir.TabStop = false;
            this.cmImprimir.Text = "Imprimir";
            this.cmImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmImprimir.UseVisualStyleBackColor = true;
            this.cmImprimir.Click += new System.EventHandler(this.cmImprimir_Click);
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // pageSetupDialog1
            // 
            this.pageSetupDialog1.Document = this.printDocument1;
            // 
            // FmPesquisa
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(971, 477);
            this.Controls.Add(this.cmImprimir);
            this.Controls.Add(this.cmExcel);
            this.Controls.Add(this.cmTabela);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "fmPesquisa";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pesquisa";
            this.Load += new System.EventHandler(this.fmPesquisa_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmKeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmTabela)).EndInit();
            this.ResumeLayout(false);

        }
	}
}
