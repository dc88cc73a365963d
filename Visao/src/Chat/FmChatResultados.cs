/*
 * Windows Forms screen for keeping chat result records, each with a code, a name and a category.
 * Leaving the code field looks the code up and sets the Editar button to an insert or update mode,
 * gated by the operator's permissions. Confirmar checks existence again, validates the fields and
 * calls the DAL to insert, update or delete. Mostragem reloads the grid from the ChatResultados
 * table, and Pesquisa opens a search dialog whose chosen code is put back into the code field.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Modelo.Chat;
using Persistencia.Chat;
using Persistencia.Cadastro;
using Modelo.Cadastro;
using Visao.Cadastro;

namespace Visao.Chat
{
    public partial class FmChatResultados : Form
    {
        /// <summary>
        /// Only used for the search dialog's width and height; every other DAL call on this screen
        /// is static.
        /// </summary>
        ChatResultadoDAL dal = new ChatResultadoDAL();
        /// <summary>
        /// Filled in Load unless the operator's release flag is "T", in which case it keeps
        /// whatever its constructor set; its "S" flags decide grid loading and which buttons are
        /// enabled.
        /// </summary>
        Permissao permissao = new Permissao();
        /// <summary>
        /// Marker appended to validation error messages; Confirmar sets it to "#107" and then
        /// "#146" before validating, so the consistency message always ends with "#146".
        /// </summary>
        string Linha = "#000";

        public FmChatResultados()
        {
            InitializeComponent();
        }
        private void fmChatResultados_Load(object sender, EventArgs e)
        {
            // cmFuncoes_SelectedIndexChanged compares these exact texts, so renaming an item here
            // breaks its option; the "+ Funções" placeholder matches no branch and does nothing.
            this.CmFuncoes.Items.Insert(0, "+ Funções");
            this.CmFuncoes.Items.Insert(1, "Pesquisar");
            this.CmFuncoes.Items.Insert(2, "Listar");
            this.CmFuncoes.SelectedItem = "+ Funções";
           
            // chamada da permissao por grupo de operadores
            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                // Loads this operator group's rights for the screen identified by the DAL into
                // permissao.
                PermissaoDAL.Ler(Comum.OperadorGrupo, ChatResultadoDAL.GetTelaPermissao(), permissao);
            
            }
            // The grid is filled on open only when the operator may search.
            if (permissao.Pesquisar.Equals("S")) this.Mostragem();

            // ValueMember "codigo" makes SelectedValue the one-letter code, which is what
            // Confirmar stores and what cmCodigo_Leave selects from a loaded record.
            var colecao = new[]{
                new { nome = "Técnica ", codigo = "T" },
                new { nome = "Comercial ", codigo = "C" },
                new { nome = "Administrativa ", codigo = "A" }
            };
            this.CmCategorias.DataSource = colecao;
            this.CmCategorias.DisplayMember = "nome";
            this.CmCategorias.ValueMember = "codigo";

        }

        private void fmChatResultados_KeyPress(object sender, KeyPressEventArgs e)
        {
            // With KeyPreview on, Enter anywhere on the form moves focus like Tab and is marked
            // handled so the key goes no further; Esc closes the form.
            if (e.KeyChar.CompareTo('\r') == 0)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo('\u001B') == 0)
            {
                this.Close();
            }
        }

        private void fmChatResultados_KeyDown(object sender, KeyEventArgs e)
        {
            // F11 or F12 opens the search from any control; F1 does so only from the code field.
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                this.Pesquisa();
            }
        }

        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            // Clears any "Código Inválido." mark when the user returns to the code field.
            cmErro.SetError(CmCodigo, "");
        }

        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            ChatResultado resultado = new ChatResultado();
            resultado.Codigo = CmCodigo.Text;
            string confBanco;

            // An empty return means the record was found and resultado filled; any other text means
            // it was not found.
            confBanco = ChatResultadoDAL.Ler(resultado);
            // Found: the screen switches to update mode and shows the stored name and category.
            if (confBanco.Equals(""))
            {
                // operação de alteração
                CmEditar.Text = "Alterar";
                CmEditar.Enabled = false;
                CmExcluir.Enabled = false;
                // Buttons are disabled first and then re-enabled per flag; for example Alterar "S"
                // and Excluir "N" leaves Editar enabled as "Alterar" and Excluir disabled.
                if (permissao.Alterar.Equals("S")) CmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) CmExcluir.Enabled = true;

                //// inicio edição caso exista usuário
                if ((permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S")
                                     || permissao.Excluir.Equals("S")) || permissao.Exibir.Equals("S"))
                {
                    // Without any of these four flags the fields are not refreshed, so values from
                    // the previous record stay on screen.
                    CmNome.Text = resultado.Nome;
                    // Trimmed because SelectedValue only matches an exact code such as "T", and a
                    // stored value may carry padding.
                    if (resultado.Categoria != null) CmCategorias.SelectedValue = resultado.Categoria.Trim();
                }
            }
            else
            {
                // A non-empty message means the code fails validation; the error icon is shown but
                // Incluir can still be enabled, since Confirmar validates again.
                if (!ChatResultadoDAL.ConsistirCodigo(CmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(CmCodigo, "Código Inválido.");
                }
                // operação de inclusão
                CmEditar.Text = "Incluir";
                CmEditar.Enabled = false;
                CmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S")) CmEditar.Enabled = true;
            }

        }

        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                this.Pesquisa();
            }

        }

        private void cmNome_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmNome, "");
            if (!ChatResultadoDAL.ConsistirNome(CmNome.Text).Equals(""))
            {
                cmErro.SetError(CmNome, "Nome Inválido.");
            }
        }

        private void cmEditar_Click(object sender, EventArgs e)
        {
            // The mode comes from the button text set in cmCodigo_Leave, so both places must use
            // the same word.
            if (CmEditar.Text.Equals("Incluir"))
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

        // ******* Atualização dos dados do banco

        private void Confirmar(string operacao)
        {
            try
            {
                Linha = "#107";
                string erro;

                ChatResultado resultado = new ChatResultado();
                resultado.Codigo = CmCodigo.Text;
                // Existence is checked again for the current text rather than relying on the mode
                // from the last Leave, so an insert on an existing code or an update or delete on
                // a missing one stops here.
                erro = ChatResultadoDAL.Ler(resultado);

                if (erro.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmCodigo.Focus();
                    return;
                }
                if (!erro.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmCodigo.Focus();
                    return;
                }
                if (!erro.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmCodigo.Focus();
                    return;
                }

                if (operacao.Equals("EXCL"))
                {
                    DialogResult resp;
                    resp = MessageBox.Show("Foi solicitada uma exclusão. Confirma?",
                                                        "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Answering No deletes nothing, but the grid is still reloaded below.
                    if (resp == DialogResult.Yes)
                    {
                        erro = ChatResultadoDAL.Excluir(resultado);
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
                    CmCodigo.Focus();
                    return;
                }
                Linha = "#146";
                erro = "";
                // Each check returns an empty string when valid, so the concatenation is empty
                // only if all three pass; with a bad code and a bad name both messages appear
                // together.
                erro += ChatResultadoDAL.ConsistirCodigo(CmCodigo.Text);
                erro += ChatResultadoDAL.ConsistirNome(CmNome.Text);
                erro += ChatResultadoDAL.ConsistirCategoria(CmCategorias.SelectedValue.ToString().Trim());
                if (!erro.Equals(""))
                {
                    MessageBox.Show("Consistência " + erro + " " + Linha, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Reuses the object filled by Ler, overwriting the three edited fields before
                    // the insert or update.
                    resultado.Codigo = CmCodigo.Text;
                    resultado.Nome = CmNome.Text;
                    resultado.Categoria = CmCategorias.SelectedValue.ToString().Trim();
                    if (operacao.Equals("INCL"))
                    {
                        erro = ChatResultadoDAL.Incluir(resultado);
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
                        erro = ChatResultadoDAL.Alterar(resultado);
                        if (erro.Equals(""))
                        {
                            MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(erro, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // Reloads the grid and returns focus to the code field, so leaving it again
                    // runs the lookup and resets the button mode.
                    Mostragem();
                    CmCodigo.Focus();
                }
            }
            catch (Exception e)
            {
                // Any exception from the DAL calls or the controls is only shown to the user; the
                // form stays open.
                MessageBox.Show(e.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //********* fim

        private void cmSair_Click(object sender, EventArgs e)
        {
            this.Close();

        }

        private void cmTabela_Click(object sender, EventArgs e)
        {
            // Ignores clicks with no current row or an empty first cell; the first column is
            // Codigo because of the column order in Mostragem's query.
            if (CmTabela.CurrentRow == null || CmTabela.CurrentRow.Cells[0].Value == null) return;
            CmCodigo.Text = CmTabela.CurrentRow.Cells[0].Value.ToString();
            // Focusing the code field means leaving it next triggers the lookup for the picked
            // row.
            CmCodigo.Focus();
        }

        //******* Funções do combobox

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            string escolha;
            escolha = CmFuncoes.Text;

            // Both options open the same search dialog.
            if (escolha.Equals("Pesquisar"))
            {
                this.Pesquisa();
            }
            if (escolha.Equals("Listar"))
            {
                this.Pesquisa();
            }
        }

        //******* Edição na tabela
        // Pesquisa Separada por causa da Where de pesquisa
        private void Mostragem()
        {
            DataSet cs = new DataSet();
            cs.Clear();
            // PesquisaDAL fills a table named "Pesquisa", which is why DataMember uses that name.
            PesquisaDAL.Pesquisar("select Codigo, Nome, Categoria from ChatResultados ", cs);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            CmTabela.DataSource = null;
            CmTabela.DataSource = cs;
            CmTabela.DataMember = "Pesquisa";
            cs.Dispose();
        }


        //******* Pesquisa os Códigos 
        private void Pesquisa()
        {
            // The dialog takes its title, permission screen, query and size from the DAL; an empty
            // return means nothing was picked and the code stays unchanged.
            FmPesquisa fPesquisa = new FmPesquisa(ChatResultadoDAL.GetNome(), ChatResultadoDAL.GetTelaPermissao(), ChatResultadoDAL.GetQuery(), dal.GetLargura(), dal.GetAltura());
            fPesquisa.ShowDialog();
            if (!fPesquisa.GetRetorno().Equals(""))
            {
                // Setting the text does not look the record up; that happens when the code field
                // is left.
                CmCodigo.Text = fPesquisa.GetRetorno();
            }
            fPesquisa.Dispose();
        }

    }
}
