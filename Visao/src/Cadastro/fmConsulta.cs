/*
 * Runs the query typed into cmQuery through PesquisaDAL.Pesquisar, shows the resulting "Pesquisa"
 * table in the grid, and can print that table or pass the grid to FmPesquisa.Exportar. Printing is
 * spread over repeated PrintPage events that share the linhaImpressa counter: cmImprimir_Click
 * resets it, and DrawGridBody reads and advances it. The printed rows come from the ds field,
 * which cmConsulta_Click replaces on each query.
 */
using System.Data;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Drawing;
using System;
using Persistencia.Cadastro;
using System.Drawing.Printing;

namespace Visao.Cadastro
{
    public partial class fmConsulta : Form
    {
        // Index of the first result row not yet printed; back to 0 when a print starts and once
        // the last page is drawn.
        int linhaImpressa = 0;

        public fmConsulta()
        {
            InitializeComponent();
        }

        #region Métodos

        private void fmLoad(object sender, EventArgs e)
        {
            cmQuery.Text = "";
        }

        private void fmKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Forces a garbage collection in finally whether or not the release succeeds; a failed
        /// release is reported in a message box.
        /// </summary>
        private void liberarObjetos(object obj)
        {
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
                System.Windows.Forms.MessageBox.Show("Ocorreu um erro durante a liberação do objeto " + ex.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

        #region Imprimir

        private void cmImprimir_Click(object sender, EventArgs e)
        {
            if (this.printDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                linhaImpressa = 0;
                this.printDocument1.Print();
            }
        }

        /// <summary>
        /// Every page redraws the column headers at y = 25. Because DrawHeader leaves rowPosition
        /// unchanged, the body always starts at y = 60.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            int columnPosition = 0;
            int rowPosition = 25;

            DrawHeader(new Font(Font, FontStyle.Bold), e.Graphics, ref columnPosition, ref rowPosition);

            rowPosition = rowPosition + 35;

            e.HasMorePages = DrawGridBody(e.Graphics, ref columnPosition, ref rowPosition, e.MarginBounds.Bottom);
        }

        /// <summary>
        /// Each column starts at the previous start plus that column's on-screen width plus 5
        /// pixels. The returned end x is discarded by PrintPage.
        /// </summary>
        private int DrawHeader(Font boldFont, System.Drawing.Graphics g, ref int columnPosition, ref int rowPosition)
        {
            foreach (System.Windows.Forms.DataGridViewColumn dataGridViewColumn in cmTabela.Columns)
            {
                g.DrawString(dataGridViewColumn.HeaderText, boldFont, Brushes.Black, columnPosition, rowPosition);
                columnPosition = columnPosition + dataGridViewColumn.Width + 5;
            }

            return columnPosition;
        }

        /// <summary>
        /// Returns true while rows remain for another page. With fimPagina = 1000, rows are drawn
        /// at y = 60, 95, … 935, so 26 rows fit, and the next page starts at row index 26.
        /// </summary>
        private bool DrawGridBody(System.Drawing.Graphics g, ref int columnPosition, ref int rowPosition, int fimPagina)
        {
            int linha = 0;
            foreach (System.Data.DataRow dataRow in ds.Tables[cmTabela.DataMember].Rows)
            {
                // Rows drawn on earlier pages are skipped; a row that would pass the bottom margin
                // starts the next page.
                if (linha++ < linhaImpressa) continue;
                // linha has already been incremented here, so linha - 1 is the index of this
                // undrawn row.
                if (rowPosition + 35 > fimPagina) { linhaImpressa = linha - 1; return true; }
                columnPosition = 0;
                g.DrawLine(Pens.Black, new System.Drawing.Point(0, rowPosition), new System.Drawing.Point(this.Width, rowPosition));

                foreach (System.Windows.Forms.DataGridViewColumn dataGridViewColumn in cmTabela.Columns)
                {
                    // Cells are looked up by DataPropertyName, so columns print in the grid's
                    // order rather than the table's order.
                    string cellValue = dataRow[dataGridViewColumn.DataPropertyName].ToString();

                    g.DrawString(cellValue, Font, Brushes.Black, columnPosition, rowPosition + 10);
                    columnPosition = columnPosition + dataGridViewColumn.Width + 5;
                }

                rowPosition = rowPosition + 35;
            }
            // Reset after the last row so that a later print starts again from the top.
            linhaImpressa = 0;
            return false;
        }

        /// <summary>
        /// Exceptions here are written only to the console.
        /// </summary>
        private void previewButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.printPreviewDialog1.Document = printDocument1;

                if (this.printPreviewDialog1.ShowDialog() == DialogResult.OK)
                {
                    this.printDocument1.Print();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
            }
        }

        #endregion Imprimir

        private void cmConsulta_Click(object sender, EventArgs e)
        {
            // Each query fills a new DataSet and stores it in the field, so printing reads the
            // same table the grid is bound to.
            DataSet ds = new DataSet();
            PesquisaDAL.Pesquisar(cmQuery.Text, ds);
            this.ds = ds;
            cmTabela.DataSource = ds;
            cmTabela.DataMember = "Pesquisa";
        }

        private void cmExcel_Click(object sender, EventArgs e)
        {
            FmPesquisa.Exportar(cmTabela);
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
