/*
 * Lets the user browse, add, change and delete product subgroup records, each keyed by a group
 * code plus a subgroup code. When the form loads, it reads the operator's permission flags and, if
 * allowed, fills the grid. Leaving the code field looks the record up, sets the edit button to
 * "Alterar" or "Incluir" and enables buttons according to those flags. Confirmar then re-reads the
 * record, checks it against the requested operation, validates the fields through
 * ProdutoSubgrupoDAL and writes the change. It refreshes the grid after each delete attempt and
 * after each write that passes those checks.
 */
using Framework;
using System;
using System.Data;
using System.Windows.Forms;
using Persistencia.Cadastro;


namespace Visao.Cadastro
{
    public partial class fmProdutosSubgrupos : Form
    {
        /// <summary>
        /// Instance used only for the search window's width and height; every other call on
        /// ProdutoSubgrupoDAL is static.
        /// </summary>
        ProdutoSubgrupoDAL dal = new ProdutoSubgrupoDAL();
        /// <summary>
        /// Permission flags compared against "S" throughout the form to enable buttons, show names
        /// and allow the grid listing.
        /// </summary>
        Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();

        public fmProdutosSubgrupos()
        {
            InitializeComponent();
        }

        private void fmProdutosSubgrupos_Load(object sender, EventArgs e)
        {
            // The first entry, valued ".", is a prompt; cmFuncoes_SelectedIndexChanged reacts only
            // to the "Pesquisar" and "Famílias" values.
            KeyValue<string, string>[] itens = new KeyValue<string, string>[]
            {
                          new KeyValue<string, string>("+ Funções ", "."),
                          new KeyValue<string, string>("Pesquisar e Listar ", "Pesquisar"),
                          new KeyValue<string, string>("Famílias ", "Famílias"),
            };
            cmFuncoes.DataSource = itens;
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";
            // Permissions are read for the operator's group under the screen key
            // "fmprodutosSubgrupos" only when the release flag is not "T"; otherwise permissao is
            // left as constructed.
            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
            {
                Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmprodutosSubgrupos", permissao);
            }

            // The grid is filled only if the operator may search.
            if (permissao.Pesquisar.Equals("S"))
                Mostragem();
        }

        /// <summary>
        /// KeyPreview is set on the form, so these keys are seen here before the focused control
        /// handles them.
        /// </summary>
        private void fmProdutosSubgrupos_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)   //Enter = Tab
            {
                // Marking the Enter key handled stops it from reaching the control, so only the
                // sent Tab moves focus to the next field.
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                Close();
            }
        }

        private void fmProdutosSubgrupos_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            //F11 ou F12 = Pesquisa
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                // F11 and F12 open the search from any field, while F1 works only in the code box.
                Pesquisa();
            }
        }
        private void cmGrupo_Enter(object sender, EventArgs e)
        {
            cmErro.SetError(cmGrupo, "");
        }
        private void cmGrupo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmGrupo, "");
            // An empty string from ConsistirGrupo means valid; any other text only sets the error
            // icon here and does not block leaving the field.
            if (!ProdutoSubgrupoDAL.ConsistirGrupo(cmGrupo.Text).Equals(""))
            {
                cmErro.SetError(cmGrupo, "Grupo Inválido.");
            }
        }
        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            cmErro.SetError(cmCodigo, "");
        }

        private void cmCodigo_Leave(object sender, EventArgs e)
        {

            // The record is looked up by group plus code, so a code that exists under one group
            // can count as new under another.
            Modelo.Cadastro.ProdutoSubgrupo MODELO = new Modelo.Cadastro.ProdutoSubgrupo();
            MODELO.Grupo = cmGrupo.Text;
            MODELO.Codigo = cmCodigo.Text;
            // An empty string from Ler is treated as "found"; Ler fills MODELO, which then
            // supplies the name.
            String erro = ProdutoSubgrupoDAL.Ler(MODELO);
            if (erro.Equals(""))
            {
                // cmEditar_Click reads this button text to choose between ALTE and INCL, so the
                // two labels set here must match the text it compares.
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S"))
                    cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S"))
                    cmExcluir.Enabled = true;

                // The name is shown if any one of the four flags is "S"; with none, the field
                // keeps its current text.
                if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
                {
                    cmNome.Text = MODELO.Nome;
                }
            }
            else
            {
                if (!ProdutoSubgrupoDAL.ConsistirGrupo(cmGrupo.Text).Equals(""))
                {
                    // Both checks write to cmCodigo's error slot, so an invalid code replaces the
                    // group message when both checks fail.
                    cmErro.SetError(cmCodigo, "Grupo Inválido.");
                }
                if (!ProdutoSubgrupoDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(cmCodigo, "Código Inválido.");
                }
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
            if (!ProdutoSubgrupoDAL.ConsistirNome(cmNome.Text).Equals(""))
            {
                cmErro.SetError(cmNome, "Nome Inválido.");
            }
        }
        private void cmEditar_Click(object sender, EventArgs e)
        {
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

        /// <summary>
        /// operacao is "INCL", "ALTE" or "EXCL"; any exception from these steps is shown in a
        /// message box instead of escaping the click handler.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                String erro;
                Modelo.Cadastro.ProdutoSubgrupo MODELO = new Modelo.Cadastro.ProdutoSubgrupo();
                MODELO.Grupo = cmGrupo.Text;
                MODELO.Codigo = cmCodigo.Text;
                // The record is read again because the fields may have changed since
                // cmCodigo_Leave set the button text.
                erro = ProdutoSubgrupoDAL.Ler(MODELO);
                // Example: choosing INCL for a group and code that Ler finds shows "Já existe."
                // and stops without writing anything.
                if (erro.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmGrupo.Focus();
                    return;
                }
                if (!erro.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmGrupo.Focus();
                    return;
                }
                if (!erro.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmGrupo.Focus();
                    return;
                }
                // Deletion needs only the existing key, so it skips the field checks below and
                // refreshes the grid whether or not the user confirmed.
                if (operacao.Equals("EXCL"))
                {
                    DialogResult dr = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                    {
                        erro = ProdutoSubgrupoDAL.Excluir(MODELO);
                        if (erro.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(erro, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    Mostragem();
                    cmGrupo.Focus();
                    return;
                }
                erro = "";
                // The three validation messages are joined into one string, so any failing field
                // blocks the write and every failure appears in the same dialog.
                erro = erro + ProdutoSubgrupoDAL.ConsistirGrupo(cmGrupo.Text);
                erro = erro + ProdutoSubgrupoDAL.ConsistirCodigo(cmCodigo.Text);
                erro = erro + ProdutoSubgrupoDAL.ConsistirNome(cmNome.Text);
                if (!erro.Equals(""))
                {
                    MessageBox.Show("Consistência: " + erro, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmGrupo.Focus();
                    return;
                }
                MODELO.Grupo = cmGrupo.Text;
                MODELO.Codigo = cmCodigo.Text;
                MODELO.Nome = cmNome.Text;
                if (operacao.Equals("INCL"))
                {
                    erro = ProdutoSubgrupoDAL.Incluir(MODELO);
                    if (erro.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(erro, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (operacao.Equals("ALTE"))
                {

                    erro = ProdutoSubgrupoDAL.Alterar(MODELO);
                    if (erro.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(erro, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // The grid is refreshed even when Incluir or Alterar returned an error message.
                Mostragem();
                cmGrupo.Focus();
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
            if (cmTabela.CurrentRow == null)
                return;
            // Cells 0 and 1 follow the column order of the select in Mostragem (Grupo, Subgrupo).
            cmGrupo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
            cmCodigo.Text = cmTabela.CurrentRow.Cells[1].Value.ToString();
            // Focusing the code box means leaving it later runs cmCodigo_Leave, which loads the
            // picked record and sets the buttons.
            cmCodigo.Focus();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged fires only when the index changes, so picking the entry that is
            // already selected does nothing.
            String elemento = cmFuncoes.SelectedValue.ToString();
            if (elemento.Equals("Pesquisar"))
            {
                Pesquisa();
            }
            if (elemento.Equals("Famílias"))
            {
                fmProdutosFamilias fmProdutosFamilias = new fmProdutosFamilias();
                fmProdutosFamilias.ShowDialog();
                fmProdutosFamilias.Dispose();
            }
        }
        private void Mostragem()
        {
            var ds = new DataSet
            {
            };
            ds.Clear();
            PesquisaDAL.Pesquisar("select Grupo, Subgrupo, Nome from Subgrupos ", ds);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            cmTabela.DataSource = null;
            cmTabela.DataSource = ds;
            // The grid binds to the table named "Pesquisa", which PesquisaDAL.Pesquisar is
            // expected to have added to ds.
            cmTabela.DataMember = "Pesquisa";
            ds.Dispose();
            return;
        }
        private void Pesquisa()
        {
            FmPesquisa fmPesquisa = new FmPesquisa(ProdutoSubgrupoDAL.GetNome(), ProdutoSubgrupoDAL.GetTelaPermissao(), ProdutoSubgrupoDAL.GetQuery(), dal.GetLargura(), dal.GetAltura());
            fmPesquisa.ShowDialog();
            // An empty return leaves the code field untouched; otherwise focusing the field lets
            // its Leave handler look the code up.
            if (!fmPesquisa.GetRetorno().Equals(""))
            {
                cmCodigo.Text = fmPesquisa.GetRetorno();
                cmCodigo.Focus();
            }
            fmPesquisa.Dispose();
        }

    }
}
