/*
 * Records progress on one phase of an open work order. Loading fills the status, reason and order
 * combos and sets the default field values. Choosing an order in cmOS reads it into the shared
 * field os and refills the phase list and the history grid, so cmFase indices line up with
 * os.Fases. Clicking cmEditar checks the typed fields, builds a ProdDinamica from the selected
 * phase, checks it against the order and saves it. It then runs the order selection handler again
 * to reload the phase statuses and the history.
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
    /// Executing a work order: one progress entry (dinâmica) for a phase of an open order. A new
    /// status goes through ProdOSDAL.Execucao (activating a phase posts the requisition of its
    /// inputs, concluding it the stock entry); an entry that keeps the phase's status only records
    /// its quantities, minutes, reason and text (ProdOSDAL.IncluirDinamica).
    /// </summary>
    public partial class FmProdExecucao : Form
    {
        /// <summary>
        /// Permission flags for this form; they are read only when the operator's release is not
        /// "T", otherwise a new Permissao's values are used as they stand.
        /// </summary>
        Permissao permissao = new Permissao();
        /// <summary>
        /// The order chosen in cmOS, replaced on each selection; the phase and save handlers index
        /// its Fases by cmFase.SelectedIndex.
        /// </summary>
        ProdOS os = new ProdOS();

        public FmProdExecucao()
        {
            InitializeComponent();
        }

        private void FmProdExecucao_Load(object sender, EventArgs e)
        {
            // The first entry's value "." matches no action, so only "Pesquisar" opens the lookup.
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
            // Saving is allowed if the group may either include or alter.
            cmEditar.Enabled = permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S");
            cmStatus.DataSource = ProdDinamica.Statuss;
            cmStatus.DisplayMember = "Nome";
            cmStatus.ValueMember = "Codigo";
            cmMotivo.DataSource = ProdMotivoDAL.GetCombo().Tables[0];
            cmMotivo.DisplayMember = "Nome";
            cmMotivo.ValueMember = "Codigo";
            // Starts at "ND", which cmEditar_Click stores as an empty reason.
            cmMotivo.SelectedValue = "ND";
            cmData.Text = DateTime.Today.ToShortDateString();
            cmQuantidade.Text = "0";
            cmQNConformidade.Text = "0";
            cmMinutos.Text = "0";
            foreach (string nome in new[] { "Data", "Fase", "Anterior", "Atual", "Produzida", "Não Conforme", "Lote", "Minutos", "Motivo", "Texto" })
            {
                // Columns.Add returns the new column's index, used to set its width; the order
                // matches the values added per row in cmOS_SelectedIndexChanged.
                cmDinamicas.Columns[cmDinamicas.Columns.Add(nome, nome)].Width = 70;
            }
            // The open orders (ProdOSDAL.GetCombo); choosing one reads it.
            cmOS.DisplayMember = "Nome";
            cmOS.ValueMember = "Codigo";
            // Set after DisplayMember and ValueMember, so when binding raises
            // SelectedIndexChanged, SelectedValue is already the Codigo string the handler
            // expects.
            cmOS.DataSource = ProdOSDAL.GetCombo().Tables[0];
        }

        private void FmProdExecucao_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is swallowed and sent as Tab, moving to the next field; Escape closes the
            // form.
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                Close();
            }
        }

        private void FmProdExecucao_KeyDown(object sender, KeyEventArgs e)
        {
            // F11 and F12 open the order lookup from any field.
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }

        private void cmOS_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the calls made while binding, when SelectedValue is null or a row object
            // rather than a code.
            if (cmOS.SelectedValue == null || !(cmOS.SelectedValue is string)) return;
            os = new ProdOS();
            os.Codigo = cmOS.SelectedValue.ToString();
            ProdOSDAL.Ler(os);
            // The DataSource is cleared before Items.Clear, because the items of a bound combo
            // cannot be changed; the list is then filled by hand in os.Fases order, so each index
            // maps to the same phase.
            cmFase.DataSource = null;
            cmFase.Items.Clear();
            foreach (ProdOSFase fase in os.Fases)
            {
                cmFase.Items.Add(fase.CodigoFase + " " + fase.Nome);
            }
            cmStatusFase.Text = "";
            // Selecting the first phase raises cmFase_SelectedIndexChanged, which shows its
            // status; with no phases the label stays empty and saving is refused.
            if (cmFase.Items.Count > 0) cmFase.SelectedIndex = 0;
            cmDinamicas.Rows.Clear();
            foreach (ProdDinamica din in os.Dinamicas)
            {
                cmDinamicas.Rows.Add(din.Data.ToShortDateString(), din.CodFase, din.StatusAnteriorNome, din.StatusAtualNome,
                    din.QuantidadeProduzida.ToString(), din.QuantidadeNConformidade.ToString(), din.Lote, din.Minutos.ToString(), din.Motivo, din.Texto);
            }
        }

        private void cmFase_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmFase.SelectedIndex >= 0) cmStatusFase.Text = "Status da fase: " + os.Fases[cmFase.SelectedIndex].StatusNome;
        }

        private void cmEditar_Click(object sender, EventArgs e)
        {
            try
            {
                // With no order or no phases the index is -1, which would fail the lookup into
                // os.Fases.
                if (cmFase.SelectedIndex < 0)
                {
                    MessageBox.Show("Escolha a OS e a fase.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                ProdOSFase fase = os.Fases[cmFase.SelectedIndex];
                // Each check returns error text or an empty string; joining them shows every field
                // error in one message, and an empty result means all passed.
                string erro = ProdOSDAL.ConsistirDinamicaData(cmData.Text) + ProdOSDAL.ConsistirDinamicaQuantidade(cmQuantidade.Text)
                    + ProdOSDAL.ConsistirDinamicaQuantidadeNConformidade(cmQNConformidade.Text) + ProdOSDAL.ConsistirDinamicaMinutos(cmMinutos.Text);
                if (!erro.Equals(""))
                {
                    MessageBox.Show("Consistência " + erro, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                ProdDinamica din = new ProdDinamica();
                din.SeqOS = os.Seq;
                din.SeqFase = fase.Seq;
                din.CodFase = fase.CodigoFase;
                din.Produto = fase.Produto;
                // The phase's stored status becomes the previous one; comparing it with the chosen
                // status decides which save path runs.
                din.StatusAnterior = fase.Status;
                din.StatusAtual = cmStatus.SelectedValue.ToString();
                // A text the checks let through but Parse rejects ends in the catch below.
                din.Data = DateTime.Parse(cmData.Text);
                din.QuantidadeProduzida = decimal.Parse(cmQuantidade.Text);
                din.QuantidadeNConformidade = decimal.Parse(cmQNConformidade.Text);
                din.Minutos = decimal.Parse(cmMinutos.Text);
                din.Lote = cmLote.Text;
                // "ND" is GetCombo's "Nenhum": no reason.
                din.Motivo = cmMotivo.SelectedValue.ToString().Equals("ND") ? "" : cmMotivo.SelectedValue.ToString();
                din.Texto = cmTexto.Text;
                // The entry is checked against the whole order only after the field checks pass.
                erro = ProdOSDAL.Consistir(os, din);
                if (!erro.Equals(""))
                {
                    MessageBox.Show("Consistência " + erro, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // For example, a phase in AB with AB chosen only records the entry; choosing any
                // other status runs Execucao.
                erro = din.StatusAtual.Equals(fase.Status) ? ProdOSDAL.IncluirDinamica(os, din) : ProdOSDAL.Execucao(os, din);
                if (erro.Equals(""))
                {
                    MessageBox.Show("Executado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(erro, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Reloads the order whether the save succeeded or not, so the phase status and
                // history show what was stored; the typed fields keep their values.
                cmOS_SelectedIndexChanged(cmOS, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // Any exception, such as a failed parse or a null SelectedValue, is shown and the
                // form stays open.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any other value, such as the placeholder ".", does nothing.
            if (cmFuncoes.SelectedValue != null && cmFuncoes.SelectedValue.ToString().Equals("Pesquisar"))
            {
                Pesquisa();
            }
        }

        private void Pesquisa()
        {
            // ProdOSDAL has no search members: the lookup lists the open orders.
            FmPesquisa fPesquisa = new FmPesquisa("Ordens de Produção", Name,
                "select Codigo, Nome, Estatus as Status from PcpOS where Estatus in ('IN', 'AB', 'EX', 'PZ') order by Codigo", 500, 400);
            fPesquisa.ShowDialog();
            // An empty return means nothing was picked; otherwise setting SelectedValue raises
            // cmOS_SelectedIndexChanged, which reads that order when its code is among the combo's
            // rows.
            if (!fPesquisa.GetRetorno().Equals(""))
            {
                cmOS.SelectedValue = fPesquisa.GetRetorno();
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            fPesquisa.Dispose();
        }
    }
}
