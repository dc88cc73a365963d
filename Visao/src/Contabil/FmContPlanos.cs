/*
 * Maintains the accounting plans table through a code-driven form. Leaving the code field looks
 * the plan up and sets the Editar button to Incluir or Alterar, depending on whether the plan
 * exists and on the operator's rights. The buttons all route to one Confirmar method keyed by
 * INCL, ALTE or EXCL, which validates and rereads the plan before writing, so the caption only
 * picks the operation. After each write or deletion attempt, the grid on the right is reloaded
 * from the Planos table. Clicking a grid row or picking a result in the search dialog fills the
 * code field.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Modelo.Contabil;
using Modelo.Cadastro;

using Persistencia.Cadastro;
using Persistencia.Contabil;

using Visao.Cadastro;

namespace Visao.Contabil
{
    public partial class FmContPlanos : Form
    {
        /// <summary>
        /// Used only to size and fill the search dialog; reads and writes go through ContPlanoDAL's
        /// static methods.
        /// </summary>
        readonly ContPlanoDAL dal = new ContPlanoDAL();
        /// <summary>
        /// Left as constructed when OperadorLiberacao is T; otherwise filled from the group's
        /// rights for this screen at load.
        /// </summary>
        readonly Permissao permissao = new Permissao();

        public FmContPlanos()
        {
            InitializeComponent();
        }

        private void FmContPlanos_Load(object sender, EventArgs e)
        {
            // Index 0 is a neutral entry, so the list opens with no function chosen and picking
            // one changes the index and raises the event.
            CmFuncoes.Items.Insert(0, "+ Funções");
            CmFuncoes.Items.Insert(1, "Pesquisar");
            CmFuncoes.Items.Insert(2, "Listar");
            CmFuncoes.SelectedItem = "+ Funções";
            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                PermissaoDAL.Ler(Comum.OperadorGrupo, "fmContPlanos", permissao);
            }
            // The grid is filled at load only when the operator holds the search right.
            if (permissao.Pesquisar.Equals("S")) Mostragem();
        }

        // Sair do CmCampo sem teclar as setas do cursor.
        private void FmContPlanos_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is swallowed and sent as Tab, moving to the next control; this reaches every
            // control because KeyPreview is on.
            if (e.KeyChar.CompareTo('\r') == 0)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            // Escape (27) closes the form.
            if (e.KeyChar.CompareTo((char)27) == 0)
            {
                Close();
            }
        }

        private void FmContPlanos_KeyDown(object sender, KeyEventArgs e)
        {
            // F11 and F12 open the search from anywhere on the form; F1 works only inside the code
            // field.
            if (e.KeyCode.Equals(Keys.F11) || e.KeyCode.Equals(Keys.F12))
            {
                Pesquisa();
            }
        }

        private void CmCodigo_Enter(object sender, EventArgs e)
        {
            cmErro.SetError(CmCodigo, "");
        }

        private void CmCodigo_Leave(object sender, EventArgs e)
        {
            ContPlano modelo = new ContPlano();

            cmErro.SetError(CmCodigo, "");
            // Any non-empty message from the check means the code is invalid; focus then moves to
            // Sair rather than back to the field.
            if (!ContPlanoDAL.ConsistirCodigo(CmCodigo.Text).Equals(""))
            {
                cmErro.SetError(CmCodigo, "Código Inválido.");
                CmSair.Focus();
                return;
            }
            modelo.Codigo = CmCodigo.Text;
            // An empty message means the plan was found and modelo filled; any other message is
            // treated as not found and switches to Incluir.
            string msg = ContPlanoDAL.Ler(modelo);
            if (msg.Equals(""))
            {
                CmEditar.Text = "Alterar";
                CmEditar.Enabled = false;
                CmExcluir.Enabled = false;
                // Both buttons are disabled first and re-enabled one right at a time, so state
                // left from the previous code never remains.
                if (permissao.Alterar.Equals("S")) CmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) CmExcluir.Enabled = true;
                // The name is shown only to operators holding at least one right; when the code
                // isn't found, CmNome keeps its previous text.
                if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S") ||
                    permissao.Exibir.Equals("S"))
                {
                    CmNome.Text = modelo.Nome;
                }
            }
            else
            {
                CmEditar.Text = "Incluir";
                CmEditar.Enabled = false;
                CmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S")) CmEditar.Enabled = true;
            }
        }

        private void CmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.F1))
            {
                Pesquisa();
            }
        }

        private void CmNome_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmNome, "");
            // Only marks the field and doesn't hold focus; Confirmar checks the name again before
            // writing.
            if (!ContPlanoDAL.ConsistirNome(CmNome.Text).Equals(""))
            {
                cmErro.SetError(CmNome, "Nome inválido.");
                return;
            }
        }


        private void cmEditar_Click(object sender, EventArgs e)
        {
            // The caption set by CmCodigo_Leave chooses the operation.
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

        /// <summary>
        /// INCL needs the code absent, ALTE and EXCL need it present, each checked against a fresh
        /// read rather than the button state.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                string retorno = "";

                retorno += ContPlanoDAL.ConsistirCodigo(CmCodigo.Text);
                if (!retorno.Equals(""))
                {
                    MessageBox.Show("Código inválido.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmCodigo.Focus();
                    return;
                }
                ContPlano registro = new ContPlano();
                registro.Codigo = CmCodigo.Text;
                // An empty retorno means the plan exists.
                retorno = ContPlanoDAL.Ler(registro);
                if (retorno.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmCodigo.Focus();
                    return;
                }
                if (!retorno.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmCodigo.Focus();
                    return;
                }
                if (!retorno.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmCodigo.Focus();
                    return;
                }
                // Exclusion skips the name check and, even when declined, reloads the grid and
                // returns focus to the code.
                if (operacao.Equals("EXCL"))
                {
                    DialogResult resultado = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (resultado == DialogResult.Yes)
                    {
                        retorno = ContPlanoDAL.Excluir(registro);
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
                    CmCodigo.Focus();
                    return;
                }
                retorno = "";
                retorno += ContPlanoDAL.ConsistirCodigo(CmCodigo.Text);
                // Both checks append to one string, so a single message lists every problem.
                retorno += ContPlanoDAL.ConsistirNome(CmNome.Text);
                if (!retorno.Equals(""))
                {
                    MessageBox.Show("Consistência " + retorno, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                registro.Codigo = CmCodigo.Text;
                // Only code and name come from the form; an Alterar also sets PrimeiroMes, Tipo
                // and MesCorte to 201801, C and 1.
                registro.PrimeiroMes = 201801;
                registro.Nome = CmNome.Text;
                registro.Tipo = "C";
                registro.MesCorte = 1;

                if (operacao.Equals("INCL"))
                {
                    retorno = ContPlanoDAL.Incluir(registro);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    retorno = ContPlanoDAL.Alterar(registro);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                Mostragem();
                CmCodigo.Focus();
            }
            catch (Exception er)
            {
                // Any exception ends here with its message, and the grid isn't reloaded.
                MessageBox.Show(er.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void CmTabela_Click(object sender, EventArgs e)
        {
            // A click on the header or on empty space can leave CurrentRow or its first cell null.
            if (CmTabela.CurrentRow == null || CmTabela.CurrentRow.Cells[0].Value == null) return;
            // Column 0 is Codigo from Mostragem's query; the lookup runs only when focus later
            // leaves the code field.
            CmCodigo.Text = CmTabela.CurrentRow.Cells[0].Value.ToString();
            CmCodigo.Focus();
        }

        private void CmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            String funcao = CmFuncoes.Text;

            // Both entries open the same search dialog.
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
            DataSet ds = new DataSet();
            ds.Clear();
            // The aliases Corte and Início become the grid's column headers.
            PesquisaDAL.Pesquisar(" select Codigo, Nome, Tipo, MesCorte as Corte, PrimeiroMes as Início  from Planos ", ds);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            CmTabela.DataSource = null;
            CmTabela.DataSource = ds;
            // The grid shows the table named Pesquisa that the search layer fills.
            CmTabela.DataMember = "Pesquisa";
            ds.Dispose();
        }

        private void Pesquisa()
        {
            FmPesquisa frm = new FmPesquisa(dal.GetNome(), dal.GetTelaPermissao(), dal.GetQuery(), dal.GetLargura(), dal.GetAltura());
            frm.ShowDialog();
            // An empty return means no choice was made, so the code stays as it was; a chosen code
            // is looked up only when focus leaves the field.
            if (!frm.GetRetorno().Equals(""))
            {
                CmCodigo.Text = frm.GetRetorno();
            }
            frm.Dispose();
        }
    }
}
