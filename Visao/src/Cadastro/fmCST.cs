/*
 * Loads, shows, creates, updates and deletes tax situation code records, keyed by tax, entry/exit
 * and code. On load the form reads the operator's permissions into a shared permissao object,
 * which later decides which buttons are enabled and which fields are filled. Leaving the code box
 * looks up the record and sets the edit button's text to "Incluir" or "Alterar". That text then
 * tells Confirmar which operation to run. Grid clicks and the search dialog only fill in the key
 * fields and move focus to the code box, so the lookup runs when the user leaves it.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Persistencia;

namespace Visao.Cadastro
{
    public partial class fmCST : Form
    {

        /// <summary>
        /// This instance is used only for GetLargura and GetAltura in Pesquisa; every other
        /// data-access call here is static.
        /// </summary>
        Persistencia.Cadastro.CSTDAL dal = new Persistencia.Cadastro.CSTDAL();
        /// <summary>
        /// Filled during Load. Its flags are compared with "S" to decide what the operator may
        /// search, include, alter, delete or view.
        /// </summary>
        Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();

        public fmCST()
        {
            InitializeComponent();
        }
        
        private void fmCSTs_Load(object sender, EventArgs e)
        {

            // Index 0 is a placeholder that does nothing when selected. Setting it here raises
            // SelectedIndexChanged, which ignores it.
            cmFuncoes.Items.Insert(0, "+ Funções");
            cmFuncoes.Items.Insert(1, "Pesquisar");
            cmFuncoes.Items.Insert(2, "Listar");
            cmFuncoes.SelectedItem = "+ Funções";

            // Operators whose liberation is "T" skip the group permission read, so permissao keeps
            // the values it was constructed with.
            if (Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T") == false)
            {
                Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmCST", permissao);
            }
            // The grid is filled only when searching is allowed, and only after the permission
            // read above.
            if (permissao.Pesquisar.Equals("S"))
                Mostragem();

            // Each combo shows nome and stores codigo as SelectedValue, which is what goes into
            // the model. For example, choosing "COFINS" gives CodImposto "COF".
            var imposto = new[]{
                new { nome = "ICMS", codigo = "ICMS" },
                new { nome = "IPI", codigo = "IPI" },
                new { nome = "ISS", codigo = "ISS" },
                new { nome = "PIS", codigo = "PIS" },
                new { nome = "COFINS", codigo = "COF" },
                new { nome = "IImport", codigo = "II" }

            };
            cmImposto.DataSource = imposto;
            cmImposto.DisplayMember = "nome";
            cmImposto.ValueMember = "codigo";

            var es = new[]{
                new { nome = "Entrada", codigo = "E" },
                new { nome = "Saída", codigo = "S" }

            };
            cmES.DataSource = es;
            cmES.DisplayMember = "nome";
            cmES.ValueMember = "codigo";

            var tributado = new[]{
                new { nome = "Sim", codigo = "S" },
                new { nome = "Não", codigo = "N" }

            };
            cmTributado.DataSource = tributado;
            cmTributado.DisplayMember = "nome";
            cmTributado.ValueMember = "codigo";
        }

        private void fmCSTs_KeyPress(object sender, KeyPressEventArgs e)
        {
            // With KeyPreview on, the form sees Enter before the focused control. It marks the key
            // as handled and sends Tab instead, so Enter moves to the next field.
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }

            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                this.Close();
            }
        }

        private void cmCSTs_KeyDown(object sender, KeyEventArgs e)
        {
            // F11 and F12 both open the same search dialog.
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }

        private void cmCodigo_Leave(object sender, EventArgs e)
        {

            Modelo.Cadastro.CST mCST = new Modelo.Cadastro.CST();
            mCST.CodImposto = cmImposto.SelectedValue.ToString();
            mCST.EntSai = cmES.SelectedValue.ToString();
            mCST.Codigo = cmCodigo.Text;
            // The form treats an empty result from Ler as "record exists". Any other string means
            // it was not found.
            string resultado = Persistencia.Cadastro.CSTDAL.Ler(mCST);
            if (resultado.Equals(""))
            {
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S"))
                    cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S"))
                    cmExcluir.Enabled = true;
                // Stored values are copied into the fields only if the operator has at least one
                // of these four rights.
                if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
                {
                    cmContraPartida.Text = mCST.ContraPartida.ToString();
                    cmDescricao.Text = mCST.Descricao.ToString();
                    cmTributado .SelectedValue = mCST.Tributado;
                }
            }
            else
            {
                // Each check that returns a non-empty message marks its control with an error
                // icon. The three checks are independent, so several icons can appear at once.
                if (Persistencia.Cadastro.CSTDAL.ConsistirCodigo(cmCodigo.Text) != "")
                {
                    cmErro.SetError(cmCodigo, "Código Inválido.");
                }
                 if (Persistencia.Cadastro.CSTDAL.ConsistirImposto(cmImposto.SelectedValue.ToString()) != "")
                {
                    cmErro.SetError(cmImposto, "Imposto Inválido..");
                }
                if (Persistencia.Cadastro.CSTDAL.ConsistirEntSai(cmES.SelectedValue.ToString()) != "")
                {
                    cmErro.SetError(cmES, "Entrada / Saída Inválido..");
                }
                // "Incluir" on the button switches Confirmar into insert mode.
                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S"))
                    cmEditar.Enabled = true;
            }
        }

        private void cmDescricao_Leave(object sender, EventArgs e)
        {
            // The error is cleared before the check, so a corrected value loses its icon.
            cmErro.SetError(cmDescricao, "");
            if (Persistencia.Cadastro.CSTDAL.ConsistirDescricao(cmDescricao.Text) != "")
            {
                cmErro.SetError(cmDescricao, "Descrição inválida.");
            }
        }

        private void cmCPartida_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmContraPartida, "");
            if (Persistencia.Cadastro.CSTDAL.ConsistirContraPartida(cmContraPartida.Text) != "")
            {
                cmErro.SetError(cmContraPartida, "Contra partida inválida.");
            }
        }

        private void cmTributado_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmTributado, "");
            if (Persistencia.Cadastro.CSTDAL.ConsistirTributado(cmTributado.SelectedValue.ToString()) != "")
            {
                cmErro.SetError(cmTributado, "Tributado? inválido.");
            }
        }

        #region "BOTOES"

        private void cmEditar_Click(object sender, EventArgs e)
        {
            // The button text set by cmCodigo_Leave selects the operation.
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
        /// Runs one of three operations. "INCL" inserts, "ALTE" updates and "EXCL" deletes. Each
        /// first checks whether the record exists, and any exception is shown in a message box.
        /// </summary>
        private void Confirmar(string operacao)
        {

            try
            {
                string res;
                Modelo.Cadastro.CST mCST = new Modelo.Cadastro.CST();
                mCST.EntSai = cmES.SelectedValue.ToString();
                mCST.CodImposto = cmImposto.SelectedValue.ToString();
                mCST.Codigo = cmCodigo.Text;
                res = Persistencia.Cadastro.CSTDAL.Ler(mCST);
                // Insert needs the key to be absent (Ler non-empty), while alter and delete need
                // it present (Ler empty). For example, an empty Ler with "INCL" stops here with
                // "Já existe.".
                if (res.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!res.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!res.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                // DIVISAO 
                if (operacao.Equals("EXCL"))
                {
                    // Deletion skips field validation and only asks for confirmation.
                    DialogResult result = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        res = Persistencia.Cadastro.CSTDAL.Excluir(mCST);
                        if (res == "")
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(res, "Erro na exclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // The grid is refreshed even when the user answers No.
                    Mostragem();
                    cmCodigo.Focus();
                    return;
                }
                // Validation messages are joined into one string. Any non-empty result stops the
                // save and returns focus to the code box without a message, leaving the leave
                // handlers' error icons as the only feedback.
                res = "";
                res = res + Persistencia.Cadastro.CSTDAL.ConsistirCodigo(cmCodigo.Text);
                res = res + Persistencia.Cadastro.CSTDAL.ConsistirImposto(cmImposto.SelectedValue.ToString());
                res = res + Persistencia.Cadastro.CSTDAL.ConsistirEntSai(cmES.SelectedValue.ToString());
                res = res + Persistencia.Cadastro.CSTDAL.ConsistirDescricao(cmDescricao.Text);
                res = res + Persistencia.Cadastro.CSTDAL.ConsistirContraPartida(cmContraPartida.Text);
                res = res + Persistencia.Cadastro.CSTDAL.ConsistirTributado(cmTributado.SelectedValue.ToString());
                if (!string.IsNullOrEmpty(res))
                {
                    cmCodigo.Focus();
                    return;
                }
                // The full model is built only after all checks pass.
                mCST.Codigo = cmCodigo.Text;
                mCST.CodImposto= cmImposto.SelectedValue.ToString();
                mCST.EntSai = cmES.SelectedValue.ToString();
                mCST.Descricao = cmDescricao.Text;
                mCST.ContraPartida = cmContraPartida.Text;
                mCST.Tributado = cmTributado.SelectedValue.ToString();
                if (operacao.Equals("INCL"))
                {
                    res = Persistencia.Cadastro.CSTDAL.Incluir(mCST);
                    if (res == "")
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(res, "Erro na inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    res = Persistencia.Cadastro.CSTDAL.Alterar(mCST);
                    if (res == "")
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(res, "Erro na alteração", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // The grid is reloaded after an insert or update, whether it succeeded or not.
                Mostragem();
                cmCodigo.Focus();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
        #region "EXIBIR E TABELA"

        private void cmTabela_Click(object sender, EventArgs e)
        {
            if (cmTabela.CurrentRow == null) return;
            // On these drop-down-list combos, setting Text selects the item whose display text
            // matches. Focus goes to the code box so the record lookup runs when the user leaves
            // it.
            cmImposto.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
            cmES.Text = cmTabela.CurrentRow.Cells[1].Value.ToString();
            cmCodigo.Text = cmTabela.CurrentRow.Cells[2].Value.ToString();

            cmCodigo.Focus();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "Pesquisar" and "Listar" open the same search dialog.
            string resultado = cmFuncoes.Text;

            if (resultado.Equals("Pesquisar"))
            {
                Pesquisa();
            }
            if (resultado.Equals("Listar"))
            {
                Pesquisa();
            }
        }

        private void Mostragem()
        {
            DataSet tabela = new DataSet();
            tabela.Clear();
            // Fills the DataSet using the form's query; the grid binds to its "Pesquisa" table.
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(Persistencia.Cadastro.CSTDAL.GetQuery(), tabela);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            cmTabela.DataSource = null;
            cmTabela.DataSource = tabela;
            cmTabela.DataMember = "Pesquisa";
            tabela.Dispose();
        }

        private void Pesquisa()
        {
            // Opens a modal search using this form's name, permission screen, query and the window
            // size from dal.
            FmPesquisa fm = new FmPesquisa(Persistencia.Cadastro.CSTDAL.GetNome(), Persistencia.Cadastro.CSTDAL.GetTelaPermissao(), Persistencia.Cadastro.CSTDAL.GetQuery(), dal.GetLargura(), dal.GetAltura());
            fm.ShowDialog();
            // An empty return is treated as no selection, so the fields are left unchanged.
            if (!fm.GetRetorno().Equals(""))
            {
                // Only the code is filled in. Tax and entry/exit keep their current selections for
                // the lookup that runs when the code box is left.
                cmCodigo.Text = fm.GetRetorno();
                cmCodigo.Focus();
            }

            // The dialog is disposed only after its return value has been read.
            fm.Dispose();
        }

        #endregion

    }

}
