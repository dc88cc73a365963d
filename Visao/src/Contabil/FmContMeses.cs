/*
 * Shows and edits the accounting months, each keyed by a four-digit year followed by a two-digit
 * month. On load the form reads the operator's permissions and, if allowed, fills the read-only
 * grid. Leaving the date picker looks the month up and switches the edit button's caption between
 * "Alterar" and "Incluir", enabling it only for the matching permission. Clicking it passes that
 * caption to Confirmar, which validates, saves through ContMesDAL and refreshes the grid. The
 * permissao field and CmEditar.Text are the state these handlers share.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Modelo;
using Modelo.Cadastro;
using Modelo.Contabil;
using Persistencia;
using Persistencia.Cadastro;
using Persistencia.Contabil;

namespace Visao.Contabil
{
    public partial class FmContMeses : Form
    {
        public FmContMeses()
        {
            InitializeComponent();
        }
        ContMesDAL dal = new ContMesDAL();
        Permissao permissao = new Permissao();
        private void FmContMeses_Load(object sender, EventArgs e)
        {
            // Permissions are read from the operator's group only when the operator's liberation
            // is not "T". Otherwise the Permissao instance keeps whatever values its constructor
            // gave it.
            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                PermissaoDAL.Ler(Comum.OperadorGrupo, "fmContMeses", permissao);
            }
            // The grid is filled only when the operator may search.
            if (permissao.Pesquisar.Equals("S"))
                Mostragem();
            // The combo shows each entry's nome, and SelectedValue yields its codigo, "A" or "F",
            // which is the value stored and validated.
            var bindingS = new[] { new { nome = "Aberto ", codigo = "A" },
                                     new { nome = "Fechado ", codigo = "F" }};
            CmStatus.DataSource = bindingS;
            CmStatus.DisplayMember = "nome";
            CmStatus.ValueMember = "codigo";
        }

        private void FmContMeses_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is set on the form, so it sees keys before the focused control. Enter
            // (13) is consumed and turned into Tab to move to the next field, and Escape (27)
            // closes the form.
            if (e.KeyChar == 13)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar == 27)
            {
                Close();
            }
        }

        private void CmMes_Enter(object sender, EventArgs e)
        {
            // Every time the picker gains focus it is reset to the first day of the current month,
            // overwriting any earlier choice, and its error mark is cleared.
            DateTime dia = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, 1);
            CmData.Value = dia;
            cmErro.SetError(CmData, "");  // Elimina o erro se houver.
        }

        private void CmData_Leave(object sender, EventArgs e)
        {
            ContMes contmes = new ContMes();
            cmErro.SetError(CmData, "");  // Elimina o erro se houver.
            string DALRetorno;
            // The picker's value is checked through its string form. An invalid date marks the
            // error and sends focus to the exit button.
            if (!ContMesDAL.ConsistirData(CmData.Value.ToString()).Equals(""))
            {
                cmErro.SetError(CmData, "Data Inválida.");
                CmSair.Focus();
            }
            else
            {
                contmes.DataInteira = DateTime.Parse(CmData.Value.ToString());
                // The key packs year and month as year*100+month. Because the month never exceeds
                // 12, it always fits in the last two digits, which matches the substring positions
                // used in Mostragem.
                contmes.Data = contmes.DataInteira.Year * 100 + contmes.DataInteira.Month;
                DALRetorno = ContMesDAL.Ler(contmes);
                // An empty return from Ler means the month exists. The button then becomes
                // "Alterar", and the status combo shows the status read into contmes.
                if (DALRetorno.Equals(""))
                {
                    CmEditar.Text = "Alterar";
                    CmEditar.Enabled = false;
                    if (permissao.Alterar.Equals("S"))
                        CmEditar.Enabled = true;
                    if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S"))
                    {
                        CmStatus.SelectedValue = contmes.Status;
                    }
                }
                else
                {
                    // The month is not stored, so the button offers inclusion, enabled only with
                    // the Incluir permission.
                    CmEditar.Text = "Incluir";
                    CmEditar.Enabled = false;
                    if (permissao.Incluir.Equals("S"))
                        CmEditar.Enabled = true;
                }
            }
        }

        private void CmStatus_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmStatus, "");
            if (!ContMesDAL.ConsistirStatus(CmStatus.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(CmStatus, "Status inválido.");
            }
        }

        private void cmEditar_Click(object sender, EventArgs e)
        {
            // The operation comes from the caption set in CmData_Leave, so a date must have been
            // left before this click means anything.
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
        /// Checks run in a fixed order and the first failure returns early: the date, then
        /// existence against the operation, then the combined field checks. Any exception along the
        /// way is shown in a message box instead of propagating.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                string retorno;
                retorno = ContMesDAL.ConsistirData(CmData.Value.ToString());
                if (!retorno.Equals(""))
                {
                    MessageBox.Show("Data inválida. " + CmData.Value.ToString(), "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmData.Focus();
                    return;
                }
                ContMes contmes = new ContMes();
                contmes.DataInteira = DateTime.Parse(CmData.Value.ToString());
                contmes.Data = contmes.DataInteira.Year * 100 + contmes.DataInteira.Month;
                retorno = ContMesDAL.Ler(contmes.Data);
                // Inclusion is refused when the month already exists, and alteration when it does
                // not.
                if (retorno.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmData.Focus();
                    return;
                }
                if (!retorno.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmData.Focus();
                    return;
                }
                // Both validation messages are concatenated, so an empty result means both checks
                // passed.
                retorno = "";
                retorno += ContMesDAL.ConsistirData(CmData.Value.ToString());
                retorno += ContMesDAL.ConsistirStatus(CmStatus.SelectedValue.ToString());
                if (!retorno.Equals(""))
                {
                    MessageBox.Show("Consistência " + retorno, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                contmes.DataInteira = DateTime.Parse(CmData.Value.ToString());
                contmes.Data = contmes.DataInteira.Year * 100 + contmes.DataInteira.Month;
                contmes.Status = CmStatus.SelectedValue.ToString();
                if (operacao.Equals("INCL"))
                {
                    retorno = ContMesDAL.Incluir(contmes);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Erro na inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    retorno = ContMesDAL.Alterar(contmes);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Erro na alteração.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // The grid is refreshed and focus returned to the date whether or not the save
                // reported an error.
                Mostragem();
                CmData.Focus();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Mostragem()
        {
            // Mostra os registros na tela
            DataSet dsTemp = new DataSet();
            dsTemp.Clear();
            string Comando = "";
            Comando += " select ";
            // Datta holds the year*100+month number. Cast to six characters, characters 5–6 are
            // the month and 1–4 the year, giving text of the form 01/mm/yyyy.
            Comando += " '01/' + substring(cast(Datta as char(6)), 5, 2) + '/' + substring(cast(Datta as char(6)), 1, 4) as Data, ";
            Comando += " case ";
            Comando += "  when Estatus = 'A' then 'Aberto' ";
            Comando += "  when Estatus = 'F' then 'Fechado' ";
            Comando += " else Estatus ";
            Comando += " end as Status ";
            Comando += " from Meses ";
            Comando += " order by Datta desc ";
            PesquisaDAL.Pesquisar(Comando, dsTemp);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            CmTabela.DataSource = null;
            CmTabela.DataSource = dsTemp;
            // The grid binds to the table named "Pesquisa" that the search fills in the data set.
            CmTabela.DataMember = "Pesquisa";
            dsTemp.Dispose();
        }
    }
}
