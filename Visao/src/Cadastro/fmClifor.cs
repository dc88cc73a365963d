/*
 * Maintains client and supplier records on a tabbed Windows Forms screen and shows each partner's
 * receivables, payables and sales or purchase history. Load fills the combo boxes from fixed lists
 * and lookup queries and reads the operator's permissions. Leaving or clicking the code box then
 * calls CliforDAL.Ler, fills the fields and sets the edit button caption to Incluir or Alterar.
 * Each field's Leave handler asks a CliforDAL Consistir method and marks the field through the
 * shared ErrorProvider. The edit and delete buttons pass INCL, ALTE or EXCL to Confirmar, which
 * reads the record again, validates every field, copies the form into a Clifor and calls the
 * matching CliforDAL write. The two history tabs build SQL from the current code and filter
 * controls, run it through PesquisaDAL and rebuild their ListView columns and totals.
 */
namespace Visao.Cadastro
{
    using Modelo.Cadastro;
    using Persistencia.Cadastro;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class fmClifor : Form
    {
        private Label label1;
        private Button cmEditar;
        private Button cmExcluir;
        private Button cmSair;
        private ComboBox cmFuncoes;
        private TextBox cmCodigo;
        private ToolTip cmTip;
        private ErrorProvider cmErro;
        private TabControl tabControl1;
        private TabPage cmTab;
        private TextBox cmFiliacao;
        private TextBox cmCEP;
        private Label label13;
        private Label label12;
        private TextBox cmFax;
        private TextBox cmEnderecoComplemento;
        private TextBox cmTelefone;
        private TextBox cmCentralizadora;
        private TextBox cmCodigoMunicipio;
        private TextBox cmCidade;
        private TextBox cmBairro;
        private TextBox cmEndereco;
        private TextBox cmDocumento;
        private TextBox cmTipoDoc;
        private TextBox cmInscEst;
        private TextBox cmNomeReduzido;
        private TextBox cmNome;
        private TextBox cmCNPJ;
        private TextBox cmCelular;
        private TextBox cmEnderecoNumero;
        private TextBox cmRenda;
        private Label label24;
        private Label label23;
        private Label label22;
        private Label label21;
        private Label label20;
        private Label label19;
        private Label label18;
        private Label label17;
        private Label label16;
        private Label label15;
        private ComboBox cmSexo;
        private Label label14;
        private ComboBox cmStatus;
        private Label label10;
        private Label label9;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private ComboBox cmPessoa;
        private Label label3;
        private Label label2;
        private Label cmCentralizadoraNome;
        private Label label32;
        private ComboBox cmCategoriaCredito;
        private Label label31;
        private ComboBox cmTipo;
        private Label label30;
        private DateTimePicker cmData;
        private Label label29;
        private DateTimePicker cmDataInclusao;
        private Label label28;
        private DateTimePicker cmDataNascimento;
        private Label label27;
        private ComboBox cmEssencia;
        private Label label26;
        private ComboBox cmTipoContribuinte;
        private TextBox cmEMail;
        private Label label25;
        private TabPage tabPage1;
        private TextBox cmHorarioEntrega;
        private Label label49;
        private TextBox cmDistrito;
        private Label label48;
        private TextBox cmReferencia;
        private Label label47;
        private TextBox cmEMailFinanceiro;
        private Label label46;
        private TextBox cmEMailNFe;
        private Label label45;
        private Label label44;
        private DateTimePicker cmHabilitacaoData;
        private TextBox cmHabilitacaoCodigo;
        private Label label43;
        private ComboBox cmHabilitacaoSituacao;
        private Label label42;
        private TextBox cmQualidade;
        private Label label41;
        private TextBox cmCompras;
        private Label label40;
        private ComboBox cmGrupoPrecos;
        private Label label38;
        private ComboBox cmGrupoImpostos;
        private Label label36;
        private ComboBox cmRegiaoFiscal;
        private Label label34;
        private ComboBox cmTerritorio;
        private ComboBox cmCarteira;
        private ComboBox cmVendedor;
        private Label label39;
        private Label label37;
        private Label label35;
        private Label label52;
        private TextBox cmFicha;
        private Label label51;
        private TextBox cmTexto;
        private Label label50;
        private TextBox cmContato;
        private Label label11;
        private TextBox cmCContabil;
        private Label label55;
        private TextBox cmAtrasoMedio;
        private Label label54;
        private TextBox cmMorAtraso;
        private Label label53;
        private ComboBox cmEstado;
        private Label label33;
        private DateTimePicker cmUltimaCompra;
        private DataSet ds = new DataSet();
        private ListView cmFichaFinanceira;
        private Button cmPesquisarFichaFinanceira;
        /// <summary>
        /// Stage marker for Confirmar. It is set to "#662" on entry and to "#699" before
        /// validation, then appended to Incluir and Alterar error messages. It keeps its last value
        /// between calls, and "#00" is its value before any confirmation has run.
        /// </summary>
        private string linha = "#00";
        /// <summary>
        /// Sentinel for "no date": 1 January 1900 at midnight. cmCodigo_Leave compares UltimaCompra
        /// and HabilitacaoData against it with DateTime.Compare, so a stored date is shown blank
        /// only when it equals this value exactly, time of day included.
        /// </summary>
        private DateTime dataInicial = new DateTime(0x76c, 1, 1);
        /// <summary>
        /// Public so a caller can preset a partner code before the form loads. fmClifor_Load copies
        /// a non-empty value into cmCodigo and then resets this field to empty.
        /// </summary>
        public string codigoInicial = "";
        private Label label56;
        private DateTimePicker cmDesde;
        private CheckBox cmAberto;
        private CheckBox cmLiquidado;
        private CheckBox cmAPagar;
        private CheckBox cmAReceber;
        private Label cmLimiteDisponivel;
        private Label label73;
        private Label cmPagarAtraso;
        private Label label71;
        private Label cmPagarAberto;
        private Label label69;
        private Label cmReceberAtraso;
        private Label label67;
        private Label cmReceberAberto;
        private Label label65;
        private Label cmMorAtrasoFinanceiro;
        private Label label63;
        private Label cmAtrasoMedioFinanceiro;
        private Label label61;
        private Label cmNumCompras;
        private Label label59;
        private Label cmRendaFinanceira;
        private Label label57;
        /// <summary>
        /// Holds the operator's Incluir, Alterar, Excluir and Exibir flags, each compared against
        /// "S". It is filled once in fmClifor_Load and read in cmCodigo_Leave, both to enable the
        /// buttons and to decide whether the fields are filled.
        /// </summary>
        private Permissao permissao = new Permissao();
        private TabPage tabPage2;
        private Button button1;
        private Label label84;
        private DateTimePicker cmDesdeExtrato;
        private CheckBox cmCompra;
        private CheckBox cmVenda;
        private ListView cmExtrato;
        /// <summary>
        /// Used only by Pesquisa, to get the search dialog's title, permission screen, query, width
        /// and height. Every record operation goes through static CliforDAL methods instead.
        /// </summary>
        private CliforDAL dal = new CliforDAL();
        /// <summary>
        /// Owns the tooltip and the error provider created in InitializeComponent. Dispose releases
        /// it together with them.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Only builds the controls. Combo lists, permissions and the preset code are applied later
        /// in fmClifor_Load, so the combos have no bound list until the form loads.
        /// </summary>
        public fmClifor()
        {
            this.InitializeComponent();
        }

        private void cmArquivo_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each Leave handler follows one pattern: clear the field's error, then ask CliforDAL. Any
        /// non-empty reply marks the field. The reply text itself is not shown, only a fixed
        /// message.
        /// </summary>
        private void cmBairro_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmBairro, "");
            if (!CliforDAL.ConsistirBairro(this.cmBairro.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmBairro, "Bairro Inválido. " + this.cmBairro.Text);
            }
        }

        private void cmCarteira_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmCarteira, "");
            // SelectedValue is null when the combo has no selection, and ToString would then
            // throw. That happens when the lookup table loaded in fmClifor_Load came back empty.
            string text = CliforDAL.ConsistirCarteira(this.cmCarteira.SelectedValue.ToString());
            if (!text.Equals(""))
            {
                this.cmErro.SetError(this.cmCarteira, "Carteira Inválido. " + this.cmCarteira.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Same pattern as cmCarteira_Leave. The stored CatCredito Codigo, not the displayed Nome,
        /// is what ConsistirCategoriaCredito checks and what the message shows.
        /// </summary>
        private void cmCategoriaCredito_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmCategoriaCredito, "");
            string text = CliforDAL.ConsistirCategoriaCredito(this.cmCategoriaCredito.SelectedValue.ToString());
            if (!text.Equals(""))
            {
                this.cmErro.SetError(this.cmCategoriaCredito, "Categoria de Crédito Inválida. " + this.cmCategoriaCredito.SelectedValue.ToString());
            }
        }

        private void cmCelular_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmCelular, "");
            if (!CliforDAL.ConsistirCelular(this.cmCelular.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmCelular, "Celular Inválido.");
            }
        }

        private void cmCentralizadora_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmCentralizadora, "");
            // Centralizadora is validated together with the record's own code, so the rule can
            // compare the two.
            string text = CliforDAL.ConsistirCentralizadora(this.cmCodigo.Text, this.cmCentralizadora.Text);
            if (!text.Equals(""))
            {
                this.cmErro.SetError(this.cmCentralizadora, "Centralizadora Inválido. " + this.cmCodigo.Text + " " + this.cmCentralizadora.Text);
            }
        }

        /// <summary>
        /// The CEP text goes to ConsistirCEP as typed, up to the box's 10 characters, so any
        /// separators the operator enters reach the check unchanged and are saved the same way.
        /// </summary>
        private void cmCEP_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmCEP, "");
            string text = CliforDAL.ConsistirCEP(this.cmCEP.Text);
            if (!text.Equals(""))
            {
                this.cmErro.SetError(this.cmCEP, "CEP Inválido. " + this.cmCEP.Text);
            }
        }

        /// <summary>
        /// The city text is checked on its own. The municipality code in cmCodigoMunicipio is a
        /// separate field with its own check, and neither handler compares the two.
        /// </summary>
        private void cmCidade_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmCidade, "");
            if (!CliforDAL.ConsistirCidade(this.cmCidade.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmCidade, "Cidade Inválida. " + this.cmCidade.Text);
            }
        }

        private void cmCNPJ_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmCNPJ, "");
            // CNPJ is checked together with the person type code (F/J), as Confirmar does.
            string text = CliforDAL.ConsistirCNPJ(this.cmCNPJ.Text, this.cmPessoa.SelectedValue.ToString());
            if (!text.Equals(""))
            {
                this.cmErro.SetError(this.cmCNPJ, "CNPJ Inválido. " + this.cmCNPJ.Text);
            }
        }

        /// <summary>
        /// Clears the code's error mark on entry, so a "Código Inválido" flag left by the previous
        /// Leave is not shown while the operator types a new code.
        /// </summary>
        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmCodigo, "");
        }

        /// <summary>
        /// Only F1 is handled here; F11 and F12 reach fmClifor_KeyDown. Pesquisa puts the chosen
        /// code in cmCodigo and focuses it, and the record itself is loaded when the field is next
        /// left or clicked.
        /// </summary>
        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.F1))
            {
                this.Pesquisa();
            }
        }

        /// <summary>
        /// Wired to both the Leave and the Click event of cmCodigo, so clicking into the code box
        /// also runs the lookup. A fresh Clifor is passed to Ler, and the fill below reads
        /// clifor.Endereco and clifor.Vendedor members, so those must be non-null once Ler returns.
        /// </summary>
        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            Clifor clifor = new Clifor();
            clifor.Codigo = this.cmCodigo.Text;
            // CliforDAL.Ler returns an empty string when the code exists and fills clifor. Any
            // other text means the code was not found. Confirmar relies on the same convention.
            string texto = CliforDAL.Ler(clifor);
            if (texto.Equals(""))
            {
                // An existing record switches the button to "Alterar". Edit and delete are then
                // enabled only by the Alterar and Excluir permissions, each checked on its own.
                this.cmEditar.Text = "Alterar";
                // Both buttons are disabled before the permission checks, so rights shown for the
                // previous code do not carry over. Example: an operator with Alterar "S" and
                // Excluir "N" ends with Alterar enabled and Excluir disabled.
                this.cmEditar.Enabled = false;
                this.cmExcluir.Enabled = false;
                if (this.permissao.Alterar.Equals("S"))
                {
                    this.cmEditar.Enabled = true;
                }
                if (this.permissao.Excluir.Equals("S"))
                {
                    this.cmExcluir.Enabled = true;
                }
                // The fields are filled only when the operator has at least one permission.
                // Otherwise the buttons are set but the previous partner's data stays on screen.
                if ((this.permissao.Incluir.Equals("S") || this.permissao.Alterar.Equals("S")) || (this.permissao.Excluir.Equals("S") || this.permissao.Exibir.Equals("S")))
                {
                    // Text boxes take the values as read. MaxLength limits only typing, not these
                    // assignments, so stored text longer than a box's limit is still shown in full
                    // and saved back unchanged.
                    this.cmNome.Text = clifor.Nome;
                    this.cmNomeReduzido.Text = clifor.NomeReduzido;
                    this.cmCNPJ.Text = clifor.CNPJ;
                    this.cmInscEst.Text = clifor.InscricaoEstadual;
                    this.cmTipoDoc.Text = clifor.TipoDocumento;
                    this.cmDocumento.Text = clifor.Documento;
                    this.cmEndereco.Text = clifor.Endereco.Logradouro;
                    // Numero is a decimal. Confirmar turns this text back with decimal.Parse, so
                    // what is written here must parse under the same culture.
                    this.cmEnderecoNumero.Text = clifor.Endereco.Numero.ToString();
                    this.cmEnderecoComplemento.Text = clifor.Endereco.Complemento;
                    this.cmBairro.Text = clifor.Endereco.Bairro;
                    this.cmCidade.Text = clifor.Endereco.Cidade;
                    this.cmCEP.Text = clifor.Endereco.CEP;
                    // The name label is filled only from Ler. Nothing in this form refreshes
                    // cmCentralizadoraNome when the operator types a different code into
                    // cmCentralizadora.
                    this.cmCentralizadora.Text = clifor.CodCentralizadora;
                    this.cmCentralizadoraNome.Text = clifor.CentralizadoraNome;
                    // The value is formatted "N2" with the current culture's group separator.
                    // ConsistirRenda and decimal.Parse must accept that same text when the record
                    // is saved back.
                    this.cmRenda.Text = clifor.Renda.ToString("N2");
                    // Compras is shown with plain ToString, without the "N2" pattern used for
                    // Renda and MorAtraso, and Confirmar reads it back with decimal.Parse.
                    this.cmCompras.Text = clifor.Compras.ToString();
                    // dataInicial is the sentinel for "no date". A blank custom format makes the
                    // picker look empty instead of showing the sentinel. Any other date restores
                    // dd/MM/yyyy and shows the value.
                    if (DateTime.Compare(this.dataInicial, clifor.UltimaCompra) == 0)
                    {
                        // While the format is " ", the picker text is blank. Confirmar later
                        // parses that text with DateTime.Parse, so a blank picker makes saving
                        // throw. The exception is caught and shown as a message.
                        this.cmUltimaCompra.CustomFormat = " ";
                        this.cmUltimaCompra.Format = DateTimePickerFormat.Custom;
                    }
                    else
                    {
                        this.cmUltimaCompra.CustomFormat = "dd/MM/yyyy";
                        this.cmUltimaCompra.Value = clifor.UltimaCompra;
                    }
                    this.cmMorAtraso.Text = clifor.MorAtraso.ToString("N2");
                    this.cmContato.Text = clifor.Endereco.Contato;
                    this.cmTelefone.Text = clifor.Endereco.Telefone;
                    this.cmCelular.Text = clifor.Endereco.Celular;
                    this.cmFax.Text = clifor.Endereco.Fax;
                    this.cmEMail.Text = clifor.Endereco.EMail;
                    // These three pickers take the stored dates directly, without the sentinel
                    // test applied to UltimaCompra and HabilitacaoData, so each of them always
                    // shows a date.
                    this.cmData.Value = clifor.Data;
                    this.cmDataInclusao.Value = clifor.DataInclusao;
                    this.cmDataNascimento.Value = clifor.DataNascimento;
                    this.cmTexto.Text = clifor.Texto;
                    this.cmFiliacao.Text = clifor.Filiacao;
                    this.cmFicha.Text = clifor.Ficha;
                    this.cmReferencia.Text = clifor.Endereco.PontoReferencia;
                    this.cmDistrito.Text = clifor.Endereco.Distrito;
                    this.cmHorarioEntrega.Text = clifor.Endereco.HorarioEntrega;
                    this.cmCodigoMunicipio.Text = clifor.Endereco.CodMunicipio;
                    if (DateTime.Compare(this.dataInicial, clifor.HabilitacaoData) == 0)
                    {
                        this.cmHabilitacaoData.CustomFormat = " ";
                        this.cmHabilitacaoData.Format = DateTimePickerFormat.Custom;
                    }
                    else
                    {
                        this.cmHabilitacaoData.CustomFormat = "dd/MM/yyyy";
                        this.cmHabilitacaoData.Value = clifor.HabilitacaoData;
                    }
                    this.cmHabilitacaoCodigo.Text = clifor.HabilitacaoCodigo;
                    this.cmEMailNFe.Text = clifor.EMailNFe;
                    this.cmEMailFinanceiro.Text = clifor.EMailFinanceiro;
                    // Qualidade is written as plain decimal text. Its box allows 4 typed
                    // characters, and Confirmar parses it back with decimal.Parse.
                    this.cmQualidade.Text = clifor.Qualidade.ToString();
                    this.cmCContabil.Text = clifor.CContabil;
                    // Each SelectedValue assignment looks the code up in the combo's bound list. A
                    // code that is not in the list leaves the combo with no selection, so its
                    // Leave handler and Confirmar then meet a null SelectedValue.
                    this.cmEstado.SelectedValue = clifor.Endereco.Estado;
                    this.cmTerritorio.SelectedValue = clifor.CodTerritorio;
                    this.cmRegiaoFiscal.SelectedValue = clifor.CodRegiaoFiscal;
                    this.cmGrupoImpostos.SelectedValue = clifor.CodGrupoImposto;
                    this.cmGrupoPrecos.SelectedValue = clifor.CodGrupoPreco;
                    this.cmCategoriaCredito.SelectedValue = clifor.CodCategoriaCredito;
                    // Only the salesperson's code is read from the nested Vendedor object. The
                    // combo shows the matching name from the Vendedores list bound in Load.
                    this.cmVendedor.SelectedValue = clifor.Vendedor.Codigo;
                    this.cmCarteira.SelectedValue = clifor.CodCarteira;
                    this.cmPessoa.SelectedValue = clifor.Pessoa;
                    this.cmStatus.SelectedValue = clifor.Status;
                    this.cmTipo.SelectedValue = clifor.CodTipo;
                    this.cmSexo.SelectedValue = clifor.Sexo;
                    this.cmHabilitacaoSituacao.SelectedValue = clifor.HabilitacaoSituacao;
                    this.cmTipoContribuinte.SelectedValue = clifor.TipoContribuinte;
                    this.cmEssencia.SelectedValue = clifor.Essencia;
                    // The financial tab shows these figures with plain ToString, not the "N2"
                    // pattern of the Cadastro tab, so the decimal places follow the stored value
                    // instead of being fixed at two.
                    this.cmRendaFinanceira.Text = clifor.Renda.ToString();
                    this.cmNumCompras.Text = clifor.Compras.ToString();
                    this.cmAtrasoMedioFinanceiro.Text = 0.ToString();
                    // The average delay is computed only when Compras is positive, to avoid
                    // dividing by zero. Example: 45 delay days over 9 purchases shows 5. The
                    // result is rounded by "N0".
                    if (clifor.Compras > 0M)
                    {
                        // Decimal division keeps the fraction until formatting. Example: 50 delay
                        // days over 9 purchases give 5.555..., which "N0" shows as 6.
                        this.cmAtrasoMedioFinanceiro.Text = (clifor.DiasAtraso / clifor.Compras).ToString("N0");
                    }
                    // Same MorAtraso value as on the Cadastro tab, here shown without "N2"
                    // formatting.
                    this.cmMorAtrasoFinanceiro.Text = clifor.MorAtraso.ToString();
                    // The financial totals are reset to zero and both grids are cleared. This
                    // keeps figures from the previous partner from showing until the user searches
                    // again.
                    this.cmReceberAberto.Text = 0.ToString();
                    this.cmReceberAtraso.Text = 0.ToString();
                    this.cmPagarAberto.Text = 0.ToString();
                    this.cmPagarAtraso.Text = 0.ToString();
                    this.cmLimiteDisponivel.Text = 0.ToString();
                    // Columns are cleared as well as items, so MostragemFicha and MostragemExtrato
                    // add their headers again on every search.
                    this.cmFichaFinanceira.Columns.Clear();
                    this.cmFichaFinanceira.Items.Clear();
                    this.cmExtrato.Columns.Clear();
                    this.cmExtrato.Items.Clear();
                }
            }
            else
            {
                // An unknown code is still checked for format. The button becomes "Incluir" and is
                // enabled only with the Incluir permission.
                if (!CliforDAL.ConsistirCodigo(this.cmCodigo.Text).Equals(""))
                {
                    this.cmErro.SetError(this.cmCodigo, "Código Inválido.");
                }
                this.cmEditar.Text = "Incluir";
                this.cmEditar.Enabled = false;
                this.cmExcluir.Enabled = false;
                if (this.permissao.Incluir.Equals("S"))
                {
                    this.cmEditar.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The box accepts up to 7 characters. Whatever is typed goes to ConsistirCodigoMunicipio
        /// here and is saved as Endereco.CodMunicipio in Confirmar.
        /// </summary>
        private void cmCodigoMunicipio_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmCodigoMunicipio, "");
            if (!CliforDAL.ConsistirCodigoMunicipio(this.cmCodigoMunicipio.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmCodigoMunicipio, "Código de Município Inválido.");
            }
        }

        /// <summary>
        /// The text checked here is the same text Confirmar later converts with decimal.Parse. This
        /// check and that parse must agree on what a valid number looks like, or saving fails in
        /// the parse.
        /// </summary>
        private void cmCompras_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmCompras, "");
            if (!CliforDAL.ConsistirCompras(this.cmCompras.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmCompras, "Número de Compras Inválido.");
            }
        }

        private void cmContato_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmContato, "");
            string text = CliforDAL.ConsistirContato(this.cmContato.Text);
            if (!text.Equals(""))
            {
                this.cmErro.SetError(this.cmContato, "Contato Inválido.");
            }
        }

        private void cmCContabil_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmCContabil, "");
            if (!CliforDAL.ConsistirCContabil(this.cmCContabil.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmCContabil, "Código Contábil Inválido.");
            }
        }

        /// <summary>
        /// Leave checks the picker's displayed Text, while Confirmar checks Value.ToString(). The
        /// same date therefore reaches ConsistirData in two different formats.
        /// </summary>
        private void cmData_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmData, "");
            if (!CliforDAL.ConsistirData(this.cmData.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmData, "Data Inválida.");
            }
        }

        /// <summary>
        /// Checked only on leave. Confirmar does not validate this field and always overwrites
        /// DataInclusao with DateTime.Now, so the date in this picker is never the one saved.
        /// </summary>
        private void cmDataInclusao_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmDataInclusao, "");
            if (!CliforDAL.ConsistirDataInclusao(this.cmDataInclusao.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmDataInclusao, "Data da Inclusão Inválida.");
            }
        }

        /// <summary>
        /// Confirmar checks this date from Value.ToString() and saves it from the picker Text,
        /// while this handler checks Text.
        /// </summary>
        private void cmDataNascimento_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmDataNascimento, "");
            if (!CliforDAL.ConsistirDataNascimento(this.cmDataNascimento.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmDataNascimento, "Data de nascimento ou de fundação Inválida.");
            }
        }

        /// <summary>
        /// cmAtrasoMedio's Leave event is routed here, and the body is empty, so leaving that box
        /// runs no check. Confirmar also neither reads nor validates cmAtrasoMedio.
        /// </summary>
        private void cmDiasAtraso_Leave(object sender, EventArgs e)
        {
        }

        private void cmDistrito_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmDistrito, "");
            if (!CliforDAL.ConsistirDistrito(this.cmDistrito.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmDistrito, "Distrito Inválido.");
            }
        }

        private void cmDocumento_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmDocumento, "");
            // The document number is optional on leave: an empty field skips validation. Confirmar
            // still validates it unconditionally.
            if (!this.cmDocumento.Text.Trim().Equals(""))
            {
                string text = CliforDAL.ConsistirDoc(this.cmDocumento.Text);
                if (!text.Equals(""))
                {
                    this.cmErro.SetError(this.cmDocumento, "Documento Inválido. " + this.cmDocumento.Text);
                }
            }
        }

        /// <summary>
        /// Any caption other than "Incluir" runs ALTE. That includes the designer's initial
        /// "Editar", shown before any code has been looked up.
        /// </summary>
        private void cmEditar_Click(object sender, EventArgs e)
        {
            // The button text chosen in cmCodigo_Leave decides the operation. The captions
            // "Incluir" and "Alterar" are therefore part of the logic.
            if (this.cmEditar.Text.Equals("Incluir"))
            {
                this.Confirmar("INCL");
            }
            else
            {
                this.Confirmar("ALTE");
            }
        }

        private void cmEMail_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmEMail, "");
            if (!CliforDAL.ConsistirEMail(this.cmEMail.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmEMail, "EMail Inválido.");
            }
        }

        private void cmEMailFinanceiro_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmEMailFinanceiro, "");
            if (!CliforDAL.ConsistirEMailFinanceiro(this.cmEMailFinanceiro.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmEMailFinanceiro, "EMail Financeiro Inválido.");
            }
        }

        private void cmEMailNFe_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmEMailNFe, "");
            if (!CliforDAL.ConsistirEMailNFe(this.cmEMailNFe.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmEMailNFe, "EMail NFe Inválido.");
            }
        }

        private void cmEnderecoComplemento_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmEnderecoComplemento, "");
            if (!CliforDAL.ConsistirEnderecoComplemento(this.cmEnderecoComplemento.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmEnderecoComplemento, "Endereço Complemento Inválido. " + this.cmEnderecoComplemento.Text);
            }
        }

        private void cmEnderecoNumero_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmEnderecoNumero, "");
            if (!CliforDAL.ConsistirEnderecoNumero(this.cmEnderecoNumero.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmEnderecoNumero, "Endereço Número Inválido. " + this.cmEnderecoNumero.Text);
            }
        }

        private void cmEndereco_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmEndereco, "");
            if (!CliforDAL.ConsistirEndereco(this.cmEndereco.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmEndereco, "Endereço Inválido. " + this.cmEndereco.Text);
            }
        }

        private void cmEssencia_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmEssencia, "");
            if (!CliforDAL.ConsistirEssencia(this.cmEssencia.SelectedValue.ToString()).Equals(""))
            {
                this.cmErro.SetError(this.cmEssencia, "Essência Inválida.");
            }
        }

        private void cmEstado_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmEstado, "");
            string text = CliforDAL.ConsistirEstado(this.cmEstado.SelectedValue.ToString());
            if (!text.Equals(""))
            {
                this.cmErro.SetError(this.cmEstado, "Estado Inválido. " + this.cmEstado.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Delete does not look at the button captions. Confirmar reads the code again and refuses
        /// the operation when the record does not exist.
        /// </summary>
        private void cmExcluir_Click(object sender, EventArgs e)
        {
            this.Confirmar("EXCL");
        }

        private void cmFax_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmFax, "");
            if (!CliforDAL.ConsistirFax(this.cmFax.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmFax, "Fax de boleto Inválido.");
            }
        }

        private void cmFicha_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmFicha, "");
            if (!CliforDAL.ConsistirFicha(this.cmFicha.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmFicha, "Ficha Inválido.");
            }
        }

        private void cmFiliacao_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmFiliacao, "");
            if (!CliforDAL.ConsistirFiliacao(this.cmFiliacao.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmFiliacao, "Filiação / Sócios Inválido.");
            }
        }

        /// <summary>
        /// "+ Funções" is the placeholder entry. Both "Pesquisar" and "Listar" open the same
        /// search.
        /// </summary>
        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            string funcao = this.cmFuncoes.Text;
            // Load sets the selection to the placeholder, which raises this event. This guard
            // keeps that from opening the search while the form is still loading.
            if (!funcao.Equals("+ Funções"))
            {
                if (funcao.Equals("Pesquisar"))
                {
                    this.Pesquisa();
                }
                if (funcao.Equals("Listar"))
                {
                    this.Pesquisa();
                }
            }
        }

        /// <summary>
        /// Unlike the other combo messages, this one appends the displayed group name from
        /// cmGrupoImpostos.Text rather than the stored Grupo code.
        /// </summary>
        private void cmGrupoImpostos_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmGrupoImpostos, "");
            string text = CliforDAL.ConsistirGrupoImpostos(this.cmGrupoImpostos.SelectedValue.ToString());
            if (!text.Equals(""))
            {
                this.cmErro.SetError(this.cmGrupoImpostos, "Grupo de Impostos Inválido. " + this.cmGrupoImpostos.Text);
            }
        }

        private void cmGrupoPrecos_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmGrupoPrecos, "");
            string text = CliforDAL.ConsistirGrupoPrecos(this.cmGrupoPrecos.SelectedValue.ToString());
            if (!text.Equals(""))
            {
                this.cmErro.SetError(this.cmGrupoPrecos, "Grupo de Preços Inválido. " + this.cmGrupoPrecos.SelectedValue.ToString());
            }
        }

        private void cmHabilitacaoCodigo_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmHabilitacaoCodigo, "");
            if (!CliforDAL.ConsistirHabilitacaoCodigo(this.cmHabilitacaoCodigo.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmHabilitacaoCodigo, "Habilitacao Código Inválida.");
            }
        }

        private void cmHabilitacaoData_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmHabilitacaoData, "");
            if (!CliforDAL.ConsistirHabilitacaoData(this.cmHabilitacaoData.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmHabilitacaoData, "Habilitacao Data Inválida.");
            }
        }

        /// <summary>
        /// Any value change restores the visible format, undoing the blank " " format used for the
        /// "no date" sentinel.
        /// </summary>
        private void cmHabilitacaoData_ValueChanged(object sender, EventArgs e)
        {
            // Format is left unchanged. The dd/MM/yyyy pattern therefore takes effect only after a
            // sentinel load has switched Format to Custom; before that, the designer's Short
            // format applies.
            this.cmHabilitacaoData.CustomFormat = "dd/MM/yyyy";
        }

        private void cmHabilitacaoSituacao_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmHabilitacaoSituacao, "");
            // The value is "S" or "N" from the fixed list built in Load.
            if (!CliforDAL.ConsistirHabilitacaoSituacao(this.cmHabilitacaoSituacao.SelectedValue.ToString()).Equals(""))
            {
                this.cmErro.SetError(this.cmHabilitacaoSituacao, "Habilitacao Situação Inválida.");
            }
        }

        private void cmHorarioEntrega_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmHorarioEntrega, "");
            if (!CliforDAL.ConsistirHorarioEntrega(this.cmHorarioEntrega.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmHorarioEntrega, "Horário de Entrega Inválido.");
            }
        }

        private void cmInscEst_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmInscEst, "");
            // The state registration is validated against cmEstado.Text. Display and value members
            // are both Sigla, so this equals the value used in Confirmar.
            string text = CliforDAL.ConsistirInscricao(this.cmInscEst.Text, this.cmEstado.Text, this.cmTipoContribuinte.SelectedValue.ToString());
            if (!text.Equals(""))
            {
                this.cmErro.SetError(this.cmInscEst, "Inscrição estadual Inválido. " + this.cmInscEst.Text);
            }
        }

        private void cmInscMunicipal_Leave(object sender, EventArgs e)
        {
        }

        private void cmMorAtraso_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmMorAtraso, "");
            if (!CliforDAL.ConsistirMorAtraso(this.cmMorAtraso.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmMorAtraso, "Número de Dias do Maior Atraso Inválido.");
            }
        }

        /// <summary>
        /// The name box allows 40 characters, and the message repeats the rejected text so the
        /// operator sees what ConsistirNome refused.
        /// </summary>
        private void cmNome_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmNome, "");
            if (!CliforDAL.ConsistirNome(this.cmNome.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmNome, "Nome Inválido. " + this.cmNome.Text);
            }
        }

        private void cmNomeReduzido_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmNomeReduzido, "");
            string text = CliforDAL.ConsistirNomeReduzido(this.cmNomeReduzido.Text);
            if (!text.Equals(""))
            {
                this.cmErro.SetError(this.cmNomeReduzido, "Nome reduzido Inválido. " + this.cmNomeReduzido.Text);
            }
        }

        /// <summary>
        /// The value is "F" or "J" from the fixed list in Load. The same value is an argument of
        /// the CNPJ check, so changing Pessoa does not re-check the CNPJ until cmCNPJ is left again
        /// or Confirmar runs.
        /// </summary>
        private void cmPessoa_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmPessoa, "");
            string text = CliforDAL.ConsistirPessoa(this.cmPessoa.SelectedValue.ToString());
            if (!text.Equals(""))
            {
                this.cmErro.SetError(this.cmPessoa, "Pessoa Inválido.");
            }
        }

        private void cmQualidade_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmQualidade, "");
            if (!CliforDAL.ConsistirQualidade(this.cmQualidade.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmQualidade, "Qualidade Inválida.");
            }
        }

        private void cmReferencia_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmReferencia, "");
            if (!CliforDAL.ConsistirPontoReferencia(this.cmReferencia.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmReferencia, "Ponto de Referência Inválido.");
            }
        }

        private void cmRegiaoFiscal_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmRegiaoFiscal, "");
            string text = CliforDAL.ConsistirRegiaoFiscal(this.cmRegiaoFiscal.SelectedValue.ToString());
            if (!text.Equals(""))
            {
                this.cmErro.SetError(this.cmRegiaoFiscal, "Região Fiscal Inválido. " + this.cmRegiaoFiscal.SelectedValue.ToString());
            }
        }

        private void cmRenda_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmRenda, "");
            if (!CliforDAL.ConsistirRenda(this.cmRenda.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmRenda, "Renda Inválido.");
            }
        }

        /// <summary>
        /// Closes without calling Confirmar, so unsaved edits are discarded. Esc in
        /// fmClifor_KeyPress takes the same path.
        /// </summary>
        private void cmSair_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void cmSexo_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmSexo, "");
            // The value is "M", "F" or "J" from the fixed list in Load.
            string text = CliforDAL.ConsistirSexo(this.cmSexo.SelectedValue.ToString());
            if (!text.Equals(""))
            {
                this.cmErro.SetError(this.cmSexo, "Sexo Inválido.");
            }
        }

        private void cmStatus_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmStatus, "");
            // The value is "A" or "I" from the fixed list in Load.
            string text = CliforDAL.ConsistirStatus(this.cmStatus.SelectedValue.ToString());
            if (!text.Equals(""))
            {
                this.cmErro.SetError(this.cmStatus, "Status Inválido.");
            }
        }

        private void cmTabela_Click(object sender, EventArgs e)
        {
        }

        private void cmTelefone_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmTelefone, "");
            if (!CliforDAL.ConsistirTelefone(this.cmTelefone.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmTelefone, "Telefone Inválido.");
            }
        }

        /// <summary>
        /// The codes come from Regioes rows with Tipo VD or VF, as loaded in fmClifor_Load.
        /// </summary>
        private void cmTerritorio_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmTerritorio, "");
            string text = CliforDAL.ConsistirTerritorio(this.cmTerritorio.SelectedValue.ToString());
            if (!text.Equals(""))
            {
                this.cmErro.SetError(this.cmTerritorio, "Território Inválido. " + this.cmTerritorio.SelectedValue.ToString());
            }
        }

        private void cmTexto_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmTexto, "");
            if (!CliforDAL.ConsistirTexto(this.cmTexto.Text).Equals(""))
            {
                this.cmErro.SetError(this.cmTexto, "Texto Inválido.");
            }
        }

        private void cmTipo_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmTipo, "");
            // The codes come from the ClientesTipos table bound in Load. Confirmar saves the same
            // SelectedValue as CodTipo.
            string text = CliforDAL.ConsistirTipo(this.cmTipo.SelectedValue.ToString());
            if (!text.Equals(""))
            {
                this.cmErro.SetError(this.cmTipo, "Tipo de cliente ou fornecedor Inválido.");
            }
        }

        private void cmTipoContribuinte_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmTipoContribuinte, "");
            // The value is "1", "2" or "9" from the fixed list in Load. It is also an argument of
            // the state registration check, so changing it does not re-check cmInscEst until that
            // box is left again or Confirmar runs.
            string text = CliforDAL.ConsistirTipoContribuinte(this.cmTipoContribuinte.SelectedValue.ToString());
            if (!text.Equals(""))
            {
                this.cmErro.SetError(this.cmTipoContribuinte, "Tipo Contribuinte Inválido.");
            }
        }

        private void cmTipoDoc_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmTipoDoc, "");
            // The document type is optional on leave in the same way.
            if (!this.cmTipoDoc.Text.Equals(""))
            {
                string text = CliforDAL.ConsistirTipoDoc(this.cmTipoDoc.Text);
                if (!text.Equals(""))
                {
                    this.cmErro.SetError(this.cmTipoDoc, "Tipo documento Inválido. " + this.cmTipoDoc.Text);
                }
            }
        }

        private void cmUltimaCompra_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmUltimaCompra, "");
            // The date is validated only when the picker's check box is ticked.
            if (this.cmUltimaCompra.Checked && !CliforDAL.ConsistirUltimaCompra(this.cmUltimaCompra.Value.ToString()).Equals(""))
            {
                this.cmErro.SetError(this.cmUltimaCompra, "Data da Última Compra Inválida. " + this.cmUltimaCompra.Text);
            }
        }

        /// <summary>
        /// Same as cmHabilitacaoData_ValueChanged: picking a date makes a blanked picker visible
        /// again.
        /// </summary>
        private void cmUltimaCompra_ValueChanged(object sender, EventArgs e)
        {
            this.cmUltimaCompra.CustomFormat = "dd/MM/yyyy";
        }

        private void cmVendedor_Leave(object sender, EventArgs e)
        {
            this.cmErro.SetError(this.cmVendedor, "");
            // The stored code is sent. Confirmar writes the same SelectedValue into
            // clifor.Vendedor.Codigo.
            string text = CliforDAL.ConsistirVendedor(this.cmVendedor.SelectedValue.ToString());
            if (!text.Equals(""))
            {
                this.cmErro.SetError(this.cmVendedor, "Vendedor Inválido. " + this.cmVendedor.SelectedValue.ToString());
            }
        }

        private void cmPesquisarExtrato_Click(object sender, EventArgs e)
        {
            // Runs the statement search for whatever code is currently in cmCodigo. It does not
            // require that record to have been loaded first.
            this.MostragemExtrato();
        }

        /// <summary>
        /// Carries out one operation code: INCL, ALTE or EXCL. It reads the code again with Ler and
        /// rejects an operation that does not fit whether the record exists. A delete runs after a
        /// Yes. Every field is then validated by concatenating Consistir messages, and for INCL and
        /// ALTE the controls are copied into the Ler-filled Clifor before Incluir or Alterar is
        /// called. Every failure, including exceptions from parsing or from a null combo value,
        /// ends in a message box.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                // Marks the start of Confirmar for the error text shown after a failed Incluir or
                // Alterar.
                this.linha = "#662";
                Clifor clifor = new Clifor();
                clifor.Codigo = this.cmCodigo.Text;
                // clifor is the object Ler fills here. The save branch below reuses it, so the
                // checks and the write act on the same instance.
                string texto = CliforDAL.Ler(clifor);
                // Ler is read again, so the operation is checked against the database and not
                // against what was loaded on leave. An empty reply means "exists": including an
                // existing code, or changing or deleting a missing one, is refused.
                if (texto.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.cmCodigo.Focus();
                }
                else if (!texto.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.cmCodigo.Focus();
                }
                else if (!texto.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.cmCodigo.Focus();
                }
                else
                {
                    // result is assigned and read only inside the EXCL branch.
                    DialogResult result;
                    // After a delete, whether confirmed or not, execution still falls through to
                    // full validation below. The record is not written, because only INCL and ALTE
                    // write.
                    if (operacao.Equals("EXCL"))
                    {
                        result = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            // Excluir returns an empty string on success; any other text is shown
                            // as the error message itself.
                            texto = CliforDAL.Excluir(clifor);
                            if (texto.Equals(""))
                            {
                                MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                MessageBox.Show(texto, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                    }
                    // From here on, a failed write reports "#699", telling that the existence
                    // check and any delete have already run.
                    this.linha = "#699";
                    // Every Consistir message is concatenated, so a single dialog lists all
                    // failures. An empty total means every field passed.
                    string text = "";
                    // The order of these calls sets the order of the messages in the dialog. Each
                    // message comes from CliforDAL as it is, with no separator added here.
                    text += CliforDAL.ConsistirCodigo(this.cmCodigo.Text);
                    text += CliforDAL.ConsistirNome(this.cmNome.Text);
                    text = text + CliforDAL.ConsistirNomeReduzido(this.cmNomeReduzido.Text);
                    // CNPJ is checked with the Pessoa code, "F" or "J", so the same number can
                    // pass or fail depending on the person type chosen.
                    text += CliforDAL.ConsistirCNPJ(this.cmCNPJ.Text, this.cmPessoa.SelectedValue.ToString());
                    text = text + CliforDAL.ConsistirInscricao(this.cmInscEst.Text, this.cmEstado.SelectedValue.ToString(), this.cmTipoContribuinte.SelectedValue.ToString());
                    text = text + CliforDAL.ConsistirTipoDoc(this.cmTipoDoc.Text);
                    text = text + CliforDAL.ConsistirDoc(this.cmDocumento.Text);
                    text = text + CliforDAL.ConsistirEndereco(this.cmEndereco.Text);
                    text = text + CliforDAL.ConsistirEnderecoNumero(this.cmEnderecoNumero.Text);
                    text = text + CliforDAL.ConsistirEnderecoComplemento(this.cmEnderecoComplemento.Text);
                    text = text + CliforDAL.ConsistirBairro(this.cmBairro.Text);
                    text = text + CliforDAL.ConsistirCidade(this.cmCidade.Text);
                    text = text + CliforDAL.ConsistirCEP(this.cmCEP.Text);
                    text = text + CliforDAL.ConsistirEstado(this.cmEstado.SelectedValue.ToString());
                    text = text + CliforDAL.ConsistirTerritorio(this.cmTerritorio.SelectedValue.ToString());
                    text = text + CliforDAL.ConsistirRegiaoFiscal(this.cmRegiaoFiscal.SelectedValue.ToString());
                    text = text + CliforDAL.ConsistirGrupoImpostos(this.cmGrupoImpostos.SelectedValue.ToString());
                    text = text + CliforDAL.ConsistirGrupoPrecos(this.cmGrupoPrecos.SelectedValue.ToString());
                    text = text + CliforDAL.ConsistirCategoriaCredito(this.cmCategoriaCredito.SelectedValue.ToString());
                    text = text + CliforDAL.ConsistirVendedor(this.cmVendedor.SelectedValue.ToString());
                    text = text + CliforDAL.ConsistirCarteira(this.cmCarteira.SelectedValue.ToString());
                    // The centralizing code is checked together with the record's own code,
                    // matching cmCentralizadora_Leave.
                    text = text + CliforDAL.ConsistirCentralizadora(this.cmCodigo.Text, this.cmCentralizadora.Text);
                    text = text + CliforDAL.ConsistirRenda(this.cmRenda.Text);
                    text = text + CliforDAL.ConsistirCompras(this.cmCompras.Text);
                    // Dates are validated from Value.ToString(), but saved below from the picker
                    // Text. The two can differ in format.
                    text = text + CliforDAL.ConsistirUltimaCompra(this.cmUltimaCompra.Value.ToString());
                    text = text + CliforDAL.ConsistirMorAtraso(this.cmMorAtraso.Text);
                    text = text + CliforDAL.ConsistirPessoa(this.cmPessoa.SelectedValue.ToString());
                    text = text + CliforDAL.ConsistirStatus(this.cmStatus.SelectedValue.ToString());
                    text = text + CliforDAL.ConsistirTipo(this.cmTipo.SelectedValue.ToString());
                    text = text + CliforDAL.ConsistirSexo(this.cmSexo.SelectedValue.ToString());
                    text = text + CliforDAL.ConsistirContato(this.cmContato.Text);
                    text = text + CliforDAL.ConsistirTelefone(this.cmTelefone.Text);
                    text = text + CliforDAL.ConsistirCelular(this.cmCelular.Text);
                    text = text + CliforDAL.ConsistirFax(this.cmFax.Text);
                    text = text + CliforDAL.ConsistirEMail(this.cmEMail.Text);
                    text = text + CliforDAL.ConsistirData(this.cmData.Value.ToString());
                    text = text + CliforDAL.ConsistirDataNascimento(this.cmDataNascimento.Value.ToString());
                    text = text + CliforDAL.ConsistirTexto(this.cmTexto.Text);
                    text = text + CliforDAL.ConsistirFiliacao(this.cmFiliacao.Text);
                    text = text + CliforDAL.ConsistirFicha(this.cmFicha.Text);
                    text = text + CliforDAL.ConsistirPontoReferencia(this.cmReferencia.Text);
                    text = text + CliforDAL.ConsistirDistrito(this.cmDistrito.Text);
                    text = text + CliforDAL.ConsistirHorarioEntrega(this.cmHorarioEntrega.Text);
                    text = text + CliforDAL.ConsistirCodigoMunicipio(this.cmCodigoMunicipio.Text);
                    text = text + CliforDAL.ConsistirHabilitacaoSituacao(this.cmHabilitacaoSituacao.SelectedValue.ToString());
                    text = text + CliforDAL.ConsistirHabilitacaoData(this.cmHabilitacaoData.Value.ToString());
                    text = text + CliforDAL.ConsistirHabilitacaoCodigo(this.cmHabilitacaoCodigo.Text);
                    text = text + CliforDAL.ConsistirEMailNFe(this.cmEMailNFe.Text);
                    text = text + CliforDAL.ConsistirEMailFinanceiro(this.cmEMailFinanceiro.Text);
                    text = text + CliforDAL.ConsistirTipoContribuinte(this.cmTipoContribuinte.SelectedValue.ToString());
                    text = text + CliforDAL.ConsistirQualidade(this.cmQualidade.Text);
                    text = text + CliforDAL.ConsistirEssencia(this.cmEssencia.SelectedValue.ToString());
                    text += CliforDAL.ConsistirCContabil(this.cmCContabil.Text);
                    if (!text.Equals(""))
                    {
                        // The title text "Consistência " is followed by all the collected messages
                        // in one dialog; focus goes back to the code box and nothing is written.
                        MessageBox.Show("Consistência " + text, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.cmCodigo.Focus();
                    }
                    else
                    {
                        // Numeric and date fields are parsed with the current culture. Text that
                        // validation accepted but Parse rejects throws, and the catch shows the
                        // error.
                        clifor.Codigo = this.cmCodigo.Text;
                        clifor.Nome = this.cmNome.Text;
                        clifor.NomeReduzido = this.cmNomeReduzido.Text;
                        clifor.CNPJ = this.cmCNPJ.Text;
                        clifor.InscricaoEstadual = this.cmInscEst.Text;
                        clifor.TipoDocumento = this.cmTipoDoc.Text;
                        clifor.Documento = this.cmDocumento.Text;
                        clifor.Endereco.Logradouro = this.cmEndereco.Text;
                        // An empty or non-numeric house number makes decimal.Parse throw
                        // FormatException before any write, and the catch shows that message.
                        clifor.Endereco.Numero = decimal.Parse(this.cmEnderecoNumero.Text);
                        clifor.Endereco.Complemento = this.cmEnderecoComplemento.Text;
                        clifor.Endereco.Bairro = this.cmBairro.Text;
                        clifor.Endereco.Cidade = this.cmCidade.Text;
                        clifor.Endereco.CEP = this.cmCEP.Text;
                        clifor.Endereco.Estado = this.cmEstado.SelectedValue.ToString();
                        // The country is always stored as BRASIL. The inclusion date is always
                        // "now", also on change. Commission and cost factors are always 1, and
                        // Arquivo and InscMunicipal are always empty.
                        clifor.Endereco.Pais = "BRASIL";
                        clifor.CodTerritorio = this.cmTerritorio.SelectedValue.ToString();
                        clifor.CodRegiaoFiscal = this.cmRegiaoFiscal.SelectedValue.ToString();
                        clifor.CodGrupoImposto = this.cmGrupoImpostos.SelectedValue.ToString();
                        clifor.CodGrupoPreco = this.cmGrupoPrecos.SelectedValue.ToString();
                        clifor.CodCategoriaCredito = this.cmCategoriaCredito.SelectedValue.ToString();
                        // Vendedor is a nested object; only its Codigo is set here, and its other
                        // members keep what Ler left in them.
                        clifor.Vendedor.Codigo = this.cmVendedor.SelectedValue.ToString();
                        clifor.CodCarteira = this.cmCarteira.SelectedValue.ToString();
                        clifor.CodCentralizadora = this.cmCentralizadora.Text;
                        clifor.Renda = decimal.Parse(this.cmRenda.Text);
                        clifor.Compras = decimal.Parse(this.cmCompras.Text);
                        // DiasAtraso keeps what Ler read above on a change; a new partner starts at 0.
                        if (operacao.Equals("INCL")) clifor.DiasAtraso = 0M;
                        // With the picker in the designer's Short format, Text is the current
                        // culture's short date, which DateTime.Parse reads back under the same
                        // culture.
                        clifor.UltimaCompra = DateTime.Parse(this.cmUltimaCompra.Text);
                        clifor.MorAtraso = decimal.Parse(this.cmMorAtraso.Text);
                        clifor.Pessoa = this.cmPessoa.SelectedValue.ToString();
                        clifor.Status = this.cmStatus.SelectedValue.ToString();
                        clifor.CodTipo = this.cmTipo.SelectedValue.ToString();
                        clifor.Sexo = this.cmSexo.SelectedValue.ToString();
                        clifor.Endereco.Contato = this.cmContato.Text;
                        clifor.Endereco.Telefone = this.cmTelefone.Text;
                        clifor.Endereco.Celular = this.cmCelular.Text;
                        clifor.Endereco.Fax = this.cmFax.Text;
                        clifor.Endereco.EMail = this.cmEMail.Text;
                        clifor.Data = DateTime.Parse(this.cmData.Text);
                        clifor.DataNascimento = DateTime.Parse(this.cmDataNascimento.Text);
                        clifor.DataInclusao = DateTime.Now;
                        clifor.XComissao = 1M;
                        clifor.Texto = this.cmTexto.Text;
                        clifor.Arquivo = "";
                        clifor.Filiacao = this.cmFiliacao.Text;
                        clifor.Ficha = this.cmFicha.Text;
                        clifor.XCusto = 1M;
                        clifor.Endereco.PontoReferencia = this.cmReferencia.Text;
                        clifor.Endereco.Distrito = this.cmDistrito.Text;
                        clifor.Endereco.HorarioEntrega = this.cmHorarioEntrega.Text;
                        clifor.Endereco.CodMunicipio = this.cmCodigoMunicipio.Text;
                        clifor.InscMunicipal = "";
                        clifor.HabilitacaoSituacao = this.cmHabilitacaoSituacao.SelectedValue.ToString();
                        // The habilitation date is parsed from Text in the same way as
                        // UltimaCompra, so the blank sentinel format affects it in the same way.
                        clifor.HabilitacaoData = DateTime.Parse(this.cmHabilitacaoData.Text);
                        clifor.HabilitacaoCodigo = this.cmHabilitacaoCodigo.Text;
                        clifor.EMailNFe = this.cmEMailNFe.Text;
                        clifor.EMailFinanceiro = this.cmEMailFinanceiro.Text;
                        clifor.TipoContribuinte = this.cmTipoContribuinte.SelectedValue.ToString();
                        // Qualidade is typed as up to 4 characters and parsed here as a decimal.
                        clifor.Qualidade = decimal.Parse(this.cmQualidade.Text);
                        clifor.Essencia = this.cmEssencia.SelectedValue.ToString();
                        clifor.CContabil = this.cmCContabil.Text;
                        // Only INCL and ALTE reach a write. An EXCL that passed validation just
                        // returns focus to the code box.
                        if (operacao.Equals("INCL"))
                        {
                            texto = CliforDAL.Incluir(clifor);
                            if (texto.Equals(""))
                            {
                                MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                // linha is appended so the message shows which stage of Confirmar
                                // was reached.
                                MessageBox.Show(texto + " " + this.linha, "Erro na Inclusão", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                        if (operacao.Equals("ALTE"))
                        {
                            texto = CliforDAL.Alterar(clifor);
                            if (texto.Equals(""))
                            {
                                MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                MessageBox.Show(texto + " " + this.linha, "Erro na alteração", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                        // Focus returns to the code box after every validated path, so the next
                        // Leave reloads the record and resets the button captions.
                        this.cmCodigo.Focus();
                    }
                }
            }
            catch (Exception exception)
            {
                // Every parse runs before Incluir or Alterar is called, so an exception from a
                // parse stops the operation before anything is written.
                MessageBox.Show(exception.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Disposes components created by the designer, such as the tooltip and error provider.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// KeyPreview makes this run before the focused control's own KeyDown, so F11 and F12 work
        /// from any tab and any field.
        /// </summary>
        private void fmClifor_KeyDown(object sender, KeyEventArgs e)
        {
            // F11 and F12 open the search from anywhere on the form. F1 does the same, but only
            // inside cmCodigo.
            if (e.KeyCode.Equals(Keys.F11) || e.KeyCode.Equals(Keys.F12))
            {
                this.Pesquisa();
            }
        }

        private void fmClifor_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is swallowed and sent on as Tab, so Enter moves between fields. KeyPreview
            // being on routes keys from every child control here.
            if (e.KeyChar.CompareTo('\r') == 0)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            // Esc closes the form from any field.
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                base.Close();
            }
        }

        /// <summary>
        /// Prepares the form before it is shown. It adds the function menu entries, loads
        /// permissions, binds the fixed code lists and the database lookup lists to their combos,
        /// sets the history filter dates and applies any preset code. Every combo read by the Leave
        /// handlers and Confirmar gets its list here.
        /// </summary>
        private void fmClifor_Load(object sender, EventArgs e)
        {
            this.cmFuncoes.Items.Add("+ Funções");
            this.cmFuncoes.Items.Add("Pesquisar");
            this.cmFuncoes.Items.Add("Listar");
            // Selecting the placeholder raises cmFuncoes_SelectedIndexChanged, which ignores it.
            this.cmFuncoes.SelectedItem = "+ Funções";
            // Operator release "T" skips loading permissions. The Permissao defaults are then used
            // as they stand.
            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                // Permissions are read for the screen key "fmClientes" and the operator's group
                // and written into the permissao instance that cmCodigo_Leave reads.
                PermissaoDAL.Ler(Comum.OperadorGrupo, "fmClientes", this.permissao);
            }
            // Fixed lists of display names and stored codes. The codes are what Clifor fields and
            // the Consistir methods expect.
            this.cmPessoa.DataSource = new[] { new { nome = "Física", codigo = "F" }, new { nome = "Jurídica", codigo = "J" } };
            this.cmPessoa.DisplayMember = "nome";
            this.cmPessoa.ValueMember = "codigo";
            this.cmStatus.DataSource = new[] { new { nome = "Ativo", codigo = "A" }, new { nome = "Inativo", codigo = "I" } };
            this.cmStatus.DisplayMember = "nome";
            this.cmStatus.ValueMember = "codigo";
            this.cmEssencia.DataSource = new[] { new { nome = "Cliente", codigo = "C" }, new { nome = "Fornecedor", codigo = "F" }, new { nome = "Ambos", codigo = "A" } };
            this.cmEssencia.DisplayMember = "nome";
            this.cmEssencia.ValueMember = "codigo";
            this.cmSexo.DataSource = new[] { new { nome = "Masculino", codigo = "M" }, new { nome = "Feminino", codigo = "F" }, new { nome = "Jurídico", codigo = "J" } };
            this.cmSexo.DisplayMember = "nome";
            this.cmSexo.ValueMember = "codigo";
            this.cmTipoContribuinte.DataSource = new[] { new { nome = "Contribuinte", codigo = "1" }, new { nome = "Isento", codigo = "2" }, new { nome = "Não Contribuinte", codigo = "9" } };
            this.cmTipoContribuinte.DisplayMember = "nome";
            this.cmTipoContribuinte.ValueMember = "codigo";
            this.cmHabilitacaoSituacao.DataSource = new[] { new { nome = "Sim", codigo = "S" }, new { nome = "Não", codigo = "N" } };
            this.cmHabilitacaoSituacao.DisplayMember = "nome";
            this.cmHabilitacaoSituacao.ValueMember = "codigo";
            // Each lookup uses its own DataSet and binds Tables[0], so Pesquisar must add at least
            // one table. A table with no rows leaves the combo without a selection.
            DataSet dataSet = new DataSet();
            // Sales territories and fiscal regions share table Regioes. A region of type VF
            // appears in both combos.
            PesquisaDAL.Pesquisar("select Nome, Codigo from Regioes where Tipo = 'VD' or Tipo = 'VF' ", dataSet);
            this.cmTerritorio.DataSource = dataSet.Tables[0];
            this.cmTerritorio.DisplayMember = "Nome";
            this.cmTerritorio.ValueMember = "Codigo";
            // Disposing the DataSet leaves the bound DataTable usable by the combo.
            dataSet.Dispose();
            DataSet set = new DataSet();
            PesquisaDAL.Pesquisar("select Nome, Codigo from Regioes where Tipo = 'FS' or Tipo = 'VF' ", set);
            this.cmRegiaoFiscal.DataSource = set.Tables[0];
            this.cmRegiaoFiscal.DisplayMember = "Nome";
            this.cmRegiaoFiscal.ValueMember = "Codigo";
            set.Dispose();
            DataSet set2 = new DataSet();
            PesquisaDAL.Pesquisar("select Nome, Sigla from Estados ", set2);
            this.cmEstado.DataSource = set2.Tables[0];
            this.cmEstado.DisplayMember = "Sigla";
            this.cmEstado.ValueMember = "Sigla";
            set2.Dispose();
            DataSet set3 = new DataSet();
            PesquisaDAL.Pesquisar("select Nome, Grupo from Grupos where Finalidade = 'IM' ", set3);
            this.cmGrupoImpostos.DataSource = set3.Tables[0];
            this.cmGrupoImpostos.DisplayMember = "Nome";
            this.cmGrupoImpostos.ValueMember = "Grupo";
            set3.Dispose();
            DataSet set4 = new DataSet();
            PesquisaDAL.Pesquisar("select Nome, Grupo from Grupos where Finalidade = 'PC' ", set4);
            this.cmGrupoPrecos.DataSource = set4.Tables[0];
            this.cmGrupoPrecos.DisplayMember = "Nome";
            this.cmGrupoPrecos.ValueMember = "Grupo";
            set4.Dispose();
            DataSet set5 = new DataSet();
            PesquisaDAL.Pesquisar("select Nome, Codigo from CatCredito ", set5);
            this.cmCategoriaCredito.DataSource = set5.Tables[0];
            this.cmCategoriaCredito.DisplayMember = "Nome";
            this.cmCategoriaCredito.ValueMember = "Codigo";
            set5.Dispose();
            DataSet set6 = new DataSet();
            PesquisaDAL.Pesquisar("select Nome, Codigo from Vendedores ", set6);
            this.cmVendedor.DataSource = set6.Tables[0];
            this.cmVendedor.DisplayMember = "Nome";
            this.cmVendedor.ValueMember = "Codigo";
            set6.Dispose();
            DataSet set7 = new DataSet();
            // Carteira is filled from Portadores; the chosen Codigo is saved as CodCarteira.
            PesquisaDAL.Pesquisar("select Nome, Codigo from Portadores ", set7);
            this.cmCarteira.DataSource = set7.Tables[0];
            this.cmCarteira.DisplayMember = "Nome";
            this.cmCarteira.ValueMember = "Codigo";
            set7.Dispose();
            DataSet set8 = new DataSet();
            PesquisaDAL.Pesquisar("select Nome, Codigo from ClientesTipos ", set8);
            this.cmTipo.DataSource = set8.Tables[0];
            this.cmTipo.DisplayMember = "Nome";
            this.cmTipo.ValueMember = "Codigo";
            set8.Dispose();
            // Both history filters default to the last two years.
            this.cmDesde.Value = DateTime.Today.AddYears(-2);
            this.cmDesdeExtrato.Value = DateTime.Today.AddYears(-2);
            // A caller may preset codigoInicial before showing the form. It is consumed once, then
            // cleared.
            if (!this.codigoInicial.Equals(""))
            {
                // Setting Text raises neither Leave nor Click, so the preset code is shown but its
                // record is loaded only when the operator leaves or clicks the code box.
                this.cmCodigo.Text = this.codigoInicial;
            }
            this.codigoInicial = "";
        }

        /// <summary>
        /// The code currently in the field, so a caller using this form as a picker can read the
        /// choice.
        /// </summary>
        public string GetRetorno()
        {
            return this.cmCodigo.Text;
        }

        /// <summary>
        /// Designer layout for the three tabs and the button row. Besides sizes and positions, it
        /// sets behaviour the handlers rely on: KeyPreview for the form key handlers, cmCodigo's
        /// Click and Leave both routed to cmCodigo_Leave, MaxLength limits such as 6 characters for
        /// the code, a Leave handler for each field, all Ficha and Extrato filter boxes checked,
        /// and "0,00" as the starting text of the financial labels.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Visao.Cadastro.fmClifor));
            this.label1 = new Label();
            this.cmEditar = new Button();
            this.cmExcluir = new Button();
            this.cmSair = new Button();
            this.cmFuncoes = new ComboBox();
            this.cmCodigo = new TextBox();
            this.cmTip = new ToolTip(this.components);
            this.cmErro = new ErrorProvider(this.components);
            this.tabControl1 = new TabControl();
            this.cmTab = new TabPage();
            this.label33 = new Label();
            this.cmUltimaCompra = new DateTimePicker();
            this.cmEstado = new ComboBox();
            this.cmCContabil = new TextBox();
            this.label55 = new Label();
            this.cmAtrasoMedio = new TextBox();
            this.label54 = new Label();
            this.cmMorAtraso = new TextBox();
            this.label53 = new Label();
            this.label52 = new Label();
            this.cmFicha = new TextBox();
            this.label51 = new Label();
            this.cmTexto = new TextBox();
            this.label50 = new Label();
            this.cmContato = new TextBox();
            this.label11 = new Label();
            this.cmHorarioEntrega = new TextBox();
            this.label49 = new Label();
            this.cmDistrito = new TextBox();
            this.label48 = new Label();
            this.cmReferencia = new TextBox();
            this.label47 = new Label();
            this.cmEMailFinanceiro = new TextBox();
            this.label46 = new Label();
            this.cmEMailNFe = new TextBox();
            this.label45 = new Label();
            this.label44 = new Label();
            this.cmHabilitacaoData = new DateTimePicker();
            this.cmHabilitacaoCodigo = new TextBox();
            this.label43 = new Label();
            this.cmHabilitacaoSituacao = new ComboBox();
            this.label42 = new Label();
            this.cmQualidade = new TextBox();
            this.label41 = new Label();
            this.cmCompras = new TextBox();
            this.label40 = new Label();
            this.cmGrupoPrecos = new ComboBox();
            this.label38 = new Label();
            this.cmGrupoImpostos = new ComboBox();
            this.label36 = new Label();
            this.cmRegiaoFiscal = new ComboBox();
            this.label34 = new Label();
            this.cmTerritorio = new ComboBox();
            this.cmCarteira = new ComboBox();
            this.cmVendedor = new ComboBox();
            this.label39 = new Label();
            this.label37 = new Label();
            this.label35 = new Label();
            this.cmCentralizadoraNome = new Label();
            this.label32 = new Label();
            this.cmCategoriaCredito = new ComboBox();
            this.label31 = new Label();
            this.cmTipo = new ComboBox();
            this.label30 = new Label();
            this.cmData = new DateTimePicker();
            this.label29 = new Label();
            this.cmDataInclusao = new DateTimePicker();
            this.label28 = new Label();
            this.cmDataNascimento = new DateTimePicker();
            this.label27 = new Label();
            this.cmEssencia = new ComboBox();
            this.label26 = new Label();
            this.cmTipoContribuinte = new ComboBox();
            this.cmEMail = new TextBox();
            this.label25 = new Label();
            this.cmFiliacao = new TextBox();
            this.cmCEP = new TextBox();
            this.label13 = new Label();
            this.label12 = new Label();
            this.cmFax = new TextBox();
            this.cmEnderecoComplemento = new TextBox();
            this.cmTelefone = new TextBox();
            this.cmCentralizadora = new TextBox();
            this.cmCodigoMunicipio = new TextBox();
            this.cmCidade = new TextBox();
            this.cmBairro = new TextBox();
            this.cmEndereco = new TextBox();
            this.cmDocumento = new TextBox();
            this.cmTipoDoc = new TextBox();
            this.cmInscEst = new TextBox();
            this.cmNomeReduzido = new TextBox();
            this.cmNome = new TextBox();
            this.cmCNPJ = new TextBox();
            this.cmCelular = new TextBox();
            this.cmEnderecoNumero = new TextBox();
            this.cmRenda = new TextBox();
            this.label24 = new Label();
            this.label23 = new Label();
            this.label22 = new Label();
            this.label21 = new Label();
            this.label20 = new Label();
            this.label19 = new Label();
            this.label18 = new Label();
            this.label17 = new Label();
            this.label16 = new Label();
            this.label15 = new Label();
            this.cmSexo = new ComboBox();
            this.label14 = new Label();
            this.cmStatus = new ComboBox();
            this.label10 = new Label();
            this.label9 = new Label();
            this.label8 = new Label();
            this.label7 = new Label();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.cmPessoa = new ComboBox();
            this.label3 = new Label();
            this.label2 = new Label();
            this.tabPage1 = new TabPage();
            this.cmLimiteDisponivel = new Label();
            this.label73 = new Label();
            this.cmPagarAtraso = new Label();
            this.label71 = new Label();
            this.cmPagarAberto = new Label();
            this.label69 = new Label();
            this.cmReceberAtraso = new Label();
            this.label67 = new Label();
            this.cmReceberAberto = new Label();
            this.label65 = new Label();
            this.cmMorAtrasoFinanceiro = new Label();
            this.label63 = new Label();
            this.cmAtrasoMedioFinanceiro = new Label();
            this.label61 = new Label();
            this.cmNumCompras = new Label();
            this.label59 = new Label();
            this.cmRendaFinanceira = new Label();
            this.label57 = new Label();
            this.label56 = new Label();
            this.cmDesde = new DateTimePicker();
            this.cmAberto = new CheckBox();
            this.cmLiquidado = new CheckBox();
            this.cmAPagar = new CheckBox();
            this.cmAReceber = new CheckBox();
            this.cmPesquisarFichaFinanceira = new Button();
            this.cmFichaFinanceira = new ListView();
            this.tabPage2 = new TabPage();
            this.button1 = new Button();
            this.label84 = new Label();
            this.cmDesdeExtrato = new DateTimePicker();
            this.cmCompra = new CheckBox();
            this.cmVenda = new CheckBox();
            this.cmExtrato = new ListView();
            ((ISupportInitialize) this.cmErro).BeginInit();
            this.tabControl1.SuspendLayout();
            this.cmTab.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(10, 0x15);
            this.label1.Margin = new Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x24, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Código";
            this.cmEditar.Image = Visao.Properties.Resources.Incluir;
            this.cmEditar.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmEditar.Location = new Point(0x1d5, 640);
            this.cmEditar.Margin = new Padding(2, 3, 2, 3);
            this.cmEditar.Name = "cmEditar";
            this.cmEditar.Size = new Size(0x4a, 0x2e);
            this.cmEditar.TabIndex = 4;
            this.cmEditar.Text = "Editar";
            this.cmEditar.TextAlign = ContentAlignment.MiddleRight;
            this.cmEditar.UseVisualStyleBackColor = true;
            this.cmEditar.Click += new EventHandler(this.cmEditar_Click);
            this.cmExcluir.Image = Visao.Properties.Resources.Excluir;
            this.cmExcluir.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmExcluir.Location = new Point(0x21f, 640);
            this.cmExcluir.Margin = new Padding(2, 3, 2, 3);
            this.cmExcluir.Name = "cmExcluir";
            this.cmExcluir.Size = new Size(0x4a, 0x2e);
            this.cmExcluir.TabIndex = 5;
            this.cmExcluir.Text = "Excluir";
            this.cmExcluir.TextAlign = ContentAlignment.MiddleRight;
            this.cmExcluir.UseVisualStyleBackColor = true;
            this.cmExcluir.Click += new EventHandler(this.cmExcluir_Click);
            this.cmSair.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmSair.Image = Visao.Properties.Resources.SAIR;
            this.cmSair.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmSair.Location = new Point(0x269, 640);
            this.cmSair.Margin = new Padding(2, 3, 2, 3);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new Size(0x4a, 0x2e);
            this.cmSair.TabIndex = 6;
            this.cmSair.Text = "Sair";
            this.cmSair.TextAlign = ContentAlignment.MiddleRight;
            this.cmSair.UseVisualStyleBackColor = true;
            this.cmSair.Click += new EventHandler(this.cmSair_Click);
            this.cmFuncoes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmFuncoes.FormattingEnabled = true;
            this.cmFuncoes.Location = new Point(0x2a6, 0x12);
            this.cmFuncoes.Margin = new Padding(2, 3, 2, 3);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new Size(0x14b, 0x17);
            this.cmFuncoes.TabIndex = 7;
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new EventHandler(this.cmFuncoes_SelectedIndexChanged);
            this.cmCodigo.Location = new Point(0x59, 0x15);
            this.cmCodigo.MaxLength = 6;
            this.cmCodigo.Name = "cmCodigo";
            this.cmCodigo.Size = new Size(60, 20);
            this.cmCodigo.TabIndex = 2;
            this.cmTip.SetToolTip(this.cmCodigo, "Entre com o código\r\n");
            this.cmCodigo.Click += new EventHandler(this.cmCodigo_Leave);
            this.cmCodigo.KeyDown += new KeyEventHandler(this.cmCodigo_KeyDown);
            this.cmCodigo.Leave += new EventHandler(this.cmCodigo_Leave);
            this.cmCodigo.Enter += new EventHandler(this.cmCodigo_Enter);
            this.cmTip.IsBalloon = true;
            this.cmTip.ShowAlways = true;
            this.cmErro.ContainerControl = this;
            this.tabControl1.Controls.Add(this.cmTab);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new Point(10, 0x2f);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(0x40c, 0x24b);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabStop = false;
            this.cmTab.AutoScrollMargin = new Size(0, 240);
            this.cmTab.Controls.Add(this.label33);
            this.cmTab.Controls.Add(this.cmUltimaCompra);
            this.cmTab.Controls.Add(this.cmEstado);
            this.cmTab.Controls.Add(this.cmCContabil);
            this.cmTab.Controls.Add(this.label55);
            this.cmTab.Controls.Add(this.cmAtrasoMedio);
            this.cmTab.Controls.Add(this.label54);
            this.cmTab.Controls.Add(this.cmMorAtraso);
            this.cmTab.Controls.Add(this.label53);
            this.cmTab.Controls.Add(this.label52);
            this.cmTab.Controls.Add(this.cmFicha);
            this.cmTab.Controls.Add(this.label51);
            this.cmTab.Controls.Add(this.cmTexto);
            this.cmTab.Controls.Add(this.label50);
            this.cmTab.Controls.Add(this.cmContato);
            this.cmTab.Controls.Add(this.label11);
            this.cmTab.Controls.Add(this.cmHorarioEntrega);
            this.cmTab.Controls.Add(this.label49);
            this.cmTab.Controls.Add(this.cmDistrito);
            this.cmTab.Controls.Add(this.label48);
            this.cmTab.Controls.Add(this.cmReferencia);
            this.cmTab.Controls.Add(this.label47);
            this.cmTab.Controls.Add(this.cmEMailFinanceiro);
            this.cmTab.Controls.Add(this.label46);
            this.cmTab.Controls.Add(this.cmEMailNFe);
            this.cmTab.Controls.Add(this.label45);
            this.cmTab.Controls.Add(this.label44);
            this.cmTab.Controls.Add(this.cmHabilitacaoData);
            this.cmTab.Controls.Add(this.cmHabilitacaoCodigo);
            this.cmTab.Controls.Add(this.label43);
            this.cmTab.Controls.Add(this.cmHabilitacaoSituacao);
            this.cmTab.Controls.Add(this.label42);
            this.cmTab.Controls.Add(this.cmQualidade);
            this.cmTab.Controls.Add(this.label41);
            this.cmTab.Controls.Add(this.cmCompras);
            this.cmTab.Controls.Add(this.label40);
            this.cmTab.Controls.Add(this.cmGrupoPrecos);
            this.cmTab.Controls.Add(this.label38);
            this.cmTab.Controls.Add(this.cmGrupoImpostos);
            this.cmTab.Controls.Add(this.label36);
            this.cmTab.Controls.Add(this.cmRegiaoFiscal);
            this.cmTab.Controls.Add(this.label34);
            this.cmTab.Controls.Add(this.cmTerritorio);
            this.cmTab.Controls.Add(this.cmCarteira);
            this.cmTab.Controls.Add(this.cmVendedor);
            this.cmTab.Controls.Add(this.label39);
            this.cmTab.Controls.Add(this.label37);
            this.cmTab.Controls.Add(this.label35);
            this.cmTab.Controls.Add(this.cmCentralizadoraNome);
            this.cmTab.Controls.Add(this.label32);
            this.cmTab.Controls.Add(this.cmCategoriaCredito);
            this.cmTab.Controls.Add(this.label31);
            this.cmTab.Controls.Add(this.cmTipo);
            this.cmTab.Controls.Add(this.label30);
            this.cmTab.Controls.Add(this.cmData);
            this.cmTab.Controls.Add(this.label29);
            this.cmTab.Controls.Add(this.cmDataInclusao);
            this.cmTab.Controls.Add(this.label28);
            this.cmTab.Controls.Add(this.cmDataNascimento);
            this.cmTab.Controls.Add(this.label27);
            this.cmTab.Controls.Add(this.cmEssencia);
            this.cmTab.Controls.Add(this.label26);
            this.cmTab.Controls.Add(this.cmTipoContribuinte);
            this.cmTab.Controls.Add(this.cmEMail);
            this.cmTab.Controls.Add(this.label25);
            this.cmTab.Controls.Add(this.cmFiliacao);
            this.cmTab.Controls.Add(this.cmCEP);
            this.cmTab.Controls.Add(this.label13);
            this.cmTab.Controls.Add(this.label12);
            this.cmTab.Controls.Add(this.cmFax);
            this.cmTab.Controls.Add(this.cmEnderecoComplemento);
            this.cmTab.Controls.Add(this.cmTelefone);
            this.cmTab.Controls.Add(this.cmCentralizadora);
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
            this.cmTab.Controls.Add(this.cmCelular);
            this.cmTab.Controls.Add(this.cmEnderecoNumero);
            this.cmTab.Controls.Add(this.cmRenda);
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
            this.cmTab.Controls.Add(this.cmSexo);
            this.cmTab.Controls.Add(this.label14);
            this.cmTab.Controls.Add(this.cmStatus);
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
            this.cmTab.Location = new Point(4, 0x18);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new Padding(3);
            this.cmTab.Size = new Size(0x404, 0x22f);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Cadastro";
            this.cmTab.UseVisualStyleBackColor = true;
            this.label33.AutoSize = true;
            this.label33.Location = new Point(0x309, 0xa8);
            this.label33.Name = "label33";
            this.label33.Size = new Size(0x4b, 15);
            this.label33.TabIndex = 0x3b;
            this.label33.Text = "Data Últ Compra";
            this.cmUltimaCompra.CustomFormat = "";
            this.cmUltimaCompra.Format = DateTimePickerFormat.Short;
            this.cmUltimaCompra.Location = new Point(0x363, 0xa8);
            this.cmUltimaCompra.Name = "cmUltimaCompra";
            this.cmUltimaCompra.Size = new Size(128, 20);
            this.cmUltimaCompra.TabIndex = 60;
            this.cmUltimaCompra.ValueChanged += new EventHandler(this.cmUltimaCompra_ValueChanged);
            this.cmUltimaCompra.Leave += new EventHandler(this.cmUltimaCompra_Leave);
            this.cmEstado.DisplayMember = "None";
            this.cmEstado.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmEstado.FlatStyle = FlatStyle.System;
            this.cmEstado.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmEstado.FormattingEnabled = true;
            this.cmEstado.Location = new Point(0x173, 0x17d);
            this.cmEstado.Margin = new Padding(2, 3, 2, 3);
            this.cmEstado.Name = "cmEstado";
            this.cmEstado.Size = new Size(0x2b, 0x17);
            this.cmEstado.TabIndex = 0x5f;
            this.cmEstado.Leave += new EventHandler(this.cmEstado_Leave);
            this.cmCContabil.Location = new Point(0x363, 0x128);
            this.cmCContabil.MaxLength = 6;
            this.cmCContabil.Name = "cmCContabil";
            this.cmCContabil.Size = new Size(128, 20);
            this.cmCContabil.TabIndex = 0x52;
            this.cmCContabil.Leave += new EventHandler(this.cmCContabil_Leave);
            this.label55.AutoSize = true;
            this.label55.Location = new Point(0x309, 0x128);
            this.label55.Name = "label55";
            this.label55.Size = new Size(72, 15);
            this.label55.TabIndex = 0x51;
            this.label55.Text = "Código Contábil";
            this.cmAtrasoMedio.Location = new Point(0x363, 0x8e);
            this.cmAtrasoMedio.MaxLength = 6;
            this.cmAtrasoMedio.Name = "cmAtrasoMedio";
            this.cmAtrasoMedio.Size = new Size(128, 20);
            this.cmAtrasoMedio.TabIndex = 0x3a;
            this.cmAtrasoMedio.TextAlign = HorizontalAlignment.Right;
            this.cmAtrasoMedio.Leave += new EventHandler(this.cmDiasAtraso_Leave);
            this.label54.AutoSize = true;
            this.label54.Location = new Point(0x309, 0x8e);
            this.label54.Name = "label54";
            this.label54.Size = new Size(0x52, 15);
            this.label54.TabIndex = 0x39;
            this.label54.Text = "Dias Atraso Médio";
            this.cmMorAtraso.Location = new Point(0x363, 0x74);
            this.cmMorAtraso.MaxLength = 6;
            this.cmMorAtraso.Name = "cmMorAtraso";
            this.cmMorAtraso.Size = new Size(128, 20);
            this.cmMorAtraso.TabIndex = 0x38;
            this.cmMorAtraso.TextAlign = HorizontalAlignment.Right;
            this.cmMorAtraso.Leave += new EventHandler(this.cmMorAtraso_Leave);
            this.label53.AutoSize = true;
            this.label53.Location = new Point(0x309, 0x74);
            this.label53.Name = "label53";
            this.label53.Size = new Size(80, 15);
            this.label53.TabIndex = 0x37;
            this.label53.Text = "Dias Maior Atraso";
            this.label52.AutoSize = true;
            this.label52.Location = new Point(11, 0x1e4);
            this.label52.Name = "label52";
            this.label52.Size = new Size(0x32, 15);
            this.label52.TabIndex = 0x6c;
            this.label52.Text = "Anotações";
            this.cmFicha.Location = new Point(0x54, 0x1c1);
            this.cmFicha.MaxLength = 250;
            this.cmFicha.Multiline = true;
            this.cmFicha.Name = "cmFicha";
            this.cmFicha.Size = new Size(930, 0x1d);
            this.cmFicha.TabIndex = 0x6b;
            this.cmFicha.Leave += new EventHandler(this.cmFicha_Leave);
            this.label51.AutoSize = true;
            this.label51.Location = new Point(11, 0x1c1);
            this.label51.Name = "label51";
            this.label51.Size = new Size(30, 15);
            this.label51.TabIndex = 0x6a;
            this.label51.Text = "Ficha";
            this.cmTexto.Location = new Point(0x54, 414);
            this.cmTexto.MaxLength = 180;
            this.cmTexto.Multiline = true;
            this.cmTexto.Name = "cmTexto";
            this.cmTexto.Size = new Size(930, 0x1d);
            this.cmTexto.TabIndex = 0x69;
            this.cmTexto.Leave += new EventHandler(this.cmTexto_Leave);
            this.label50.AutoSize = true;
            this.label50.Location = new Point(11, 414);
            this.label50.Name = "label50";
            this.label50.Size = new Size(0x1f, 15);
            this.label50.TabIndex = 0x68;
            this.label50.Text = "Texto";
            this.cmContato.Location = new Point(0x272, 0xe0);
            this.cmContato.MaxLength = 0x18;
            this.cmContato.Name = "cmContato";
            this.cmContato.Size = new Size(128, 20);
            this.cmContato.TabIndex = 0x44;
            this.cmContato.Leave += new EventHandler(this.cmContato_Leave);
            this.label11.AutoSize = true;
            this.label11.Location = new Point(0x213, 0xe0);
            this.label11.Name = "label11";
            this.label11.Size = new Size(38, 15);
            this.label11.TabIndex = 0x43;
            this.label11.Text = "Contato";
            this.cmHorarioEntrega.Location = new Point(0x26d, 0x152);
            this.cmHorarioEntrega.MaxLength = 60;
            this.cmHorarioEntrega.Name = "cmHorarioEntrega";
            this.cmHorarioEntrega.Size = new Size(0x176, 20);
            this.cmHorarioEntrega.TabIndex = 99;
            this.cmHorarioEntrega.Leave += new EventHandler(this.cmHorarioEntrega_Leave);
            this.label49.AutoSize = true;
            this.label49.Location = new Point(0x213, 0x152);
            this.label49.Name = "label49";
            this.label49.Size = new Size(0x46, 15);
            this.label49.TabIndex = 98;
            this.label49.Text = "Horário Entrega";
            this.cmDistrito.Location = new Point(0x26d, 386);
            this.cmDistrito.MaxLength = 60;
            this.cmDistrito.Name = "cmDistrito";
            this.cmDistrito.Size = new Size(0x176, 20);
            this.cmDistrito.TabIndex = 0x67;
            this.cmDistrito.Leave += new EventHandler(this.cmDistrito_Leave);
            this.label48.AutoSize = true;
            this.label48.Location = new Point(0x213, 386);
            this.label48.Name = "label48";
            this.label48.Size = new Size(0x22, 15);
            this.label48.TabIndex = 0x66;
            this.label48.Text = "Distrito";
            this.cmReferencia.Location = new Point(0x26d, 362);
            this.cmReferencia.MaxLength = 60;
            this.cmReferencia.Name = "cmReferencia";
            this.cmReferencia.Size = new Size(0x176, 20);
            this.cmReferencia.TabIndex = 0x65;
            this.cmReferencia.Leave += new EventHandler(this.cmReferencia_Leave);
            this.label47.AutoSize = true;
            this.label47.Location = new Point(0x213, 362);
            this.label47.Name = "label47";
            this.label47.Size = new Size(0x33, 15);
            this.label47.TabIndex = 100;
            this.label47.Text = "Referência";
            this.cmEMailFinanceiro.Location = new Point(0x5c, 0x128);
            this.cmEMailFinanceiro.MaxLength = 60;
            this.cmEMailFinanceiro.Name = "cmEMailFinanceiro";
            this.cmEMailFinanceiro.Size = new Size(420, 20);
            this.cmEMailFinanceiro.TabIndex = 0x42;
            this.cmEMailFinanceiro.Leave += new EventHandler(this.cmEMailFinanceiro_Leave);
            this.label46.AutoSize = true;
            this.label46.Location = new Point(11, 0x128);
            this.label46.Name = "label46";
            this.label46.Size = new Size(0x4b, 15);
            this.label46.TabIndex = 0x41;
            this.label46.Text = "eMail Financeiro";
            this.cmEMailNFe.Location = new Point(0x5c, 0x110);
            this.cmEMailNFe.MaxLength = 60;
            this.cmEMailNFe.Name = "cmEMailNFe";
            this.cmEMailNFe.Size = new Size(420, 20);
            this.cmEMailNFe.TabIndex = 0x40;
            this.cmEMailNFe.Leave += new EventHandler(this.cmEMailNFe_Leave);
            this.label45.AutoSize = true;
            this.label45.Location = new Point(11, 0x110);
            this.label45.Name = "label45";
            this.label45.Size = new Size(50, 15);
            this.label45.TabIndex = 0x3f;
            this.label45.Text = "eMail NFe";
            this.label44.AutoSize = true;
            this.label44.Location = new Point(0x309, 0x110);
            this.label44.Name = "label44";
            this.label44.Size = new Size(0x48, 15);
            this.label44.TabIndex = 0x4f;
            this.label44.Text = "Data Habilitação";
            this.cmHabilitacaoData.CustomFormat = "";
            this.cmHabilitacaoData.Format = DateTimePickerFormat.Short;
            this.cmHabilitacaoData.Location = new Point(0x363, 0x110);
            this.cmHabilitacaoData.Name = "cmHabilitacaoData";
            this.cmHabilitacaoData.Size = new Size(128, 20);
            this.cmHabilitacaoData.TabIndex = 80;
            this.cmHabilitacaoData.ValueChanged += new EventHandler(this.cmHabilitacaoData_ValueChanged);
            this.cmHabilitacaoData.Leave += new EventHandler(this.cmHabilitacaoData_Leave);
            this.cmHabilitacaoCodigo.Location = new Point(0x363, 0xf8);
            this.cmHabilitacaoCodigo.MaxLength = 30;
            this.cmHabilitacaoCodigo.Name = "cmHabilitacaoCodigo";
            this.cmHabilitacaoCodigo.Size = new Size(128, 20);
            this.cmHabilitacaoCodigo.TabIndex = 0x4e;
            this.cmHabilitacaoCodigo.TextAlign = HorizontalAlignment.Right;
            this.cmHabilitacaoCodigo.Leave += new EventHandler(this.cmHabilitacaoCodigo_Leave);
            this.label43.AutoSize = true;
            this.label43.Location = new Point(0x309, 0xf8);
            this.label43.Name = "label43";
            this.label43.Size = new Size(0x53, 15);
            this.label43.TabIndex = 0x4d;
            this.label43.Text = "Código Habilitação";
            this.cmHabilitacaoSituacao.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmHabilitacaoSituacao.FlatStyle = FlatStyle.System;
            this.cmHabilitacaoSituacao.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmHabilitacaoSituacao.FormattingEnabled = true;
            this.cmHabilitacaoSituacao.Location = new Point(0x363, 0xe0);
            this.cmHabilitacaoSituacao.Margin = new Padding(2, 3, 2, 3);
            this.cmHabilitacaoSituacao.Name = "cmHabilitacaoSituacao";
            this.cmHabilitacaoSituacao.Size = new Size(128, 0x17);
            this.cmHabilitacaoSituacao.TabIndex = 0x4c;
            this.cmHabilitacaoSituacao.Leave += new EventHandler(this.cmHabilitacaoSituacao_Leave);
            this.label42.AutoSize = true;
            this.label42.Location = new Point(0x309, 0xe0);
            this.label42.Name = "label42";
            this.label42.Size = new Size(0x4f, 15);
            this.label42.TabIndex = 0x4b;
            this.label42.Text = "Habilitação Fiscal";
            this.cmQualidade.Location = new Point(0x363, 0x5a);
            this.cmQualidade.MaxLength = 4;
            this.cmQualidade.Name = "cmQualidade";
            this.cmQualidade.Size = new Size(128, 20);
            this.cmQualidade.TabIndex = 0x36;
            this.cmQualidade.TextAlign = HorizontalAlignment.Right;
            this.cmQualidade.Leave += new EventHandler(this.cmQualidade_Leave);
            this.label41.AutoSize = true;
            this.label41.Location = new Point(0x309, 90);
            this.label41.Name = "label41";
            this.label41.Size = new Size(0x30, 15);
            this.label41.TabIndex = 0x35;
            this.label41.Text = "Qualidade";
            this.cmCompras.Location = new Point(0x363, 0x40);
            this.cmCompras.MaxLength = 6;
            this.cmCompras.Name = "cmCompras";
            this.cmCompras.Size = new Size(128, 20);
            this.cmCompras.TabIndex = 0x34;
            this.cmCompras.TextAlign = HorizontalAlignment.Right;
            this.cmCompras.Leave += new EventHandler(this.cmCompras_Leave);
            this.label40.AutoSize = true;
            this.label40.Location = new Point(0x309, 0x40);
            this.label40.Name = "label40";
            this.label40.Size = new Size(0x2d, 15);
            this.label40.TabIndex = 0x33;
            this.label40.Text = "Compras";
            this.cmGrupoPrecos.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmGrupoPrecos.FlatStyle = FlatStyle.System;
            this.cmGrupoPrecos.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmGrupoPrecos.FormattingEnabled = true;
            this.cmGrupoPrecos.Location = new Point(626, 0xa8);
            this.cmGrupoPrecos.Margin = new Padding(2, 3, 2, 3);
            this.cmGrupoPrecos.Name = "cmGrupoPrecos";
            this.cmGrupoPrecos.Size = new Size(128, 0x17);
            this.cmGrupoPrecos.TabIndex = 0x2f;
            this.cmGrupoPrecos.Leave += new EventHandler(this.cmGrupoPrecos_Leave);
            this.label38.AutoSize = true;
            this.label38.Location = new Point(0x213, 0xa8);
            this.label38.Name = "label38";
            this.label38.Size = new Size(0x55, 15);
            this.label38.TabIndex = 0x2e;
            this.label38.Text = "Grupo para Preços";
            this.cmGrupoImpostos.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmGrupoImpostos.FlatStyle = FlatStyle.System;
            this.cmGrupoImpostos.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmGrupoImpostos.FormattingEnabled = true;
            this.cmGrupoImpostos.Location = new Point(626, 0x8e);
            this.cmGrupoImpostos.Margin = new Padding(2, 3, 2, 3);
            this.cmGrupoImpostos.Name = "cmGrupoImpostos";
            this.cmGrupoImpostos.Size = new Size(128, 0x17);
            this.cmGrupoImpostos.TabIndex = 0x2d;
            this.cmGrupoImpostos.Leave += new EventHandler(this.cmGrupoImpostos_Leave);
            this.label36.AutoSize = true;
            this.label36.Location = new Point(0x213, 0x8e);
            this.label36.Name = "label36";
            this.label36.Size = new Size(0x5d, 15);
            this.label36.TabIndex = 0x2c;
            this.label36.Text = "Grupo para Impostos";
            this.cmRegiaoFiscal.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmRegiaoFiscal.FlatStyle = FlatStyle.System;
            this.cmRegiaoFiscal.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmRegiaoFiscal.FormattingEnabled = true;
            this.cmRegiaoFiscal.Location = new Point(626, 0x74);
            this.cmRegiaoFiscal.Margin = new Padding(2, 3, 2, 3);
            this.cmRegiaoFiscal.Name = "cmRegiaoFiscal";
            this.cmRegiaoFiscal.Size = new Size(128, 0x17);
            this.cmRegiaoFiscal.TabIndex = 0x2b;
            this.cmRegiaoFiscal.Leave += new EventHandler(this.cmRegiaoFiscal_Leave);
            this.label34.AutoSize = true;
            this.label34.Location = new Point(0x213, 0x74);
            this.label34.Name = "label34";
            this.label34.Size = new Size(0x40, 15);
            this.label34.TabIndex = 0x2a;
            this.label34.Text = "Região Fiscal";
            this.cmTerritorio.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmTerritorio.FlatStyle = FlatStyle.System;
            this.cmTerritorio.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmTerritorio.FormattingEnabled = true;
            this.cmTerritorio.Location = new Point(626, 0x5a);
            this.cmTerritorio.Margin = new Padding(2, 3, 2, 3);
            this.cmTerritorio.Name = "cmTerritorio";
            this.cmTerritorio.Size = new Size(128, 0x17);
            this.cmTerritorio.TabIndex = 0x29;
            this.cmTerritorio.Leave += new EventHandler(this.cmTerritorio_Leave);
            this.cmCarteira.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmCarteira.FlatStyle = FlatStyle.System;
            this.cmCarteira.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmCarteira.FormattingEnabled = true;
            this.cmCarteira.Location = new Point(626, 0x40);
            this.cmCarteira.Margin = new Padding(2, 3, 2, 3);
            this.cmCarteira.Name = "cmCarteira";
            this.cmCarteira.Size = new Size(128, 0x17);
            this.cmCarteira.TabIndex = 0x27;
            this.cmCarteira.Leave += new EventHandler(this.cmCarteira_Leave);
            this.cmVendedor.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmVendedor.FlatStyle = FlatStyle.System;
            this.cmVendedor.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmVendedor.FormattingEnabled = true;
            this.cmVendedor.Location = new Point(626, 0x26);
            this.cmVendedor.Margin = new Padding(2, 3, 2, 3);
            this.cmVendedor.Name = "cmVendedor";
            this.cmVendedor.Size = new Size(128, 0x17);
            this.cmVendedor.TabIndex = 0x25;
            this.cmVendedor.Leave += new EventHandler(this.cmVendedor_Leave);
            this.label39.AutoSize = true;
            this.label39.Location = new Point(0x213, 90);
            this.label39.Name = "label39";
            this.label39.Size = new Size(0x5a, 15);
            this.label39.TabIndex = 40;
            this.label39.Text = "Território de Vendas";
            this.label37.AutoSize = true;
            this.label37.Location = new Point(0x213, 0x40);
            this.label37.Name = "label37";
            this.label37.Size = new Size(0x27, 15);
            this.label37.TabIndex = 0x26;
            this.label37.Text = "Carteira";
            this.label35.AutoSize = true;
            this.label35.Location = new Point(0x213, 0x26);
            this.label35.Name = "label35";
            this.label35.Size = new Size(0x5f, 15);
            this.label35.TabIndex = 0x24;
            this.label35.Text = "Vendedor/Comprador";
            this.cmCentralizadoraNome.BorderStyle = BorderStyle.FixedSingle;
            this.cmCentralizadoraNome.FlatStyle = FlatStyle.System;
            this.cmCentralizadoraNome.Location = new Point(0x309, 15);
            this.cmCentralizadoraNome.Margin = new Padding(6, 0, 3, 0);
            this.cmCentralizadoraNome.Name = "cmCentralizadoraNome";
            this.cmCentralizadoraNome.Size = new Size(0xda, 20);
            this.cmCentralizadoraNome.TabIndex = 0x30;
            this.label32.AutoSize = true;
            this.label32.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label32.Location = new Point(0x121, 0xc2);
            this.label32.Margin = new Padding(2, 0, 2, 0);
            this.label32.Name = "label32";
            this.label32.Size = new Size(0x5b, 15);
            this.label32.TabIndex = 30;
            this.label32.Text = "Categoria de Crédito";
            this.cmCategoriaCredito.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmCategoriaCredito.FlatStyle = FlatStyle.System;
            this.cmCategoriaCredito.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmCategoriaCredito.FormattingEnabled = true;
            this.cmCategoriaCredito.Location = new Point(0x180, 0xc2);
            this.cmCategoriaCredito.Margin = new Padding(2, 3, 2, 3);
            this.cmCategoriaCredito.Name = "cmCategoriaCredito";
            this.cmCategoriaCredito.Size = new Size(128, 0x17);
            this.cmCategoriaCredito.TabIndex = 0x1f;
            this.cmCategoriaCredito.Leave += new EventHandler(this.cmCategoriaCredito_Leave);
            this.label31.AutoSize = true;
            this.label31.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label31.Location = new Point(0x121, 0xa8);
            this.label31.Margin = new Padding(2, 0, 2, 0);
            this.label31.Name = "label31";
            this.label31.Size = new Size(0x19, 15);
            this.label31.TabIndex = 0x1c;
            this.label31.Text = "Tipo";
            this.cmTipo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmTipo.FlatStyle = FlatStyle.System;
            this.cmTipo.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmTipo.FormattingEnabled = true;
            this.cmTipo.Location = new Point(0x180, 0xa8);
            this.cmTipo.Margin = new Padding(2, 3, 2, 3);
            this.cmTipo.Name = "cmTipo";
            this.cmTipo.Size = new Size(128, 0x17);
            this.cmTipo.TabIndex = 0x1d;
            this.cmTipo.Leave += new EventHandler(this.cmTipo_Leave);
            this.label30.AutoSize = true;
            this.label30.Location = new Point(11, 0xc2);
            this.label30.Name = "label30";
            this.label30.Size = new Size(0x32, 15);
            this.label30.TabIndex = 0x10;
            this.label30.Text = "Data Geral";
            this.cmData.CustomFormat = "";
            this.cmData.Format = DateTimePickerFormat.Short;
            this.cmData.Location = new Point(0x58, 0xc2);
            this.cmData.Name = "cmData";
            this.cmData.Size = new Size(0x83, 20);
            this.cmData.TabIndex = 0x11;
            this.cmData.Leave += new EventHandler(this.cmData_Leave);
            this.label29.AutoSize = true;
            this.label29.Location = new Point(11, 0xa8);
            this.label29.Name = "label29";
            this.label29.Size = new Size(0x3e, 15);
            this.label29.TabIndex = 14;
            this.label29.Text = "Data Inclusão";
            this.cmDataInclusao.CustomFormat = "dd/mm/yyyy";
            this.cmDataInclusao.Format = DateTimePickerFormat.Short;
            this.cmDataInclusao.Location = new Point(0x58, 0xa8);
            this.cmDataInclusao.Name = "cmDataInclusao";
            this.cmDataInclusao.Size = new Size(0x83, 20);
            this.cmDataInclusao.TabIndex = 15;
            this.cmDataInclusao.Value = new DateTime(0x7e1, 8, 12, 15, 20, 0x2e, 0);
            this.cmDataInclusao.Leave += new EventHandler(this.cmDataInclusao_Leave);
            this.label28.AutoSize = true;
            this.label28.Location = new Point(11, 0x8e);
            this.label28.Name = "label28";
            this.label28.Size = new Size(0x4a, 15);
            this.label28.TabIndex = 12;
            this.label28.Text = "Data Fund/Nasc";
            this.cmDataNascimento.CustomFormat = "dd/mm/yyyy";
            this.cmDataNascimento.Format = DateTimePickerFormat.Short;
            this.cmDataNascimento.Location = new Point(0x58, 0x8e);
            this.cmDataNascimento.Name = "cmDataNascimento";
            this.cmDataNascimento.Size = new Size(0x83, 20);
            this.cmDataNascimento.TabIndex = 13;
            this.cmDataNascimento.Leave += new EventHandler(this.cmDataNascimento_Leave);
            this.label27.AutoSize = true;
            this.label27.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label27.Location = new Point(0x121, 0x8e);
            this.label27.Margin = new Padding(2, 0, 2, 0);
            this.label27.Name = "label27";
            this.label27.Size = new Size(0x2d, 15);
            this.label27.TabIndex = 0x1a;
            this.label27.Text = "Essência";
            this.cmEssencia.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmEssencia.FlatStyle = FlatStyle.System;
            this.cmEssencia.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmEssencia.FormattingEnabled = true;
            this.cmEssencia.Location = new Point(0x180, 0x8e);
            this.cmEssencia.Margin = new Padding(2, 3, 2, 3);
            this.cmEssencia.Name = "cmEssencia";
            this.cmEssencia.Size = new Size(128, 0x17);
            this.cmEssencia.TabIndex = 0x1b;
            this.cmEssencia.Leave += new EventHandler(this.cmEssencia_Leave);
            this.label26.AutoSize = true;
            this.label26.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label26.Location = new Point(0x121, 0x74);
            this.label26.Margin = new Padding(2, 0, 2, 0);
            this.label26.Name = "label26";
            this.label26.Size = new Size(0x4c, 15);
            this.label26.TabIndex = 0x18;
            this.label26.Text = "Tipo Contribuinte";
            this.cmTipoContribuinte.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmTipoContribuinte.FlatStyle = FlatStyle.System;
            this.cmTipoContribuinte.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmTipoContribuinte.FormattingEnabled = true;
            this.cmTipoContribuinte.Location = new Point(0x180, 0x74);
            this.cmTipoContribuinte.Margin = new Padding(2, 3, 2, 3);
            this.cmTipoContribuinte.Name = "cmTipoContribuinte";
            this.cmTipoContribuinte.Size = new Size(128, 0x17);
            this.cmTipoContribuinte.TabIndex = 0x19;
            this.cmTipoContribuinte.Leave += new EventHandler(this.cmTipoContribuinte_Leave);
            this.cmEMail.Location = new Point(0x5c, 0xf8);
            this.cmEMail.MaxLength = 60;
            this.cmEMail.Name = "cmEMail";
            this.cmEMail.Size = new Size(420, 20);
            this.cmEMail.TabIndex = 0x3e;
            this.cmEMail.Leave += new EventHandler(this.cmEMail_Leave);
            this.label25.AutoSize = true;
            this.label25.Location = new Point(11, 0xe0);
            this.label25.Name = "label25";
            this.label25.Size = new Size(0x46, 15);
            this.label25.TabIndex = 0x3b;
            this.label25.Text = "Sócios/Filiação";
            this.cmFiliacao.Location = new Point(0x5c, 0xe0);
            this.cmFiliacao.MaxLength = 0x21;
            this.cmFiliacao.Name = "cmFiliacao";
            this.cmFiliacao.Size = new Size(420, 20);
            this.cmFiliacao.TabIndex = 60;
            this.cmFiliacao.Leave += new EventHandler(this.cmFiliacao_Leave);
            this.cmCEP.Location = new Point(0x1cc, 0x17d);
            this.cmCEP.MaxLength = 10;
            this.cmCEP.Name = "cmCEP";
            this.cmCEP.Size = new Size(0x34, 20);
            this.cmCEP.TabIndex = 0x61;
            this.cmCEP.Leave += new EventHandler(this.cmCEP_Leave);
            this.label13.AutoSize = true;
            this.label13.Location = new Point(430, 0x17d);
            this.label13.Name = "label13";
            this.label13.Size = new Size(0x1a, 15);
            this.label13.TabIndex = 0x60;
            this.label13.Text = "CEP";
            this.label12.AutoSize = true;
            this.label12.Location = new Point(0x14d, 0x17d);
            this.label12.Name = "label12";
            this.label12.Size = new Size(0x23, 15);
            this.label12.TabIndex = 0x5e;
            this.label12.Text = "Estado";
            this.cmFax.Location = new Point(0x272, 0x128);
            this.cmFax.MaxLength = 0x10;
            this.cmFax.Name = "cmFax";
            this.cmFax.Size = new Size(128, 20);
            this.cmFax.TabIndex = 74;
            this.cmFax.Leave += new EventHandler(this.cmFax_Leave);
            this.cmEnderecoComplemento.Location = new Point(88, 0x166);
            this.cmEnderecoComplemento.MaxLength = 0x16;
            this.cmEnderecoComplemento.Name = "cmEnderecoComplemento";
            this.cmEnderecoComplemento.Size = new Size(0x3f, 20);
            this.cmEnderecoComplemento.TabIndex = 0x58;
            this.cmEnderecoComplemento.Leave += new EventHandler(this.cmEnderecoComplemento_Leave);
            this.cmTelefone.Location = new Point(0x272, 0xf8);
            this.cmTelefone.MaxLength = 0x10;
            this.cmTelefone.Name = "cmTelefone";
            this.cmTelefone.Size = new Size(128, 20);
            this.cmTelefone.TabIndex = 0x46;
            this.cmTelefone.Leave += new EventHandler(this.cmTelefone_Leave);
            this.cmCentralizadora.Location = new Point(0x272, 15);
            this.cmCentralizadora.MaxLength = 6;
            this.cmCentralizadora.Name = "cmCentralizadora";
            this.cmCentralizadora.Size = new Size(128, 20);
            this.cmCentralizadora.TabIndex = 0x23;
            this.cmCentralizadora.Leave += new EventHandler(this.cmCentralizadora_Leave);
            this.cmCodigoMunicipio.Location = new Point(88, 0x17d);
            this.cmCodigoMunicipio.MaxLength = 7;
            this.cmCodigoMunicipio.Name = "cmCodigoMunicipio";
            this.cmCodigoMunicipio.Size = new Size(0x3f, 20);
            this.cmCodigoMunicipio.TabIndex = 92;
            this.cmCodigoMunicipio.Leave += new EventHandler(this.cmCodigoMunicipio_Leave);
            this.cmCidade.Location = new Point(0xa2, 0x17d);
            this.cmCidade.MaxLength = 0x23;
            this.cmCidade.Name = "cmCidade";
            this.cmCidade.Size = new Size(0xa5, 20);
            this.cmCidade.TabIndex = 0x5d;
            this.cmCidade.Leave += new EventHandler(this.cmCidade_Leave);
            this.cmBairro.Location = new Point(0xc4, 0x166);
            this.cmBairro.MaxLength = 0x23;
            this.cmBairro.Name = "cmBairro";
            this.cmBairro.Size = new Size(0xda, 20);
            this.cmBairro.TabIndex = 0x5a;
            this.cmBairro.Leave += new EventHandler(this.cmBairro_Leave);
            this.cmEndereco.Location = new Point(88, 0x14f);
            this.cmEndereco.MaxLength = 0x28;
            this.cmEndereco.Name = "cmEndereco";
            this.cmEndereco.Size = new Size(0x146, 20);
            this.cmEndereco.TabIndex = 0x54;
            this.cmEndereco.Leave += new EventHandler(this.cmEndereco_Leave);
            this.cmDocumento.Location = new Point(0x95, 0x74);
            this.cmDocumento.MaxLength = 14;
            this.cmDocumento.Name = "cmDocumento";
            this.cmDocumento.Size = new Size(70, 20);
            this.cmDocumento.TabIndex = 11;
            this.cmDocumento.Leave += new EventHandler(this.cmDocumento_Leave);
            this.cmTipoDoc.Location = new Point(88, 0x74);
            this.cmTipoDoc.MaxLength = 3;
            this.cmTipoDoc.Name = "cmTipoDoc";
            this.cmTipoDoc.Size = new Size(0x1c, 20);
            this.cmTipoDoc.TabIndex = 9;
            this.cmTipoDoc.Leave += new EventHandler(this.cmTipoDoc_Leave);
            this.cmInscEst.Location = new Point(88, 0x5a);
            this.cmInscEst.MaxLength = 14;
            this.cmInscEst.Name = "cmInscEst";
            this.cmInscEst.Size = new Size(0x83, 20);
            this.cmInscEst.TabIndex = 7;
            this.cmInscEst.Leave += new EventHandler(this.cmInscEst_Leave);
            this.cmNomeReduzido.Location = new Point(88, 0x26);
            this.cmNomeReduzido.MaxLength = 15;
            this.cmNomeReduzido.Name = "cmNomeReduzido";
            this.cmNomeReduzido.Size = new Size(0x83, 20);
            this.cmNomeReduzido.TabIndex = 3;
            this.cmNomeReduzido.Leave += new EventHandler(this.cmNomeReduzido_Leave);
            this.cmNome.Location = new Point(88, 15);
            this.cmNome.MaxLength = 40;
            this.cmNome.Name = "cmNome";
            this.cmNome.Size = new Size(0x1a8, 20);
            this.cmNome.TabIndex = 1;
            this.cmNome.Leave += new EventHandler(this.cmNome_Leave);
            this.cmCNPJ.Location = new Point(88, 0x40);
            this.cmCNPJ.MaxLength = 14;
            this.cmCNPJ.Name = "cmCNPJ";
            this.cmCNPJ.Size = new Size(0x83, 20);
            this.cmCNPJ.TabIndex = 5;
            this.cmCNPJ.Leave += new EventHandler(this.cmCNPJ_Leave);
            this.cmCelular.Location = new Point(0x272, 0x110);
            this.cmCelular.MaxLength = 0x10;
            this.cmCelular.Name = "cmCelular";
            this.cmCelular.Size = new Size(128, 20);
            this.cmCelular.TabIndex = 72;
            this.cmCelular.Leave += new EventHandler(this.cmCelular_Leave);
            this.cmEnderecoNumero.Location = new Point(0x1e1, 0x14f);
            this.cmEnderecoNumero.MaxLength = 5;
            this.cmEnderecoNumero.Name = "cmEnderecoNumero";
            this.cmEnderecoNumero.Size = new Size(0x1f, 20);
            this.cmEnderecoNumero.TabIndex = 0x56;
            this.cmEnderecoNumero.Leave += new EventHandler(this.cmEnderecoNumero_Leave);
            this.cmEnderecoNumero.TextAlign = HorizontalAlignment.Right;
            this.cmRenda.Location = new Point(0x363, 0x26);
            this.cmRenda.MaxLength = 0x10;
            this.cmRenda.Name = "cmRenda";
            this.cmRenda.Size = new Size(128, 20);
            this.cmRenda.TabIndex = 50;
            this.cmRenda.TextAlign = HorizontalAlignment.Right;
            this.cmRenda.Leave += new EventHandler(this.cmRenda_Leave);
            this.label24.AutoSize = true;
            this.label24.Location = new Point(0x213, 15);
            this.label24.Name = "label24";
            this.label24.Size = new Size(0x42, 15);
            this.label24.TabIndex = 0x22;
            this.label24.Text = "Centralizadora";
            this.label23.AutoSize = true;
            this.label23.Location = new Point(11, 0xf8);
            this.label23.Name = "label23";
            this.label23.Size = new Size(0x1d, 15);
            this.label23.TabIndex = 0x3d;
            this.label23.Text = "eMail";
            this.label22.AutoSize = true;
            this.label22.Location = new Point(0x213, 0x110);
            this.label22.Name = "label22";
            this.label22.Size = new Size(0x24, 15);
            this.label22.TabIndex = 0x47;
            this.label22.Text = "Celular";
            this.label21.AutoSize = true;
            this.label21.Location = new Point(0x1b5, 0x14f);
            this.label21.Name = "label21";
            this.label21.Size = new Size(40, 15);
            this.label21.TabIndex = 0x55;
            this.label21.Text = "Número";
            this.label20.AutoSize = true;
            this.label20.Location = new Point(0x309, 0x26);
            this.label20.Name = "label20";
            this.label20.Size = new Size(0x22, 15);
            this.label20.TabIndex = 0x31;
            this.label20.Text = "Renda";
            this.label19.AutoSize = true;
            this.label19.Location = new Point(0x213, 0x128);
            this.label19.Name = "label19";
            this.label19.Size = new Size(0x18, 15);
            this.label19.TabIndex = 0x49;
            this.label19.Text = "Fax";
            this.label18.AutoSize = true;
            this.label18.Location = new Point(11, 0x166);
            this.label18.Name = "label18";
            this.label18.Size = new Size(0x40, 15);
            this.label18.TabIndex = 0x57;
            this.label18.Text = "Complemento";
            this.label17.AutoSize = true;
            this.label17.Location = new Point(0x213, 0xf8);
            this.label17.Name = "label17";
            this.label17.Size = new Size(0x2a, 15);
            this.label17.TabIndex = 0x45;
            this.label17.Text = "Telefone";
            this.label16.AutoSize = true;
            this.label16.Location = new Point(11, 0x17d);
            this.label16.Name = "label16";
            this.label16.Size = new Size(0x2e, 15);
            this.label16.TabIndex = 0x5b;
            this.label16.Text = "Município";
            this.label15.AutoSize = true;
            this.label15.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label15.Location = new Point(0x121, 90);
            this.label15.Margin = new Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new Size(0x1d, 15);
            this.label15.TabIndex = 0x16;
            this.label15.Text = "Sexo";
            this.cmSexo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmSexo.FlatStyle = FlatStyle.System;
            this.cmSexo.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmSexo.FormattingEnabled = true;
            this.cmSexo.Location = new Point(0x180, 90);
            this.cmSexo.Margin = new Padding(2, 3, 2, 3);
            this.cmSexo.Name = "cmSexo";
            this.cmSexo.Size = new Size(128, 0x17);
            this.cmSexo.TabIndex = 0x17;
            this.cmSexo.Leave += new EventHandler(this.cmSexo_Leave);
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label14.Location = new Point(0x121, 0x40);
            this.label14.Margin = new Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new Size(0x20, 15);
            this.label14.TabIndex = 20;
            this.label14.Text = "Status";
            this.cmStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmStatus.FlatStyle = FlatStyle.System;
            this.cmStatus.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmStatus.FormattingEnabled = true;
            this.cmStatus.Location = new Point(0x180, 0x40);
            this.cmStatus.Margin = new Padding(2, 3, 2, 3);
            this.cmStatus.Name = "cmStatus";
            this.cmStatus.Size = new Size(128, 0x17);
            this.cmStatus.TabIndex = 0x15;
            this.cmStatus.Leave += new EventHandler(this.cmStatus_Leave);
            this.label10.AutoSize = true;
            this.label10.Location = new Point(0x9f, 0x166);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x1f, 15);
            this.label10.TabIndex = 0x59;
            this.label10.Text = "Bairro";
            this.label9.AutoSize = true;
            this.label9.Location = new Point(11, 0x14f);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x2e, 15);
            this.label9.TabIndex = 0x53;
            this.label9.Text = "Endereço";
            this.label8.AutoSize = true;
            this.label8.Location = new Point(0x7a, 0x74);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x17, 15);
            this.label8.TabIndex = 10;
            this.label8.Text = "Doc";
            this.label7.AutoSize = true;
            this.label7.Location = new Point(11, 0x74);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x2c, 15);
            this.label7.TabIndex = 8;
            this.label7.Text = "Tipo Doc";
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label6.Location = new Point(11, 90);
            this.label6.Margin = new Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x41, 15);
            this.label6.TabIndex = 6;
            this.label6.Text = "Insc. Estadual";
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label5.Location = new Point(11, 0x40);
            this.label5.Margin = new Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x20, 15);
            this.label5.TabIndex = 4;
            this.label5.Text = "CNPJ";
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label4.Location = new Point(0x121, 0x26);
            this.label4.Margin = new Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x26, 15);
            this.label4.TabIndex = 0x12;
            this.label4.Text = "Pessoa";
            this.cmPessoa.DisplayMember = "None";
            this.cmPessoa.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmPessoa.FlatStyle = FlatStyle.System;
            this.cmPessoa.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmPessoa.FormattingEnabled = true;
            this.cmPessoa.Location = new Point(0x180, 0x26);
            this.cmPessoa.Margin = new Padding(2, 3, 2, 3);
            this.cmPessoa.Name = "cmPessoa";
            this.cmPessoa.Size = new Size(128, 0x17);
            this.cmPessoa.TabIndex = 0x13;
            this.cmPessoa.Leave += new EventHandler(this.cmPessoa_Leave);
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label3.Location = new Point(11, 0x26);
            this.label3.Margin = new Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x4a, 15);
            this.label3.TabIndex = 2;
            this.label3.Text = "Nome Reduzido";
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label2.Location = new Point(11, 15);
            this.label2.Margin = new Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x20, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Nome";
            this.tabPage1.AutoScrollMargin = new Size(0, 240);
            this.tabPage1.BorderStyle = BorderStyle.FixedSingle;
            this.tabPage1.Controls.Add(this.cmLimiteDisponivel);
            this.tabPage1.Controls.Add(this.label73);
            this.tabPage1.Controls.Add(this.cmPagarAtraso);
            this.tabPage1.Controls.Add(this.label71);
            this.tabPage1.Controls.Add(this.cmPagarAberto);
            this.tabPage1.Controls.Add(this.label69);
            this.tabPage1.Controls.Add(this.cmReceberAtraso);
            this.tabPage1.Controls.Add(this.label67);
            this.tabPage1.Controls.Add(this.cmReceberAberto);
            this.tabPage1.Controls.Add(this.label65);
            this.tabPage1.Controls.Add(this.cmMorAtrasoFinanceiro);
            this.tabPage1.Controls.Add(this.label63);
            this.tabPage1.Controls.Add(this.cmAtrasoMedioFinanceiro);
            this.tabPage1.Controls.Add(this.label61);
            this.tabPage1.Controls.Add(this.cmNumCompras);
            this.tabPage1.Controls.Add(this.label59);
            this.tabPage1.Controls.Add(this.cmRendaFinanceira);
            this.tabPage1.Controls.Add(this.label57);
            this.tabPage1.Controls.Add(this.label56);
            this.tabPage1.Controls.Add(this.cmDesde);
            this.tabPage1.Controls.Add(this.cmAberto);
            this.tabPage1.Controls.Add(this.cmLiquidado);
            this.tabPage1.Controls.Add(this.cmAPagar);
            this.tabPage1.Controls.Add(this.cmAReceber);
            this.tabPage1.Controls.Add(this.cmPesquisarFichaFinanceira);
            this.tabPage1.Controls.Add(this.cmFichaFinanceira);
            this.tabPage1.Location = new Point(4, 0x18);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(0x404, 0x22f);
            this.tabPage1.TabIndex = 1;
            this.tabPage1.Text = "Ficha Financeira";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.cmLimiteDisponivel.AutoSize = true;
            this.cmLimiteDisponivel.BorderStyle = BorderStyle.FixedSingle;
            this.cmLimiteDisponivel.FlatStyle = FlatStyle.System;
            this.cmLimiteDisponivel.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmLimiteDisponivel.Location = new Point(0x55, 0x17b);
            this.cmLimiteDisponivel.Margin = new Padding(2, 0, 2, 0);
            this.cmLimiteDisponivel.MinimumSize = new Size(80, 2);
            this.cmLimiteDisponivel.Name = "cmLimiteDisponivel";
            this.cmLimiteDisponivel.Size = new Size(80, 0x11);
            this.cmLimiteDisponivel.TabIndex = 0x21;
            this.cmLimiteDisponivel.Text = "0,00";
            this.cmLimiteDisponivel.TextAlign = ContentAlignment.MiddleRight;
            this.label73.AutoSize = true;
            this.label73.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label73.Location = new Point(6, 0x17b);
            this.label73.Margin = new Padding(2, 0, 2, 0);
            this.label73.Name = "label73";
            this.label73.Size = new Size(0x4d, 15);
            this.label73.TabIndex = 0x20;
            this.label73.Text = "Limite Disponível";
            this.cmPagarAtraso.AutoSize = true;
            this.cmPagarAtraso.BorderStyle = BorderStyle.FixedSingle;
            this.cmPagarAtraso.FlatStyle = FlatStyle.System;
            this.cmPagarAtraso.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmPagarAtraso.Location = new Point(0x55, 0x166);
            this.cmPagarAtraso.Margin = new Padding(2, 0, 2, 0);
            this.cmPagarAtraso.MinimumSize = new Size(80, 2);
            this.cmPagarAtraso.Name = "cmPagarAtraso";
            this.cmPagarAtraso.Size = new Size(80, 0x11);
            this.cmPagarAtraso.TabIndex = 0x1f;
            this.cmPagarAtraso.Text = "0,00";
            this.cmPagarAtraso.TextAlign = ContentAlignment.MiddleRight;
            this.label71.AutoSize = true;
            this.label71.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label71.Location = new Point(6, 0x166);
            this.label71.Margin = new Padding(2, 0, 2, 0);
            this.label71.Name = "label71";
            this.label71.Size = new Size(60, 15);
            this.label71.TabIndex = 30;
            this.label71.Text = "Pagar Atraso";
            this.cmPagarAberto.AutoSize = true;
            this.cmPagarAberto.BorderStyle = BorderStyle.FixedSingle;
            this.cmPagarAberto.FlatStyle = FlatStyle.System;
            this.cmPagarAberto.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmPagarAberto.Location = new Point(0x55, 0x151);
            this.cmPagarAberto.Margin = new Padding(2, 0, 2, 0);
            this.cmPagarAberto.MinimumSize = new Size(80, 2);
            this.cmPagarAberto.Name = "cmPagarAberto";
            this.cmPagarAberto.Size = new Size(80, 0x11);
            this.cmPagarAberto.TabIndex = 0x1d;
            this.cmPagarAberto.Text = "0,00";
            this.cmPagarAberto.TextAlign = ContentAlignment.MiddleRight;
            this.label69.AutoSize = true;
            this.label69.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label69.Location = new Point(6, 0x151);
            this.label69.Margin = new Padding(2, 0, 2, 0);
            this.label69.Name = "label69";
            this.label69.Size = new Size(60, 15);
            this.label69.TabIndex = 0x1c;
            this.label69.Text = "Pagar Aberto";
            this.cmReceberAtraso.AutoSize = true;
            this.cmReceberAtraso.BorderStyle = BorderStyle.FixedSingle;
            this.cmReceberAtraso.FlatStyle = FlatStyle.System;
            this.cmReceberAtraso.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmReceberAtraso.Location = new Point(0x55, 0x13c);
            this.cmReceberAtraso.Margin = new Padding(2, 0, 2, 0);
            this.cmReceberAtraso.MinimumSize = new Size(80, 2);
            this.cmReceberAtraso.Name = "cmReceberAtraso";
            this.cmReceberAtraso.Size = new Size(80, 0x11);
            this.cmReceberAtraso.TabIndex = 0x1b;
            this.cmReceberAtraso.Text = "0,00";
            this.cmReceberAtraso.TextAlign = ContentAlignment.MiddleRight;
            this.label67.AutoSize = true;
            this.label67.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label67.Location = new Point(6, 0x13c);
            this.label67.Margin = new Padding(2, 0, 2, 0);
            this.label67.Name = "label67";
            this.label67.Size = new Size(0x47, 15);
            this.label67.TabIndex = 0x1a;
            this.label67.Text = "Receber Atraso";
            this.cmReceberAberto.AutoSize = true;
            this.cmReceberAberto.BorderStyle = BorderStyle.FixedSingle;
            this.cmReceberAberto.FlatStyle = FlatStyle.System;
            this.cmReceberAberto.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmReceberAberto.Location = new Point(0x55, 0x127);
            this.cmReceberAberto.Margin = new Padding(2, 0, 2, 0);
            this.cmReceberAberto.MinimumSize = new Size(80, 2);
            this.cmReceberAberto.Name = "cmReceberAberto";
            this.cmReceberAberto.Size = new Size(80, 0x11);
            this.cmReceberAberto.TabIndex = 0x19;
            this.cmReceberAberto.Text = "0,00";
            this.cmReceberAberto.TextAlign = ContentAlignment.MiddleRight;
            this.label65.AutoSize = true;
            this.label65.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label65.Location = new Point(6, 0x127);
            this.label65.Margin = new Padding(2, 0, 2, 0);
            this.label65.Name = "label65";
            this.label65.Size = new Size(0x47, 15);
            this.label65.TabIndex = 0x18;
            this.label65.Text = "Receber Aberto";
            this.cmMorAtrasoFinanceiro.AutoSize = true;
            this.cmMorAtrasoFinanceiro.BorderStyle = BorderStyle.FixedSingle;
            this.cmMorAtrasoFinanceiro.FlatStyle = FlatStyle.System;
            this.cmMorAtrasoFinanceiro.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmMorAtrasoFinanceiro.Location = new Point(0x55, 0x112);
            this.cmMorAtrasoFinanceiro.Margin = new Padding(2, 0, 2, 0);
            this.cmMorAtrasoFinanceiro.MinimumSize = new Size(80, 2);
            this.cmMorAtrasoFinanceiro.Name = "cmMorAtrasoFinanceiro";
            this.cmMorAtrasoFinanceiro.Size = new Size(80, 0x11);
            this.cmMorAtrasoFinanceiro.TabIndex = 0x17;
            this.cmMorAtrasoFinanceiro.Text = "0,00";
            this.cmMorAtrasoFinanceiro.TextAlign = ContentAlignment.MiddleRight;
            this.label63.AutoSize = true;
            this.label63.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label63.Location = new Point(6, 0x112);
            this.label63.Margin = new Padding(2, 0, 2, 0);
            this.label63.Name = "label63";
            this.label63.Size = new Size(0x3b, 15);
            this.label63.TabIndex = 0x16;
            this.label63.Text = "Maior Atraso";
            this.cmAtrasoMedioFinanceiro.AutoSize = true;
            this.cmAtrasoMedioFinanceiro.BorderStyle = BorderStyle.FixedSingle;
            this.cmAtrasoMedioFinanceiro.FlatStyle = FlatStyle.System;
            this.cmAtrasoMedioFinanceiro.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmAtrasoMedioFinanceiro.Location = new Point(0x55, 0xfd);
            this.cmAtrasoMedioFinanceiro.Margin = new Padding(2, 0, 2, 0);
            this.cmAtrasoMedioFinanceiro.MinimumSize = new Size(80, 2);
            this.cmAtrasoMedioFinanceiro.Name = "cmAtrasoMedioFinanceiro";
            this.cmAtrasoMedioFinanceiro.Size = new Size(80, 0x11);
            this.cmAtrasoMedioFinanceiro.TabIndex = 0x15;
            this.cmAtrasoMedioFinanceiro.Text = "0,00";
            this.cmAtrasoMedioFinanceiro.TextAlign = ContentAlignment.MiddleRight;
            this.label61.AutoSize = true;
            this.label61.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label61.Location = new Point(6, 0xfd);
            this.label61.Margin = new Padding(2, 0, 2, 0);
            this.label61.Name = "label61";
            this.label61.Size = new Size(0x3d, 15);
            this.label61.TabIndex = 20;
            this.label61.Text = "Atraso Médio";
            this.cmNumCompras.AutoSize = true;
            this.cmNumCompras.BorderStyle = BorderStyle.FixedSingle;
            this.cmNumCompras.FlatStyle = FlatStyle.System;
            this.cmNumCompras.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmNumCompras.Location = new Point(0x55, 0xe8);
            this.cmNumCompras.Margin = new Padding(2, 0, 2, 0);
            this.cmNumCompras.MinimumSize = new Size(80, 2);
            this.cmNumCompras.Name = "cmNumCompras";
            this.cmNumCompras.Size = new Size(80, 0x11);
            this.cmNumCompras.TabIndex = 0x13;
            this.cmNumCompras.Text = "0,00";
            this.cmNumCompras.TextAlign = ContentAlignment.MiddleRight;
            this.label59.AutoSize = true;
            this.label59.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label59.Location = new Point(6, 0xe8);
            this.label59.Margin = new Padding(2, 0, 2, 0);
            this.label59.Name = "label59";
            this.label59.Size = new Size(0x44, 15);
            this.label59.TabIndex = 0x12;
            this.label59.Text = "Núm Compras";
            this.cmRendaFinanceira.AutoSize = true;
            this.cmRendaFinanceira.BorderStyle = BorderStyle.FixedSingle;
            this.cmRendaFinanceira.FlatStyle = FlatStyle.System;
            this.cmRendaFinanceira.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmRendaFinanceira.Location = new Point(0x55, 0xd3);
            this.cmRendaFinanceira.Margin = new Padding(2, 0, 2, 0);
            this.cmRendaFinanceira.MinimumSize = new Size(80, 2);
            this.cmRendaFinanceira.Name = "cmRendaFinanceira";
            this.cmRendaFinanceira.Size = new Size(80, 0x11);
            this.cmRendaFinanceira.TabIndex = 0x11;
            this.cmRendaFinanceira.Text = "0,00";
            this.cmRendaFinanceira.TextAlign = ContentAlignment.MiddleRight;
            this.label57.AutoSize = true;
            this.label57.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label57.Location = new Point(6, 0xd3);
            this.label57.Margin = new Padding(2, 0, 2, 0);
            this.label57.Name = "label57";
            this.label57.Size = new Size(0x22, 15);
            this.label57.TabIndex = 0x10;
            this.label57.Text = "Renda";
            this.label56.AutoSize = true;
            this.label56.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label56.Location = new Point(12, 150);
            this.label56.Margin = new Padding(2, 0, 2, 0);
            this.label56.Name = "label56";
            this.label56.Size = new Size(0x21, 15);
            this.label56.TabIndex = 15;
            this.label56.Text = "Desde";
            this.cmDesde.CustomFormat = "dd/mm/yyyy";
            this.cmDesde.Format = DateTimePickerFormat.Short;
            this.cmDesde.Location = new Point(50, 150);
            this.cmDesde.Name = "cmDesde";
            this.cmDesde.Size = new Size(0x45, 20);
            this.cmDesde.TabIndex = 14;
            this.cmDesde.TabStop = false;
            this.cmAberto.AutoSize = true;
            this.cmAberto.Checked = true;
            this.cmAberto.CheckState = CheckState.Checked;
            this.cmAberto.Location = new Point(15, 110);
            this.cmAberto.Name = "cmAberto";
            this.cmAberto.Size = new Size(0x34, 0x13);
            this.cmAberto.TabIndex = 12;
            this.cmAberto.TabStop = false;
            this.cmAberto.Text = "Aberto";
            this.cmAberto.UseVisualStyleBackColor = true;
            this.cmLiquidado.AutoSize = true;
            this.cmLiquidado.Checked = true;
            this.cmLiquidado.CheckState = CheckState.Checked;
            this.cmLiquidado.Location = new Point(15, 130);
            this.cmLiquidado.Name = "cmLiquidado";
            this.cmLiquidado.Size = new Size(0x41, 0x13);
            this.cmLiquidado.TabIndex = 11;
            this.cmLiquidado.TabStop = false;
            this.cmLiquidado.Text = "Liquidado";
            this.cmLiquidado.UseVisualStyleBackColor = true;
            this.cmAPagar.AutoSize = true;
            this.cmAPagar.Checked = true;
            this.cmAPagar.CheckState = CheckState.Checked;
            this.cmAPagar.Location = new Point(15, 90);
            this.cmAPagar.Name = "cmAPagar";
            this.cmAPagar.Size = new Size(0x3b, 0x13);
            this.cmAPagar.TabIndex = 10;
            this.cmAPagar.TabStop = false;
            this.cmAPagar.Text = "A Pagar";
            this.cmAPagar.UseVisualStyleBackColor = true;
            this.cmAReceber.AutoSize = true;
            this.cmAReceber.Checked = true;
            this.cmAReceber.CheckState = CheckState.Checked;
            this.cmAReceber.Location = new Point(15, 70);
            this.cmAReceber.Name = "cmAReceber";
            this.cmAReceber.Size = new Size(70, 0x13);
            this.cmAReceber.TabIndex = 9;
            this.cmAReceber.TabStop = false;
            this.cmAReceber.Text = "A Receber";
            this.cmAReceber.UseVisualStyleBackColor = true;
            this.cmPesquisarFichaFinanceira.Image = Visao.Properties.Resources.Pesquisar;
            this.cmPesquisarFichaFinanceira.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmPesquisarFichaFinanceira.Location = new Point(5, 6);
            this.cmPesquisarFichaFinanceira.Margin = new Padding(2, 3, 2, 3);
            this.cmPesquisarFichaFinanceira.Name = "cmPesquisarFichaFinanceira";
            this.cmPesquisarFichaFinanceira.Size = new Size(0x72, 0x2e);
            this.cmPesquisarFichaFinanceira.TabIndex = 5;
            this.cmPesquisarFichaFinanceira.Text = "Buscar Ficha";
            this.cmPesquisarFichaFinanceira.TextAlign = ContentAlignment.MiddleRight;
            this.cmPesquisarFichaFinanceira.UseVisualStyleBackColor = true;
            this.cmPesquisarFichaFinanceira.Click += new EventHandler(this.cmPesquisarFichaFinanceira_Click);
            this.cmFichaFinanceira.FullRowSelect = true;
            this.cmFichaFinanceira.GridLines = true;
            this.cmFichaFinanceira.Location = new Point(0xae, 6);
            this.cmFichaFinanceira.Name = "cmFichaFinanceira";
            this.cmFichaFinanceira.Size = new Size(0x33f, 0x223);
            this.cmFichaFinanceira.TabIndex = 0;
            this.cmFichaFinanceira.UseCompatibleStateImageBehavior = false;
            this.cmFichaFinanceira.View = View.Details;
            this.tabPage2.Controls.Add(this.button1);
            this.tabPage2.Controls.Add(this.label84);
            this.tabPage2.Controls.Add(this.cmDesdeExtrato);
            this.tabPage2.Controls.Add(this.cmCompra);
            this.tabPage2.Controls.Add(this.cmVenda);
            this.tabPage2.Controls.Add(this.cmExtrato);
            this.tabPage2.Location = new Point(4, 0x18);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(0x404, 0x22f);
            this.tabPage2.TabIndex = 2;
            this.tabPage2.Text = "Extrato de Compras";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.button1.Image = Visao.Properties.Resources.Pesquisar;
            this.button1.ImageAlign = ContentAlignment.MiddleLeft;
            this.button1.Location = new Point(5, 0x12);
            this.button1.Margin = new Padding(2, 3, 2, 3);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x72, 0x2e);
            this.button1.TabIndex = 0x3b;
            this.button1.Text = "Buscar Extrato";
            this.button1.TextAlign = ContentAlignment.MiddleRight;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.cmPesquisarExtrato_Click);
            this.label84.AutoSize = true;
            this.label84.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label84.Location = new Point(12, 0x7f);
            this.label84.Margin = new Padding(2, 0, 2, 0);
            this.label84.Name = "label84";
            this.label84.Size = new Size(0x21, 15);
            this.label84.TabIndex = 40;
            this.label84.Text = "Desde";
            this.cmDesdeExtrato.CustomFormat = "dd/mm/yyyy";
            this.cmDesdeExtrato.Format = DateTimePickerFormat.Short;
            this.cmDesdeExtrato.Location = new Point(50, 0x7f);
            this.cmDesdeExtrato.Name = "cmDesdeExtrato";
            this.cmDesdeExtrato.Size = new Size(0x45, 20);
            this.cmDesdeExtrato.TabIndex = 0x27;
            this.cmDesdeExtrato.TabStop = false;
            this.cmCompra.AutoSize = true;
            this.cmCompra.Checked = true;
            this.cmCompra.CheckState = CheckState.Checked;
            this.cmCompra.Location = new Point(11, 0x66);
            this.cmCompra.Name = "cmCompra";
            this.cmCompra.Size = new Size(0x3b, 0x13);
            this.cmCompra.TabIndex = 0x24;
            this.cmCompra.TabStop = false;
            this.cmCompra.Text = "Compra";
            this.cmCompra.UseVisualStyleBackColor = true;
            this.cmVenda.AutoSize = true;
            this.cmVenda.Checked = true;
            this.cmVenda.CheckState = CheckState.Checked;
            this.cmVenda.Location = new Point(11, 0x52);
            this.cmVenda.Name = "cmVenda";
            this.cmVenda.Size = new Size(0x34, 0x13);
            this.cmVenda.TabIndex = 0x23;
            this.cmVenda.TabStop = false;
            this.cmVenda.Text = "Venda";
            this.cmVenda.UseVisualStyleBackColor = true;
            this.cmExtrato.FullRowSelect = true;
            this.cmExtrato.GridLines = true;
            this.cmExtrato.Location = new Point(0x7d, 6);
            this.cmExtrato.Name = "cmExtrato";
            this.cmExtrato.Size = new Size(889, 0x223);
            this.cmExtrato.TabIndex = 0x22;
            this.cmExtrato.UseCompatibleStateImageBehavior = false;
            this.cmExtrato.View = View.Details;
            base.AutoScaleDimensions = new SizeF(5f, 15f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(1049, 0x2b4);
            base.Controls.Add(this.tabControl1);
            base.Controls.Add(this.cmCodigo);
            base.Controls.Add(this.cmFuncoes);
            base.Controls.Add(this.cmSair);
            base.Controls.Add(this.cmExcluir);
            base.Controls.Add(this.cmEditar);
            base.Controls.Add(this.label1);
            this.Font = new Font("Arial Narrow", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            base.Margin = new Padding(2, 3, 2, 3);
            base.Name = "fmClifor";
            this.ShowIcon = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Clifor - Clientes e Fornecedores";
            base.Load += new EventHandler(this.fmClifor_Load);
            base.KeyDown += new KeyEventHandler(this.fmClifor_KeyDown);
            base.KeyPress += new KeyPressEventHandler(this.fmClifor_KeyPress);
            ((ISupportInitialize) this.cmErro).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Lists the current partner's sale and purchase documents item by item. The Venda and
        /// Compra boxes become four Fato codes for one query that joins the document header, items,
        /// orders, client link, carrier, receivable and payment terms. The query runs through
        /// PesquisaDAL, the column headers are rebuilt and one row is added per result line, newest
        /// document first.
        /// </summary>
        private void MostragemExtrato()
        {
            // "XX" is a placeholder Fato code. An unchecked box leaves its two OR alternatives
            // matching "XX", so the WHERE clause keeps the same shape whatever the selection.
            string filtroVenda = "XX";
            string linhaVenda = "XX";
            string filtroCompra = "XX";
            string linhaCompra = "XX";
            // A sale maps to the Fato pair SC/EC and a purchase to EF/SF. The green colouring
            // further down keys on SC/EC, so both places must change together.
            if (this.cmVenda.Checked)
            {
                filtroVenda = "SC";
                linhaVenda = "EC";
            }
            if (this.cmCompra.Checked)
            {
                filtroCompra = "EF";
                linhaCompra = "SF";
            }
            // The picker text is placed directly into the SQL date literal. This relies on the
            // server reading the control's display format as a date.
            string extratoIni = this.cmDesdeExtrato.Text;
            DataSet pesquisa = new DataSet();
            pesquisa.Clear();
            // The document is selected for company '001' only, and canceled ones are excluded by
            // Estatus = 'N'. The Status column therefore always shows blank. Because MVClientes is
            // left-joined but then filtered on Cliente, documents without an MVClientes row never
            // appear. "distinct" collapses rows duplicated by the CReceber join only when they are
            // identical.
            string SQL = " select distinct        MV.Serie,        MV.Numero,        MV.Fato,         convert(char(10), MV.DattaEmissao, 103) as DattaEmissao,        MV.DattaEmissao as DattaOrdem,        MV.Filial,        MV.CPG,        CPG.Nome as CPGNome,        MVClientes.Vendedor,        MVItens.Seq,        MVItens.Item,        MVItens.Alternativo,        MVItens.Nome,        convert(decimal(12,4), MVItens.Quantidade) as Quantidade,        convert(decimal(12,4), MVItens.PrecoUnit) as PrecoUnit,        MVItens.Valor,        MVItens.SeqPedidoItem,        case            when MV.Estatus = 'N' then ' '            else 'Cancel.'        end as Status,        case            when MV.Destinacao = 'I' then 'Indust. '            when MV.Destinacao = 'C' then 'Consumo. '            else 'Revenda'        end as Destinacao,        case            when MV.TipoNota = 'S' then 'Simb. '            when MV.TipoNota = 'R' then 'Remessa'            else ' '        end as TipoNota,        coalesce(MVTransp.Nome, ' ') as Transportadora,        coalesce(convert(char(10), MVTransp.DattaPrevEntrega, 103), ' ') as PrevEnt,        coalesce(Pedidos.Codigo, ' ') as Pedido,        coalesce(CReceber.Numero, 0) as Titulo   from(((((MV  inner  join MVItens     on   MVItens.SeqNota = MV.Seq)  left join PedidosItens    on   MVItens.SeqPedidoItem = PedidosItens.seq  left join Pedidos    on   PedidosItens.SeqPedido = Pedidos.seq   left  join MVClientes    on   MVClientes.SeqNota = MV.Seq)   left join MVTransp    on   MVTransp.SeqNota = MV.Seq)   left join CReceber   on   CReceber.SeqNota = MV.Seq)   left join CPG   on   CPG.Codigo = MV.CPG)  where MV.Empresa = '001'    and (MV.DattaEmissao >= '" + extratoIni + "')" +
                "   and MVClientes.Cliente = '" + this.cmCodigo.Text.Trim().Replace("'", "''") + "'" +
                "   and(MV.Fato = '" + filtroVenda + "' or MV.Fato = '" + linhaVenda + "' or MV.Fato = '" + filtroCompra + "' or MV.Fato = '" + linhaCompra + "')" +
                "   and MV.Estatus = 'N'  order by  DattaOrdem DESC, MVItens.Seq ASC ";
            // The result is read back as the table named Pesquisa, and the loop below does not
            // test it for null, so Pesquisar must create that table.
            PesquisaDAL.Pesquisar(SQL, pesquisa);
            this.cmExtrato.Columns.Clear();
            this.cmExtrato.Items.Clear();
            this.cmExtrato.Columns.Add("Nota", 100, HorizontalAlignment.Left);
            this.cmExtrato.Columns.Add("Data", 100, HorizontalAlignment.Left);
            this.cmExtrato.Columns.Add("Prev Ent", 100, HorizontalAlignment.Left);
            this.cmExtrato.Columns.Add("Vend", 40, HorizontalAlignment.Left);
            this.cmExtrato.Columns.Add("Título", 80, HorizontalAlignment.Right);
            this.cmExtrato.Columns.Add("Condição", 100, HorizontalAlignment.Left);
            // Columns are rebuilt on each search, because cmCodigo_Leave clears them when a new
            // partner is loaded.
            this.cmExtrato.Columns.Add("Produto", 100, HorizontalAlignment.Left);
            this.cmExtrato.Columns.Add("Nome Produto", 200, HorizontalAlignment.Left);
            this.cmExtrato.Columns.Add("Quant", 60, HorizontalAlignment.Right);
            this.cmExtrato.Columns.Add("Valor Unit", 60, HorizontalAlignment.Right);
            this.cmExtrato.Columns.Add("Valor Tot", 60, HorizontalAlignment.Right);
            this.cmExtrato.Columns.Add("Status", 40, HorizontalAlignment.Left);
            this.cmExtrato.Columns.Add("Destinação", 50, HorizontalAlignment.Left);
            this.cmExtrato.Columns.Add("Tipo Nota", 50, HorizontalAlignment.Left);
            this.cmExtrato.Columns.Add("Pedido", 80, HorizontalAlignment.Left);
            this.cmExtrato.Columns.Add("Transportadora", 50, HorizontalAlignment.Left);
            // One ListView row is produced per item line, so a document with several items repeats
            // its header columns.
            DataTable tabela = pesquisa.Tables["Pesquisa"];
            // Rows arrive ordered by emission date descending and item sequence ascending, and the
            // list keeps that order.
            for (int i = 0; i < tabela.Rows.Count; i++)
            {
                DataRow row = tabela.Rows[i];
                string fato = row["Fato"].ToString().Trim();
                // The Nota column shows Fato, Serie and Numero joined by spaces, for example "SC 1
                // 1234".
                string nota = row["Fato"].ToString().Trim() + " " + row["Serie"].ToString().Trim() + " " + row["Numero"].ToString();
                // Condição joins code and name; for example CPG "030" with name "A prazo" gives
                // "030 A prazo". Without a CPG match the left join yields null, which ToString
                // turns into an empty name.
                string condicao = row["CPG"].ToString().Trim() + " " + row["CPGNome"].ToString().Trim();
                ListViewItem listViewItem = new ListViewItem(nota);
                // DattaEmissao is already dd/mm/yyyy text from convert style 103; DattaOrdem is
                // used only for sorting.
                listViewItem.SubItems.Add(row["DattaEmissao"].ToString());
                listViewItem.SubItems.Add(row["PrevEnt"].ToString());
                listViewItem.SubItems.Add(row["Vendedor"].ToString());
                // Titulo is 0 when the document has no receivable, through coalesce in the query.
                listViewItem.SubItems.Add(row["Titulo"].ToString());
                listViewItem.SubItems.Add(condicao);
                listViewItem.SubItems.Add(row["Alternativo"].ToString());
                listViewItem.SubItems.Add(row["Nome"].ToString());
                // Quantidade and PrecoUnit come back as decimal(12,4), so they show four decimal
                // places, such as 2.0000.
                listViewItem.SubItems.Add(row["Quantidade"].ToString());
                listViewItem.SubItems.Add(row["PrecoUnit"].ToString());
                listViewItem.SubItems.Add(row["Valor"].ToString());
                listViewItem.SubItems.Add(row["Status"].ToString());
                listViewItem.SubItems.Add(row["Destinacao"].ToString());
                listViewItem.SubItems.Add(row["TipoNota"].ToString());
                listViewItem.SubItems.Add(row["Pedido"].ToString());
                listViewItem.SubItems.Add(row["Transportadora"].ToString());
                // Sale-side documents (SC/EC) get a green first cell, which tells them apart from
                // purchases in a mixed list.
                if (fato.Equals("SC") || fato.Equals("EC"))
                {
                    listViewItem.SubItems[0].ForeColor = Color.DarkGreen;
                }
                this.cmExtrato.Items.Add(listViewItem);
            }
            // The DataSet is disposed after the rows have been copied into ListViewItems, so the
            // list keeps no reference to it.
            pesquisa.Dispose();
        }

        /// <summary>
        /// Builds the partner's financial statement. The Aberto and Liquidado boxes set the
        /// situation filter, and A Pagar and A Receber choose which half of the union query to run.
        /// Each returned title becomes one list row, while open titles are summed into the
        /// receivable and payable totals. The available limit is derived from the credit category
        /// limit and the open receivables.
        /// </summary>
        private void MostragemFicha()
        {
            // Running totals for the summary labels, all starting at zero, so an empty result
            // shows 0 everywhere, including the available limit.
            decimal Limite = 0M;
            decimal receberAberto = 0M;
            decimal receberAtraso = 0M;
            decimal pagarAberto = 0M;
            decimal pagarAtraso = 0M;
            // "X" is a placeholder situation code. An unchecked box turns its half of the Situacao
            // filter into a match against "X" instead of dropping the condition.
            string filtroAberto = "X";
            string filtroLiquidado = "X";
            if (this.cmAberto.Checked)
            {
                filtroAberto = "A";
            }
            if (this.cmLiquidado.Checked)
            {
                filtroLiquidado = "L";
            }
            DataSet pesquisa = new DataSet();
            pesquisa.Clear();
            // The receivables half of the statement. Atraso counts days past DattaProposta: for an
            // unpaid title it runs up to today, for a paid one up to DattaPag. It is never
            // negative, because the else branch gives 0.
            // The join through Clientes and CatCredito puts the credit limit on every row, so a
            // title drops out when the partner has no credit category.
            string SQLReceber = " select 'Rec' as RP," +
                "        CReceber.Seq," +
                "        CReceber.Empresa," +
                "        CReceber.Filial," +
                "        CReceber.Numero," +
                "        CReceber.Parcela," +
                "        CReceber.Especie," +
                "        case" +
                "            when CReceber.Situacao = 'A' then 'Aberto'" +
                "            else 'Fechado'" +
                "        end as Situacao," +
                "        CReceber.Motivo," +
                "        CReceber.Posicao," +
                "        CReceber.VrProposto," +
                "        convert (char(10), CReceber.DattaVenc, 103) as DattaVenc," +
                "        convert (char(10), CReceber.DattaProposta, 103) as DattaProposta," +
                "        convert (char(10), CReceber.DattaEmissao, 103) as DattaEmissao," +
                "        convert (char(10), CReceber.DattaPag, 103) as DattaPag," +
                "        CReceber.Portador," +
                "        CReceber.Natureza,        CReceber.Vendedor,        case          when CReceber.DattaPag is null and datediff(DAY, CReceber.DattaProposta, getdate()) > 0 then datediff(DAY, CReceber.DattaProposta, getdate())          when CReceber.DattaPag is not null and datediff(DAY, CReceber.DattaProposta, CReceber.DattaPag) > 0 then datediff(DAY, CReceber.DattaProposta, CReceber.DattaPag)          else 0          end as Atraso,        CReceber.Texto,        CatCredito.Limite as Limite  from CReceber, Clientes, CatCredito  where CReceber.Cliente      = '" + this.cmCodigo.Text.Trim().Replace("'", "''") + "'" +
                "    and (CReceber.Situacao = '" + filtroAberto + "' or CReceber.Situacao = '" + filtroLiquidado + "')    and (CReceber.DattaEmissao >= '" + this.cmDesde.Text + "')    and Clientes.Codigo = CReceber.Cliente    and CatCredito.Codigo = Clientes.CategCredito ";
            // The payables half mirrors the receivables query so that "union all" can stack both.
            // Column count, order and names must stay identical, which is why Comprador is aliased
            // to Vendedor. Here paid lateness is measured from DattaProposta to DattaPag.
            string SQLPagar = " select 'Pag' as RP,        CPagar.Seq,        CPagar.Empresa,        CPagar.Filial,        CPagar.Numero,        CPagar.Parcela,        CPagar.Especie,        case            when CPagar.Situacao = 'A' then 'Aberto'            else 'Fechado'        end as Situacao,        CPagar.Motivo,        CPagar.Posicao,        CPagar.VrProposto,        convert (char(10), CPagar.DattaVenc, 103) as DattaVenc,        convert (char(10), CPagar.DattaProposta, 103) as DattaProposta,        convert (char(10), CPagar.DattaEmissao, 103) as DattaEmissao,        convert (char(10), CPagar.DattaPag, 103) as DattaPag,        CPagar.Portador,        CPagar.Natureza,        CPagar.Comprador as Vendedor,        case          when CPagar.DattaPag is null and datediff(DAY, CPagar.DattaProposta, getdate()) > 0 then datediff(DAY, CPagar.DattaProposta, getdate())          when CPagar.DattaPag is not null and datediff(DAY, CPagar.DattaProposta, CPagar.DattaPag) > 0 then datediff(DAY, CPagar.DattaProposta, CPagar.DattaPag)          else 0          end as Atraso,        CPagar.Texto,        CatCredito.Limite as Limite  from CPagar, Clientes, CatCredito  where CPagar.Fornecedor   = '" + this.cmCodigo.Text.Trim().Replace("'", "''") + "'" +
                "    and Clientes.Codigo = CPagar.Fornecedor    and (CPagar.Situacao = '" + filtroAberto + "' or CPagar.Situacao = '" + filtroLiquidado + "')    and (CPagar.DattaEmissao >= '" + this.cmDesde.Text + "')    and CatCredito.Codigo = Clientes.CategCredito ";
            string SQLUnion = " union all ";
            // Ordinal ordering refers to the select list shared by both halves. Columns 4, 6 and 7
            // are Filial, Parcela and Especie, so inserting or removing a column ahead of them
            // changes the sort.
            string SQLOrder = " order by 4, 6, 7 ";
            string SQL = "";
            // The three ifs below cover every combination except both boxes unchecked. In that
            // case SQL stays empty and the empty string goes to PesquisaDAL.Pesquisar.
            if (this.cmAPagar.Checked && this.cmAReceber.Checked)
            {
                // Receivables come first in the union, but the final order by Filial, Parcela and
                // Especie mixes both kinds of title.
                SQL = SQLReceber + SQLUnion + SQLPagar + SQLOrder;
            }
            if (this.cmAPagar.Checked && !this.cmAReceber.Checked)
            {
                SQL = SQLPagar + SQLOrder;
            }
            if (!this.cmAPagar.Checked && this.cmAReceber.Checked)
            {
                SQL = SQLReceber + SQLOrder;
            }
            // Whichever combination was chosen, a single call returns every row, and the headers
            // are rebuilt afterwards.
            PesquisaDAL.Pesquisar(SQL, pesquisa);
            this.cmFichaFinanceira.Columns.Clear();
            this.cmFichaFinanceira.Items.Clear();
            this.cmFichaFinanceira.Columns.Add("R/P", 40, HorizontalAlignment.Left);
            this.cmFichaFinanceira.Columns.Add("Filial", 40, HorizontalAlignment.Left);
            this.cmFichaFinanceira.Columns.Add("Número", 50, HorizontalAlignment.Right);
            this.cmFichaFinanceira.Columns.Add("Parc", 40, HorizontalAlignment.Left);
            this.cmFichaFinanceira.Columns.Add("Espécie", 60, HorizontalAlignment.Left);
            this.cmFichaFinanceira.Columns.Add("Sit.", 60, HorizontalAlignment.Left);
            this.cmFichaFinanceira.Columns.Add("Valor", 60, HorizontalAlignment.Right);
            this.cmFichaFinanceira.Columns.Add("Venc", 70, HorizontalAlignment.Left);
            this.cmFichaFinanceira.Columns.Add("Data Pag", 70, HorizontalAlignment.Left);
            this.cmFichaFinanceira.Columns.Add("Carteira", 50, HorizontalAlignment.Left);
            this.cmFichaFinanceira.Columns.Add("Nat.", 60, HorizontalAlignment.Left);
            this.cmFichaFinanceira.Columns.Add("Vendedor", 60, HorizontalAlignment.Left);
            this.cmFichaFinanceira.Columns.Add("Atraso", 40, HorizontalAlignment.Right);
            this.cmFichaFinanceira.Columns.Add("Emissão", 60, HorizontalAlignment.Left);
            this.cmFichaFinanceira.Columns.Add("Texto", 350, HorizontalAlignment.Left);
            // The table is looked up by the name "Pesquisa", so PesquisaDAL.Pesquisar must fill a
            // table with that name.
            DataTable tabela = pesquisa.Tables["Pesquisa"];
            // The null test lets the loop end at once when no Pesquisa table came back.
            for (int i = 0; tabela != null && i < tabela.Rows.Count; i++)
            {
                DataRow row = tabela.Rows[i];
                // RP is "Rec" or "Pag", set as a constant in each half of the query; it decides
                // which totals the row feeds.
                string rp = row["RP"].ToString();
                ListViewItem listViewItem = new ListViewItem(row["RP"].ToString());
                listViewItem.SubItems.Add(row["Filial"].ToString());
                listViewItem.SubItems.Add(row["Numero"].ToString());
                listViewItem.SubItems.Add(row["Parcela"].ToString());
                listViewItem.SubItems.Add(row["Especie"].ToString());
                listViewItem.SubItems.Add(row["Situacao"].ToString());
                listViewItem.SubItems.Add(row["VrProposto"].ToString());
                listViewItem.SubItems.Add(row["DattaProposta"].ToString());
                listViewItem.SubItems.Add(row["DattaPag"].ToString());
                listViewItem.SubItems.Add(row["Portador"].ToString());
                listViewItem.SubItems.Add(row["Natureza"].ToString());
                listViewItem.SubItems.Add(row["Vendedor"].ToString());
                listViewItem.SubItems.Add(row["Atraso"].ToString());
                listViewItem.SubItems.Add(row["DattaEmissao"].ToString());
                listViewItem.SubItems.Add(row["Texto"].ToString());
                // Situacao is already text from the query: "Aberto" for code A and "Fechado" for
                // everything else, so liquidated titles arrive as Fechado.
                string situacao = row["Situacao"].ToString();
                // Atraso comes back from SQL as an integer day count, so decimal.Parse can read
                // it. A null would fail here.
                decimal vAtraso = decimal.Parse(row["Atraso"].ToString());
                if (rp.Equals("Rec"))
                {
                    // Receivable rows get a green first cell, matching the sale colouring in the
                    // statement tab.
                    listViewItem.SubItems[0].ForeColor = Color.DarkGreen;
                    // The limit is taken from each receivable row and the last row read wins. This
                    // is consistent because every row of this partner carries the same
                    // CatCredito.Limite. With no receivable rows the limit stays 0.
                    Limite = decimal.Parse(row["Limite"].ToString());
                    // Only open titles feed the totals. Liquidated rows are listed but add
                    // nothing. A title counts as overdue when Atraso is above zero, and its full
                    // VrProposto then goes into both the open total and the overdue total.
                    if (situacao.Equals("Aberto"))
                    {
                        receberAberto += decimal.Parse(row["VrProposto"].ToString());
                        if (vAtraso > 0M)
                        {
                            receberAtraso += decimal.Parse(row["VrProposto"].ToString());
                        }
                    }
                }
                else if (situacao.Equals("Aberto"))
                {
                    pagarAberto += decimal.Parse(row["VrProposto"].ToString());
                    if (vAtraso > 0M)
                    {
                        pagarAtraso += decimal.Parse(row["VrProposto"].ToString());
                    }
                }
                this.cmFichaFinanceira.Items.Add(listViewItem);
            }
            pesquisa.Dispose();
            // The totals are written with plain ToString, so they replace the designer's "0,00"
            // text with the decimal's own formatting.
            this.cmReceberAberto.Text = receberAberto.ToString();
            this.cmReceberAtraso.Text = receberAtraso.ToString();
            this.cmPagarAberto.Text = pagarAberto.ToString();
            this.cmPagarAtraso.Text = pagarAtraso.ToString();
            // Available credit is the limit minus open receivables only; payables do not reduce
            // it. Example: limit 5000 and open receivables of 1200 and 800 give 3000. The value
            // can go negative.
            this.cmLimiteDisponivel.Text = (Limite - receberAberto).ToString();
        }

        private void Pesquisa()
        {
            // The search dialog is configured entirely by CliforDAL (title, permission screen,
            // query, size). An empty return means the search was cancelled and the code is left
            // unchanged.
            FmPesquisa telaPesquisa = new FmPesquisa(this.dal.GetNome(), this.dal.GetTelaPermissao(), this.dal.GetQuery(), this.dal.GetLargura(), this.dal.GetAltura());
            // ShowDialog blocks until the search window closes, so GetRetorno is read only after
            // the operator has chosen or cancelled.
            telaPesquisa.ShowDialog();
            if (!telaPesquisa.GetRetorno().Equals(""))
            {
                this.cmCodigo.Text = telaPesquisa.GetRetorno();
                this.cmCodigo.Focus();
            }
            // Disposed after its result has been read twice, so GetRetorno is never called on a
            // disposed dialog.
            telaPesquisa.Dispose();
        }

        private void cmPesquisarFichaFinanceira_Click(object sender, EventArgs e)
        {
            // Always runs a fresh query with the current code and filter boxes, replacing whatever
            // the grid and totals showed before.
            this.MostragemFicha();
        }
    }
}
