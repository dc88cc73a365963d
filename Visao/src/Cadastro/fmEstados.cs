/*
 * Runs the state registration screen. On load it fills the functions combo, reads the operator
 * group's permissions and, if searching is allowed, fills the side grid. Leaving the code box
 * looks the state up. The result relabels the edit button "Alterar" or "Incluir" and fills or
 * clears the fields. The button clicks route through Confirmar, which reads the record again,
 * validates, writes through EstadoDAL and refreshes the grid. Grid clicks and the search dialog
 * only put a code into the code box, and the record loads when focus leaves it.
 */
using Modelo.Cadastro;
using System;
using System.Windows.Forms;

namespace Visao.Cadastro
{
    public partial class fmEstados : Form
    {
        /// <summary>
        /// Used only to supply the search dialog's settings; every read and write goes through
        /// EstadoDAL's static methods.
        /// </summary>
        private Persistencia.Cadastro.EstadoDAL dal = new Persistencia.Cadastro.EstadoDAL();
        /// <summary>
        /// Holds "S" flags per action. It is filled in fm_Load and checked by later handlers to
        /// enable buttons and fields.
        /// </summary>
        private Permissao permissao = new Permissao();

        public fmEstados()
        {
            InitializeComponent();
        }

        private void fm_Load(object sender, System.EventArgs e)
        {
            // Default code; it is looked up once focus leaves the box.
            cmCodigo.Text = "MG";
            cmFuncoes.Items.Insert(0, "+ Funções");
            cmFuncoes.Items.Insert(1, "Pesquisar");
            cmFuncoes.Items.Insert(2, "Listar");
            // Selecting the placeholder raises SelectedIndexChanged, but its text matches neither
            // branch there, so no search opens during load.
            cmFuncoes.SelectedItem = "+ Funções";
            // Operators released with "T" skip the database read, and permissao keeps whatever its
            // constructor set.
            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
            {
                Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmEstados", permissao);
            }
            if (permissao.Pesquisar.Equals("S")) Mostragem();
        }

        private void fm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is on, so the form sees keys before the focused control. Enter is
            // swallowed and replaced by Tab so it moves between fields, which fires their Leave
            // checks.
            if (e.KeyChar.CompareTo('\r') == 0)
            {
                e.Handled = true;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                Close();
            }
        }
        /// <summary>
        /// An empty result from Ler means the state was found and est was filled. Any other text
        /// sends the screen into insert mode.
        /// </summary>
        private void cmCodigo_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmCodigo, "");
            Estado est = new Estado();
            est.Sigla = cmCodigo.Text.Trim();
            string retorno = Persistencia.Cadastro.EstadoDAL.Ler(est);

            if (retorno.Equals(""))
            {
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                // cmEditar_Click decides between insert and update from this label, so this
                // handler must run first. Clicking the button takes focus off the box, which fires
                // Leave.
                cmEditar.Text = "Alterar";
                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;
                // Fields are shown only to operators holding at least one of these four rights.
                // Otherwise the previous values stay.
                if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
                {
                    cmCodigo.Text = est.Sigla.ToString();
                    cmNome.Text = est.Nome.ToString();
                    cmAliquota.Text = est.AliquotaPadraoICMS.ToString();
                }
            }
            else
            {
                // Flags a bad code at once, but still prepares insert mode; Confirmar rejects it
                // again before any write.
                if (!Persistencia.Cadastro.EstadoDAL.ConsistirSigla(cmCodigo.Text.Trim()).Equals("")) { cmErro.SetError(cmCodigo, "Sigla Inválida."); }
                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
                cmNome.Text = "";
                // Prefilled default rate for a new state. Written in the current culture so it
                // matches the decimal style that decimal.Parse expects later.
                cmAliquota.Text = (18.00m).ToString("0.00");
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
            if (!Persistencia.Cadastro.EstadoDAL.ConsistirNome(cmNome.Text).Equals(""))
            {
                cmErro.SetError(cmNome, "Nome Inválido.");
            }
        }

        private void cmAliquota_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmAliquota, "");
            if (!Persistencia.Cadastro.EstadoDAL.ConsistirAliquota(cmAliquota.Text).Equals(""))
            {
                cmErro.SetError(cmAliquota, "Alíquota Inválida.");
            }
        }

        private void cmEditar_Click(object sender, System.EventArgs e)
        {
            // The label set by cmCodigo_Leave selects the operation code passed to Confirmar.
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
        private void cmSair_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Takes "INCL", "ALTE" or "EXCL". It reads the record again, because the lookup done on
        /// Leave may be stale by the time of the click. Example: "MG" typed, Leave finds it, the
        /// button reads "Alterar", and another user deletes it; this read then shows "Não existe."
        /// and nothing is written.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                string retorno;
                Estado est = new Estado();
                est.Sigla = cmCodigo.Text.Trim();
                retorno = Persistencia.Cadastro.EstadoDAL.Ler(est);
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
                // Deletion needs no field validation and returns early. The grid is refreshed even
                // when the user answers No.
                if (operacao.Equals("EXCL"))
                {
                    DialogResult r = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (r == DialogResult.Yes)
                    {
                        retorno = Persistencia.Cadastro.EstadoDAL.Excluir(est);
                        if (retorno.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(retorno, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    Mostragem();
                    cmCodigo.Focus();
                    return;
                }
                // Each Consistir call returns text only on failure. The results are joined so the
                // user sees every problem in one message.
                retorno = "";
                retorno += Persistencia.Cadastro.EstadoDAL.ConsistirPais("BRASIL");
                retorno += Persistencia.Cadastro.EstadoDAL.ConsistirSigla(cmCodigo.Text.Trim());
                retorno += Persistencia.Cadastro.EstadoDAL.ConsistirNome(cmNome.Text);
                retorno += Persistencia.Cadastro.EstadoDAL.ConsistirAliquota(cmAliquota.Text);

                if (!retorno.Equals(""))
                {
                    MessageBox.Show("Consistência: " + retorno, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                // Only "BRASIL" is checked and stored as the country.
                est.Pais = "BRASIL";
                est.Sigla = cmCodigo.Text.Trim();
                est.Nome = cmNome.Text;
                // Uses the current culture, the same one the prefilled default is written in.
                // A failure here is caught below and shown as a message, so the
                // TryParse checks that follow are never reached with bad text.
                est.AliquotaPadraoICMS = decimal.Parse(cmAliquota.Text);

                if (operacao.Equals("INCL"))
                {
                    decimal aliquota;
                    aliquota = 0;
                    if (!decimal.TryParse(cmAliquota.Text, out aliquota))
                    {
                        cmErro.SetError(cmAliquota, "Alíquota Inválida..");
                        return;
                    }

                    retorno = Persistencia.Cadastro.EstadoDAL.Incluir(est);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Erro na inclusão. ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    decimal aliquota;
                    aliquota = 0;
                    if (!decimal.TryParse(cmAliquota.Text, out aliquota))
                    {
                        cmErro.SetError(cmAliquota, "Alíquota Inválida..");
                        return;
                    }
                    retorno = Persistencia.Cadastro.EstadoDAL.Alterar(est);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Erro na alteração.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
                // Reached after insert or update, successful or not, so the grid always shows the
                // current table.
                Mostragem();
                cmCodigo.Focus();

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmTabela_Click(object sender, System.EventArgs e)
        {
            if (cmTabela.CurrentRow == null) return;
            // Takes column 0, which is Sigla because of the column order of the select in
            // Mostragem. The fields load only when focus later leaves the code box.
            cmCodigo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString().Trim();
            cmCodigo.Focus();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string funcao = cmFuncoes.Text;

            // "Pesquisar" and "Listar" both open the same search dialog.
            if (funcao.Equals("Pesquisar"))
            {
                Pesquisa();
            }
            if (funcao.Equals("Listar"))
            {
                Pesquisa();
            }
        }

        private void Mostragem()
        {
            System.Data.DataSet tabela = new System.Data.DataSet();
            tabela.Clear();
            // Column order matters: cmTabela_Click reads the code from the first column, and
            // "ICMS" becomes the header shown in the grid.
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select Sigla, Nome, AliquotaPadraoICMS as 'ICMS', Pais from Estados  ", tabela);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            cmTabela.DataSource = null;
            cmTabela.DataSource = tabela;
            // Must match the name of the table that PesquisaDAL.Pesquisar creates in the DataSet,
            // or the grid shows no rows.
            cmTabela.DataMember = "Pesquisa";
            tabela.Dispose();
        }
        private void Pesquisa()
        {
            // The dialog's title, permission screen, query and size all come from EstadoDAL.
            FmPesquisa fmpesquisa = new FmPesquisa(dal.GetNome(), dal.GetTelaPermissao(), dal.GetQuery(), dal.GetLargura(), dal.GetAltura());
            fmpesquisa.ShowDialog();
            // An empty return means the user closed without choosing. A chosen code is put in the
            // box and focused, so leaving it loads the record.
            if (!fmpesquisa.GetRetorno().Equals(""))
            {
                cmCodigo.Text = fmpesquisa.GetRetorno();
                cmCodigo.Focus();
            }
            // Forms shown with ShowDialog are not disposed on close, so the dialog is released
            // here after its return value has been read.
            fmpesquisa.Dispose();
        }
    }
}
