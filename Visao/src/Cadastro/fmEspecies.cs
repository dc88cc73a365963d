/*
 * Edits Especie records one at a time through EspecieDAL, with a read-only grid listing them
 * beside the form. On load it fills the function menu and the four option lists, reads the
 * operator group's permissions and, if Pesquisar is allowed, fills the grid through Mostragem.
 * Leaving the code box looks the record up and sets cmEditar's text to "Incluir" or "Alterar", and
 * that text is what later tells Confirmar whether to insert or update. Each field is checked as
 * focus leaves it, all are checked again in Confirmar, and Confirmar refreshes the grid once it
 * gets past its existence and consistency checks.
 */
using System;
using System.Windows.Forms;
using System.Data;

using Modelo.Cadastro;
using Persistencia.Cadastro;

namespace Visao.Cadastro
{
    public partial class fmEspecies : Form
    {
        /// <summary>
        /// This instance is used only for the search window's width and height; every other
        /// EspecieDAL call in this form is static.
        /// </summary>
        EspecieDAL dal = new EspecieDAL();
        /// <summary>
        /// Permission flags for this screen, each compared to "S". They are read through
        /// PermissaoDAL only when the operator's release code is not "T"; otherwise they keep the
        /// values the Permissao constructor gives them.
        /// </summary>
        Modelo.Cadastro.Permissao permissao = new Permissao();
        DataSet ds = new DataSet();

        public fmEspecies()
        {
            InitializeComponent();
        }

        private void fmEspecies_Load(object sender, EventArgs e)
        {
            // The first entry is a heading that matches neither case in
            // cmFuncoes_SelectedIndexChanged, so selecting it here fires the event without opening
            // a search.
            cmFuncoes.Items.Insert(0, "+ Funções");
            cmFuncoes.Items.Insert(1, "Pesquisar");
            cmFuncoes.Items.Insert(2, "Listar");
            cmFuncoes.SelectedItem = "+ Funções";

            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
            {
                PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmEspecies", permissao);
            }

            // The grid is filled on load only for operators with search permission.
            if (permissao.Pesquisar.Equals("S")) Mostragem();

            // Each yes/no list binds display text to a one-letter value, so SelectedValue yields
            // "S" or "N", which is what the Consistir checks and the Especie fields receive.
            var PermitePrazos = new[] {
                        new { Text = "Sim", Value = "S" },
                        new { Text = "Não", Value = "N" },
                    };
            this.cmPermitePrazo.DataSource = PermitePrazos;
            this.cmPermitePrazo.DisplayMember = "Text";     // varia de acordo com seu caso 
            this.cmPermitePrazo.ValueMember = "Value";    // varia de acordo com seu caso

            var FlagsCaixas = new[] {
                        new { Text = "Sim", Value = "S" },
                        new { Text = "Não", Value = "N" },
                    };
            this.cmFlagCaixa.DataSource = FlagsCaixas;
            this.cmFlagCaixa.DisplayMember = "Text";     // varia de acordo com seu caso 
            this.cmFlagCaixa.ValueMember = "Value";    // varia de acordo com seu caso

            var FlagsPDVs = new[] {
                        new { Text = "Sim", Value = "S" },
                        new { Text = "Não", Value = "N" },
                    };
            this.cmFlagPDV.DataSource = FlagsPDVs;
            this.cmFlagPDV.DisplayMember = "Text";     // varia de acordo com seu caso 
            this.cmFlagPDV.ValueMember = "Value";    // varia de acordo com seu caso

            // Display text and stored code differ, so the type must be read and set through
            // cmTipo.SelectedValue, never through Text.
            var Tipos = new[] {
                        new { Text = "Cartão    ", Value = "R" },
                        new { Text = "Dinheiro  ", Value = "$" },
                        new { Text = "Cheque", Value = "C" },
                        new { Text = "Duplicata", Value = "D" },
                        new { Text = "Promissória", Value = "P" },
                        new { Text = "Carnet", Value = "K" },
                        new { Text = "Convênio", Value = "V" },
                        new { Text = "Outros", Value = "O" },
                    };
            this.cmTipo.DataSource = Tipos;
            this.cmTipo.DisplayMember = "Text";     // varia de acordo com seu caso 
            this.cmTipo.ValueMember = "Value";    // varia de acordo com seu caso

        }

        // Executa função do Enter como se fosse TAB.
        private void fmEspecies_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The form sees keys before the focused control because KeyPreview is on. Marking
            // Enter handled keeps it from the control, and the sent Tab moves focus on in tab
            // order, which also fires that control's Leave check.
            if (e.KeyChar.CompareTo((char)(Keys.Enter)) == 0)
            {
                e.Handled = true;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            // Escape closes the form without saving anything.
            if (e.KeyChar.CompareTo((char)(Keys.Escape)) == 0)
            {
                Close();
            }
        }

        private void fmEspecies_KeyDown(object sender, KeyEventArgs e)
        {
            // F11 or F12 opens the search from anywhere on the form; F1 does so only inside the
            // code box.
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }

        // Código
        // --------------------------------------------------------
        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            // Clears a "Código Inválido." mark left by an earlier Leave, so editing starts without
            // a stale error.
            this.cmErro.SetError(cmCodigo, "");
        }

        /// <summary>
        /// Runs on every exit from the code box, including after a grid click or a search has
        /// filled it, so this is where a record is loaded into the fields.
        /// </summary>
        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            Especie pEspecie = new Especie();
            pEspecie.Codigo = cmCodigo.Text;
            // Ler fills pEspecie and returns an empty string when the code is found; any other
            // text means it was not.
            string retorno = EspecieDAL.Ler(pEspecie);
            if (retorno.Equals(""))
            {
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                // Both buttons are disabled first and re-enabled only per permission, so an
                // operator with Exibir alone sees the record but can neither change nor delete it.
                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;
                // Fields are loaded when any of these four permissions is "S".
                if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
                {
                    cmNome.Text = pEspecie.Nome;
                    cmEndTEF.Text = pEspecie.EndTef;
                    // Combo boxes are set by value, so a stored "$" selects the "Dinheiro" entry.
                    cmTipo.SelectedValue = pEspecie.Tipo;
                    cmPermitePrazo.SelectedValue = pEspecie.PermitePrazo;
                    cmFlagCaixa.SelectedValue = pEspecie.FlagCaixa;
                    cmFlagPDV.SelectedValue = pEspecie.FlagPDV;
                }
            }
            else
            {
                // Faz as consistências na edição
                // ----------
                if (!EspecieDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
                {
                    // An unknown code that also fails ConsistirCodigo gets an error mark, yet the
                    // mode still becomes Incluir; Confirmar rejects it later in its own
                    // consistency step.
                    cmErro.SetError(cmCodigo, "Código Inválido.");
                }

                // ----------
                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                // For an unknown code only insertion can be enabled; delete stays off.
                if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
            }
        }

        // Chama pesquisa com a tecla F1
        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

        // Tipo
        // --------------------------------------------------------

        private void cmTipo_Leave(object sender, EventArgs e)
        {
            // The mark is cleared before checking so a corrected value loses its old error; the
            // same clear-then-check order is used for every field below.
            this.cmErro.SetError(cmTipo, "");
            string retorno = EspecieDAL.ConsistirTipo(cmTipo.SelectedValue.ToString());
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmTipo, "Tipo Inválido..");
            }
        }

        // Nome
        // --------------------------------------------------------
        private void cmNome_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(cmNome, "");
            string retorno = EspecieDAL.ConsistirNome(cmNome.Text);
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmNome, "Nome Inválido.");
            }
        }

        // Endereco TEF
        // --------------------------------------------------------
        private void cmEndTEF_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(cmEndTEF, "");
            string retorno = EspecieDAL.ConsistirEndTEF(cmEndTEF.Text);
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmEndTEF, "Endereço TEF Inválido.");
            }
        }

        // Permite Prazos
        // --------------------------------------------------------
        private void cmPermitePrazo_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(cmPermitePrazo, "");
            string retorno = EspecieDAL.ConsistirPermitePrazo(cmPermitePrazo.SelectedValue.ToString());
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmPermitePrazo, "Permite prazo inválido.");
            }
        }

        // Flag Caixa
        // --------------------------------------------------------
        private void cmFlagCaixa_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(cmFlagCaixa, "");
            string retorno = EspecieDAL.ConsistirFlagCaixa(cmFlagCaixa.SelectedValue.ToString());
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmFlagCaixa, "Flag Caixa Inválido.");
            }
        }

        // Flag PDV
        // --------------------------------------------------------
        private void cmFlagPDV_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(cmFlagPDV, "");
            string retorno = EspecieDAL.ConsistirFlagPDV(cmFlagPDV.SelectedValue.ToString());
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmFlagPDV, "Flag PDV Inválido.");
            }
        }

        // Botões
        // -------------------------------------------------
        private void cmEditar_Click(object sender, EventArgs e)
        {
            // The button text set by cmCodigo_Leave is the mode flag that chooses insert or
            // update.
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

        /// <summary>
        /// operacao is "INCL", "ALTE" or "EXCL". The record is read again by the current code so
        /// the existence checks reflect the data at click time, not when focus left the code box.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                string retorno;
                // Leitura do registro
                Especie pEspecie = new Especie();
                pEspecie.Codigo = cmCodigo.Text;
                retorno = EspecieDAL.Ler(pEspecie);

                // Consistência
                // ------------------------------------
                if (retorno.Equals("") && operacao.Equals("INCL"))
                {
                    // Insert requires Ler to fail, while change and delete require it to succeed;
                    // each violation shows a message, returns focus to the code and stops.
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!retorno.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!retorno.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                // Deletion is handled before the field checks, so it needs only an existing code;
                // the grid is refreshed whether the user answers Yes or No.
                if (operacao.Equals("EXCL"))
                {
                    DialogResult opcao = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (opcao == DialogResult.Yes)
                    {
                        retorno = EspecieDAL.Excluir(pEspecie);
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
                    cmCodigo.Focus();
                    return;
                }
                // Each Consistir returns an empty string when valid, so the concatenation stays
                // empty only if all seven pass; if only the name fails, the message is
                // "Consistência " followed by that check's text alone.
                retorno = "";
                retorno += EspecieDAL.ConsistirCodigo(cmCodigo.Text);
                retorno += EspecieDAL.ConsistirTipo(cmTipo.SelectedValue.ToString());
                retorno += EspecieDAL.ConsistirNome(cmNome.Text);
                retorno += EspecieDAL.ConsistirEndTEF(cmEndTEF.Text);
                retorno += EspecieDAL.ConsistirPermitePrazo(cmPermitePrazo.SelectedValue.ToString());
                retorno += EspecieDAL.ConsistirFlagCaixa(cmFlagCaixa.SelectedValue.ToString());
                retorno += EspecieDAL.ConsistirFlagPDV(cmFlagPDV.SelectedValue.ToString());
                if (!retorno.Equals(""))
                {
                    MessageBox.Show("Consistência " + retorno, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                // ------------------------------------

                pEspecie.Codigo = cmCodigo.Text;
                // Values are copied after validation, so Incluir and Alterar receive exactly what
                // was just checked.
                pEspecie.Tipo = cmTipo.SelectedValue.ToString();
                pEspecie.Nome = cmNome.Text;
                pEspecie.EndTef = cmEndTEF.Text;
                pEspecie.PermitePrazo = cmPermitePrazo.SelectedValue.ToString();
                pEspecie.FlagCaixa = cmFlagCaixa.SelectedValue.ToString();
                pEspecie.FlagPDV = cmFlagPDV.SelectedValue.ToString();

                // ------------------------------------
                if (operacao.Equals("INCL"))
                {
                    // Incluir, like Alterar below, returns an empty string on success and an error
                    // text otherwise, which is shown as is.
                    retorno = EspecieDAL.Incluir(pEspecie);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Erro na inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // ------------------------------------
                if (operacao.Equals("ALTE"))
                {
                    retorno = EspecieDAL.Alterar(pEspecie);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Erro na alteração.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // Refreshed after success or failure so the grid shows the table as it now stands.
                Mostragem();
                cmCodigo.Focus();
            }
            catch (Exception er)
            {
                // Any exception in the steps above is shown as a message instead of escaping the
                // click handler.
                MessageBox.Show(er.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmTabela_Click(object sender, EventArgs e)
        {
            // Nothing to copy when no row is current.
            if (cmTabela.CurrentRow == null) return;
            // Column 0 is taken as the code; the record itself loads only when focus later leaves
            // the code box, through cmCodigo_Leave.
            cmCodigo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
            cmCodigo.Focus();
        }

        // Funções
        // -------------------------------------------
        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both "Pesquisar" and "Listar" open the same search window.
            string funcao = cmFuncoes.Text;
            if (funcao.Equals("Pesquisar"))
            {
                Pesquisa();
            }
            if (funcao.Equals("Listar"))
            {
                Pesquisa();
            }
        }

        // Mostra no grid
        private void Mostragem()
        {
            DataSet ds = new DataSet();
            ds.Clear();
            // PesquisaDAL runs EspecieDAL's query into this local dataset; the grid then shows the
            // table named "Pesquisa" chosen by DataMember below.
            PesquisaDAL.Pesquisar(EspecieDAL.GetQuery(), ds);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            cmTabela.DataSource = null;
            cmTabela.DataSource = ds;
            cmTabela.DataMember = "Pesquisa";
            ds.Dispose();
        }

        // Pesquisa
        private void Pesquisa()
        {
            // Instancia o formulario passando a "string" de consulta. 
            FmPesquisa fmConsulta = new FmPesquisa(EspecieDAL.GetNome(), EspecieDAL.GetTelaPermissao(), EspecieDAL.GetQuery(), dal.GetLargura(), dal.GetAltura());

            // Mostra o formulario
            fmConsulta.ShowDialog();

            // Busca o retorno
            if (!fmConsulta.GetRetorno().Equals(""))
            {
                // An empty return means nothing was picked and the code box keeps its text;
                // otherwise the chosen code is placed there and, as with a grid click, loaded when
                // focus leaves the box.
                cmCodigo.Text = fmConsulta.GetRetorno();
                cmCodigo.Focus();
            }
            // A form shown with ShowDialog is not disposed when closed, so it is disposed here
            // after its return value has been read.
            fmConsulta.Dispose();
        }
    }
}
