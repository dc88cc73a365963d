/*
 * Keeps a register of texts, each a code and a body, in a Windows form. Load fills the function
 * combo and the list of insertion tags, reads the operator's permissions unless their liberation
 * is "T", and fills the grid through Mostragem when search is allowed. Leaving the code box looks
 * the code up through TextoDAL.Ler, where an empty return means the record was found and loaded.
 * The result decides whether cmEditar reads "Alterar" or "Incluir" and which buttons the
 * permissions enable. Confirmar turns a button press into INCL, ALTE or EXCL, checks existence
 * again, validates, writes through TextoDAL and refreshes the grid. Pesquisa and a grid click both
 * put a chosen code back into cmCodigo and focus it, so the next Leave runs the lookup.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Persistencia.Cadastro;
using Modelo.Cadastro;

namespace Visao.Cadastro
{
    public partial class fmTextos : Form
    {
        /// <summary>
        /// Instance used only for the grid query and the search dialog's name, permission screen
        /// and size; reads and writes go through static TextoDAL methods.
        /// </summary>
        TextoDAL dal = new TextoDAL();
        /// <summary>
        /// Flags are compared with "S"; they are filled once at load and read by every later button
        /// and lookup decision.
        /// </summary>
        Permissao permissao = new Permissao();

        public fmTextos()
        {
            InitializeComponent();
        }

        private void fmTextos_Load(object sender, EventArgs e)
        {
            {
                // The "." value of the first entry matches no branch in
                // cmFuncoes_SelectedIndexChanged, so it serves only as a title; only "Pesquisar"
                // opens the search.
                ComboBox combo = this.cmFuncoes;
                var lista = new[]
                {
                    new { nome = "+ Funções ", codigo = "." },
                    new { nome = "Pesquisar e Listar ", codigo = "Pesquisar" } 
                };
                combo.DataSource = lista;
                combo.DisplayMember = "nome";
                combo.ValueMember = "codigo";
            }
            {
                // Reference list of the #NN tags a user may type into the body; no event is bound
                // to it, so choosing an item changes nothing. The first row, code "0", is a
                // heading.
                ListBox combo = this.cmInsercoes;
                var lista = new[]
                {
                   
                  new { nome = "Inserções a serem feitas no corpo do Texto:", codigo = "0" }, 
                  new { nome = "#01 Documento", codigo = "#01" }, 
                  new { nome = "#02 Data do Documento", codigo = "#02" }, 
                  new { nome = "#03 Nome da Carteira", codigo = "#03" },
                  new { nome = "#04 Nome do Agente: Cliente, Fornecedor, Filial, C Custo, Produto", codigo = "#04" },
                  new { nome = "#05 Histórico Total Origina Saque e Depósito", codigo = "#05" },
                  new { nome = "#06 Observação da NF ou do C a Pagar", codigo = "#06" },
                  new { nome = "#07 NF Original do Financeiro", codigo = "#07" },
                  new { nome = "#08 Base de Cálculo do IPI", codigo = "#08" },
                  new { nome = "#09 Valor do IPI", codigo = "#09" },
                  new { nome = "#10 Valor do COFINS", codigo = "#10" },
                  new { nome = "#11 Número da NF de Faturamento Simbólico", codigo = "#11" },
                  new { nome = "#12 Data da NF de Faturamento Simbólico", codigo = "#12" },
                  new { nome = "#13 Valor da NF de Faturamento Simbólico", codigo = "#13" },
                  new { nome = "#14 Campo Digitável 1", codigo = "#14" },
                  new { nome = "#15 Campo Digitável 2", codigo = "#15" },
                  new { nome = "#16 Campo Digitável 3", codigo = "#16" },
                  new { nome = "#17 Campo Digitável 4", codigo = "#17" },
                  new { nome = "#18 Nome do Produto", codigo = "#18" },
                  new { nome = "#19 Nome do Vendedor", codigo = "#19" },
                  new { nome = "#20 Nome do Cliente", codigo = "#20" },
                  new { nome = "#21 Nome do Fornecedor", codigo = "#21" },
                  new { nome = "#22 Nome da Natureza", codigo = "#22" },
                  new { nome = "#23 Nome do Centro de Custo", codigo = "#23" },
                  new { nome = "#24 Valor e Base do ST de Entrada", codigo = "#24" },
                  new { nome = "#25 Valor do Imposto Presumido", codigo = "#25" },
                  new { nome = "#26 Base de Cálculo do ICMS", codigo = "#26" },
                  new { nome = "#27 Valor do ICMS", codigo = "#27" },
                  new { nome = "#28 Alíquota do ICMS", codigo = "#28" }
              };
                combo.DataSource = lista;
                combo.DisplayMember = "nome";
                combo.ValueMember = "codigo";
            }
            {
                // Operators with liberation "T" skip the lookup, so permissao keeps whatever
                // values its constructor gives; the others get the flags of their group for the
                // screen key "fmtextos".
                if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
                {
                    PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmtextos", permissao);
                }
            }
            // Without the Pesquisar flag the grid stays empty at load.
            if (permissao.Pesquisar.Equals("S")) Mostragem();
        }

        private void fmTextos_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is on, so this runs before the focused control handles the key.
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)
            {
                // Marking the key handled keeps the Enter from reaching the control, and the
                // queued Tab moves focus on, which also fires Leave on the box being left.
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                // Escape closes the form from any control.
                this.Close();
            }
        }

        private void fmTextos_KeyDown(object sender, KeyEventArgs e)
        {
            // F11 and F12 open the search from anywhere on the form; F1 works only inside the code
            // box.
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }

        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            // Clears any earlier "Código Inválido." mark so it shows only when the last Leave
            // found a problem.
            cmErro.SetError(this.cmCodigo, "");
        }

        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            // Ler fills texto with the stored body when it returns an empty string; any other
            // return is taken as not found.
            Texto texto = new Texto();
            texto.Codigo = cmCodigo.Text;
            String retorno = TextoDAL.Ler(texto);
            if (retorno.Equals(""))
            {
                cmEditar.Text = "Alterar";
                // Both buttons are disabled before being enabled flag by flag, so rights from the
                // previously shown record never carry over.
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;
                if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
                {
                    // The body is shown if the operator holds any of the four rights, not only
                    // Exibir.
                    cmCorpo.Text = texto.Corpo.Trim();
                }
            }
            else
            {
                {
                    // A missing code is still checked: a code rejected by ConsistirCodigo is
                    // marked in red, while a valid new one simply switches the button to include.
                    if (!TextoDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
                    {
                        cmErro.SetError(this.cmCodigo, "Código Inválido.");
                    }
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

        private void cmCorpo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(this.cmCorpo, "");
            if (!TextoDAL.ConsistirCorpo(cmCorpo.Text).Equals(""))
            {
                cmErro.SetError(this.cmCorpo, "Corpo do Texto Inválido.");
            }
        }

        private void cmEditar_Click(object sender, EventArgs e)
        {
            // The caption set by cmCodigo_Leave is the mode switch, so changing the captions there
            // would change which operation runs.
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

        private void Confirmar(string operacao)
        {
            try
            {
                // The record is read again at click time, so the operation is checked against the
                // store rather than against the caption.
                String msg;
                Texto texto = new Texto();
                texto.Codigo = cmCodigo.Text;
                msg = TextoDAL.Ler(texto);
                // Example: code "A1" already stored and cmEditar showing "Incluir" gives "Já
                // existe." and stops before any write.
                if (msg.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    cmCodigo.Focus();
                    return;
                }
                if (!msg.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    cmCodigo.Focus();
                    return;
                }
                if (!msg.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    cmCodigo.Focus();
                    return;
                }
                // Deletion skips the body validation; the grid is refreshed and focus returned
                // even when the user answers No.
                if (operacao.Equals("EXCL"))
                {
                    DialogResult confexc = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (confexc == DialogResult.Yes)
                    {
                        msg = TextoDAL.Excluir(texto);
                        if (msg.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(msg, "Falha na exclusão.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                    Mostragem();
                    cmCodigo.Focus();
                    return;
                }
                msg = "";
                // Validation messages are concatenated, so if both the code and the body fail,
                // both texts appear in one box and nothing is written.
                msg = msg + TextoDAL.ConsistirCodigo(cmCodigo.Text);
                msg = msg + TextoDAL.ConsistirCorpo(cmCorpo.Text);

                if (!msg.Equals(""))
                {
                    MessageBox.Show("Consistência: " + msg, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    cmCodigo.Focus();
                    return;
                }

                texto.Codigo = cmCodigo.Text;
                // The body in the box replaces whatever Ler loaded into texto.
                texto.Corpo = cmCorpo.Text;

                if (operacao.Equals("INCL"))
                {
                    msg = TextoDAL.Incluir(texto);
                    if (msg.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(msg, "Falha na inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    msg = TextoDAL.Alterar(texto);
                    if (msg.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(msg, "Falha na alteração.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                // Runs after either write, successful or not, so the grid reflects the stored
                // state.
                Mostragem();
                cmCodigo.Focus();
            }
            catch (Exception erro)
            {
                // Any exception in the flow, including from the data layer, ends in this message
                // and leaves the grid as it was.
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmLista_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows, so a click on an empty grid does
            // nothing.
            if (cmLista.CurrentRow == null) return;
            // Column 0 is taken as the code; focusing the box means the lookup runs when the user
            // leaves it.
            cmCodigo.Text = cmLista.CurrentRow.Cells[0].Value.ToString();
            cmCodigo.Focus();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Convert.ToString turns a null SelectedValue into an empty string, which matches no
            // branch.
            String funcao = Convert.ToString(this.cmFuncoes.SelectedValue);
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
            // Each call builds a new set, so the grid never shows rows from an earlier query.
            DataSet listaTextos = new DataSet();
            listaTextos.Clear();
            PesquisaDAL.Pesquisar(dal.GetQuery(), listaTextos);
            cmLista.DataSource = listaTextos;
            // DataMember selects the table named "Pesquisa" in the filled set; the grid shows
            // nothing if that table is absent.
            cmLista.DataMember = "Pesquisa";
            listaTextos.Dispose();
        }

        private void Pesquisa()
        {
            // All five dialog settings come from dal, so the same dialog serves other registers
            // with their own query and size.
            FmPesquisa pesquisa = new FmPesquisa(dal.GetNome(), dal.GetTelaPermissao(), dal.GetQuery(), dal.GetLargura(), dal.GetAltura());
            pesquisa.ShowDialog();
            // An empty return means the dialog closed without a choice, and the code box is left
            // untouched.
            if (!pesquisa.GetRetorno().Equals(""))
            {
                // Setting the text alone does not load the record; the lookup happens when focus
                // later leaves cmCodigo.
                cmCodigo.Text = pesquisa.GetRetorno();
                cmCodigo.Focus();
            }
            pesquisa.Dispose();
        }
    }
}
