/*
 * Maintains a table of records made of a code and a name, through the static read, validate,
 * include, alter and delete calls of CliforTipoDAL, each of which returns an empty string on
 * success and message text otherwise. On load the form fills the function list, reads the
 * operator's permissions once into the shared permissao field and fills the grid. Leaving the code
 * box looks the code up and switches the edit button between "Incluir" and "Alterar", enabling
 * buttons only where permissao allows. Confirmar then repeats the lookup before it writes
 * anything, and the grid is refreshed after each operation.
 */
using System;
using System.Windows.Forms;

namespace Visao.Cadastro
{
    public partial class fmCliforTipos : Form
    {
        /// <summary>
        /// Used only for the query, title, permission screen name and size that the grid and the
        /// search dialog need.
        /// </summary>
        private Persistencia.Cadastro.CliforTipoDAL dal = new Persistencia.Cadastro.CliforTipoDAL();
        /// <summary>
        /// Filled once in Load and read by later handlers, whose permission fields are compared
        /// against "S"; when OperadorLiberacao is "T" it is never read from storage and keeps the
        /// model's own values.
        /// </summary>
        private Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();

        public fmCliforTipos()
        {
            InitializeComponent();
        }

        private void fmCliforTipos_Load(object sender, System.EventArgs e)
        {
            // Index 0 is a placeholder, and selecting it raises SelectedIndexChanged, which
            // matches neither handler branch, so nothing runs at load.
            cmFuncoes.Items.Insert(0,"+ Funções");
            cmFuncoes.Items.Insert(1,"Pesquisar");
            cmFuncoes.Items.Insert(2,"Listar");
            cmFuncoes.SelectedItem = "+ Funções";
            // Permissões
            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
            {
                Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmCliforTipos", permissao);
            }
            // The grid is filled only when the Pesquisar permission is "S"; otherwise it stays
            // empty.
            if (permissao.Pesquisar.Equals("S")) Mostragem();
        }

        private void fmCliforTipos_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is on, so the form sees Enter before the focused control; marking it
            // handled and sending Tab moves focus to the next field instead.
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

        private void fmCliforTipos_KeyDown(object sender, KeyEventArgs e)
        {
            // F11 and F12 open the search from any control, while F1 does so only from the code
            // box.
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }
        private void cmCodigo_Enter(object sender, System.EventArgs e)
        {
            // Clears any earlier "Código Inválido." mark while the code is being edited.
            cmErro.SetError(cmCodigo, "");
        }

        private void cmCodigo_Leave(object sender, System.EventArgs e)
        {
            Modelo.Cadastro.CliforTipo modelo = new Modelo.Cadastro.CliforTipo();
            string retorno;

            modelo.Codigo = cmCodigo.Text;
            // Ler returns an empty string when the code exists and fills modelo from the stored
            // record.
            retorno = Persistencia.Cadastro.CliforTipoDAL.Ler(modelo);

            if (retorno.Equals(""))
            {
                // Found: the button becomes "Alterar" and both buttons are disabled first, so each
                // one is enabled only by its own permission.
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;
                if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S")) {
                    // Dados referentes a tabela
                    cmNome.Text = modelo.Nome;
                }
            }
            else
            {
                // Not found: a code that fails ConsistirCodigo is marked with an error; cmNome is
                // not cleared on this path.
                if (!Persistencia.Cadastro.CliforTipoDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(cmCodigo,"Código Inválido.");
                }
                // With no record, the button can only include, and only with Incluir permission.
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
        private void cmNome_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmNome, "");
            if (!Persistencia.Cadastro.CliforTipoDAL.ConsistirNome(cmNome.Text).Equals(""))
            {
                cmErro.SetError(cmNome, "Nome Inválido.");
            }
        }

        private void cmEditar_Click(object sender, System.EventArgs e)
        {
            // The caption set in cmCodigo_Leave decides the operation code passed to Confirmar.
            if (cmEditar.Text.Equals("Incluir"))
            {
                Confirmar("INCL");
            }
            else
            {
                Confirmar("ALTE");
            }
        }

        private void cmExcluir_Click(object sender, System.EventArgs e)
        {
            Confirmar("EXCL");
        }

        /// <summary>
        /// The lookup is repeated here because the record may have changed since the code box was
        /// left. Any exception from the DAL calls ends up in one error box.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                string retorno;
                Modelo.Cadastro.CliforTipo modelo = new Modelo.Cadastro.CliforTipo();
                modelo.Codigo = cmCodigo.Text;
                retorno = Persistencia.Cadastro.CliforTipoDAL.Ler(modelo);
                // Example: a found code (retorno "") with "INCL" shows "Já existe."; a missing
                // code with "ALTE" or "EXCL" shows "Não existe.".
                if (retorno.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!retorno.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!retorno.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                // Exclusion skips the field validation and needs only a Yes confirmation.
                if (operacao.Equals("EXCL"))
                {
                    DialogResult r = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (r == DialogResult.Yes)
                    {
                        retorno = Persistencia.Cadastro.CliforTipoDAL.Excluir(modelo);
                        if (retorno.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(retorno, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // The grid is refreshed even when the user answers No.
                    Mostragem();
                    cmCodigo.Focus();
                    return;
                }
                retorno = "";
                // Both validation messages are joined, so when code and name fail together one box
                // shows both texts after "Consistência ".
                retorno += Persistencia.Cadastro.CliforTipoDAL.ConsistirCodigo(cmCodigo.Text);
                retorno += Persistencia.Cadastro.CliforTipoDAL.ConsistirNome(cmNome.Text);
                if (!retorno.Equals(""))
                {
                    MessageBox.Show("Consistência " + retorno, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                // Codigo
                modelo.Codigo = cmCodigo.Text;
                // Conteudo tabela
                modelo.Nome = cmNome.Text;

                if (operacao.Equals("INCL"))
                {
                    retorno = Persistencia.Cadastro.CliforTipoDAL.Incluir(modelo);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Erro na inclusão", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    retorno = Persistencia.Cadastro.CliforTipoDAL.Alterar(modelo);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Erro na alteração", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // Refreshes the grid after include or alter, whether the write succeeded or not.
                Mostragem();
                cmCodigo.Focus();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmSair_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void cmTabela_Click(object sender, System.EventArgs e)
        {
            if (cmTabela.CurrentRow == null) return;
            // The first grid column is taken as the code; the lookup runs later, when focus leaves
            // the code box.
            cmCodigo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
            cmCodigo.Focus();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "Pesquisar" and "Listar" both open the same search dialog.
            string acao = cmFuncoes.Text;
            if (acao.Equals("Pesquisar"))
            {
                Pesquisa();
            }
            if (acao.Equals("Listar"))
            {
                Pesquisa();
            }
        }
        private void Mostragem()
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            ds.Clear();
            // Pesquisar fills ds, which must contain a table named "Pesquisa", since that name
            // becomes the grid's DataMember below.
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(dal.GetQuery(), ds);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            cmTabela.DataSource = null;
            cmTabela.DataSource = ds;
            cmTabela.DataMember = "Pesquisa";
            ds.Dispose();
        }

        private void Pesquisa()
        {
            // An empty return from GetRetorno means nothing was chosen; a chosen code goes into
            // the code box, and leaving it later runs the normal lookup.
            FmPesquisa tela = new FmPesquisa(dal.GetNome(), dal.GetTelaPermissao(), dal.GetQuery(), dal.GetLargura(), dal.GetAltura());
            tela.ShowDialog();
            if (!tela.GetRetorno().Equals(""))
            {
                cmCodigo.Text = tela.GetRetorno();
                cmCodigo.Focus();
            }
            tela.Dispose();
        }

    }
}
