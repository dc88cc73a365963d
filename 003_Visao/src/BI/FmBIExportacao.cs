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
        Microsoft.Office.Interop.Excel.Application xlApp = null;

        public FmBIExportacao()
        {
            InitializeComponent();
        }

        private void FmBIExportacao_Load(object sender, EventArgs e)
        {
            // The default range runs from one month ago to now.
            CmDataInf.Value = DateTime.Now.AddMonths(-1);
            CmDataSup.Value = DateTime.Now;
        }


        private void CmGerarExcel_Click(object sender, EventArgs e)
        {
            Type objClassType;
            string CLSID_EXCEL = "00024500-0000-0000-C000-000000000046";
            objClassType = Type.GetTypeFromCLSID(new Guid(CLSID_EXCEL));


            // Excel is created from its class id. The same instance serves both exports, and each
            // click replaces it.
            xlApp = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(objClassType);
            if (xlApp == null)
            {
                MessageBox.Show("Excel não está adequadamente instalado.");
                return;
            }

            // Sales are exported before purchases.
            Vendas();
            Compras();

            CmSair.Focus();
        }


        void liberarObjetos(object obj)
        {
            try
            {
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
                // This runs even when the release fails.
                GC.Collect();
            }
        }


        private void CmSair_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
