/*
 * Edits numbered entries that tie a client or supplier, a date, an account, a value, a species, a
 * nature, a cost centre, a note and a document together. Load fills four lookup lists and the
 * operator's permissions. Clicking or leaving the number box reads the stored entry, then sets
 * cmEditar's caption and enabled state and which fields may be edited. Each field's Leave handler
 * runs one DAL check and marks that field through the shared error provider. Confirmar repeats
 * every check, builds the model and passes it to the DAL's include or update, so the number must
 * be loaded first because the caption it leaves behind picks the operation.
 */
using Framework;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Visao.Cadastro
{
/// <summary>
/// Every control field below is created and wired in InitializeComponent. The form keeps no record
/// state of its own beyond the DAL, the permission object and the controls' contents.
/// </summary>
public class fmAdiantamentos : System.Windows.Forms.Form
{
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button cmEditar;
    private System.Windows.Forms.Button cmSair;
    private System.Windows.Forms.ComboBox cmFuncoes;
    private System.Windows.Forms.TextBox cmNumero;
    private System.Windows.Forms.ToolTip cmTip;
    private System.Windows.Forms.ErrorProvider cmErro;
    private System.Windows.Forms.TabControl tabLancamento;
    private System.Windows.Forms.TabPage cmTab;
    private System.Windows.Forms.TextBox cmValor;
    private System.Windows.Forms.Label label22;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.ComboBox cmEspecie;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.ComboBox cmNatureza;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.ComboBox cmConta;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.ComboBox cmCCusto;
    private System.Windows.Forms.TextBox cmHistorico;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label30;
    private System.Windows.Forms.DateTimePicker cmData;
    private System.Windows.Forms.TextBox cmDocumento;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.GroupBox cmTipos;
    private System.Windows.Forms.RadioButton cmAFornecedor;
    private System.Windows.Forms.RadioButton cmDeCliente;
    private System.Windows.Forms.TextBox cmClifor;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label cmCliforNome;
    /// <summary>
    /// Owns the tooltip and the error provider, which Dispose releases through it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public fmAdiantamentos()
    {
        InitializeComponent();
    }

    /// <summary>
    /// A single DAL instance serves the per-field checks, Incluir and Alterar, and the settings
    /// handed to the lookup dialog. Ler is called on the type itself.
    /// </summary>
    Persistencia.Cadastro.AdiantamentoDAL dal           = new Persistencia.Cadastro.AdiantamentoDAL();
    /// <summary>
    /// Filled only in Load, and only when the operator's release flag is not "T". The checks in
    /// cmNumero_Leave compare its Incluir, Alterar, Excluir and Exibir fields with "S", so for
    /// other operators they see whatever a fresh Permissao holds.
    /// </summary>
    Modelo.Cadastro.Permissao             permissao     = new Modelo.Cadastro.Permissao();
    DataSet                               ds            = new DataSet();

    void fmAdiantamentos_Load(object sender, EventArgs e)
    {
        // Entry 0 is the placeholder shown first, and its value "." matches no action. Only the
        // value "Pesquisar" triggers anything in cmFuncoes_SelectedIndexChanged.
        KeyValue<string, string> [] vetor = new KeyValue<string, string>[2];

        vetor[0] = new KeyValue<string, string>("+ Funções ", "."          ); 
        vetor[1] = new KeyValue<string, string>("Pesquisar e Listar ", "Pesquisar"); 
                                                                    
        // Any selection change raised during binding lands on entry 0, whose value "." triggers
        // nothing in the change handler.
        cmFuncoes.DataSource    = vetor;                           
        cmFuncoes.DisplayMember = "nome";                           
        cmFuncoes.ValueMember   = "codigo";

        // Each list is bound with the name column shown and the code column as the selected value.
        // The validators and Confirmar read SelectedValue as that code.
        DataSet dsConta = new DataSet();
        // The account list is the only one sorted by name. The species, nature and cost centre
        // queries return rows in whatever order the database gives.
        Persistencia.Cadastro.PesquisaDAL.Pesquisar(
        " select "+
        " CaixaContas.Nome as Nome, "+
        " CaixaContas.Codigo as Codigo "+
        " from CaixaContas "+
        " order by CaixaContas.Nome ", 
        dsConta);
        // Binding Tables[0] relies on Pesquisar having added at least one table to the DataSet
        // passed in.
        cmConta.DataSource    = dsConta.Tables[0];
        cmConta.DisplayMember = "Nome";
        cmConta.ValueMember   = "Codigo";
        dsConta.Dispose();

        DataSet dsEspecie = new DataSet();
        Persistencia.Cadastro.PesquisaDAL.Pesquisar(
        " select "+
        " Especies.Nome as Nome, "+
        " Especies.Codigo as Codigo "+
        " from Especies ", 
        dsEspecie);
        cmEspecie.DataSource    = dsEspecie.Tables[0];
        cmEspecie.DisplayMember = "Nome";
        cmEspecie.ValueMember   = "Codigo";
        dsEspecie.Dispose();

        DataSet dsNatureza = new DataSet();
        Persistencia.Cadastro.PesquisaDAL.Pesquisar(
        " select "+
        "   Naturezas.Nome as Nome, "+
        "   Naturezas.Codigo as Codigo "+
        " from Naturezas ", 
        dsNatureza);
        cmNatureza.DataSource    = dsNatureza.Tables[0];
        cmNatureza.DisplayMember = "Nome";
        cmNatureza.ValueMember   = "Codigo";
        dsNatureza.Dispose();

        DataSet dsCCusto = new DataSet();
        Persistencia.Cadastro.PesquisaDAL.Pesquisar(
        " select "+
        "   CCustos.Nome as Nome, "+
        "   CCustos.Codigo as Codigo "+
        " from CCustos ", 
        dsCCusto);
        cmCCusto.DataSource    = dsCCusto.Tables[0];
        cmCCusto.DisplayMember = "Nome";
        cmCCusto.ValueMember   = "Codigo";
        dsNatureza.Dispose();
        
        // The form opens with number 0, before any lookup.
        cmNumero.Text = "0";

        // Permissions are read only for operators whose release flag is not "T". Those rights come
        // from the group's entry under the key "fmCaixas".
        if (! Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
        {
            // Ler fills the same permission object in place, looked up by the operator's group and
            // the given screen key.
            Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmCaixas", permissao);
        }
    }
    /// <summary>
    /// KeyPreview is on, so this sees keys before the focused control. Enter is swallowed and
    /// turned into Tab to move to the next field, and Esc closes the form.
    /// </summary>
    void fmAdiantamentos_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        // The character is compared with the Keys value cast to char, which for Enter is 13 and
        // for Esc is 27.
        if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)
        {
            e.Handled = true;
            // The queued Tab moves focus in tab order, which also fires the Leave handler of the
            // field being left, so Enter runs that field's check.
            SendKeys.Send("{TAB}");
        }
        if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
        {
            Close();
        }
    }
    /// <summary>
    /// F11 and F12 open the lookup from anywhere on the form. F1 does the same, but only from the
    /// number box.
    /// </summary>
    void fmAdiantamentos_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        if (e.KeyCode == System.Windows.Forms.Keys.F11 ||
            e.KeyCode == System.Windows.Forms.Keys.F12 )
        {
            // The lookup only writes the number, and the record loads later through the number
            // box.
            Pesquisa();
        }
    }
    /// <summary>
    /// Each time the box gains focus its text returns to "0". A click from another field therefore
    /// runs Enter first, then Click calls cmNumero_Leave with "0", and a Focus() call from
    /// elsewhere resets the number the same way.
    /// </summary>
    private void cmNumero_Enter(object sender, System.EventArgs e)
    {
        cmErro.SetError(cmNumero,"");
        cmNumero.Text = "0";
    }
    /// <summary>
    /// Wired to both Click and Leave on the number box, so clicking the field also reloads it. The
    /// number is parsed only after ConsistirNum accepts it in the range 0 to 99999999, which
    /// matches the box's MaxLength of 8.
    /// </summary>
    private void cmNumero_Leave(object sender, System.EventArgs e)
    {
        // A fresh model is used on every call, and Ler fills it only when the number exists.
        Modelo.Cadastro.Adiantamento modelo = new Modelo.Cadastro.Adiantamento();
        cmErro.SetError(cmNumero,"");
        if (! Servico.Util.ConsistirNum(cmNumero.Text,0,0,99999999).Equals(""))
        {
            cmErro.SetError(cmNumero,"Número inválido. ");
            cmNumero.Focus();
        }
        else
        {
            // ConsistirNum has accepted the text, so Parse sees digits only, for example "125"
            // becomes 125.
            modelo.Seq = decimal.Parse(cmNumero.Text);
            // Ler is keyed by modelo.Seq and copies the stored fields into modelo when it finds
            // the entry.
            string resultado = Persistencia.Cadastro.AdiantamentoDAL.Ler(modelo);
            // An empty result means the record exists, so the form switches to update mode. The
            // button is enabled only if the operator may alter.
            if (resultado.Equals(""))
            {
                cmEditar.Text    = "Alterar";
                cmEditar.Enabled = false;
                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;

                // Stored values are copied onto the screen only when the operator holds at least
                // one of the four permissions. Otherwise the fields keep whatever they held
                // before.
                if (     permissao.Incluir.Equals("S")
                    || permissao.Alterar.Equals("S")
                    || permissao.Excluir.Equals("S")
                    || permissao.Exibir.Equals("S"))
                {
                    cmClifor.Text               = modelo.CodClifor;
                    cmCliforNome.Text           = modelo.CliforNome;
                    cmData.Value                = modelo.Data;
                    // Setting SelectedValue selects the list row whose Codigo equals the stored
                    // code.
                    cmConta.SelectedValue       = modelo.CodCaixa;
                    // "N2" writes group separators and two decimals under the current culture, for
                    // example 1234.5 becomes "1,234.50" under en-US. Confirmar's decimal.Parse
                    // reads that back under the same culture, because its default style allows
                    // thousands separators.
                    cmValor.Text                = modelo.Valor.ToString("N2");
                    cmEspecie.SelectedValue     = modelo.CodEspecie;
                    cmNatureza.SelectedValue    = modelo.CodNatureza;
                    cmCCusto.SelectedValue      = modelo.CodCCusto;
                    cmHistorico.Text            = modelo.Observacao;
                    cmDocumento.Text            = modelo.Documento;
                }
                // For an existing entry, client or supplier, date, account and value are locked;
                // the remaining fields stay editable. A new number unlocks them again below.
                cmClifor.Enabled      = false;    
                cmData.Enabled        = false;
                cmConta.Enabled       = false;
                cmValor.Enabled       = false;
             }
            else
            {
                // The record was not found, so the number becomes a new entry. The button text
                // "Incluir" is what cmEditar_Click later reads to choose the include path.
                cmEditar.Text         = "Incluir";
                cmEditar.Enabled      = false;
                // A new number stays locked for operators without the include permission, even
                // though the fields below are unlocked.
                if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;

                cmClifor.Enabled      = true;    
                cmData.Enabled        = true;
                cmConta.Enabled       = true;
                cmValor.Enabled       = true;
            }
        }
    }

    private void cmNumero_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        // The form's KeyDown runs first because KeyPreview is on. F1 is not handled there, so only
        // this handler reacts to it.
        if (e.KeyCode == System.Windows.Forms.Keys.F1)
        {
            Pesquisa();
        }    
    }
    private void cmData_Leave(object sender, System.EventArgs e)
    {
        cmErro.SetError(cmData,"");
        // The check receives the picker's DateTime turned into text with the current culture's
        // format, not a fixed format.
        if (! dal.ConsistirData(cmData.Value.ToString()).Equals(""))
        {
            cmErro.SetError(cmData,"Data Inválida.");
        }
    }
    /// <summary>
    /// Once the code is accepted, the name label is refreshed from the stored client or supplier
    /// record, so it always reflects the code just entered.
    /// </summary>
    private void cmClifor_Leave(object sender, System.EventArgs e)
    {
        cmErro.SetError(cmClifor,"");
        // The code is passed untrimmed here, while Confirmar trims it before the same check.
        if (! dal.ConsistirClifor(cmClifor.Text).Equals(""))
        {
            cmErro.SetError(cmClifor,"Cliente Fornecedor Inválido.");
        }
        else
        {
            Modelo.Cadastro.Clifor clifor = new Modelo.Cadastro.Clifor();
            clifor.Codigo = cmClifor.Text;
            // Ler fills clifor by its Codigo, and the label shows whatever Nome holds afterwards.
            Persistencia.Cadastro.CliforDAL.Ler(clifor);
            cmCliforNome.Text = clifor.Nome;
        }
    }
    /// <summary>
    /// Each leave check clears its earlier error first, so a corrected value removes the warning
    /// icon.
    /// </summary>
    private void cmConta_Leave(object sender, System.EventArgs e)
    {
        cmErro.SetError(cmConta,"");
        // The check gets the selected row's Codigo column, not the name shown in the list. The
        // species, nature and cost centre handlers below work the same way.
        string consistir = dal.ConsistirConta(cmConta.SelectedValue.ToString());
        if (!consistir.Equals(""))
        {
            cmErro.SetError(cmConta,"Conta Inválida.");
        }
    }
    private void cmValor_Leave(object sender, System.EventArgs e)
    {
        cmErro.SetError(cmValor,"");
        // The raw text goes to the DAL, and Confirmar later parses that same text with
        // decimal.Parse.
        if (! dal.ConsistirValor(cmValor.Text).Equals(""))
        {
            cmErro.SetError(cmValor,"Valor inválido.");
        }
    }
    private void cmEspecie_Leave(object sender, System.EventArgs e)
    {
        cmErro.SetError(cmEspecie,"");
        string consistir = dal.ConsistirEspecie(cmEspecie.SelectedValue.ToString());
        if (!consistir.Equals(""))
        {
            cmErro.SetError(cmEspecie,"Espécie Inválida.");
        }
    }
    private void cmNatureza_Leave(object sender, System.EventArgs e)
    {
        cmErro.SetError(cmNatureza,"");
        string consistir = dal.ConsistirNatureza(cmNatureza.SelectedValue.ToString());
        if (!consistir.Equals(""))
        {
            cmErro.SetError(cmNatureza,"Natureza Inválida.");
        }
    }
    private void cmCCusto_Leave(object sender, System.EventArgs e)
    {
        cmErro.SetError(cmCCusto,"");
        string consistir = dal.ConsistirCCusto(cmCCusto.SelectedValue.ToString());
        if (!consistir.Equals(""))
        {
            cmErro.SetError(cmCCusto,"CCusto Inválido.");
        }
    }
    private void cmHistorico_Leave(object sender, System.EventArgs e)
    {
        cmErro.SetError(cmHistorico,"");
        // The note box is multiline with a 240-character limit, and the full text including line
        // breaks is checked.
        if (! dal.ConsistirHistorico(cmHistorico.Text).Equals(""))
        {
            cmErro.SetError(cmHistorico,"Histórico inválido.");
        }
    }
    private void cmDocumento_Leave(object sender, System.EventArgs e)
    {
        cmErro.SetError(cmDocumento,"");
        // The document text is checked as typed, up to its 15-character limit.
        if (! dal.ConsistirDocumento(cmDocumento.Text).Equals(""))
        {
            cmErro.SetError(cmDocumento,"Documento inválido.");
        }
    }
    private void cmEditar_Click(object sender, System.EventArgs e)
    {
        // The mode comes from the button caption that cmNumero_Leave set. Changing those captions
        // would change which operation runs.
        if (cmEditar.Text.Equals("Incluir")) 
        {
            // "INCL" and "ALTE" are the only operation codes Confirmar compares against.
            Confirmar("INCL");
        }
        else
        {
            Confirmar("ALTE");
        }
    }
    /// <summary>
    /// Runs the whole include or update flow. Every early exit shows a message and returns focus to
    /// the number, and any exception is caught below and shown as a message box instead of escaping
    /// the form.
    /// </summary>
    private void Confirmar(string operacao)
    {
        try
        {
            string    resultado;
            Modelo.Cadastro.Adiantamento modelo     = new Modelo.Cadastro.Adiantamento();

            cmErro.SetError(cmNumero,"");
            if (! Servico.Util.ConsistirNum(cmNumero.Text,0,0,99999999).Equals(""))
            {
                cmErro.SetError(cmNumero,"Número inválido. ");
                cmNumero.Focus();
                return;
            }

            // This is the same text ConsistirNum just accepted, so Parse cannot fail on its
            // format.
            modelo.Seq = decimal.Parse(cmNumero.Text);

            // Ler returns an empty string when the number exists. So an empty result means
            // "already exists" for an include and "found" for an update. Any other result means
            // the record is missing.
            resultado  = Persistencia.Cadastro.AdiantamentoDAL.Ler(modelo);
            if (resultado.Equals("") && operacao.Equals("INCL"))
            {
                MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cmNumero.Focus();
                return;
            }
            else
            if (!resultado.Equals("") && operacao.Equals("ALTE"))
            {
                MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cmNumero.Focus();
                return;
            }

            // Every check's message is appended into one string. An empty total means all fields
            // passed, and a single dialog lists every failure at once.
            resultado = "";
            // The DAL's own number check runs in addition to the range check above, and its
            // message, if any, joins the others.
            resultado += dal.ConsistirNumero       (cmNumero.Text);
            // The client or supplier code is trimmed only here, before it is checked. The model
            // later stores the untrimmed text.
            resultado += dal.ConsistirClifor       (cmClifor.Text.Trim());
            resultado += dal.ConsistirData         (cmData.Value.ToString());
            resultado += dal.ConsistirConta        (cmConta.SelectedValue.ToString());
            resultado += dal.ConsistirValor        (cmValor.Text);
            resultado += dal.ConsistirEspecie      (cmEspecie.SelectedValue.ToString());
            resultado += dal.ConsistirNatureza     (cmNatureza.SelectedValue.ToString());
            resultado += dal.ConsistirCCusto       (cmCCusto.SelectedValue.ToString());
            resultado += dal.ConsistirHistorico    (cmHistorico.Text);
            resultado += dal.ConsistirDocumento    (cmDocumento.Text);

            if (!resultado.Equals(""))
            {
                // The DAL messages follow the prefix directly, with no separator added between
                // them.
                MessageBox.Show("Consistência "+resultado, "Erro." , MessageBoxButtons.OK, MessageBoxIcon.Error);
                cmNumero.Focus();
                return;
            }

            // Starts from "AC" so the type is set even if neither option is checked. If both
            // checks were true, "AF" would win because it is applied last.
            modelo.Tipo        = "AC";
            if (cmDeCliente.Checked  ) modelo.Tipo = "AC";
            if (cmAFornecedor.Checked) modelo.Tipo = "AF";

            // Every entry saved from this form carries the operation code "AD".
            modelo.Operacao    = "AD";
            // Seq is parsed again from the unchanged number text, giving the same value as before.
            modelo.Seq         = decimal.Parse(cmNumero.Text);
            modelo.CodClifor   = cmClifor.Text;
            modelo.Data        = cmData.Value;
            modelo.CodCaixa    = cmConta.SelectedValue.ToString();
            // Only the account code is on screen. The account's Seq is looked up here so the entry
            // stores both the code and the sequence.
            Modelo.Cadastro.Caixa caixa = new Modelo.Cadastro.Caixa();
            caixa.Codigo = modelo.CodCaixa;
            // Ler fills caixa by its Codigo, and SeqCaixa takes whatever Seq holds after the call.
            Persistencia.Cadastro.CaixaDAL.Ler(caixa);
            modelo.SeqCaixa    = caixa.Seq;
            // ConsistirValor has already accepted this text. A value shown through "N2", such as
            // "1,234.50", parses back to 1234.50.
            modelo.Valor       = decimal.Parse(cmValor.Text);
            modelo.CodEspecie  = cmEspecie.SelectedValue.ToString();
            modelo.CodNatureza = cmNatureza.SelectedValue.ToString();
            modelo.CodCCusto   = cmCCusto.SelectedValue.ToString();
            // Texto is always stored empty, and the note box goes to Observacao.
            modelo.Texto       = "";
            modelo.Observacao  = cmHistorico.Text;
            modelo.Documento   = cmDocumento.Text;

            // Include and update report the DAL's message on failure. An empty string from the DAL
            // means success.
            if (operacao.Equals("INCL"))
            {
                // Incluir receives the fully built model and returns an empty string on success.
                resultado = dal.Incluir(modelo);
                if (resultado.Equals(""))
                {
                    MessageBox.Show("Incluído "+modelo.Seq.ToString(), "Confirmação" , MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(resultado, "Falha na inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // This is a separate test rather than an else branch. Because operacao is one of the
            // two codes, at most one of the two blocks runs.
            if (operacao.Equals("ALTE"))
            {
                resultado = dal.Alterar(modelo);
                if (resultado.Equals(""))
                {
                    MessageBox.Show("Alterado", "Confirmação" , MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(resultado, "Falha na alteração.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Focus goes back to the number after either operation, ready for the next entry.
            cmNumero.Focus();
        }
        catch(Exception erro)
        {
            // Any exception, including a failed parse or a DAL error, is reported by its message
            // alone, and the form stays open.
            MessageBox.Show(erro.Message, "Erro" , MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private void cmSair_Click(object sender, System.EventArgs e)
    {
        Close();
    }

    private void cmFuncoes_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        string funcoes;
        // SelectedValue is the codigo of the chosen KeyValue entry, here "." or "Pesquisar".
        funcoes = cmFuncoes.SelectedValue.ToString();

        if (funcoes.Equals("Pesquisar"))
        {
            Pesquisa();
        }
    }
    /// <summary>
    /// The lookup is modal. An empty return leaves the current number alone. Setting the text here
    /// does not load the record by itself; loading happens when the number box is clicked or left.
    /// </summary>
    void Pesquisa()
    {
        // The dialog is configured entirely from the DAL's getters: the name, the permission
        // screen, the query and the dialog's width and height.
        FmPesquisa tela = new FmPesquisa(dal.GetNome(),dal.GetTelaPermissao(),dal.GetQuery(),dal.GetLargura(),dal.GetAltura());
        tela.ShowDialog();
        // An empty return means nothing was chosen, so the number box keeps its text.
        if (!tela.GetRetorno().Equals(""))
        {
            cmNumero.Text  = tela.GetRetorno();
        }
        // A form shown with ShowDialog is not disposed when it closes, so it is released here once
        // its return value has been read.
        tela.Dispose();
    }

    protected override void Dispose( bool disposing )
    {
        if( disposing )
        {
            // The container exists only after InitializeComponent has run.
            if (components != null) 
            {
                components.Dispose();
            }
        }
        // The base Form releases its controls and window handle whether or not disposing is true.
        base.Dispose( disposing );
    }

    /// <summary>
    /// Builds the layout and wires every handler in this form. Both Click and Leave on the number
    /// box go to cmNumero_Leave, and KeyPreview sends keys to the form first. The length limits are
    /// 8 for the number, 6 for the client or supplier code, 15 for value and document, and 240 for
    /// the note. "De Cliente" starts checked.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmAdiantamentos));
            this.label1 = new System.Windows.Forms.Label();
            this.cmFuncoes = new System.Windows.Forms.ComboBox();
            this.cmNumero = new System.Windows.Forms.TextBox();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabLancamento = new System.Windows.Forms.TabControl();
            this.cmTab = new System.Windows.Forms.TabPage();
            this.cmCliforNome = new System.Windows.Forms.Label();
            this.cmClifor = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmDocumento = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmHistorico = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.cmData = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.cmCCusto = new System.Windows.Forms.ComboBox();
            this.cmValor = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cmEspecie = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmNatureza = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmConta = new System.Windows.Forms.ComboBox();
            this.cmSair = new System.Windows.Forms.Button();
            this.cmEditar = new System.Windows.Forms.Button();
            this.cmTipos = new System.Windows.Forms.GroupBox();
            this.cmAFornecedor = new System.Windows.Forms.RadioButton();
            this.cmDeCliente = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.tabLancamento.SuspendLayout();
            this.cmTab.SuspendLayout();
            this.cmTipos.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 21);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Número";
            // 
            // cmFuncoes
            // 
            this.cmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFuncoes.FormattingEnabled = true;
            this.cmFuncoes.Location = new System.Drawing.Point(430, 30);
            this.cmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new System.Drawing.Size(247, 23);
            this.cmFuncoes.TabIndex = 7;
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // cmNumero
            // 
            this.cmNumero.Location = new System.Drawing.Point(89, 21);
            this.cmNumero.MaxLength = 8;
            this.cmNumero.Name = "cmNumero";
            this.cmNumero.Size = new System.Drawing.Size(61, 20);
            this.cmNumero.TabIndex = 2;
            this.cmNumero.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmNumero.Enter += new System.EventHandler(this.cmNumero_Enter);
            this.cmNumero.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmNumero_KeyDown);
            this.cmTip.SetToolTip(this.cmNumero, "Entre com o código\r\n");
            this.cmNumero.Click += new System.EventHandler(this.cmNumero_Leave);
            this.cmNumero.Leave += new System.EventHandler(this.cmNumero_Leave);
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
            // tabLancamento
            // 
            this.tabLancamento.Controls.Add(this.cmTab);
            this.tabLancamento.Location = new System.Drawing.Point(10, 92);
            this.tabLancamento.Name = "tabLancamento";
            this.tabLancamento.SelectedIndex = 0;
            this.tabLancamento.Size = new System.Drawing.Size(681, 280);
            this.tabLancamento.TabIndex = 4;
            this.tabLancamento.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.AutoScrollMargin = new System.Drawing.Size(0, 240);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Controls.Add(this.cmCliforNome);
            this.cmTab.Controls.Add(this.cmClifor);
            this.cmTab.Controls.Add(this.label6);
            this.cmTab.Controls.Add(this.cmDocumento);
            this.cmTab.Controls.Add(this.label5);
            this.cmTab.Controls.Add(this.cmHistorico);
            this.cmTab.Controls.Add(this.label30);
            this.cmTab.Controls.Add(this.cmData);
            this.cmTab.Controls.Add(this.label3);
            this.cmTab.Controls.Add(this.cmCCusto);
            this.cmTab.Controls.Add(this.cmValor);
            this.cmTab.Controls.Add(this.label22);
            this.cmTab.Controls.Add(this.label15);
            this.cmTab.Controls.Add(this.cmEspecie);
            this.cmTab.Controls.Add(this.label14);
            this.cmTab.Controls.Add(this.cmNatureza);
            this.cmTab.Controls.Add(this.label4);
            this.cmTab.Controls.Add(this.cmConta);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(673, 252);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Adiantamento";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // cmCliforNome
            // 
            this.cmCliforNome.AutoSize = true;
            this.cmCliforNome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmCliforNome.Location = new System.Drawing.Point(161, 19);
            this.cmCliforNome.Name = "cmCliforNome";
            this.cmCliforNome.Size = new System.Drawing.Size(2, 17);
            this.cmCliforNome.TabIndex = 2;
            this.cmCliforNome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmClifor
            // 
            this.cmClifor.Location = new System.Drawing.Point(116, 19);
            this.cmClifor.MaxLength = 6;
            this.cmClifor.Name = "cmClifor";
            this.cmClifor.Size = new System.Drawing.Size(39, 20);
            this.cmClifor.TabIndex = 1;
            this.cmClifor.Leave += new System.EventHandler(this.cmClifor_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(91, 15);
            this.label6.TabIndex = 0;
            this.label6.Text = "Cliente / Fornecedor";
            // 
            // cmDocumento
            // 
            this.cmDocumento.Location = new System.Drawing.Point(454, 216);
            this.cmDocumento.MaxLength = 15;
            this.cmDocumento.Name = "cmDocumento";
            this.cmDocumento.Size = new System.Drawing.Size(208, 20);
            this.cmDocumento.TabIndex = 19;
            this.cmDocumento.Leave += new System.EventHandler(this.cmDocumento_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(370, 217);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 15);
            this.label5.TabIndex = 18;
            this.label5.Text = "Documento";
            // 
            // cmHistorico
            // 
            this.cmHistorico.Location = new System.Drawing.Point(373, 85);
            this.cmHistorico.MaxLength = 240;
            this.cmHistorico.Multiline = true;
            this.cmHistorico.Name = "cmHistorico";
            this.cmHistorico.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.cmHistorico.Size = new System.Drawing.Size(289, 78);
            this.cmHistorico.TabIndex = 17;
            this.cmHistorico.Leave += new System.EventHandler(this.cmHistorico_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(370, 59);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 15);
            this.label2.TabIndex = 20;
            this.label2.Text = "Observação";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(11, 54);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(25, 15);
            this.label30.TabIndex = 3;
            this.label30.Text = "Data";
            // 
            // cmData
            // 
            this.cmData.CustomFormat = "";
            this.cmData.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.cmData.Location = new System.Drawing.Point(116, 54);
            this.cmData.Name = "cmData";
            this.cmData.Size = new System.Drawing.Size(131, 20);
            this.cmData.TabIndex = 4;
            this.cmData.Leave += new System.EventHandler(this.cmData_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(12, 217);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 15);
            this.label3.TabIndex = 13;
            this.label3.Text = "C Custo";
            // 
            // cmCCusto
            // 
            this.cmCCusto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmCCusto.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmCCusto.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmCCusto.FormattingEnabled = true;
            this.cmCCusto.Location = new System.Drawing.Point(116, 215);
            this.cmCCusto.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmCCusto.Name = "cmCCusto";
            this.cmCCusto.Size = new System.Drawing.Size(208, 23);
            this.cmCCusto.TabIndex = 14;
            this.cmCCusto.Leave += new System.EventHandler(this.cmCCusto_Leave);
            // 
            // cmValor
            // 
            this.cmValor.Location = new System.Drawing.Point(116, 119);
            this.cmValor.MaxLength = 15;
            this.cmValor.Name = "cmValor";
            this.cmValor.Size = new System.Drawing.Size(86, 20);
            this.cmValor.TabIndex = 8;
            this.cmValor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmValor.Leave += new System.EventHandler(this.cmValor_Leave);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(11, 118);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(28, 15);
            this.label22.TabIndex = 7;
            this.label22.Text = "Valor";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(12, 147);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(40, 15);
            this.label15.TabIndex = 9;
            this.label15.Text = "Espécie";
            // 
            // cmEspecie
            // 
            this.cmEspecie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmEspecie.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmEspecie.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmEspecie.FormattingEnabled = true;
            this.cmEspecie.Location = new System.Drawing.Point(116, 147);
            this.cmEspecie.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEspecie.Name = "cmEspecie";
            this.cmEspecie.Size = new System.Drawing.Size(208, 23);
            this.cmEspecie.TabIndex = 10;
            this.cmEspecie.Leave += new System.EventHandler(this.cmEspecie_Leave);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(10, 181);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(44, 15);
            this.label14.TabIndex = 11;
            this.label14.Text = "Natureza";
            // 
            // cmNatureza
            // 
            this.cmNatureza.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmNatureza.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmNatureza.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmNatureza.FormattingEnabled = true;
            this.cmNatureza.Location = new System.Drawing.Point(116, 181);
            this.cmNatureza.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmNatureza.Name = "cmNatureza";
            this.cmNatureza.Size = new System.Drawing.Size(208, 23);
            this.cmNatureza.TabIndex = 12;
            this.cmNatureza.Leave += new System.EventHandler(this.cmNatureza_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(11, 89);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 15);
            this.label4.TabIndex = 5;
            this.label4.Text = "Conta";
            // 
            // cmConta
            // 
            this.cmConta.DisplayMember = "None";
            this.cmConta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmConta.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmConta.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmConta.FormattingEnabled = true;
            this.cmConta.Location = new System.Drawing.Point(116, 85);
            this.cmConta.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmConta.Name = "cmConta";
            this.cmConta.Size = new System.Drawing.Size(208, 23);
            this.cmConta.TabIndex = 6;
            this.cmConta.Leave += new System.EventHandler(this.cmConta_Leave);
            // 
            // cmSair
            // 
            this.cmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmSair.Location = new System.Drawing.Point(323, 381);
            this.cmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(67, 46);
            this.cmSair.TabIndex = 6;
            this.cmSair.Text = "Sair";
            this.cmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmSair.UseVisualStyleBackColor = true;
            this.cmSair.Click += new System.EventHandler(this.cmSair_Click);
            // 
            // cmEditar
            // 
            this.cmEditar.Image = global::Visao.Properties.Resources.Incluir;
            this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmEditar.Location = new System.Drawing.Point(254, 381);
            this.cmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEditar.Name = "cmEditar";
            this.cmEditar.Size = new System.Drawing.Size(67, 46);
            this.cmEditar.TabIndex = 5;
            this.cmEditar.Text = "Editar";
            this.cmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmEditar.UseVisualStyleBackColor = true;
            this.cmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // cmTipos
            // 
            this.cmTipos.Controls.Add(this.cmAFornecedor);
            this.cmTipos.Controls.Add(this.cmDeCliente);
            this.cmTipos.Location = new System.Drawing.Point(182, 4);
            this.cmTipos.Name = "cmTipos";
            this.cmTipos.Size = new System.Drawing.Size(108, 82);
            this.cmTipos.TabIndex = 3;
            this.cmTipos.TabStop = false;
            // 
            // cmAFornecedor
            // 
            this.cmAFornecedor.AutoSize = true;
            this.cmAFornecedor.Location = new System.Drawing.Point(13, 49);
            this.cmAFornecedor.Name = "cmAFornecedor";
            this.cmAFornecedor.Size = new System.Drawing.Size(81, 19);
            this.cmAFornecedor.TabIndex = 1;
            this.cmAFornecedor.Text = "A Fornecedor";
            this.cmAFornecedor.UseVisualStyleBackColor = true;
            // 
            // cmDeCliente
            // 
            this.cmDeCliente.AutoSize = true;
            this.cmDeCliente.Checked = true;
            this.cmDeCliente.Location = new System.Drawing.Point(13, 24);
            this.cmDeCliente.Name = "cmDeCliente";
            this.cmDeCliente.Size = new System.Drawing.Size(67, 19);
            this.cmDeCliente.TabIndex = 0;
            this.cmDeCliente.TabStop = true;
            this.cmDeCliente.Text = "De Cliente";
            this.cmDeCliente.UseVisualStyleBackColor = true;
            // 
            // fmAdiantamentos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(694, 432);
            this.Controls.Add(this.cmTipos);
            this.Controls.Add(this.tabLancamento);
            this.Controls.Add(this.cmNumero);
            this.Controls.Add(this.cmFuncoes);
            this.Controls.Add(this.cmSair);
            this.Controls.Add(this.cmEditar);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "fmAdiantamentos";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Adiantamentos";
            this.Load += new System.EventHandler(this.fmAdiantamentos_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmAdiantamentos_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmAdiantamentos_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabLancamento.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            this.cmTipos.ResumeLayout(false);
            this.cmTipos.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }
	}
}
