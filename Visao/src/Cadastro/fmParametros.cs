/*
 * A form for viewing and editing parameter values (code, group, value), backed by ParametroDAL and
 * shown in the list cmLista. On load it fills the function combo, reads the operator's permissions
 * unless the release flag is "T", and fills the list through Mostragem when searching is allowed.
 * Leaving each input checks it through the DAL and marks failures on cmErro. cmEditar_Click
 * re-reads the code, rebuilds one level's override set, saves it with Gravar and refreshes the
 * list. Pesquisa and a click on a list row both feed the code box.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Visao.Cadastro
{
    public partial class fmParametros : Form
    {
        /// <summary>
        /// Used only for the search metadata and query text; reads, checks and saves go through
        /// static ParametroDAL calls.
        /// </summary>
        private Persistencia.Cadastro.ParametroDAL dal = new Persistencia.Cadastro.ParametroDAL();
        /// <summary>
        /// Filled in Load only when the operator's release flag is not "T"; otherwise its flags
        /// keep the values a new Permissao has.
        /// </summary>
        private Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();

        public fmParametros()
        {
            InitializeComponent();
        }

        private void fmParametros_Load(object sender, EventArgs e)
        {

            // Funções
            cmFuncoes.Items.Insert(0, "+ Funções");
            cmFuncoes.Items.Insert(1, "Pesquisar");
            cmFuncoes.Items.Insert(2, "Listar");
            // Selecting the placeholder raises SelectedIndexChanged, but its text matches neither
            // branch there, so nothing runs.
            cmFuncoes.SelectedItem = "+ Funções";

            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
            {
                Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmparametros", this.permissao);
            }

            // The initial list is filled only when the search right is "S"; otherwise cmLista
            // stays empty until an edit calls Mostragem.
            if (permissao.Pesquisar.Equals("S")) Mostragem();

        }

        private void fmParametros_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is on, so the form sees Enter before the focused control; marking it
            // handled and sending Tab makes Enter move to the next field.
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }

            // Escape closes the form from any control.
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                this.Close();
            }
        }

        private void fmParametros_KeyDown(object sender, KeyEventArgs e)
        {
            // F11 and F12 open the search from anywhere on the form.
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
                return;
            }
        }

        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            // Clears the old mark so a code being retyped does not still show as invalid.
            cmErro.SetError(cmCodigo, "");
        }

        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            Modelo.Cadastro.Parametro o = new Modelo.Cadastro.Parametro();
            // Any non-empty message from Ler means the code was not found, and focus is sent back
            // after the Leave has finished, unless the user moved to the list or the exit button.
            string msg = Persistencia.Cadastro.ParametroDAL.Ler(cmCodigo.Text, o);
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmCodigo, "Código Inválido.");
                this.BeginInvoke((MethodInvoker)delegate
                {
                    if (this.ActiveControl != cmSair && this.ActiveControl != cmLista) cmCodigo.Focus();
                });
                return;
            }

            // The button is enabled if any one of the three rights is "S". The early return above
            // leaves its state unchanged when the code is invalid.
            cmEditar.Enabled = false;
            if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
            if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
            if (permissao.Excluir.Equals("S")) cmEditar.Enabled = true;

        }

        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 opens the search only from the code box.
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

        private void cmGrupo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmGrupo, "");
            // An empty message means the group is valid; clearing first lets a corrected group
            // drop its mark.
            if (!Persistencia.Cadastro.ParametroDAL.ConsistirGrupo(cmGrupo.Text).Equals(""))
            {
                cmErro.SetError(cmGrupo, "Grupo Inválido.");
            }
        }

        private void cmValor_Leave(object sender, EventArgs e)
        {

            cmErro.SetError(cmValor, "");
            // The value is checked against the current code, so the result depends on which
            // setting is loaded in cmCodigo: a numeric one (FlagAlfaNum "N") takes a number.
            Modelo.Cadastro.Parametro o = new Modelo.Cadastro.Parametro();
            Persistencia.Cadastro.ParametroDAL.Ler(cmCodigo.Text, o);
            string msg = "N".Equals(o.FlagAlfaNum) ? Persistencia.Cadastro.ParametroDAL.ConsistirValorNumerico(cmValor.Text)
                                                   : Persistencia.Cadastro.ParametroDAL.ConsistirValorAlfa(cmValor.Text);
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmValor, "Valor Inválido.");
            }
        }

        private void cmEditar_Click(object sender, EventArgs e)
        {
            try
            {
                string msg;
                Modelo.Cadastro.Parametro o = new Modelo.Cadastro.Parametro();
                // The edit stops early when the code does not exist.
                msg = Persistencia.Cadastro.ParametroDAL.Ler(cmCodigo.Text, o);
                if (!msg.Equals(""))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                // Gravar replaces the whole set of overrides of one level (the company's when the
                // group is blank, else the group's), so the set is read and sent back with this
                // code's new value; values equal to the default are left out.
                var lista = new System.Collections.Generic.List<Modelo.Cadastro.Parametro>();
                foreach (Modelo.Cadastro.Parametro p in Persistencia.Cadastro.ParametroDAL.GetTable(cmGrupo.Text))
                {
                    // A blank group (after Trim) works on the company's value, any other group on
                    // that group's value; for example group "" takes ValorAlfaEmpresa.
                    string valor = cmGrupo.Text.Trim().Equals("") ? p.ValorAlfaEmpresa : p.ValorAlfaGrupo;
                    // The edited code is always kept with the typed value; other codes whose value
                    // equals ValorAlfa are skipped.
                    if (p.Codigo.Equals(cmCodigo.Text)) valor = cmValor.Text;
                    else if (valor.Equals(p.ValorAlfa)) continue;
                    p.Grupo = cmGrupo.Text.Trim();
                    // Numeric parameters keep the value in ValorNumerico and a blank ValorAlfa,
                    // others keep ValorAlfa and zero. A non-numeric value here makes decimal.Parse
                    // throw, which the catch below shows before Gravar runs.
                    p.ValorNumerico = p.FlagAlfaNum.Equals("N") ? decimal.Parse(valor) : 0;
                    p.ValorAlfa = p.FlagAlfaNum.Equals("N") ? "" : valor;
                    lista.Add(p);
                }
                // Gravar signals success with an empty message.
                msg = Persistencia.Cadastro.ParametroDAL.Gravar(lista);
                if (msg.Equals(""))
                {
                    MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(msg, "Erro......", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // The list is refreshed whether or not the save succeeded.
                Mostragem();
                cmCodigo.Focus();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmTabela_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Both entries open the same search dialog.
        /// </summary>
        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            string nome = cmFuncoes.Text;

            if (nome.Equals("Pesquisar"))
            {
                Pesquisa();
                return;
            }

            if (nome.Equals("Listar"))
            {
                Pesquisa();
                return;
            }

        }

        /// <summary>
        /// Rebuilds the list from the DAL query run by PesquisaDAL.Pesquisar. Columns are cleared
        /// and re-added on each call so repeated refreshes do not stack them. The order code,
        /// group, value is the one cmLista_Click reads by index.
        /// </summary>
        private void Mostragem()
        {
            DataSet Result = new DataSet();
            string strQuery;
            Result.Clear();
            strQuery = dal.GetQuery();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(strQuery, Result);
            ListViewItem lvLinha;
            cmLista.Columns.Clear();
            cmLista.Items.Clear();
            cmLista.Columns.Add("Código", 50, HorizontalAlignment.Left);
            cmLista.Columns.Add("Grupo", 50, HorizontalAlignment.Left);
            cmLista.Columns.Add("Valor", 200, HorizontalAlignment.Left);
            cmLista.Columns.Add("Nome", 250, HorizontalAlignment.Left);
            cmLista.Columns.Add("Descrição", 1000, HorizontalAlignment.Left);
            // The rows are read from the table named "Pesquisa" that Pesquisar fills.
            DataTable Tabela = Result.Tables["Pesquisa"];
            for (int i = 0; i < Tabela.Rows.Count; i++)
            {
                DataRow Linha = Tabela.Rows[i];
                string flag = Linha["FlagAlfaNum"].ToString();
                lvLinha = new ListViewItem(Linha["Codigo"].ToString());
                lvLinha.SubItems.Add(Linha["Grupo"].ToString());
                // The value column shows ValorNumerico for rows flagged "N" and ValorAlfa for the
                // rest, matching how cmEditar_Click stores them.
                if (flag.Equals("N"))
                {
                    lvLinha.SubItems.Add(Linha["ValorNumerico"].ToString());
                }
                else
                {
                    lvLinha.SubItems.Add(Linha["ValorAlfa"].ToString());
                }
                lvLinha.SubItems.Add(Linha["Denominacao"].ToString());
                lvLinha.SubItems.Add(Linha["Texto"].ToString());
                cmLista.Items.Add(lvLinha);
            }
            Result.Dispose();

        }

        private void Pesquisa()
        {
            // The dialog is built from the DAL's name, permission screen, query and size, and
            // blocks until closed.
            FmPesquisa f = new FmPesquisa(dal.GetNome(), dal.GetTelaPermissao(), dal.GetQuery(), dal.GetLargura(), dal.GetAltura());
            f.ShowDialog();
            string codigo = f.GetRetorno();
            // An empty return means nothing was chosen, so the code box keeps its text.
            if (!codigo.Equals(""))
            {
                cmCodigo.Text = codigo;
            }
            f.Dispose();
        }

        private void cmLista_Click(object sender, EventArgs e)
        {
            // Sub-items 0 to 2 are the code, group and value columns added in Mostragem.
            cmCodigo.Text = cmLista.SelectedItems[0].SubItems[0].Text;
            cmGrupo.Text = cmLista.SelectedItems[0].SubItems[1].Text;
            cmValor.Text = cmLista.SelectedItems[0].SubItems[2].Text;
        }
    }
}
