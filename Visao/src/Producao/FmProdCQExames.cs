/*
 * Maintains the register of quality-control exams. On load the form reads the operator's
 * permissions and, when searching is allowed, fills the side grid with every exam. Leaving the
 * code box reads that exam, fills the fields, and sets the edit button's caption and enabled state
 * from the permissions. Confirmar reads the exam again before it includes, changes or deletes the
 * record, so it does not depend on what the Leave handler saw. F1, F11, F12, the functions combo
 * and a grid click all put a code into the code box and give it focus, so the next Leave reads
 * that exam.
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
    /// Quality-control exams (CQExames) through ProdCQExameDAL. Leaving the code box reads the
    /// exam; the edit button's caption ("Incluir" or "Alterar") then decides the operation.
    /// </summary>
    public partial class FmProdCQExames : Form
    {
        /// <summary>
        /// Stays as constructed when the operator's liberation is "T". Every enabling check
        /// compares one of its fields with "S".
        /// </summary>
        Permissao permissao = new Permissao();

        public FmProdCQExames()
        {
            InitializeComponent();
        }

        private void FmProdCQExames_Load(object sender, EventArgs e)
        {
            // The first entry's value "." matches nothing in cmFuncoes_SelectedIndexChanged, so it
            // works as a resting caption. Only "Pesquisar" opens the lookup.
            CmFuncoes.DataSource = new KeyValue<string, string>[]
            {
                new KeyValue<string, string>("+ Funções ", "."),
                new KeyValue<string, string>("Pesquisar e Listar ", "Pesquisar")
            };
            CmFuncoes.DisplayMember = "nome";
            CmFuncoes.ValueMember = "codigo";

            // Operators whose liberation is "T" skip the permission read entirely.
            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                PermissaoDAL.Ler(Comum.OperadorGrupo, Name, permissao);
            }
            // Without search permission the side grid stays empty.
            if (permissao.Pesquisar.Equals("S")) Mostragem();
        }

        private void FmProdCQExames_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter moves on like Tab; Esc closes the form.
            if (e.KeyChar.CompareTo('\r') == 0)
            {
                // Marking the key handled keeps the focused control from also receiving the Enter.
                // The Tab then moves focus, which fires Leave handlers such as cmCodigo_Leave.
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo('\u001B') == 0)
            {
                Close();
            }
        }

        private void FmProdCQExames_KeyDown(object sender, KeyEventArgs e)
        {
            // F11 and F12 open the lookup from anywhere on the form, while F1 works only inside
            // the code box.
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }

        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            // Clears a stale "Código Inválido." mark while the user retypes the code.
            cmErro.SetError(CmCodigo, "");
        }

        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            // A fresh object on each Leave keeps values from an earlier read out of this one.
            ProdCQExame exame = new ProdCQExame();
            exame.Codigo = CmCodigo.Text;
            // Ler returns "" when the exam exists and fills it.
            if (ProdCQExameDAL.Ler(exame).Equals(""))
            {
                CmEditar.Text = "Alterar";
                CmEditar.Enabled = permissao.Alterar.Equals("S");
                CmExcluir.Enabled = permissao.Excluir.Equals("S");
                CmNome.Text = exame.Nome;
                CmDescricao.Text = exame.Descricao;
                CmMetodologia.Text = exame.Metodologia;
                CmEspecificacao.Text = exame.Especificacao;
            }
            else
            {
                // Only a badly formed code gets the mark. A well-formed code that is simply not
                // registered is offered for inclusion without any mark.
                if (!ProdCQExameDAL.ConsistirCodigo(CmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(CmCodigo, "Código Inválido.");
                }
                CmEditar.Text = "Incluir";
                CmEditar.Enabled = permissao.Incluir.Equals("S");
                CmExcluir.Enabled = false;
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
            cmErro.SetError(CmNome, "");
            if (!ProdCQExameDAL.ConsistirNome(CmNome.Text).Equals(""))
            {
                cmErro.SetError(CmNome, "Nome Inválido.");
            }
        }

        private void cmEditar_Click(object sender, EventArgs e)
        {
            // Any caption other than "Incluir" maps to "ALTE".
            Confirmar(CmEditar.Text.Equals("Incluir") ? "INCL" : "ALTE");
        }

        private void cmExcluir_Click(object sender, EventArgs e)
        {
            Confirmar("EXCL");
        }

        /// <summary>
        /// Takes "INCL", "ALTE" or "EXCL". Shows a message for every outcome, including DAL
        /// exceptions, which the catch turns into an error box.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                ProdCQExame exame = new ProdCQExame();
                exame.Codigo = CmCodigo.Text;
                // Rereads the exam so that a record created or deleted since the code box was left
                // is caught. For example, INCL with an existing code gives "Já existe.", and ALTE
                // or EXCL with a missing code gives "Não existe.".
                string erro = ProdCQExameDAL.Ler(exame);
                if (erro.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmCodigo.Focus();
                    return;
                }
                if (!erro.Equals("") && !operacao.Equals("INCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmCodigo.Focus();
                    return;
                }

                // Deletion skips field validation. The grid is refreshed even when the user
                // answers No.
                if (operacao.Equals("EXCL"))
                {
                    if (MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        ProdCQExameDAL.Excluir(exame);
                        MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    Mostragem();
                    CmCodigo.Focus();
                    return;
                }

                // The form's fields overwrite everything Ler loaded into exame, so the saved
                // record is exactly what is on screen.
                exame.Codigo = CmCodigo.Text;
                exame.Nome = CmNome.Text;
                exame.Descricao = CmDescricao.Text;
                exame.Metodologia = CmMetodologia.Text;
                exame.Especificacao = CmEspecificacao.Text;
                // A non-empty result stops the save with the message and leaves focus where it is.
                erro = ProdCQExameDAL.Consistir(exame);
                if (!erro.Equals(""))
                {
                    MessageBox.Show("Consistência " + erro, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (operacao.Equals("INCL"))
                {
                    ProdCQExameDAL.Incluir(exame);
                    MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    ProdCQExameDAL.Alterar(exame);
                    MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Refreshes the side grid so the included or changed row appears.
                Mostragem();
                CmCodigo.Focus();
            }
            catch (Exception e)
            {
                // The DAL reports its refusals as exceptions; the form stays open with the message.
                MessageBox.Show(e.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmTabela_Click(object sender, EventArgs e)
        {
            // Ignores clicks that have no current row or an empty first cell. The first column is
            // taken as the exam code.
            if (CmTabela.CurrentRow == null || CmTabela.CurrentRow.Cells[0].Value == null) return;
            CmCodigo.Text = CmTabela.CurrentRow.Cells[0].Value.ToString();
            CmCodigo.Focus();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null value or the "." entry does nothing.
            if (CmFuncoes.SelectedValue != null && CmFuncoes.SelectedValue.ToString().Equals("Pesquisar"))
            {
                Pesquisa();
            }
        }

        private void Mostragem()
        {
            // Replaces the grid's whole data source with the full exam table on each call.
            CmTabela.DataSource = ProdCQExameDAL.GetTable();
        }

        private void Pesquisa()
        {
            // ProdCQExameDAL has no search members: the lookup gets its title, screen and query here.
            FmPesquisa fPesquisa = new FmPesquisa("Exames", Name, "select Codigo, Nome, Metodologia from CQExames order by Codigo", 500, 400);
            // Runs modally, so the return value is ready once this call returns.
            fPesquisa.ShowDialog();
            // An empty return means nothing was chosen, and the code box is left as it was.
            if (!fPesquisa.GetRetorno().Equals(""))
            {
                CmCodigo.Text = fPesquisa.GetRetorno();
                CmCodigo.Focus();
            }
            // Disposed here because a form closed after ShowDialog is not disposed automatically.
            fPesquisa.Dispose();
        }
    }
}
