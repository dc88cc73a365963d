/*
 * Records a transfer between two cash accounts as a pair of cash entries. On Load it fills the
 * function menu and five lookup combos from database queries, and reads the operator group's
 * permissions into permissao. While the operator moves through the fields, each Leave handler asks
 * the shared dal instance to check one value and flags problems through cmErro. The insert button
 * runs Confirmar, which repeats every check, fills one CaixaLancamento object, and inserts it
 * twice inside a TransactionScope, first as "SAQ" and then as "DEP". The search dialog opens from
 * the function menu, from F11/F12, or from F1 inside cmNumero, and writes the chosen code back
 * into cmNumero.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Visao.Cadastro
{
	/// <summary>
	/// Field values reach the database only through Confirmar. Everything else in the form either
	/// loads lookups, gives per-field feedback or opens the search.
	/// </summary>
	public class fmCaixasTransferencias : Form
	{
		/// <summary>
		/// The one data-access instance is shared three ways: the Consistir* checks, Incluir, and
		/// the Get* values that configure FmPesquisa.
		/// </summary>
		private Persistencia.Cadastro.CaixaLancamentoDAL dal = new Persistencia.Cadastro.CaixaLancamentoDAL();

		/// <summary>
		/// Filled by PermissaoDAL.Ler in Load only when the operator is not "T". Otherwise it keeps
		/// whatever its constructor set. cmNumero_Leave reads its Incluir field.
		/// </summary>
		private Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();
		private DataSet ds = new DataSet();

        /// <summary>
        /// Designer container that owns cmTip and cmErro and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmEditar;
		private System.Windows.Forms.Button cmSair;
		private System.Windows.Forms.ComboBox cmFuncoes;
		private System.Windows.Forms.TextBox cmNumero;
		private System.Windows.Forms.ToolTip cmTip;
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
		private System.Windows.Forms.ComboBox cmContaSacada;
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
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox cmContaDepositada;

		


        /// <summary>
        /// Only builds the controls. Lookup data and permissions are loaded later, in the Load
        /// handler.
        /// </summary>
        public fmCaixasTransferencias()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the function menu and the lookup combos, then loads the operator's insert
        /// permission. This handler runs on Load, so every combo already has data before any Leave
        /// validation can fire.
        /// </summary>
        private void fmCaixasTransferencias_Load(object sender, EventArgs e)
        {
            // DisplayMember and ValueMember below bind to these anonymous-type properties by name,
            // so "nome" and "codigo" must match exactly.
            var comboFuncoes = new[]
            {
                new {nome = "+ Funções ", codigo = "."},
                new {nome = "Pesquisar e Listar ", codigo = "Pesquisar"}
            };

            // The first entry, ".", is a neutral placeholder. Only the "Pesquisar" code triggers
            // an action in cmFuncoes_SelectedIndexChanged.
            cmFuncoes.DataSource = comboFuncoes;
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";

                //---------------------------------------------------------
                DataSet dsAux = new DataSet();
                // Pesquisar fills the DataSet passed in, and only its first table is used. The
                // query aliases the columns to Nome and Codigo so the member names below match.
                Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select  CaixaContas.Nome as Nome,  CaixaContas.Codigo as Codigo  from CaixaContas  order by CaixaContas.Nome ", dsAux);
                // Both account combos get their own DataSet so they keep independent bindings and
                // selections. Disposing the DataSet after binding leaves the bound DataTable still
                // usable.
                cmContaSacada.DataSource = dsAux.Tables[0];
                cmContaSacada.DisplayMember = "Nome";
                // With Codigo as ValueMember, SelectedValue returns the account code, which is
                // what ConsistirConta and CaixaDAL.Ler receive in Confirmar.
                cmContaSacada.ValueMember = "Codigo";
                dsAux.Dispose();

                //---------------------------------------------------------
                DataSet dsAux2 = new DataSet();
                Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select  CaixaContas.Nome as Nome,  CaixaContas.Codigo as Codigo  from CaixaContas  order by CaixaContas.Nome ", dsAux2);
                cmContaDepositada.DataSource = dsAux2.Tables[0];
                cmContaDepositada.DisplayMember = "Nome";
                cmContaDepositada.ValueMember = "Codigo";
                dsAux.Dispose();

                //---------------------------------------------------------
                DataSet dsAux3 = new DataSet();
                // Unlike the account queries there is no ORDER BY here or for Naturezas and
                // CCustos, so these lists appear in whatever order the database returns.
                Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select  Especies.Nome as Nome,  Especies.Codigo as Codigo  from Especies ", dsAux3);
                cmEspecie.DataSource = dsAux3.Tables[0];
                cmEspecie.DisplayMember = "Nome";
                cmEspecie.ValueMember = "Codigo";
                dsAux3.Dispose();
                
                //---------------------------------------------------------
                DataSet dsAux4 = new DataSet();
                Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select    Naturezas.Nome as Nome,    Naturezas.Codigo as Codigo  from Naturezas ", dsAux4);
                cmNatureza.DataSource = dsAux4.Tables[0];
                cmNatureza.DisplayMember = "Nome";
                cmNatureza.ValueMember = "Codigo";
                dsAux4.Dispose();

                //---------------------------------------------------------
                DataSet dsAux5 = new DataSet();
                Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select    CCustos.Nome as Nome,    CCustos.Codigo as Codigo  from CCustos ", dsAux5);
                cmCCusto.DataSource = dsAux5.Tables[0];
                cmCCusto.DisplayMember = "Nome";
                cmCCusto.ValueMember = "Codigo";
                dsAux4.Dispose();

                //----------------------------------------------------------
                if (Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
                    {
                        //--libera tudo
                    }
                    else
                    {
                        // Ler fills the passed permissao object in place, keyed by the operator's
                        // group and the screen key "fmCaixas".
                        Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmCaixas", permissao);
                    }
        }

        /// <summary>
        /// Enter is turned into Tab so the operator moves field to field, and Escape closes the
        /// form. This works for every control because KeyPreview is set on the form.
        /// </summary>
        private void fmCaixasLancamentos_KeyPress(object sender, KeyPressEventArgs e)
        {
            // CompareTo returning 0 means the typed character equals the Enter key code cast to
            // char, that is, carriage return.
            if (e.KeyChar.CompareTo(((char)Keys.Enter)) == 0)
            {
                e.Handled = true;
                // Marking the key handled keeps the Enter character from reaching the focused
                // control. The queued Tab then moves focus along the TabIndex order.
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo(((char)Keys.Escape)) == 0)
            {
                // Escape closes immediately with no confirmation, and any values typed but not yet
                // confirmed are discarded.
                Close();
            }

        }

        /// <summary>
        /// KeyPreview lets this form-level handler see the key before the focused control does.
        /// </summary>
        private void fmCaixasLancamentos_KeyDown(object sender, KeyEventArgs e)
        {
                // F11 and F12 open the search from anywhere on the form. F1 does the same only
                // while cmNumero has focus.
                if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
                {
                    Pesquisa();
                }
        }
         
//==============================================================================================
        private void cmNumero_Enter(object sender, EventArgs e)
        {
            cmErro.SetError(cmNumero, "");
            // Each time focus enters the field its text is replaced by "0", so any previous
            // number, including one returned by the search, is discarded.
            cmNumero.Text = "0";
        }

        /// <summary>
        /// This handler is wired to both Click and Leave on cmNumero. The insert button stays
        /// disabled unless the loaded permission has Incluir equal to "S", which makes this the
        /// only place that enables it.
        /// </summary>
        private void cmNumero_Leave(object sender, EventArgs e)
        {
            // The designer caption "Editar" is replaced here, and the button is re-disabled before
            // the permission test, so a revoked permission takes effect on the next pass.
            cmEditar.Text = "Incluir";
            cmEditar.Enabled = false;
            if (permissao.Incluir.Equals("S"))
                cmEditar.Enabled = true;
        }

        private void cmNumero_KeyDown(object sender, KeyEventArgs e)
        {
            // Lets F1 open the search only while cmNumero has focus, because this handler is
            // attached to cmNumero alone.
            if (e.KeyCode == Keys.F1)
                {
                    Pesquisa();
                }
        }
        

        /// <summary>
        /// Leave handlers give immediate feedback only. They mark the control with the error icon,
        /// while Confirmar repeats every check and is what actually blocks the save.
        /// </summary>
        private void cmData_Leave(object sender, EventArgs e)
        {
            // The old error is cleared first, so a corrected value loses its icon even when the
            // new check passes.
            cmErro.SetError(cmData, "");
            // Value.ToString formats with the current culture, and the Value includes the time of
            // day even though the picker shows a short date.
            if (!dal.ConsistirData(cmData.Value.ToString()).Equals(""))
            {
                cmErro.SetError(cmData, "Data Inválida.");
            }
        }

        private void cmContaSacada_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmContaSacada, "");
            // SelectedValue is the Codigo column bound in Load, turned into text for the check.
            string erro = dal.ConsistirConta(cmContaSacada.SelectedValue.ToString());
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmContaSacada, "Conta sacada inválida.");
            }
        }

        private void cmContaDepositada_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmContaDepositada, "");
            string erro = dal.ConsistirConta(cmContaDepositada.SelectedValue.ToString());
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmContaDepositada, "Conta depositada inválida.");
            }
        }

        private void cmValor_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmValor, "");
            // The raw text is checked here. Confirmar later parses the same text with
            // decimal.Parse.
            if (!dal.ConsistirValor(cmValor.Text).Equals(""))
            {
                cmErro.SetError(cmValor, "Valor inválido.");
            }
        }

        private void cmEspecie_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmEspecie, "");
            string erro = dal.ConsistirEspecie(cmEspecie.SelectedValue.ToString());
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmEspecie, "Tipo Inválido.");
            }
        }

        private void cmNatureza_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNatureza, "");
            string erro = dal.ConsistirNatureza(cmNatureza.SelectedValue.ToString());
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmNatureza, "Natureza Inválida.");
            }
        }

        private void cmCCusto_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCCusto, "");
            string erro = dal.ConsistirCCusto(cmCCusto.SelectedValue.ToString());
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmCCusto, "CCusto Inválido.");
            }
        }

        /// <summary>
        /// cmTexto sits under the "Histórico" label and is capped at 6 characters. cmHistorico is
        /// the 240-character multiline box.
        /// </summary>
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
            // ConsistirHistorico is applied to the 240-character multiline box, while
            // ConsistirTexto covers the 6-character field.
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
            if (!dal.ConsistirDataDoc(cmDataDocumento.Value.ToString()).Equals(""))
            {
                cmErro.SetError(cmDataDocumento, "Data do documento inválida.");
            }
        }

        /// <summary>
        /// Named without the underscore used by the other handlers. It is still wired to
        /// cmArquivo.Leave in InitializeComponent.
        /// </summary>
        private void cmArquivoLeave(object sender, EventArgs e)
        {
            cmErro.SetError(cmArquivo, "");
            if (!dal.ConsistirArquivo(cmArquivo.Text).Equals(""))
            {
                cmErro.SetError(cmArquivo, "Arquivo inválido.");
            }
        }

//==============================================================================================

        private void cmEditar_Click(object sender, EventArgs e)
        {
            // The only call to Confirmar in this form.
            Confirmar("INCL");
        }

        /// <summary>
        /// Validates every field, then books the transfer as two separate inserts: a "SAQ" row on
        /// the withdrawn account, then a "DEP" row on the deposited account. The operacao argument
        /// is never read. One transaction holds the two inserts, so if the deposit fails after the
        /// withdrawal succeeded, the withdrawal is rolled back too and the deposit's error message
        /// is shown.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                string msg;
                // A single object serves both rows. The deposit overwrites only Fato, Numero,
                // Data, CodConta, ContaNome and SeqConta, so value, species, nature, cost centre,
                // texts and document date are identical on both entries.
                Modelo.Cadastro.CaixaLancamento dados = new Modelo.Cadastro.CaixaLancamento();
               
               //-----------------------------------------
                msg = "";
                // Messages pile up in field order. For example, if both the number and the value
                // fail, the dialog shows "Consistência " followed by the number's message and then
                // the value's message.
                msg += dal.ConsistirNumero(cmNumero.Text);
                msg += dal.ConsistirData(cmData.Value.ToString());
                // SelectedValue is null when a lookup table returned no rows, and ToString on it
                // then throws. The catch reports that as a generic error.
                msg += dal.ConsistirConta(cmContaSacada.SelectedValue.ToString());
                msg += dal.ConsistirConta(cmContaDepositada.SelectedValue.ToString());
                msg += dal.ConsistirValor(cmValor.Text);
                msg += dal.ConsistirEspecie(cmEspecie.SelectedValue.ToString());
                msg += dal.ConsistirNatureza(cmNatureza.SelectedValue.ToString());
                msg += dal.ConsistirCCusto(cmCCusto.SelectedValue.ToString());
                msg += dal.ConsistirTexto(cmTexto.Text);
                msg += dal.ConsistirHistorico(cmHistorico.Text);
                msg += dal.ConsistirDocumento(cmDocumento.Text);
                msg += dal.ConsistirDataDoc(cmDataDocumento.Value.ToString());
                msg += dal.ConsistirArquivo(cmArquivo.Text);

                // Each Consistir call returns an empty string when its field is acceptable, so an
                // empty concatenation means every field passed. Validation does not compare the
                // two accounts, so the same account can be chosen for both sides.
                if (!msg.Equals(""))
                {
                    MessageBox.Show("Consistência " + msg, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Moving focus to cmNumero raises its Enter handler, which resets the number
                    // to "0".
                    cmNumero.Focus();
                    return;
                }
                //----------------------------------------------------------------
                dados.Fato = "SAQ";
                // Parsing happens only after ConsistirNumero and ConsistirValor passed. Any parse
                // exception still lands in the catch below and is shown as a plain error box.
                dados.Numero = decimal.Parse(cmNumero.Text);
                // Both rows take the picker's full Value, time of day included.
                dados.Data = cmData.Value;
                
                dados.CodConta = cmContaSacada.SelectedValue.ToString();
                Modelo.Cadastro.Caixa caixa = new Modelo.Cadastro.Caixa();
                caixa.Codigo = dados.CodConta;
                // The account name and sequence are copied from the cash account record.
                // CaixaDAL.Ler fills the object that was passed in, keyed by Codigo.
                Persistencia.Cadastro.CaixaDAL.Ler(caixa);
                dados.ContaNome = caixa.Nome;
                dados.SeqConta = caixa.Seq;

                // decimal.Parse follows the current culture, so under a culture with a comma
                // decimal separator "10,50" becomes 10.50.
                dados.Valor = decimal.Parse(cmValor.Text);
                dados.CodEspecie  = cmEspecie.SelectedValue.ToString();
                dados.CodNatureza = cmNatureza.SelectedValue.ToString();
                dados.CodCCusto = cmCCusto.SelectedValue.ToString();
                dados.Texto = cmTexto.Text;
                dados.Historico = cmHistorico.Text;
                dados.Documento = cmDocumento.Text;
                dados.DataDoc = cmDataDocumento.Value;
                dados.Arquivo = cmArquivo.Text;

                // Required joins an ambient transaction if one exists and otherwise creates one
                // with ReadCommitted isolation. Leaving the using block without Complete aborts
                // the scope.
                using (System.Transactions.TransactionScope escopo = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required,
                    new System.Transactions.TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
                {
                    // Incluir returns an empty string on success and a message otherwise, the same
                    // convention as the Consistir checks.
                    msg = dal.Incluir(dados);

                    // The deposit is attempted only when the withdrawal returned no message. Its
                    // failure overwrites msg, so the dialog below reports whichever insert failed
                    // last.
                    if (msg.Equals(""))
                    {
                        //-----------------------------------conta credito
                        dados.Fato = "DEP";
                        // The deposit reuses the same parsed number and date, so the two entries
                        // share Numero and differ in Fato and account fields.
                        dados.Numero = decimal.Parse(cmNumero.Text);
                        dados.Data = cmData.Value;

                        dados.CodConta = cmContaDepositada.SelectedValue.ToString();
                        Modelo.Cadastro.Caixa caixa2 = new Modelo.Cadastro.Caixa();
                        caixa2.Codigo = dados.CodConta;
                        // The deposited account's name and sequence are read fresh into a separate
                        // Caixa object so the withdrawal's values are not reused.
                        Persistencia.Cadastro.CaixaDAL.Ler(caixa2);
                        dados.ContaNome = caixa2.Nome;
                        dados.SeqConta = caixa2.Seq;
                        msg = dal.Incluir(dados);
                    }
                    // Complete is called only when msg is still empty after the last insert
                    // attempted. Any message leaves the scope uncompleted.
                    if (msg.Equals("")) escopo.Complete();
                }

                if (msg.Equals(""))
                {
                    // The confirmation shows the number that was parsed from cmNumero and stored
                    // on both rows.
                    MessageBox.Show("Incluído " + dados.Numero.ToString(), "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(msg, "Falha na inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Refocusing cmNumero triggers its Enter reset to "0", readying the form for the
                // next transfer.
                cmNumero.Focus();

            }
            catch (Exception ex)
            {
                // Exceptions from parsing, from CaixaDAL.Ler, from Incluir or from a null
                // SelectedValue all end here and show only their message. The using block has
                // already disposed the scope by then.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        
//==============================================================================================

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }
        
//==============================================================================================
        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is the "codigo" property of the chosen anonymous entry.
            string funcao = cmFuncoes.SelectedValue.ToString();
            if (funcao.Equals("Pesquisar")) 
            {
                // The selection stays on "Pesquisar" afterwards, so picking it again raises no
                // SelectedIndexChanged. The operator must choose another entry first.
                Pesquisa();
                return;
            }
        }
        //==============================================================================================
        //--  pesquisar 
        private void Pesquisa()
        {
            // The search's title, permission screen, query and window size all come from dal.
            FmPesquisa fmPesquisa = new FmPesquisa(dal.GetNome(),dal.GetTelaPermissao(),dal.GetQuery(),dal.GetLargura(),dal.GetAltura());
            fmPesquisa.ShowDialog();
            // An empty return means nothing was chosen, and cmNumero is then left unchanged.
            if (!fmPesquisa.GetRetorno().Equals(""))
            {
                cmNumero.Text = fmPesquisa.GetRetorno();
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is released
            // explicitly here.
            fmPesquisa.Dispose();
        }

        //=======================================================================================
        //--designer
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip and error provider. Controls on the form are disposed
            // by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds and wires every control. KeyPreview on the form routes keys to the form handlers
        /// first, and cmNumero's Click and Leave both call cmNumero_Leave. Inside the tab, TabIndex
        /// orders the Enter-as-Tab path as Data, Conta Sacada, Conta Depositada, Valor, Espécie,
        /// Natureza, C Custo, cmTexto, cmHistorico, Documento, document Data and Arquivo.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmCaixasTransferencias));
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
            this.cmContaSacada = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmSair = new System.Windows.Forms.Button();
            this.cmEditar = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.cmContaDepositada = new System.Windows.Forms.ComboBox();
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
            this.tabLancamento.Size = new System.Drawing.Size(681, 314);
            this.tabLancamento.TabIndex = 3;
            this.tabLancamento.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.AutoScrollMargin = new System.Drawing.Size(0, 240);
            this.cmTab.Controls.Add(this.label8);
            this.cmTab.Controls.Add(this.cmContaDepositada);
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
            this.cmTab.Controls.Add(this.cmContaSacada);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(673, 286);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Transferência";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(370, 208);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(25, 15);
            this.label6.TabIndex = 19;
            this.label6.Text = "Data";
            // 
            // cmDataDocumento
            // 
            this.cmDataDocumento.CustomFormat = "";
            this.cmDataDocumento.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.cmDataDocumento.Location = new System.Drawing.Point(454, 207);
            this.cmDataDocumento.Name = "cmDataDocumento";
            this.cmDataDocumento.Size = new System.Drawing.Size(131, 20);
            this.cmDataDocumento.TabIndex = 20;
            this.cmDataDocumento.Leave += new System.EventHandler(this.cmDataDocumento_Leave);
            // 
            // cmArquivo
            // 
            this.cmArquivo.Location = new System.Drawing.Point(454, 241);
            this.cmArquivo.MaxLength = 10;
            this.cmArquivo.Name = "cmArquivo";
            this.cmArquivo.Size = new System.Drawing.Size(208, 20);
            this.cmArquivo.TabIndex = 22;
            this.cmArquivo.Leave += new System.EventHandler(this.cmArquivoLeave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(370, 242);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(39, 15);
            this.label7.TabIndex = 21;
            this.label7.Text = "Arquivo";
            // 
            // cmDocumento
            // 
            this.cmDocumento.Location = new System.Drawing.Point(454, 173);
            this.cmDocumento.MaxLength = 15;
            this.cmDocumento.Name = "cmDocumento";
            this.cmDocumento.Size = new System.Drawing.Size(208, 20);
            this.cmDocumento.TabIndex = 18;
            this.cmDocumento.Leave += new System.EventHandler(this.cmDocumento_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(370, 174);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 15);
            this.label5.TabIndex = 17;
            this.label5.Text = "Documento";
            // 
            // cmHistorico
            // 
            this.cmHistorico.Location = new System.Drawing.Point(373, 53);
            this.cmHistorico.MaxLength = 240;
            this.cmHistorico.Multiline = true;
            this.cmHistorico.Name = "cmHistorico";
            this.cmHistorico.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.cmHistorico.Size = new System.Drawing.Size(289, 78);
            this.cmHistorico.TabIndex = 16;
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
            this.label3.Location = new System.Drawing.Point(12, 244);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 15);
            this.label3.TabIndex = 12;
            this.label3.Text = "C Custo";
            // 
            // cmCCusto
            // 
            this.cmCCusto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmCCusto.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmCCusto.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmCCusto.FormattingEnabled = true;
            this.cmCCusto.Location = new System.Drawing.Point(116, 242);
            this.cmCCusto.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmCCusto.Name = "cmCCusto";
            this.cmCCusto.Size = new System.Drawing.Size(208, 23);
            this.cmCCusto.TabIndex = 13;
            this.cmCCusto.Leave += new System.EventHandler(this.cmCCusto_Leave);
            // 
            // cmTexto
            // 
            this.cmTexto.Location = new System.Drawing.Point(421, 22);
            this.cmTexto.MaxLength = 6;
            this.cmTexto.Name = "cmTexto";
            this.cmTexto.Size = new System.Drawing.Size(38, 20);
            this.cmTexto.TabIndex = 15;
            this.cmTexto.Leave += new System.EventHandler(this.cmTexto_Leave);
            // 
            // cmValor
            // 
            this.cmValor.Location = new System.Drawing.Point(116, 111);
            this.cmValor.MaxLength = 15;
            this.cmValor.Name = "cmValor";
            this.cmValor.Size = new System.Drawing.Size(86, 20);
            this.cmValor.TabIndex = 7;
            this.cmValor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmValor.Leave += new System.EventHandler(this.cmValor_Leave);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(11, 111);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(28, 15);
            this.label22.TabIndex = 6;
            this.label22.Text = "Valor";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(12, 174);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(40, 15);
            this.label15.TabIndex = 8;
            this.label15.Text = "Espécie";
            // 
            // cmEspecie
            // 
            this.cmEspecie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmEspecie.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmEspecie.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmEspecie.FormattingEnabled = true;
            this.cmEspecie.Location = new System.Drawing.Point(116, 174);
            this.cmEspecie.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEspecie.Name = "cmEspecie";
            this.cmEspecie.Size = new System.Drawing.Size(208, 23);
            this.cmEspecie.TabIndex = 9;
            this.cmEspecie.Leave += new System.EventHandler(this.cmEspecie_Leave);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(10, 208);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(44, 15);
            this.label14.TabIndex = 10;
            this.label14.Text = "Natureza";
            // 
            // cmNatureza
            // 
            this.cmNatureza.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmNatureza.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmNatureza.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmNatureza.FormattingEnabled = true;
            this.cmNatureza.Location = new System.Drawing.Point(116, 208);
            this.cmNatureza.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmNatureza.Name = "cmNatureza";
            this.cmNatureza.Size = new System.Drawing.Size(208, 23);
            this.cmNatureza.TabIndex = 11;
            this.cmNatureza.Leave += new System.EventHandler(this.cmNatureza_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(11, 51);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 15);
            this.label4.TabIndex = 2;
            this.label4.Text = "Conta Sacada";
            // 
            // cmContaSacada
            // 
            this.cmContaSacada.DisplayMember = "None";
            this.cmContaSacada.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmContaSacada.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmContaSacada.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmContaSacada.FormattingEnabled = true;
            this.cmContaSacada.Location = new System.Drawing.Point(116, 51);
            this.cmContaSacada.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmContaSacada.Name = "cmContaSacada";
            this.cmContaSacada.Size = new System.Drawing.Size(208, 23);
            this.cmContaSacada.TabIndex = 3;
            this.cmContaSacada.Leave += new System.EventHandler(this.cmContaSacada_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(370, 22);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 15);
            this.label2.TabIndex = 14;
            this.label2.Text = "Histórico";
            // 
            // cmSair
            // 
            this.cmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmSair.Location = new System.Drawing.Point(317, 370);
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
            this.cmEditar.Location = new System.Drawing.Point(248, 370);
            this.cmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEditar.Name = "cmEditar";
            this.cmEditar.Size = new System.Drawing.Size(67, 46);
            this.cmEditar.TabIndex = 4;
            this.cmEditar.Text = "Editar";
            this.cmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmEditar.UseVisualStyleBackColor = true;
            this.cmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(11, 81);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(79, 15);
            this.label8.TabIndex = 4;
            this.label8.Text = "Conta Depositada";
            // 
            // cmContaDepositada
            // 
            this.cmContaDepositada.DisplayMember = "None";
            this.cmContaDepositada.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmContaDepositada.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmContaDepositada.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmContaDepositada.FormattingEnabled = true;
            this.cmContaDepositada.Location = new System.Drawing.Point(116, 81);
            this.cmContaDepositada.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmContaDepositada.Name = "cmContaDepositada";
            this.cmContaDepositada.Size = new System.Drawing.Size(208, 23);
            this.cmContaDepositada.TabIndex = 5;
            this.cmContaDepositada.Leave += new System.EventHandler(this.cmContaDepositada_Leave);
            // 
            // fmCaixasTransferencias
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(694, 427);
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
            this.Name = "fmCaixasTransferencias";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Caixas - Transferências";
            this.Load += new System.EventHandler(this.fmCaixasTransferencias_Load);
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
