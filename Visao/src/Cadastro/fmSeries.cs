/*
 * Maintains series records, each keyed by a branch (cmFilial) and a code (cmCodigo) and holding
 * seven S/N flags plus an electronic-note code of N, E or M. Leaving the code field looks the pair
 * up with SerieDAL.Ler, where an empty return means the record exists; it then fills the screen
 * and relabels cmEditar as Alterar or Incluir. The buttons turn that label into an operation for
 * Confirmar, which re-reads the record, validates, writes through SerieDAL and reloads the grid
 * with Mostragem. Permission flags loaded at start decide which buttons are enabled, and the
 * search dialog only writes a code back into cmCodigo.
 */
using System;
using System.Windows.Forms;
using System.Data;

using Persistencia.Cadastro;
using Modelo.Cadastro;

namespace Visao.Cadastro
{
    public partial class fmSeries : Form
    {
        /// <summary>
        /// Shared by the field checks, the insert, update and delete calls, and the metadata that
        /// Pesquisa passes to the search dialog.
        /// </summary>
        SerieDAL dal = new SerieDAL();
        /// <summary>
        /// Its Incluir, Alterar, Excluir, Exibir and Pesquisar members are compared against "S" to
        /// enable buttons, fill fields and load the grid.
        /// </summary>
        Permissao permissao = new Permissao();
        DataSet ds = new DataSet();

        public fmSeries()
        {
            InitializeComponent();
        }

        private void fmSeries_Load(object sender, EventArgs e)
        {
            // Carregar a comboBox
            cmFuncoes.DataSource = new[] { 
                 new { codigo = ".", nome = "+ Funções " },
                 new { codigo = "Pesquisar", nome = "Pesquisar e Listar " }
            };
            // The "." entry comes first so the combo opens on a neutral item, and
            // cmFuncoes_SelectedIndexChanged acts only when the value is "Pesquisar".
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";

            // Se o Operador não for Técnico
            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                // For an operator whose liberation code is "T" this read is skipped, so permissao
                // keeps whatever values its constructor set.
                PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, this.Name, permissao);
            }
            // The grid is filled at start only when the operator may search.
            if (permissao.Pesquisar.Equals("S")) Mostragem();

            // These codes match the ones decoded by the case expression in Mostragem, so a stored
            // E shows here as Estadual and in the grid the same way.
            cmEletronica.DataSource = new[] { 
                 new { codigo = "N", nome = "Não" },
                 new { codigo = "E", nome = "Estadual" },
                 new { codigo = "M", nome = "Municipal" }
            };
            cmEletronica.DisplayMember = "nome";
            cmEletronica.ValueMember = "codigo";

            // This local DataSet hides the field of the same name, so the field stays unaffected.
            DataSet ds = new DataSet();
            // The branch combo shows Nome and yields Codigo as SelectedValue, and every lookup and
            // save reads the branch key from that value.
            PesquisaDAL.Pesquisar(" select Nome, Codigo from Filiais ", ds);
            cmFilial.DataSource = ds.Tables[0];
            cmFilial.DisplayMember = "Nome";
            cmFilial.ValueMember = "Codigo";
            ds.Dispose();
        }

        private void fmSeries_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Precionou enter
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)
            {
                // Marking the key handled stops the Enter character from reaching the focused
                // control before the TAB is sent. With KeyPreview on, this runs for every control
                // on the form, so Enter moves to the next field.
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }

            // Precionou ESC
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                Close();
            }

        }

        private void fmSeries_KeyDown(object sender, KeyEventArgs e)
        {
            // These keys open the search from any control, because KeyPreview sends form-level key
            // events first.
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }

        private void cmFilial_Leave(object sender, EventArgs e)
        {
            // The error is cleared first so that an earlier message disappears once a valid branch
            // is chosen. ConsistirFilial returns an empty string when the branch is acceptable.
            cmErro.SetError(cmFilial, "");
            if (!dal.ConsistirFilial(cmFilial.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(cmFilial, "Filial Inválida.");                            
            }
        }

        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            cmErro.SetError(cmCodigo, "");
        }

        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            // Ler fills this object with the stored values when the branch and code pair exists,
            // which is why its fields are copied into the controls only on the empty-return path.
            Serie serie = new Serie();
            serie.CodFilial = cmFilial.SelectedValue.ToString();
            serie.Codigo = cmCodigo.Text;
            String val = SerieDAL.Ler(serie);
            if (val.Equals(""))
            {
                // Both buttons are disabled first and then re-enabled one by one, so any
                // permission that is not "S" leaves its button off.
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;
                // Se tem alguma permissão
                if (permissao.Incluir.Equals("S") ||
                    permissao.Alterar.Equals("S") ||
                    permissao.Excluir.Equals("S") ||
                    permissao.Exibir.Equals("S"))
                {
                    // Each checkbox is cleared before it is set, so only the flags stored as "S"
                    // end up checked. For example, a series with Federal "S" and ECF "N" shows
                    // just Federal ticked.
                    cmEletronica.SelectedValue = serie.Eletronica;
                    cmFederal.Checked = false;
                    if (serie.Federal.Equals("S")) cmFederal.Checked = true;
                    cmEstadual.Checked = false;
                    if (serie.Estadual.Equals("S")) cmEstadual.Checked = true;
                    cmMunicipal.Checked = false;
                    if (serie.Municipal.Equals("S")) cmMunicipal.Checked = true;
                    cmECF.Checked = false;
                    if (serie.ECF.Equals("S")) cmECF.Checked = true;
                    cmSintegra.Checked = false;
                    if (serie.Sintegra.Equals("S")) cmSintegra.Checked = true;
                    cmPropria.Checked = false;
                    if (serie.Propria.Equals("S")) cmPropria.Checked = true;
                    cmTerceiros.Checked = false;
                    if (serie.Terceiros.Equals("S")) cmTerceiros.Checked = true;
                }
            }
            else
            {
                // A code that is not found may still be malformed, so the format check runs here,
                // while the field can still be changed.
                if (!dal.ConsistirCodigo(cmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(cmCodigo, "Código Inválido.");
                }

                // On this path the checkboxes and cmEletronica keep whatever they showed before.
                // Excluir stays off because there is no record to delete.
                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
            }
        }

        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

        private void cmEletronica_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmEletronica, "");
            // Same pattern as cmFilial_Leave: clear, then show the message only when the check
            // returns text.
            if (!dal.ConsistirEletronica(cmEletronica.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(cmEletronica, "Eletrônica Inválida.");
            }
        }

        private void cmEditar_Click(object sender, EventArgs e)
        {
            // The label is set in cmCodigo_Leave. Any text other than "Incluir", including the
            // designer's initial "Editar", leads to the ALTE path.
            if (cmEditar.Text.Equals("Incluir"))
            {
                Confirmar("INCL");
            }
            else
            {
                Confirmar("ALTE");
            }
        }

        private void cmExcluir_Click(object sender, EventArgs e)
        {
            Confirmar("EXCL");
        }
        private void Confirmar(String operacao)
        {
            try
            {
                String val;
                Serie serie = new Serie();
                serie.Codigo = cmCodigo.Text;
                serie.CodFilial = cmFilial.SelectedValue.ToString();
                // The record is read again rather than trusting the button label, so a row added
                // or removed since the code field was left is still caught.
                val = SerieDAL.Ler(serie);

                // An empty val means found: inserting needs a missing record, while altering or
                // deleting needs an existing one.
                if (val.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!val.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!val.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                if (operacao.Equals("EXCL"))
                {
                    // Whether the answer is Yes or No, the grid is refreshed and the method
                    // returns before the field checks, so deleting never depends on the other
                    // controls being valid.
                    DialogResult result = MessageBox.Show("Foi solicitada uma exclusão. Confirma?",
                        "Confirmação", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        val = dal.Excluir(serie);
                        if (val.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(val, "Erro..", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                    }
                    Mostragem();
                    cmCodigo.Focus();
                    return;
                }

                // Consistir todos os campos
                val = "";
                // The check messages are concatenated, so one combined text lists every failing
                // field. For example, a bad code and a bad branch give both messages after
                // "Consistência: ".
                val += dal.ConsistirCodigo(cmCodigo.Text);
                val += dal.ConsistirFilial(cmFilial.SelectedValue.ToString());
                val += dal.ConsistirEletronica(cmEletronica.SelectedValue.ToString());

                // Se encrontrou erro termina aqui,
                if (!val.Equals(""))
                {
                    MessageBox.Show("Consistência: " + val, "Erro",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                // Pega os dados deferentes
                serie.CodFilial = cmFilial.SelectedValue.ToString();
                serie.Codigo = cmCodigo.Text;
                // Every flag is reset to "N" before the checkboxes are read, which overwrites
                // anything Ler loaded into this object. A stored flag is kept only if its box is
                // ticked.
                serie.Federal = "N";
                serie.Estadual = "N";
                serie.Municipal = "N";
                serie.Sintegra = "N";
                serie.ECF = "N";
                serie.Propria = "N";
                serie.Terceiros = "N";
                if (cmFederal.Checked) serie.Federal = "S";
                if (cmEstadual.Checked) serie.Estadual = "S";
                if (cmMunicipal.Checked) serie.Municipal = "S";
                if (cmSintegra.Checked) serie.Sintegra = "S";
                if (cmECF.Checked) serie.ECF = "S";
                if (cmPropria.Checked) serie.Propria = "S";
                if (cmTerceiros.Checked) serie.Terceiros = "S";

                serie.Eletronica = cmEletronica.SelectedValue.ToString();

                // Inclusão
                if (operacao.Equals("INCL"))
                {
                    // Incluir and Alterar follow the same rule as Ler and the checks: an empty
                    // return means success, and any other text is shown as the failure reason.
                    val = dal.Incluir(serie);
                    if (val.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(val, "Falha na inclusão.",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // Alteração
                if (operacao.Equals("ALTE"))
                {
                    val = dal.Alterar(serie);
                    if (val.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(val, "Falha na alteração. ",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // The grid is reloaded after both successful and failed saves. Exceptions from any
                // step above end up in the catch below and are shown as a message.
                Mostragem();
                cmCodigo.Focus();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmLista_Click(object sender, EventArgs e)
        {
            // The first column is the branch's name, the second the series.
            cmFilial.Text = cmLista.SelectedItems[0].SubItems[0].Text;
            // The branch combo is a DropDownList, so setting its Text selects the item whose
            // display name matches. Focusing the code field means leaving it later runs
            // cmCodigo_Leave and loads the record.
            cmCodigo.Text = cmLista.SelectedItems[0].SubItems[1].Text;
            cmCodigo.Focus();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            String val = cmFuncoes.SelectedValue.ToString();

            // Pesquisar
            if (val.Equals("Pesquisar"))
            {
                Pesquisa();
            }
        }
        private void Mostragem()
        {
            DataSet ds = new DataSet();
            ds.Clear();
            // The join keeps only series whose branch exists in Filiais, and rows are sorted by
            // branch code and then series. Any Eletronica code other than N, E or M is shown as
            // 'Não'.
            String sql = @" select " +
                           "   Filiais.Nome as Filial, " +
                           "   Series.Serie as Codigo, " +
                           "   Series.Federal, " +
                           "   Series.Estadual, " +
                           "   Series.Municipal, " +
                           "   Series.Sintegra, " +
                           "   Series.ECF, " +
                           "   Series.Propria, " +
                           "   Series.Terceiros, " +
                           "   case " +
                           "       when Series.Eletronica = 'N' then 'Não' " +
                           "       when Series.Eletronica = 'E' then 'Estadual' " +
                           "       when Series.Eletronica = 'M' then 'Municipal' " +
                           "       else 'Não' " +
                           "   end as Eletronica " +
                           "  from Series, Filiais "+
                           " where Filiais.Codigo = Series.Filial "+
                           " order by Series.Filial, Series.Serie ";
            PesquisaDAL.Pesquisar(sql, ds);

            // Columns and items are rebuilt from scratch on every call, so repeated refreshes
            // never duplicate rows.
            cmLista.Columns.Clear();
            cmLista.Items.Clear();

            // The column order must match the SubItems order below, because cmLista_Click reads
            // the branch from position 0 and the code from position 1.
            cmLista.Columns.Add("Filial", 60, HorizontalAlignment.Left);
            cmLista.Columns.Add("Código", 60, HorizontalAlignment.Left);
            cmLista.Columns.Add("Federal", 60, HorizontalAlignment.Left);
            cmLista.Columns.Add("Estadual", 60, HorizontalAlignment.Left);
            cmLista.Columns.Add("Municipal", 60, HorizontalAlignment.Left);
            cmLista.Columns.Add("Sintegra", 60, HorizontalAlignment.Left);
            cmLista.Columns.Add("ECF", 60, HorizontalAlignment.Left);
            cmLista.Columns.Add("Própria", 60, HorizontalAlignment.Left);
            cmLista.Columns.Add("Terceiros", 60, HorizontalAlignment.Left);
            cmLista.Columns.Add("Eletrônica", 70, HorizontalAlignment.Left);

            // The rows are read from a table named "Pesquisa", so PesquisaDAL.Pesquisar must
            // create a table with that name in the DataSet.
            DataTable table = ds.Tables["Pesquisa"];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                ListViewItem item = new ListViewItem(row["Filial"].ToString());

                item.SubItems.Add(row["Codigo"].ToString());
                item.SubItems.Add(row["Federal"].ToString());
                item.SubItems.Add(row["Estadual"].ToString());
                item.SubItems.Add(row["Municipal"].ToString());
                item.SubItems.Add(row["Sintegra"].ToString());
                item.SubItems.Add(row["ECF"].ToString());
                item.SubItems.Add(row["Propria"].ToString());
                item.SubItems.Add(row["Terceiros"].ToString());
                item.SubItems.Add(row["Eletronica"].ToString());

                cmLista.Items.Add(item);
            }
            ds.Dispose();
        }

        private void Pesquisa()
        {
            // The dialog's title, permission screen, query and height come from SerieDAL, and its
            // width is fixed at 800.
            FmPesquisa fmPesquisa = new FmPesquisa(dal.GetNome(), dal.GetTelaPermissao(),
                dal.GetQuery(), 800, dal.GetAltura());
            fmPesquisa.ShowDialog();
            // An empty return means nothing was chosen. Otherwise the code is placed in cmCodigo
            // and focused, and the record loads only when that field is left.
            if (!fmPesquisa.GetRetorno().Equals(""))
            {
                cmCodigo.Text = fmPesquisa.GetRetorno();
                cmCodigo.Focus();
            }
            fmPesquisa.Dispose();
        }
    }
}
