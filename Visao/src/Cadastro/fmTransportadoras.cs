/*
 * Maintains carrier records through one form: leaving the code box loads a record through
 * TransportadoraDAL.Ler and fills the fields, and each field runs its own Consistir check when it
 * loses focus. The Editar button's text ("Incluir" or "Alterar") is the state shared between
 * loading and saving, and its click handler turns that text into an operation code for Confirmar.
 * Confirmar reads the record again, runs every check together, writes through the DAL and then
 * calls Mostragem to rebuild the list. The permission object read at load decides which buttons
 * turn on and whether fields are filled.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Persistencia.Cadastro;
using Modelo.Cadastro;

namespace Visao.Cadastro
{
    public partial class fmTransportadoras : Form
    {
        /// <summary>
        /// Used only for its instance size getters, which size the search dialog; everything else
        /// on TransportadoraDAL is called statically.
        /// </summary>
        TransportadoraDAL dal = new TransportadoraDAL();
        /// <summary>
        /// Filled at load from the operator group and this form's name; its "S" flags gate the
        /// buttons and field filling in cmCodigo_Leave.
        /// </summary>
        Permissao permissao = new Permissao();
        DataSet ds = new DataSet();
        public fmTransportadoras()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Binds every fixed-choice combo to an inline array of name/code pairs, loads the state
        /// list from the database, and ends by filling the list view through Mostragem.
        /// </summary>
        private void fmTransportadoras_Load(object sender, EventArgs e)
        {
            // The first entry, with code ".", is what shows at first, so the search runs only when
            // the operator picks the second entry; picking it again without changing the selection
            // fires no event.
            cmFuncoes.DataSource = new[]
               {
                new { nome="+ Funções ", codigo="."},
                new { nome="Pesquisar e Listar ", codigo="Pesquisar"},
            };

            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";
            // Permissions are read only when the operator's release flag is not "T"; otherwise the
            // object keeps whatever its constructor set.
            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                PermissaoDAL.Ler(Comum.OperadorGrupo, "fmTransportadoras", permissao);       // Ler a permissão para o operador e programa
            }

            // Each ValueMember code here is what gets stored in the record and checked by
            // ConsistirTipo, and cmCodigo_Leave selects an entry by matching the stored code
            // against these values.
            cmTipo.DataSource = new[]
               {
                new { nome="Cliente ou Sem Frete", codigo="C"},
                new { nome="Transportadora", codigo="T"},
                new { nome="Autônomo", codigo="A"},
                new { nome="Próprio", codigo="P"},
            };

            cmTipo.DisplayMember = "nome";
            cmTipo.ValueMember = "codigo";

            cmStatus.DataSource = new[]
               {
                new { nome="Ativo", codigo="A"},
                new { nome="Inativo", codigo="I"},
            };

            cmStatus.DisplayMember = "nome";
            cmStatus.ValueMember = "codigo";

            cmVia.DataSource = new[]
               {
                new { nome="Rodoviária", codigo="R"},
                new { nome="Aérea", codigo="A"},
                new { nome="Marítima", codigo="M"},
                new { nome="Ferroviária", codigo="F"},
            };

            cmVia.DisplayMember = "nome";
            cmVia.ValueMember = "codigo";




            // Codes run 0 to 4 and then 9, so a stored code outside this set leaves the combo on
            // its current entry when a record is loaded.
            CmFretes.DataSource = new[]
            {
                new { nome="CIF", codigo="0"},
                new { nome="FOB", codigo="1"},
                new { nome="FOB Terceiros", codigo="2"},
                new { nome="Transp Próprio Remetente", codigo="3"},
                new { nome="Transp Próprio Destinatário", codigo="4"},
                new { nome="Sem Ocorrência de Transporte", codigo="9"}
            };


            CmFretes.DisplayMember = "nome";
            CmFretes.ValueMember = "codigo";

            //Estados
            DataSet ds2 = new DataSet();
            // Both display and value are the state abbreviation, so the stored Estado string must
            // match a Sigla exactly for the combo to select it.
            PesquisaDAL.Pesquisar("select Nome, Sigla from Estados ", ds2);

            // The combo keeps its own reference to the table, so the DataSet is disposed right
            // after binding.
            cmEstado.DataSource = ds2.Tables[0];
            cmEstado.DisplayMember = "Sigla";
            cmEstado.ValueMember = "Sigla";
            ds2.Dispose();
            Mostragem();
        }
        /// <summary>
        /// KeyPreview is set on the form, so these keys reach the form before the focused control.
        /// </summary>
        private void fmTransportadoras_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Handled is set before the Tab is sent so Enter does not also reach the control; the
            // Tab moves focus on, which fires the Leave check of the field just left.
            if (e.KeyChar.CompareTo((Char)Keys.Enter) == 0)
            {
                e.Handled = true;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((Char)Keys.Escape) == 0)
            {
                Close();
            }
        }
        /// <summary>
        /// F11 and F12 open the search from anywhere on the form; F1 does the same only inside the
        /// code box.
        /// </summary>
        private void fmTransportadoras_KeyDown(System.Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }
        /// <summary>
        /// Clears the code's error mark when focus comes back, so an old "Código Inválido." does
        /// not stay while a new code is typed.
        /// </summary>
        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            cmErro.SetError(this.cmCodigo, "");
        }
        /// <summary>
        /// Wired to both Leave and Click of the code box, so clicking into it also runs the lookup.
        /// </summary>
        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            Transportadora Registro = new Transportadora();
            Registro.Codigo = cmCodigo.Text;
            // An empty returned string means the record was found and Registro was filled; any
            // other text is taken as not found.
            String erros = TransportadoraDAL.Ler(Registro);
            if (erros.Equals(""))
            {
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                // Both buttons are first disabled and then turned on only by an "S" flag, so a
                // missing permission leaves them off.
                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;
                // Fields are filled only when the operator holds at least one permission;
                // otherwise the button states change but the screen keeps its previous values.
                if (permissao.Incluir.Equals("S") ||
                    permissao.Alterar.Equals("S") ||
                    permissao.Excluir.Equals("S") ||
                    permissao.Exibir.Equals("S"))
                {
                    // Cadastro
                    cmNome.Text = Registro.Nome;
                    cmPlaca.Text = Registro.Placa;
                    cmEndereco.Text = Registro.Endereco.Logradouro;
                    cmMunicipio.Text = Registro.Endereco.CodMunicipio;
                    // Combos are set by SelectedValue, which matches their ValueMember codes; a
                    // code absent from the list leaves the previous selection in place.
                    cmEstado.SelectedValue = Registro.Endereco.Estado;
                    cmStatus.SelectedValue = Registro.Status;
                    cmTipo.SelectedValue = Registro.Tipo;
                    cmVia.SelectedValue = Registro.Via;
                    cmFornecedor.Text = Registro.Fornecedor.Codigo;
                    cmFornecedorNome.Text = Registro.Fornecedor.Nome;

                    cmEspecieVeiculo.Text = Registro.EspecieVeiculo;
                    cmTipoVeiculo.Text = Registro.TipoVeiculo;
                    cmMarcaVeiculo.Text = Registro.MarcaVeiculo;
                    cmModeloVeiculo.Text = Registro.ModeloVeiculo;
                    cmCorVeiculo.Text = Registro.CorVeiculo;
                    cmAnoVeiculo.Text = Registro.AnoVeiculo;
                    cmANTT.Text = Registro.ANTT;
                    // Peso and Cubagem are shown through ToString, and Confirmar reads them back
                    // with decimal.Parse, so the text must round-trip under the current culture.
                    cmPeso.Text = Registro.Peso.ToString();
                    cmCubagem.Text = Registro.Cubagem.ToString();
                    // Trimmed so a padded stored code such as "1 " still matches the combo value
                    // "1" (FOB).
                    CmFretes.SelectedValue = Registro.Cifob.ToString().Trim();
                }

            }
            else
            {
                // A code that is not found is flagged only when it also fails ConsistirCodigo; a
                // well-formed new code gets no error and becomes an insert.
                if (!TransportadoraDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(this.cmCodigo, "Código Inválido.");

                }
                // This text is what cmEditar_Click reads to choose between insert and update, so
                // it has to be set on both branches.
                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;


            }
        }
        /// <summary>
        /// F1 search is bound only to the code box; a chosen code is written back here and loaded
        /// when focus leaves.
        /// </summary>
        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

        /// <summary>
        /// Each field handler follows the same pattern: clear the field's mark, call its Consistir
        /// check, and set a message with the typed text if the check returns anything.
        /// </summary>
        private void cmNome_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNome, "");
            String erros = TransportadoraDAL.ConsistirNome(cmNome.Text);
            if (!erros.Equals(""))
            {
                cmErro.SetError(cmNome, "Nome Inválido. " + cmNome.Text);
            }
        }
        private void cmPlaca_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmPlaca, "");
            String erros = TransportadoraDAL.ConsistirPlaca(cmPlaca.Text);
            if (!erros.Equals(""))
            {
                cmErro.SetError(cmPlaca, "Placa Inválida. " + cmPlaca.Text);
            }
        }

        private void cmMunicipio_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmMunicipio, "");
            String erros = TransportadoraDAL.ConsistirMunicipio(cmMunicipio.Text);
            if (!erros.Equals(""))
            {
                cmErro.SetError(cmMunicipio, "Munícipio Inválido. " + cmMunicipio.Text);
            }
        }

        /// <summary>
        /// Combo checks pass SelectedValue as text, so they validate the code and not the visible
        /// name; with "Rodoviária" selected in Via, "R" is checked.
        /// </summary>
        private void cmEstado_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmEstado, "");
            // SelectedValue comes from the bound Estados table, so these combos always hold a list
            // entry when focus leaves.
            String erros = TransportadoraDAL.ConsistirEstado(cmEstado.SelectedValue.ToString());
            if (!erros.Equals(""))
            {
                cmErro.SetError(cmEstado, "Estado Inválido. " + cmEstado.SelectedValue.ToString());
            }
        }

        private void cmVia_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmVia, "");
            String erros = TransportadoraDAL.ConsistirVia(cmVia.SelectedValue.ToString());
            if (!erros.Equals(""))
            {
                cmErro.SetError(cmVia, "Via Inválida. " + cmVia.SelectedValue.ToString());
            }
        }

        private void cmStatus_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmStatus, "");
            String erros = TransportadoraDAL.ConsistirStatus(cmStatus.SelectedValue.ToString());
            if (!erros.Equals(""))
            {
                cmErro.SetError(cmStatus, "Status Inválido.");
            }
        }


        private void cmTipo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmTipo, "");
            String erros = TransportadoraDAL.ConsistirTipo(cmTipo.SelectedValue.ToString());
            if (!erros.Equals(""))
            {
                cmErro.SetError(cmTipo, "Tipo Inválido.");
            }
        }

        private void cmFornecedor_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmFornecedor, "");
            String erros = TransportadoraDAL.ConsistirFornecedor(cmFornecedor.Text);
            if (!erros.Equals(""))
            {
                cmErro.SetError(cmFornecedor, "Fornecedor Inválido. " + cmFornecedor.Text);
            }
        }
        private void cmEndereco_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmEndereco, "");
            String erros = TransportadoraDAL.ConsistirEndereco(cmEndereco.Text);
            if (!erros.Equals(""))
            {
                cmErro.SetError(cmEndereco, "Endereço Inválido. " + cmEndereco.Text);
            }
        }

        private void cmEspecieVeiculo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmEspecieVeiculo, "");
            String erros = TransportadoraDAL.ConsistirEspecieVeiculo(cmEspecieVeiculo.Text);
            if (!erros.Equals(""))
            {
                cmErro.SetError(cmEspecieVeiculo, "Espécie Veículo Inválido. " + cmEspecieVeiculo.Text);
            }
        }
        private void cmTipoVeiculo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmTipoVeiculo, "");
            String erros = TransportadoraDAL.ConsistirTipoVeiculo(cmTipoVeiculo.Text);
            if (!erros.Equals(""))
            {
                cmErro.SetError(cmTipoVeiculo, "Tipo Veículo Inválido. " + cmTipoVeiculo.Text);
            }
        }
        private void cmMarcaVeiculo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmMarcaVeiculo, "");
            String erros = TransportadoraDAL.ConsistirMarcaVeiculo(cmMarcaVeiculo.Text);
            if (!erros.Equals(""))
            {
                cmErro.SetError(cmMarcaVeiculo, "Marca Veículo Inválido. " + cmMarcaVeiculo.Text);
            }
        }
        private void cmModeloVeiculo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmModeloVeiculo, "");
            String erros = TransportadoraDAL.ConsistirModeloVeiculo(cmModeloVeiculo.Text);
            if (!erros.Equals(""))
            {
                cmErro.SetError(cmModeloVeiculo, "Modelo Veículo Inválido. " + cmModeloVeiculo.Text);
            }
        }
        private void cmCorVeiculo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCorVeiculo, "");
            String erros = TransportadoraDAL.ConsistirCorVeiculo(cmCorVeiculo.Text);
            if (!erros.Equals(""))
            {
                cmErro.SetError(cmCorVeiculo, "Cor Veículo Inválida. " + cmCorVeiculo.Text);
            }
        }
        private void cmAnoVeiculo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmAnoVeiculo, "");
            String erros = TransportadoraDAL.ConsistirAnoVeiculo(cmAnoVeiculo.Text);
            if (!erros.Equals(""))
            {
                cmErro.SetError(cmAnoVeiculo, "Ano Veículo Inválido. " + cmAnoVeiculo.Text);
            }
        }
        private void cmANTT_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmANTT, "");
            String erros = TransportadoraDAL.ConsistirANTT(cmANTT.Text);
            if (!erros.Equals(""))
            {
                cmErro.SetError(cmANTT, "ANTT Inválido. " + cmANTT.Text);
            }
        }
        private void cmPeso_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmPeso, "");
            String erros = TransportadoraDAL.ConsistirPeso(cmPeso.Text);
            if (!erros.Equals(""))
            {
                cmErro.SetError(cmPeso, "Peso Inválido. " + cmPeso.Text);
            }
        }
        private void cmCubagem_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCubagem, "");
            String erros = TransportadoraDAL.ConsistirCubagem(cmCubagem.Text);
            if (!erros.Equals(""))
            {
                cmErro.SetError(cmCubagem, "Cubagem Inválida. " + cmCubagem.Text);
            }
        }

        /// <summary>
        /// Validates the freight code such as "0" for CIF, and the message shows that code rather
        /// than the name.
        /// </summary>
        private void cmFretes_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmFretes, "");
            String erros = TransportadoraDAL.ConsistirCifob(CmFretes.SelectedValue.ToString());
            if (!erros.Equals(""))
            {
                cmErro.SetError(CmFretes, "Frete Inválida. " + CmFretes.SelectedValue.ToString());
            }
        }
        /// <summary>
        /// The operation follows the button text left by cmCodigo_Leave: for example a found code
        /// sets "Alterar", so a click calls Confirmar("ALTE"); any text other than "Incluir" also
        /// leads to "ALTE".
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

        private void cmExcluir_Click(object sender, EventArgs e)
        {
            Confirmar("EXCL");
        }
        /// <summary>
        /// Handles INCL, ALTE and EXCL in one flow: existence check, then delete with confirmation,
        /// or full validation followed by insert or update; every DAL call returns an empty string
        /// on success and a message otherwise.
        /// </summary>
        private void Confirmar(String operacao)
        {
            try
            {
                Transportadora Registro = new Transportadora();
                Registro.Codigo = cmCodigo.Text;

                String erro;

                // The record is read again here instead of trusting the state from cmCodigo_Leave,
                // because the code box may have changed or another user may have added or removed
                // the code since.
                erro = TransportadoraDAL.Ler(Registro);
                // Insert requires that the code does not exist; update and delete require that it
                // does; each failure returns focus to the code box.
                if (erro.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!erro.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!erro.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                // Deletion skips the field checks entirely; the list is rebuilt even when the
                // operator answers No or the delete fails.
                if (operacao.Equals("EXCL"))
                {
                    DialogResult dialogResult = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    {
                        erro = TransportadoraDAL.Excluir(Registro);
                        if (erro.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        }
                        else
                        {
                            MessageBox.Show(erro, "Falha na exclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    Mostragem();
                    cmCodigo.Focus();
                    return;
                }

                // Consistencia dos dados
                erro = "";
                // Every check's message is appended into one string, so all problems are reported
                // together and any non-empty result blocks the save.
                erro += TransportadoraDAL.ConsistirCodigo(cmCodigo.Text);
                erro += TransportadoraDAL.ConsistirNome(cmNome.Text);
                erro += TransportadoraDAL.ConsistirPlaca(cmPlaca.Text);
                erro += TransportadoraDAL.ConsistirEndereco(cmEndereco.Text);
                erro += TransportadoraDAL.ConsistirMunicipio(cmMunicipio.Text);
                erro += TransportadoraDAL.ConsistirEstado(cmEstado.SelectedValue.ToString());
                erro += TransportadoraDAL.ConsistirVia(cmVia.SelectedValue.ToString());
                erro += TransportadoraDAL.ConsistirFornecedor(cmFornecedor.Text);
                erro += TransportadoraDAL.ConsistirStatus(cmStatus.SelectedValue.ToString());
                erro += TransportadoraDAL.ConsistirTipo(cmTipo.SelectedValue.ToString());
                erro += TransportadoraDAL.ConsistirEspecieVeiculo(cmEspecieVeiculo.Text);
                erro += TransportadoraDAL.ConsistirTipoVeiculo(cmTipoVeiculo.Text);
                erro += TransportadoraDAL.ConsistirMarcaVeiculo(cmMarcaVeiculo.Text);
                erro += TransportadoraDAL.ConsistirModeloVeiculo(cmModeloVeiculo.Text);
                erro += TransportadoraDAL.ConsistirCorVeiculo(cmCorVeiculo.Text);
                erro += TransportadoraDAL.ConsistirAnoVeiculo(cmAnoVeiculo.Text);
                erro += TransportadoraDAL.ConsistirANTT(cmANTT.Text);
                erro += TransportadoraDAL.ConsistirPeso(cmPeso.Text);
                erro += TransportadoraDAL.ConsistirCubagem(cmCubagem.Text);
                erro += TransportadoraDAL.ConsistirCifob(CmFretes.SelectedValue.ToString());


                if (!erro.Equals(""))
                {
                    MessageBox.Show("Consistência: " + erro, "Erro. ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                // Registro may already hold the values read by Ler at the top; each field set here
                // overwrites them with what is on screen.
                Registro.Codigo = cmCodigo.Text;
                Registro.Nome = cmNome.Text;
                Registro.Placa = cmPlaca.Text;
                Registro.Endereco.Logradouro = cmEndereco.Text;
                Registro.Endereco.CodMunicipio = cmMunicipio.Text;
                Registro.Endereco.Estado = cmEstado.SelectedValue.ToString();
                Registro.Via = cmVia.SelectedValue.ToString();
                Registro.Fornecedor.Codigo = cmFornecedor.Text;
                Registro.Status = cmStatus.SelectedValue.ToString();
                Registro.Tipo = cmTipo.SelectedValue.ToString();

                Registro.EspecieVeiculo = cmEspecieVeiculo.Text;
                Registro.TipoVeiculo = cmTipoVeiculo.Text;
                Registro.MarcaVeiculo = cmMarcaVeiculo.Text;
                Registro.ModeloVeiculo = cmModeloVeiculo.Text;
                Registro.CorVeiculo = cmCorVeiculo.Text;
                Registro.AnoVeiculo = cmAnoVeiculo.Text;
                Registro.ANTT = cmANTT.Text;
                // decimal.Parse uses the current culture; text that does not parse throws, and the
                // catch below shows its message with nothing saved.
                Registro.Peso = decimal.Parse(cmPeso.Text);
                Registro.Cubagem = decimal.Parse(cmCubagem.Text);
                Registro.Cifob = CmFretes.SelectedValue.ToString();

                // The operation code is exactly INCL or ALTE at this point, since EXCL returned
                // earlier, so just one of these two blocks runs.
                if (operacao.Equals("INCL"))
                {
                    erro = TransportadoraDAL.Incluir(Registro);
                    if (erro.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                    else
                    {
                        MessageBox.Show(erro, "Falha na inclusão. ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    erro = TransportadoraDAL.Alterar(Registro);
                    if (erro.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(erro, "Falha na alteração.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // The list is rebuilt after insert or update whether the DAL call succeeded or
                // not.
                Mostragem();
                cmCodigo.Focus();
            }
            catch (Exception x)
            {
                // Any exception in the flow, including parsing or a DAL failure, ends the
                // operation with only its message shown.
                MessageBox.Show(x.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmTabela_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Acts only on the "Pesquisar" code; the "." placeholder and any other value do nothing.
        /// </summary>
        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            String opcao = cmFuncoes.SelectedValue.ToString();
            if (opcao.Equals("Pesquisar"))
            {
                Pesquisa();
            }
        }
        /// <summary>
        /// Opens the search dialog modally with the name, permission screen, query and size the DAL
        /// supplies, then takes its returned code, if any, into the code box.
        /// </summary>
        private void Pesquisa()
        {
            FmPesquisa tela = new FmPesquisa(TransportadoraDAL.GetNome(), TransportadoraDAL.GetTelaPermissao(), TransportadoraDAL.GetQuery(), dal.GetLargura(), dal.GetAltura());
            tela.ShowDialog();
            // An empty return means nothing was chosen, and the code box keeps its text.
            if (!tela.GetRetorno().Equals(""))
            {
                cmCodigo.Text = tela.GetRetorno();
                // Focus is placed in the code box, so the chosen record loads when the operator
                // leaves it, through cmCodigo_Leave.
                cmCodigo.Focus();
            }
            tela.Dispose();
        }
        /// <summary>
        /// Rebuilds the bottom list from scratch on every call: columns and items are cleared and
        /// recreated from a fresh query, so repeated calls do not duplicate rows.
        /// </summary>
        private void Mostragem()
        {
            DataSet ds = new DataSet();
            ds.Clear();

            // The join on Clientes.Codigo = Transp.Fornecedor lists only carriers whose supplier
            // code exists in Clientes; the case maps type codes to names, and any unknown code is
            // shown as 'Próprio', as 'P' is.
            String sql = " select        Transp.Codigo,        Transp.Nome,        Transp.Placa,        Transp.Fornecedor,        Clientes.Nome as FornecedorNome,        case            when Transp.Tipo = 'C' then 'Cliente/Sem Frete'            when Transp.Tipo = 'A' then 'Autônomo'            when Transp.Tipo = 'T' then 'Transportadora'            when Transp.Tipo = 'P' then 'Próprio'            else 'Próprio'        end as Tipo,        Transp.EspecieVeiculo as Especie   from Transp, Clientes  where Clientes.Codigo = Transp.Fornecedor  order by Transp.Codigo ";
            PesquisaDAL.Pesquisar(sql, ds);
            cmLista.Columns.Clear();
            cmLista.Items.Clear();
            cmLista.Columns.Add("Código", 50, HorizontalAlignment.Left);
            cmLista.Columns.Add("Nome", 150, HorizontalAlignment.Left);
            cmLista.Columns.Add("Fornecedor", 100, HorizontalAlignment.Left);
            cmLista.Columns.Add("Fornecedor Nome", 250, HorizontalAlignment.Left);
            cmLista.Columns.Add("Tipo", 250, HorizontalAlignment.Left);
            cmLista.Columns.Add("Espécie", 200, HorizontalAlignment.Left);


            // Reads the table named "Pesquisa" from the filled DataSet; the six subitems follow
            // the column order added above, and Placa, though selected, is not shown.
            DataTable cm = ds.Tables["Pesquisa"];
            for (int t = 0; t < cm.Rows.Count; t++)
            {
                DataRow row = cm.Rows[t];
                ListViewItem item = new ListViewItem(row["Codigo"].ToString());
                item.SubItems.Add(row["Nome"].ToString());
                item.SubItems.Add(row["Fornecedor"].ToString());
                item.SubItems.Add(row["FornecedorNome"].ToString());
                item.SubItems.Add(row["Tipo"].ToString());
                item.SubItems.Add(row["Especie"].ToString());
                cmLista.Items.Add(item);
            }
            ds.Dispose();
        }
    }
}
