/*
 * Lets a user look up, add, change and delete cash deposit entries, which are cash entries whose
 * Fato is "DEP". Load fills the account, species, nature and cost-centre combos from lookup
 * queries and reads the group's permissions, and those permissions decide which buttons each
 * loaded number enables. Leaving or clicking the number box reads the entry and fills or unlocks
 * fields, and leaving any other field runs its check on the CaixaLancamentoDAL instance and marks
 * errors. The buttons call Confirmar, which reads the entry again, runs every check and asks the
 * DAL to insert, update or delete. A search dialog, opened from the menu combo or with F1, F11 or
 * F12, only puts a chosen number into the box.
 */
using Framework;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Visao.Cadastro
{
    /// <summary>
    /// No entry model is kept between events, so each handler reads what it needs from the
    /// controls, from permissao or from the database at the moment it runs.
    /// </summary>
    public class fmCaixasDepositos : Form
    {

        // *****************
        // Declaracao do DAL
        // *****************
        // Declaracao do DAL da Forma.
        Persistencia.Cadastro.CaixaLancamentoDAL dal = new Persistencia.Cadastro.CaixaLancamentoDAL();

        /// <summary>
        /// Filled in Load, and its Incluir, Alterar, Excluir and Exibir flags are compared with "S"
        /// to enable the buttons and to decide whether a loaded entry is shown.
        /// </summary>
        Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();
        private Label label1;
        private Button cmEditar;
        private Button cmExcluir;
        private Button cmSair;
        private ComboBox cmFuncoes;
        private TextBox cmNumero;
        private ToolTip cmTip;
        private ErrorProvider cmErro;
        private TabControl tabLancamento;
        private TabPage cmTab;
        private TextBox cmTexto;
        private TextBox cmValor;
        private Label label22;
        private Label label15;
        private ComboBox cmEspecie;
        private Label label14;
        private ComboBox cmNatureza;
        private Label label4;
        private ComboBox cmConta;
        private Label label2;
        private Label label3;
        private ComboBox cmCCusto;
        private TextBox cmHistorico;
        private Label label30;
        private DateTimePicker cmData;
        DataSet ds = new DataSet();


        // ******************************
        // Declaracao de Objetos e etc...
        // ******************************
        private System.ComponentModel.IContainer components = null;

        private Label label6;
        private DateTimePicker cmDataDocumento;
        private TextBox cmArquivo;
        private Label label7;
        private TextBox cmDocumento;
        private Label label5;
        // Construtor
        public fmCaixasDepositos()
        {
            // Builds the controls and wires every handler, including Load, so the combos and
            // permissions are filled only when the form is first shown.
            InitializeComponent();
        }


        // *************************
        // Eventos de inicialização.
        // *************************
        private void fmCaixasDepositos_Load(object sender, EventArgs e)
        {
            // Combo Funcoes
            KeyValue<string, string>[] parCd = new KeyValue<string, string>[]
                {
                    new KeyValue<string, string> ("+ Funções ","."),
                    new KeyValue<string, string> ("Pesquisar e Listar ","Pesquisar")
                };
            // Each item's display text comes from "nome" and its value from "codigo". The first
            // item's value "." triggers nothing when it is selected.
            cmFuncoes.DataSource = parCd;
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";

            // Combo Contas
            DataSet dsConta = new DataSet();
            // Pesquisar fills dsConta with the query result, and Tables[0] below is that result.
            // Accounts are ordered by name, and the other lookups have no ORDER BY, so their order
            // is whatever the database returns.
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select " +
                " CaixaContas.Nome as Nome, "
                + " CaixaContas.Codigo as Codigo "
                + " from CaixaContas "
                + " order by CaixaContas.Nome ", dsConta);
            // The DataTable stays bound after its DataSet is disposed below. The combo keeps using
            // the table for as long as the form is open.
            cmConta.DataSource = dsConta.Tables[0];
            cmConta.DisplayMember = "Nome";
            cmConta.ValueMember = "Codigo";
            dsConta.Dispose();

            // Combo Especie
            DataSet dsEspecie = new DataSet();
            // Species codes from this table are what cmEspecie.SelectedValue returns and what
            // ConsistirEspecie and the saved model receive.
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select " +
                " Especies.Nome as Nome, "
                + " Especies.Codigo as Codigo "
                + " from Especies "
                , dsEspecie);
            cmEspecie.DataSource = dsEspecie.Tables[0];
            cmEspecie.DisplayMember = "Nome";
            cmEspecie.ValueMember = "Codigo";
            dsEspecie.Dispose();

            // Combo Natureza
            DataSet dsNatureza = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select " +
                "   Naturezas.Nome as Nome " +
                " , Naturezas.Codigo as Codigo " +
                " from Naturezas ", dsNatureza);
            cmNatureza.DataSource = dsNatureza.Tables[0];
            cmNatureza.DisplayMember = "Nome";
            cmNatureza.ValueMember = "Codigo";
            dsNatureza.Dispose();

            // Combo CCusto
            DataSet dsCCusto = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select " +
                "   CCustos.Nome as Nome " +
                " , CCustos.Codigo as Codigo " +
                " from CCustos ", dsCCusto);
            cmCCusto.DataSource = dsCCusto.Tables[0];
            cmCCusto.DisplayMember = "Nome";
            cmCCusto.ValueMember = "Codigo";
            dsNatureza.Dispose();

            // Permissao
            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
            {
                // Permissions are read under the screen name "fmCaixas", so they are shared with
                // the other cash screens that use that name.
                Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmCaixas", permissao);
            }


        }
        // AOS EVENTOS
        private void fmCaixasLancamentos_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (13) is turned into Tab so the user moves from field to field. Handled stops
            // the Enter from reaching the control. This needs KeyPreview, which is set on the
            // form.
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)
            {
                e.Handled = true;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            // Esc (27) closes the form from any field.
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                Close();
            }
        }
        /// <summary>
        /// With KeyPreview on, the form sees F11 and F12 before the focused control, so either key
        /// opens the search from any field.
        /// </summary>
        private void fmCaixasLancamentos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }

        // ************************************
        // Eventos relacionados a cada um dados.
        // ************************************

        // REGISTRO
        private void cmNumero_Enter(object sender, EventArgs e)
        {
            // Each time focus enters the box, the error is cleared and the text becomes "0", so
            // typing starts from zero and not from the last number shown.
            cmErro.SetError(cmNumero, "");
            cmNumero.Text = "0";
        }
        /// <summary>
        /// Also wired to Click on this box. The number is checked and the entry loaded each time
        /// the field is clicked or left.
        /// </summary>
        private void cmNumero_Leave(object sender, EventArgs e)
        {
            // *******************
            // Carrega as variaveis
            // *******************
            Modelo.Cadastro.CaixaLancamento modelo = new Modelo.Cadastro.CaixaLancamento();

            // Efetua a limpeza do erro
            cmErro.SetError(cmNumero, "");
            // The valid range is 0 to 99999999, matching MaxLength 8 on this box.
            if (!Servico.Util.ConsistirNum(cmNumero.Text, 0, 0, 99999999).Equals(""))
            {
                // When the number fails the check, nothing is read, the buttons keep their
                // previous state and focus goes back to the box.
                cmErro.SetError(cmNumero, "Número inválido. " );
                cmNumero.Focus();
            }
            else
            {
                // carrega a modelo com os campos que estao tela
                modelo.Numero = decimal.Parse(cmNumero.Text);

                // consulta a existencia no banco de dados.
                string retorno = Persistencia.Cadastro.CaixaLancamentoDAL.Ler(modelo);

                // preenche os campos na tela com as informacoes.
                if (retorno.Equals(""))
                {
                    // The caption "Alterar" is what cmEditar_Click later maps to the "ALTE"
                    // operation. Both buttons are first disabled and then enabled only for the
                    // flags that equal "S".
                    cmEditar.Text = "Alterar";
                    cmEditar.Enabled = false;
                    cmExcluir.Enabled = false;
                    if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                    if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;

                    // The fields are filled only when the group has at least one of the include,
                    // change, delete or show permissions. Without any of them the old screen
                    // values stay.
                    if ((permissao.Incluir.Equals("S")
                        || permissao.Alterar.Equals("S")
                        || permissao.Excluir.Equals("S"))
                        || permissao.Exibir.Equals("S"))
                    {
                        // The combos take the stored codes through SelectedValue, which matches
                        // them against the Codigo column bound in Load.
                        cmData.Value = modelo.Data;
                        cmConta.SelectedValue = modelo.CodConta;
                        // N2 uses the current culture, so 1234.5 shows as "1,234.50" under en-US.
                        // Confirmar parses it with the same culture and the Number style, which
                        // accepts the group separator, so the text reads back as 1234.50.
                        cmValor.Text = modelo.Valor.ToString("N2");
                        cmEspecie.SelectedValue = modelo.CodEspecie;
                        cmNatureza.SelectedValue = modelo.CodNatureza;
                        cmCCusto.SelectedValue = modelo.CodCCusto;

                        cmTexto.Text = modelo.Texto;
                        cmHistorico.Text = modelo.Historico;
                        cmDocumento.Text = modelo.Documento;
                        cmDataDocumento.Value = modelo.DataDoc;
                        cmArquivo.Text = modelo.Arquivo;
                        cmErro.SetError(cmNumero, "");
                        // Fato is compared after Trim, so a padded value such as "DEP " still
                        // counts as a deposit.
                        if (!modelo.Fato.Trim().Equals("DEP"))
                        {
                            // A non-deposit entry is still shown, but both buttons are disabled
                            // even when the group has the permissions. The stored Fato is appended
                            // to the message.
                            cmErro.SetError(cmNumero, "Lançamento não é um depósito. " + modelo.Fato);
                            cmEditar.Enabled = false;
                            cmExcluir.Enabled = false;
                        }
                        else
                        {
                            // On an existing deposit the date, account and amount are locked. Only
                            // the other fields can be changed.
                            cmData.Enabled = false;
                            cmConta.Enabled = false;
                            cmValor.Enabled = false;

                        }
                    }

                }
                else
                {
                    // A number that Ler does not find becomes a new entry, with the caption
                    // "Incluir" mapped to "INCL". The other fields are not cleared, so a new entry
                    // starts with the values last shown.
                    cmEditar.Text = "Incluir";
                    cmEditar.Enabled = false;
                    cmExcluir.Enabled = false;
                    if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
                    // These three fields are unlocked again because a deposit loaded before may
                    // have locked them.
                    cmData.Enabled = true;
                    cmConta.Enabled = true;
                    cmValor.Enabled = true;

                }
            }
        }

        private void cmNumero_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 opens the search only while this box has focus. F11 and F12 work anywhere through
            // the form's KeyDown.
            if (e.KeyCode == Keys.F1) { Pesquisa(); }
        }

        /// <summary>
        /// Every Consistir method on dal returns "" when the value is valid and other text when it
        /// is not. On Leave only the error icon is set, the returned text is not shown, and focus
        /// is not held.
        /// </summary>
        private void cmData_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmData, "");
            // The date is passed as Value.ToString(), which is the current-culture text of both
            // the date and the time.
            if (!dal.ConsistirData(cmData.Value.ToString()).Equals(""))
            {
                cmErro.SetError(cmData, "Data Inválida.");
            }

        }
        private void cmConta_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmConta, "");
            // A null SelectedValue throws here, and no catch surrounds this handler.
            string retorno = dal.ConsistirConta(cmConta.SelectedValue.ToString());
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmConta, "Conta inválida.");
            }
        }

        private void cmValor_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmValor, "");
            // The amount is checked as typed. Parsing happens only in Confirmar.
            string retornoValor = dal.ConsistirValor(cmValor.Text);
            if (!retornoValor.Equals(""))
            {
                cmErro.SetError(cmValor, "Valor inválido.");
            }

        }
        private void cmEspecie_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmEspecie, "");
            // SelectedValue.ToString() throws when no item is selected, the same as for the
            // account combo.
            string retorno = dal.ConsistirEspecie(cmEspecie.SelectedValue.ToString());
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmEspecie, "Tipo Inválido.");
            }
        }
        private void cmNatureza_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNatureza, "");
            string retorno = dal.ConsistirNatureza(cmNatureza.SelectedValue.ToString());
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmNatureza, "Natureza Inválida.");
            }

        }
        private void cmCCusto_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCCusto, "");
            string retorno = dal.ConsistirCCusto(cmCCusto.SelectedValue.ToString());
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmCCusto, "CCusto Inválido.");
            }

        }

        private void cmTexto_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmTexto, "");
            if (!dal.ConsistirTexto(cmTexto.Text).Equals(""))
            {
                cmErro.SetError(cmTexto, "Texto inválido.");
            }

        }
        private void cmHistorico_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmHistorico, "");
            if (!dal.ConsistirHistorico(cmHistorico.Text).Equals(""))
            {
                cmErro.SetError(cmHistorico, "Histórico inválido.");
            }
        }
        private void cmDocumento_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmDocumento, "");
            if (!dal.ConsistirDocumento(cmDocumento.Text).Equals(""))
            {
                cmErro.SetError(cmDocumento, "Documento inválido.");
            }
        }

        private void cmDataDocumento_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmDataDocumento, "");
            // Like cmData, the date is passed as current-culture text that includes the time.
            if (!dal.ConsistirDataDoc(cmDataDocumento.Value.ToString()).Equals(""))
            {
                cmErro.SetError(cmDataDocumento, "Data do documento inválida.");
            }
        }

        private void cmArquivoLeave(object sender, EventArgs e)
        {
            cmErro.SetError(cmArquivo, "");
            if (!dal.ConsistirArquivo(cmArquivo.Text).Equals(""))
            {
                cmErro.SetError(cmArquivo, "Arquivo inválido.");
            }
        }



        // acoes dos botoes
        private void cmEditar_Click(object sender, EventArgs e)
        {
            // The caption is set by cmNumero_Leave. Before any number has been left, the designer
            // caption "Editar" is still shown, so a click takes the "ALTE" path.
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
            // Delete needs no caption check. Confirmar decides from the database whether the entry
            // exists.
            Confirmar("EXCL");
        }

        /// <summary>
        /// Runs the add ("INCL"), change ("ALTE") or delete ("EXCL") operation. The entry number is
        /// read again from the database first, so the checks reflect what is stored now and not
        /// what was loaded when the number field was left.
        /// </summary>
        private void Confirmar(string operacao)
        {
            // Any exception in the steps below, including parse failures and null combo values,
            // ends in the catch and is shown as a message box.
            try
            {
                string retorno;

                // *******************
                // Carrega as variaveis
                // *******************
                Modelo.Cadastro.CaixaLancamento modelo = new Modelo.Cadastro.CaixaLancamento();

                // *******************************
                // Consiste o numero do lancamento
                // *******************************
                cmErro.SetError(cmNumero, "");
                // This is the same 0 to 99999999 check as cmNumero_Leave, repeated because the box
                // can change after it was left.
                if (!Servico.Util.ConsistirNum(cmNumero.Text, 0, 0, 99999999).Equals(""))
                {
                    cmErro.SetError(cmNumero, "Número inválido. ");
                    cmNumero.Focus();
                    return;
                }

                // *****************************************
                // Pesquisa as informacoes no banco de dados
                // *****************************************
                modelo.Numero = decimal.Parse(cmNumero.Text);
                // An empty return from Ler means the entry was found and the model was filled from
                // it. Any other text means it does not exist, and every existence test below
                // depends on this.
                retorno = Persistencia.Cadastro.CaixaLancamentoDAL.Ler(modelo);

                // *************************************************
                // Testa se o que eu quero incluir, já está cadastro
                // *************************************************
                if (retorno.Equals("") && operacao.Equals("INCL"))
                {
                    // For example, when entry 15 is stored and the caption still reads "Incluir",
                    // Ler returns "" and the insert stops here.
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmNumero.Focus();
                    return;
                }
                // The error is cleared first so a mark left by an earlier attempt does not stay
                // once the number passes.
                cmErro.SetError(cmNumero, "");
                // An existing entry whose Fato is not "DEP" must never be changed or deleted from
                // this screen. The check runs before the operation is branched, so it covers both
                // change and delete.
                if (retorno.Equals("") && !modelo.Fato.Trim().Equals("DEP"))
                {
                    cmErro.SetError(cmNumero, "Lançamento não é um depósito. ");
                    cmNumero.Focus();
                    return;

                }

                // *********************************************
                // Testa se o que eu quero alterar, está cadastro
                // *********************************************
                if (!retorno.Equals("") && operacao.Equals("ALTE"))
                {
                    // The change and delete existence checks are separate so that each operation
                    // stops before any field is checked.
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmNumero.Focus();
                    return;
                }

                // **********************************************
                // Testa se o que eu quero excluir, está cadastro
                // **********************************************
                if (!retorno.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmNumero.Focus();
                    return;
                }

                // ************
                // Se excluir
                // ************
                if (operacao.Equals("EXCL"))
                {

                    // Delete uses the model that Ler filled, not the screen values, so none of the
                    // field checks run for it.
                    DialogResult result = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {

                        // An empty return from Excluir means success. Any other text is the
                        // failure message shown as is.
                        retorno = dal.Excluir(modelo);
                        if (retorno.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(retorno, "Falha na exclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    // Focus returns to the number box whether the user answered Yes or No.
                    cmNumero.Focus();
                    return;
                }

                // consiste campos
                retorno = "";
                // All the checks run again here, whatever the icons from the Leave handlers show.
                // The messages are joined in field order into one text, so one bad amount and one
                // bad date give both messages after "Consistência ".
                retorno += dal.ConsistirNumero(cmNumero.Text);
                retorno += dal.ConsistirData(cmData.Value.ToString());
                // SelectedValue is null when the list has no selection or the list is empty, and
                // ToString would then throw. The catch below shows that exception's message
                // instead.
                retorno += dal.ConsistirConta(cmConta.SelectedValue.ToString());
                retorno += dal.ConsistirValor(cmValor.Text);
                retorno += dal.ConsistirEspecie(cmEspecie.SelectedValue.ToString());
                retorno += dal.ConsistirNatureza(cmNatureza.SelectedValue.ToString());
                retorno += dal.ConsistirCCusto(cmCCusto.SelectedValue.ToString());
                retorno += dal.ConsistirTexto(cmTexto.Text);
                retorno += dal.ConsistirHistorico(cmHistorico.Text);
                retorno += dal.ConsistirDocumento(cmDocumento.Text);
                retorno += dal.ConsistirDataDoc(cmDataDocumento.Value.ToString());
                retorno += dal.ConsistirArquivo(cmArquivo.Text);

                if (!retorno.Equals(""))
                {
                    MessageBox.Show("Consistência " + retorno, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmNumero.Focus();
                    return;
                }

                // carrega para modelo
                modelo.Fato = "DEP";
                // Fato, set just above to "DEP", makes every entry saved from this screen a
                // deposit. Numero is parsed from the same text that passed both number checks.
                modelo.Numero = decimal.Parse(cmNumero.Text);
                // On a change to a loaded deposit, the date, account and amount boxes are locked,
                // so these lines write back the values cmNumero_Leave loaded into them.
                modelo.Data = cmData.Value;
                modelo.CodConta = cmConta.SelectedValue.ToString();
                // modeloC is looked up only by the selected account code. Its Nome and Seq go into
                // the entry.
                Modelo.Cadastro.Caixa modeloC = new Modelo.Cadastro.Caixa();
                modeloC.Codigo = modelo.CodConta;
                // The account's name and sequence come from the cash account's own record, not
                // from the combo, so they are copied at save time.
                Persistencia.Cadastro.CaixaDAL.Ler(modeloC);
                modelo.ContaNome = modeloC.Nome;
                modelo.SeqConta = modeloC.Seq;
                // This is parsed with the current culture. Text that ConsistirValor accepted but
                // decimal.Parse rejects ends up in the catch below.
                modelo.Valor = decimal.Parse(cmValor.Text);
                modelo.CodEspecie = cmEspecie.SelectedValue.ToString();
                modelo.CodNatureza = cmNatureza.SelectedValue.ToString();
                modelo.CodCCusto = cmCCusto.SelectedValue.ToString();
                modelo.Texto = cmTexto.Text;
                modelo.Historico = cmHistorico.Text;
                modelo.Documento = cmDocumento.Text;
                modelo.DataDoc = cmDataDocumento.Value;
                modelo.Arquivo = cmArquivo.Text;


                // **********
                // Se Incluir
                // **********
                if (operacao.Equals("INCL"))
                {
                    // An empty return from Incluir means the row was inserted. The confirmation
                    // repeats the number so the user can see which entry was created.
                    retorno = dal.Incluir(modelo);
                    if (retorno.Equals(""))
                    {

                        MessageBox.Show("Incluído " + modelo.Numero.ToString(), "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Falha na inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }

                // *********
                // Se Alterar
                // *********
                if (operacao.Equals("ALTE"))
                {
                    // Alterar receives the model filled by Ler and then overwritten with the
                    // screen values, so every field shown on the screen is written.
                    retorno = dal.Alterar(modelo);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Falha na alteração.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // Moving focus here raises cmNumero_Enter, which resets the box to "0" for the
                // next entry.
                cmNumero.Focus();
            }
            catch (Exception u)
            {
                MessageBox.Show(u.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Binding the DataSource in Load also raises this event, with the first item, whose value
        /// is ".", selected.
        /// </summary>
        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is the codigo of the chosen KeyValue. Choosing "+ Funções " gives ".",
            // which matches neither branch.
            string funcoes = cmFuncoes.SelectedValue.ToString();
            if (funcoes.Equals("Pesquisar"))
            {
                Pesquisa();
            }

            // No item in the list built in Load has the value "Grupos", so this branch only runs
            // if such an item is added.
            if (funcoes.Equals("Grupos"))
            {
                // The groups form is modal, and it is disposed as soon as it closes.
                var grupos = new fmCaixasGrupos();
                grupos.ShowDialog();
                grupos.Dispose();
            }

        }

        private void Pesquisa()
        {

            // The DAL supplies the search form's title, permission screen, query, width and
            // height, so the search shows whatever list the DAL defines.
            FmPesquisa resgatar = new FmPesquisa(
                    dal.GetNome()
                    , dal.GetTelaPermissao()
                    , dal.GetQuery()
                    , dal.GetLargura()
                    , dal.GetAltura()
                );
            // Modal, so the return is read only after the user closes the search.
            resgatar.ShowDialog();
            // An empty return means the search was closed without choosing an entry, and the
            // number box is left as it was.
            if (!resgatar.GetRetorno().Equals(""))
            {
                // Only the text changes here. The entry loads when the number field is next left
                // or clicked.
                cmNumero.Text = resgatar.GetRetorno();
            }
            // The search form is disposed only after its return has been copied into the box.
            resgatar.Dispose();

        }
        /// <summary>
        /// components holds the ToolTip and the ErrorProvider, which were created with it.
        /// Disposing it releases both before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer layout also wires the events. Click and Leave on cmNumero both run
        /// cmNumero_Leave, KeyPreview lets the form-level key handlers see every key first, and
        /// layout is suspended until all the controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmCaixasDepositos));
            this.label1 = new System.Windows.Forms.Label();
            this.cmEditar = new System.Windows.Forms.Button();
            this.cmExcluir = new System.Windows.Forms.Button();
            this.cmSair = new System.Windows.Forms.Button();
            this.cmFuncoes = new System.Windows.Forms.ComboBox();
            this.cmNumero = new System.Windows.Forms.TextBox();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabLancamento = new System.Windows.Forms.TabControl();
            this.cmTab = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.cmDataDocumento = new System.Windows.Forms.DateTimePicker();
            this.cmArquivo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmDocumento = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmHistorico = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.cmData = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.cmCCusto = new System.Windows.Forms.ComboBox();
            this.cmTexto = new System.Windows.Forms.TextBox();
            this.cmValor = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cmEspecie = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmNatureza = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmConta = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.tabLancamento.SuspendLayout();
            this.cmTab.SuspendLayout();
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
            // cmEditar
            // 
            this.cmEditar.Image = global::Visao.Properties.Resources.Incluir;
            this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmEditar.Location = new System.Drawing.Point(222, 335);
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
            this.cmExcluir.Location = new System.Drawing.Point(290, 335);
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
            this.cmSair.Location = new System.Drawing.Point(358, 335);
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
            this.cmFuncoes.Location = new System.Drawing.Point(444, 30);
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
            this.tabLancamento.Location = new System.Drawing.Point(10, 50);
            this.tabLancamento.Name = "tabLancamento";
            this.tabLancamento.SelectedIndex = 0;
            this.tabLancamento.Size = new System.Drawing.Size(681, 280);
            this.tabLancamento.TabIndex = 3;
            this.tabLancamento.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.AutoScrollMargin = new System.Drawing.Size(0, 240);
            this.cmTab.Controls.Add(this.label6);
            this.cmTab.Controls.Add(this.cmDataDocumento);
            this.cmTab.Controls.Add(this.cmArquivo);
            this.cmTab.Controls.Add(this.label7);
            this.cmTab.Controls.Add(this.cmDocumento);
            this.cmTab.Controls.Add(this.label5);
            this.cmTab.Controls.Add(this.cmHistorico);
            this.cmTab.Controls.Add(this.label30);
            this.cmTab.Controls.Add(this.cmData);
            this.cmTab.Controls.Add(this.label3);
            this.cmTab.Controls.Add(this.cmCCusto);
            this.cmTab.Controls.Add(this.cmTexto);
            this.cmTab.Controls.Add(this.cmValor);
            this.cmTab.Controls.Add(this.label22);
            this.cmTab.Controls.Add(this.label15);
            this.cmTab.Controls.Add(this.cmEspecie);
            this.cmTab.Controls.Add(this.label14);
            this.cmTab.Controls.Add(this.cmNatureza);
            this.cmTab.Controls.Add(this.label4);
            this.cmTab.Controls.Add(this.cmConta);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(673, 252);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Depósito";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(370, 181);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(25, 15);
            this.label6.TabIndex = 17;
            this.label6.Text = "Data";
            // 
            // cmDataDocumento
            // 
            this.cmDataDocumento.CustomFormat = "";
            this.cmDataDocumento.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.cmDataDocumento.Location = new System.Drawing.Point(454, 180);
            this.cmDataDocumento.Name = "cmDataDocumento";
            this.cmDataDocumento.Size = new System.Drawing.Size(131, 20);
            this.cmDataDocumento.TabIndex = 18;
            this.cmDataDocumento.Leave += new System.EventHandler(this.cmDataDocumento_Leave);
            // 
            // cmArquivo
            // 
            this.cmArquivo.Location = new System.Drawing.Point(454, 214);
            this.cmArquivo.MaxLength = 10;
            this.cmArquivo.Name = "cmArquivo";
            this.cmArquivo.Size = new System.Drawing.Size(208, 20);
            this.cmArquivo.TabIndex = 20;
            this.cmArquivo.Leave += new System.EventHandler(this.cmArquivoLeave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(370, 215);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(39, 15);
            this.label7.TabIndex = 19;
            this.label7.Text = "Arquivo";
            // 
            // cmDocumento
            // 
            this.cmDocumento.Location = new System.Drawing.Point(454, 146);
            this.cmDocumento.MaxLength = 15;
            this.cmDocumento.Name = "cmDocumento";
            this.cmDocumento.Size = new System.Drawing.Size(208, 20);
            this.cmDocumento.TabIndex = 16;
            this.cmDocumento.Leave += new System.EventHandler(this.cmDocumento_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(370, 147);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 15);
            this.label5.TabIndex = 15;
            this.label5.Text = "Documento";
            // 
            // cmHistorico
            // 
            this.cmHistorico.Location = new System.Drawing.Point(373, 49);
            this.cmHistorico.MaxLength = 240;
            this.cmHistorico.Multiline = true;
            this.cmHistorico.Name = "cmHistorico";
            this.cmHistorico.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.cmHistorico.Size = new System.Drawing.Size(289, 78);
            this.cmHistorico.TabIndex = 14;
            this.cmHistorico.Leave += new System.EventHandler(this.cmHistorico_Leave);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(11, 20);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(25, 15);
            this.label30.TabIndex = 0;
            this.label30.Text = "Data";
            // 
            // cmData
            // 
            this.cmData.CustomFormat = "";
            this.cmData.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.cmData.Location = new System.Drawing.Point(116, 20);
            this.cmData.Name = "cmData";
            this.cmData.Size = new System.Drawing.Size(131, 20);
            this.cmData.TabIndex = 1;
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
            this.label3.TabIndex = 10;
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
            this.cmCCusto.TabIndex = 11;
            this.cmCCusto.Leave += new System.EventHandler(this.cmCCusto_Leave);
            // 
            // cmTexto
            // 
            this.cmTexto.Location = new System.Drawing.Point(421, 22);
            this.cmTexto.MaxLength = 6;
            this.cmTexto.Name = "cmTexto";
            this.cmTexto.Size = new System.Drawing.Size(38, 20);
            this.cmTexto.TabIndex = 13;
            this.cmTexto.Leave += new System.EventHandler(this.cmTexto_Leave);
            // 
            // cmValor
            // 
            this.cmValor.Location = new System.Drawing.Point(116, 85);
            this.cmValor.MaxLength = 15;
            this.cmValor.Name = "cmValor";
            this.cmValor.Size = new System.Drawing.Size(86, 20);
            this.cmValor.TabIndex = 5;
            this.cmValor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmValor.Leave += new System.EventHandler(this.cmValor_Leave);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(11, 84);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(28, 15);
            this.label22.TabIndex = 4;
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
            this.label15.TabIndex = 6;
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
            this.cmEspecie.TabIndex = 7;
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
            this.label14.TabIndex = 8;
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
            this.cmNatureza.TabIndex = 9;
            this.cmNatureza.Leave += new System.EventHandler(this.cmNatureza_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(11, 55);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 15);
            this.label4.TabIndex = 2;
            this.label4.Text = "Conta";
            // 
            // cmConta
            // 
            this.cmConta.DisplayMember = "None";
            this.cmConta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmConta.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmConta.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmConta.FormattingEnabled = true;
            this.cmConta.Location = new System.Drawing.Point(116, 51);
            this.cmConta.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmConta.Name = "cmConta";
            this.cmConta.Size = new System.Drawing.Size(208, 23);
            this.cmConta.TabIndex = 3;
            this.cmConta.Leave += new System.EventHandler(this.cmConta_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(370, 22);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 15);
            this.label2.TabIndex = 12;
            this.label2.Text = "Histórico";
            // 
            // fmCaixasDepositos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(694, 388);
            this.Controls.Add(this.tabLancamento);
            this.Controls.Add(this.cmNumero);
            this.Controls.Add(this.cmFuncoes);
            this.Controls.Add(this.cmSair);
            this.Controls.Add(this.cmExcluir);
            this.Controls.Add(this.cmEditar);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "fmCaixasDepositos";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Caixas - Depósitos";
            this.Load += new System.EventHandler(this.fmCaixasDepositos_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmCaixasLancamentos_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmCaixasLancamentos_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabLancamento.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
