/*
 * Drives the production plan screen. Leaving the plan box reads the plan and its items into the
 * grid and enables Gravar and Excluir according to the group's permissions. Gravar rebuilds the
 * plan from the boxes and the grid rows, gathers every field error before the DAL's own check, and
 * stores it. The field lido links these steps: saving, deleting or a search reset it so that the
 * next exit from the plan box reads the plan again.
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
    /// The production plan (PcpPlanos) and its items (ProdProgramacaoDAL). Leaving the plan number
    /// reads the plan; number 0 starts a new one, whose number "Gravar" (Editar) shows after it is
    /// stored. "A Sair" is the quantity the product's open orders still have to ship.
    /// </summary>
    public partial class FmProdProgramacao : Form
    {
        /// <summary>
        /// Flags filled by PermissaoDAL.Ler in Load. Operators whose release is "T" skip that read,
        /// so this object stays as constructed.
        /// </summary>
        Permissao permissao = new Permissao();
        // The code last read: Mono passes the focus through the code box when a grid cell ends its
        // edit, and leaving it unchanged must not clear the grids.
        string lido;

        public FmProdProgramacao()
        {
            InitializeComponent();
        }

        private void FmProdProgramacao_Load(object sender, EventArgs e)
        {
            // The first entry carries ".", so selecting it when the list is bound does not open
            // the search. Only "Pesquisar" does.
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
            foreach (string nome in new[] { "Produto", "Quantidade", "Ordem", "Data", "A Sair" })
            {
                // Columns.Add returns the new column's index, which is used to set its width.
                // Columns 0 to 4 are Produto, Quantidade, Ordem, Data and A Sair, the order used
                // by Rows.Add in cmCodigo_Leave and by the Cells indexes in cmEditar_Click.
                cmItens.Columns[cmItens.Columns.Add(nome, nome)].Width = 110;
            }
            // A Sair comes from the plan read, and Gravar never reads it back from the grid.
            cmItens.Columns[4].ReadOnly = true;
        }

        private void FmProdProgramacao_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview lets the form see keys before the focused control. Enter is turned into
            // Tab only outside the grid, so the grid keeps Enter for its cell editing.
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0 && !cmItens.ContainsFocus)
            {
                e.Handled = true;
                // Moving focus off the plan box this way raises cmCodigo_Leave, which reads the
                // plan.
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                Close();
            }
        }

        private void FmProdProgramacao_KeyDown(object sender, KeyEventArgs e)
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

        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            // The code read is recorded before validation, so an invalid code typed again is not
            // re-checked until the text changes.
            if (cmCodigo.Text.Equals(lido)) return;
            lido = cmCodigo.Text;
            cmEditar.Enabled = false;
            cmExcluir.Enabled = false;
            // The DAL check returns "" when the code is acceptable, and the decimal.Parse below
            // depends on that.
            if (!ProdProgramacaoDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
            {
                cmErro.SetError(cmCodigo, "Código Inválido.");
                return;
            }
            ProdProgramacao programacao = new ProdProgramacao();
            programacao.Seq = decimal.Parse(cmCodigo.Text);
            cmItens.Rows.Clear();
            // Ler returning "" means the plan exists. Only then are the fields and grid rows
            // filled. Otherwise the screen prepares a new plan, which needs the Incluir
            // permission.
            if (ProdProgramacaoDAL.Ler(programacao).Equals(""))
            {
                cmEditar.Enabled = permissao.Alterar.Equals("S");
                cmExcluir.Enabled = permissao.Excluir.Equals("S");
                cmDescricao.Text = programacao.Descricao;
                cmData.Text = programacao.Data.ToShortDateString();
                foreach (ProdProgramacaoItem item in programacao.Itens)
                {
                    cmItens.Rows.Add(item.Produto.Codigo, item.Quantidade.ToString(), item.Ordem, item.Data.ToShortDateString(), item.ASair.ToString());
                }
            }
            else
            {
                cmEditar.Enabled = permissao.Incluir.Equals("S");
                cmData.Text = DateTime.Today.ToShortDateString();
            }
        }

        private void cmEditar_Click(object sender, EventArgs e)
        {
            try
            {
                ProdProgramacao programacao = new ProdProgramacao();
                // Errors are concatenated rather than stopping at the first one. Seq and Data are
                // parsed only when both checks pass, so invalid text never reaches Parse.
                string erro = ProdProgramacaoDAL.ConsistirCodigo(cmCodigo.Text) + ProdProgramacaoDAL.ConsistirDataPrevista(cmData.Text);
                if (erro.Equals(""))
                {
                    programacao.Seq = decimal.Parse(cmCodigo.Text);
                    programacao.Data = DateTime.Parse(cmData.Text);
                }
                programacao.Descricao = cmDescricao.Text;
                foreach (DataGridViewRow linha in cmItens.Rows)
                {
                    // The grid's blank input row is not an item.
                    if (linha.IsNewRow) continue;
                    ProdProgramacaoItem item = new ProdProgramacaoItem();
                    item.Produto.Codigo = ("" + linha.Cells[0].Value).Trim();
                    ProdutoDAL.Ler(item.Produto);
                    // The typed code is set again after the product read, so the stored item keeps
                    // what was typed whatever Ler leaves in that field.
                    item.Produto.Codigo = ("" + linha.Cells[0].Value).Trim();
                    item.Ordem = ("" + linha.Cells[2].Value).Trim();
                    string quantidade = ("" + linha.Cells[1].Value).Trim(), data = ("" + linha.Cells[3].Value).Trim();
                    // Quantity and date are parsed only when both are valid. An invalid row is
                    // still added, but its error joins erro, which blocks saving.
                    string erroItem = ProdProgramacaoDAL.ConsistirQuantidade(quantidade) + ProdProgramacaoDAL.ConsistirDataPrevista(data);
                    if (erroItem.Equals(""))
                    {
                        item.Quantidade = decimal.Parse(quantidade);
                        item.Data = DateTime.Parse(data);
                    }
                    erro += erroItem;
                    programacao.Itens.Add(item);
                }
                // The whole-plan check runs only when every field passed, so its message is never
                // mixed with field errors.
                if (erro.Equals("")) erro = ProdProgramacaoDAL.Consistir(programacao);
                if (!erro.Equals(""))
                {
                    MessageBox.Show("Consistência " + erro, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                ProdProgramacaoDAL.Editar(programacao);
                // Shows the number under which the plan was stored, for example the new number
                // after a plan was entered as 0.
                cmCodigo.Text = programacao.Seq.ToString();
                // Clearing lido makes the next exit from the plan box read the stored plan back.
                lido = null;
                MessageBox.Show("Gravado plano " + cmCodigo.Text, "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmCodigo.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmExcluir_Click(object sender, EventArgs e)
        {
            try
            {
                ProdProgramacao programacao = new ProdProgramacao();
                // A non-numeric code makes Parse throw, and the catch below reports it.
                programacao.Seq = decimal.Parse(cmCodigo.Text);
                if (MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ProdProgramacaoDAL.Excluir(programacao);
                    // The next exit from the plan box reads this code again, even though the text
                    // is unchanged.
                    lido = null;
                    MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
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

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue can be null while the list is being bound, so it is checked before
            // ToString.
            if (cmFuncoes.SelectedValue != null && cmFuncoes.SelectedValue.ToString().Equals("Pesquisar"))
            {
                Pesquisa();
            }
        }

        private void Pesquisa()
        {
            // ProdProgramacaoDAL has no search members: the lookup gets its title, screen and query here.
            FmPesquisa fPesquisa = new FmPesquisa("Planos de Produção", Name, "select Seq, Descricao, Datta from PcpPlanos order by Seq", 500, 400);
            // GetRetorno yields "" when nothing was chosen, and the plan box is then left alone.
            fPesquisa.ShowDialog();
            if (!fPesquisa.GetRetorno().Equals(""))
            {
                cmCodigo.Text = fPesquisa.GetRetorno();
                // Focusing the plan box means leaving it afterwards reads the chosen plan.
                cmCodigo.Focus();
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is released here.
            fPesquisa.Dispose();
        }
    }
}
