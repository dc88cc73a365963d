/*
 * Drives a single-screen editor for fiscal regions, keyed by the code typed in cmCodigo. Leaving
 * the code box looks the record up and sets the edit button to "Alterar" or "Incluir", and these
 * modes are enabled only by the "S" flags that the load step reads into permissao. The edit and
 * delete buttons both go through Confirmar, which reads the record again, validates, calls the DAL
 * and then refreshes the grid. Codes can also come from the search dialog (F1 or the functions
 * combo) or from a click on a grid row.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace Visao.Cadastro
{
    public partial class fmRegioes : Form
    {
        /// <summary>
        /// Used for validation, search parameters and writes; lookups go through the static
        /// RegiaoDAL.Ler instead.
        /// </summary>
        private Persistencia.Cadastro.RegiaoDAL dal = new Persistencia.Cadastro.RegiaoDAL();
        /// <summary>
        /// Holds one "S"-or-other flag per action; every enable decision on this form compares
        /// against "S".
        /// </summary>
        private Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();

        public fmRegioes()
        {
            InitializeComponent();
        }

        private void fmRegiaoFiscal_Load(object sender, EventArgs e)
        {
            cmCodigo.Text = "MG";
            var itens = new[]
            {
                new { nome = "+ Funções ", codigo = "." },
                new { nome = "Pesquisar e Listar ", codigo = "Pesquisar" }
            };
            cmFuncoes.DataSource = itens;
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";

            // When OperadorLiberacao equals "T" no read happens, and the freshly constructed
            // Permissao is used as it stands.
            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
            {
                Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmRegioes", permissao);
            }

            // The grid is filled at load only with search permission; otherwise it stays empty
            // until a Confirmar call refreshes it.
            if (permissao.Pesquisar.Equals("S"))
                Mostragem();
        }

        private void fmRegiaoFiscal_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is set on the form, so this runs before the focused control sees the key.
            // Enter becomes Tab, and Handled stops the control from also processing Enter.
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0) { Close(); }
        }

        /// <summary>
        /// The lookup treats an empty return from Ler as "record found". That puts the form in
        /// alter mode and shows the stored name if any permission is granted. Any other return puts
        /// it in include mode.
        /// </summary>
        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCodigo, "");
            var modelo = new Modelo.Cadastro.Regiao();
            modelo.Codigo = cmCodigo.Text;
            string retorno = Persistencia.Cadastro.RegiaoDAL.Ler(modelo);
            if (retorno.Equals(""))
            {
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;

                if (permissao.Alterar.Equals("S"))
                    cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S"))
                    cmExcluir.Enabled = true;
                if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
                {
                    cmNome.Text = modelo.Nome;
                }
            }
            else
            {
                // The error icon is only a hint. Include mode is still set, and the full check
                // runs again in Confirmar.
                if (!dal.ConsistirCodigo(cmCodigo.Text).Equals(""))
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
            if (!dal.ConsistirNome(cmNome.Text).Equals(""))
            {
                cmErro.SetError(cmNome, "Nome Inválido.");
            }
        }

        private void cmEditar_Click(object sender, EventArgs e)
        {
            // The mode comes from the caption written by cmCodigo_Leave. Before any Leave the
            // caption is the designer's "Editar", so a click then takes the ALTE path.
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
            Close();
        }

        /// <summary>
        /// Existence is checked again at click time, so a record added or removed since the code
        /// box lost focus is caught here. For example, INCL with a code that Ler finds shows "Já
        /// existe." and writes nothing.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                string mensagem;
                var modelo = new Modelo.Cadastro.Regiao();
                modelo.Codigo = cmCodigo.Text;
                mensagem = Persistencia.Cadastro.RegiaoDAL.Ler(modelo);
                if (mensagem.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!mensagem.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!mensagem.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                // Deletion skips the field checks because only the code, which was just found, is
                // needed.
                if (operacao.Equals("EXCL"))
                {
                    DialogResult resposta = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (resposta == DialogResult.Yes)
                    {
                        mensagem = dal.Excluir(modelo);
                        if (mensagem.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(mensagem, "Falha na exclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    Mostragem();
                    cmCodigo.Focus();
                    return;
                }

                // For INCL, mensagem still holds Ler's non-empty "not found" text here. Without
                // this reset, every inclusion would fail the consistency check.
                mensagem = "";
                // Both validators append their messages, so a bad code and a bad name are reported
                // together in one box.
                mensagem += dal.ConsistirCodigo(cmCodigo.Text);
                mensagem += dal.ConsistirNome(cmNome.Text);

                if (!mensagem.Equals(""))
                {
                    MessageBox.Show("Consistência. " + mensagem, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                modelo.Codigo = cmCodigo.Text;
                // Whatever name Ler loaded into modelo is replaced by the text the user typed.
                modelo.Nome = cmNome.Text;

                if (operacao.Equals("INCL"))
                {
                    mensagem = dal.Incluir(modelo);
                    if (mensagem.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(mensagem, "Falha na inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    mensagem = dal.Alterar(modelo);
                    if (mensagem.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(mensagem, "Falha na alteração.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // Runs after success or failure, and regardless of the search permission.
                Mostragem();
                cmCodigo.Focus();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The "." placeholder matches nothing, so selecting it does nothing; only "Pesquisar"
            // opens the search.
            var nome_procedimento = cmFuncoes.SelectedValue.ToString();
            if (nome_procedimento.Equals("Pesquisar"))
            {
                Pesquisa();
            }
        }

        private void cmTabela_Click(object sender, EventArgs e)
        {
            if (cmTabela.CurrentRow == null)
                return;
            // Cell 0 is Codigo, given the column order of Mostragem's select. The lookup in
            // cmCodigo_Leave runs only once focus later moves off the box.
            cmCodigo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
            cmCodigo.Focus();
        }

        private void Pesquisa()
        {
            // All dialog settings (title, permission screen, query, size) come from the DAL, so
            // this form holds no search SQL of its own.
            var fm = new FmPesquisa(dal.GetNome(), dal.GetTelaPermissao(), dal.GetQuery(), dal.GetLargura(), dal.GetAltura());
            fm.ShowDialog();
            // An empty return means nothing was chosen, and the code box is left as it was.
            if (!fm.GetRetorno().Equals(""))
            {
                cmCodigo.Text = fm.GetRetorno();
                cmCodigo.Focus();
            }
            // ShowDialog does not dispose the form, so it is disposed here after the result has
            // been read.
            fm.Dispose();
        }

        private void Mostragem()
        {
            var tabela = new DataSet();
            tabela.Clear();
            // Only rows with Tipo FS or VF are listed, so other region types never show up in the
            // grid.
            Persistencia.Cadastro.PesquisaDAL.Pesquisar("select Codigo, Nome from Regioes where Tipo = 'FS' or Tipo = 'VF'", tabela);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            cmTabela.DataSource = null;
            cmTabela.DataSource = tabela;
            // The table filled by Pesquisar is expected to be named "Pesquisa"; with any other
            // name the grid would show no rows.
            cmTabela.DataMember = "Pesquisa";
            tabela.Dispose();
        }
    }
}
