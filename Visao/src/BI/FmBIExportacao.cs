/*
 * Exports the notes of a chosen emission period to two Excel workbooks, sales then purchases,
 * through Excel's COM automation. The click handler first creates one Excel application and keeps
 * it in a field. Each export then runs one query through the shared search layer, copies the
 * resulting table cell by cell into a new workbook, saves it under the path typed on the form, and
 * releases the sheet and workbook COM objects. The progress bar and row counter are reset and
 * advanced by each export in turn.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Ex = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using Visao.Properties;


namespace Visao.BI
{
    public partial class FmBIExportacao : Form
    {
        /// <summary>
        /// Set by the click handler before either export runs; Exportar uses it with no null check,
        /// so it must only be called after creation succeeded.
        /// </summary>
        Microsoft.Office.Interop.Excel.Application xlApp = null;

        public FmBIExportacao()
        {
            InitializeComponent();
        }

        private void FmBIExportacao_Load(object sender, EventArgs e)
        {
            // Default period: one month back through today.
            CmDataInf.Value = DateTime.Now.AddMonths(-1);
            CmDataSup.Value = DateTime.Now;
        }


        private void CmGerarExcel_Click(object sender, EventArgs e)
        {
            Type objClassType;
            string CLSID_EXCEL = "00024500-0000-0000-C000-000000000046";
            // The COM class is looked up by its class id, so the form binds to whichever Excel is
            // registered at run time.
            objClassType = Type.GetTypeFromCLSID(new Guid(CLSID_EXCEL));


            // Any creation failure, such as Excel not being registered, becomes a null instance,
            // so the single check below covers both cases.
            try
            {
                xlApp = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(objClassType);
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

            // Sales run first; both exports share this Excel instance and the same progress
            // controls.
            Vendas();
            Compras();

            CmSair.Focus();
        }


        // Sales of the period: the notes of fato SC, into the sales file.
        private void Vendas()
        {
            Exportar("SC", CmVenda.Text);
        }

        // Purchases of the period: the notes of fato EF, into the purchases file.
        private void Compras()
        {
            Exportar("EF", CmCompra.Text);
        }

        // Puts the period's notes of the fato, one row per item with its note and agent, header row
        // first, into the first sheet of a new workbook, and saves it under the given name.
        private void Exportar(string fato, string arquivo)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            string sql = " select MV.Filial, MV.Serie, MV.Numero, MV.DattaEmissao as Emissao, ";
            sql += " MVClientes.Cliente as Agente, MVClientes.Nome as NomeAgente, ";
            sql += " MVItens.Item, MVItens.Alternativo as Produto, MVItens.Nome, MVItens.Unidade, ";
            sql += " MVItens.Quantidade, MVItens.PrecoUnit, MVItens.Valor ";
            sql += " from MV inner join MVItens on MVItens.SeqNota = MV.Seq ";
            sql += " left join MVClientes on MVClientes.SeqNota = MV.Seq ";
            sql += " where MV.Fato = '" + fato + "' and MV.Estatus = 'N' ";
            sql += " and MV.DattaEmissao >= '" + CmDataInf.Value.Date.ToString() + "' ";
            // Day after CmDataSup at midnight with a strict less-than, so the whole last day is
            // included: 01/03 to 31/03 selects emissions from 01/03 00:00 up to, but not
            // including, 01/04 00:00.
            sql += " and MV.DattaEmissao < '" + CmDataSup.Value.Date.AddDays(1).ToString() + "' ";
            sql += " order by MV.DattaEmissao, MV.Serie, MV.Numero, MVItens.Item ";
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(sql, ds);
            // The search layer's rows are read from the table named Pesquisa.
            System.Data.DataTable tabela = ds.Tables["Pesquisa"];

            Ex.Workbook livro = xlApp.Workbooks.Add(Type.Missing);
            // Excel collections are 1-based, so this is the first sheet.
            Ex.Worksheet planilha = (Ex.Worksheet)livro.Worksheets[1];
            // The bar counts data rows and advances by one per row, since its Step is 1.
            CmProgresso.Maximum = tabela.Rows.Count;
            CmProgresso.Value = 0;
            // Row 1 holds the column names, so the query's aliases, such as Emissao and Agente,
            // become the headers.
            for (int coluna = 0; coluna < tabela.Columns.Count; coluna++)
                planilha.Cells[1, coluna + 1] = tabela.Columns[coluna].ColumnName;
            for (int linha = 0; linha < tabela.Rows.Count; linha++)
            {
                for (int coluna = 0; coluna < tabela.Columns.Count; coluna++)
                    planilha.Cells[linha + 2, coluna + 1] = tabela.Rows[linha][coluna];
                CmProgresso.PerformStep();
                CmLinhas.Text = (linha + 1).ToString();
            }
            livro.SaveAs(arquivo);
            livro.Close(false);
            // The sheet is released before the workbook that holds it.
            liberarObjetos(planilha);
            liberarObjetos(livro);
            ds.Dispose();
        }

        void liberarObjetos(object obj)
        {
            try
            {
                // Releases this wrapper's hold on the COM object; the GC.Collect in finally then
                // sweeps any remaining wrappers.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
                MessageBox.Show("Ocorreu um erro durante a liberação do objeto " + ex.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }


        private void CmSair_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
