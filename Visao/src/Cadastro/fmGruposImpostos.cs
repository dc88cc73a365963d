/*
 * Maintains tax groups through a code-driven form. Leaving the code field looks the group up and
 * relabels the edit button "Alterar" or "Incluir", and that label later picks the operation.
 * Confirmar re-reads the record before it includes, alters or excludes it. The grid and the search
 * dialog both feed a code back into the code field. The permissao fields, filled at load, decide
 * which buttons are enabled, whether the name is shown and whether the grid is filled.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Modelo.Cadastro;
using Persistencia.Cadastro;

namespace Visao.Cadastro
{

    public partial class fmGruposImpostos : Form
    {
        public fmGruposImpostos()
        {
            InitializeComponent();
        }

        private void fmGruposImpostos_Load(object sender, EventArgs e)
        {
            // The code field starts with this value, so the first lookup happens when the user
            // leaves it.
            cmCodigo.Text = "MG";
            cmFuncoes.Items.Insert(0, "+ Funções");
            cmFuncoes.Items.Insert(1, "Pesquisar");
            cmFuncoes.Items.Insert(2, "Listar");
            cmFuncoes.SelectedItem = "+ Funções";

            // Only operators whose release flag is not "T" get their permissions read for the
            // "fmGrupos" screen; for others, permissao keeps the values it was constructed with.
            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
            {
                Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmGrupos", permissao);
            }

            if (permissao.Pesquisar.Equals("S")) Mostragem();
        }

        private void fmGruposImpostos_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is swallowed and turned into Tab, so Enter moves between fields. This works
            // form-wide because KeyPreview is set in the designer.
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                this.Close();
            }
        }

        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            // The error icon is cleared first, so a stale mark never survives a new lookup.
            cmErro.SetError(cmCodigo, "");

            GrupoImposto entidade = new GrupoImposto();
            entidade.Codigo = cmCodigo.Text;
            String res = GrupoImpostoDAL.Ler(entidade);
            // An empty result from Ler means the group exists, and entidade has been filled from
            // it.
            if (res.Equals(""))
            {
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S"))
                    cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S"))
                    cmExcluir.Enabled = true;

                // The stored name is shown only if the operator holds at least one of these four
                // permissions; otherwise cmNome keeps its previous text.
                if (permissao.Incluir.Equals("S") ||
                    permissao.Alterar.Equals("S") ||
                    permissao.Excluir.Equals("S") ||
                    permissao.Exibir.Equals("S"))
                {
                    cmNome.Text = entidade.Nome;
                }
            }
            else
            {
                // An unknown code is still checked, so an invalid code gets an error mark while
                // the button switches to inclusion mode.
                if (!GrupoImpostoDAL.ConsistirCodigo(cmCodigo.Text).Equals("")) { cmErro.SetError(cmCodigo, "Código Inválido."); }
                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S"))
                    cmEditar.Enabled = true;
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
            cmErro.SetError(cmNome, "");

            String res = GrupoImpostoDAL.ConsistirNome(cmNome.Text);
            if (!res.Equals("")) { cmErro.SetError(cmNome, "Nome Inválido."); }
        }


        private void cmEditar_Click(object sender, EventArgs e)
        {
            // The button label set in cmCodigo_Leave is the only state that chooses between
            // inclusion and alteration.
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

        private void cmSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Confirmar(String operacao)
        {
            try
            {
                String res;

                GrupoImposto entidade = new GrupoImposto();
                entidade.Codigo = cmCodigo.Text;
                // The record is read again here, not trusted from the last Leave, since the code
                // may have changed or the row may have been removed in between.
                res = GrupoImpostoDAL.Ler(entidade);

                // Ler returns "" when the code exists, so inclusion is refused on an empty result,
                // while alteration and exclusion are refused on a non-empty one.
                if (res.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                if (!res.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                if (!res.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                if (operacao.Equals("EXCL"))
                {
                    // The grid is refreshed and focus returns to the code whether or not the user
                    // confirms.
                    DialogResult resultado = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (resultado == System.Windows.Forms.DialogResult.Yes)
                    {
                        res = GrupoImpostoDAL.Excluir(entidade);
                        if (res.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(res, "Falha na Exclusão", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    Mostragem();
                    cmCodigo.Focus();
                    return;
                }

                // Both checks are concatenated, so one message lists every failure. For example, a
                // bad code and a bad name give "Consistência: " followed by both texts, and
                // nothing is saved.
                res = "";
                res = res + GrupoImpostoDAL.ConsistirCodigo(cmCodigo.Text);
                res = res + GrupoImpostoDAL.ConsistirNome(cmNome.Text);

                if (!res.Equals(""))
                {
                    MessageBox.Show("Consistência: " + res, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The entity is rebuilt from the fields, replacing whatever Ler loaded, so the
                // typed name is what gets saved.
                entidade.Codigo = cmCodigo.Text;
                entidade.Nome = cmNome.Text;

                if (operacao.Equals("INCL"))
                {
                    res = GrupoImpostoDAL.Incluir(entidade);
                    if (res.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(res, "Falha na inclusão", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                if (operacao.Equals("ALTE"))
                {
                    res = GrupoImpostoDAL.Alterar(entidade);
                    if (res.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(res, "Falha na alteração", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                Mostragem();
                cmCodigo.Focus();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            String r = cmFuncoes.Text;
            // Both menu entries open the same search dialog.
            if (r.Equals("Pesquisar"))
            {
                Pesquisa();
            }

            if (r.Equals("Listar"))
            {
                Pesquisa();
            }
        }

        private void cmTabela_Click(object sender, EventArgs e)
        {
            if (cmTabela.CurrentRow == null) return;
            // The first grid column, Grupo from the query in Mostragem, becomes the code. Focusing
            // the field means the next time it is left, cmCodigo_Leave runs the lookup.
            cmCodigo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
            cmCodigo.Focus();
        }

        private void Pesquisa()
        {
            FmPesquisa form = new FmPesquisa(
                               GrupoImpostoDAL.GetNome(), GrupoImpostoDAL.GetTelaPermissao(), GrupoImpostoDAL.GetQuery(), dal.GetLargura(), dal.GetAltura());
            form.ShowDialog();
            // An empty return means nothing was chosen, and the code field is left untouched.
            if (!form.GetRetorno().Equals(""))
            {
                cmCodigo.Text = form.GetRetorno();
                cmCodigo.Focus();
            }
            // The dialog is disposed only after GetRetorno has been read.
            form.Dispose();
        }

        private void Mostragem()
        {
            DataSet ds = new DataSet();
            ds.Clear();

            // Only groups whose Finalidade is 'IM' are listed, with Grupo first so that
            // cmTabela_Click can read it from cell 0.
            Persistencia.Cadastro.PesquisaDAL.Pesquisar("select Grupo, Nome from Grupos where Finalidade = 'IM'", ds);

            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            cmTabela.DataSource = null;
            cmTabela.DataSource = ds;
            // The grid binds to the table named "Pesquisa" in ds, so the rows appear only if
            // PesquisaDAL.Pesquisar stores its results under that name.
            cmTabela.DataMember = "Pesquisa";
            ds.Dispose();

        }
    }
}
