/*
 * Runs a payment screen for one payable title, or reverses its payment. Load fills five lookup
 * combos and reads the operator's group rights. Leaving Parcela reads the title through
 * CPagarDAL.Ler, fills the fields and sets the button's caption and enabled state from the title's
 * situation and those rights. Clicking the button runs Confirmar, which checks every field again,
 * reads the title again, settles any gap between owed and paid, and sends Alterar with Operacao
 * PAG or EST. The shared dal, permissao and the button caption tie these handlers together.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using Persistencia.Cadastro;


using Servico;

using Modelo.Cadastro;

using Modelo;



namespace Visao.Cadastro
{
	public class fmPagamentos : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmEditar;
		private System.Windows.Forms.Button cmSair;
		private System.Windows.Forms.TextBox cmNumero;
		private System.Windows.Forms.ToolTip cmTip;
		private System.Windows.Forms.ErrorProvider cmErro;
		private System.Windows.Forms.TabControl tabLancamento;
		private System.Windows.Forms.TabPage cmTab;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.ComboBox cmEspecie;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.ComboBox cmNatureza;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox cmTexto;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.DateTimePicker cmVencimento;
		private System.Windows.Forms.TextBox cmParcela;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox cmValor;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TextBox cmSituacao;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox cmLiberacao;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox cmMotivo;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox cmNota;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox cmVrOriginal;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label cmSituaçãoNome;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ComboBox cmCaixas;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox cmCarteira;
		private System.Windows.Forms.TextBox cmDataPagamento;
		private System.Windows.Forms.TextBox cmVrAcrescimo;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.TextBox cmVrCancelado;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.TextBox cmVrDesconto;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.TextBox cmVrPago;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.TextBox cmEmitido;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TextBox cmVencOriginal;
		private System.Windows.Forms.ComboBox cmFiliais;
		/// <summary>
		/// One data-layer instance serves the field checks, the search window settings and the
		/// final Alterar call.
		/// </summary>
		CPagarDAL dal = new CPagarDAL();
		/// <summary>
		/// Read only in cmParcela_Leave, where its Alterar and Incluir flags decide whether the
		/// button is enabled and whether the title's data is shown.
		/// </summary>
		Permissao permissao = new Permissao();
		DataSet ds = new DataSet();
		/// <summary>
		/// Owns the tooltip and the error provider created in InitializeComponent, and is disposed
		/// with the form.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		public fmPagamentos()
		{
			// Creates the controls and attaches every event handler, so no handler runs until this
			// call has finished.
			this.InitializeComponent();
		}
		private void fmPagamentos_Load(object sender, System.EventArgs e)
		{
			
			//--------------------------------------------------------
			DataSet dsFilial = new DataSet();
			// Each lookup binds a combo to its first table. The DataSet is disposed right after
			// binding while the combo keeps that table as its data source.
			PesquisaDAL.Pesquisar(" select  Filiais.Nome as Nome,  Filiais.Codigo as Codigo "
				+ " from Filiais  order by Filiais.Codigo ", dsFilial);
			// Filiais are sorted by code, so the first row, the lowest code, is the filial
			// selected when the form opens.
			cmFiliais.DataSource = dsFilial.Tables[0];
			cmFiliais.DisplayMember = "Nome";
			cmFiliais.ValueMember = "Codigo";
			dsFilial.Dispose();
			//---------------------------------------------------
			DataSet dsPortador = new DataSet();
			// Portadores are the only lookup sorted by name; Naturezas, CaixaContas and Especies
			// have no order by and keep the order the query returns.
			PesquisaDAL.Pesquisar(" select  Portadores.Nome as Nome,  Portadores.Codigo as Codigo "
				+ " from Portadores  order by Portadores.Nome ", dsPortador);
			cmCarteira.DataSource = dsPortador.Tables[0];
			cmCarteira.DisplayMember = "Nome";
			cmCarteira.ValueMember = "Codigo";
			dsPortador.Dispose();
			//---------------------------------------------------
			DataSet dsNatureza = new DataSet();
			PesquisaDAL.Pesquisar(" select    Naturezas.Nome as Nome,    Naturezas.Codigo as Codigo "
				+ " from Naturezas ", dsNatureza);
			cmNatureza.DataSource = dsNatureza.Tables[0];
			cmNatureza.DisplayMember = "Nome";
			cmNatureza.ValueMember = "Codigo";
			dsNatureza.Dispose();
			//---------------------------------------------------
			DataSet dsCaixa = new DataSet();
			PesquisaDAL.Pesquisar(" select    CaixaContas.Nome as Nome,    CaixaContas.Codigo as Codigo "
				+ " from CaixaContas ", dsCaixa);
			cmCaixas.DataSource = dsCaixa.Tables[0];
			cmCaixas.DisplayMember = "Nome";
			cmCaixas.ValueMember = "Codigo";
			dsCaixa.Dispose();
			//---------------------------------------------------
			DataSet dsEspecie = new DataSet();
			PesquisaDAL.Pesquisar(" select  Especies.Nome as Nome,  Especies.Codigo as Codigo "
				+ " from Especies ", dsEspecie);
			cmEspecie.DataSource = dsEspecie.Tables[0];
			cmEspecie.DisplayMember = "Nome";
			cmEspecie.ValueMember = "Codigo";
			dsEspecie.Dispose();
			//--------------------------------------------



			//--------------------------------------------------------------
			cmVencimento.Value = DateTime.Now;
			cmValor.Text = "0";
			cmNumero.Text = "0";
			cmParcela.Text = "";
			cmTexto.Text = "";
			// Operators with release code "T" skip reading group rights, so their Permissao keeps
			// its constructor defaults.
			if (!Comum.OperadorLiberacao.Equals("T"))
			{
				PermissaoDAL.Ler(Comum.OperadorGrupo, "fmPagamentos", permissao);
			}
		}
		private void fmPagamentos_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter moves to the next field like Tab. KeyPreview is set, so the form sees keys
			// before the controls do, and Escape closes it.
			if (e.KeyChar.CompareTo('\r') == 0)
			{
				// Setting Handled stops the Enter character from reaching the focused control
				// before the Tab is sent.
				e.Handled = true;
				System.Windows.Forms.SendKeys.Send("{TAB}");
			}
			if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
			{
				// Closing here discards anything typed; nothing is saved unless the button was
				// clicked first.
				this.Close();
			}
		}
		private void fmPagamentos_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// F11 and F12 open the search from anywhere on the form; F1 does it only from the
			// number field.
			if ((e.KeyCode == System.Windows.Forms.Keys.F11)
				|| (e.KeyCode == System.Windows.Forms.Keys.F12)
				)
			{
				// Pesquisa opens a modal search and copies the chosen key into cmNumero.
				Pesquisa();
			}

		}
		private void cmFilial_Leave(object sender, System.EventArgs e)
		{
			// Every Leave handler clears its error mark first, so a corrected value loses the old
			// icon.
			cmErro.SetError(cmFiliais, "");
			// SelectedValue is null when the combo has no rows, and ToString on it would throw
			// here. Confirmar wraps the same calls in its catch.
			string vMensagem = dal.ConsistirFilial(cmFiliais.SelectedValue.ToString());
			// The Consistir methods return empty text for a valid value. Here any other text is
			// replaced by a fixed message.
			if (!vMensagem.Equals(""))
			{
				cmErro.SetError(cmFiliais, "Filial Inválida.");
			}
		}
		private void cmNumero_Enter(object sender, System.EventArgs e)
		{
			cmErro.SetError(cmNumero, "");
			// Entering the number field resets it to "0", so a value typed earlier or returned by
			// the search is cleared when focus comes back.
			cmNumero.Text = "0";

		}
		private void cmNumero_Leave(object sender, System.EventArgs e)
		{
			Financeiro dCPagar = new Financeiro();
			cmErro.SetError(cmNumero, "");
			// This handler is also attached to the box's Click event, so a click checks the text
			// again. It only marks the error and never blocks the user from moving on.
			if (!Util.ConsistirNum(cmNumero.Text, 0, 0, 999999).Equals(""))
			{
				cmErro.SetError(cmNumero, "Número inválido. ");
				return;
			}
		}
		private void cmParcela_Leave(object sender, System.EventArgs e)
		{
			Financeiro dCPagar = new Financeiro();
			// This handler checks cmNumero, not cmParcela, and reuses the number error slot. The
			// parcela text is passed through as typed.
			cmErro.SetError(cmNumero, "");
			if (!Util.ConsistirNum(cmNumero.Text, 0, 0, 999999).Equals(""))
			{
				cmErro.SetError(cmNumero, "Número inválido. ");
				return;
			}
			// Filial, number and parcela together identify the title. Ler fills the other fields
			// of dCPagar that are read below, and an empty return means the title was found.
			dCPagar.CodFilial = cmFiliais.SelectedValue.ToString();
			// Parsing is guarded by ConsistirNum just above, which accepts 0 to 999999.
			dCPagar.Numero = Decimal.Parse(cmNumero.Text);
			dCPagar.Parcela = cmParcela.Text;
			String sMensagem = CPagarDAL.Ler(dCPagar);
			if (sMensagem.Equals(""))
			{
				// The caption goes back to "Pagar" each time a title is found, so an earlier
				// "Estornar" does not carry over.
				cmEditar.Text = "Pagar";
				cmEditar.Enabled = false;
				// The button is enabled only with both the Alterar and Incluir rights, because the
				// title details only fill in with the Incluir right. Both are read in Load, and the
				// Ler there runs only for operators whose release code is not "T".
				if (this.permissao.Alterar.Equals("S") && this.permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
				if (this.permissao.Incluir.Equals("S"))
				{
					// This label is overwritten below for non-open titles so that it also shows
					// the reason name.
					cmSituaçãoNome.Text = dCPagar.SituacaoNome.Trim() + " " + dCPagar.CodClifor.Trim() + " " + dCPagar.CliforNome;
					cmVencimento.Value = dCPagar.DataVenc;
					// "N2" uses the current culture with two decimals, so 1234.5 shows as 1,234.50
					// in en-US. Decimal.Parse in Confirmar reads group separators in the same
					// culture, so this text parses back.
					cmValor.Text = dCPagar.Valor.ToString("N2");
					cmCarteira.SelectedValue = dCPagar.CodCarteira;
					cmNatureza.SelectedValue = dCPagar.CodNatureza;
					// The cash account comes from the program-wide default, not from the title, so
					// each payment starts on the operator's account.
					cmCaixas.SelectedValue = Iniciante.ContaCaixa;
					cmEspecie.SelectedValue = dCPagar.CodEspecie;
					cmTexto.Text = dCPagar.Texto;

					// The situation box is on the Adicionais tab.
					this.cmSituacao.Text = dCPagar.SituacaoNome.Trim();

					// Only an open title ("A") can be paid. A settled one ("L") whose reason is
					// "P" can only be reversed, after the user confirms; any other state stops
					// here with the button disabled.
					if (!dCPagar.Situacao.Equals("A"))
					{
						cmSituaçãoNome.Text = dCPagar.SituacaoNome.Trim() + " " + dCPagar.MotivoNome.Trim() + " " + dCPagar.CodClifor.Trim() + " " + dCPagar.CliforNome;
						if (dCPagar.Situacao.Equals("L") && dCPagar.Motivo.Equals("P"))
						{
							DialogResult result;
							result = MessageBox.Show("Este título está liquidado. \n\nEstornar o pagamento? ", "Confirmação",
									MessageBoxButtons.OKCancel,
									MessageBoxIcon.Warning);
							if (result == DialogResult.Cancel)
							{
								// Cancelling leaves the button disabled. The user has to leave
								// Parcela again, which rereads the title, to get it back.
								cmEditar.Enabled = false;
								cmNumero.Focus();
								return;
							}
							// The button caption is the mode flag read by cmEditar_Click, so the
							// text "Pagar" and "Estornar" must match what that method compares
							// against.
							cmEditar.Text = "Estornar";
						}
						else
						{
							cmEditar.Enabled = false;
							cmErro.SetError(cmNumero, "Não estornável. ");
							cmFiliais.Focus();
							return;
						}
					}
					
					// The situation box gains the supplier code and name only after the state
					// checks pass. A cancelled reversal or a non-reversible title returns before
					// this line, leaving only the plain situation name.
					cmSituacao.Text += " Clifor: " + dCPagar.CodClifor.Trim() + " " + dCPagar.CliforNome;
					
					// The formatted value is placed in the text box for display only; Confirmar
					// does not read it back.
					cmVrDesconto.Text = dCPagar.VrDesconto.ToString("N2");
				}
			}
			else
			{
				// When the title is not found, focus goes back to Filial so the whole key is
				// entered again.
				cmErro.SetError(cmNumero, "Não existe. ");
				cmFiliais.Focus();
			}

		}

		private void cmNumero_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.F1)
			{
				// F1 counts only here; the form's KeyDown handler deals with F11 and F12.
				Pesquisa();
			}

		}
		private void cmVencimento_Leave(object sender, System.EventArgs e)
		{
			cmErro.SetError(cmVencimento, "");
			// The date goes to the check as text in the current culture's date and time format.
			if (!dal.ConsistirDataVenc(cmVencimento.Value.ToString()).Equals(""))
			{
				cmErro.SetError(cmVencimento, "Data de pagamento inválida.");
			}
		}

		private void cmValor_Leave(object sender, System.EventArgs e)
		{
			cmErro.SetError(cmValor, "");
			if (!dal.ConsistirValor(cmValor.Text).Equals(""))
			{
				cmErro.SetError(cmValor, "Valor pago inválido.");
			}
		}
		private void cmCaixa_Leave(object sender, System.EventArgs e)
		{
			cmErro.SetError(cmCaixas, "");
			// The cash account is checked through CaixaDAL.Ler here, while Confirmar uses
			// dal.ConsistirCaixa for the same combo.
			string vMensagem = CaixaDAL.Ler(cmCaixas.SelectedValue.ToString());
			if (!vMensagem.Equals(""))
			{
				cmErro.SetError(cmCaixas, "Caixa Inválido.");
			}
		}

		private void cmEspecie_Leave(object sender, System.EventArgs e)
		{
			cmErro.SetError(cmEspecie, "");
			string vMensagem = dal.ConsistirEspecie(cmEspecie.SelectedValue.ToString());
			if (!vMensagem.Equals(""))
			{
				cmErro.SetError(cmEspecie, "Espécie Inválido.");
			}
		}
		private void cmNatureza_Leave(object sender, System.EventArgs e)
		{
			cmErro.SetError(cmNatureza, "");
			string vMensagem = dal.ConsistirNatureza(cmNatureza.SelectedValue.ToString());
			if (!vMensagem.Equals(""))
			{
				cmErro.SetError(cmNatureza, "Natureza Inválida.");
			}
		}
		private void cmTexto_Leave(object sender, System.EventArgs e)
		{
			cmErro.SetError(cmTexto, "");
			if (!dal.ConsistirTexto(cmTexto.Text).Equals(""))
			{
				cmErro.SetError(cmTexto, "Texto inválido.");
			}
		}
		private void cmEditar_Click(object sender, System.EventArgs e)
		{

			// Any caption other than "Pagar" is treated as a reversal, so the captions set in
			// cmParcela_Leave decide the operation.
			if (cmEditar.Text.Equals("Pagar"))
			{
				Confirmar("PAG");
			}
			else
			{
				Confirmar("EST");
			}

		}
		private void Confirmar(string operacao)
		{
			try
			{
				String sMensagem = "";
				Financeiro dCPagar = new Financeiro();
				//----------------------------------------------------------
				cmErro.SetError(cmFiliais, "");
				// The Leave handlers only mark errors, so every check runs again here before
				// anything is written.
				sMensagem = dal.ConsistirFilial(cmFiliais.SelectedValue.ToString());
				if (!sMensagem.Equals(""))
				{
					cmErro.SetError(cmFiliais, "Filial Inválida.");
					return;
				}
				cmErro.SetError(cmNumero, "");
				if (!Util.ConsistirNum(cmNumero.Text, 0, 0, 999999).Equals(""))
				{
					cmErro.SetError(cmNumero, "Número inválido. ");
					return;
				}
				cmErro.SetError(cmParcela, "");
				// Parcela uses the one-argument overload, while the number is checked against the
				// 0 to 999999 range.
				if (!Util.ConsistirNum(cmParcela.Text).Equals(""))
				{
					cmErro.SetError(cmParcela, "Parcela inválida. ");
					return;
				}
				dCPagar.CodFilial = cmFiliais.SelectedValue.ToString();
				dCPagar.Numero = Decimal.Parse(cmNumero.Text);
				dCPagar.Parcela = cmParcela.Text;
				// Reloads the title here rather than trusting the fields filled on leaving
				// Parcela, so Valor, Situacao and the rest come fresh from the store before the
				// comparison below.
				sMensagem = CPagarDAL.Ler(dCPagar);

				cmErro.SetError(cmNumero, "");
				if (!sMensagem.Equals(""))
				{
					System.Windows.Forms.MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
					cmNumero.Focus();
					return;
				}
				//-------------------------------------------------------
				sMensagem = "";
				// All messages are joined into one string, so the user sees every failed check at
				// once, and any non-empty text blocks the save.
				sMensagem += dal.ConsistirNumero(cmNumero.Text);
				// The date and every combo code go to the checks as text, in the same way as the
				// single-field Leave handlers.
				sMensagem += dal.ConsistirDataVenc(cmVencimento.Value.ToString());
				sMensagem += dal.ConsistirValor(cmValor.Text);
				sMensagem += dal.ConsistirEspecie(cmEspecie.SelectedValue.ToString());
				sMensagem += dal.ConsistirCaixa(cmCaixas.SelectedValue.ToString());
				sMensagem += dal.ConsistirNatureza(cmNatureza.SelectedValue.ToString());
				sMensagem += dal.ConsistirCarteira(cmCarteira.SelectedValue.ToString());
				sMensagem += dal.ConsistirTexto(cmTexto.Text);
				if (!sMensagem.Equals(""))
				{
					System.Windows.Forms.MessageBox.Show("Consistência " + sMensagem, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
					cmNumero.Focus();
					return;
				}
				//-------------------------------------------------------------
				dCPagar.CodFilial = cmFiliais.SelectedValue.ToString();
				dCPagar.Numero = Decimal.Parse(cmNumero.Text);
				dCPagar.Parcela = cmParcela.Text;

				// The picker named Vencimento holds the payment date on this screen, not the due
				// date.
				dCPagar.DataPag = cmVencimento.Value;
				// VrPago holds the typed amount, and Valor holds the amount owed as read by Ler.
				// The two comparisons below depend on both.
				dCPagar.VrPago = Decimal.Parse(cmValor.Text);
				
				dCPagar.CodCaixa = cmCaixas.SelectedValue.ToString();
				dCPagar.CodEspecie = cmEspecie.SelectedValue.ToString();
				dCPagar.CodNatureza = cmNatureza.SelectedValue.ToString();
				dCPagar.CodCarteira = cmCarteira.SelectedValue.ToString();
				dCPagar.Texto = cmTexto.Text;
				//-------------------------------------------------
				if (dCPagar.Valor < dCPagar.VrPago)
				{
					DialogResult result;
					result = System.Windows.Forms.MessageBox.Show("Valor pago maior que o valor do débito. \n\nConsiderar a diferença como acréscimo? ", "Confirmação",
							System.Windows.Forms.MessageBoxButtons.OKCancel,
							System.Windows.Forms.MessageBoxIcon.Warning);
					if (result == DialogResult.OK)
					{
						dCPagar.VrAcrescimo = dCPagar.VrPago -  dCPagar.Valor ;
						dCPagar.VrDesconto = 0;
					}
					else
					{
						// A refusal disables the button and returns to the number without saving,
						// just as the discount prompt below does.
						cmEditar.Enabled = false;
						cmNumero.Focus();
						return;
					}
				}
				// Underpaying books the shortfall as discount: Valor 100.00, typed 90.00 gives
				// VrDesconto 10.00 and VrAcrescimo 0. An exact match skips both branches and
				// leaves whatever VrAcrescimo and VrDesconto Ler loaded.
				if (dCPagar.Valor > dCPagar.VrPago)
				{
					DialogResult result;
					result = System.Windows.Forms.MessageBox.Show("Valor pago menor que o valor do débito. \n\nConsiderar a diferença como desconto? ", "Confirmação",
							   MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
					if (result == DialogResult.Yes)
					{
						dCPagar.VrAcrescimo = 0;
						dCPagar.VrDesconto = dCPagar.Valor - dCPagar.VrPago;
					}
					else
					{
						cmEditar.Enabled = false;
						cmNumero.Focus();
						return;
					}
				}
				//-------------------------------------------------------------
				if (operacao.Equals("PAG"))
				{
					dCPagar.Operacao = "PAG";
					// PAG and EST both go through Alterar; the Operacao field tells the data layer
					// which to do. An empty return means success.
					sMensagem = dal.Alterar(dCPagar);
					if (sMensagem.Equals(""))
					{
						// Form fields are not cleared after success; they keep the last title
						// until another key is entered.
						System.Windows.Forms.MessageBox.Show("Pago","Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						System.Windows.Forms.MessageBox.Show(sMensagem, "Falha no pagamento.", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				if (operacao.Equals("EST"))
				{
					dCPagar.Operacao = "EST";
					sMensagem = dal.Alterar(dCPagar);
					if (sMensagem.Equals(""))
					{
						System.Windows.Forms.MessageBox.Show("Estornado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						System.Windows.Forms.MessageBox.Show(sMensagem, "Falha no estorno.", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				// Focus goes back to Filial after either a success or a failure message, ready for
				// the next title.
				cmFiliais.Focus();
			}
			catch (Exception ex)
			{
				// Any exception in the steps above, such as a parse failure or a null
				// SelectedValue, is shown by its message and the form stays open.
				System.Windows.Forms.MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

		private void cmSair_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void Pesquisa()
		{
			// The search window takes its title, permission screen, query and size entirely from
			// dal.
			FmPesquisa fPesquisa = new FmPesquisa(dal.GetNome(), dal.GetTelaPermissao(), dal.GetQuery(), dal.GetLargura(), dal.GetAltura());
			fPesquisa.ShowDialog();
			// An empty return means the search was closed without a choice, so the number is kept.
			if (!fPesquisa.GetRetorno().Equals(""))
			{
				cmNumero.Text = fPesquisa.GetRetorno();
			}
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here
			// after its result has been read.
			fPesquisa.Dispose();

		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit Dispose call, not from the finalizer
			// path.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.cmNumero = new System.Windows.Forms.TextBox();
			this.cmTip = new System.Windows.Forms.ToolTip(this.components);
			this.cmParcela = new System.Windows.Forms.TextBox();
			this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
			this.tabLancamento = new System.Windows.Forms.TabControl();
			this.cmTab = new System.Windows.Forms.TabPage();
			this.label16 = new System.Windows.Forms.Label();
			this.cmCaixas = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.cmCarteira = new System.Windows.Forms.ComboBox();
			this.cmValor = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.cmTexto = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.cmVencimento = new System.Windows.Forms.DateTimePicker();
			this.label15 = new System.Windows.Forms.Label();
			this.cmEspecie = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.cmNatureza = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.cmDataPagamento = new System.Windows.Forms.TextBox();
			this.cmVrAcrescimo = new System.Windows.Forms.TextBox();
			this.label34 = new System.Windows.Forms.Label();
			this.cmVrCancelado = new System.Windows.Forms.TextBox();
			this.label36 = new System.Windows.Forms.Label();
			this.cmVrDesconto = new System.Windows.Forms.TextBox();
			this.label37 = new System.Windows.Forms.Label();
			this.cmVrPago = new System.Windows.Forms.TextBox();
			this.label38 = new System.Windows.Forms.Label();
			this.label39 = new System.Windows.Forms.Label();
			this.cmEmitido = new System.Windows.Forms.TextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.cmVencOriginal = new System.Windows.Forms.TextBox();
			this.cmSituacao = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.cmLiberacao = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.cmMotivo = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.cmNota = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.cmVrOriginal = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.cmSair = new System.Windows.Forms.Button();
			this.cmEditar = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.cmSituaçãoNome = new System.Windows.Forms.Label();
			this.cmFiliais = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
			this.tabLancamento.SuspendLayout();
			this.cmTab.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(10, 35);
			this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 15);
			this.label1.TabIndex = 2;
			this.label1.Text = "Número";
			// 
			// cmNumero
			// 
			this.cmNumero.Location = new System.Drawing.Point(89, 35);
			this.cmNumero.MaxLength = 8;
			this.cmNumero.Name = "cmNumero";
			this.cmNumero.Size = new System.Drawing.Size(61, 20);
			this.cmNumero.TabIndex = 3;
			this.cmNumero.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cmNumero.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmNumero_KeyDown);
			this.cmTip.SetToolTip(this.cmNumero, "Entre com o número do título");
			this.cmNumero.Click += new System.EventHandler(this.cmNumero_Leave);
			this.cmNumero.Leave += new System.EventHandler(this.cmNumero_Leave);
			// 
			// cmTip
			// 
			this.cmTip.IsBalloon = true;
			this.cmTip.ShowAlways = true;
			// 
			// cmParcela
			// 
			this.cmParcela.Location = new System.Drawing.Point(89, 61);
			this.cmParcela.MaxLength = 3;
			this.cmParcela.Name = "cmParcela";
			this.cmParcela.Size = new System.Drawing.Size(31, 20);
			this.cmParcela.TabIndex = 5;
			this.cmTip.SetToolTip(this.cmParcela, "Entre com a parcela");
			this.cmParcela.Leave += new System.EventHandler(this.cmParcela_Leave);
			// 
			// cmErro
			// 
			this.cmErro.ContainerControl = this;
			// 
			// tabLancamento
			// 
			this.tabLancamento.Controls.Add(this.cmTab);
			this.tabLancamento.Controls.Add(this.tabPage1);
			this.tabLancamento.Location = new System.Drawing.Point(10, 87);
			this.tabLancamento.Name = "tabLancamento";
			this.tabLancamento.SelectedIndex = 0;
			this.tabLancamento.Size = new System.Drawing.Size(688, 345);
			this.tabLancamento.TabIndex = 7;
			this.tabLancamento.TabStop = false;
			// 
			// cmTab
			// 
			this.cmTab.AutoScrollMargin = new System.Drawing.Size(0, 240);
			this.cmTab.Controls.Add(this.label16);
			this.cmTab.Controls.Add(this.cmCaixas);
			this.cmTab.Controls.Add(this.label10);
			this.cmTab.Controls.Add(this.cmCarteira);
			this.cmTab.Controls.Add(this.cmValor);
			this.cmTab.Controls.Add(this.label11);
			this.cmTab.Controls.Add(this.cmTexto);
			this.cmTab.Controls.Add(this.label30);
			this.cmTab.Controls.Add(this.cmVencimento);
			this.cmTab.Controls.Add(this.label15);
			this.cmTab.Controls.Add(this.cmEspecie);
			this.cmTab.Controls.Add(this.label14);
			this.cmTab.Controls.Add(this.cmNatureza);
			this.cmTab.Controls.Add(this.label2);
			this.cmTab.Location = new System.Drawing.Point(4, 24);
			this.cmTab.Name = "cmTab";
			this.cmTab.Padding = new System.Windows.Forms.Padding(3);
			this.cmTab.Size = new System.Drawing.Size(680, 317);
			this.cmTab.TabIndex = 0;
			this.cmTab.Text = "Título";
			this.cmTab.UseVisualStyleBackColor = true;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label16.Location = new System.Drawing.Point(11, 133);
			this.label16.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(32, 15);
			this.label16.TabIndex = 7;
			this.label16.Text = "Caixa";
			// 
			// cmCaixas
			// 
			this.cmCaixas.DisplayMember = "None";
			this.cmCaixas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmCaixas.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmCaixas.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmCaixas.FormattingEnabled = true;
			this.cmCaixas.Location = new System.Drawing.Point(116, 133);
			this.cmCaixas.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.cmCaixas.Name = "cmCaixas";
			this.cmCaixas.Size = new System.Drawing.Size(208, 23);
			this.cmCaixas.TabIndex = 8;
			this.cmCaixas.Leave += new System.EventHandler(this.cmCaixa_Leave);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label10.Location = new System.Drawing.Point(11, 193);
			this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(39, 15);
			this.label10.TabIndex = 9;
			this.label10.Text = "Carteira";
			// 
			// cmCarteira
			// 
			this.cmCarteira.DisplayMember = "None";
			this.cmCarteira.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmCarteira.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmCarteira.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmCarteira.FormattingEnabled = true;
			this.cmCarteira.Location = new System.Drawing.Point(116, 193);
			this.cmCarteira.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.cmCarteira.Name = "cmCarteira";
			this.cmCarteira.Size = new System.Drawing.Size(208, 23);
			this.cmCarteira.TabIndex = 10;
			// 
			// cmValor
			// 
			this.cmValor.Location = new System.Drawing.Point(116, 76);
			this.cmValor.MaxLength = 15;
			this.cmValor.Name = "cmValor";
			this.cmValor.Size = new System.Drawing.Size(77, 20);
			this.cmValor.TabIndex = 3;
			this.cmValor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cmValor.Leave += new System.EventHandler(this.cmValor_Leave);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(11, 76);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(52, 15);
			this.label11.TabIndex = 2;
			this.label11.Text = "Valor Pago";
			// 
			// cmTexto
			// 
			this.cmTexto.Location = new System.Drawing.Point(116, 253);
			this.cmTexto.MaxLength = 60;
			this.cmTexto.Name = "cmTexto";
			this.cmTexto.Size = new System.Drawing.Size(557, 20);
			this.cmTexto.TabIndex = 20;
			this.cmTexto.Leave += new System.EventHandler(this.cmTexto_Leave);
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(11, 19);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(74, 15);
			this.label30.TabIndex = 0;
			this.label30.Text = "Data Pagamento";
			// 
			// cmVencimento
			// 
			this.cmVencimento.CustomFormat = "";
			this.cmVencimento.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.cmVencimento.Location = new System.Drawing.Point(116, 19);
			this.cmVencimento.Name = "cmVencimento";
			this.cmVencimento.Size = new System.Drawing.Size(77, 20);
			this.cmVencimento.TabIndex = 1;
			this.cmVencimento.Leave += new System.EventHandler(this.cmVencimento_Leave);
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label15.Location = new System.Drawing.Point(360, 133);
			this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(40, 15);
			this.label15.TabIndex = 13;
			this.label15.Text = "Espécie";
			// 
			// cmEspecie
			// 
			this.cmEspecie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmEspecie.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmEspecie.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmEspecie.FormattingEnabled = true;
			this.cmEspecie.Location = new System.Drawing.Point(465, 133);
			this.cmEspecie.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.cmEspecie.Name = "cmEspecie";
			this.cmEspecie.Size = new System.Drawing.Size(208, 23);
			this.cmEspecie.TabIndex = 14;
			this.cmEspecie.Leave += new System.EventHandler(this.cmEspecie_Leave);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label14.Location = new System.Drawing.Point(360, 193);
			this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(44, 15);
			this.label14.TabIndex = 15;
			this.label14.Text = "Natureza";
			// 
			// cmNatureza
			// 
			this.cmNatureza.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmNatureza.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmNatureza.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmNatureza.FormattingEnabled = true;
			this.cmNatureza.Location = new System.Drawing.Point(465, 193);
			this.cmNatureza.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.cmNatureza.Name = "cmNatureza";
			this.cmNatureza.Size = new System.Drawing.Size(208, 23);
			this.cmNatureza.TabIndex = 16;
			this.cmNatureza.Leave += new System.EventHandler(this.cmNatureza_Leave);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(11, 253);
			this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(58, 15);
			this.label2.TabIndex = 19;
			this.label2.Text = "Observação";
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.cmDataPagamento);
			this.tabPage1.Controls.Add(this.cmVrAcrescimo);
			this.tabPage1.Controls.Add(this.label34);
			this.tabPage1.Controls.Add(this.cmVrCancelado);
			this.tabPage1.Controls.Add(this.label36);
			this.tabPage1.Controls.Add(this.cmVrDesconto);
			this.tabPage1.Controls.Add(this.label37);
			this.tabPage1.Controls.Add(this.cmVrPago);
			this.tabPage1.Controls.Add(this.label38);
			this.tabPage1.Controls.Add(this.label39);
			this.tabPage1.Controls.Add(this.cmEmitido);
			this.tabPage1.Controls.Add(this.label26);
			this.tabPage1.Controls.Add(this.cmVencOriginal);
			this.tabPage1.Controls.Add(this.cmSituacao);
			this.tabPage1.Controls.Add(this.label13);
			this.tabPage1.Controls.Add(this.cmLiberacao);
			this.tabPage1.Controls.Add(this.label18);
			this.tabPage1.Controls.Add(this.cmMotivo);
			this.tabPage1.Controls.Add(this.label19);
			this.tabPage1.Controls.Add(this.cmNota);
			this.tabPage1.Controls.Add(this.label20);
			this.tabPage1.Controls.Add(this.cmVrOriginal);
			this.tabPage1.Controls.Add(this.label23);
			this.tabPage1.Controls.Add(this.label27);
			this.tabPage1.Location = new System.Drawing.Point(4, 24);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(680, 317);
			this.tabPage1.TabIndex = 1;
			this.tabPage1.Text = "Adicionais";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// cmDataPagamento
			// 
			this.cmDataPagamento.Location = new System.Drawing.Point(522, 27);
			this.cmDataPagamento.MaxLength = 15;
			this.cmDataPagamento.Name = "cmDataPagamento";
			this.cmDataPagamento.Size = new System.Drawing.Size(86, 20);
			this.cmDataPagamento.TabIndex = 15;
			this.cmDataPagamento.TabStop = false;
			this.cmDataPagamento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// cmVrAcrescimo
			// 
			this.cmVrAcrescimo.Location = new System.Drawing.Point(522, 150);
			this.cmVrAcrescimo.MaxLength = 60;
			this.cmVrAcrescimo.Name = "cmVrAcrescimo";
			this.cmVrAcrescimo.Size = new System.Drawing.Size(97, 20);
			this.cmVrAcrescimo.TabIndex = 21;
			this.cmVrAcrescimo.TabStop = false;
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label34.Location = new System.Drawing.Point(417, 150);
			this.label34.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(75, 15);
			this.label34.TabIndex = 20;
			this.label34.Text = "Valor Acréscimo";
			// 
			// cmVrCancelado
			// 
			this.cmVrCancelado.Location = new System.Drawing.Point(522, 191);
			this.cmVrCancelado.MaxLength = 15;
			this.cmVrCancelado.Name = "cmVrCancelado";
			this.cmVrCancelado.Size = new System.Drawing.Size(97, 20);
			this.cmVrCancelado.TabIndex = 23;
			this.cmVrCancelado.TabStop = false;
			// 
			// label36
			// 
			this.label36.AutoSize = true;
			this.label36.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label36.Location = new System.Drawing.Point(417, 191);
			this.label36.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(75, 15);
			this.label36.TabIndex = 22;
			this.label36.Text = "Valor Cancelado";
			// 
			// cmVrDesconto
			// 
			this.cmVrDesconto.Location = new System.Drawing.Point(522, 109);
			this.cmVrDesconto.MaxLength = 60;
			this.cmVrDesconto.Name = "cmVrDesconto";
			this.cmVrDesconto.Size = new System.Drawing.Size(97, 20);
			this.cmVrDesconto.TabIndex = 19;
			this.cmVrDesconto.TabStop = false;
			// 
			// label37
			// 
			this.label37.AutoSize = true;
			this.label37.Location = new System.Drawing.Point(417, 27);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(74, 15);
			this.label37.TabIndex = 14;
			this.label37.Text = "Data Pagamento";
			// 
			// cmVrPago
			// 
			this.cmVrPago.Location = new System.Drawing.Point(522, 68);
			this.cmVrPago.MaxLength = 15;
			this.cmVrPago.Name = "cmVrPago";
			this.cmVrPago.Size = new System.Drawing.Size(86, 20);
			this.cmVrPago.TabIndex = 17;
			this.cmVrPago.TabStop = false;
			this.cmVrPago.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label38
			// 
			this.label38.AutoSize = true;
			this.label38.Location = new System.Drawing.Point(417, 68);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(52, 15);
			this.label38.TabIndex = 16;
			this.label38.Text = "Valor Pago";
			// 
			// label39
			// 
			this.label39.AutoSize = true;
			this.label39.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label39.Location = new System.Drawing.Point(417, 109);
			this.label39.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(69, 15);
			this.label39.TabIndex = 18;
			this.label39.Text = "Valor Desconto";
			// 
			// cmEmitido
			// 
			this.cmEmitido.Location = new System.Drawing.Point(122, 192);
			this.cmEmitido.MaxLength = 15;
			this.cmEmitido.Name = "cmEmitido";
			this.cmEmitido.Size = new System.Drawing.Size(120, 20);
			this.cmEmitido.TabIndex = 11;
			this.cmEmitido.TabStop = false;
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label26.Location = new System.Drawing.Point(17, 192);
			this.label26.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(42, 15);
			this.label26.TabIndex = 10;
			this.label26.Text = "Emitido?";
			// 
			// cmVencOriginal
			// 
			this.cmVencOriginal.Location = new System.Drawing.Point(122, 27);
			this.cmVencOriginal.MaxLength = 15;
			this.cmVencOriginal.Name = "cmVencOriginal";
			this.cmVencOriginal.Size = new System.Drawing.Size(120, 20);
			this.cmVencOriginal.TabIndex = 1;
			this.cmVencOriginal.TabStop = false;
			this.cmVencOriginal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// cmSituacao
			// 
			this.cmSituacao.Location = new System.Drawing.Point(122, 126);
			this.cmSituacao.MaxLength = 60;
			this.cmSituacao.Name = "cmSituacao";
			this.cmSituacao.Size = new System.Drawing.Size(120, 20);
			this.cmSituacao.TabIndex = 7;
			this.cmSituacao.TabStop = false;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label13.Location = new System.Drawing.Point(17, 126);
			this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(42, 15);
			this.label13.TabIndex = 6;
			this.label13.Text = "Situação";
			// 
			// cmLiberacao
			// 
			this.cmLiberacao.Location = new System.Drawing.Point(122, 225);
			this.cmLiberacao.MaxLength = 10;
			this.cmLiberacao.Name = "cmLiberacao";
			this.cmLiberacao.Size = new System.Drawing.Size(120, 20);
			this.cmLiberacao.TabIndex = 13;
			this.cmLiberacao.TabStop = false;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label18.Location = new System.Drawing.Point(17, 225);
			this.label18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(47, 15);
			this.label18.TabIndex = 12;
			this.label18.Text = "Liberação";
			// 
			// cmMotivo
			// 
			this.cmMotivo.Location = new System.Drawing.Point(122, 159);
			this.cmMotivo.MaxLength = 15;
			this.cmMotivo.Name = "cmMotivo";
			this.cmMotivo.Size = new System.Drawing.Size(120, 20);
			this.cmMotivo.TabIndex = 9;
			this.cmMotivo.TabStop = false;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label19.Location = new System.Drawing.Point(17, 159);
			this.label19.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(35, 15);
			this.label19.TabIndex = 8;
			this.label19.Text = "Motivo";
			// 
			// cmNota
			// 
			this.cmNota.Location = new System.Drawing.Point(122, 93);
			this.cmNota.MaxLength = 60;
			this.cmNota.Name = "cmNota";
			this.cmNota.Size = new System.Drawing.Size(120, 20);
			this.cmNota.TabIndex = 5;
			this.cmNota.TabStop = false;
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(17, 27);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(62, 15);
			this.label20.TabIndex = 0;
			this.label20.Text = "Venc Original";
			// 
			// cmVrOriginal
			// 
			this.cmVrOriginal.Location = new System.Drawing.Point(122, 60);
			this.cmVrOriginal.MaxLength = 15;
			this.cmVrOriginal.Name = "cmVrOriginal";
			this.cmVrOriginal.Size = new System.Drawing.Size(120, 20);
			this.cmVrOriginal.TabIndex = 3;
			this.cmVrOriginal.TabStop = false;
			this.cmVrOriginal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(17, 60);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(62, 15);
			this.label23.TabIndex = 2;
			this.label23.Text = "Valor Original";
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label27.Location = new System.Drawing.Point(17, 93);
			this.label27.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(26, 15);
			this.label27.TabIndex = 4;
			this.label27.Text = "Nota";
			// 
			// cmSair
			// 
			this.cmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
			this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmSair.Location = new System.Drawing.Point(343, 439);
			this.cmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.cmSair.Name = "cmSair";
			this.cmSair.Size = new System.Drawing.Size(67, 46);
			this.cmSair.TabIndex = 10;
			this.cmSair.Text = "Sair";
			this.cmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmSair.UseVisualStyleBackColor = true;
			this.cmSair.Click += new System.EventHandler(this.cmSair_Click);
			// 
			// cmEditar
			// 
			this.cmEditar.Image = global::Visao.Properties.Resources.Incluir;
			this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmEditar.Location = new System.Drawing.Point(274, 439);
			this.cmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.cmEditar.Name = "cmEditar";
			this.cmEditar.Size = new System.Drawing.Size(67, 46);
			this.cmEditar.TabIndex = 8;
			this.cmEditar.Text = "Pagar";
			this.cmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmEditar.UseVisualStyleBackColor = true;
			this.cmEditar.Click += new System.EventHandler(this.cmEditar_Click);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label8.Location = new System.Drawing.Point(10, 9);
			this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(26, 15);
			this.label8.TabIndex = 0;
			this.label8.Text = "Filial";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label9.Location = new System.Drawing.Point(10, 61);
			this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(38, 15);
			this.label9.TabIndex = 4;
			this.label9.Text = "Parcela";
			// 
			// cmSituaçãoNome
			// 
			this.cmSituaçãoNome.AutoSize = true;
			this.cmSituaçãoNome.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmSituaçãoNome.Location = new System.Drawing.Point(155, 61);
			this.cmSituaçãoNome.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.cmSituaçãoNome.Name = "cmSituaçãoNome";
			this.cmSituaçãoNome.Size = new System.Drawing.Size(42, 15);
			this.cmSituaçãoNome.TabIndex = 6;
			this.cmSituaçãoNome.Text = "Situação";
			this.cmSituaçãoNome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmFiliais
			// 
			this.cmFiliais.DisplayMember = "None";
			this.cmFiliais.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmFiliais.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmFiliais.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmFiliais.FormattingEnabled = true;
			this.cmFiliais.Location = new System.Drawing.Point(89, 6);
			this.cmFiliais.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.cmFiliais.Name = "cmFiliais";
			this.cmFiliais.Size = new System.Drawing.Size(101, 23);
			this.cmFiliais.TabIndex = 1;
			this.cmFiliais.Leave += new System.EventHandler(this.cmFilial_Leave);
			// 
			// fmPagamentos
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(706, 491);
			this.Controls.Add(this.cmFiliais);
			this.Controls.Add(this.cmSituaçãoNome);
			this.Controls.Add(this.cmParcela);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.tabLancamento);
			this.Controls.Add(this.cmNumero);
			this.Controls.Add(this.cmSair);
			this.Controls.Add(this.cmEditar);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.KeyPreview = true;
			this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.Name = "fmPagamentos";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Pagamentos";
			this.Load += new System.EventHandler(this.fmPagamentos_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmPagamentos_KeyDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmPagamentos_KeyPress);
			((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
			this.tabLancamento.ResumeLayout(false);
			this.cmTab.ResumeLayout(false);
			this.cmTab.PerformLayout();
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
