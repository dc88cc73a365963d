/*
 * Maintains cost-centre records in a form. A code is loaded, its fields are filled and checked,
 * and CCustoDAL is asked to include, alter or delete it. On load the form reads the operator's
 * rights, fills the function menu and the lookup combos, and may list every cost centre in
 * cmLista. Leaving cmCodigo sets the mode: if CCustoDAL.Ler finds the code, the Editar button
 * reads "Alterar" and the record and its product balances are shown; otherwise it reads "Incluir".
 * Confirmar uses that caption, checks again that the code exists, re-runs every field check and
 * refreshes the list after each write. The search paths (F1 in the code box, F11/F12 anywhere, or
 * the menu) only place a code in cmCodigo and focus it, so the record is read when focus next
 * leaves that box.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Persistencia.Cadastro;
using Modelo.Cadastro;

namespace Visao.Cadastro
{
    public partial class fmCCustos : Form
    {
        /// <summary>
        /// Used only to configure the search dialog in Pesquisa. Record reads, writes and field
        /// checks go through static CCustoDAL methods.
        /// </summary>
        CCustoDAL dal = new CCustoDAL();
        /// <summary>
        /// Rights are compared with "S". When the operator's release flag is "T", PermissaoDAL.Ler
        /// is skipped and the flags keep whatever values a new Permissao starts with.
        /// </summary>
        Permissao permissao = new Permissao();
        DataSet ds = new DataSet();

        public fmCCustos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the controls in order: function menu, rights, cost-centre list, then the fixed and
        /// database-backed combos. Setting SelectedItem to "+ Funções" raises
        /// cmFuncoes_SelectedIndexChanged, but that text matches none of its branches, so nothing
        /// opens.
        /// </summary>
        private void fmCCustos_Load(object sender, EventArgs e)
        {
            cmFuncoes.Items.Insert(0, "+ Funções");
            cmFuncoes.Items.Insert(1, "Pesquisar");
            cmFuncoes.Items.Insert(2, "Listar");
            cmFuncoes.Items.Insert(3, "Grupos de C de Custo");
            cmFuncoes.SelectedItem = "+ Funções";

            // Only operators whose release flag is not "T" have their group's rights for this form
            // read into permissao.
            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                PermissaoDAL.Ler(Comum.OperadorGrupo, "fmCCustos", permissao);
            }

            // The cost-centre list at the bottom is filled only for operators allowed to search.
            if (permissao.Pesquisar.Equals("S"))
                Mostragem();

            // With ValueMember "codigo", SelectedValue gives the one-letter code rather than the
            // shown name. For example, picking "Segregador" yields "S", the same letter
            // Mostragem's SQL turns back into a name.
            var tipo = new[]
            {
                new { nome = "Produtivo", codigo = "P" },
                new { nome = "Adiministrativo", codigo = "A" },
                new { nome = "Segregador", codigo = "S" },
                new { nome = "Terceiro", codigo = "T" }
             };
            cmTipo.DataSource = tipo;
            cmTipo.DisplayMember = "nome";
            cmTipo.ValueMember = "codigo";

            // Status works the same way: "Ativo" maps to "A" and "Inativo" to "I", and
            // cmCodigo_Leave selects the entry by the record's letter.
            var status = new[]
            {
                new { nome = "Ativo", codigo = "A" },
                new { nome = "Inativo", codigo = "I" }
             };
            cmStatus.DataSource = status;
            cmStatus.DisplayMember = "nome";
            cmStatus.ValueMember = "codigo";

            // cmGrupo and cmFilial show Nome but carry Codigo as their value. cmCodigo_Leave sets
            // that value from the record, and Confirmar reads it back as a string.
            DataSet dsGrupo = new DataSet();
            PesquisaDAL.Pesquisar("select Nome, Codigo from CCustosGrupos ", dsGrupo);
            cmGrupo.DataSource = dsGrupo.Tables[0];
            cmGrupo.DisplayMember = "Nome";
            cmGrupo.ValueMember = "Codigo";
            dsGrupo.Dispose();

            DataSet ds = new DataSet();
            PesquisaDAL.Pesquisar("select Nome, Codigo from Filiais ", ds);
            cmFilial.DataSource = ds.Tables[0];
            cmFilial.DisplayMember = "Nome";
            cmFilial.ValueMember = "Codigo";
            ds.Dispose();

            // Estado uses Sigla for both display and value, so Text and SelectedValue hold the
            // same abbreviation. Confirmar stores Text.
            DataSet ds3 = new DataSet();
            PesquisaDAL.Pesquisar("select Nome, Sigla from Estados ", ds3);
            cmEstado.DataSource = ds3.Tables[0];
            cmEstado.DisplayMember = "Sigla";
            cmEstado.ValueMember = "Sigla";
            ds3.Dispose();
        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys before the focused control. Enter is marked
        /// handled and replaced by a Tab, moving to the next field. Escape closes the form at once,
        /// without saving what is typed.
        /// </summary>
        private void fmCCustos_KeyPress(object sender, KeyPressEventArgs e)
        {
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

        /// <summary>
        /// Because of KeyPreview, F11 or F12 opens the search dialog whichever control has focus.
        /// </summary>
        private void fmCCustos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }

        /// <summary>
        /// Clears the "Código Inválido." mark set by cmCodigo_Leave, so it does not linger while a
        /// new code is typed.
        /// </summary>
        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            cmErro.SetError(cmCodigo, "");
        }

        /// <summary>
        /// An empty message from CCustoDAL.Ler means the code exists and the model has been filled.
        /// Both buttons are first disabled, then enabled only for rights marked "S", so the state
        /// left by a previous code is not kept. The fields are filled only if at least one of
        /// Incluir, Alterar, Excluir or Exibir is "S". Without those rights only the button state
        /// changes.
        /// </summary>
        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            var model = new CCusto();
            model.Codigo = cmCodigo.Text;
            var msg = CCustoDAL.Ler(model);
            if (msg.Equals(""))
            {
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S"))
                    cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S"))
                    cmExcluir.Enabled = true;
                if (permissao.Incluir.Equals("S") ||
                    permissao.Alterar.Equals("S") ||
                    permissao.Excluir.Equals("S") ||
                    permissao.Exibir.Equals("S"))
                {
                    cmNome.Text = model.Nome;
                    cmNomeReduzido.Text = model.NomeReduzido;
                    cmEndereco.Text = model.Endereco.Logradouro;
                    cmBairro.Text = model.Endereco.Bairro;
                    cmCidade.Text = model.Endereco.Cidade;
                    cmCEP.Text = model.Endereco.CEP;
                    cmResponsavel.Text = model.Responsavel;
                    cmContato.Text = model.Contato;
                    cmTelefone.Text = model.Telefone;
                    cmFax.Text = model.Fax;
                    // "N2" uses the current culture's separators. For example, 1500 shows as
                    // 1.500,00 under a Brazilian culture, and Confirmar's decimal.Parse reads it
                    // back under the same culture.
                    cmLimite.Text = model.Limite.ToString("N2");
                    cmFornecedor.Text = model.CodFornecedor;
                    // CCustoDAL keeps the supplier's and the operator group's codes: their names are
                    // read by those codes, and stay blank when a code is blank.
                    Clifor fornecedor = new Clifor();
                    fornecedor.Codigo = model.CodFornecedor;
                    if (!fornecedor.Codigo.Equals("")) CliforDAL.Ler(fornecedor);
                    cmFornecedorNome.Text = fornecedor.NomeReduzido;
                    cmGrupoExclusivo.Text = model.CodGrupoExclusivo;
                    OperadorGrupo grupoExclusivo = new OperadorGrupo();
                    grupoExclusivo.Codigo = model.CodGrupoExclusivo;
                    grupoExclusivo.Nome = "";
                    if (!grupoExclusivo.Codigo.Equals("")) OperadorGrupoDAL.Ler(grupoExclusivo);
                    cmGrupoExclusivoNome.Text = grupoExclusivo.Nome;
                    // The combos are matched by value: codes for Grupo, Filial, Tipo and Status,
                    // and the abbreviation for Estado.
                    cmGrupo.SelectedValue = model.CodGrupo;
                    cmEstado.SelectedValue = model.Estado;
                    cmStatus.SelectedValue = model.Status;
                    cmTipo.SelectedValue = model.Tipo;
                    cmFilial.SelectedValue = model.CodFilial;
                    // The stock list is refreshed only here. When the code is not found, the else
                    // branch leaves cmEstoque and the field boxes holding what they showed before.
                    Extracao();
                }
            }
            else
            {
                // For an unknown code, only its format is checked. The form still switches to
                // include mode even when the error mark is set, and only an operator with Incluir
                // gets the button enabled.
                msg = CCustoDAL.ConsistirCodigo(cmCodigo.Text);
                if (!msg.Equals(""))
                {
                    cmErro.SetError(cmCodigo, "Código Inválido.");
                }
                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S"))
                    cmEditar.Enabled = true;
            }
        }

        /// <summary>
        /// F1 in the code box opens the same search as F11/F12.
        /// </summary>
        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

        /// <summary>
        /// Each Leave handler follows the same pattern: clear the mark, run the matching CCustoDAL
        /// check, and show a fixed message if anything comes back. The check's own text is dropped
        /// here and is shown only by Confirmar, which joins all of them.
        /// </summary>
        private void cmNome_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNome, "");
            var msg = CCustoDAL.ConsistirNome(cmNome.Text);
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmNome, "Nome Inválido.");
            }
        }

        private void cmNomeReduzido_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNomeReduzido, "");
            var msg = CCustoDAL.ConsistirNomeReduzido(cmNomeReduzido.Text);
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmNomeReduzido, "Nome Reduzido Inválido.");
            }
        }

        private void cmGrupo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmGrupo, "");
            var msg = CCustoDAL.ConsistirGrupo(cmGrupo.SelectedValue.ToString());
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmGrupo, "Grupo de C Custo Inválido.");
            }
        }

        /// <summary>
        /// Unlike the other handlers, an empty address is not checked on leaving. Confirmar calls
        /// ConsistirEndereco even when the text is empty.
        /// </summary>
        private void cmEndereco_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmEndereco, "");
            if (!cmEndereco.Text.Equals(""))
            {
                string msg = CCustoDAL.ConsistirEndereco(cmEndereco.Text);
                if (!msg.Equals(""))
                {
                    cmErro.SetError(cmEndereco, "Endereço Inválido.");
                }
            }
        }

        private void cmBairro_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmBairro, "");
            var msg = CCustoDAL.ConsistirBairro(cmBairro.Text);
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmBairro, "Bairro Inválido.");
            }
        }

        private void cmCidade_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCidade, "");
            var msg = CCustoDAL.ConsistirCidade(cmCidade.Text);
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmCidade, "Cidade Inválida.");
            }
        }

        private void cmCEP_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCEP, "");
            var msg = CCustoDAL.ConsistirCEP(cmCEP.Text);
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmCEP, "CEP Inválido.");
            }
        }

        private void cmEstado_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmEstado, "");
            string msg = CCustoDAL.ConsistirEstado(cmEstado.Text);
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmEstado, "Estado Inválido.");
            }
        }

        private void cmStatus_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmStatus, "");
            var msg = CCustoDAL.ConsistirStatus(cmStatus.Text);
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmStatus, "Status Inválido.");
            }
        }

        private void cmFilial_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmFilial, "");
            var msg = CCustoDAL.ConsistirFilial(cmFilial.SelectedValue.ToString());
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmFilial, "Filial Inválida.");
            }
        }

        private void cmTipo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmTipo, "");
            var msg = CCustoDAL.ConsistirTipo(cmTipo.SelectedValue.ToString());
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmTipo, "Tipo de C Custo inválido.");
            }
        }

        private void cmContato_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmContato, "");
            string msg = CCustoDAL.ConsistirContato(cmContato.Text);
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmContato, "Contato Inválido.");
            }
        }

        private void cmResponsavel_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmResponsavel, "");
            string msg = CCustoDAL.ConsistirResponsavel(cmResponsavel.Text);
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmResponsavel, "Nome Responsável Inválido.");
            }
        }

        private void cmTelefone_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmTelefone, "");
            string msg = CCustoDAL.ConsistirTelefone(cmTelefone.Text);
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmTelefone, "Telefone Inválido.");
            }
        }

        private void cmFax_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmFax, "");
            string msg = CCustoDAL.ConsistirFax(cmFax.Text);
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmFax, "Fax Inválido.");
            }
        }

        private void cmLimite_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmLimite, "");
            string msg = CCustoDAL.ConsistirLimite(cmLimite.Text);
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmLimite, "Limite de Gastos Inválido.");
            }
        }

        /// <summary>
        /// Only the code is checked here. The name label beside it is filled by cmCodigo_Leave, not
        /// by typing a new code.
        /// </summary>
        private void cmFornecedor_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmFornecedor, "");
            var msg = CCustoDAL.ConsistirFornecedor(cmFornecedor.Text);
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmFornecedor, "Fornecedor Inválido.");
            }
        }

        /// <summary>
        /// As with the supplier, cmGrupoExclusivoNome is not refreshed when this code changes.
        /// </summary>
        private void cmGrupoExclusivo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmGrupoExclusivo, "");
            var msg = CCustoDAL.ConsistirGrupoExclusivo(cmGrupoExclusivo.Text);
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmGrupoExclusivo, "Grupo Exclusivo de Operadores Inválido.");
            }
        }

        /// <summary>
        /// The caption set by cmCodigo_Leave picks the operation. Only "Incluir" means include; any
        /// other caption, including the designer's initial "Editar", is sent as an alteration.
        /// </summary>
        private void cmEditar_Click(object sender, EventArgs e)
        {
            if (cmEditar.Text.Equals("Incluir"))
            {
                Confirmar("INCL");
            }
            else
            {
                Confirmar("ALTE");
            }
        }

        /// <summary>
        /// Deletion takes the code from cmCodigo; Confirmar checks again that it exists and asks
        /// before deleting.
        /// </summary>
        private void cmExcluir_Click(object sender, EventArgs e)
        {
            Confirmar("EXCL");
        }

        /// <summary>
        /// Checks existence again at click time, so including an existing code, or altering or
        /// deleting a missing one, stops with a message and returns focus to the code. Delete asks
        /// for confirmation and skips field checks. Include and alter run every field check, save,
        /// then refresh the list. Any exception, such as decimal.Parse rejecting cmLimite's text,
        /// is caught and shown in a message box.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                string msg;

                var model = new CCusto();
                model.Codigo = cmCodigo.Text;
                // The same model is reused. After a successful Ler it holds the stored record, and
                // the assignments further down overwrite its fields before an alteration.
                msg = CCustoDAL.Ler(model);
                if (msg.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!msg.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!msg.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (operacao.Equals("EXCL"))
                {
                    DialogResult result = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result == DialogResult.Yes)
                    {
                        msg = CCustoDAL.Excluir(model);
                        if (msg.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(msg, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // The list is rebuilt and focus returned to the code whether the answer was
                    // Yes or No.
                    Mostragem();
                    cmCodigo.Focus();
                    return;
                }
                // msg held Ler's result until here. It is reset so only field-check messages are
                // gathered.
                msg = "";
                msg += CCustoDAL.ConsistirCodigo(cmCodigo.Text);
                msg += CCustoDAL.ConsistirNome(cmNome.Text);
                msg += CCustoDAL.ConsistirNomeReduzido(cmNomeReduzido.Text);
                msg += CCustoDAL.ConsistirGrupo(cmGrupo.SelectedValue.ToString());
                msg += CCustoDAL.ConsistirEndereco(cmEndereco.Text);
                msg += CCustoDAL.ConsistirBairro(cmBairro.Text);
                msg += CCustoDAL.ConsistirCidade(cmCidade.Text);
                msg += CCustoDAL.ConsistirCEP(cmCEP.Text);
                msg += CCustoDAL.ConsistirEstado(cmEstado.Text);
                msg += CCustoDAL.ConsistirStatus(cmStatus.SelectedValue.ToString());
                msg += CCustoDAL.ConsistirFilial(cmFilial.SelectedValue.ToString());
                msg += CCustoDAL.ConsistirTipo(cmTipo.SelectedValue.ToString());
                msg += CCustoDAL.ConsistirResponsavel(cmResponsavel.Text);
                msg += CCustoDAL.ConsistirContato(cmContato.Text);
                msg += CCustoDAL.ConsistirTelefone(cmTelefone.Text);
                msg += CCustoDAL.ConsistirFax(cmFax.Text);
                msg += CCustoDAL.ConsistirLimite(cmLimite.Text);
                msg += CCustoDAL.ConsistirFornecedor(cmFornecedor.Text);
                msg += CCustoDAL.ConsistirGrupoExclusivo(cmGrupoExclusivo.Text);
                // Any non-empty check blocks the write. All messages are joined in one box after
                // "Consistência ", and the form keeps what was typed.
                if (!msg.Equals(""))
                {
                    MessageBox.Show("Consistência " + msg, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Text values are stored as typed, except the supplier and exclusive-group codes,
                // which are trimmed. The country is always set to "BRASIL".
                model.Codigo = cmCodigo.Text;
                model.Nome = cmNome.Text;
                model.NomeReduzido = cmNomeReduzido.Text;
                model.CodGrupo = cmGrupo.SelectedValue.ToString();
                model.Endereco.Logradouro = cmEndereco.Text;
                model.Endereco.Bairro = cmBairro.Text;
                model.Endereco.Cidade = cmCidade.Text;
                model.Endereco.CEP = cmCEP.Text;
                model.Estado = cmEstado.Text;
                model.Endereco.Pais = "BRASIL";
                model.Status = cmStatus.SelectedValue.ToString();
                model.CodFilial = cmFilial.SelectedValue.ToString();
                model.Tipo = cmTipo.SelectedValue.ToString();
                model.Responsavel = cmResponsavel.Text;
                model.Contato = cmContato.Text;
                model.Telefone = cmTelefone.Text;
                model.Fax = cmFax.Text;
                // Parses the text that ConsistirLimite has already checked. If parsing still
                // fails, the catch block shows the exception's message and nothing is saved.
                model.Limite = decimal.Parse(cmLimite.Text);
                model.CodFornecedor = cmFornecedor.Text.Trim();
                model.CodGrupoExclusivo = cmGrupoExclusivo.Text.Trim();

                // operacao is "INCL" or "ALTE" here, so only one of the two blocks below runs.
                if (operacao.Equals("INCL"))
                {
                    msg = CCustoDAL.Incluir(model);
                    if (msg.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(msg, "Erro....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    msg = CCustoDAL.Alterar(model);
                    if (msg.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(msg, "Erro na alteração", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // After an include or alteration the list is rebuilt even if the DAL returned an
                // error.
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

        /// <summary>
        /// Copies the first column (the code) of the first selected row into cmCodigo and focuses
        /// it. The record is read when focus next leaves that box.
        /// </summary>
        private void cmLista_Click(object sender, EventArgs e)
        {
            cmCodigo.Text = cmLista.SelectedItems[0].SubItems[0].Text;
            cmCodigo.Focus();
        }

        /// <summary>
        /// "Pesquisar" and "Listar" open the same search dialog. The menu is not reset to "+
        /// Funções" afterwards, so picking the same entry again does not raise this event.
        /// </summary>
        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            var escolha = cmFuncoes.Text;
            if (escolha.Equals("Pesquisar"))
            {
                Pesquisa();
            }
            if (escolha.Equals("Listar"))
            {
                Pesquisa();
            }
            if (escolha.Equals("Grupos de C de Custo"))
            {
                // The group maintenance form is shown modally and disposed afterwards. cmGrupo is
                // not reloaded here, so groups added there appear in the combo only when this form
                // loads again.
                fmCCustosGrupos tela = new fmCCustosGrupos();
                tela.ShowDialog();
                tela.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds cmLista from scratch: columns and rows are cleared, then four columns are
        /// added, with one row per cost centre ordered by code. The SQL maps the type letters P, A
        /// and S to names and shows any other letter as "Terceiro". The branch is shown as its
        /// code, a space and its name. Because of the join in the where clause, cost centres whose
        /// branch code has no row in Filiais are left out.
        /// </summary>
        private void Mostragem()
        {
            DataSet ds = new DataSet();
            ds.Clear();
            string nsql = " select" +
                        "        CCustos.Codigo," +
                        "        CCustos.Nome," +
                        "        case" +
                        "            when CCustos.Tipo = 'P' then 'Produtivo'" +
                        "            when CCustos.Tipo = 'A' then 'Administrativo'" +
                        "            when CCustos.Tipo = 'S' then 'Segregador'" +
                        "            else 'Terceiro'" +
                        "        end as Tipo," +
                        "        CCustos.Filial + ' ' + Filiais.Nome as Filial" +

                        "   from CCustos, Filiais" +
                        "  where Filiais.Codigo = CCustos.Filial" +
                        "  order by CCustos.Codigo ";
            PesquisaDAL.Pesquisar(nsql, ds);
            cmLista.Columns.Clear();
            cmLista.Items.Clear();
            cmLista.Columns.Add("Código", 50, HorizontalAlignment.Left);
            cmLista.Columns.Add("Nome", 200, HorizontalAlignment.Left);
            cmLista.Columns.Add("Tipo", 70, HorizontalAlignment.Left);
            cmLista.Columns.Add("Filial", 150, HorizontalAlignment.Left);
            // Reads the table named "Pesquisa" from the DataSet filled by PesquisaDAL.Pesquisar,
            // whereas fmCCustos_Load uses Tables[0].
            DataTable dt = ds.Tables["Pesquisa"];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                var item = new ListViewItem(dr["Codigo"].ToString());
                item.SubItems.Add(dr["Nome"].ToString());
                item.SubItems.Add(dr["Tipo"].ToString());
                item.SubItems.Add(dr["Filial"].ToString());
                cmLista.Items.Add(item);
            }
            ds.Dispose();
        }

        /// <summary>
        /// Fills cmEstoque with the products that have a non-zero balance in the cost centre typed
        /// in cmCodigo, ordered by product code. Columns and rows are cleared first, so each call
        /// replaces the list.
        /// </summary>
        private void Extracao()
        {
            DataSet ds = new DataSet();
            ds.Clear();
            // The code is trimmed and its single quotes doubled before it goes into the SQL
            // literal. For example, A'1 becomes 'A''1'.
            string nsql = " select Produtos.Codigo," +
                        "         Produtos.Nome, " +
                        "         ProdutosCCustos.Saldo" +
                        "    from Produtos, ProdutosCCustos" +
                        "   where ProdutosCCustos.CCusto = '" + cmCodigo.Text.Trim().Replace("'", "''") + "'" +
                        "     and Produtos.Seq = ProdutosCCustos.SeqProduto" +
                        "     and ProdutosCCustos.Saldo <> 0" +
                        "  order by Produtos.Codigo ";
            PesquisaDAL.Pesquisar(nsql, ds);
            cmEstoque.Columns.Clear();
            cmEstoque.Items.Clear();
            cmEstoque.Columns.Add("Código", 80, HorizontalAlignment.Left);
            cmEstoque.Columns.Add("Nome", 230, HorizontalAlignment.Left);
            cmEstoque.Columns.Add("Saldo", 70, HorizontalAlignment.Right);
            DataTable dt = ds.Tables["Pesquisa"];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                var item = new ListViewItem(dr["Codigo"].ToString());
                item.SubItems.Add(dr["Nome"].ToString());
                // The balance is read back from its string form with decimal.Parse under the
                // current culture and shown with four decimals. For example, 2.5 becomes 2,5000
                // under a Brazilian culture.
                item.SubItems.Add(decimal.Parse(dr["Saldo"].ToString()).ToString("N4"));
                cmEstoque.Items.Add(item);
            }
            ds.Dispose();
        }

        /// <summary>
        /// Opens FmPesquisa with the title, permission form, query and height supplied by dal, and
        /// a fixed width of 800. An empty return leaves cmCodigo unchanged. Otherwise the chosen
        /// code is placed there and focused, and the dialog is disposed after its result is read.
        /// </summary>
        private void Pesquisa()
        {
            var tela = new FmPesquisa(dal.GetNome(), dal.GetTelaPermissao(), dal.GetQueryF1(), 800, dal.GetAltura());
            tela.ShowDialog();
            if (!tela.GetRetorno().Equals(""))
            {
                cmCodigo.Text = tela.GetRetorno();
                cmCodigo.Focus();
            }
            tela.Dispose();
        }
    }
}
