/*
 * Lists NF-e XML files found under the executable's XML folder, giving each one a status according
 * to the subfolder it sits in, and passes the rows the user checks to EmissorNFE.exe with a
 * different argument string for each action. timer1_Tick is the one refresh path. It rebuilds the
 * grid from disk every two minutes, after each filter change, and after the transmit, cancel and
 * status actions. For each file it reads the client name and number from the XML through
 * buscacliente, and a message from a matching .ret file in the retorno folder through
 * buscainformacao. The filter buttons only set the shared tipoxml string and refresh. The action
 * buttons walk the checked rows, pick the folder from the Status cell in column 4 and the file
 * name in column 1, and start the external program. Because each refresh clears the grid, checked
 * rows are lost whenever the timer fires or an action refreshes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;


namespace PainelNfe
{
    public partial class principal : Form
    {
        /// <summary>
        /// tipoxml is the active folder filter that every refresh reads, and it stays in force
        /// across timer ticks until another filter button sets it. numnf is scratch output:
        /// buscacliente writes it, and the refresh reads it right after for the Núm./Série column.
        /// </summary>
        string tipoxml = "Todas"; private string numnf = "";
        public principal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once the form is first displayed, after the designer layout and the maximized
        /// window state have been applied.
        /// </summary>
        private void principal_Shown(object sender, EventArgs e)
        {
            // The designer fixed Panel2. Switching to Panel1 keeps the button strip at its height
            // while the file grid absorbs any resize.
            panel.FixedPanel = FixedPanel.Panel1;

            // Setting Value raises ValueChanged, which refreshes on its own when the date actually
            // changes. Together with the explicit call below, the list can therefore be built
            // twice on startup.
            datta.Value = System.DateTime.Now;

            timer1_Tick(sender, e);
        }

        /// <summary>
        /// Rebuilds the grid from the folders that match tipoxml, in the fixed order Fila, Enviada,
        /// Contigência, Falha, Cancelada, Processando, then sorts the result. The filter buttons,
        /// the date controls and the actions all call it directly as well.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopping the timer here and starting it again at the end restarts the two-minute
            // interval, so a manual refresh also pushes back the next automatic one.
            timer1.Enabled = false;

            // Clearing drops every checkbox the user had ticked, so actions must read selections
            // before they call this method.
            FileList.Rows.Clear();

            //Na Fila
            if (tipoxml == "Todas" || tipoxml == "Fila")
            {
                // Each folder has its own try. A missing folder, an unreadable XML, or an
                // exception from either lookup ends only that folder's listing, silently, and the
                // next folder is still scanned.
                try
                {
                    DirectoryInfo di3;

                    // All paths are relative to the executable's directory, not to the working
                    // directory.
                    di3 = new DirectoryInfo(Path.GetDirectoryName(Application.ExecutablePath) + "\\XML");

                    // One seven-slot array is reused for every row, one slot per grid column in
                    // designer order: checkbox, file name, client, number/series, status,
                    // contingency flag, information. Rows.Add copies the values into new cells, so
                    // reusing it is harmless.
                    string[] arrobj3 = new string[7];

                    // The pattern only matches file names starting with NFe. The later lookups
                    // rely on that prefix when they cut the name at fixed offsets.
                    FileInfo[] fis2 = di3.GetFiles("NFe*.XML");
                    for (int x3 = 0; x3 < fis2.Length; x3++)
                    {
                        // Formatting to dd/MM/yyyy and parsing back strips the time of day, so
                        // both sides compare whole calendar days. For example, a file created at
                        // 17:40 matches the picker date of that same day.
                        DateTime comp3 = Convert.ToDateTime(String.Format("{0:dd/MM/yyyy}", (fis2[x3]).CreationTime));

                        // The "Mostrar todas" radio button bypasses the date test completely, so
                        // every file in the folder is listed.
                        if (comp3.Date == Convert.ToDateTime(String.Format("{0:dd/MM/yyyy}", datta.Value)).Date || rbtnall.Checked == true)
                        {
                            arrobj3[0] = "0";
                            arrobj3[1] = (fis2[x3]).Name;
                            // buscacliente must run before slot 3 is filled, because it is the
                            // call that sets numnf for this file.
                            arrobj3[2] = buscacliente((fis2[x3]).Name, Path.GetDirectoryName(Application.ExecutablePath) + "\\XML");
                            arrobj3[3] = numnf;
                            // The status text has to be one of the Items in the Status combo
                            // column, otherwise the grid raises a DataError for that cell.
                            arrobj3[4] = "Fila";
                            arrobj3[5] = "0";
                            arrobj3[6] = buscainformacao((fis2[x3]).Name, Path.GetDirectoryName(Application.ExecutablePath) + "\\XML");

                            FileList.Rows.Add(arrobj3);

                        }
                    }
                }

                catch { }
            }

            // The "Aceitas" filter maps to XML\Enviadas and labels its rows Enviada, which the
            // DANFE, cancel, status and e-mail actions look for.
            if (tipoxml == "Todas" || tipoxml == "Aceitas")
            {
                try
                {
                    DirectoryInfo di3;

                    di3 = new DirectoryInfo(Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\Enviadas");

                    string[] arrobj3 = new string[7];

                    FileInfo[] fis2 = di3.GetFiles("NFe*.XML");
                    for (int x3 = 0; x3 < fis2.Length; x3++)
                    {
                        DateTime comp3 = Convert.ToDateTime(String.Format("{0:dd/MM/yyyy}", (fis2[x3]).CreationTime));

                        if (comp3.Date == Convert.ToDateTime(String.Format("{0:dd/MM/yyyy}", datta.Value)).Date || rbtnall.Checked == true)
                        {
                            arrobj3[0] = "0";
                            arrobj3[1] = (fis2[x3]).Name;
                            arrobj3[2] = buscacliente((fis2[x3]).Name, Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\Enviadas");
                            arrobj3[3] = numnf;
                            arrobj3[4] = "Enviada";
                            arrobj3[5] = "0";
                            arrobj3[6] = buscainformacao((fis2[x3]).Name, Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\Enviadas");

                            FileList.Rows.Add(arrobj3);
                        }
                    }
                }

                catch { }
            }




            // Files under Enviadas\contigencia get the Contigência status. The actions then
            // rebuild their path to this subfolder from that label.
            if (tipoxml == "Todas" || tipoxml == "Contigência")
            {
                try
                {
                    DirectoryInfo di3;

                    di3 = new DirectoryInfo(Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\Enviadas\\contigencia");

                    string[] arrobj3 = new string[7];

                    FileInfo[] fis2 = di3.GetFiles("NFe*.XML");
                    for (int x3 = 0; x3 < fis2.Length; x3++)
                    {
                        DateTime comp3 = Convert.ToDateTime(String.Format("{0:dd/MM/yyyy}", (fis2[x3]).CreationTime));

                        if (comp3.Date == Convert.ToDateTime(String.Format("{0:dd/MM/yyyy}", datta.Value)).Date || rbtnall.Checked == true)
                        {
                            arrobj3[0] = "0";
                            arrobj3[1] = (fis2[x3]).Name;
                            arrobj3[2] = buscacliente((fis2[x3]).Name, Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\Enviadas\\contigencia");
                            arrobj3[3] = numnf;
                            arrobj3[4] = "Contigência";
                            arrobj3[5] = "0";
                            arrobj3[6] = buscainformacao((fis2[x3]).Name, Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\Enviadas\\contigencia");

                            FileList.Rows.Add(arrobj3);
                        }
                    }
                }

                catch { }
            }


            // The "Negadas" filter lists XML\assinadas and labels its rows Falha. Transmit resends
            // these from XML\Assinadas, and Windows paths ignore case.
            if (tipoxml == "Todas" || tipoxml == "Negadas")
            {
                try
                {
                    DirectoryInfo di3;

                    di3 = new DirectoryInfo(Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\assinadas");

                    string[] arrobj3 = new string[7];

                    FileInfo[] fis2 = di3.GetFiles("NFe*.XML");
                    for (int x3 = 0; x3 < fis2.Length; x3++)
                    {
                        DateTime comp3 = Convert.ToDateTime(String.Format("{0:dd/MM/yyyy}", (fis2[x3]).CreationTime));

                        if (comp3.Date == Convert.ToDateTime(String.Format("{0:dd/MM/yyyy}", datta.Value)).Date || rbtnall.Checked == true)
                        {
                            arrobj3[0] = "0";
                            arrobj3[1] = (fis2[x3]).Name;
                            arrobj3[2] = buscacliente((fis2[x3]).Name, Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\assinadas");
                            arrobj3[3] = numnf;
                            arrobj3[4] = "Falha";
                            arrobj3[5] = "0";
                            arrobj3[6] = buscainformacao((fis2[x3]).Name, Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\assinadas");

                            FileList.Rows.Add(arrobj3);
                        }
                    }
                }

                catch (Exception) { }
            }


            // Canceled files under Enviadas\Canceladas are only listed; none of the action buttons
            // works on the Cancelada status.
            if (tipoxml == "Todas" || tipoxml == "Canceladas")
            {
                try
                {
                    DirectoryInfo di3;

                    di3 = new DirectoryInfo(Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\Enviadas\\Canceladas");

                    string[] arrobj3 = new string[7];

                    FileInfo[] fis2 = di3.GetFiles("NFe*.XML");
                    for (int x3 = 0; x3 < fis2.Length; x3++)
                    {
                        DateTime comp3 = Convert.ToDateTime(String.Format("{0:dd/MM/yyyy}", (fis2[x3]).CreationTime));

                        if (comp3.Date == Convert.ToDateTime(String.Format("{0:dd/MM/yyyy}", datta.Value)).Date || rbtnall.Checked == true)
                        {
                            arrobj3[0] = "0";
                            arrobj3[1] = (fis2[x3]).Name;
                            arrobj3[2] = buscacliente((fis2[x3]).Name, Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\Enviadas\\Canceladas");
                            arrobj3[3] = numnf;
                            arrobj3[4] = "Cancelada";
                            arrobj3[5] = "0";
                            arrobj3[6] = buscainformacao((fis2[x3]).Name, Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\Enviadas\\Canceladas");

                            FileList.Rows.Add(arrobj3);
                        }
                    }
                }

                catch { }
            }

            //Processando
            if (tipoxml == "Todas" || tipoxml == "Processando")
            {
                // Files in Assinadas\Fila appear as Processando. The status action opens them from
                // that same subfolder.
                try
                {
                    DirectoryInfo di3;

                    di3 = new DirectoryInfo(Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\Assinadas\\Fila");

                    string[] arrobj3 = new string[7];

                    FileInfo[] fis2 = di3.GetFiles("NFe*.XML");
                    for (int x3 = 0; x3 < fis2.Length; x3++)
                    {
                        DateTime comp3 = Convert.ToDateTime(String.Format("{0:dd/MM/yyyy}", (fis2[x3]).CreationTime));

                        if (comp3.Date == Convert.ToDateTime(String.Format("{0:dd/MM/yyyy}", datta.Value)).Date || rbtnall.Checked == true)
                        {
                            arrobj3[0] = "0";
                            arrobj3[1] = (fis2[x3]).Name;
                            arrobj3[2] = buscacliente((fis2[x3]).Name, Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\Assinadas\\Fila");
                            arrobj3[3] = numnf;
                            arrobj3[4] = "Processando";
                            arrobj3[5] = "0";
                            arrobj3[6] = buscainformacao((fis2[x3]).Name, Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\Assinadas\\Fila");

                            FileList.Rows.Add(arrobj3);
                        }
                    }
                }

                catch { }
            }

            // Descending order by file name puts names that sort higher first. Because sorting is
            // by text, "NFe9.xml" ranks above "NFe10.xml".
            FileList.Sort(FileList.Columns[1], ListSortDirection.Descending);

            timer1.Enabled = true;

        }

        /// <summary>
        /// Returns the client name from the XML and, as a side effect, stores the number and series
        /// in numnf. The opened file is shared for reading, so other readers are not blocked while
        /// it loads.
        /// </summary>
        private string buscacliente(string acarquivo, string acdiretorio)
        {

            FileStream arquivo = new FileStream(acdiretorio + "\\" + acarquivo, FileMode.Open, FileAccess.Read, FileShare.Read);

            XmlDocument doc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities that the file refers
            // to.
            doc.XmlResolver = null;

            doc.Load(arquivo);

            arquivo.Close();

            // Only the first dest element is used. If there is none, the name stays empty.
            XmlNodeList dest = doc.GetElementsByTagName("dest");
            string Nome = "";
            foreach (XmlNode node in dest)
            {
                // Takes the second child's text by position, so a file with a different child
                // order yields some other value or throws.
                Nome = node.ChildNodes.Item(1).InnerText;


                break;
            }
            // If no ide element exists, numnf keeps the value from the previous file and that row
            // shows a stale number.
            XmlNodeList na = doc.GetElementsByTagName("ide");
            foreach (XmlNode nad in na)
            {
                // Joins the seventh and sixth children with a slash, which fills the Núm./Série
                // column, so "123" and "1" become "123/1".
                numnf = nad.ChildNodes.Item(6).InnerText + "/" + nad.ChildNodes.Item(5).InnerText;






                break;
            }




            return Nome;


        }

        /// <summary>
        /// Finds the return file for an XML and extracts a message from its first line. It returns
        /// an empty string when no such file exists.
        /// </summary>
        private string buscainformacao(string acarquivo, string acdiretorio)
        {
            string arq = Path.GetDirectoryName(Application.ExecutablePath) + "\\retorno";

            // Cuts from index 3 up to the first dot. For example, NFe123.xml gives Substring(3,
            // 3), which is "123", so the path becomes retorno\123.ret. A name with no dot makes
            // the length negative, and the exception ends that folder in the refresh.
            string nomeArq = arq + "\\" + acarquivo.Substring(3, acarquivo.IndexOf(".") - 3) + ".ret";


            if (File.Exists(nomeArq))
            {
                FileStream tr3 = new FileStream(nomeArq, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                StreamReader reader1 = new StreamReader(tr3);

                // Only the first line is read. An empty file returns null here, and the next line
                // then throws.
                string linha2 = reader1.ReadLine();

                tr3.Close();

                // A line starting with "0" yields the 44 characters that follow that first
                // character.
                if (linha2.Substring(0, 1) == "0")
                {
                    return linha2.Substring(1, 44);
                }


                string res;

                try
                {
                    // The second argument is a length, not an end index, so this only succeeds
                    // when 44 plus the index of '#' fits inside the line. For example, with the
                    // line length at 60 and '#' at index 10, the call returns characters 44 to 53.
                    res = linha2.Substring(44, linha2.IndexOf("#"));
                }
                catch
                {
                    // The fallback is reached when there is no '#' (an index of -1 gives a
                    // negative length) or when the first cut runs past the end. It keeps
                    // everything from index 44 except the last character.
                    res = linha2.Substring(44, linha2.Length - 45);
                }


                return res;
            }
            else
            {

                return "";

            }

        }

        /// <summary>
        /// Returns 44 characters from the first attribute of the first child of the first NFe
        /// element, skipping the attribute value's first three characters. The result is an empty
        /// string if the document has no NFe element.
        /// </summary>
        private string buscachave(string acarquivo)
        {
            FileStream arquivo = new FileStream(acarquivo, FileMode.Open, FileAccess.Read, FileShare.Read);

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            doc.Load(arquivo);

            arquivo.Close();

            XmlNodeList ide = doc.GetElementsByTagName("NFe");
            string chave = "";
            foreach (XmlNode node in ide)
            {
                // Throws if the attribute value is shorter than 47 characters, or if that child
                // has no attributes. The calling actions do not catch this.
                chave = node.ChildNodes.Item(0).Attributes.Item(0).Value.ToString().Substring(3, 44);
                break;
            }

            return chave;
        }


        /// <summary>
        /// The filter buttons differ only in the string they put in tipoxml. Each one also hides
        /// the e-mail panel.
        /// </summary>
        private void btnall_Click(object sender, EventArgs e)
        {
            panelmail.Visible = false;

            tipoxml = "Todas";
            timer1_Tick(sender, e);
        }

        private void btnaprovadas_Click(object sender, EventArgs e)
        {
            panelmail.Visible = false;

            tipoxml = "Aceitas";
            timer1_Tick(sender, e);
        }

        private void btncontigencia_Click(object sender, EventArgs e)
        {
            panelmail.Visible = false;

            tipoxml = "Contigência";
            timer1_Tick(sender, e);
        }

        private void btnfalha_Click(object sender, EventArgs e)
        {
            panelmail.Visible = false;

            tipoxml = "Negadas";
            timer1_Tick(sender, e);
        }

        private void btnfila_Click(object sender, EventArgs e)
        {
            panelmail.Visible = false;

            tipoxml = "Fila";
            timer1_Tick(sender, e);
        }

        /// <summary>
        /// Colors each cell from its row's checkbox in column 0: checked rows are blue, and
        /// unchecked rows alternate Khaki for even indexes and Goldenrod for odd ones. Index -1 is
        /// the header row, which is left alone.
        /// </summary>
        private void FileList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            //pinta as linhas alternadas
            if (e.RowIndex > -1)
            {
                // The checkbox cell holds "0" written by the refresh, then the column's TrueValue
                // "1" or FalseValue "0" once clicked; Mono's grid stores true/false there instead,
                // so every selection test in this form takes both. Value is typed object, so the
                // Value == "..." tests on other columns compare references, not text; they match
                // because the cells hold the same interned literals.
                if (FileList[0, e.RowIndex].Value is "1" or true)
                {
                    // Any other checkbox value, such as null or the "-1" IndeterminateValue,
                    // leaves the default cell color.
                    e.CellStyle.BackColor = Color.CornflowerBlue;
                }
                else if (FileList[0, e.RowIndex].Value is "0" or false)
                {
                    if (e.RowIndex % 2 == 0)
                    {
                        e.CellStyle.BackColor = Color.Khaki;
                    }
                    else
                    {
                        e.CellStyle.BackColor = Color.Goldenrod;
                    }
                }
            }
        }

        private void FileList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Formatting is per cell, so after the checkbox edit ends the whole row is repainted
            // to pick up the new selection color.
            FileList.InvalidateRow(e.RowIndex);
        }

        /// <summary>
        /// Switching to all dates disables the picker, since the date test is bypassed while this
        /// button is checked.
        /// </summary>
        private void rbtnall_Click(object sender, EventArgs e)
        {
            panelmail.Visible = false;

            datta.Enabled = false;
            timer1_Tick(sender, e);
        }

        private void rbtdt_Click(object sender, EventArgs e)
        {
            panelmail.Visible = false;

            datta.Enabled = true;
            timer1_Tick(sender, e);
        }

        /// <summary>
        /// The refresh uses the picker's date only while "Do dia" is checked, but any change
        /// refreshes anyway.
        /// </summary>
        private void datta_ValueChanged(object sender, EventArgs e)
        {
            panelmail.Visible = false;

            timer1_Tick(sender, e);
        }

        /// <summary>
        /// Starts EmissorNFE.exe for each checked Enviada or Contigência row without waiting, so
        /// several copies can run at once. Rows with other statuses are skipped without any
        /// message.
        /// </summary>
        private void btndanfe_Click(object sender, EventArgs e)
        {
            panelmail.Visible = false;


            for (int r = 0; r < FileList.RowCount; r++)
            {
                if (FileList[0, r].Value is "1" or true)
                {
                    // The first checked Falha row stops the loop. Rows before it have already been
                    // launched, and rows after it are not handled.
                    if (FileList[4, r].Value == "Falha")
                    {
                        MessageBox.Show("A opção de emissão de contigência pelo painel está fora de uso", "Aviso",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                        return;
                    }
                    else if (FileList[4, r].Value == "Enviada" || FileList[4, r].Value == "Contigência")
                    {
                        string arq;
                        if (FileList[4, r].Value == "Contigência")
                        {
                            arq = Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\Enviadas\\contigencia\\" + FileList[1, r].Value;
                        }
                        else
                        {
                            arq = Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\Enviadas\\" + FileList[1, r].Value;
                        }
                        // The name comes from the grid, so a file moved since the last refresh
                        // gets the error box instead.
                        if (File.Exists(arq.Trim()))
                        {
                            Process pr = new Process();
                            pr.EnableRaisingEvents = false;
                            pr.StartInfo.FileName = Path.GetDirectoryName(Application.ExecutablePath) + "\\EmissorNFE.exe";

                            // Contingency rows get "?1" appended to the same argument. The
                            // argument has the form path, "#", then the code.
                            if (FileList[4, r].Value == "Contigência")
                            {
                                pr.StartInfo.Arguments = arq.Trim() + "#" + "7?1";
                            }
                            else
                            {
                                pr.StartInfo.Arguments = arq.Trim() + "#" + "7";
                            }
                            pr.Start();
                        }
                        else
                        {
                            MessageBox.Show("Erro ao Abrir o arquivo xml", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resends checked Fila and Falha rows one after another, waiting for each external run to
        /// finish. It then refreshes so the files show up in whatever folder they were moved to.
        /// </summary>
        private void btnenviar_Click(object sender, EventArgs e)
        {
            panelmail.Visible = false;

            int indica = 0;
            msgst.Visible = true;
            // Forces the "please wait" panel to paint before the loop blocks the UI thread.
            ActiveForm.Refresh();

            for (int r = 0; r < FileList.RowCount; r++)
            {

                if (FileList[0, r].Value is "1" or true)
                {
                    // Only Fila files (from XML) and Falha files (from XML\Assinadas) are sent.
                    // Other checked rows are ignored.
                    if (FileList[4, r].Value == "Fila" || FileList[4, r].Value == "Falha")
                    {
                        try
                        {
                            string arq;
                            if (FileList[4, r].Value == "Falha")
                            {
                                arq = Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\Assinadas\\" + FileList[1, r].Value;
                            }
                            else
                            {
                                arq = Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\" + FileList[1, r].Value;
                            }

                            if (File.Exists(arq.Trim()))
                            {

                                Process pr = new Process();
                                pr.EnableRaisingEvents = false;
                                pr.StartInfo.FileName = Path.GetDirectoryName(Application.ExecutablePath) + "\\EmissorNFE.exe";

                                if (FileList[4, r].Value == "1")
                                {
                                    pr.StartInfo.Arguments = arq.Trim() + "#" + "5?1";
                                }
                                else
                                {
                                    pr.StartInfo.Arguments = arq.Trim() + "#" + "5";
                                }

                                pr.Start();
                                // Waiting keeps the runs sequential. The UI stays frozen until
                                // every checked file has been handled.
                                pr.WaitForExit();
                                indica++;
                            }
                            else
                            {
                                MessageBox.Show("Erro ao Abrir o arquivo xml", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                        catch (Exception erro)
                        {
                            // A failure to start the program is reported for that row, and the
                            // loop continues with the rest.
                            MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }

                    }
                }
            }
            // The refresh comes before hiding the wait panel, so the panel stays up until the new
            // listing is built.
            timer1_Tick(sender, e);
            msgst.Visible = false;
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
        }

        private void btnrefresh_Click(object sender, EventArgs e)
        {
            panelmail.Visible = false;

            timer1_Tick(sender, e);
        }

        /// <summary>
        /// For checked Enviada or Contigência rows, passes the key read by buscachave and the file
        /// path to EmissorNFE.exe, one run at a time. The designer creates this button hidden.
        /// </summary>
        private void btncancelar_Click(object sender, EventArgs e)
        {
            msgst.Visible = true;
            ActiveForm.Refresh();

            for (int r = 0; r < FileList.RowCount; r++)
            {
                if (FileList[0, r].Value is "1" or true)
                {
                    if (FileList[4, r].Value == "Enviada" || FileList[4, r].Value == "Contigência")
                    {
                        string arq;
                        if (FileList[4, r].Value == "Contigência")
                        {
                            arq = Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\Enviadas\\contigencia\\" + FileList[1, r].Value;
                        }
                        else
                        {
                            arq = Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\Enviadas\\" + FileList[1, r].Value;
                        }


                        if (File.Exists(arq.Trim()))
                        {
                            Process pr = new Process();
                            pr.EnableRaisingEvents = false;
                            pr.StartInfo.FileName = Path.GetDirectoryName(Application.ExecutablePath) + "\\EmissorNFE.exe";

                            if (FileList[4, r].Value == "Contigência")
                            {
                                // The argument is the key, "#2%", and then the path, with "?1"
                                // added for contingency files. Unlike the other actions, the path
                                // is not trimmed here.
                                pr.StartInfo.Arguments = buscachave(arq) + "#2%" + arq + "?1";
                            }
                            else
                            {
                                pr.StartInfo.Arguments = buscachave(arq) + "#2%" + arq;
                            }
                            pr.Start();
                            pr.WaitForExit();
                        }
                        else
                        {
                            MessageBox.Show("Erro ao Abrir o arquivo xml", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
            }

            timer1_Tick(sender, e);
            msgst.Visible = false;
        }

        /// <summary>
        /// Lists canceled files. This is a filter, unrelated to btncancelar, which starts a
        /// cancellation.
        /// </summary>
        private void btncancel_Click(object sender, EventArgs e)
        {
            panelmail.Visible = false;

            tipoxml = "Canceladas";
            timer1_Tick(sender, e);
        }

        /// <summary>
        /// Runs a query in EmissorNFE.exe for each checked row, whatever its status. With nothing
        /// checked, it runs one general query instead.
        /// </summary>
        private void btnstatus_Click(object sender, EventArgs e)
        {
            panelmail.Visible = false;

            int indica = 0;
            msgst.Visible = true;
            ActiveForm.Refresh();
            string chaveND;
            chaveND = "";
            for (int r = 0; r < FileList.RowCount; r++)
            {
                if (FileList[0, r].Value is "1" or true)
                {
                    string arq;
                    // The folder is chosen from the status. Any status without its own branch,
                    // including Falha, Fila and Cancelada, looks in XML\Assinadas.
                    if (FileList[4, r].Value == "Processando")
                    {
                        arq = Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\Assinadas\\Fila\\" + FileList[1, r].Value;

                    }
                    else if (FileList[4, r].Value == "Enviada")
                    {
                        arq = Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\Enviadas\\" + FileList[1, r].Value;

                    }
                    else if (FileList[4, r].Value == "Contigência")
                    {
                        arq = Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\Enviadas\\Contigencia\\" + FileList[1, r].Value;

                    }
                    else
                    {
                        arq = Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\Assinadas\\" + FileList[1, r].Value;

                    }

                    if (File.Exists(arq.Trim()))
                    {

                        Process pr = new Process();
                        pr.EnableRaisingEvents = false;
                        pr.StartInfo.FileName = Path.GetDirectoryName(Application.ExecutablePath) + "\\EmissorNFE.exe";
                        // Keeps the text after "NFe". For example, "NFe12345678901234.xml" becomes
                        // "12345678901234.xml".
                        chaveND = FileList[1, r].Value.ToString().Remove(0, FileList[1, r].Value.ToString().IndexOf("NFe") + 3);
                        // Both branches cut from the first dot. The first branch removes at most
                        // 14 characters, so "12345678901234.xml" becomes "12345678901234", while a
                        // suffix longer than 14 characters after the dot would partly remain.
                        if (chaveND.Length > 14)
                        {
                            chaveND = chaveND.Remove(chaveND.IndexOf("."), Math.Min(14, chaveND.Length - chaveND.IndexOf(".")));
                        }
                        else
                        {
                            chaveND = chaveND.Remove(chaveND.IndexOf("."), chaveND.Length - chaveND.IndexOf("."));
                        }

                        // The argument is the key from the XML, "#4%", and the number from the
                        // file name.
                        pr.StartInfo.Arguments = buscachave(arq) + "#" + "4" + "%" + chaveND;

                        pr.Start();
                        pr.WaitForExit();

                    }
                    else
                    {
                        MessageBox.Show("Erro ao Abrir o arquivo xml", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                    // Counts every checked row, even one whose file was missing, so a missing file
                    // still suppresses the general query below.
                    indica++;


                }
            }

            if (indica == 0)
            {
                Process pr = new Process();
                pr.EnableRaisingEvents = false;
                pr.StartInfo.FileName = Path.GetDirectoryName(Application.ExecutablePath) + "\\EmissorNFE.exe";
                // This fixed "8#8" argument is passed only when no row was checked.
                pr.StartInfo.Arguments = "8" + "#" + "8";
                pr.Start();
                pr.WaitForExit();
            }
            timer1_Tick(sender, e);
            msgst.Visible = false;
        }

        private void btnproc_Click(object sender, EventArgs e)
        {
            panelmail.Visible = false;

            tipoxml = "Processando";
            timer1_Tick(sender, e);
        }

        /// <summary>
        /// Opens the address panel over the grid. The send itself happens in btnenvia_Click.
        /// </summary>
        private void btnml_Click(object sender, EventArgs e)
        {
            panelmail.Visible = true;
            txtmail.Focus();
        }

        private void btncanc_Click(object sender, EventArgs e)
        {
            panelmail.Visible = false;
        }

        /// <summary>
        /// E-mails each checked Enviada row to the typed address, one run at a time. Contingency
        /// rows are not sent.
        /// </summary>
        private void btnenvia_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only address stops the action before the wait panel appears.
            if (txtmail.Text.Trim() == "")
            {

                MessageBox.Show("Favor informa o e-mail do destinatário", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            msgst.Visible = true;
            ActiveForm.Refresh();

            for (int r = 0; r < FileList.RowCount; r++)
            {
                if (FileList[0, r].Value is "1" or true)
                {
                    if (FileList[4, r].Value == "Enviada")
                    {
                        string arq;

                        arq = Path.GetDirectoryName(Application.ExecutablePath) + "\\XML\\Enviadas\\" + FileList[1, r].Value;

                        if (File.Exists(arq.Trim()))
                        {
                            Process pr = new Process();
                            pr.EnableRaisingEvents = false;
                            pr.StartInfo.FileName = Path.GetDirectoryName(Application.ExecutablePath) + "\\EmissorNFE.exe";
                            // The number is the file name's text between "NFe" and its '.'. Example:
                            // NFe123.xml gives "123", followed by "#9", the address and "%".
                            string nome = FileList[1, r].Value.ToString();
                            pr.StartInfo.Arguments = nome.Substring(nome.IndexOf("NFe") + 3, nome.IndexOf(".") - (nome.IndexOf("NFe") + 3)) + "#" + "9" + txtmail.Text.Trim() + "%";
                            pr.Start();
                            pr.WaitForExit();
                            // The panel hides after the first successful send, but the loop still
                            // processes the remaining checked rows.
                            panelmail.Visible = false;
                        }
                        else
                        {
                            MessageBox.Show("Erro ao Abrir o arquivo xml", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
            }
            // No refresh follows, so the grid keeps its checked rows after the e-mails are sent.
            msgst.Visible = false;
        }

        private void rbtnall_Click_1(object sender, EventArgs e)
        {
            panelmail.Visible = false;
        }

        private void rbtdt_Click_1(object sender, EventArgs e)
        {
            panelmail.Visible = false;
        }

        private void datta_ValueChanged_1(object sender, EventArgs e)
        {
            panelmail.Visible = false;
        }

    }
}
