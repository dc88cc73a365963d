/*
 * Edits the list of quality-control exams attached to a product. Load reads the permissions, fills
 * the side grid with every product–exam link when searching is allowed, and builds the exam grid's
 * five columns, the first being a combo of exam codes. Leaving the product code box reads the
 * product, shows its name and loads its exams into the grid. "Gravar" validates every row, gathers
 * them into a Produto and hands it to the DAL. The lido field stops a repeated Leave with an
 * unchanged code from reloading the grid and discarding edits that have not been saved.
 */
using System;
using System.Windows.Forms;
using Framework;
using Modelo.Cadastro;
using Modelo.Producao;
using Persistencia.Cadastro;
using Persistencia.Producao;
using Visao.Cadastro;

namespace Visao.Producao
{
    /// <summary>
    /// The quality-control exams of a product (CQExamesProdutos): leaving the product code lists
    /// its exams in the grid (ProdCQExameProdutoDAL.GetTable); "Gravar" replaces the product's
    /// list with the grid's rows (ProdCQExameProdutoDAL.Editar).
    /// </summary>
    public partial class FmProdCQExamesProdutos : Form
    {
        /// <summary>
        /// Stays as constructed when the operator's liberation is "T".
        /// </summary>
        Permissao permissao = new Permissao();
        /// <summary>
        /// Used only by Pesquisa, which takes the product lookup's title, screen, query and size
        /// from it.
        /// </summary>
        ProdutoDAL produtoDal = new ProdutoDAL();
        // The code last read: Mono passes the focus through the code box when a grid cell ends its
        // edit, and leaving it unchanged must not clear the grids.
        string lido;

        public FmProdCQExamesProdutos()
        {
            InitializeComponent();
        }

        private void FmProdCQExamesProdutos_Load(object sender, EventArgs e)
        {
            // The "." entry is a resting caption that opens nothing.
            cmFuncoes.DataSource = new KeyValue<string, string>[]
            {
                new KeyValue<string, string>("+ Funções ", "."),
                new KeyValue<string, string>("Pesquisar e Listar ", "Pesquisar")
            };
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";

            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                PermissaoDAL.Ler(Comum.OperadorGrupo, Name, permissao);
            }
            if (permissao.Pesquisar.Equals("S")) Mostragem();

            // The exam column offers the registered exam codes (Mono's combo cell keeps the shown
            // text as its value, so the code itself is shown).
            DataGridViewComboBoxColumn colExame = new DataGridViewComboBoxColumn();
            colExame.Name = "Exame";
            // The combo takes its codes from the first table of the DataSet that GetCombo returns.
            colExame.DataSource = ProdCQExameDAL.GetCombo().Tables[0];
            colExame.DisplayMember = "Codigo";
            colExame.ValueMember = "Codigo";
            colExame.Width = 130;
            cmExames.Columns.Add(colExame);
            // cmCodigo_Leave and cmEditar_Click address these columns by position (0 exam through
            // 4 upper limit), so their order must not change.
            cmExames.Columns.Add("Descricao", "Descrição");
            cmExames.Columns[1].Width = 200;
            cmExames.Columns.Add("Especificacao", "Especificação");
            cmExames.Columns.Add("LimiteInferior", "Limite Inferior");
            cmExames.Columns.Add("LimiteSuperior", "Limite Superior");
        }

        private void FmProdCQExamesProdutos_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Inside the exam grid Enter is left to the grid, to commit a cell or move rows.
            // Everywhere else it becomes a Tab.
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0 && !cmExames.Focused && !cmExames.IsCurrentCellInEditMode)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                Close();
            }
        }

        private void FmProdCQExamesProdutos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }

        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            cmErro.SetError(cmCodigo, "");
        }

        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            // lido starts as null and TextBox.Text is never null, so the first Leave always reads.
            if (cmCodigo.Text.Equals(lido)) return;
            lido = cmCodigo.Text;
            Produto produto = new Produto();
            produto.Codigo = cmCodigo.Text;
            // The grid is cleared and saving is disabled before the read, so an invalid product
            // leaves nothing of the previous one to save.
            cmExames.Rows.Clear();
            cmEditar.Enabled = false;
            cmProdutoNome.Text = "";
            if (!ProdutoDAL.Ler(produto).Equals(""))
            {
                cmErro.SetError(cmCodigo, "Produto Inválido.");
                return;
            }
            cmProdutoNome.Text = produto.Nome;
            // Either permission is enough, because one save both adds and changes rows.
            cmEditar.Enabled = permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S");
            foreach (ProdCQExameProduto exame in ProdCQExameProdutoDAL.GetTable(cmCodigo.Text))
            {
                // "0.####" shows at most four decimals with no trailing zeros. For example, 2.5000
                // shows as 2.5 and 10 shows as 10.
                cmExames.Rows.Add(exame.CodExame, exame.Descricao, exame.Especificacao,
                    exame.LimiteInferior.ToString("0.####"), exame.LimiteSuperior.ToString("0.####"));
            }
        }

        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

        private void cmEditar_Click(object sender, EventArgs e)
        {
            try
            {
                Produto produto = new Produto();
                string erro = "";
                foreach (DataGridViewRow linha in cmExames.Rows)
                {
                    // Skips the grid's blank entry row.
                    if (linha.IsNewRow) continue;
                    ProdCQExameProduto exame = new ProdCQExameProduto();
                    // Prefixing "" turns a null cell value into an empty string instead of
                    // throwing.
                    exame.CodExame = "" + linha.Cells[0].Value;
                    exame.CodProduto = cmCodigo.Text;
                    exame.Descricao = "" + linha.Cells[1].Value;
                    exame.Especificacao = "" + linha.Cells[2].Value;
                    string inferior = "" + linha.Cells[3].Value, superior = "" + linha.Cells[4].Value;
                    string erroLimite = ProdCQExameProdutoDAL.ConsistirLimite(inferior) + ProdCQExameProdutoDAL.ConsistirLimite(superior);
                    // decimal.Parse runs only when both limit checks return empty. Otherwise their
                    // text becomes this row's error and parsing is skipped.
                    if (erroLimite.Equals(""))
                    {
                        exame.LimiteInferior = decimal.Parse(inferior);
                        exame.LimiteSuperior = decimal.Parse(superior);
                        erroLimite = ProdCQExameProdutoDAL.Consistir(exame);
                    }
                    // Errors from all rows are gathered, so one message lists them all and nothing
                    // is saved if any row fails.
                    erro += erroLimite;
                    produto.Exames.Add(exame);
                }
                if (!erro.Equals(""))
                {
                    MessageBox.Show("Consistência: " + erro, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Reached only when every row passed validation. DAL exceptions go to the catch
                // below.
                ProdCQExameProdutoDAL.Editar(produto);
                MessageBox.Show("Gravado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Mostragem();
                cmCodigo.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmTabela_Click(object sender, EventArgs e)
        {
            if (cmTabela.CurrentRow == null) return;
            // Reads the "CodProduto" column by name from the DAL's table. If the code is
            // unchanged, the lido guard means focusing the box does not reload the grid.
            cmCodigo.Text = cmTabela.CurrentRow.Cells["CodProduto"].Value.ToString();
            cmCodigo.Focus();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmFuncoes.SelectedValue != null && cmFuncoes.SelectedValue.ToString().Equals("Pesquisar"))
            {
                Pesquisa();
            }
        }

        private void Mostragem()
        {
            // The parameterless overload feeds the side grid. The overload taking a code, used in
            // cmCodigo_Leave, yields one product's exams.
            cmTabela.DataSource = ProdCQExameProdutoDAL.GetTable();
        }

        private void Pesquisa()
        {
            FmPesquisa fmpesquisa = new FmPesquisa(produtoDal.GetNome(), produtoDal.GetTelaPermissao(), produtoDal.GetQuery(),
               produtoDal.GetLargura(), produtoDal.GetAltura());
            fmpesquisa.ShowDialog();
            // An empty return means nothing was chosen.
            if (!fmpesquisa.GetRetorno().Equals(""))
            {
                cmCodigo.Text = fmpesquisa.GetRetorno();
                cmCodigo.Focus();
            }
            // Disposed here because a form closed after ShowDialog is not disposed automatically.
            fmpesquisa.Dispose();
        }
    }
}
