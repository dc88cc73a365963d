/*
 * A Windows Forms screen that lists, creates, changes and deletes billing-location records, each
 * keyed by a branch plus a code. The Load handler reads the group's permissions, fills the list
 * and binds the branch, cash-account and invoice-model combos. Leaving the code field looks the
 * record up, fills the fields and sets the edit button to include or change mode. Leaving each
 * other field runs the matching LocalFaturamentoDAL.Consistir check and marks the field through
 * the error provider. The buttons route through Confirmar, which checks again that the record
 * exists, validates, saves and refreshes the list through Mostragem. The series combo is filled
 * only by the branch field's Leave handler, so it must run before a series can be read.
 */
namespace Visao.Cadastro
{
    using Modelo.Cadastro;
    using Persistencia.Cadastro;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    public class fmLocaisFaturamento : Form
    {
        private Button cmEditar;
        private Button cmExcluir;
        private TextBox cmCodigo;
        private ComboBox cmFuncoes;
        private Button cmSair;
        private ToolTip cmTip;
        private ErrorProvider cmErro;
        private IContainer components;
        private Label label1;
        private Label label2;
        private ListView cmLista;
        private TabControl tabControl1;
        private TabPage cmTab;
        private Label label4;
        private ComboBox cmModeloNota;
        private ComboBox cmSerie;
        private Label label5;
        private Label label7;
        private TextBox cmNome;
        /// <summary>
        /// This instance only supplies the lookup dialog's title, permission key and height in
        /// Pesquisa; reads, checks and writes go through static LocalFaturamentoDAL methods.
        /// </summary>
        private LocalFaturamentoDAL dal = new LocalFaturamentoDAL();
        /// <summary>
        /// Shared by Load, which may fill it, and cmCodigo_Leave, which reads it; each right is
        /// granted only when its value equals "S".
        /// </summary>
        private Permissao permissao = new Permissao();
        private DataSet ds = new DataSet();
        private ComboBox cmFilial;
        private Label label3;
        private ComboBox cmCaixa;

        /// <summary>
        /// Only builds the controls; data, permissions and combo sources are loaded later by the
        /// Load handler.
        /// </summary>
        public fmLocaisFaturamento()
        {
            this.InitializeComponent();
        }

        private void cmCaixa_Leave(object sender, EventArgs e)
        {
            // Clearing first means a corrected value loses its old error mark; the branch, series,
            // model and name Leave handlers follow the same clear-then-check order.
            this.cmErro.SetError(this.cmCaixa, "");
            if (!LocalFaturamentoDAL.ConsistirCaixa(this.cmCaixa.SelectedValue.ToString()).Equals(""))
            {
                this.cmErro.SetError(this.cmCaixa, "Caixa Inválido.");
            }
        }

        /// <summary>
        /// The code field's mark is cleared on entry rather than on leaving, because cmCodigo_Leave
        /// sets that mark but never clears it.
        /// </summary>
        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmCodigo, "");
        }

        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 works only while the code field has the keyboard; the form-level handler adds F11
            // and F12 anywhere.
            if (e.KeyCode == Keys.F1)
            {
                this.Pesquisa();
            }
        }

        /// <summary>
        /// Leaving the code field decides the mode of the edit button: an existing branch and code
        /// pair turns it into "Alterar", a new one into "Incluir". Each button is enabled only when
        /// the group grants the matching permission.
        /// </summary>
        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            LocalFaturamento modelo = new LocalFaturamento();

            // The key is the pair branch plus code, so the same code under two branches means two
            // separate records.
            modelo.CodFilial = cmFilial.SelectedValue.ToString();
            modelo.Codigo = this.cmCodigo.Text;

            String retorno = LocalFaturamentoDAL.Ler(modelo);
            // An empty result from Ler means the record was found and the model now holds its
            // values.
            if (retorno.Equals(""))
            {
                this.cmEditar.Text = "Alterar";
                // Both buttons are disabled first and then re-enabled per right. For example, with
                // Alterar "S" and Excluir "N", only the edit button ends up enabled.
                this.cmEditar.Enabled = false;
                this.cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S"))
                    this.cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S"))
                    this.cmExcluir.Enabled = true;
                // Stored values are copied into the fields only if the operator holds at least one
                // permission on this screen.
                if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
                {
                    this.cmNome.Text = modelo.Nome;
                    // The series is set by value, so it only shows if the series combo already
                    // holds that branch's series.
                    this.cmSerie.SelectedValue = modelo.CodSerie;
                    this.cmCaixa.SelectedValue = modelo.CodCaixa;
                    this.cmModeloNota.SelectedValue = modelo.ModeloNota;
                }
            }
            else
            {
                // For a new code only the code itself is validated here; the other fields are
                // checked on their own Leave and again on save.
                if (!LocalFaturamentoDAL.ConsistirCodigo(this.cmCodigo.Text).Equals(""))
                {
                    this.cmErro.SetError(this.cmCodigo, "Código Inválido.");
                }
                // A code that is invalid is still marked and the button still switches to include
                // mode; Confirmar's validation stops the save.
                this.cmEditar.Text = "Incluir";
                this.cmEditar.Enabled = false;
                // Deletion stays disabled for a code that does not exist, whatever the group's
                // rights.
                this.cmExcluir.Enabled = false;

                if (permissao.Incluir.Equals("S"))
                    this.cmEditar.Enabled = true;
            }
        }

        /// <summary>
        /// The button caption is the mode flag. The Incluir/Alterar captions set in cmCodigo_Leave
        /// must match these strings exactly, or a click falls through to the change operation.
        /// </summary>
        private void cmEditar_Click(object sender, EventArgs e)
        {
            if (this.cmEditar.Text.Equals("Incluir"))
            {
                this.Confirmar("INCL");
            }
            else
            {
                this.Confirmar("ALTE");
            }
        }

        private void cmExcluir_Click(object sender, EventArgs e)
        {
            // No caption check is needed here; Confirmar itself refuses deletion of a record that
            // does not exist.
            this.Confirmar("EXCL");
        }

        private void cmFilial_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmFilial, "");
            // A valid branch reloads the series list for that branch, so the series combo stays
            // empty until the branch field has been left once (or a row of the list clicked).
            if (!LocalFaturamentoDAL.ConsistirFilial(this.cmFilial.SelectedValue.ToString()).Equals(""))
            {
                this.cmErro.SetError(this.cmFilial, "Filial Inválida.");
            }
            else
            {
                // Each call builds a new DataSet and binds its table, so changing the branch
                // replaces the series list rather than adding to it.
                DataSet ds = new DataSet();
                // Single quotes in the branch code are doubled so the value stays one SQL string
                // literal.
                String sql = " select Serie from Series where Filial = '" + cmFilial.SelectedValue.ToString().Trim().Replace("'", "''") + "'  ";
                PesquisaDAL.Pesquisar(sql, ds);
                cmSerie.DataSource = ds.Tables[0];
                // The series code is both shown and used as the value, so SelectedValue is the
                // series itself, as ConsistirSerie and the save expect.
                cmSerie.DisplayMember = "Serie";
                cmSerie.ValueMember = "Serie";
                // A branch with no series is flagged but still accepted here; the save is still
                // blocked by ConsistirSerie.
                if (ds.Tables[0].Rows.Count <= 0)
                {
                    this.cmErro.SetError(this.cmFilial, "Filial sem séries definidas.");
                }
                ds.Dispose();
            }
        }

        /// <summary>
        /// "Pesquisar" and "Listar" both open the same lookup.
        /// </summary>
        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo keeps the chosen item after the lookup, so choosing that same item again
            // does not raise this event; another item must be selected in between.
            String funcao = this.cmFuncoes.Text;
            if (funcao.Equals("Pesquisar"))
            {
                this.Pesquisa();
            }
            if (funcao.Equals("Listar"))
            {
                this.Pesquisa();
            }
        }

        private void cmLista_Click(object sender, EventArgs e)
        {
            // The first column is the branch, the second the code. The branch's series are loaded
            // as on leaving the branch field, so the record's series can be shown.
            this.cmFilial.SelectedValue = this.cmLista.SelectedItems[0].SubItems[0].Text;
            // Calling the Leave handler directly also checks the branch and sets or clears its
            // error mark.
            this.cmFilial_Leave(sender, e);
            // Setting the text does not run cmCodigo_Leave; the record is read when the operator
            // next leaves the focused code field.
            this.cmCodigo.Text = this.cmLista.SelectedItems[0].SubItems[1].Text;
            this.cmCodigo.Focus();
        }

        private void cmModeloNota_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmModeloNota, "");
            if (!LocalFaturamentoDAL.ConsistirModeloNota(this.cmModeloNota.SelectedValue.ToString()).Equals(""))
            {
                this.cmErro.SetError(this.cmModeloNota, "Modelo Inválido.");
            }
        }

        private void cmNome_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmNome, "");
            // The text box accepts at most 15 characters; any further rule lives in ConsistirNome.
            if (!LocalFaturamentoDAL.ConsistirNome(this.cmNome.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmNome, "Nome Inválido.");
            }
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void cmSerie_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmSerie, "");
            // The series is validated together with the branch, because a series only exists
            // within a branch.
            if (!LocalFaturamentoDAL.ConsistirSerie(cmFilial.SelectedValue.ToString(), cmSerie.SelectedValue.ToString()).Equals(""))
            {
                this.cmErro.SetError(this.cmSerie, "Série Inválida.");
            }
        }

        /// <summary>
        /// Runs one operation, given as "INCL", "ALTE" or "EXCL". Throughout, the DAL calls return
        /// an empty string on success and a message otherwise; Ler returns empty when the record
        /// exists.
        /// </summary>
        private void Confirmar(String operacao)
        {
            // Any exception raised inside, from a DAL call or while reading the controls, ends in
            // one error box, and the operation stops at that point with the form left open.
            try
            {
                String resultado;

                LocalFaturamento modelo = new LocalFaturamento();

                modelo.CodFilial = cmFilial.SelectedValue.ToString();
                modelo.Codigo = this.cmCodigo.Text;

                // The existence check is repeated here rather than trusting the button state,
                // because the code or branch may have changed since the field was left. Inclusion
                // needs the record to be absent; change and deletion need it to be present.
                resultado = LocalFaturamentoDAL.Ler(modelo);
                if (resultado.Equals("") && operacao.Equals("INCL"))
                {
                    // Focus returns to the code field so the operator can type another code;
                    // nothing is written.
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    this.cmCodigo.Focus();
                    return;
                }
                if (!resultado.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    this.cmCodigo.Focus();
                    return;
                }
                if (!resultado.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe..", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    this.cmCodigo.Focus();
                    return;
                }

                // Deletion skips the field checks below, so a record can be removed even if its
                // stored values no longer pass them. The list is refreshed whether or not the
                // operator confirms.
                if (operacao.Equals("EXCL"))
                {
                    DialogResult r = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (r == DialogResult.Yes)
                    {
                        // Excluir receives the model with only the branch and code set from the
                        // controls, after Ler has filled the remaining values.
                        resultado = LocalFaturamentoDAL.Excluir(modelo);
                        if (resultado.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(resultado, "Falha na exclusão.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                    this.Mostragem();
                    this.cmCodigo.Focus();
                    return;
                }

                // Every check runs and their messages are concatenated, so the operator sees all
                // failures at once. Any non-empty piece blocks the save.
                resultado = "";
                // No separator is added between pieces. If only the name and series checks fail,
                // the box shows the two messages run together, name first.
                resultado = resultado + LocalFaturamentoDAL.ConsistirFilial(this.cmFilial.SelectedValue.ToString());
                resultado = resultado + LocalFaturamentoDAL.ConsistirCodigo(this.cmCodigo.Text);
                resultado = resultado + LocalFaturamentoDAL.ConsistirNome(this.cmNome.Text);
                resultado = resultado + LocalFaturamentoDAL.ConsistirCaixa(this.cmCaixa.SelectedValue.ToString());
                resultado = resultado + LocalFaturamentoDAL.ConsistirSerie(cmFilial.SelectedValue.ToString(), cmSerie.SelectedValue.ToString());
                resultado = resultado + LocalFaturamentoDAL.ConsistirModeloNota(this.cmModeloNota.SelectedValue.ToString());

                if (!resultado.Equals(""))
                {
                    MessageBox.Show("Consistência: " + resultado, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // The key is set again from the controls after validation, so the saved record
                // matches what was just checked.
                modelo.CodFilial = cmFilial.SelectedValue.ToString();
                modelo.Codigo = this.cmCodigo.Text;
                modelo.Nome = this.cmNome.Text;
                modelo.CodCaixa = cmCaixa.SelectedValue.ToString();
                modelo.CodSerie = cmSerie.SelectedValue.ToString();
                modelo.ModeloNota = this.cmModeloNota.SelectedValue.ToString();                
                // At this point the operation is INCL or ALTE, because EXCL has already returned,
                // so exactly one of the two branches below runs.
                if (operacao.Equals("INCL"))
                {
                    resultado = LocalFaturamentoDAL.Incluir(modelo);
                    if (resultado.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(resultado, "Falha na inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    resultado = LocalFaturamentoDAL.Alterar(modelo);
                    if (resultado.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(resultado, "Falha na alteração", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                // Runs after a successful or a failed save, so the list always shows the table as
                // it now stands.
                this.Mostragem();
                this.cmCodigo.Focus();
            }
            catch (Exception excecao)
            {
                MessageBox.Show(excecao.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void fmLocaisFaturamento_Load(object sender, EventArgs e)
        {
            // The "+ Funções" placeholder stays at index zero. Selecting it in code raises
            // SelectedIndexChanged, but its text matches neither function, so no lookup opens
            // during Load.
            this.cmFuncoes.Items.Insert(0, "+ Funções");
            this.cmFuncoes.Items.Insert(1, "Pesquisar");
            this.cmFuncoes.Items.Insert(2, "Listar");
            this.cmFuncoes.SelectedItem = "+ Funções";
            // An operator whose release level is "T" skips the lookup, so the permission object
            // keeps the values it was created with. Others get their group's rights under the
            // screen key "fmCFOP".
            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                // This must come before the Pesquisar test below, so that test sees the group's
                // values rather than those the object was created with.
                PermissaoDAL.Ler(Comum.OperadorGrupo, "fmCFOP", this.permissao);
            }
            // The list is filled only when the group may search.
            if (this.permissao.Pesquisar.Equals("S"))
                this.Mostragem();

            // Branches, cash accounts and invoice models are loaded once, here. Series depend on
            // the branch and are only loaded when the branch field is left.
            DataSet ds1 = new DataSet();
            // Branches are shown by name but SelectedValue is the branch code, which the checks,
            // the series query and the model key all use.
            PesquisaDAL.Pesquisar(" select Nome, Codigo from Filiais ", ds1);
            cmFilial.DataSource = ds1.Tables[0];
            cmFilial.DisplayMember = "Nome";
            cmFilial.ValueMember = "Codigo";
            ds1.Dispose();

            DataSet ds2 = new DataSet();
            PesquisaDAL.Pesquisar(" select Nome, Codigo from CaixaContas ", ds2);
            // The cash-account combo is bound once and does not depend on the branch.
            cmCaixa.DataSource = ds2.Tables[0];
            cmCaixa.DisplayMember = "Nome";
            cmCaixa.ValueMember = "Codigo";
            ds2.Dispose();

            DataSet ds3 = new DataSet();
            // Only models of type NF are offered, and they are shown by code rather than by name.
            PesquisaDAL.Pesquisar(" select Nome, Codigo from Modelos where Tipo = 'NF' ", ds3);
            cmModeloNota.DataSource = ds3.Tables[0];
            cmModeloNota.DisplayMember = "Codigo";
            cmModeloNota.ValueMember = "Codigo";
            ds3.Dispose();
        }

        /// <summary>
        /// F11 and F12 open the lookup from anywhere on the form; F1 does the same only inside the
        /// code field.
        /// </summary>
        private void fmLocaisFaturamento_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.F11) || (e.KeyCode == Keys.F12))
            {
                // The lookup result only fills the code field; the record is read when that field
                // is left.
                this.Pesquisa();
            }
        }

        /// <summary>
        /// KeyPreview is on, so this sees keys before the focused control. Enter becomes Tab to
        /// move between fields, and is marked handled so the control does not also process it.
        /// Escape closes the form.
        /// </summary>
        private void fmLocaisFaturamento_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)
            {
                e.Handled = true;
                // SendKeys moves focus to the next tab stop, which raises Leave on the current
                // field, so Enter runs the same per-field checks as Tab.
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                // Escape closes the form from any field without a prompt, discarding unsaved
                // edits.
                this.Close();
            }
        }

        /// <summary>
        /// Rebuilds the columns and rows from scratch on every call, so repeated refreshes never
        /// duplicate them.
        /// </summary>
        private void Mostragem()
        {
            DataSet ds = new DataSet();
            ds.Clear();
            // The left joins keep a location whose cash account is missing. A location with an
            // account code but no matching account gives a null name, which DBNull.ToString turns
            // into an empty string in the list. Sorting is by code only, so equal codes from
            // different branches sit next to each other.
            String consulta =
                              " select " +
                              "        loc.Filial, " +
                              "        loc.Codigo, " +
                              "        loc.Nome, " +
                              "        case " +
                              "            when loc.ContaCaixa is null then '' " +
                              "            else loc.ContaCaixa " +
                              "        end as Caixa, " +
                              "        case " +
                              "            when loc.ContaCaixa is null then '' " +
                              "            else CaixaContas.Nome " +
                              "        end as CaixaNome, " +
                              "        case " +
                              "            when loc.Serie is null then '' " +
                              "            else loc.Serie " +
                              "        end as Serie, " +
                              "        case " +
                              "            when loc.ModeloNota is null then '' " +
                              "            else loc.ModeloNota " +
                              "        end as ModeloNota " +
                              "   from LocaisFat loc " +
                              "        left join CaixaContas " +
                              "               on CaixaContas.Codigo = loc.ContaCaixa " +
                              "        left join Series " +
                              "               on Series.Filial = loc.Filial " +
                              "              and Series.Serie = loc.Serie " +
                              "        left join Modelos " +
                              "               on Modelos.Codigo = loc.ModeloNota " +
                              " order by loc.Codigo ";


            PesquisaDAL.Pesquisar(consulta, ds);
            // Columns are cleared along with the items, because the columns are added again below
            // on every call.
            this.cmLista.Columns.Clear();
            this.cmLista.Items.Clear();

            // The column order must match the SubItems order below, and cmLista_Click reads the
            // first two columns as branch and code.
            this.cmLista.Columns.Add("Filial", 60, HorizontalAlignment.Left);
            this.cmLista.Columns.Add("Código", 60, HorizontalAlignment.Left);
            this.cmLista.Columns.Add("Nome", 100, HorizontalAlignment.Left);
            this.cmLista.Columns.Add("Caixa", 60, HorizontalAlignment.Left);
            this.cmLista.Columns.Add("Caixa Nome", 100, HorizontalAlignment.Left);
            this.cmLista.Columns.Add("Série", 100, HorizontalAlignment.Left);
            this.cmLista.Columns.Add("Modelo", 100, HorizontalAlignment.Left);

            // Rows are read from the table named "Pesquisa" in the filled dataset.
            DataTable tabela = ds.Tables["Pesquisa"];

            for (int i = 0; i < tabela.Rows.Count; i++)
            {
                DataRow linha = tabela.Rows[i];

                // The item text is the first column, so SubItems[0] is the branch and SubItems[1]
                // the code.
                ListViewItem item = new ListViewItem(linha["Filial"].ToString());
                item.SubItems.Add(linha["Codigo"].ToString());
                item.SubItems.Add(linha["Nome"].ToString());
                item.SubItems.Add(linha["Caixa"].ToString());
                item.SubItems.Add(linha["CaixaNome"].ToString());
                item.SubItems.Add(linha["Serie"].ToString());
                item.SubItems.Add(linha["ModeloNota"].ToString());
                this.cmLista.Items.Add(item);
            }
            // Only the DataSet is released; the ListView keeps its own items built from the row
            // values.
            ds.Dispose();
        }

        /// <summary>
        /// Opens the lookup dialog with a width of 800. An empty return, such as a cancelled
        /// dialog, leaves the code field unchanged.
        /// </summary>
        private void Pesquisa()
        {
            // The query comes from the static GetQuery, while title, permission key and height
            // come from the dal instance.
            FmPesquisa pesquisa = new FmPesquisa(this.dal.GetNome(), dal.GetTelaPermissao(), LocalFaturamentoDAL.GetQuery(), 800, this.dal.GetAltura());
            pesquisa.ShowDialog();
            if (!pesquisa.GetRetorno().Equals(""))
            {
                this.cmCodigo.Text = pesquisa.GetRetorno();
                // Focus returns to the code field, so leaving it afterwards looks the chosen
                // record up.
                this.cmCodigo.Focus();
            }
            pesquisa.Dispose();
        }

        /// <summary>
        /// components owns the tooltip and the error provider, so both are released with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every control and attaches all the handlers above. KeyPreview lets the
        /// form-level key handlers see keys first, and the code and name fields accept at most 6
        /// and 15 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(fmLocaisFaturamento));
            this.label1 = new Label();
            this.cmEditar = new Button();
            this.cmExcluir = new Button();
            this.cmSair = new Button();
            this.cmFuncoes = new ComboBox();
            this.cmCodigo = new TextBox();
            this.cmTip = new ToolTip(this.components);
            this.cmErro = new ErrorProvider(this.components);
            this.tabControl1 = new TabControl();
            this.cmTab = new TabPage();
            this.cmCaixa = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmSerie = new System.Windows.Forms.ComboBox();
            this.cmNome = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmModeloNota = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmLista = new System.Windows.Forms.ListView();
            this.cmFilial = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.cmTab.SuspendLayout();
            this.SuspendLayout();
            // label1
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial Narrow", 8.25F);
            this.label1.Location = new System.Drawing.Point(10, 58);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Código";
            // cmEditar
            this.cmEditar.Image = global::Visao.Properties.Resources.Incluir;
            this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmEditar.Location = new System.Drawing.Point(222, 269);
            this.cmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEditar.Name = "cmEditar";
            this.cmEditar.Size = new System.Drawing.Size(67, 46);
            this.cmEditar.TabIndex = 5;
            this.cmEditar.Text = "Editar";
            this.cmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmEditar.UseVisualStyleBackColor = true;
            this.cmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // cmExcluir
            this.cmExcluir.Image = global::Visao.Properties.Resources.Excluir;
            this.cmExcluir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmExcluir.Location = new System.Drawing.Point(290, 269);
            this.cmExcluir.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmExcluir.Name = "cmExcluir";
            this.cmExcluir.Size = new System.Drawing.Size(67, 46);
            this.cmExcluir.TabIndex = 6;
            this.cmExcluir.Text = "Excluir";
            this.cmExcluir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmExcluir.UseVisualStyleBackColor = true;
            this.cmExcluir.Click += new System.EventHandler(this.cmExcluir_Click);
            // cmSair
            this.cmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F);
            this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmSair.Location = new System.Drawing.Point(358, 269);
            this.cmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(67, 46);
            this.cmSair.TabIndex = 7;
            this.cmSair.Text = "Sair";
            this.cmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmSair.UseVisualStyleBackColor = true;
            this.cmSair.Click += new System.EventHandler(this.cmSair_Click);
            // cmFuncoes
            this.cmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFuncoes.FormattingEnabled = true;
            this.cmFuncoes.Location = new System.Drawing.Point(401, 20);
            this.cmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new System.Drawing.Size(247, 23);
            this.cmFuncoes.TabIndex = 8;
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // cmCodigo
            this.cmCodigo.Location = new System.Drawing.Point(92, 58);
            this.cmCodigo.MaxLength = 6;
            this.cmCodigo.Name = "cmCodigo";
            this.cmCodigo.Size = new System.Drawing.Size(60, 20);
            this.cmCodigo.TabIndex = 3;
            this.cmTip.SetToolTip(this.cmCodigo, "Entre com o código\r\n");
            this.cmCodigo.Enter += new System.EventHandler(this.cmCodigo_Enter);
            this.cmCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmCodigo_KeyDown);
            this.cmCodigo.Leave += new System.EventHandler(this.cmCodigo_Leave);
            // cmTip
            this.cmTip.IsBalloon = true;
            this.cmTip.ShowAlways = true;
            // cmErro
            this.cmErro.ContainerControl = this;
            // tabControl1
            this.tabControl1.Controls.Add(this.cmTab);
            this.tabControl1.Location = new System.Drawing.Point(10, 98);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(644, 164);
            this.tabControl1.TabIndex = 4;
            this.tabControl1.TabStop = false;
            // cmTab
            this.cmTab.Controls.Add(this.cmCaixa);
            this.cmTab.Controls.Add(this.label7);
            this.cmTab.Controls.Add(this.label5);
            this.cmTab.Controls.Add(this.cmSerie);
            this.cmTab.Controls.Add(this.cmNome);
            this.cmTab.Controls.Add(this.label4);
            this.cmTab.Controls.Add(this.cmModeloNota);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(636, 136);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Local";
            this.cmTab.UseVisualStyleBackColor = true;
            // cmCaixa
            this.cmCaixa.DisplayMember = "None";
            this.cmCaixa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmCaixa.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmCaixa.Font = new System.Drawing.Font("Arial Narrow", 8.25F);
            this.cmCaixa.FormattingEnabled = true;
            this.cmCaixa.Location = new System.Drawing.Point(87, 65);
            this.cmCaixa.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmCaixa.Name = "cmCaixa";
            this.cmCaixa.Size = new System.Drawing.Size(176, 23);
            this.cmCaixa.TabIndex = 3;
            this.cmCaixa.Leave += new System.EventHandler(this.cmCaixa_Leave);
            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 65);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(32, 15);
            this.label7.TabIndex = 2;
            this.label7.Text = "Caixa";
            // label5
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Narrow", 8.25F);
            this.label5.Location = new System.Drawing.Point(363, 22);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(28, 15);
            this.label5.TabIndex = 4;
            this.label5.Text = "Série";
            // cmSerie
            this.cmSerie.DisplayMember = "None";
            this.cmSerie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmSerie.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmSerie.Font = new System.Drawing.Font("Arial Narrow", 8.25F);
            this.cmSerie.FormattingEnabled = true;
            this.cmSerie.Location = new System.Drawing.Point(441, 22);
            this.cmSerie.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmSerie.Name = "cmSerie";
            this.cmSerie.Size = new System.Drawing.Size(176, 23);
            this.cmSerie.TabIndex = 5;
            this.cmSerie.Leave += new System.EventHandler(this.cmSerie_Leave);
            // cmNome
            this.cmNome.Location = new System.Drawing.Point(87, 22);
            this.cmNome.MaxLength = 15;
            this.cmNome.Name = "cmNome";
            this.cmNome.Size = new System.Drawing.Size(176, 20);
            this.cmNome.TabIndex = 1;
            this.cmNome.Leave += new System.EventHandler(this.cmNome_Leave);
            // label4
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F);
            this.label4.Location = new System.Drawing.Point(363, 65);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 15);
            this.label4.TabIndex = 6;
            this.label4.Text = "Modelo de Nota";
            // cmModeloNota
            this.cmModeloNota.DisplayMember = "None";
            this.cmModeloNota.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmModeloNota.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmModeloNota.Font = new System.Drawing.Font("Arial Narrow", 8.25F);
            this.cmModeloNota.FormattingEnabled = true;
            this.cmModeloNota.Location = new System.Drawing.Point(441, 65);
            this.cmModeloNota.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmModeloNota.Name = "cmModeloNota";
            this.cmModeloNota.Size = new System.Drawing.Size(176, 23);
            this.cmModeloNota.TabIndex = 7;
            this.cmModeloNota.Leave += new System.EventHandler(this.cmModeloNota_Leave);
            // label2
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F);
            this.label2.Location = new System.Drawing.Point(9, 22);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Nome";
            // cmLista
            this.cmLista.FullRowSelect = true;
            this.cmLista.GridLines = true;
            this.cmLista.Location = new System.Drawing.Point(10, 323);
            this.cmLista.Name = "cmLista";
            this.cmLista.Click += new System.EventHandler(this.cmLista_Click);
            this.cmLista.Size = new System.Drawing.Size(644, 227);
            this.cmLista.TabIndex = 9;
            this.cmLista.UseCompatibleStateImageBehavior = false;
            this.cmLista.View = System.Windows.Forms.View.Details;
            // cmFilial
            this.cmFilial.DisplayMember = "None";
            this.cmFilial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFilial.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmFilial.Font = new System.Drawing.Font("Arial Narrow", 8.25F);
            this.cmFilial.FormattingEnabled = true;
            this.cmFilial.Location = new System.Drawing.Point(96, 20);
            this.cmFilial.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmFilial.Name = "cmFilial";
            this.cmFilial.Size = new System.Drawing.Size(176, 23);
            this.cmFilial.TabIndex = 1;
            this.cmFilial.Leave += new System.EventHandler(this.cmFilial_Leave);
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 15);
            this.label3.TabIndex = 0;
            this.label3.Text = "Filial";
            // fmLocaisFaturamento
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(657, 562);
            this.Controls.Add(this.cmFilial);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmLista);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmCodigo);
            this.Controls.Add(this.cmFuncoes);
            this.Controls.Add(this.cmSair);
            this.Controls.Add(this.cmExcluir);
            this.Controls.Add(this.cmEditar);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F);
            this.Icon = ((System.Drawing.Icon)(manager.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "fmLocaisFaturamento";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Locais de Faturamento";
            this.Load += new System.EventHandler(this.fmLocaisFaturamento_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmLocaisFaturamento_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmLocaisFaturamento_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
