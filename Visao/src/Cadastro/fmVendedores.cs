/*
 * Windows Forms screen for maintaining salesperson and buyer records (Vendedor), keyed by a code
 * of up to six characters. Load fills the fixed-choice combos from inline arrays and the lookup
 * combos from database queries, reads the operator's permissions and lists existing records in the
 * grid. Leaving the code box looks the record up through VendedorDAL.Ler and switches the edit
 * button between inclusion and alteration, while most fields' Leave handlers mark bad input with
 * the error provider. Confirmar re-reads the record, runs every VendedorDAL check, copies the form
 * into a Vendedor and includes, alters or deletes it, then relists the grid. The grid, the search
 * dialog and the F1/F11/F12 keys only put a code into the code box; the record is loaded when
 * focus leaves that box.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Persistencia.Cadastro;
using Servico;
using Modelo.Cadastro;
using Modelo;

namespace Visao.Cadastro
{
    public partial class fmVendedores : Form
    {
        /// <summary>
        /// Instance used only for the query, name, screen and height getters that feed the grid and
        /// the search dialog; record reads, checks and writes go through static VendedorDAL
        /// methods.
        /// </summary>
        VendedorDAL dal = new VendedorDAL();
        /// <summary>
        /// Permission flags, each compared with "S"; filled at load and read by Load and
        /// cmCodigo_Leave to decide what the operator may list, see and change.
        /// </summary>
        Permissao permissao = new Permissao();

        DataSet ds = new DataSet();

        public fmVendedores()
        {
            InitializeComponent();
        }

        private void fmVendedores_Load(object sender, EventArgs e)
        {
            // The first entry is a placeholder: binding the list selects it and raises
            // SelectedIndexChanged, and its value "." matches no action, so nothing opens on load.
            var mFuncoes = new[] {
				new { nome = "+ Funções ", codigo = ".", },
				new { nome = "Pesquisar e Listar ", codigo="Pesquisar"}
			};
            cmFuncoes.DataSource = mFuncoes;
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";

            // Operators whose release flag is "T" skip the permission read, so permissao keeps
            // whatever its constructor set; every other operator gets the flags stored for their
            // group and this form's name.
            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                PermissaoDAL.Ler(Comum.OperadorGrupo, "fmVendedores", permissao);
            }

            // The grid is filled here only when the operator may search; otherwise it stays empty
            // until an inclusion, alteration or deletion calls Mostragem.
            if (permissao.Pesquisar.Equals("S")) Mostragem();

            // For the fixed-choice combos the codes, not the names, are what SelectedValue
            // returns, what Confirmar saves into the Vendedor and what cmCodigo_Leave selects by.
            var mPessoa = new[] {
				new { nome = "Física", codigo = "F",},
				new { nome = "Jurídica", codigo="J"}
			};
            cmPessoa.DataSource = mPessoa;
            cmPessoa.DisplayMember = "nome";
            cmPessoa.ValueMember = "codigo";

            var mStatus = new[] {
				new { nome = "Ativo", codigo = "A",},
                new { nome = "Inativo", codigo="I"}
			};
            cmStatus.DataSource = mStatus;
            cmStatus.DisplayMember = "nome";
            cmStatus.ValueMember = "codigo";

            var mTipo = new[]{
				new { nome = "Interno", codigo = "I"},
				new { nome = "Externo", codigo="E"},
				new { nome = "Gerente", codigo="G"},
				new { nome = "Representante", codigo="R"},
				new { nome = "Promotor", codigo="P"},
				new { nome = "Comprador", codigo="C"}
			};
            cmTipo.DataSource = mTipo;
            cmTipo.DisplayMember = "nome";
            cmTipo.ValueMember = "codigo";

            // Only regions of type VD or VF are offered as territories. The combo keeps the
            // DataTable as its source, so the list stays in place after the set is disposed.
            DataSet dsTerritorio = new DataSet();
            PesquisaDAL.Pesquisar("select Nome, Codigo from Regioes where Tipo = 'VD' or Tipo = 'VF' ", dsTerritorio);
            cmTerritorio.DataSource = dsTerritorio.Tables[0];
            cmTerritorio.DisplayMember = "Nome";
            cmTerritorio.ValueMember = "Codigo";
            dsTerritorio.Dispose();

            // The value is the state's Sigla; Confirmar trims it before checking and saving it.
            DataSet dsEstados = new DataSet();
            PesquisaDAL.Pesquisar("select Nome, Sigla from Estados ", dsEstados);
            cmEstado.DataSource = dsEstados.Tables[0];
            cmEstado.DisplayMember = "Nome";
            cmEstado.ValueMember = "Sigla";
            dsEstados.Dispose();

            // Each lookup combo shows Nome and yields Codigo, which is the form in which
            // cmCodigo_Leave restores it and Confirmar saves it.
            DataSet dsFilial = new DataSet();
            PesquisaDAL.Pesquisar("select Nome, Codigo from Filiais ", dsFilial);
            cmFilial.DataSource = dsFilial.Tables[0];
            cmFilial.DisplayMember = "Nome";
            cmFilial.ValueMember = "Codigo";
            dsFilial.Dispose();

            DataSet dsEquipes = new DataSet();
            PesquisaDAL.Pesquisar("select Nome, Codigo from Equipes ", dsEquipes);
            cmEquipe.DataSource = dsEquipes.Tables[0];
            cmEquipe.DisplayMember = "Nome";
            cmEquipe.ValueMember = "Codigo";
            dsEquipes.Dispose();

            DataSet dsOperador = new DataSet();
            PesquisaDAL.Pesquisar("select Nome, Codigo from Operadores ", dsOperador);
            cmOpVinculado.DataSource = dsOperador.Tables[0];
            cmOpVinculado.DisplayMember = "Nome";
            cmOpVinculado.ValueMember = "Codigo";
            dsOperador.Dispose();
        }

        /// <summary>
        /// With KeyPreview set, the form sees keys first: Enter is swallowed and replaced by a Tab
        /// so it moves to the next control in tab order, which also fires the Leave checks of the
        /// control being left; Escape closes the form.
        /// </summary>
        private void fmVendedores_KeyPress(object sender, KeyPressEventArgs e)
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
        /// F11 and F12 open the search from any control, while F1 works only from the code box.
        /// </summary>
        private void fmVendedores_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }

        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            // Clears a previous "Código Inválido." mark while the code is being edited.
            cmErro.SetError(cmCodigo, "");
        }

        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            // Ler fills the Vendedor passed in and returns an empty string when the code exists;
            // any other text is treated here as not found.
            Vendedor mVendedor = new Vendedor();
            mVendedor.Codigo = cmCodigo.Text;
            String retorno = VendedorDAL.Ler(mVendedor);

            if (retorno.Equals(""))
            {
                // The button text is the mode: cmEditar_Click sends "ALTE" for "Alterar" and
                // "INCL" for "Incluir". Both buttons are disabled first so only the permissions
                // granted below re-enable them.
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;

                // Any one of the four permissions is enough to show the record's values; without
                // them the fields are not filled.
                if (permissao.Incluir.Equals("S") ||
                    permissao.Alterar.Equals("S") ||
                    permissao.Excluir.Equals("S") ||
                    permissao.Exibir.Equals("S"))
                {

                    cmNome.Text = mVendedor.Nome;
                    cmNomeReduzido.Text = mVendedor.NomeReduzido;
                    cmCNPJ.Text = mVendedor.CNPJ;
                    cmInscEst.Text = mVendedor.InscEst;
                    cmTipoDoc.Text = mVendedor.TipoDoc;
                    cmDoc.Text = mVendedor.Doc;

                    cmEndereco.Text = mVendedor.Endereco.Logradouro;
                    cmBairro.Text = mVendedor.Endereco.Bairro;
                    cmCidade.Text = mVendedor.Endereco.Cidade;
                    cmCEP.Text = mVendedor.Endereco.CEP;

                    cmTelefone.Text = mVendedor.Telefone;
                    cmCelular.Text = mVendedor.Celular;
                    cmFax.Text = mVendedor.Fax;
                    cmEMail.Text = mVendedor.EMail;
                    // Combo selections are made by stored code, so they match only codes present
                    // in the lists loaded at start.
                    cmEstado.SelectedValue = mVendedor.Endereco.Estado;
                    cmTerritorio.SelectedValue = mVendedor.CodTerritorio;

                    cmPessoa.SelectedValue = mVendedor.Pessoa;
                    cmStatus.SelectedValue = mVendedor.Status;
                    cmFilial.SelectedValue = mVendedor.CodFilial;
                    cmEquipe.SelectedValue = mVendedor.CodEquipe;
                    cmTipo.SelectedValue = mVendedor.Tipo;
                    cmOpVinculado.SelectedValue = mVendedor.CodOpVinculado;
                }
            }
            else
            {
                // For a code that is not found, the box is marked only if the code itself fails
                // its check. The input fields are left as they are, so an inclusion starts from
                // whatever they show, and deletion stays disabled.
                String retorno1 = VendedorDAL.ConsistirCodigo(cmCodigo.Text);
                if (!retorno1.Equals(""))
                {
                    cmErro.SetError(cmCodigo, "Código Inválido.");
                }

                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
            }
        }

        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 here opens the same search as the form-wide F11 and F12.
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

        /// <summary>
        /// The designer attaches this handler to cmNomeReduzido.Leave. It checks the short name, up
        /// to 15.
        /// </summary>
        private void cmNomeReduzido_Leave(object sender, EventArgs e)
        {
            // Each Leave check clears the mark first so a corrected value loses its old error; the
            // mark only warns and neither keeps focus nor blocks Confirmar, which runs its own
            // checks.
            cmErro.SetError(cmNomeReduzido, "");
            String retorno2 = Util.ConsistirAlfa(cmNomeReduzido.Text, 15);
            if (!retorno2.Equals(""))
            {
                cmErro.SetError(cmNomeReduzido, "Nome Inválido.");
            }
        }

        private void cmCNPJ_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCNPJ, "");
            // Uses the same VendedorDAL check as Confirmar, so this mark and the save agree for
            // the CNPJ.
            String retorno2 = VendedorDAL.ConsistirCNPJ(cmCNPJ.Text);
            if (!retorno2.Equals(""))
            {
                cmErro.SetError(cmCNPJ, "CNPJ Inválido.");
            }
        }

        private void cmInscEst_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmInscEst, "");
            // The registration is checked against the state currently selected in cmEstado;
            // changing the state afterwards does not re-run this check, but Confirmar checks the
            // pair again.
            String retorno2 = VendedorDAL.ConsistirInscricao(cmInscEst.Text, cmEstado.SelectedValue.ToString());
            if (!retorno2.Equals(""))
            {
                cmErro.SetError(cmInscEst, "Inscrição estadual Inválido.");
            }
        }

        private void cmTerritorio_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmTerritorio, "");
            // The territory is checked by its selected code through the same DAL method Confirmar
            // uses.
            if (!VendedorDAL.ConsistirTerritorio(cmTerritorio.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(cmTerritorio, "Território de vendas Inválido.");
            }
        }

        private void cmFilial_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmFilial, "");
            // The branch is checked by its selected code through the same DAL method Confirmar
            // uses.
            if (!VendedorDAL.ConsistirFilial(cmFilial.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(cmFilial, "Filial inválida.");
            }
        }

        private void cmEndereco_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmEndereco, "");
            // The free-text fields use Util checks with a per-field length, here 33 for the
            // address; Confirmar applies the VendedorDAL checks instead of these.
            String retorno2 = Util.ConsistirAlfaBranco(cmEndereco.Text, 33);
            if (!retorno2.Equals(""))
            {
                cmErro.SetError(cmEndereco, "Endereço Inválido.");
            }
        }

        private void cmBairro_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmBairro, "");
            String retorno2 = Util.ConsistirAlfaBranco(cmBairro.Text, 15);
            if (!retorno2.Equals(""))
            {
                cmErro.SetError(cmBairro, "Bairro Inválido.");
            }
        }

        private void cmCidade_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCidade, "");
            String retorno2 = Util.ConsistirAlfaBranco(cmCidade.Text, 20);
            if (!retorno2.Equals(""))
            {
                cmErro.SetError(cmCidade, "Cidade Inválida.");
            }
        }

        private void cmCEP_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCEP, "");
            String retorno2 = Util.ConsistirAlfaBranco(cmCEP.Text, 10);
            if (!retorno2.Equals(""))
            {
                cmErro.SetError(cmCEP, "CEP Inválido.");
            }
        }

        private void cmEstado_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmEstado, "");
            String retorno2 = VendedorDAL.ConsistirEstado(cmEstado.SelectedValue.ToString());
            if (!retorno2.Equals(""))
            {
                cmErro.SetError(cmEstado, "Estado Inválido.");
            }
        }

        private void cmNome_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNome, "");
            // The full name allows up to 40 characters, the same as the box's MaxLength.
            String retorno2 = Util.ConsistirAlfa(cmNome.Text, 40);
            if (!retorno2.Equals(""))
            {
                cmErro.SetError(cmNome, "Razão Fiscal Inválida.");
            }
        }

        private void cmEMail_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmEMail, "");
            String retorno2 = Util.ConsistirAlfaBranco(cmEMail.Text, 30);
            if (!retorno2.Equals(""))
            {
                cmErro.SetError(cmEMail, "EMail Inválido.");
            }
        }

        private void cmTipoDoc_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmTipoDoc, "");
            String retorno2 = Util.ConsistirAlfaBranco(cmTipoDoc.Text, 14);
            if (!retorno2.Equals(""))
            {
                cmErro.SetError(cmTipoDoc, "Tipo Documento Inválido.");
            }
        }

        private void cmDoc_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmDoc, "");
            String retorno2 = Util.ConsistirAlfaBranco(cmDoc.Text, 14);
            if (!retorno2.Equals(""))
            {
                cmErro.SetError(cmDoc, "Documento Inválido.");
            }
        }

        private void cmTelefone_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmTelefone, "");
            String retorno2 = Util.ConsistirAlfaBranco(cmTelefone.Text, 12);
            if (!retorno2.Equals(""))
            {
                cmErro.SetError(cmTelefone, "Telefone Inválido.");
            }
        }

        private void cmCelular_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCelular, "");
            String retorno2 = Util.ConsistirAlfaBranco(cmCelular.Text, 12);
            if (!retorno2.Equals(""))
            {
                cmErro.SetError(cmCelular, "Celular Inválido.");
            }
        }

        private void cmFax_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmFax, "");
            // Fax is the only field whose Leave check is skipped when empty, so a blank fax never
            // shows a mark; Confirmar still passes it to ConsistirFax.
            if (!cmFax.Text.Equals(""))
            {
                String retorno2 = Util.ConsistirAlfaBranco(cmFax.Text, 14);
                if (!retorno2.Equals(""))
                {
                    cmErro.SetError(cmFax, "Fax Inválido.");
                }
            }
        }

        // ---------------------------------------------------
        // Editar
        // ---------------------------------------------------
        private void cmEditar_Click(object sender, EventArgs e)
        {
            // Chooses the operation from the text that cmCodigo_Leave last set on the button.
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
            // Deletion is confirmed inside Confirmar, after the record is re-read.
            Confirmar("EXCL");
        }

        /// <summary>
        /// operacao is "INCL", "ALTE" or "EXCL". The record is looked up again at click time rather
        /// than trusting what cmCodigo_Leave found, so including a code that now exists, or
        /// altering or deleting one that doesn't, stops with a message and focus back on the code
        /// box.
        /// </summary>
        private void Confirmar(String operacao)
        {
            try
            {
                String retorno;
                Vendedor mVendedor = new Vendedor();
                mVendedor.Codigo = cmCodigo.Text;
                retorno = VendedorDAL.Ler(mVendedor);

                if (retorno.Equals("") && operacao.Equals("INCL"))
                {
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
                if (operacao.Equals("EXCL"))
                {
                    // A No answer skips the deletion but still relists the grid and refocuses the
                    // code box.
                    DialogResult result = MessageBox.Show("Foi solicitada uma exclusão. Confirma?",
                                                                  "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        retorno = VendedorDAL.Excluir(mVendedor);
                        if (retorno.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(retorno, "Falha na exclusão. ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    Mostragem();
                    cmCodigo.Focus();
                    return;
                }
                // Verificar dados -------------------------------------------------
                retorno = "";

                retorno = retorno + VendedorDAL.ConsistirCodigo(cmCodigo.Text);
                retorno = retorno + VendedorDAL.ConsistirNome(cmNome.Text);
                retorno = retorno + VendedorDAL.ConsistirNomeReduzido(cmNomeReduzido.Text);
                retorno = retorno + VendedorDAL.ConsistirCNPJ(cmCNPJ.Text);
                retorno = retorno + VendedorDAL.ConsistirInscricao(cmInscEst.Text, cmEstado.SelectedValue.ToString());
                retorno = retorno + VendedorDAL.ConsistirTipoDoc(cmTipoDoc.Text);
                retorno = retorno + VendedorDAL.ConsistirDoc(cmDoc.Text);
                retorno = retorno + VendedorDAL.ConsistirEndereco(cmEndereco.Text);
                retorno = retorno + VendedorDAL.ConsistirBairro(cmBairro.Text);
                retorno = retorno + VendedorDAL.ConsistirCidade(cmCidade.Text);
                retorno = retorno + VendedorDAL.ConsistirCEP(cmCEP.Text);
                // The state code is trimmed here and when saved, but not in the registration check
                // above.
                retorno = retorno + VendedorDAL.ConsistirEstado(cmEstado.SelectedValue.ToString().Trim());
                retorno = retorno + VendedorDAL.ConsistirTerritorio(cmTerritorio.SelectedValue.ToString());
                retorno = retorno + VendedorDAL.ConsistirPessoa(cmPessoa.SelectedValue.ToString());
                retorno = retorno + VendedorDAL.ConsistirStatus(cmStatus.SelectedValue.ToString());
                retorno = retorno + VendedorDAL.ConsistirFilial(cmFilial.SelectedValue.ToString());
                retorno = retorno + VendedorDAL.ConsistirEquipe(cmEquipe.SelectedValue.ToString());
                retorno = retorno + VendedorDAL.ConsistirTipo(cmTipo.SelectedValue.ToString());
                retorno = retorno + VendedorDAL.ConsistirTelefone(cmTelefone.Text);
                retorno = retorno + VendedorDAL.ConsistirCelular(cmCelular.Text);
                retorno = retorno + VendedorDAL.ConsistirFax(cmFax.Text);
                retorno = retorno + VendedorDAL.ConsistirEMail(cmEMail.Text);
                retorno = retorno + VendedorDAL.ConsistirOpVinculado(cmOpVinculado.SelectedValue.ToString());

                if (!retorno.Equals(""))
                {
                    MessageBox.Show("Consistência: " + retorno, "Erro. ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                // mVendedor is the object Ler filled, so an alteration overwrites its loaded
                // values with the form's; the country is always set to "BRASIL".
                mVendedor.Codigo = cmCodigo.Text;
                mVendedor.Nome = cmNome.Text;
                mVendedor.NomeReduzido = cmNomeReduzido.Text;
                mVendedor.CNPJ = cmCNPJ.Text;
                mVendedor.InscEst = cmInscEst.Text;
                mVendedor.TipoDoc = cmTipoDoc.Text;
                mVendedor.Doc = cmDoc.Text;
                mVendedor.Endereco.Logradouro = cmEndereco.Text;
                mVendedor.Endereco.Bairro = cmBairro.Text;
                mVendedor.Endereco.Cidade = cmCidade.Text;
                mVendedor.Endereco.CEP = cmCEP.Text;
                mVendedor.Endereco.Estado = cmEstado.SelectedValue.ToString().Trim();
                mVendedor.Endereco.Pais = "BRASIL";
                mVendedor.CodTerritorio = cmTerritorio.SelectedValue.ToString();
                mVendedor.Pessoa = cmPessoa.SelectedValue.ToString();
                mVendedor.Status = cmStatus.SelectedValue.ToString();
                mVendedor.CodFilial = cmFilial.SelectedValue.ToString();
                mVendedor.CodEquipe = cmEquipe.SelectedValue.ToString();
                mVendedor.Tipo = cmTipo.SelectedValue.ToString();
                mVendedor.Telefone = cmTelefone.Text;
                mVendedor.Celular = cmCelular.Text;
                mVendedor.Fax = cmFax.Text;
                mVendedor.EMail = cmEMail.Text;
                mVendedor.CodOpVinculado = cmOpVinculado.SelectedValue.ToString();

                // Inclusion and alteration each report success or show the text the DAL returned;
                // the grid is relisted afterwards either way.
                if (operacao.Equals("INCL"))
                {
                    retorno = VendedorDAL.Incluir(mVendedor);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Falha na inclusão. ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                if (operacao.Equals("ALTE"))
                {
                    retorno = VendedorDAL.Alterar(mVendedor);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Falha na alteração. ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                Mostragem();
                cmCodigo.Focus();
            }
            catch (Exception ex)
            {
                // Any exception in the lookup, the checks or the DAL calls, such as a combo with
                // no selection, ends in this message box instead of leaving the handler.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmTabela_Click(object sender, EventArgs e)
        {
            // A click outside any row leaves CurrentRow null. The first cell is taken as the code,
            // and focusing the code box means the record loads through cmCodigo_Leave once focus
            // moves on.
            if (cmTabela.CurrentRow == null) return;
            cmCodigo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
            cmCodigo.Focus();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is the codigo of the chosen item. The event fires only on a change, so
            // picking the search item again right after using it opens nothing until another item
            // is chosen.
            String codigo = cmFuncoes.SelectedValue.ToString();

            if (codigo.Equals("Pesquisar"))
            {
                Pesquisa();
            }
        }

        private void Mostragem()
        {
            // A fresh set is built on each call; this local set hides the field of the same name.
            DataSet ds = new DataSet();
            ds.Clear();
            PesquisaDAL.Pesquisar(dal.GetQuery(), ds);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            cmTabela.DataSource = null;
            cmTabela.DataSource = ds;
            // The grid reads the table named "Pesquisa" from the set, so the fill must create it
            // under that name.
            cmTabela.DataMember = "Pesquisa";
            ds.Dispose();
        }

        private void Pesquisa()
        {
            // Opens the shared search dialog with this DAL's name, permission screen, F1 query,
            // the value 800 and its height.
            FmPesquisa mPesquisa = new FmPesquisa(
                dal.GetNome(),
                dal.GetTelaPermissao(),
                dal.GetQueryF1(),
                800,
                dal.GetAltura()
                );
            mPesquisa.ShowDialog();
            // An empty return means nothing was chosen and the code box is left untouched;
            // otherwise the chosen code is put there and focused so leaving it loads the record.
            // The dialog is disposed explicitly because a form shown with ShowDialog is not
            // disposed when it closes.
            if (!mPesquisa.GetRetorno().Equals(""))
            {
                cmCodigo.Text = mPesquisa.GetRetorno();
                cmCodigo.Focus();
            }
            mPesquisa.Dispose();

        }
    }
}
