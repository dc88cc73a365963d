/*
 * Keeps cash-box withdrawals: the user types a number or picks one in the search, and leaving the
 * number field reads that entry through CaixaLancamentoDAL.Ler, fills the fields and enables the
 * buttons. Load must run first, since it fills the lookup combos and reads the group permissions
 * into permissao, which cmNumero_Leave checks. Each field's Leave handler runs one DAL Consistir
 * check and marks only that field through cmErro. The Editar and Excluir buttons both go through
 * Confirmar with "INCL", "ALTE" or "EXCL". Confirmar reads the entry again, repeats all the checks
 * joined together, and then calls Incluir, Alterar or Excluir on the dal field.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Modelo;
using Modelo.Cadastro;
using Persistencia;
using dalCadastro = Persistencia.Cadastro;
using Servico;

namespace Visao.Cadastro
{
    /// <summary>
    /// Holds the controls, one DAL instance for the checks and the writes, and the permission
    /// object filled in Load.
    /// </summary>
    public class fmCaixasSaques : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmEditar;
        private System.Windows.Forms.Button cmExcluir;
        private System.Windows.Forms.Button cmSair;
        /// <summary>
        /// Drop-down of extra actions, handled in cmFuncoes_SelectedIndexChanged.
        /// </summary>
        private System.Windows.Forms.ComboBox cmFuncoes;
        /// <summary>
        /// Key of the entry; both leaving this box and clicking it run cmNumero_Leave, which loads
        /// the entry.
        /// </summary>
        private System.Windows.Forms.TextBox cmNumero;

        private System.Windows.Forms.ToolTip cmTip;
        /// <summary>
        /// Shows the icon for each field; every handler clears its own control's mark before
        /// checking, so a value that now passes removes an earlier mark.
        /// </summary>
        private System.Windows.Forms.ErrorProvider cmErro;
        private System.Windows.Forms.TabControl tabLancamento;
        private System.Windows.Forms.TabPage cmTab;
        private System.Windows.Forms.TextBox cmTexto;
        private System.Windows.Forms.TextBox cmValor;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cmEspecie;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmNatureza;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmConta;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmCCusto;
        private System.Windows.Forms.TextBox cmHistorico;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.DateTimePicker cmData;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker cmDataDocumento;
        private System.Windows.Forms.TextBox cmArquivo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox cmDocumento;
        private System.Windows.Forms.Label label5;

        DataSet ds = new DataSet();
        /// <summary>
        /// Used for the Consistir checks, Incluir, Alterar, Excluir and the search settings, while
        /// Ler and PesquisaDAL are called statically on their classes.
        /// </summary>
        dalCadastro.CaixaLancamentoDAL dal = new dalCadastro.CaixaLancamentoDAL();
        /// <summary>
        /// Filled in Load unless the operator's release is "T"; its Incluir, Alterar, Excluir and
        /// Exibir values are compared with "S" when a number is left.
        /// </summary>
        Permissao permissao = new Permissao();
        /// <summary>
        /// Designer container that owns cmTip and cmErro and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        public fmCaixasSaques()
        {
            // Builds and wires the controls; the lookup lists and the permissions are only filled
            // later, in Load.
            InitializeComponent();
        }


        private void fmCaixasSaques_Load(object sender, System.EventArgs e)
        {

            // The first item, ".", is a heading that does nothing when selected. Only "Pesquisar"
            // opens the search.
            var info = new[]{
                new {nome="+ Funções ",codigo="."},
                new {nome="Pesquisar e Listar ",codigo="Pesquisar"}
                    };
            cmFuncoes.DataSource = info;
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";

            //Contas

            DataSet ds = new DataSet();
            // Each lookup combo is filled from its own query. Codigo is the value that is saved,
            // and Nome is only what the user sees.
            dalCadastro.PesquisaDAL.Pesquisar(" select  CaixaContas.Nome as Nome,  CaixaContas.Codigo as Codigo  from CaixaContas  order by CaixaContas.Nome ", ds);
            // Accounts are the only lookup read with an order by, so they are listed by name.
            cmConta.DataSource = ds.Tables[0];
            cmConta.DisplayMember = "Nome";
            cmConta.ValueMember = "Codigo";
            ds.Dispose();

            //Espécie.

            ds = new DataSet();
            // Especies, Naturezas and CCustos are read without an order by, so their lists follow
            // the order in which the database returns the rows.
            dalCadastro.PesquisaDAL.Pesquisar(" select  Especies.Nome as Nome,  Especies.Codigo as Codigo  from Especies ", ds);
            cmEspecie.DataSource = ds.Tables[0];
            cmEspecie.DisplayMember = "Nome";
            cmEspecie.ValueMember = "Codigo";
            ds.Dispose();

            //Naturezas

            ds = new DataSet();
            dalCadastro.PesquisaDAL.Pesquisar(" select    Naturezas.Nome as Nome,    Naturezas.Codigo as Codigo  from Naturezas ", ds);
            cmNatureza.DataSource = ds.Tables[0];
            cmNatureza.DisplayMember = "Nome";
            cmNatureza.ValueMember = "Codigo";
            ds.Dispose();

            //CCusto

            ds = new DataSet();
            dalCadastro.PesquisaDAL.Pesquisar(" select    CCustos.Nome as Nome,    CCustos.Codigo as Codigo  from CCustos ", ds);
            cmCCusto.DataSource = ds.Tables[0];
            cmCCusto.DisplayMember = "Nome";
            cmCCusto.ValueMember = "Codigo";
            ds.Dispose();




            // When OperadorLiberacao is "T", no group permissions are read and permissao keeps its
            // default values.
            if (!(Comum.OperadorLiberacao.Equals("T")))
            {
                // Permissions are read under the screen name "fmCaixas".
                dalCadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmCaixas", permissao);
            }


        }


        /// <summary>
        /// KeyPreview is on, so this runs before the focused control. Enter is swallowed and turned
        /// into Tab to move to the next field, and Esc closes the form.
        /// </summary>
        private void fmCaixasLancamentos_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)
            {
                e.Handled = true;
                // SendKeys moves focus as a real Tab would, so the Leave handler of the field
                // being left runs, and Enter triggers the same checks as Tab.
                SendKeys.Send("{TAB}");
            }
            // Esc only closes the form; nothing typed in the fields is written.
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0) Close();
        }

        /// <summary>
        /// F11 and F12 open the search from anywhere on the form. F1 opens it only from the number
        /// field.
        /// </summary>
        private void fmCaixasLancamentos_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Pesquisa may change cmNumero.Text, but the entry is only loaded once the number
            // field is left.
            if ((e.KeyCode == Keys.F11) || (e.KeyCode == Keys.F12)) Pesquisa();
        }

        //number
        private void cmNumero_Enter(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmNumero, "");
            // Entering the box resets it to "0", so a number shown before is replaced and must be
            // typed again or picked in the search.
            cmNumero.Text = "0";

        }

        /// <summary>
        /// Leaving the number field loads that entry and sets up the buttons. An empty return from
        /// Ler means it was found, so the main button becomes "Alterar"; otherwise it becomes
        /// "Incluir". The handler also runs on Click.
        /// </summary>
        private void cmNumero_Leave(object sender, System.EventArgs e)
        {
            CaixaLancamento objeto = new CaixaLancamento();
            cmErro.SetError(cmNumero, "");
            // The range 0 to 99999999 matches MaxLength 8 on cmNumero, so the decimal.Parse below
            // sees at most eight digits.
            if (!Util.ConsistirNum(cmNumero.Text, 0, 0, 99999999).Equals("")) { cmErro.SetError(cmNumero, "Número inválido. "); cmNumero.Focus(); }
            else
            {
                objeto.Numero = decimal.Parse(cmNumero.Text);
                // Ler fills objeto in place and returns an empty string when the number exists;
                // any other text is taken as not found.
                string retorno = dalCadastro.CaixaLancamentoDAL.Ler(objeto);
                if (retorno.Equals(""))
                {
                    // The caption set here is what cmEditar_Click reads to choose between a change
                    // and an include.
                    cmEditar.Text = "Alterar";
                    cmEditar.Enabled = false;
                    cmExcluir.Enabled = false;
                    // Each button is enabled only when the group permission for that action is
                    // "S". Both start disabled so that a missing permission leaves them off.
                    if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                    if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;
                    // When the group has none of the permissions Incluir, Alterar, Excluir or
                    // Exibir set to "S", the stored values are not shown.
                    if (!((permissao.Incluir.Equals("S")) || (permissao.Alterar.Equals("S")) || (permissao.Excluir.Equals("S"))) && !permissao.Exibir.Equals("S")) { }
                    else
                    {

                        // The combos select by Codigo through SelectedValue, matching the
                        // ValueMember bound in Load.
                        cmData.Value = objeto.Data;
                        cmConta.SelectedValue = objeto.CodConta;
                        // "N2" shows the value with two decimals and group separators in the
                        // current culture, for example 1234.5 shows as 1,234.50 under an English
                        // culture.
                        cmValor.Text = objeto.Valor.ToString("N2");
                        cmEspecie.SelectedValue = objeto.CodEspecie;
                        cmNatureza.SelectedValue = objeto.CodNatureza;

                        cmCCusto.SelectedValue = objeto.CodCCusto;
                        cmTexto.Text = objeto.Texto;
                        cmHistorico.Text = objeto.Historico;
                        cmDocumento.Text = objeto.Documento;
                        cmDataDocumento.Value = objeto.DataDoc;
                        cmArquivo.Text = objeto.Arquivo;

                        cmErro.SetError(cmNumero, "");
                        // An entry of another kind is shown with its Fato code next to the number,
                        // and both buttons are turned off.
                        if (!objeto.Fato.Trim().Equals("SAQ"))
                        {
                            cmErro.SetError(cmNumero, "Lançamento não é um saque. " + objeto.Fato);
                            cmEditar.Enabled = false;
                            cmExcluir.Enabled = false;
                        }
                        else
                        {
                            // On an existing withdrawal the date, account and value are locked, so
                            // only the remaining fields can be changed.
                            cmData.Enabled = false;
                            cmConta.Enabled = false;
                            cmValor.Enabled = false;
                        }
                    }
                }
                else
                {
                    // The fields keep whatever they showed before, so an include after viewing a
                    // stored entry starts from that entry's values.
                    cmEditar.Text = "Incluir";
                    cmEditar.Enabled = false;
                    cmExcluir.Enabled = false;
                    if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
                    // For a new number the three locked fields are opened again, since an earlier
                    // stored entry may have left them disabled.
                    cmData.Enabled = true;
                    cmConta.Enabled = true;
                    cmValor.Enabled = true;
                }

            }

        }

        private void cmNumero_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1) Pesquisa();

        }

       /// <summary>
       /// Each Leave handler from here down has the same shape: clear the field's mark, run its
       /// Consistir check, and on any returned text set a fixed message; the check's own text is
       /// not shown.
       /// </summary>
       private void cmData_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmData, "");
            // The date goes to the check as the text from DateTime.ToString, so its format follows
            // the current culture.
            string retorno = dal.ConsistirData(cmData.Value.ToString());
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmData, "Data Inválida.");
            }
        }

        private void cmConta_Leave(object sender, System.EventArgs e)
        {

            cmErro.SetError(cmConta, "");
            // SelectedValue is the Codigo column bound in Load.
            string retorno = dal.ConsistirConta(cmConta.SelectedValue.ToString());
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmConta, "Conta Inválida.");
            }

        }

        private void cmValor_Leave(object sender, System.EventArgs e)
        {

            cmErro.SetError(cmValor, "");
            // The raw text is checked, and after a load it holds the N2 form with group
            // separators.
            string retorno = dal.ConsistirValor(cmValor.Text);
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmValor, "Valor inválido.");
            }

        }


        private void cmEspecie_Leave(object sender, System.EventArgs e)
        {

            cmErro.SetError(cmEspecie, "");
            string retorno = dal.ConsistirEspecie(cmEspecie.SelectedValue.ToString());
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmEspecie, "Tipo Inválido.");
            }

        }

        private void cmNatureza_Leave(object sender, System.EventArgs e)
        {

            cmErro.SetError(cmNatureza, "");
            string retorno = dal.ConsistirNatureza(cmNatureza.SelectedValue.ToString());
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmNatureza, "Natureza Inválida.");
            }
        }

        private void cmCCusto_Leave(object sender, System.EventArgs e)
        {

            cmErro.SetError(cmCCusto, "");
            string retorno = dal.ConsistirCCusto(cmCCusto.SelectedValue.ToString());
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmCCusto, "CCusto Inválido.");
            }
        }


        private void cmTexto_Leave(object sender, System.EventArgs e)
        {

            cmErro.SetError(cmTexto, "");
            string retorno = dal.ConsistirTexto(cmTexto.Text);
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmTexto, "Texto inválido.");
            }
        }

        private void cmHistorico_Leave(object sender, System.EventArgs e)
        {

            cmErro.SetError(cmHistorico, "");
            string retorno = dal.ConsistirHistorico(cmHistorico.Text);
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmHistorico, "Histórico inválido.");
            }
        }


        private void cmDocumento_Leave(object sender, System.EventArgs e)
        {

            cmErro.SetError(cmDocumento, "");
            string retorno = dal.ConsistirDocumento(cmDocumento.Text);
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmDocumento, "Documento inválido.");
            }
        }


        private void cmDataDocumento_Leave(object sender, System.EventArgs e)
        {
            cmErro.SetError(cmDataDocumento, "");
            // Like cmData, the value is passed as culture-formatted text.
            string retorno = dal.ConsistirDataDoc(cmDataDocumento.Value.ToString());
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmDataDocumento, "Data do documento inválida.");
            }

        }


        private void cmArquivoLeave(object sender, System.EventArgs e)
        {

            cmErro.SetError(cmArquivo, "");
            string retorno = dal.ConsistirArquivo(cmArquivo.Text);
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmArquivo, "Arquivo inválido.");
            }

        }




        /// <summary>
        /// Before any number has been left the caption is still "Editar", which is not "Incluir",
        /// so a click at that point runs a change.
        /// </summary>
        private void cmEditar_Click(object sender, System.EventArgs e)
        {

            // The button caption chosen in cmNumero_Leave decides the operation, so that caption
            // and the string "Incluir" must stay the same.
            if (cmEditar.Text.Equals("Incluir")) Confirmar("INCL");
            else Confirmar("ALTE");

        }
        /// <summary>
        /// The delete still goes through Confirmar's checks that the entry exists and is a
        /// withdrawal.
        /// </summary>
        private void cmExcluir_Click(object sender, System.EventArgs e)
        {

            Confirmar("EXCL");

        }

        /// <summary>
        /// Runs the add, change or delete chosen by the caller ("INCL", "ALTE" or "EXCL"). The
        /// number is checked and the entry reread first, so the result never depends on what the
        /// fields showed when the number was left. Any exception ends up in one error box.
        /// </summary>
        private void Confirmar(string operacao)
        {
            // Parsing, the DAL calls and the dialogs all sit inside the try, so any exception is
            // shown in one box and focus is not moved back to the number.
            try
            {
                string retorno;

                CaixaLancamento objeto = new CaixaLancamento();
                cmErro.SetError(cmNumero, "");
                // The range check is repeated because the text may have changed since the field
                // was left, for example through a search result.
                if (!Util.ConsistirNum(cmNumero.Text, 0, 0, 99999999).Equals("")) { cmErro.SetError(cmNumero, "Número inválido. "); cmNumero.Focus(); return; }
                objeto.Numero = decimal.Parse(cmNumero.Text);
                // An empty return from Ler means the entry exists and objeto now holds its stored
                // values. Every check below reads it that way.
                retorno = dalCadastro.CaixaLancamentoDAL.Ler(objeto);
                // For "INCL" a found entry stops the include, so adding under a number never
                // overwrites a stored entry.
                if ((retorno.Equals("")) && (operacao.Equals("INCL")))
                { MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error); cmNumero.Focus(); return; }
                cmErro.SetError(cmNumero, "");

                // Only entries whose Fato is "SAQ" may be changed or deleted here. The check sits
                // before the delete branch so that a deposit or other kind of entry cannot be
                // removed through this screen.
                if ((retorno.Equals("")) && (!objeto.Fato.Trim().Equals("SAQ")))
                { cmErro.SetError(cmNumero, "Lançamento não é um saque. "); cmNumero.Focus(); return; }


                // Change and delete both need the entry to exist. For example, with number 120 not
                // stored and "ALTE", Ler returns text, the Fato check is skipped and this line
                // stops with "Não existe.".
                if ((!retorno.Equals("")) && (operacao.Equals("ALTE")))
                { MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error); cmNumero.Focus(); return; }
                if ((!retorno.Equals("")) && (operacao.Equals("EXCL")))
                { MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error); cmNumero.Focus(); return; }



                // The delete path returns before the field checks, so a stored entry can be
                // deleted even when the fields on screen would not pass them. Nothing is deleted
                // unless the user answers Yes.
                if (operacao.Equals("EXCL"))
                {
                    DialogResult resposta = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (resposta == DialogResult.Yes)
                    {
                        // Excluir receives objeto as Ler filled it, not the values on screen.
                        retorno = dal.Excluir(objeto);
                        if (retorno.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        }
                        else
                        {
                            MessageBox.Show(retorno, "Falha na exclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        }
                    }
                    // Focus returns to the number whatever the answer, which runs cmNumero_Enter
                    // and resets the box to "0".
                    cmNumero.Focus();
                    return;
                }

                // Each Consistir call returns an empty string when its field is fine, or a message
                // otherwise. The messages are joined, so one dialog lists every failing field, and
                // an empty total means all passed.
                retorno = "";
                // For example, if only Valor and Texto fail, retorno holds those two messages back
                // to back and the dialog shows both after "Consistência ".
                retorno = retorno + dal.ConsistirNumero(cmNumero.Text);
                retorno = retorno + dal.ConsistirData(cmData.Value.ToString());
                retorno = retorno + dal.ConsistirConta(cmConta.SelectedValue.ToString());
                retorno = retorno + dal.ConsistirValor(cmValor.Text);
                retorno = retorno + dal.ConsistirEspecie(cmEspecie.SelectedValue.ToString());
                retorno = retorno + dal.ConsistirNatureza(cmNatureza.SelectedValue.ToString());
                retorno = retorno + dal.ConsistirCCusto(cmCCusto.SelectedValue.ToString());

                retorno = retorno + dal.ConsistirTexto(cmTexto.Text);
                retorno = retorno + dal.ConsistirHistorico(cmHistorico.Text);
                retorno = retorno + dal.ConsistirDocumento(cmDocumento.Text);
                retorno = retorno + dal.ConsistirDataDoc(cmDataDocumento.Value.ToString());
                retorno = retorno + dal.ConsistirArquivo(cmArquivo.Text);

                if (!retorno.Equals(""))
                {
                    MessageBox.Show("Consistência " + retorno, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmNumero.Focus();
                    return;
                }
        
                // The Fato code is forced to "SAQ" so that the entry is found again as a
                // withdrawal and passes the check above on the next read.
                objeto.Fato = "SAQ";

                // On a change objeto still holds the stored values from Ler; each value set below
                // replaces the stored one with what the screen shows.
                objeto.Numero = decimal.Parse(cmNumero.Text);
                // Date, account and value come from controls that cmNumero_Leave disables for a
                // stored withdrawal, so on a change they hold the loaded values.
                objeto.Data = cmData.Value;
                objeto.CodConta = cmConta.SelectedValue.ToString();

                // The account name and sequence are copied from the cash-box record onto the
                // entry. If the account code changes, these two values must be read again.
                Caixa caixa = new Caixa();
                caixa.Codigo = objeto.CodConta;
                // CaixaDAL.Ler fills caixa in place, keyed by the account code set just above.
                dalCadastro.CaixaDAL.Ler(caixa);
                objeto.ContaNome = caixa.Nome;
                objeto.SeqConta = caixa.Seq;  
                
                // cmValor passed ConsistirValor in the joined check above. decimal.Parse here uses
                // the current culture, so the text must follow that culture's number format.
                objeto.Valor = decimal.Parse(cmValor.Text);
                objeto.CodEspecie = cmEspecie.SelectedValue.ToString();
                objeto.CodNatureza = cmNatureza.SelectedValue.ToString();
                objeto.CodCCusto = cmCCusto.SelectedValue.ToString();
                objeto.Texto = cmTexto.Text;
                objeto.Historico = cmHistorico.Text;
                objeto.Documento = cmDocumento.Text;
                objeto.DataDoc = cmDataDocumento.Value;
                objeto.Arquivo = cmArquivo.Text;

                // Only "INCL" and "ALTE" get here, since "EXCL" returned earlier, and at most one
                // of the two branches runs.
                if (operacao.Equals("INCL"))
                {
                    retorno = dal.Incluir(objeto);
                    if (retorno.Equals(""))
                    {
                        // The message carries the number as parsed, for example "Incluído 120"
                        // when the box held "120".
                        MessageBox.Show("Incluído " + objeto.Numero.ToString(), "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
 
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Falha na inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
                if (operacao.Equals("ALTE"))
                {
                    retorno = dal.Alterar(objeto);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);

 
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Falha na alteração.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }


                }
                // After an include or a change focus goes back to the number, and cmNumero_Enter
                // resets it to "0".
                cmNumero.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void cmSair_Click(object sender, System.EventArgs e)
        {
            Close();

        }

        /// <summary>
        /// SelectedValue is the codigo of the chosen item from the list built in Load; "." matches
        /// neither test, so choosing the heading does nothing.
        /// </summary>
        private void cmFuncoes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string chamada = cmFuncoes.SelectedValue.ToString();
            if (chamada.Equals("Pesquisar")) Pesquisa();
            if (chamada.Equals("Grupos"))
            {

                fmCaixasGrupos mostra = new fmCaixasGrupos();
                // The dialog is shown modally and disposed as soon as it closes.
                mostra.ShowDialog();
                mostra.Dispose();

            }
        }


        /// <summary>
        /// The search dialog is built from the DAL's name, permission screen, query and size. A
        /// non-empty result replaces the number, and the entry is loaded when the number field is
        /// left.
        /// </summary>
        private void Pesquisa()
        {
            // The search dialog takes its title, permission screen, query, width and height from
            // the dal instance.
            FmPesquisa mostra = new FmPesquisa(this.dal.GetNome(), this.dal.GetTelaPermissao(), this.dal.GetQuery(),
                this.dal.GetLargura(), this.dal.GetAltura());
            mostra.ShowDialog();
            // An empty result leaves the current number unchanged.
            if (!mostra.GetRetorno().Equals("")) cmNumero.Text = mostra.GetRetorno();
            mostra.Dispose();

        }

        /// <summary>
        /// Disposes the designer container, which owns cmTip and cmErro, and then lets the base
        /// form dispose its controls.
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
        /// Creates every control and sets its position, size, tab order and length limits (8 for
        /// the number, 15 for value and document, 10 for file, 6 for text, 240 for history). It
        /// wires the handlers, with cmNumero_Leave on both Click and Leave, and form-level KeyDown
        /// and KeyPress under KeyPreview.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmCaixasSaques));
            this.label1 = new System.Windows.Forms.Label();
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
            this.cmSair = new System.Windows.Forms.Button();
            this.cmExcluir = new System.Windows.Forms.Button();
            this.cmEditar = new System.Windows.Forms.Button();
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
            this.cmTab.Text = "Saque";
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
            // fmCaixasSaques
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
            this.Name = "fmCaixasSaques";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Caixas - Saques";
            this.Load += new System.EventHandler(this.fmCaixasSaques_Load);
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
