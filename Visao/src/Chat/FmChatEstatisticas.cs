/*
 * Builds three chat reports from the ChatContatos and ChatChaters tables when Gerar is clicked:
 * totals per consultant, totals per client with a quality ratio, and totals per month. The click
 * handler runs EstatConsultores, EstatClientes and EstatMensal in that order. Each one builds a
 * SQL string, fills a DataSet through PesquisaDAL.Pesquisar and reads the table named Pesquisa. It
 * then rebuilds its ListView, and the consultant and monthly reports also rebuild their chart
 * series. The first two take their range from the two pickers, which the Load handler sets, while
 * the monthly report uses a fixed window of its own. The field ponto is shared by all three and
 * feeds their error messages.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Persistencia;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Visao.Chat {
    /// <summary>
    /// Reporting form that fills the consultant, client and monthly lists and charts when Gerar is
    /// clicked.
    /// </summary>
    public class FmChatEstatisticas : Form {
        /// <summary>
        /// The Gerar button. Its click runs the three statistics, which fill the on-screen lists
        /// and charts.
        /// </summary>
        private System.Windows.Forms.Button CmGerarExcel;
        private System.Windows.Forms.Label label28;
        /// <summary>
        /// Range start, read by EstatConsultores and EstatClientes.
        /// </summary>
        private System.Windows.Forms.DateTimePicker CmDataInf;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Range end, read by the same two methods. Their queries use this value plus one day as
        /// the upper bound.
        /// </summary>
        private System.Windows.Forms.DateTimePicker CmDataSup;
        private System.Windows.Forms.Button CmSair;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage cmTab;
        private System.Windows.Forms.ListView CmConsultores;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ListView CmClientes;
        private System.Windows.Forms.TabPage tabPage2;
        /// <summary>
        /// On the Consultores tab, holds one single-point series per consultant, rebuilt on each
        /// run.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        /// <summary>
        /// On the Gráfico tab, holds the single bubble series of minutes per consultant.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart chart2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.ListView CmMensal;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart3;

        /// <summary>
        /// Written step by step inside the three statistics methods and read only by their catch
        /// blocks. It therefore shows the last assignment made before an exception, and it carries
        /// over between clicks until a method overwrites it.
        /// </summary>
        int ponto = 0;
        /// <summary>
        /// Disposed by Dispose when present. InitializeComponent does not assign it, so it stays
        /// null in the code shown.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only builds the controls. The pickers get their default range later, in the Load handler
        /// that InitializeComponent subscribes.
        /// </summary>
        public FmChatEstatisticas() {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once before the form is first shown, through the Load subscription at the end of
        /// InitializeComponent.
        /// </summary>
        private void FmChatEstatisticas_Load(object sender, EventArgs e) {
            // The range defaults to the last year up to today.
            CmDataInf.Value = DateTime.Now.AddYears(-1);
            CmDataSup.Value = DateTime.Now;
        }

        private void CmGerarExcel_Click(object sender, EventArgs e) {
            try {
                // Each statistic catches and reports its own errors, so a failure in one still
                // lets the following ones run.
                EstatConsultores();

                EstatClientes();

                EstatMensal();

                // Focus moves to Sair after all three reports have run, whether or not any of them
                // showed an error.
                CmSair.Focus();
            }
            catch (Exception erro) {
                MessageBox.Show("Erro em CmGerarExcel_Click: \n " + erro.Message);
            }

        }

        /// <summary>
        /// Groups every ChatContatos row in the picker range by consultant. It fills CmConsultores
        /// and two charts: a series per consultant in chart1 and one bubble point per consultant in
        /// chart2.
        /// </summary>
        private void EstatConsultores() {
            try {
                // ponto records the last step reached and is shown in the error message. Values
                // such as 67 and 81 repeat in every method, so the message title identifies which
                // method failed.
                ponto = 43;
                // The round trip through the default string form drops fractions of a second. The
                // resulting value's ToString, in the current culture, is the text placed in the
                // SQL, so the database must accept that date format.
                DateTime DataInf = DateTime.Parse(CmDataInf.Value.ToString());
                DateTime DataSup = DateTime.Parse(CmDataSup.Value.ToString());

                string CmSql = "";
                CmSql += " select ";
                // Unlike the client query, this one has no Tipo filter, so its totals can differ
                // from the client list for the same range.
                CmSql += " ChatContatos.Consultor, ";
                CmSql += " count(*) as Atendimentos,  ";
                CmSql += " sum(ChatContatos.Duracao) as Minutos  ";
                CmSql += " from ChatContatos ";
                // The upper bound is one day after the picker value, time of day included, so
                // sessions later on the chosen end date are counted. With the default of now,
                // 10:30 on the end date extends the range to 10:30 the next day. BETWEEN includes
                // both ends.
                CmSql += " where ChatContatos.Data between '" + DataInf.ToString() + "' and  '" + DataSup.AddDays(1).ToString() + "' ";
                CmSql += " group by ChatContatos.Consultor  ";
                // Column 2 is Atendimentos, so the busiest consultant comes first.
                CmSql += " order by 2 desc ";

                ponto = 67;
                DataSet Solicitacoes = new DataSet();
                Solicitacoes.Clear();
                Persistencia.Cadastro.PesquisaDAL.Pesquisar(CmSql, Solicitacoes);
                // If the table named Pesquisa is absent, registro is null and the loop throws into
                // the catch below.
                DataTable registro = Solicitacoes.Tables["Pesquisa"];

                ponto = 81;
                // Columns are rebuilt on every run so that repeated clicks do not add duplicate
                // headers.
                CmConsultores.Columns.Clear();
                CmConsultores.Items.Clear();
                CmConsultores.Columns.Add("Consultor", 130, HorizontalAlignment.Left);
                CmConsultores.Columns.Add("Atendimentos", 90, HorizontalAlignment.Right);
                CmConsultores.Columns.Add("Minutos", 90, HorizontalAlignment.Right);
                CmConsultores.Columns.Add("Média", 90, HorizontalAlignment.Right);

                // Limpar o grafico
                chart1.Series.Clear();
                // Each per-consultant series holds a single point, so the palette is what gives
                // each consultant its own color.
                chart1.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.BrightPastel;

                // Clearing removes the designer's Series1 as well as series left from earlier
                // clicks before the bubble series is added again.
                chart2.Series.Clear();
                // All consultants share this one bubble series, with the consultant name on X and
                // minutes on Y.
                System.Windows.Forms.DataVisualization.Charting.Series ConsultorSeries = chart2.Series.Add("Minutos");
                ConsultorSeries.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Bubble;

                // Rows arrive sorted by session count, so list items, column series and bubble
                // points all keep that order.
                for (int linha = 0; linha < registro.Rows.Count; linha++) {
                    DataRow row = registro.Rows[linha];

                    ListViewItem item = new ListViewItem(row["Consultor"].ToString());
                    item.SubItems.Add(row["Atendimentos"].ToString());
                    // If every Duracao in a group is NULL, the sum comes back as DBNull and prints
                    // as an empty string. decimal.Parse below then throws, which ends the whole
                    // consultant report in the catch.
                    item.SubItems.Add(row["Minutos"].ToString());
                    decimal media = 0;
                    if (decimal.Parse(row["Atendimentos"].ToString()) != 0) {
                        // The average is minutes per session, e.g. 450 / 30 gives 15.0000.
                        media = decimal.Parse(row["Minutos"].ToString()) / decimal.Parse(row["Atendimentos"].ToString());
                    }
                    item.SubItems.Add(media.ToString("N4"));
                    CmConsultores.Items.Add(item);

                    // Preencher o gráfico                    
                    System.Windows.Forms.DataVisualization.Charting.Series Serie1 = chart1.Series.Add(row["Consultor"].ToString());
                    Serie1.Points.Add(Int32.Parse(row["Atendimentos"].ToString()));

                    // A string X value puts consultants on a category axis. Int32.Parse requires
                    // the minute sum to be a whole number that fits in an int.
                    ConsultorSeries.Points.AddXY(row["Consultor"].ToString(), Int32.Parse(row["Minutos"].ToString()));
                }
                Solicitacoes.Dispose();

                }

            catch (Exception erro) {
                MessageBox.Show("Erro na estatística de consultores: \n" + erro.Message + " \n" + ponto.ToString());
            }
        }

        /// <summary>
        /// Lists clients from ChatChaters with their Tipo 'S' session count and minutes in the
        /// picker range, computed by correlated subqueries. It adds a ratio of Potencial to
        /// minutes, fills only CmClientes and touches no chart.
        /// </summary>
        private void EstatClientes() {
            try {
                ponto = 142;
                DateTime DataInf = DateTime.Parse(CmDataInf.Value.ToString());
                DateTime DataSup = DateTime.Parse(CmDataSup.Value.ToString());

                string CmSql = "";
                CmSql += " select ";
                CmSql += " ChatChaters.Codigo, ";
                CmSql += " ChatChaters.Nome,  ";
                CmSql += " ChatChaters.Razao,  ";
                // The same range and Tipo predicate appears in both subqueries and again in the
                // WHERE clause. All three copies must change together, or the listed totals would
                // not match the filter that chose the rows.
                CmSql += " (select count(*) from ChatContatos ";
                CmSql += "               where ChatContatos.Chater = ChatChaters.Codigo ";
                CmSql += "                 and ChatContatos.Tipo = 'S' ";
                CmSql += "                 and ChatContatos.Data between '" + DataInf.ToString() + "' and  '" + DataSup.AddDays(1).ToString() + "' ";
                CmSql += " ) as Atendimentos, ";
                CmSql += " (select sum(Duracao) from ChatContatos ";
                CmSql += "               where ChatContatos.Chater = ChatChaters.Codigo ";
                CmSql += "                 and ChatContatos.Tipo = 'S' ";
                CmSql += "                 and ChatContatos.Data between '" + DataInf.ToString() + "' and  '" + DataSup.AddDays(1).ToString() + "' ";
                CmSql += " ) as Minutos, ";
                CmSql += " ChatChaters.Telefone,  ";
                CmSql += " ChatChaters.Contato,  ";
                CmSql += " ChatChaters.Detalhamento,  ";
                CmSql += " ChatChaters.Potencial  ";
                CmSql += " from ChatChaters ";
                // Only clients whose summed Tipo 'S' duration in the range is above zero are
                // listed. A client with no such sessions gets a NULL sum, and NULL > 0 is not
                // true, so that client is left out.
                CmSql += " where (select sum(Duracao) from ChatContatos ";
                CmSql += "               where ChatContatos.Chater = ChatChaters.Codigo ";
                CmSql += "                 and ChatContatos.Tipo = 'S' ";
                CmSql += "                 and ChatContatos.Data between '" + DataInf.ToString() + "' and  '" + DataSup.AddDays(1).ToString() + "' ";
                CmSql += " ) > 0 ";
                // Column 5 is Atendimentos, so clients with the most sessions come first.
                CmSql += " order by 5 desc ";

                ponto = 67;
                DataSet Solicitacoes = new DataSet();
                Solicitacoes.Clear();
                Persistencia.Cadastro.PesquisaDAL.Pesquisar(CmSql, Solicitacoes);
                DataTable registro = Solicitacoes.Tables["Pesquisa"];

                ponto = 81;
                CmClientes.Columns.Clear();
                CmClientes.Items.Clear();
                CmClientes.Columns.Add("Chater", 100, HorizontalAlignment.Left);
                CmClientes.Columns.Add("Nome", 200, HorizontalAlignment.Left);
                CmClientes.Columns.Add("Razão", 300, HorizontalAlignment.Left);
                CmClientes.Columns.Add("Atendimentos", 80, HorizontalAlignment.Right);
                CmClientes.Columns.Add("Minutos", 80, HorizontalAlignment.Right);
                CmClientes.Columns.Add("Qualidade", 80, HorizontalAlignment.Right);

                for (int linha = 0; linha < registro.Rows.Count; linha++) {
                    DataRow row = registro.Rows[linha];

                    ListViewItem item = new ListViewItem(row["Codigo"].ToString());
                    item.SubItems.Add(row["Nome"].ToString());
                    item.SubItems.Add(row["Razao"].ToString());

                    // Copied as text straight from the subquery result, with no parsing.
                    item.SubItems.Add(row["Atendimentos"].ToString());

                    item.SubItems.Add(row["Minutos"].ToString());

                    decimal media = 0;
                    // The WHERE clause already keeps only clients whose minutes are above zero, so
                    // this guard matters only if that filter changes. A NULL Potencial prints as
                    // an empty string and makes decimal.Parse throw into the catch.
                    if (decimal.Parse(row["Minutos"].ToString()) != 0) {
                        // The quality ratio is Potencial over Minutos, e.g. 300 / 120 gives 2.5000
                        // (N4).
                        media = decimal.Parse(row["Potencial"].ToString()) / decimal.Parse(row["Minutos"].ToString());
                    }
                    item.SubItems.Add(media.ToString("N4"));

                    CmClientes.Items.Add(item);

                }

                Solicitacoes.Dispose();

                ponto = 106;
            }

            catch (Exception erro) {
                MessageBox.Show("Erro na estatística de clientes: \n" + erro.Message + " \n" + ponto.ToString());
            }

        }

        /// <summary>
        /// Totals every ChatContatos row, with no Tipo filter, per calendar month over a rolling
        /// window. It fills CmMensal and adds one chart3 series per month.
        /// </summary>
        private void EstatMensal() {
            try {
                ponto = 212;
                // The monthly view always covers the three years before now and ignores both
                // pickers.
                DateTime DataInf = DateTime.Now.AddYears(-3);

                string CmSql = "";
                CmSql += " select ";
                // Style 102 renders the date as yyyy.mm.dd, and characters 1 to 7 keep yyyy.mm.
                // Because the key is fixed width and zero padded, sorting it as text in descending
                // order puts the newest month first.
                CmSql += "  substring(convert(char(10), Data, 102), 1, 7) as AnoMes, ";
                CmSql += "  sum(ChatContatos.Duracao) as Duracao, ";
                CmSql += "  count(*) as Numero ";
                CmSql += "  from ChatContatos ";
                // The strict comparison uses the current time of day three years back. The oldest
                // month is therefore usually partial: only sessions after that moment on that day
                // count.
                CmSql += "  where ChatContatos.Data > '" + DataInf.ToString() + "' ";
                // Grouping and ordering repeat the select expression word for word. Keep all three
                // identical, or rows would not group or sort by the same month key.
                CmSql += "  group by substring(convert(char(10), Data, 102), 1, 7) ";
                CmSql += " order by substring(convert(char(10), Data, 102), 1, 7) desc ";

                ponto = 67;
                DataSet Solicitacoes = new DataSet();
                Solicitacoes.Clear();
                Persistencia.Cadastro.PesquisaDAL.Pesquisar(CmSql, Solicitacoes);
                DataTable registro = Solicitacoes.Tables["Pesquisa"];

                ponto = 81;
                CmMensal.Columns.Clear();
                CmMensal.Items.Clear();
                CmMensal.Columns.Add("Ano Mês", 60, HorizontalAlignment.Left);
                CmMensal.Columns.Add("Duração", 80, HorizontalAlignment.Right);
                CmMensal.Columns.Add("Número", 80, HorizontalAlignment.Right);

                // Limpar o grafico
                chart3.Series.Clear();
                chart3.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.BrightPastel;

                for (int linha = 0; linha < registro.Rows.Count; linha++) {
                    DataRow row = registro.Rows[linha];

                    ListViewItem item = new ListViewItem(row["AnoMes"].ToString());
                    item.SubItems.Add(row["Duracao"].ToString());
                    item.SubItems.Add(row["Numero"].ToString());
                    CmMensal.Items.Add(item);

                    // Preencher o gráfico                    
                    System.Windows.Forms.DataVisualization.Charting.Series Serie1 = chart3.Series.Add(row["AnoMes"].ToString());
                    // The chart plots the session count, not the duration shown in the second list
                    // column.
                    Serie1.Points.Add(Int32.Parse(row["Numero"].ToString()));

                }

                Solicitacoes.Dispose();

                ponto = 106;
            }

            catch (Exception erro) {
                MessageBox.Show("Erro na estatística mensal: \n" + erro.Message + " \n" + ponto.ToString());
            }

        }

        /// <summary>
        /// Decrements the runtime wrapper's COM reference count through Marshal.ReleaseComObject,
        /// then forces a garbage collection whether or not that succeeded. Setting obj to null
        /// changes only the parameter copy, not the caller's variable.
        /// </summary>
        private void liberarObjetos(Object obj) {
            try {
                Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex) {
                obj = null;
                // A non-COM argument makes ReleaseComObject throw. It lands here and the message
                // shows the full exception text, stack included.
                MessageBox.Show("Ocorreu um erro durante a liberação do objeto " + ex.ToString());
            }
            finally {
                // Runs on both paths, so every call costs a full collection.
                GC.Collect();
            }
        }

        /// <summary>
        /// Close disposes the form only when it was opened with Show. After ShowDialog it is
        /// hidden, and the caller disposes it.
        /// </summary>
        private void CmSair_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// The base Form disposes the child controls, which include the lists and the three charts.
        /// Only the components container is handled here.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and positions the controls and wires the Gerar, Sair and Load handlers. It gives
        /// each chart a designer Series1, which the statistics methods clear before adding their
        /// own series. Layout is suspended during setup, and each chart's settings sit between
        /// BeginInit and EndInit so they apply together.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend3 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.CmGerarExcel = new System.Windows.Forms.Button();
            this.label28 = new System.Windows.Forms.Label();
            this.CmDataInf = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.CmDataSup = new System.Windows.Forms.DateTimePicker();
            this.CmSair = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.cmTab = new System.Windows.Forms.TabPage();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.CmConsultores = new System.Windows.Forms.ListView();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.CmClientes = new System.Windows.Forms.ListView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.chart2 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.CmMensal = new System.Windows.Forms.ListView();
            this.chart3 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tabControl1.SuspendLayout();
            this.cmTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart2)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart3)).BeginInit();
            this.SuspendLayout();
            // 
            // CmGerarExcel
            // 
            this.CmGerarExcel.Image = global::Visao.Properties.Resources.Gravar;
            this.CmGerarExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmGerarExcel.Location = new System.Drawing.Point(694, 8);
            this.CmGerarExcel.Name = "CmGerarExcel";
            this.CmGerarExcel.Size = new System.Drawing.Size(105, 61);
            this.CmGerarExcel.TabIndex = 8;
            this.CmGerarExcel.Text = "Gerar";
            this.CmGerarExcel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmGerarExcel.UseVisualStyleBackColor = true;
            this.CmGerarExcel.Click += new System.EventHandler(this.CmGerarExcel_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(5, 8);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(131, 13);
            this.label28.TabIndex = 4;
            this.label28.Text = "Intervalo a Selecionar   de";
            // 
            // CmDataInf
            // 
            this.CmDataInf.CustomFormat = "dd/MM/yyyy";
            this.CmDataInf.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.CmDataInf.Location = new System.Drawing.Point(183, 8);
            this.CmDataInf.Name = "CmDataInf";
            this.CmDataInf.Size = new System.Drawing.Size(100, 20);
            this.CmDataInf.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(115, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(22, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "até";
            // 
            // CmDataSup
            // 
            this.CmDataSup.CustomFormat = "dd/MM/yyyy";
            this.CmDataSup.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.CmDataSup.Location = new System.Drawing.Point(183, 34);
            this.CmDataSup.Name = "CmDataSup";
            this.CmDataSup.Size = new System.Drawing.Size(99, 20);
            this.CmDataSup.TabIndex = 7;
            // 
            // CmSair
            // 
            this.CmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.CmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmSair.Location = new System.Drawing.Point(802, 8);
            this.CmSair.Name = "CmSair";
            this.CmSair.Size = new System.Drawing.Size(105, 61);
            this.CmSair.TabIndex = 9;
            this.CmSair.Text = "Sair";
            this.CmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmSair.UseVisualStyleBackColor = true;
            this.CmSair.Click += new System.EventHandler(this.CmSair_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.cmTab);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(8, 75);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(913, 451);
            this.tabControl1.TabIndex = 11;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.chart1);
            this.cmTab.Controls.Add(this.CmConsultores);
            this.cmTab.Location = new System.Drawing.Point(4, 22);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(905, 425);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Consultores";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // chart1
            // 
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(458, 6);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(439, 413);
            this.chart1.TabIndex = 35;
            this.chart1.Text = "chart1";
            // 
            // CmConsultores
            // 
            this.CmConsultores.FullRowSelect = true;
            this.CmConsultores.GridLines = true;
            this.CmConsultores.Location = new System.Drawing.Point(6, 6);
            this.CmConsultores.Name = "CmConsultores";
            this.CmConsultores.Size = new System.Drawing.Size(446, 413);
            this.CmConsultores.TabIndex = 34;
            this.CmConsultores.UseCompatibleStateImageBehavior = false;
            this.CmConsultores.View = System.Windows.Forms.View.Details;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.CmClientes);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(905, 425);
            this.tabPage1.TabIndex = 1;
            this.tabPage1.Text = "Clientes";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // CmClientes
            // 
            this.CmClientes.FullRowSelect = true;
            this.CmClientes.GridLines = true;
            this.CmClientes.Location = new System.Drawing.Point(6, 6);
            this.CmClientes.Name = "CmClientes";
            this.CmClientes.Size = new System.Drawing.Size(889, 413);
            this.CmClientes.TabIndex = 35;
            this.CmClientes.UseCompatibleStateImageBehavior = false;
            this.CmClientes.View = System.Windows.Forms.View.Details;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.chart2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(905, 425);
            this.tabPage2.TabIndex = 2;
            this.tabPage2.Text = "Gráfico";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // chart2
            // 
            chartArea2.Name = "ChartArea1";
            this.chart2.ChartAreas.Add(chartArea2);
            legend2.Name = "Legend1";
            this.chart2.Legends.Add(legend2);
            this.chart2.Location = new System.Drawing.Point(233, 6);
            this.chart2.Name = "chart2";
            series2.ChartArea = "ChartArea1";
            series2.Legend = "Legend1";
            series2.Name = "Series1";
            this.chart2.Series.Add(series2);
            this.chart2.Size = new System.Drawing.Size(439, 413);
            this.chart2.TabIndex = 36;
            this.chart2.Text = "chart2";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.chart3);
            this.tabPage3.Controls.Add(this.CmMensal);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(905, 425);
            this.tabPage3.TabIndex = 3;
            this.tabPage3.Text = "Mensal";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // CmMensal
            // 
            this.CmMensal.FullRowSelect = true;
            this.CmMensal.GridLines = true;
            this.CmMensal.Location = new System.Drawing.Point(5, 6);
            this.CmMensal.Name = "CmMensal";
            this.CmMensal.Size = new System.Drawing.Size(307, 413);
            this.CmMensal.TabIndex = 35;
            this.CmMensal.UseCompatibleStateImageBehavior = false;
            this.CmMensal.View = System.Windows.Forms.View.Details;
            // 
            // chart3
            // 
            chartArea3.Name = "ChartArea1";
            this.chart3.ChartAreas.Add(chartArea3);
            legend3.Name = "Legend1";
            this.chart3.Legends.Add(legend3);
            this.chart3.Location = new System.Drawing.Point(317, 6);
            this.chart3.Name = "chart3";
            series3.ChartArea = "ChartArea1";
            series3.Legend = "Legend1";
            series3.Name = "Series1";
            this.chart3.Series.Add(series3);
            this.chart3.Size = new System.Drawing.Size(582, 413);
            this.chart3.TabIndex = 36;
            this.chart3.Text = "chart3";
            // 
            // FmChatEstatisticas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(923, 529);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.CmSair);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.CmDataSup);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.CmDataInf);
            this.Controls.Add(this.CmGerarExcel);
            this.Name = "FmChatEstatisticas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Chat - Estatísticas                       [FmChatEstatísticas]";
            this.Load += new System.EventHandler(this.FmChatEstatisticas_Load);
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart2)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
