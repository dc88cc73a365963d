/*
 * Maintains portfolio records on a single Windows Forms screen. The user types a code or picks one
 * from the search dialog or the grid. Leaving or clicking the code box reads the record through
 * CarteiraDAL and switches the edit button between "Incluir" and "Alterar". Each input field
 * checks itself on Leave through a CarteiraDAL Consistir method and marks failures on the shared
 * ErrorProvider, and Confirmar repeats every check together before it inserts, updates or deletes.
 * The permission object read at load decides which buttons are enabled and whether a found record
 * is shown. A read-only grid, rebuilt by Mostragem from the Portadores table, only feeds codes
 * back into the code box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Persistencia.Cadastro;
using Modelo.Cadastro;

namespace Visao.Cadastro
{
    public class fmCarteiras : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Its caption doubles as the mode flag: cmCodigo_Leave writes "Incluir" or "Alterar" into
        /// it, and cmEditar_Click reads it back to choose the operation passed to Confirmar.
        /// </summary>
        private System.Windows.Forms.Button cmEditar;
        private System.Windows.Forms.Button cmExcluir;
        private System.Windows.Forms.Button cmSair;
        private System.Windows.Forms.ComboBox cmFuncoes;
        /// <summary>
        /// Holds the key of the record being worked on. Every read, insert and delete in Confirmar
        /// takes its code from this text, not from the grid row or the search dialog.
        /// </summary>
        private System.Windows.Forms.TextBox cmCodigo;
        private System.Windows.Forms.ToolTip cmTip;
        /// <summary>
        /// Shared by all fields. Each Leave handler clears only its own control, so a marker on
        /// another field stays until that field is left again or the code box is entered.
        /// </summary>
        private System.Windows.Forms.ErrorProvider cmErro;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage cmTab;
        private System.Windows.Forms.TextBox cmEMail;
        private System.Windows.Forms.TextBox cmCEP;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox cmEstado;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox cmFax;
        private System.Windows.Forms.TextBox cmCelular;
        private System.Windows.Forms.TextBox cmTelefone;
        private System.Windows.Forms.TextBox cmModelo;
        private System.Windows.Forms.TextBox cmCodigoMunicipio;
        private System.Windows.Forms.TextBox cmCidade;
        private System.Windows.Forms.TextBox cmBairro;
        private System.Windows.Forms.TextBox cmEndereco;
        private System.Windows.Forms.TextBox cmDocumento;
        private System.Windows.Forms.TextBox cmTipoDoc;
        private System.Windows.Forms.TextBox cmInscEst;
        private System.Windows.Forms.TextBox cmNomeReduzido;
        private System.Windows.Forms.TextBox cmNome;
        private System.Windows.Forms.TextBox cmCNPJ;
        private System.Windows.Forms.TextBox cmPrazo;
        private System.Windows.Forms.TextBox cmTaxa;
        private System.Windows.Forms.TextBox cmLimite;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cmTipo;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmStatus;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmPessoa;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Read-only list of all records. Clicking a row only copies its first cell into the code
        /// box; it never edits data directly.
        /// </summary>
        private System.Windows.Forms.DataGridView cmTabela;
        /// <summary>
        /// This instance is used only to size the search dialog through GetLargura and GetAltura;
        /// every other CarteiraDAL call in the form is static.
        /// </summary>
        CarteiraDAL dal = new CarteiraDAL();
        /// <summary>
        /// Filled at load and read afterwards by the load logic and cmCodigo_Leave. Each right is a
        /// flag compared against "S", so any other value counts as not granted.
        /// </summary>
        Permissao permissao = new Permissao();
        DataSet ds = new DataSet();

        public fmCarteiras()
        {
            // Only builds the controls. The lists, the permissions and the grid are set up later
            // by the Load handler.
            InitializeComponent();
        }

        /// <summary>
        /// Fills the menu, reads permissions, loads the grid and binds the three code lists. The
        /// codes bound here must match the CASE labels in Mostragem, or the grid and the combos
        /// will disagree.
        /// </summary>
        private void fmCarteiras_Load(object sender, System.EventArgs e)
        {
            // Item 0 is a placeholder, so choosing it in cmFuncoes_SelectedIndexChanged does
            // nothing.
            cmFuncoes.Items.Insert(0, "+ Funções");
            cmFuncoes.Items.Insert(1, "Pesquisar");
            cmFuncoes.Items.Insert(2, "Listar");
            // Selecting the placeholder moves the index from none to 0, which fires the change
            // handler once; it matches neither menu text and does nothing.
            cmFuncoes.SelectedItem = "+ Funções";
            // Permissions are read only when OperadorLiberacao is not "T"; otherwise permissao
            // keeps whatever values it was constructed with. The screen is looked up under the key
            // "fmPortadores", the same table Mostragem lists.
            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                // permissao is passed in here and is the object the form reads afterwards, so the
                // rights reach the form only through it.
                PermissaoDAL.Ler(Comum.OperadorGrupo, "fmPortadores", permissao);
            }
            // The grid is filled only for users with the Pesquisar right; without it the grid
            // stays empty until a save calls Mostragem.
            if (permissao.Pesquisar.Equals("S"))
                Mostragem();
            // ValueMember "codigo" is what gets saved and validated in Confirmar; DisplayMember
            // "nome" is only shown.
            var _Pessoa = new[]
            {
                new { nome = "Física", codigo = "F" },
                new { nome = "Jurídica", codigo = "J" },
            };
            // The designer left DisplayMember as "None"; it is replaced right after the list is
            // bound.
            cmPessoa.DataSource = _Pessoa;
            cmPessoa.DisplayMember = "nome";
            cmPessoa.ValueMember = "codigo";
            var _Status = new[]
            {
                new { nome = "Ativo", codigo = "A" },
                new { nome = "Inativo", codigo = "I" },
            };
            cmStatus.DataSource = _Status;
            cmStatus.DisplayMember = "nome";
            // Binding a non-empty list selects its first item. On a fresh screen, an insert
            // therefore saves "A" (Ativo) unless the user changes the status.
            cmStatus.ValueMember = "codigo";
            // Any code not listed here still shows as "SPC" in the grid, because the SQL in
            // Mostragem uses an ELSE branch for that label.
            var _Tipo = new[]
            {
                new { nome = "Carteira Própria", codigo = "C" },
                new { nome = "Tesouraria", codigo = "T" },
                new { nome = "Banco", codigo = "B" },
                new { nome = "Cobrador", codigo = "R" },
                new { nome = "Caixa", codigo = "X" },
                new { nome = "Advogado", codigo = "A" },
                new { nome = "SPC", codigo = "S" },
            };
            // The first item is also preselected here, so a new record defaults to "C" for Tipo
            // and, from the list above, "F" for Pessoa.
            cmTipo.DataSource = _Tipo;
            cmTipo.DisplayMember = "nome";
            cmTipo.ValueMember = "codigo";
        }

        /// <summary>
        /// KeyPreview is on, so this runs before the focused control sees the key. Enter is
        /// swallowed and turned into Tab, so the focused field's Leave validation runs as if the
        /// user tabbed out. Escape closes the whole form from any field.
        /// </summary>
        private void fmCarteiras_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // (char)Keys.Enter is 13, the carriage return that the Enter key produces as a
            // KeyChar.
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)
            {
                e.Handled = true;
                // Focus then moves in TabIndex order. For example, Enter in cmNome (TabIndex 3)
                // skips label3 (4) and lands in cmNomeReduzido (5), and cmNome_Leave runs on the
                // way.
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                // Closing discards unsaved edits; nothing on this path calls Confirmar.
                // (char)Keys.Escape is 27.
                Close();
            }
        }

        /// <summary>
        /// F11 and F12 open the same search dialog; F1 does the same only from the code field.
        /// </summary>
        private void fmCarteiras_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // With KeyPreview on, these keys reach the form whichever control has focus. F1 is
            // ignored here and is handled only by cmCodigo_KeyDown.
            if (e.KeyCode.Equals(System.Windows.Forms.Keys.F11))
            {
                Pesquisa();
            }
            if (e.KeyCode.Equals(System.Windows.Forms.Keys.F12))
            {
                Pesquisa();
            }
        }

        private void cmCodigo_Enter(object sender, System.EventArgs e)
        {
            // Clears the marker when the user returns to retype a code. cmCodigo_Leave sets it
            // again only if the new code is not found and also fails the format check.
            cmErro.SetError(cmCodigo, "");
        }

        /// <summary>
        /// Loads the record for the typed code and sets the button mode. This handler is also wired
        /// to the code box's Click event, so clicking into the box reloads too. CarteiraDAL.Ler
        /// returns "" when the record was found.
        /// </summary>
        private void cmCodigo_Leave(object sender, System.EventArgs e)
        {
            // A new Carteira is built on every call so that values from an earlier read cannot
            // carry over; only Codigo is set before the read.
            Carteira _Carteira = new Carteira();
            _Carteira.Codigo = cmCodigo.Text;
            // Any non-empty text, whether the record was missing or the read failed, takes the
            // not-found branch below.
            String _Erro = CarteiraDAL.Ler(_Carteira);
            if (_Erro.Equals(""))
            {
                // Found: the edit button switches to "Alterar" mode, and each button is enabled
                // only for the matching permission.
                cmEditar.Text = "Alterar";
                // Both buttons are disabled first, so a right the user lacks now overrides an
                // enable left over from the previous record.
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S"))
                    cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S"))
                    cmExcluir.Enabled = true;

                // Fields are filled only if the user holds at least one right. When no right is
                // held, the previous record's values stay on screen.
                if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
                {
                    cmNome.Text = _Carteira.Nome;
                    cmNomeReduzido.Text = _Carteira.NomeReduzido;
                    cmCNPJ.Text = _Carteira.CNPJ;
                    cmInscEst.Text = _Carteira.InscEst;
                    cmTipoDoc.Text = _Carteira.TipoDoc;
                    cmDocumento.Text = _Carteira.Doc;
                    cmEndereco.Text = _Carteira.Endereco.Logradouro;
                    cmBairro.Text = _Carteira.Endereco.Bairro;
                    cmCidade.Text = _Carteira.Endereco.Cidade;
                    cmCEP.Text = _Carteira.Endereco.CEP;
                    cmEstado.Text = _Carteira.Endereco.Estado;
                    cmTelefone.Text = _Carteira.Endereco.Telefone;
                    cmCelular.Text = _Carteira.Endereco.Celular;
                    cmFax.Text = _Carteira.Endereco.Fax;
                    cmEMail.Text = _Carteira.Endereco.EMail;
                    // These use the current culture, matching decimal.Parse in Confirmar. In
                    // pt-BR, 1234.5 shows as "1.234,50" and parses back to 1234.50. Taxa keeps 4
                    // decimals, and Prazo is rounded to a whole number for display.
                    cmLimite.Text = _Carteira.Limite.ToString("N2");
                    cmTaxa.Text = _Carteira.Taxa.ToString("N4");
                    // Because N0 rounds, a stored Prazo of 30.6 shows as "31". Saving this record
                    // then parses "31" and writes 31 back.
                    cmPrazo.Text = _Carteira.Prazo.ToString("N0");
                    cmModelo.Text = _Carteira.CodModelo;
                    cmCodigoMunicipio.Text = _Carteira.Endereco.CodMunicipio;
                    // SelectedValue is set last and picks the item by its code; the two Text
                    // assignments before it only affect the shown text.
                    cmTipo.Text = _Carteira.TipoNome;
                    cmTipo.SelectedText = _Carteira.TipoNome;
                    cmTipo.SelectedValue = _Carteira.Tipo;
                    cmStatus.Text = _Carteira.StatusNome;
                    cmStatus.SelectedText = _Carteira.StatusNome;
                    cmStatus.SelectedValue = _Carteira.Status;
                    cmPessoa.Text = _Carteira.PessoaNome;
                    cmPessoa.SelectedText = _Carteira.PessoaNome;
                    cmPessoa.SelectedValue = _Carteira.Pessoa;
                }
            }
            else
            {
                // Not found: the code is checked for format, but the mode still becomes "Incluir"
                // even when the code is invalid. The final check happens in Confirmar.
                if (!CarteiraDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
                {
                    // Only this branch sets the code marker. A found record never shows it,
                    // whatever the format of its code.
                    cmErro.SetError(cmCodigo, "Código Inválido.");
                }
                cmEditar.Text = "Incluir";
                // The fields from the previously shown record are not cleared here. An insert
                // would save those values under the new code unless the user edits them.
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S"))
                    cmEditar.Enabled = true;
            }
        }

        private void cmCodigo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only F1 is handled here. The form-level KeyDown sees the key first through
            // KeyPreview but does nothing for F1.
            if (e.KeyCode.Equals(System.Windows.Forms.Keys.F1))
            {
                Pesquisa();
            }
        }

        /// <summary>
        /// Each Leave handler clears its own error first, so a corrected field loses its marker.
        /// The DAL check methods return "" for valid input.
        /// </summary>
        private void cmTipo_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmTipo, "");
            // The display text, such as "Banco", is checked here, while Confirmar passes the code
            // "B" to the same method. ConsistirTipo therefore receives different input in the two
            // places.
            String _Erro = CarteiraDAL.ConsistirTipo(cmTipo.Text);
            if (!_Erro.Equals(""))
            {
                cmErro.SetError(cmTipo, "Tipo Inválido.");
            }
        }

        private void cmNome_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmNome, "");
            if (!CarteiraDAL.ConsistirNome(cmNome.Text).Equals(""))
            {
                cmErro.SetError(cmNome, "Nome Inválido.");
            }
        }

        private void cmNomeReduzido_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmNomeReduzido, "");
            String _Erro = CarteiraDAL.ConsistirNomeReduzido(cmNomeReduzido.Text);
            if (!_Erro.Equals(""))
            {
                cmErro.SetError(cmNomeReduzido, "Nome reduzido Inválido.");
            }
        }

        private void cmStatus_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmStatus, "");
            // The display text, "Ativo" or "Inativo", is checked here, while Confirmar passes "A"
            // or "I" to the same method.
            String _Erro = CarteiraDAL.ConsistirStatus(cmStatus.Text);
            if (!_Erro.Equals(""))
            {
                cmErro.SetError(cmStatus, "Status Inválido.");
            }
        }

        private void cmCNPJ_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmCNPJ, "");
            String _Erro = CarteiraDAL.ConsistirCNPJ(cmCNPJ.Text);
            if (!_Erro.Equals(""))
            {
                cmErro.SetError(cmCNPJ, "CNPJ Inválido.");
            }
        }

        /// <summary>
        /// The state registration is checked against the current state text. Changing the state
        /// afterwards does not re-run this; only Confirmar checks both together again.
        /// </summary>
        private void cmInscEst_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmInscEst, "");
            String _Erro = CarteiraDAL.ConsistirInscricao(cmInscEst.Text, cmEstado.Text);
            if (!_Erro.Equals(""))
            {
                cmErro.SetError(cmInscEst, "Inscrição estadual Inválido.");
            }
        }

        private void cmEMail_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmEMail, "");
            if (!CarteiraDAL.ConsistirEMail(cmEMail.Text).Equals(""))
            {
                cmErro.SetError(cmEMail, "EMail Inválido.");
            }
        }

        /// <summary>
        /// An empty document type is accepted here, but Confirmar still passes the empty text to
        /// ConsistirTipoDoc.
        /// </summary>
        private void cmTipoDoc_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmTipoDoc, "");
            if (!cmTipoDoc.Text.Equals(""))
            {
                String _Erro = CarteiraDAL.ConsistirTipoDoc(cmTipoDoc.Text);
                if (!_Erro.Equals(""))
                {
                    cmErro.SetError(cmTipoDoc, "Tipo documento Inválido.");
                }
            }
        }

        /// <summary>
        /// Same as the document type: empty is skipped here but still checked on save.
        /// </summary>
        private void cmDocumento_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmDocumento, "");
            if (!cmDocumento.Text.Equals(""))
            {
                String _Erro = CarteiraDAL.ConsistirDoc(cmDocumento.Text);
                if (!_Erro.Equals(""))
                {
                    cmErro.SetError(cmDocumento, "Documento Inválido.");
                }
            }
        }

        private void cmEndereco_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmEndereco, "");
            if (!CarteiraDAL.ConsistirEndereco(cmEndereco.Text).Equals(""))
            {
                cmErro.SetError(cmEndereco, "Endereço Inválido.");
            }
        }

        private void cmBairro_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmBairro, "");
            if (!CarteiraDAL.ConsistirBairro(cmBairro.Text).Equals(""))
            {
                cmErro.SetError(cmBairro, "Bairro Inválido.");
            }
        }

        private void cmCidade_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmCidade, "");
            if (!CarteiraDAL.ConsistirCidade(cmCidade.Text).Equals(""))
            {
                cmErro.SetError(cmCidade, "Cidade Inválida.");
            }
        }

        private void cmEstado_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmEstado, "");
            String _Erro = CarteiraDAL.ConsistirEstado(cmEstado.Text);
            if (!_Erro.Equals(""))
            {
                cmErro.SetError(cmEstado, "Estado Inválido.");
            }
        }

        private void cmCEP_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmCEP, "");
            // The box accepts up to 10 characters, so a CEP typed with a hyphen, such as 12345-678
            // (9 characters), fits; whether it passes is up to ConsistirCEP.
            String _Erro = CarteiraDAL.ConsistirCEP(cmCEP.Text);
            if (!_Erro.Equals(""))
            {
                cmErro.SetError(cmCEP, "CEP Inválido.");
            }
        }

        private void cmCodigoMunicipio_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmCodigoMunicipio, "");
            // The box caps input at 7 characters; any other rule on the municipality code is left
            // to ConsistirMunicipio.
            if (!CarteiraDAL.ConsistirMunicipio(cmCodigoMunicipio.Text).Equals(""))
            {
                cmErro.SetError(cmCodigoMunicipio, "Código de Município Inválido.");
            }
        }

        private void cmPessoa_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmPessoa, "");
            // Like Tipo and Status, this passes "Física" or "Jurídica", whereas Confirmar checks
            // "F" or "J".
            String _Erro = CarteiraDAL.ConsistirPessoa(cmPessoa.Text);
            if (!_Erro.Equals(""))
            {
                cmErro.SetError(cmPessoa, "Pessoa Inválido.");
            }
        }

        private void cmModelo_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmModelo, "");
            if (!CarteiraDAL.ConsistirModelo(cmModelo.Text).Equals(""))
            {
                cmErro.SetError(cmModelo, "Modelo de boleto Inválido.");
            }
        }

        private void cmTelefone_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmTelefone, "");
            if (!CarteiraDAL.ConsistirTelefone(cmTelefone.Text).Equals(""))
            {
                cmErro.SetError(cmTelefone, "Telefone Inválido.");
            }
        }

        private void cmCelular_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmCelular, "");
            if (!CarteiraDAL.ConsistirCelular(cmCelular.Text).Equals(""))
            {
                cmErro.SetError(cmCelular, "Celular Inválido.");
            }
        }

        private void cmFax_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmFax, "");
            if (!CarteiraDAL.ConsistirFax(cmFax.Text).Equals(""))
            {
                cmErro.SetError(cmFax, "Fax de boleto Inválido.");
            }
        }

        private void cmLimite_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmLimite, "");
            // The text is checked as typed and is not reformatted on leave. "1234,5" stays as
            // typed until the record is read again and shown as "1.234,50".
            if (!CarteiraDAL.ConsistirLimite(cmLimite.Text).Equals(""))
            {
                cmErro.SetError(cmLimite, "Limite Inválido.");
            }
        }

        private void cmTaxa_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmTaxa, "");
            // The rate box has no MaxLength, so any length reaches ConsistirTaxa; on save the same
            // text must also pass decimal.Parse.
            if (!CarteiraDAL.ConsistirTaxa(cmTaxa.Text).Equals(""))
            {
                cmErro.SetError(cmTaxa, "Taxa Inválida.");
            }
        }

        private void cmPrazo_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmPrazo, "");
            // The whole number shown after a load passes straight back through this check and
            // through decimal.Parse on save.
            if (!CarteiraDAL.ConsistirPrazo(cmPrazo.Text).Equals(""))
            {
                cmErro.SetError(cmPrazo, "Prazo Inválido.");
            }
        }


        /// <summary>
        /// The mode comes from the button caption set in cmCodigo_Leave. Any caption other than
        /// "Incluir", including the designer's "Editar", is treated as an update.
        /// </summary>
        private void cmEditar_Click(object sender, System.EventArgs e)
        {
            // Until cmCodigo_Leave first runs, the designer caption "Editar" applies and both
            // buttons keep their designer enabled state, so a click here is sent as "ALTE".
            if (cmEditar.Text.Equals("Incluir"))
            {
                Confirmar("INCL");
            }
            else
            {
                Confirmar("ALTE");
            }
        }

        private void cmExcluir_Click(object sender, System.EventArgs e)
        {
            // Confirmar decides on its own whether the delete can proceed, by reading the record
            // again first.
            Confirmar("EXCL");
        }

        /// <summary>
        /// operacao is "INCL", "ALTE" or "EXCL". The record is read again so the action uses the
        /// database state at click time, not the state from when the code field was left.
        /// </summary>
        private void Confirmar(String operacao)
        {
            try
            {
                String _Erro;

                Carteira _Carteira = new Carteira();
                _Carteira.Codigo = cmCodigo.Text;
                _Erro = CarteiraDAL.Ler(_Carteira);
                if (_Erro.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                // Any non-empty result from Ler, including a failed read rather than a missing
                // row, is reported as "Não existe.".
                if (!_Erro.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!_Erro.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                // A delete needs only an existing record and a Yes answer. It skips every field
                // check below and does not refresh the grid.
                if (operacao.Equals("EXCL"))
                {
                    DialogResult resposta = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (resposta == DialogResult.Yes)
                    {
                        // The delete uses the box text. That is the same code that was just read,
                        // since nothing between the read and this call changes the box.
                        _Erro = CarteiraDAL.Excluir(cmCodigo.Text);
                        if (_Erro.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(_Erro, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // Focus returns to the code box whether the user answered Yes or No. On No,
                    // nothing else happens.
                    cmCodigo.Focus();
                    return;
                }

                // Every check returns "" when valid, so the combined text stays empty only if all
                // pass. Failures are shown together in one message. The combos are checked by
                // their code (SelectedValue), not by display text as in the Leave handlers.
                _Erro = "";
                _Erro += CarteiraDAL.ConsistirCodigo(cmCodigo.Text);
                _Erro += CarteiraDAL.ConsistirNome(cmNome.Text);
                _Erro += CarteiraDAL.ConsistirNomeReduzido(cmNomeReduzido.Text);
                // These ToString calls need a selection. A null SelectedValue would throw, and the
                // catch below would show the exception message instead of the check results.
                _Erro += CarteiraDAL.ConsistirPessoa(cmPessoa.SelectedValue.ToString());
                _Erro += CarteiraDAL.ConsistirStatus(cmStatus.SelectedValue.ToString());
                _Erro += CarteiraDAL.ConsistirTipo(cmTipo.SelectedValue.ToString());
                _Erro += CarteiraDAL.ConsistirLimite(cmLimite.Text);
                _Erro += CarteiraDAL.ConsistirPrazo(cmPrazo.Text);
                _Erro += CarteiraDAL.ConsistirTaxa(cmTaxa.Text);
                _Erro += CarteiraDAL.ConsistirInscricao(cmInscEst.Text, cmEstado.Text);
                _Erro += CarteiraDAL.ConsistirCNPJ(cmCNPJ.Text);
                _Erro += CarteiraDAL.ConsistirTipoDoc(cmTipoDoc.Text);
                _Erro += CarteiraDAL.ConsistirDoc(cmDocumento.Text);
                _Erro += CarteiraDAL.ConsistirEndereco(cmEndereco.Text);
                _Erro += CarteiraDAL.ConsistirBairro(cmBairro.Text);
                _Erro += CarteiraDAL.ConsistirCidade(cmCidade.Text);
                _Erro += CarteiraDAL.ConsistirCEP(cmCEP.Text);
                _Erro += CarteiraDAL.ConsistirEstado(cmEstado.Text);
                _Erro += CarteiraDAL.ConsistirMunicipio(cmCodigoMunicipio.Text);
                _Erro += CarteiraDAL.ConsistirTelefone(cmTelefone.Text);
                _Erro += CarteiraDAL.ConsistirCelular(cmCelular.Text);
                _Erro += CarteiraDAL.ConsistirFax(cmFax.Text);
                _Erro += CarteiraDAL.ConsistirEMail(cmEMail.Text);
                _Erro += CarteiraDAL.ConsistirModelo(cmModelo.Text);

                if (!_Erro.Equals(""))
                {
                    // The DAL texts are joined as they come, so two failures show as "Consistência
                    // " followed by the first text and then the second, with only the separators
                    // those texts carry themselves.
                    MessageBox.Show("Consistência " + _Erro, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                // The same Carteira read above is filled in, so any field not set here keeps the
                // value loaded from the database.
                _Carteira.Codigo = cmCodigo.Text;
                _Carteira.Nome = cmNome.Text;
                _Carteira.NomeReduzido = cmNomeReduzido.Text;
                _Carteira.Pessoa = cmPessoa.SelectedValue.ToString();
                _Carteira.Status = cmStatus.SelectedValue.ToString();
                _Carteira.Tipo = cmTipo.SelectedValue.ToString();
                // Parsing uses the current culture. Text the checks accepted but decimal.Parse
                // rejects throws, and the catch below shows the error.
                _Carteira.Limite = decimal.Parse(cmLimite.Text);
                _Carteira.Prazo = decimal.Parse(cmPrazo.Text);
                _Carteira.Taxa = decimal.Parse(cmTaxa.Text);
                _Carteira.InscEst = cmInscEst.Text;
                _Carteira.CNPJ = cmCNPJ.Text;
                _Carteira.TipoDoc = cmTipoDoc.Text;
                _Carteira.Doc = cmDocumento.Text;
                _Carteira.Endereco.Logradouro = cmEndereco.Text;
                _Carteira.Endereco.Bairro = cmBairro.Text;
                _Carteira.Endereco.Cidade = cmCidade.Text;
                _Carteira.Endereco.CEP = cmCEP.Text;
                _Carteira.Endereco.Estado = cmEstado.Text;
                // The country is always written as "BRASIL"; no field on the screen sets it.
                _Carteira.Endereco.Pais = "BRASIL";
                _Carteira.Endereco.CodMunicipio = cmCodigoMunicipio.Text;
                _Carteira.Endereco.Telefone = cmTelefone.Text;
                _Carteira.Endereco.Celular = cmCelular.Text;
                _Carteira.Endereco.Fax = cmFax.Text;
                _Carteira.Endereco.EMail = cmEMail.Text;
                _Carteira.CodModelo = cmModelo.Text;

                // Only "INCL" or "ALTE" can reach this point, because "EXCL" returned earlier.
                if (operacao.Equals("INCL"))
                {
                    _Erro = CarteiraDAL.Incluir(_Carteira);
                    if (_Erro.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(_Erro, "Erro....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                if (operacao.Equals("ALTE"))
                {
                    _Erro = CarteiraDAL.Alterar(_Carteira);
                    if (_Erro.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(_Erro, "Erro......", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // The grid is reloaded after an insert or update attempt, whether or not it
                // succeeded.
                Mostragem();
                cmCodigo.Focus();

            } catch ( Exception ex)
            {
                // Exceptions from the DAL calls, decimal.Parse or SelectedValue end here. The grid
                // is not refreshed on this path, and focus is not moved.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmSair_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Column 0 is Codigo, as the query in Mostragem selects it first. Focusing the code box
        /// does not load the record; that happens when the box is left or clicked.
        /// </summary>
        private void cmTabela_Click(object sender, System.EventArgs e)
        {
            // CurrentRow is null when the grid has no current cell, for example when Mostragem
            // never ran because the user lacks the Pesquisar right.
            if (cmTabela.CurrentRow == null)
                return;
            cmCodigo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
            cmCodigo.Focus();
        }

        /// <summary>
        /// "Pesquisar" and "Listar" open the same dialog. Picking the item already selected raises
        /// no event.
        /// </summary>
        private void cmFuncoes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The text is read, not the index. The menu is not reset to the placeholder
            // afterwards, so it keeps showing the chosen entry after the dialog closes.
            String _Funcoes = cmFuncoes.Text;
            if (_Funcoes.Equals("Pesquisar"))
            {
                Pesquisa();
            }
            if (_Funcoes.Equals("Listar"))
            {
                Pesquisa();
            }
        }

        /// <summary>
        /// Rebuilds the grid from the Portadores table. The local DataSet hides the field of the
        /// same name. DataMember "Pesquisa" must match the table name that PesquisaDAL.Pesquisar
        /// creates. The CASE labels mirror the combo lists in fmCarteiras_Load; note the status
        /// column is named Estatus.
        /// </summary>
        private void Mostragem()
        {
            DataSet ds = new DataSet();
            ds.Clear();
            String sql;
            // In the first two CASE expressions, every code other than 'F' shows as 'Jurídica' and
            // every code other than 'A' shows as 'Inativo'. A NULL Estatus fails the comparison
            // and shows as 'Inativo'.
            sql = " select Codigo, Nome, NomeReduzido, " + 
                " case "+
                "  when Pessoa = 'F' then 'Física' else  'Jurídica' "+
                " end as Pessoa, "+
                " case " +
                "  when Estatus = 'A' then 'Ativo' else  'Inativo' " +
                " end as Status, " +
                " case " +
                "  when Tipo = 'C' then 'Carteira Própria'" +
                "    when Tipo = 'T' then 'Tesouraria'"+
                "    when Tipo = 'B' then 'Banco'"+
                "    when Tipo = 'R' then 'Cobrador'" +
                "    when Tipo = 'X' then 'Caixa'"+
                "    when Tipo = 'A' then 'Advogado'"+
                "  else  'SPC' " +
                " end as Tipo, " +
                " Endereco, Bairro, Cidade, CEP, Estado " +
                "   from Portadores ";
            PesquisaDAL.Pesquisar(sql, ds);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            cmTabela.DataSource = null;
            cmTabela.DataSource = ds;
            cmTabela.DataMember = "Pesquisa";
            // The grid is still bound to this DataSet after Dispose; disposing it does not clear
            // its tables.
            ds.Dispose();
        }

        /// <summary>
        /// Opens the search dialog modally. An empty return means nothing was chosen, and the
        /// current code is kept. Setting the code text does not load the record by itself.
        /// </summary>
        private void Pesquisa()
        {
            FmPesquisa _Pesquisa = new FmPesquisa(CarteiraDAL.GetNome(),CarteiraDAL.GetTelaPermissao(),CarteiraDAL.GetQuery(),dal.GetLargura(),dal.GetAltura());
            // ShowDialog blocks until the dialog closes, so GetRetorno is read only after the user
            // has chosen a code or left without one.
            _Pesquisa.ShowDialog();
            if (!_Pesquisa.GetRetorno().Equals(""))
            {
                cmCodigo.Text = _Pesquisa.GetRetorno();
                cmCodigo.Focus();
            }
            // A form shown with ShowDialog is not disposed when it closes, so the dialog is
            // released explicitly here.
            _Pesquisa.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the ToolTip and the ErrorProvider created with it in
            // InitializeComponent, so disposing it releases both along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every handler in this form. The TabIndex values set here fix
        /// the order that Enter-as-Tab follows. The MaxLength values cap typed input before any
        /// check runs, for example 6 for the code, 40 for the name and 2 for the state. The limit,
        /// rate and term boxes have no cap.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmCarteiras));
            this.label1 = new System.Windows.Forms.Label();
            this.cmEditar = new System.Windows.Forms.Button();
            this.cmExcluir = new System.Windows.Forms.Button();
            this.cmSair = new System.Windows.Forms.Button();
            this.cmFuncoes = new System.Windows.Forms.ComboBox();
            this.cmCodigo = new System.Windows.Forms.TextBox();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.cmTab = new System.Windows.Forms.TabPage();
            this.cmEMail = new System.Windows.Forms.TextBox();
            this.cmCEP = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cmEstado = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmFax = new System.Windows.Forms.TextBox();
            this.cmCelular = new System.Windows.Forms.TextBox();
            this.cmTelefone = new System.Windows.Forms.TextBox();
            this.cmModelo = new System.Windows.Forms.TextBox();
            this.cmCodigoMunicipio = new System.Windows.Forms.TextBox();
            this.cmCidade = new System.Windows.Forms.TextBox();
            this.cmBairro = new System.Windows.Forms.TextBox();
            this.cmEndereco = new System.Windows.Forms.TextBox();
            this.cmDocumento = new System.Windows.Forms.TextBox();
            this.cmTipoDoc = new System.Windows.Forms.TextBox();
            this.cmInscEst = new System.Windows.Forms.TextBox();
            this.cmNomeReduzido = new System.Windows.Forms.TextBox();
            this.cmNome = new System.Windows.Forms.TextBox();
            this.cmCNPJ = new System.Windows.Forms.TextBox();
            this.cmPrazo = new System.Windows.Forms.TextBox();
            this.cmTaxa = new System.Windows.Forms.TextBox();
            this.cmLimite = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cmTipo = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmStatus = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmPessoa = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmTabela = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.cmTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmTabela)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 21);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Código";
            // 
            // cmEditar
            // 
            this.cmEditar.Image = global::Visao.Properties.Resources.Incluir;
            this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmEditar.Location = new System.Drawing.Point(299, 364);
            this.cmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEditar.Name = "cmEditar";
            this.cmEditar.Size = new System.Drawing.Size(67, 46);
            this.cmEditar.TabIndex = 4;
            this.cmEditar.Text = "Editar";
            this.cmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmEditar.UseVisualStyleBackColor = true;
            this.cmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // cmExcluir
            // 
            this.cmExcluir.Image = global::Visao.Properties.Resources.Excluir;
            this.cmExcluir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmExcluir.Location = new System.Drawing.Point(367, 364);
            this.cmExcluir.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmExcluir.Name = "cmExcluir";
            this.cmExcluir.Size = new System.Drawing.Size(67, 46);
            this.cmExcluir.TabIndex = 5;
            this.cmExcluir.Text = "Excluir";
            this.cmExcluir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmExcluir.UseVisualStyleBackColor = true;
            this.cmExcluir.Click += new System.EventHandler(this.cmExcluir_Click);
            // 
            // cmSair
            // 
            this.cmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmSair.Location = new System.Drawing.Point(435, 364);
            this.cmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(67, 46);
            this.cmSair.TabIndex = 6;
            this.cmSair.Text = "Sair";
            this.cmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmSair.UseVisualStyleBackColor = true;
            this.cmSair.Click += new System.EventHandler(this.cmSair_Click);
            // 
            // cmFuncoes
            // 
            this.cmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFuncoes.FormattingEnabled = true;
            this.cmFuncoes.Location = new System.Drawing.Point(604, 21);
            this.cmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new System.Drawing.Size(215, 23);
            this.cmFuncoes.TabIndex = 7;
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // cmCodigo
            // 
            this.cmCodigo.Location = new System.Drawing.Point(89, 21);
            this.cmCodigo.MaxLength = 6;
            this.cmCodigo.Name = "cmCodigo";
            this.cmCodigo.Size = new System.Drawing.Size(60, 20);
            this.cmCodigo.TabIndex = 2;
            this.cmCodigo.Enter += new System.EventHandler(this.cmCodigo_Enter);
            this.cmCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmCodigo_KeyDown);
            this.cmTip.SetToolTip(this.cmCodigo, "Entre com o código\r\n");
            this.cmCodigo.Click += new System.EventHandler(this.cmCodigo_Leave);
            this.cmCodigo.Leave += new System.EventHandler(this.cmCodigo_Leave);
            // 
            // cmTip
            // 
            this.cmTip.IsBalloon = true;
            this.cmTip.ShowAlways = true;
            // 
            // cmErro
            // 
            this.cmErro.ContainerControl = this;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.cmTab);
            this.tabControl1.Location = new System.Drawing.Point(10, 50);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(815, 308);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.AutoScrollMargin = new System.Drawing.Size(0, 240);
            this.cmTab.Controls.Add(this.cmEMail);
            this.cmTab.Controls.Add(this.cmCEP);
            this.cmTab.Controls.Add(this.label13);
            this.cmTab.Controls.Add(this.cmEstado);
            this.cmTab.Controls.Add(this.label12);
            this.cmTab.Controls.Add(this.cmFax);
            this.cmTab.Controls.Add(this.cmCelular);
            this.cmTab.Controls.Add(this.cmTelefone);
            this.cmTab.Controls.Add(this.cmModelo);
            this.cmTab.Controls.Add(this.cmCodigoMunicipio);
            this.cmTab.Controls.Add(this.cmCidade);
            this.cmTab.Controls.Add(this.cmBairro);
            this.cmTab.Controls.Add(this.cmEndereco);
            this.cmTab.Controls.Add(this.cmDocumento);
            this.cmTab.Controls.Add(this.cmTipoDoc);
            this.cmTab.Controls.Add(this.cmInscEst);
            this.cmTab.Controls.Add(this.cmNomeReduzido);
            this.cmTab.Controls.Add(this.cmNome);
            this.cmTab.Controls.Add(this.cmCNPJ);
            this.cmTab.Controls.Add(this.cmPrazo);
            this.cmTab.Controls.Add(this.cmTaxa);
            this.cmTab.Controls.Add(this.cmLimite);
            this.cmTab.Controls.Add(this.label24);
            this.cmTab.Controls.Add(this.label23);
            this.cmTab.Controls.Add(this.label22);
            this.cmTab.Controls.Add(this.label21);
            this.cmTab.Controls.Add(this.label20);
            this.cmTab.Controls.Add(this.label19);
            this.cmTab.Controls.Add(this.label18);
            this.cmTab.Controls.Add(this.label17);
            this.cmTab.Controls.Add(this.label16);
            this.cmTab.Controls.Add(this.label15);
            this.cmTab.Controls.Add(this.cmTipo);
            this.cmTab.Controls.Add(this.label14);
            this.cmTab.Controls.Add(this.cmStatus);
            this.cmTab.Controls.Add(this.label11);
            this.cmTab.Controls.Add(this.label10);
            this.cmTab.Controls.Add(this.label9);
            this.cmTab.Controls.Add(this.label8);
            this.cmTab.Controls.Add(this.label7);
            this.cmTab.Controls.Add(this.label6);
            this.cmTab.Controls.Add(this.label5);
            this.cmTab.Controls.Add(this.label4);
            this.cmTab.Controls.Add(this.cmPessoa);
            this.cmTab.Controls.Add(this.label3);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(807, 280);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Carteira";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // cmEMail
            // 
            this.cmEMail.Location = new System.Drawing.Point(343, 74);
            this.cmEMail.MaxLength = 30;
            this.cmEMail.Name = "cmEMail";
            this.cmEMail.Size = new System.Drawing.Size(427, 20);
            this.cmEMail.TabIndex = 11;
            this.cmEMail.Leave += new System.EventHandler(this.cmEMail_Leave);
            // 
            // cmCEP
            // 
            this.cmCEP.Location = new System.Drawing.Point(163, 242);
            this.cmCEP.MaxLength = 10;
            this.cmCEP.Name = "cmCEP";
            this.cmCEP.Size = new System.Drawing.Size(52, 20);
            this.cmCEP.TabIndex = 29;
            this.cmCEP.Leave += new System.EventHandler(this.cmCEP_Leave);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(128, 242);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(26, 15);
            this.label13.TabIndex = 28;
            this.label13.Text = "CEP";
            // 
            // cmEstado
            // 
            this.cmEstado.Location = new System.Drawing.Point(88, 242);
            this.cmEstado.MaxLength = 2;
            this.cmEstado.Name = "cmEstado";
            this.cmEstado.Size = new System.Drawing.Size(28, 20);
            this.cmEstado.TabIndex = 27;
            this.cmEstado.Leave += new System.EventHandler(this.cmEstado_Leave);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(11, 242);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 15);
            this.label12.TabIndex = 26;
            this.label12.Text = "Estado";
            // 
            // cmFax
            // 
            this.cmFax.Location = new System.Drawing.Point(668, 158);
            this.cmFax.MaxLength = 12;
            this.cmFax.Name = "cmFax";
            this.cmFax.Size = new System.Drawing.Size(102, 20);
            this.cmFax.TabIndex = 41;
            this.cmFax.Leave += new System.EventHandler(this.cmFax_Leave);
            // 
            // cmCelular
            // 
            this.cmCelular.Location = new System.Drawing.Point(668, 130);
            this.cmCelular.MaxLength = 12;
            this.cmCelular.Name = "cmCelular";
            this.cmCelular.Size = new System.Drawing.Size(102, 20);
            this.cmCelular.TabIndex = 39;
            this.cmCelular.Leave += new System.EventHandler(this.cmCelular_Leave);
            // 
            // cmTelefone
            // 
            this.cmTelefone.Location = new System.Drawing.Point(668, 102);
            this.cmTelefone.MaxLength = 12;
            this.cmTelefone.Name = "cmTelefone";
            this.cmTelefone.Size = new System.Drawing.Size(102, 20);
            this.cmTelefone.TabIndex = 37;
            this.cmTelefone.Leave += new System.EventHandler(this.cmTelefone_Leave);
            // 
            // cmModelo
            // 
            this.cmModelo.Location = new System.Drawing.Point(668, 46);
            this.cmModelo.MaxLength = 6;
            this.cmModelo.Name = "cmModelo";
            this.cmModelo.Size = new System.Drawing.Size(102, 20);
            this.cmModelo.TabIndex = 35;
            this.cmModelo.Leave += new System.EventHandler(this.cmModelo_Leave);
            // 
            // cmCodigoMunicipio
            // 
            this.cmCodigoMunicipio.Location = new System.Drawing.Point(420, 242);
            this.cmCodigoMunicipio.MaxLength = 7;
            this.cmCodigoMunicipio.Name = "cmCodigoMunicipio";
            this.cmCodigoMunicipio.Size = new System.Drawing.Size(72, 20);
            this.cmCodigoMunicipio.TabIndex = 33;
            this.cmCodigoMunicipio.Leave += new System.EventHandler(this.cmCodigoMunicipio_Leave);
            // 
            // cmCidade
            // 
            this.cmCidade.Location = new System.Drawing.Point(365, 214);
            this.cmCidade.MaxLength = 20;
            this.cmCidade.Name = "cmCidade";
            this.cmCidade.Size = new System.Drawing.Size(127, 20);
            this.cmCidade.TabIndex = 31;
            this.cmCidade.Leave += new System.EventHandler(this.cmCidade_Leave);
            // 
            // cmBairro
            // 
            this.cmBairro.Location = new System.Drawing.Point(88, 214);
            this.cmBairro.MaxLength = 14;
            this.cmBairro.Name = "cmBairro";
            this.cmBairro.Size = new System.Drawing.Size(127, 20);
            this.cmBairro.TabIndex = 25;
            this.cmBairro.Leave += new System.EventHandler(this.cmBairro_Leave);
            // 
            // cmEndereco
            // 
            this.cmEndereco.Location = new System.Drawing.Point(88, 186);
            this.cmEndereco.MaxLength = 30;
            this.cmEndereco.Name = "cmEndereco";
            this.cmEndereco.Size = new System.Drawing.Size(404, 20);
            this.cmEndereco.TabIndex = 23;
            this.cmEndereco.Leave += new System.EventHandler(this.cmEndereco_Leave);
            // 
            // cmDocumento
            // 
            this.cmDocumento.Location = new System.Drawing.Point(365, 158);
            this.cmDocumento.MaxLength = 14;
            this.cmDocumento.Name = "cmDocumento";
            this.cmDocumento.Size = new System.Drawing.Size(127, 20);
            this.cmDocumento.TabIndex = 21;
            this.cmDocumento.Leave += new System.EventHandler(this.cmDocumento_Leave);
            // 
            // cmTipoDoc
            // 
            this.cmTipoDoc.Location = new System.Drawing.Point(88, 158);
            this.cmTipoDoc.MaxLength = 3;
            this.cmTipoDoc.Name = "cmTipoDoc";
            this.cmTipoDoc.Size = new System.Drawing.Size(28, 20);
            this.cmTipoDoc.TabIndex = 19;
            this.cmTipoDoc.Leave += new System.EventHandler(this.cmTipoDoc_Leave);
            // 
            // cmInscEst
            // 
            this.cmInscEst.Location = new System.Drawing.Point(88, 130);
            this.cmInscEst.MaxLength = 14;
            this.cmInscEst.Name = "cmInscEst";
            this.cmInscEst.Size = new System.Drawing.Size(127, 20);
            this.cmInscEst.TabIndex = 9;
            this.cmInscEst.Leave += new System.EventHandler(this.cmInscEst_Leave);
            // 
            // cmNomeReduzido
            // 
            this.cmNomeReduzido.Location = new System.Drawing.Point(88, 74);
            this.cmNomeReduzido.MaxLength = 15;
            this.cmNomeReduzido.Name = "cmNomeReduzido";
            this.cmNomeReduzido.Size = new System.Drawing.Size(127, 20);
            this.cmNomeReduzido.TabIndex = 5;
            this.cmNomeReduzido.Leave += new System.EventHandler(this.cmNomeReduzido_Leave);
            // 
            // cmNome
            // 
            this.cmNome.Location = new System.Drawing.Point(88, 46);
            this.cmNome.MaxLength = 40;
            this.cmNome.Name = "cmNome";
            this.cmNome.Size = new System.Drawing.Size(408, 20);
            this.cmNome.TabIndex = 3;
            this.cmNome.Leave += new System.EventHandler(this.cmNome_Leave);
            // 
            // cmCNPJ
            // 
            this.cmCNPJ.Location = new System.Drawing.Point(88, 102);
            this.cmCNPJ.MaxLength = 14;
            this.cmCNPJ.Name = "cmCNPJ";
            this.cmCNPJ.Size = new System.Drawing.Size(127, 20);
            this.cmCNPJ.TabIndex = 7;
            this.cmCNPJ.Leave += new System.EventHandler(this.cmCNPJ_Leave);
            // 
            // cmPrazo
            // 
            this.cmPrazo.Location = new System.Drawing.Point(668, 242);
            this.cmPrazo.Name = "cmPrazo";
            this.cmPrazo.Size = new System.Drawing.Size(102, 20);
            this.cmPrazo.TabIndex = 46;
            this.cmPrazo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmPrazo.Leave += new System.EventHandler(this.cmPrazo_Leave);
            // 
            // cmTaxa
            // 
            this.cmTaxa.Location = new System.Drawing.Point(668, 214);
            this.cmTaxa.Name = "cmTaxa";
            this.cmTaxa.Size = new System.Drawing.Size(102, 20);
            this.cmTaxa.TabIndex = 45;
            this.cmTaxa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmTaxa.Leave += new System.EventHandler(this.cmTaxa_Leave);
            // 
            // cmLimite
            // 
            this.cmLimite.Location = new System.Drawing.Point(668, 186);
            this.cmLimite.Name = "cmLimite";
            this.cmLimite.Size = new System.Drawing.Size(102, 20);
            this.cmLimite.TabIndex = 43;
            this.cmLimite.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmLimite.Leave += new System.EventHandler(this.cmLimite_Leave);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(572, 46);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(65, 15);
            this.label24.TabIndex = 34;
            this.label24.Text = "Modelo Boleto";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(291, 74);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(29, 15);
            this.label23.TabIndex = 10;
            this.label23.Text = "eMail";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(572, 242);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(34, 15);
            this.label22.TabIndex = 45;
            this.label22.Text = "Prazo ";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(572, 214);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(68, 15);
            this.label21.TabIndex = 44;
            this.label21.Text = "Taxa de Juros";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(572, 186);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(63, 15);
            this.label20.TabIndex = 42;
            this.label20.Text = "Limite Crédito";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(572, 158);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(24, 15);
            this.label19.TabIndex = 40;
            this.label19.Text = "Fax";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(572, 130);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(36, 15);
            this.label18.TabIndex = 38;
            this.label18.Text = "Celular";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(572, 102);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(42, 15);
            this.label17.TabIndex = 36;
            this.label17.Text = "Telefone";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(289, 242);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(66, 15);
            this.label16.TabIndex = 32;
            this.label16.Text = "Cód Município";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(11, 15);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(25, 15);
            this.label15.TabIndex = 0;
            this.label15.Text = "Tipo";
            // 
            // cmTipo
            // 
            this.cmTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmTipo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmTipo.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmTipo.FormattingEnabled = true;
            this.cmTipo.Location = new System.Drawing.Point(88, 15);
            this.cmTipo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmTipo.Name = "cmTipo";
            this.cmTipo.Size = new System.Drawing.Size(126, 23);
            this.cmTipo.TabIndex = 1;
            this.cmTipo.Leave += new System.EventHandler(this.cmTipo_Leave);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(289, 130);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(32, 15);
            this.label14.TabIndex = 14;
            this.label14.Text = "Status";
            // 
            // cmStatus
            // 
            this.cmStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmStatus.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmStatus.FormattingEnabled = true;
            this.cmStatus.Location = new System.Drawing.Point(394, 130);
            this.cmStatus.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmStatus.Name = "cmStatus";
            this.cmStatus.Size = new System.Drawing.Size(98, 23);
            this.cmStatus.TabIndex = 15;
            this.cmStatus.Leave += new System.EventHandler(this.cmStatus_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(289, 214);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(36, 15);
            this.label11.TabIndex = 30;
            this.label11.Text = "Cidade";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 214);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(31, 15);
            this.label10.TabIndex = 24;
            this.label10.Text = "Bairro";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 186);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 15);
            this.label9.TabIndex = 22;
            this.label9.Text = "Endereço";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(289, 158);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 15);
            this.label8.TabIndex = 20;
            this.label8.Text = "Documento";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 158);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 15);
            this.label7.TabIndex = 18;
            this.label7.Text = "Tipo Documento";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(11, 130);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 15);
            this.label6.TabIndex = 8;
            this.label6.Text = "Insc. Estadual";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(11, 102);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 15);
            this.label5.TabIndex = 6;
            this.label5.Text = "CNPJ";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(289, 102);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 15);
            this.label4.TabIndex = 12;
            this.label4.Text = "Pessoa";
            // 
            // cmPessoa
            // 
            this.cmPessoa.DisplayMember = "None";
            this.cmPessoa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmPessoa.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmPessoa.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmPessoa.FormattingEnabled = true;
            this.cmPessoa.Location = new System.Drawing.Point(394, 102);
            this.cmPessoa.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmPessoa.Name = "cmPessoa";
            this.cmPessoa.Size = new System.Drawing.Size(98, 23);
            this.cmPessoa.TabIndex = 13;
            this.cmPessoa.Leave += new System.EventHandler(this.cmPessoa_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(11, 74);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "Nome Reduzido";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(11, 46);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Nome";
            // 
            // cmTabela
            // 
            this.cmTabela.AllowUserToAddRows = false;
            this.cmTabela.AllowUserToDeleteRows = false;
            this.cmTabela.AllowUserToOrderColumns = true;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.cmTabela.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.cmTabela.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmTabela.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.cmTabela.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.cmTabela.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cmTabela.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.cmTabela.Location = new System.Drawing.Point(12, 416);
            this.cmTabela.Name = "cmTabela";
            this.cmTabela.ReadOnly = true;
            this.cmTabela.RowHeadersVisible = false;
            this.cmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cmTabela.Size = new System.Drawing.Size(809, 332);
            this.cmTabela.TabIndex = 10;
            this.cmTabela.TabStop = false;
            this.cmTabela.Click += new System.EventHandler(this.cmTabela_Click);
            // 
            // fmCarteiras
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(826, 750);
            this.Controls.Add(this.cmTabela);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmCodigo);
            this.Controls.Add(this.cmFuncoes);
            this.Controls.Add(this.cmSair);
            this.Controls.Add(this.cmExcluir);
            this.Controls.Add(this.cmEditar);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "fmCarteiras";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Carteiras";
            this.Load += new System.EventHandler(this.fmCarteiras_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmCarteiras_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmCarteiras_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmTabela)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
