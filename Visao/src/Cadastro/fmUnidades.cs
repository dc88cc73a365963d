/*
 * Runs the maintenance form for units, each a code and a name. On load it reads the operator
 * group's permissions and, if searching is allowed, fills the grid with every unit. Leaving the
 * code box looks the unit up and sets the edit button to "Incluir" or "Alterar", enabling buttons
 * by permission; the buttons then call Confirmar, which reads the unit again, validates, writes
 * through UnidadeDAL and refreshes the grid. The grid, F1 and the function list only fill the code
 * box, so the lookup runs when focus next leaves it.
 */
using Modelo.Cadastro;
using Persistencia.Cadastro;
using System;
using System.Data;
using System.Windows.Forms;

namespace Visao.Cadastro
{
    public partial class fmUnidades : Form
    {
        /// <summary>
        /// Instance used only by Pesquisa to configure the search dialog; every other UnidadeDAL
        /// call is static.
        /// </summary>
        Persistencia.Cadastro.UnidadeDAL dal = new Persistencia.Cadastro.UnidadeDAL();

        /// <summary>
        /// Filled by fm_Load; when PermissaoDAL.Ler is skipped, it keeps whatever values its
        /// constructor sets.
        /// </summary>
        Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();

        public fmUnidades()
        {
            InitializeComponent();
        }

        private void fm_Load(object sender, EventArgs e)
        {

            // The first entry's value "." matches no action, so it acts as a resting caption; only
            // "Pesquisar" triggers anything in cmFuncoes_SelectedIndexChanged.
            var dataSource = new[]
           {
                 new { nome = "+ Funções ",  codigo = "." },
                 new { nome = "Pesquisar e Listar " , codigo = "Pesquisar" },
           };
            cmFuncoes.DataSource = dataSource;
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";
            // An operator whose release flag is "T" skips the group lookup.
            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                PermissaoDAL.Ler(Comum.OperadorGrupo, "fmUnidades", permissao);
            }

            // Without search permission the grid stays empty.
            if (permissao.Pesquisar.Equals("S")) Mostragem();

        }

        private void fm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is on, so the form sees the key before the focused box; Enter becomes
            // Tab, which also fires the Leave handlers that validate and look up.
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                Close();
            }
        }

        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            // Clears any old error first, so a valid code removes the mark left by an earlier
            // invalid one.
            cmErro.SetError(this.cmCodigo, "");

            Unidade unidade = new Unidade();
            unidade.Codigo = cmCodigo.Text;
            string erro = UnidadeDAL.Ler(unidade);
            // An empty return from Ler means the unit was found and loaded into unidade; any other
            // text is handled as not found.
            if (erro.Equals(""))
            {
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;
                // The stored name is shown only if at least one of the four rights is "S";
                // otherwise cmNome keeps its previous text.
                if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") ||
                    permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
                { 
                cmNome.Text = unidade.Nome;
                }
            }
            else
            {
                // An unknown code is marked only when its format is also invalid; a valid new code
                // just switches the form to inclusion.
                if (!(UnidadeDAL.ConsistirCodigo(cmCodigo.Text).Equals("")))
                {
                    cmErro.SetError(this.cmCodigo, "Código Inválido.");
                }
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

        private void cmNome_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(this.cmNome, "");
            if (!(UnidadeDAL.ConsistirNome(cmNome.Text).Equals("")))
            {
                cmErro.SetError(this.cmNome, "Nome Inválido.");
            }
        }

        private void cmEditar_Click(object sender, EventArgs e)
        {
            // The button caption, set by the last cmCodigo_Leave, is what selects inclusion or
            // alteration.
            if (cmEditar.Text.Equals("Incluir"))
                Confirmar("INCL");
            else
                Confirmar("ALTE");
        }

        private void cmExcluir_Click(object sender, EventArgs e)
        {
            Confirmar("EXCL");
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Confirmar(string operacao)
        {
            try
            {
                string retorno;
                Unidade unidade = new Unidade();
                unidade.Codigo = cmCodigo.Text;
                // Reads again instead of trusting the caption, because the code box may have
                // changed since the last lookup or the record may have changed since then.
                retorno = UnidadeDAL.Ler(unidade);

                if (retorno.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!(retorno.Equals("")) && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
            
                if (!retorno.Equals("") && operacao.Equals("EXCL"))
                {
                   MessageBox.Show("Não existe.", "Erro.",
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }


                // Deletion needs only the code, so it runs before the field validation below; the
                // grid is refreshed even when the user answers No.
                if (operacao.Equals("EXCL"))
                {
                    DialogResult dialogResult = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    {
                        retorno = UnidadeDAL.Excluir(unidade);
                        if (retorno.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação",
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(retorno, "Falha na exclusão. ",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                        }
                    }
                    Mostragem();
                    cmCodigo.Focus();
                    return;
                }

                // Both checks run and their messages are joined, so one dialog lists every
                // problem; for example two failures show "Consistência: " followed by the code
                // message and then the name message.
                retorno = "";
                retorno += UnidadeDAL.ConsistirCodigo(cmCodigo.Text);
                retorno += UnidadeDAL.ConsistirNome(cmNome.Text);

                if (!retorno.Equals(""))
                {
                    MessageBox.Show("Consistência: " + retorno, "Erro",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                // Overwrites whatever Ler loaded with the values on screen, which is what Incluir
                // or Alterar store.
                unidade.Codigo = cmCodigo.Text;
                unidade.Nome = cmNome.Text;               

                if (operacao.Equals("INCL"))
                {
                    retorno = UnidadeDAL.Incluir(unidade);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Falha na inclusão. ",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    retorno = UnidadeDAL.Alterar(unidade);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Falha na alteração. ",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    }
                }
                Mostragem();
                cmCodigo.Focus();
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        private void cmTabela_Click(object sender, EventArgs e)
        {
            if (this.cmTabela.CurrentRow == null) return;
            // Column 0 is Codigo because Mostragem selects Codigo first; changing the query's
            // column order would change what is copied here.
            cmCodigo.Text = this.cmTabela.CurrentRow.Cells[0].Value.ToString();
            // Focus returns to the code box so that leaving it runs the lookup for the chosen
            // unit.
            cmCodigo.Focus();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is the "codigo" field of the anonymous entries bound in fm_Load.
            string r = cmFuncoes.SelectedValue.ToString();
            if (r.Equals("Pesquisar"))
            {
                Pesquisa();
            }
        }

        private void Mostragem()
        {
            DataSet myDataSet = new DataSet();
            myDataSet.Clear();
            // Each call builds a fresh set, so the grid always shows the whole Unidades table
            // rather than adding to the previous rows.
            PesquisaDAL.Pesquisar("select Codigo, Nome from Unidades ", myDataSet);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            cmTabela.DataSource = null;
            cmTabela.DataSource = myDataSet;
            // The grid binds by table name, so the table PesquisaDAL.Pesquisar fills in the set
            // must be named "Pesquisa".
            cmTabela.DataMember = "Pesquisa";
            myDataSet.Dispose();
        }

        private void Pesquisa()
        {
            // All search settings (title, permission screen, query, size) come from the DAL, so
            // this form holds no search details itself.
            FmPesquisa frm = new FmPesquisa(dal.GetNome(), dal.GetTelaPermissao(), dal.GetQuery(), dal.GetLargura(), dal.GetAltura());
            frm.ShowDialog();

            // An empty return means the dialog closed without a choice, and the current code is
            // kept.
            if (!(frm.GetRetorno().Equals("")))
            {
                cmCodigo.Text = frm.GetRetorno();
            }

            frm.Dispose();
        }
    }
}
