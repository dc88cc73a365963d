/*
 * A Windows Forms screen for maintaining credit categories, keyed by a code typed into cmCodigo.
 * Leaving that box reads the record through CategoriaCreditoDAL, fills the fields and sets the
 * edit button to include or alter mode, gated by the permission flags loaded at startup. Each
 * field's Leave handler marks it with the DAL's consistency message, and the buttons route to
 * Confirmar, which re-reads the record, checks every field again, parses them into the model and
 * calls Incluir, Alterar or Excluir. The grid and the search dialog both feed a chosen code back
 * into cmCodigo. Throughout, the DAL methods signal success or validity by returning an empty
 * string and failure by returning a message.
 */
using System;
using System.Windows.Forms;

namespace Visao.Cadastro {
    public partial class fmCategoriaCredito : Form {

        /// <summary>
        /// Only the search dialog's width and height come from this instance; every other DAL call
        /// in the form goes through static methods.
        /// </summary>
        private Persistencia.Cadastro.CategoriaCreditoDAL dal =
                    new Persistencia.Cadastro.CategoriaCreditoDAL();
        /// <summary>
        /// Its Incluir, Alterar, Excluir, Exibir and Pesquisar flags are compared with "S" to
        /// enable buttons, show data and fill the grid.
        /// </summary>
        private Modelo.Cadastro.Permissao permissao =
                    new Modelo.Cadastro.Permissao();
        private System.Data.DataSet ds =
                    new System.Data.DataSet();
        
        public fmCategoriaCredito() {
            InitializeComponent();
        }
        // Load
        private void fmCategoriaCredito_Load(System.Object sender, System.EventArgs e) {

            // Items go in at fixed positions with the placeholder first. Selecting it fires
            // SelectedIndexChanged, but its text matches neither "Pesquisar" nor "Listar", so no
            // search opens at load.
            cmFuncoes.Items.Insert(0, "+ Funções");
            cmFuncoes.Items.Insert(1, "Pesquisar");
            cmFuncoes.Items.Insert(2, "Listar");
            cmFuncoes.SelectedItem = "+ Funções";

            // Permissions are read for the operator's group under the screen key "fmCatCredito".
            // When the release flag is "T" this read is skipped and permissao keeps whatever
            // values its constructor gives.
            if (!(Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))) {
                Persistencia.Cadastro.PermissaoDAL.Ler(
                    Modelo.Cadastro.Comum.OperadorGrupo,
                    "fmCatCredito", permissao);
            }

            // The grid is filled at load only for operators with the search permission.
            if (permissao.Pesquisar.Equals("S")) Mostragem();
            // Classe
            var classe = new[]{
                  new{nome = "Normal" , codigo = "N"},
                    new{nome = "Especial" , codigo = "E"},
                    new{nome = "Superior" , codigo = "S"}
                };
            // The combo shows the names and stores the one-letter codes, so SelectedValue yields
            // the code. For example, picking "Especial" gives "E", which is what Confirmar saves
            // and what cmCodigo_Leave assigns back.
            cmClasse.DataSource = classe;
            cmClasse.DisplayMember = "nome";
            cmClasse.ValueMember = "codigo";
            // Status
            var status = new[]{
                    new{nome = "Ativo" , codigo = "A"},
                    new{nome = "Inativo" , codigo = "I"},
                    new{nome = "Bloqueado" , codigo = "B"}
                };
            cmStatus.DataSource = status;
            cmStatus.DisplayMember = "nome";
            cmStatus.ValueMember = "codigo";

        }

        private void fmCategoriaCredito_KeyPress(
                object sender, KeyPressEventArgs e) {
            // KeyPreview is on, so the form sees keys before the focused control. Enter is
            // swallowed and replayed as Tab to move to the next field. Escape closes the form from
            // any control.
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0) {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0) {
                Close();
            }
        }

        private void fmCategoriaCredito_KeyDown(
                object sender, KeyEventArgs e) {
            // Because of KeyPreview, F11 or F12 opens the search dialog from any control, not only
            // the code box.
            if (e.KeyCode == Keys.F11 ||
                e.KeyCode == Keys.F12) {
                Pesquisa();
            }
        }

        private void cmCodigo_Enter(
                object sender, EventArgs e) {
            // Clears the old mark so a stale error does not stay visible while the code is
            // retyped.
            cmErro.SetError(cmCodigo, "");
        }

        private void cmCodigo_Leave(
                object sender, EventArgs e) {

            // Decides the screen mode. A found record puts the edit button in "Alterar" mode, and
            // a missing one puts it in "Incluir" mode.
            Modelo.Cadastro.CategoriaCredito obj =
                new Modelo.Cadastro.CategoriaCredito();

            obj.Codigo = cmCodigo.Text;

            String retorno =
                Persistencia.Cadastro.CategoriaCreditoDAL.Ler(obj);

            // Ler returns an empty string when the code exists and fills obj. Both buttons start
            // disabled and are then enabled one by one from the alter and delete flags.
            if (retorno.Equals("")) {
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;
                // The fields are filled only if the operator holds at least one of these four
                // flags. Otherwise the buttons are still set, but the boxes keep whatever they
                // showed before.
                if (permissao.Incluir.Equals("S") ||
                    permissao.Alterar.Equals("S") ||
                    permissao.Excluir.Equals("S") ||
                    permissao.Exibir.Equals("S")) {
                    cmNome.Text = obj.Nome;
                    cmLimite.Text = obj.Limite.ToString();
                    cmLimiteMensal.Text = obj.LimiteMensal.ToString();
                    cmMultaAtraso.Text = obj.MultaAtraso.ToString();
                    cmTextoCobranca.Text = obj.TextoCobranca;
                    cmStatus.SelectedValue = obj.Status;
                    cmClasse.SelectedValue = obj.Classe;
                    cmPercDescRev.Text = obj.PercDescRev.ToString();
                    cmPrazoMaximo.Text = obj.PrazoMaximo.ToString();
                    cmPrazoMaxMedio.Text = obj.PrazoMaxMedio.ToString();
                    // N4 and N2 format with group separators in the current culture. For example,
                    // 1234.5 becomes "1,234.5000" under en-US. Confirmar later reads the text back
                    // with decimal.Parse in the same culture, which accepts those separators.
                    cmPercDescMax.Text = obj.PercDescMax.ToString("N4");
                    cmVrDescMax.Text = obj.VrDescMax.ToString("N2");
                    cmAtrasoMaximo.Text = obj.AtrasoMaximo.ToString();
                    cmPrazoMinimo.Text = obj.PrazoMinimo.ToString();
                    cmPrazoMinMedio.Text = obj.PrazoMinMedio.ToString();
                    cmPercDescMin.Text = obj.PercDescMin.ToString("N4");
                    cmVrDescMin.Text = obj.VrDescMin.ToString("N2");
                }
            }
            else {
                // Sugestão para código Inválido
                if (!Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirCodigo(cmCodigo.Text).Equals("")) {
                    // The error mark appears only when the code itself fails consistency. A
                    // well-formed code that simply isn't stored falls through to inclusion mode.
                    cmErro.SetError(cmCodigo, "Código Inválido.");
                }

                // This caption is what cmEditar_Click reads to choose between inclusion and
                // alteration. Clicking the button takes focus from cmCodigo first, so this handler
                // has already updated the caption.
                cmEditar.Text = "Incluir";

                cmEditar.Enabled = false;  // Não pode editar
                cmExcluir.Enabled = false; // Não pode excluir
                // In inclusion mode deletion stays disabled, and editing is enabled only with the
                // include flag.
                if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
            }
        }
        // KeyDown do Código
        private void cmCodigo_KeyDown(
                object sender, KeyEventArgs e) {
            // F1 opens the search only while the code box has focus. F11 and F12 are handled at
            // form level.
            if (e.KeyCode == Keys.F1) {
                Pesquisa();
            }
        }
        // Leave Nome
        private void cmNome_Leave(
                object sender, EventArgs e) {
            // Each Leave handler follows the same pattern: clear the mark, then set it again only
            // if the DAL's consistency check returns a message. These marks do not block saving;
            // Confirmar repeats every check before writing.
            cmErro.SetError(cmNome, "");
            if (!Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirNome(cmNome.Text).Equals("")) {
                cmErro.SetError(cmNome, "Nome Inválido.");
            }
        }
        // Leave Limite
        private void cmLimite_Leave(
                object sender, EventArgs e) {
            cmErro.SetError(cmLimite, "");
            if (!Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirLimite(cmLimite.Text).Equals("")) {
                cmErro.SetError(cmLimite, "Limite Inválido.");
            }
        }
        // Leave LimiteMensal
        private void cmLimiteMensal_Leave(
                object sender, EventArgs e) {
            cmErro.SetError(cmLimiteMensal, "");
            if (!Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirLimiteMensal(cmLimiteMensal.Text).Equals("")) {
                cmErro.SetError(cmLimiteMensal, "Limite Mensal Inválido.");
            }
        }
        // Leave MultaAtraso
        private void cmMultaAtraso_Leave(
                object sender, EventArgs e) {
            cmErro.SetError(cmMultaAtraso, "");
            if (!Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirMultaAtraso(cmMultaAtraso.Text).Equals("")) {
                cmErro.SetError(cmMultaAtraso, "Multa por atraso inválida.");
            }
        }
        // Leave Texto Cobrança
        private void cmTextoCobranca_Leave(
                object sender, EventArgs e) {
            cmErro.SetError(cmTextoCobranca, "");
            if (!Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirTextoCobranca(cmTextoCobranca.Text).Equals("")) {
                cmErro.SetError(cmTextoCobranca, "Texto para Cobrança Inválido.");
            }
        }
        // Leave Status
        private void cmStatus_Leave(
                object sender, EventArgs e) {
            cmErro.SetError(cmStatus, "");
            if (!Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirStatus(cmStatus.Text).Equals("")) {
                cmErro.SetError(cmStatus, "Status Inválido.");
            }
        }
        // Leave Classe
        private void cmClasse_Leave(
                object sender, EventArgs e) {
            cmErro.SetError(cmClasse, "");
            if (!Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirClasse(cmClasse.Text).Equals("")) {
                cmErro.SetError(cmClasse, "Classe Inválida.");
            }
        }
        // Leave Percentual Desconto Reversível
        private void cmPercDescRev_Leave(
                object sender, EventArgs e) {
            cmErro.SetError(cmPercDescRev, "");
            if (!Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirPercDescRev(cmPercDescRev.Text).Equals("")) {
                cmErro.SetError(cmPercDescRev, "Percentual de Desconto Reversível Inválido.");
            }
        }
        // Leave Prazo Máximo
        private void cmPrazoMaximo_Leave(
                object sender, EventArgs e) {
            cmErro.SetError(cmPrazoMaximo, "");
            if (!Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirPrazoMaximo(cmPrazoMaximo.Text).Equals("")) {
                cmErro.SetError(cmPrazoMaximo, "Prazo Máximo Inválido.");
            }
        }
        // Leave Prazo Máximo Médio
        private void cmPrazoMaxMedio_Leave(
                object sender, EventArgs e) {
            cmErro.SetError(cmPrazoMaxMedio, "");
            if (!Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirPrazoMaxMedio(cmPrazoMaxMedio.Text).Equals("")) {
                cmErro.SetError(cmPrazoMaxMedio, "Prazo Máximo Médio Inválido.");
            }
        }
        // Leave Percentual de Desconto Máximo
        private void cmPercDescMax_Leave(
                object sender, EventArgs e) {
            cmErro.SetError(cmPercDescMax, "");
            if (!Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirPercDescMax(cmPercDescMax.Text).Equals("")) {
                cmErro.SetError(cmPercDescMax, "Percentual de Descnto Máximo Inválido.");
            }
        }
        // Leave Valor do Percentual de Desconto Máximo
        private void cmVrDescMax_Leave(
                object sender, EventArgs e) {
            cmErro.SetError(cmVrDescMax, "");
            if (!Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirVrDescMax(cmVrDescMax.Text).Equals("")) {
                cmErro.SetError(cmVrDescMax, "Valor do Desconto Máximo Inválido.");
            }
        }
        // Leave Atraso Máximo
        private void cmAtrasoMaximo_Leave(
                object sender, EventArgs e) {
            cmErro.SetError(cmAtrasoMaximo, "");
            if (!Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirAtrasoMaximo(cmAtrasoMaximo.Text).Equals("")) {
                cmErro.SetError(cmAtrasoMaximo, "Atraso Máximo Inválido.");
            }
        }
        // Leave Prazo Mínimo
        private void cmPrazoMinimo_Leave(
                object sender, EventArgs e) {
            cmErro.SetError(cmPrazoMinimo, "");
            if (!Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirPrazoMinimo(cmPrazoMinimo.Text).Equals("")) {
                cmErro.SetError(cmPrazoMinimo, "Prazo Mínimo Inválido.");
            }
        }
        // Leave Prazo Mínimo Médio
        private void cmPrazoMinMedio_Leave(
                object sender, EventArgs e) {
            cmErro.SetError(cmPrazoMinMedio, "");
            if (!Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirPrazoMinMedio(cmPrazoMinMedio.Text).Equals("")) {
                cmErro.SetError(cmPrazoMinMedio, "Prazo Mínimo Médio Inválida.");
            }
        }
        // Leave Percentual de Desconto Mínimo
        private void cmPercDescMin_Leave(
                object sender, EventArgs e) {
            cmErro.SetError(cmPercDescMin, "");
            if (!Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirPercDescMin(cmPercDescMin.Text).Equals("")) {
                cmErro.SetError(cmPercDescMin, "Percentual de Desconto Mínimo Inválido.");
            }
        }
        // Leave Valor do Percentual de Desconto Mínimo
        private void cmVrDescMin_Leave(
                object sender, EventArgs e) {
            cmErro.SetError(cmVrDescMin, "");
            if (!Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirVrDescMin(cmVrDescMin.Text).Equals("")) {
                cmErro.SetError(cmVrDescMin, "Valor do Desconto Mínimo Inválido.");
            }
        }
        // Click Editar
        private void cmEditar_Click(object sender, EventArgs e) {
            // The caption set by cmCodigo_Leave selects the operation code passed on: "INCL" for
            // inclusion, otherwise "ALTE".
            if (cmEditar.Text.Equals("Incluir")) {
                Confirmar("INCL");
            } else {
                Confirmar("ALTE");
            }
        }
        // Click Excluir
        private void cmExcluir_Click(object sender, EventArgs e) {
            Confirmar("EXCL");
        }
        // Processa Confirmação
        private void Confirmar(string operacao) {
            // Everything runs inside one try, so a failed parse or a DAL exception ends the
            // operation with its message in a box and no save.
            try {
                string retorno;
                var obj = new Modelo.Cadastro.CategoriaCredito();
                obj.Codigo = cmCodigo.Text;

                // The record is read again instead of trusting the caption. An empty return means
                // the code exists, so inclusion is refused when it exists, and alteration or
                // deletion is refused when it does not.
                retorno = Persistencia.Cadastro.CategoriaCreditoDAL.Ler(obj);

                if (retorno.Equals("") &&
                    operacao.Equals("INCL")) {
                    MessageBox.Show("Já existe.", "Erro.",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                if (!retorno.Equals("") &&
                    operacao.Equals("ALTE")) {
                    MessageBox.Show("Não existe.", "Erro.",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                if (!retorno.Equals("") &&
                    operacao.Equals("EXCL")) {
                    MessageBox.Show("Não existe.", "Erro.",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                // Deletion asks for confirmation first, and answering No changes nothing. This
                // branch returns before the grid reload at the end of the method, so the grid is
                // not refreshed after a deletion.
                if (operacao.Equals("EXCL")) {
                    DialogResult resp;
                    resp = MessageBox.Show(
                           "Foi solicitada uma exclusão. Confirma?",
                           "Confirmação",
                           MessageBoxButtons.YesNo,
                           MessageBoxIcon.Question);

                    if (resp == DialogResult.Yes) {
                        retorno = Persistencia.Cadastro.CategoriaCreditoDAL.Excluir(obj);
                        if (retorno.Equals("")) {
                            MessageBox.Show("Excluído", "Confirmação",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        } else {
                            MessageBox.Show(retorno, "Erro..",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    cmCodigo.Focus();
                    return;
                }

                //consistencia para incluir e alterar
                retorno = "";
                // Every field's message is appended into one string, so the error box can list
                // several faults at once. Status and class are checked by their stored codes from
                // SelectedValue, not by their displayed names.
                retorno += Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirCodigo(cmCodigo.Text);
                retorno += Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirNome(cmNome.Text);
                retorno += Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirLimite(cmLimite.Text);
                retorno += Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirLimiteMensal(cmLimiteMensal.Text);
                retorno += Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirMultaAtraso(cmMultaAtraso.Text);
                retorno += Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirTextoCobranca(cmTextoCobranca.Text);
                retorno += Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirStatus(cmStatus.SelectedValue.ToString());
                retorno += Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirClasse(cmClasse.SelectedValue.ToString());
                retorno += Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirPercDescRev(cmPercDescRev.Text);
                retorno += Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirPrazoMaximo(cmPrazoMaximo.Text);
                retorno += Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirPrazoMaxMedio(cmPrazoMaxMedio.Text);
                retorno += Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirPercDescMax(cmPercDescMax.Text);
                retorno += Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirVrDescMax(cmVrDescMax.Text);
                retorno += Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirAtrasoMaximo(cmAtrasoMaximo.Text);
                retorno += Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirPrazoMinimo(cmPrazoMinimo.Text);
                retorno += Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirPrazoMinMedio(cmPrazoMinMedio.Text);
                retorno += Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirPercDescMin(cmPercDescMin.Text);
                retorno += Persistencia.Cadastro.CategoriaCreditoDAL.ConsistirVrDescMin(cmVrDescMin.Text);


                // Any message stops the save here, before anything is parsed or written.
                if (!(retorno.Equals(""))) {
                    MessageBox.Show("Consistência " + retorno, "Erro",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                // Parsing happens only after consistency passed. Any text the checks accept but
                // decimal.Parse rejects throws into the catch below, and nothing is saved.
                obj.Codigo = cmCodigo.Text;
                obj.Nome = cmNome.Text;
                obj.Limite = decimal.Parse(cmLimite.Text);
                obj.LimiteMensal = decimal.Parse(cmLimiteMensal.Text);
                obj.MultaAtraso = decimal.Parse(cmMultaAtraso.Text);
                obj.TextoCobranca = cmTextoCobranca.Text;
                obj.Status = cmStatus.SelectedValue.ToString();
                obj.Classe = cmClasse.SelectedValue.ToString();
                obj.PercDescRev = decimal.Parse(cmPercDescRev.Text);
                obj.PrazoMaximo = decimal.Parse(cmPrazoMaximo.Text);
                obj.PrazoMaxMedio = decimal.Parse(cmPrazoMaxMedio.Text);
                obj.PercDescMax = decimal.Parse(cmPercDescMax.Text);
                obj.VrDescMax = decimal.Parse(cmVrDescMax.Text);
                obj.AtrasoMaximo = decimal.Parse(cmAtrasoMaximo.Text);
                obj.PrazoMinimo = decimal.Parse(cmPrazoMinimo.Text);
                obj.PrazoMinMedio = decimal.Parse(cmPrazoMinMedio.Text);
                obj.PercDescMin = decimal.Parse(cmPercDescMin.Text);
                obj.VrDescMin = decimal.Parse(cmVrDescMin.Text);

                // Only one of these two branches runs for a given operation. A non-empty DAL
                // return is shown as the error text.
                if (operacao.Equals("INCL")) {
                    retorno = Persistencia.Cadastro.CategoriaCreditoDAL.Incluir(obj);
                    if (retorno.Equals("")) {
                        MessageBox.Show("Incluído", "Confirmação",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    } else {
                        MessageBox.Show(retorno, "Erro....",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (operacao.Equals("ALTE")) {
                    retorno = Persistencia.Cadastro.CategoriaCreditoDAL.Alterar(obj);
                    if (retorno.Equals("")) {
                        MessageBox.Show("Alterado", "Confirmação",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    } else {
                        MessageBox.Show(retorno, "Erro......",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // The grid is reloaded after an inclusion or alteration attempt, whether it
                // succeeded or not, and without checking the search permission that governed the
                // load at startup.
                Mostragem();
                cmCodigo.Focus();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "Erro",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        // Click Sair
        private void cmSair_Click(object sender, EventArgs e) {
            Close();
        }
        // Click no Grid
        private void cmTabela_Click(
                object sender, EventArgs e) {
            // CurrentRow is null when the grid has no rows, and clicking then does nothing.
            if (cmTabela.CurrentRow == null) return;
            // The first column is taken as the code. The record is loaded only when focus later
            // leaves the box, through cmCodigo_Leave.
            cmCodigo.Text =
                cmTabela.CurrentRow.Cells[0].Value.ToString();
            cmCodigo.Focus();

        }
        // Mudança de Índice no cmFuncoes
        private void cmFuncoes_SelectedIndexChanged(
                object sender, EventArgs e) {

            // Both menu entries open the same search dialog.
            string itemSelecionado = cmFuncoes.Text;

            if (itemSelecionado.Equals("Pesquisar")) {
                // Chama a função de pesquisa
                Pesquisa();
            }

            if (itemSelecionado.Equals("Listar")) {
                Pesquisa();
            }

        }

        // Mostra Tabela
        private void Mostragem() {
            // A fresh local DataSet is used. PesquisaDAL.Pesquisar fills it from the DAL's query,
            // and DataMember then selects its table named "Pesquisa".
            var ds = new System.Data.DataSet();
            ds.Clear();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(Persistencia.Cadastro.CategoriaCreditoDAL.GetQuery(),
                ds);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            cmTabela.DataSource = null;
            cmTabela.DataSource = ds;
            cmTabela.DataMember = "Pesquisa";
            ds.Dispose();

        }
        // Pesquisa
        private void Pesquisa() {
            // The dialog is built from the DAL's name, permission screen, query and window size,
            // so the search lists the same rows the grid shows.
            var pesquisa = new FmPesquisa(Persistencia.Cadastro.CategoriaCreditoDAL.GetNome(),
                    Persistencia.Cadastro.CategoriaCreditoDAL.GetTelaPermissao(),
                    Persistencia.Cadastro.CategoriaCreditoDAL.GetQuery(),
                    dal.GetLargura(),
                    dal.GetAltura());
            pesquisa.ShowDialog();

            // An empty return means nothing was chosen. Otherwise the chosen code is placed in
            // cmCodigo and focused, and leaving the box loads the record.
            if (!pesquisa.GetRetorno().Equals("")) {
                cmCodigo.Text = pesquisa.GetRetorno();
                cmCodigo.Focus();
            }

            // A form shown with ShowDialog is not disposed when it closes, so it is released here
            // after its result has been read.
            pesquisa.Dispose();
        }
    }
}
