/*
 * Records a consultor's contact with a chater, either as a negotiation or as a support call,
 * chosen by the origin string given to the constructor. On load it links the logged-in operator to
 * a consultor, fills the subject and result lists for that origin's category, and shows the
 * consultor's recent contacts, open tasks and open appointments. The user enters an appointment
 * number or a chater code, and leaving those fields loads the chater, starts a minute counter and
 * refilters the three grids on that chater. Encerrar validates and saves the contact with the
 * counted minutes, offers to finish the linked appointment, then resets the counter and returns to
 * the appointment field. A separate button fills the financial sheet, the note statement and the
 * latest orders for the chater code in the box.
 */
using System;
using Persistencia.Cadastro;
using Persistencia.Chat;
using System.Data;
using Modelo.Cadastro;
using Modelo.Chat;
using Visao.Cadastro;


namespace Visao.Chat
{

  /// <summary>
  /// The fields below carry state between handlers: Load fills consultor, leaving the appointment
  /// field sets agendaAgendada and chaterAgendado, leaving the chater field reloads chater and
  /// starts duracao, and cmEncerrar_Click reads all of these before resetting the counter.
  /// </summary>
  public class FmChatNegociacoes : System.Windows.Forms.Form
	{
		/// <summary>
		/// Used only by Pesquisa, for the width and height of the contact search dialog.
		/// </summary>
		private ChatContatoDAL dal = new ChatContatoDAL();
    /// <summary>
    /// Filled in Load unless the operator's liberation is "T"; its Pesquisar value decides whether
    /// Mostragem runs at load.
    /// </summary>
    private Permissao permissao = new Permissao();
    /// <summary>
    /// Load sets its Operador code and LerOperador fills the rest; its Codigo is the default grid
    /// filter and is stored on every saved contact.
    /// </summary>
    private ChatConsultor consultor = new ChatConsultor();
    /// <summary>
    /// Reloaded each time the chater field is left; its Codigo from before the reload is what tells
    /// a continuing contact from a new one.
    /// </summary>
    private ChatChater chater = new ChatChater();
    /// <summary>
    /// Minutes counted by Relogio: set to 1 when a new contact starts, saved into the contact, and
    /// set back to 0 after saving.
    /// </summary>
    private int duracao = 0;
    /// <summary>
    /// Appended to the validation message in cmEncerrar_Click, which sets it to "#107" before
    /// validating.
    /// </summary>
    private string Linha = "#000";
    /// <summary>
    /// Chater code taken from the loaded appointment. While it is non-empty, cmChater_Leave keeps
    /// the contact text and name that came from the appointment.
    /// </summary>
    private string chaterAgendado = "";
    /// <summary>
    /// Appointment number tied to the contact, with 0 meaning none; saved on the contact and used
    /// afterwards to offer finishing that appointment.
    /// </summary>
    private int agendaAgendada = 0;
    /// <summary>
    /// Expected to be "fmChatNegociacoes" or "fmChatAtendimentos"; it picks the title, the subject
    /// and result category, the permission screen, the saved contact type and the support filters.
    /// </summary>
    private string origem = "";

		private System.Windows.Forms.Button CmEncerrar;
		private System.Windows.Forms.Button CmSair;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ComboBox CmFuncoes;
    private System.Windows.Forms.ToolTip cmTip;
		private System.Windows.Forms.ErrorProvider cmErro;
    private System.Windows.Forms.TextBox CmDetalhamento;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ComboBox CmAssuntos;
		private System.Windows.Forms.TextBox CmContatados;
    private System.Windows.Forms.Label CmDuracao;
    private System.Windows.Forms.Timer Relogio;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.DataGridView CmAgenda;
    private System.Windows.Forms.DataGridView CmTarefas;
    private System.Windows.Forms.DataGridView CmAtendimentos;
    private System.Windows.Forms.TabPage tabPage2;
    private System.Windows.Forms.TextBox CmCodigoChater;
    private System.Windows.Forms.Label label22;
    private System.Windows.Forms.Label label73;
    private System.Windows.Forms.Label cmPagarAtraso;
    private System.Windows.Forms.Label label71;
    private System.Windows.Forms.Label cmPagarAberto;
    private System.Windows.Forms.Label label69;
    private System.Windows.Forms.Label cmReceberAtraso;
    private System.Windows.Forms.Label label67;
    private System.Windows.Forms.Label cmReceberAberto;
    private System.Windows.Forms.Label label65;
    private System.Windows.Forms.Label label56;
    private System.Windows.Forms.DateTimePicker cmDesde;
    private System.Windows.Forms.CheckBox cmAberto;
    private System.Windows.Forms.CheckBox cmLiquidado;
    private System.Windows.Forms.CheckBox cmAPagar;
    private System.Windows.Forms.CheckBox cmAReceber;
    private System.Windows.Forms.Button cmPesquisarFichaFinanceira;
    private System.Windows.Forms.ListView cmFichaFinanceira;
    private System.Windows.Forms.Label cmLimiteDisponivel;
    private System.Windows.Forms.CheckBox cmCompra;
    private System.Windows.Forms.CheckBox cmVenda;
    private System.Windows.Forms.ListView cmExtrato;
    private System.Windows.Forms.TabPage tabPage3;
    private System.Windows.Forms.DataGridView cmDinamica;
    private System.Windows.Forms.DataGridView cmPedidos;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox CmResultados;
    private System.Windows.Forms.CheckBox cmPedido;
    private System.Windows.Forms.TextBox CmNumeroAgenda;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.TextBox CmChaterNome;
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Only stores origem; all work that depends on it runs in the Load handler, which fires later
    /// when the form is shown.
    /// </summary>
    public FmChatNegociacoes(string origem)
		{
			InitializeComponent();
      this.origem = origem;
    }

    private void fmChatNegociacoes_Load(object sender, System.EventArgs e)
    {
      // DAL calls in this form return an empty string on success and error text otherwise, so Cmd
      // collects that text.
      string Cmd = "";

      // The screen requires the logged-in operator to be linked to a consultor, and it closes as
      // soon as the lookup reports an error.
      consultor.Operador.Codigo = Comum.CodOperador;
      Cmd += ChatConsultorDAL.LerOperador(consultor);
      if (!Cmd.Equals(""))
      {
        System.Windows.Forms.MessageBox.Show("Este operador não tem consultor referenciado.", "Erro", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        this.Close();
        // Close does not end this handler, so the return keeps the queries below from running for
        // an operator without a consultor.
        return;
      }
      // Only the two known origins are accepted. For any other origin, and for negotiations when
      // the consultor lacks commercial access, Close is called, but loading still continues to the
      // end of this method.
      if (!origem.Equals("fmChatNegociacoes") && !origem.Equals("fmChatAtendimentos"))
      {
        this.Close();
      }    
      if (origem.Equals("fmChatNegociacoes"))
      {
        this.Text = "Chat - Negociações                                                       [FmChatNegociacoes]";
        // Negotiations need the consultor's AcessoComercial to be "S".
        if (!consultor.AcessoComercial.Equals("S"))
        {
          this.Close();
        }
      }
      else
      {
        this.Text = "Chat - Atendimentos                                                      [FmChatAtendimentos]";
      }  

      // Items go in at indexes 0 to 4. "+ Funções" is a placeholder that
      // cmFuncoes_SelectedIndexChanged matches to nothing, so selecting it at load opens no form.
      CmFuncoes.Items.Insert(0, "+ Funções");
      CmFuncoes.Items.Insert(1, "Pesquisar");
      CmFuncoes.Items.Insert(2, "Listar");
      CmFuncoes.Items.Insert(3, "Agendar");
      CmFuncoes.Items.Insert(4, "Tarefas");
      CmFuncoes.SelectedItem = "+ Funções";

      // Operators with liberation "T" skip the permission lookup. Their permissao keeps whatever
      // values its constructor set.
      if (!Comum.OperadorLiberacao.Equals("T"))
      {
        // The permission is read for the operator's group and this origin, so the negotiation and
        // support screens carry separate permissions.
        PermissaoDAL.Ler(Comum.OperadorGrupo, origem, permissao);
      }
      // Mostragem runs the same three consultor-filtered queries as the calls near the end of this
      // method.
      if (permissao.Pesquisar.Equals("S")) Mostragem();
      
      //  Monta a tabela de Assuntos.
      Cmd = "";
      Cmd += " select ";
      Cmd += " ChatAssuntos.Nome as Nome, ";
      Cmd += " ChatAssuntos.Codigo as Codigo "; 
      Cmd += " from ChatAssuntos ";
      // Subjects and results are filtered by category: 'C' for negotiations and 'T' for support.
      // With any other origin no filter is added.
      if (origem.Equals("fmChatNegociacoes"))
      {
        Cmd += " where ChatAssuntos.Categoria = 'C' ";
      }
      if (origem.Equals("fmChatAtendimentos"))
      {
        Cmd += " where ChatAssuntos.Categoria = 'T' ";
      }
      Cmd += " order by ChatAssuntos.Nome ";
      DataSet dsAssuntos = new DataSet();
      PesquisaDAL.Pesquisar(Cmd, dsAssuntos);
      // The combo holds a reference to the table, so disposing the DataSet afterwards does not
      // empty the list.
      CmAssuntos.DataSource = dsAssuntos.Tables[0];
      // The list shows Nome while SelectedValue yields Codigo, which cmAssuntos_Leave and
      // cmEncerrar_Click read through SelectedValue.ToString().
      CmAssuntos.DisplayMember = "Nome";
      CmAssuntos.ValueMember = "Codigo";
      dsAssuntos.Dispose();

      //  Monta a tabela de Resultados.
      Cmd = "";
      Cmd += " select ";
      Cmd += " ChatResultados.Nome as Nome, ";
      Cmd += " ChatResultados.Codigo as Codigo ";
      Cmd += " from ChatResultados ";
      if (origem.Equals("fmChatNegociacoes"))
      {
        Cmd += " where ChatResultados.Categoria = 'C' ";
      }
      if (origem.Equals("fmChatAtendimentos"))
      {
        Cmd += " where ChatResultados.Categoria = 'T' ";
      }
      Cmd += " order by ChatResultados.Nome ";
      DataSet dsResultados = new DataSet();
      PesquisaDAL.Pesquisar(Cmd, dsResultados);
      // Bound the same way as the subjects: Nome shown, Codigo read through SelectedValue.
      CmResultados.DataSource = dsResultados.Tables[0];
      CmResultados.DisplayMember = "Nome";
      CmResultados.ValueMember = "Codigo";
      dsResultados.Dispose();

      // Vai mostrar os as ultimos andamentos,
      MostrarAtendimentos(consultor.Codigo, consultor.Codigo, "", "zzz");
      // The consultor code as both bounds keeps only that consultor's rows; the chater range from
      // empty to "zzz" admits every chater code that sorts at or below "zzz" in the database
      // collation.
      MostrarTarefas(    consultor.Codigo, consultor.Codigo, "", "zzz");
      MostrarAgendas(    consultor.Codigo, consultor.Codigo, "", "zzz");
      // The financial and invoice history start one year back by default.
      cmDesde.Value = System.DateTime.Now.AddYears(-1);
      // "0" is the no-appointment value that cmNumeroAgenda_Leave treats as manual chater entry.
      CmNumeroAgenda.Text = 0.ToString();
    }

    private void fmChatNegociacoes_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      // Enter moves to the next field, as Tab does. Escape closes the form. KeyPreview lets the
      // form see these keys before the focused control does.
      if (e.KeyChar.CompareTo('\r') == 0)
      {
        // Marking the key handled keeps the Enter from reaching the focused control, so the
        // multiline CmDetalhamento gets no line break from it.
        e.Handled = true;
        // The simulated Tab moves focus on, which fires the Leave handler of the field just left,
        // the same as a real Tab.
        System.Windows.Forms.SendKeys.Send("{TAB}");
      }
      if (e.KeyChar.CompareTo('\u001B') == 0)
      {
        // Escape closes without saving, so a running contact and its minutes are dropped.
        Close();
      }
    }

    /// <summary>
    /// F11 and F12 open the contact search from any control, since KeyPreview routes keys to the
    /// form first.
    /// </summary>
    private void fmChatNegociacoes_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == System.Windows.Forms.Keys.F11 || e.KeyCode == System.Windows.Forms.Keys.F12)
      {
        Pesquisa();
      }
    }

    /// <summary>
    /// Entering the appointment field sets the grids back to the consultor's own lists, replacing
    /// the chater filter applied by cmChater_Leave, so each new contact starts from the consultor
    /// view.
    /// </summary>
    private void cmNumeroAgenda_Enter(object sender, System.EventArgs e)
    {
      MostrarAtendimentos(consultor.Codigo, consultor.Codigo, "", "zzz");
      MostrarTarefas(consultor.Codigo, consultor.Codigo, "", "zzz");
      MostrarAgendas(consultor.Codigo, consultor.Codigo, "", "zzz");
    }

    /// <summary>
    /// Leaving the appointment number clears every value taken from a previous appointment first.
    /// This way a failed or zero lookup leaves no stale chater tied to the contact.
    /// </summary>
    private void cmNumeroAgenda_Leave(object sender, System.EventArgs e)
    {
      cmErro.SetError(CmNumeroAgenda, "");
      agendaAgendada = 0 ;
      CmCodigoChater.Text = "";
      CmChaterNome.Text = "";
      CmContatados.Text = "";
      chaterAgendado = "";
      // int.Parse below runs only after this check returns an empty string.
      if (!ChatContatoDAL.ConsistirAgenda(CmNumeroAgenda.Text).Equals(""))
      {
        cmErro.SetError(CmNumeroAgenda, "Número de agenda inválido.");
        return;
      }
      ChatAgenda agenda = new ChatAgenda();
      agenda.Numero = int.Parse(CmNumeroAgenda.Text);
      // Zero means no appointment. The chater is then typed in by hand, and agendaAgendada stays
      // 0.
      if (agenda.Numero != 0)
      {
        // Ler fills the appointment, including its Chater; an empty result means it was read.
        string Cmd = ChatAgendaDAL.Ler(agenda);
        if (Cmd.Equals("")) 
        {
          agendaAgendada = agenda.Numero;
          // The chater code lands both in the box and in chaterAgendado, so the chater field's
          // Leave handler keeps the name and contact set here.
          CmCodigoChater.Text = agenda.Chater.Codigo;
          CmChaterNome.Text = agenda.Chater.Nome;
          CmContatados.Text = agenda.Chater.Contato;
          chaterAgendado = agenda.Chater.Codigo;
        }
        else
        {
          // The fields stay cleared from above and agendaAgendada stays 0, so a contact saved now
          // is tied to no appointment.
          cmErro.SetError(CmNumeroAgenda, "Falha na leitura da agenda." + Cmd.Trim());
        }
      }
    }

    /// <summary>
    /// Runs when focus leaves the chater code: check or search the code, load the chater, start or
    /// keep the minute count, warn on status, refilter the grids on this chater, and fill contact
    /// and name unless an appointment supplied them.
    /// </summary>
    private void cmChater_Leave(object sender, System.EventArgs e)
		{
      // An empty chater code does nothing, which lets the user tab past the field.
      if (CmCodigoChater.Text.Equals("")) return;

      cmErro.SetError(CmCodigoChater, "");
			// An invalid code opens the search dialog seeded with the typed text. The code is then
			// checked again, because the user may cancel the dialog.
			if (!ChatContatoDAL.ConsistirChater(CmCodigoChater.Text).Equals(""))
			{
        ChatChaterDAL chaterdal = new ChatChaterDAL();
				// The typed text is passed to GetQuery, so the search opens already narrowed to
				// it.
				FmPesquisa cmPesquisa  = new FmPesquisa(ChatChaterDAL.GetNome(), ChatChaterDAL.GetTelaPermissao(), ChatChaterDAL.GetQuery(CmCodigoChater.Text), chaterdal.GetLargura(), chaterdal.GetAltura());
				cmPesquisa.ShowDialog();
				// An empty return means the dialog was cancelled, and the typed text stays in the
				// box.
				if (!cmPesquisa.GetRetorno().Equals("")) 
				{
					CmCodigoChater.Text = cmPesquisa.GetRetorno();
				}
				cmPesquisa.Dispose(); 
			}

			// This second check only marks the field; the chater is still read below with whatever
			// code is in the box.
			if (!ChatContatoDAL.ConsistirChater(CmCodigoChater.Text).Equals(""))
			{
        cmErro.SetError(CmCodigoChater, "Chater Inválido.");
      }

      // Computed before chater.Codigo is overwritten. It is true only when the timer already runs
      // and the code is unchanged, for example when the user comes back to a box still holding
      // "ABC" and tabs out again.
      bool contatoEmCurso = Relogio.Enabled && chater.Codigo.Trim().Equals(CmCodigoChater.Text.Trim());
      chater.Codigo = CmCodigoChater.Text;
      // Fills the Nome, Contato, Telefone, Status, StatusNome and AcessoAtendimentoTecnico values
      // used below.
      ChatChaterDAL.Ler(chater);
      // The minute timer starts here, and duracao starts at 1, so a contact shorter than a minute
      // still records one minute. Leaving the field again on the same chater keeps the count.
      Relogio.Enabled = true;
      // Both status checks only warn; the contact can still be recorded.
      if(chater.AcessoAtendimentoTecnico.Equals("N"))
      {
        System.Windows.Forms.MessageBox.Show("Atendimento técnico não liberado", "Erro", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
      if (!chater.Status.Equals("A"))
      {
        System.Windows.Forms.MessageBox.Show("O status deste chater é " + chater.StatusNome, "Erro", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
      // A new contact restarts the count at 1 and clears the detail text; a continuing one keeps
      // both its minutes and its text.
      if (!contatoEmCurso)
      {
        duracao = 1;
        CmDuracao.Text = duracao.ToString();
        CmDetalhamento.Text = "";
      }
      //  Mostra ultimos andamentos do atendimento.
      MostrarAtendimentos("", "zzz", CmCodigoChater.Text, CmCodigoChater.Text);
      // The ranges are swapped here: consultors from empty to "zzz" and the chater code as both
      // bounds, so the grids show this chater's history across consultors.
      MostrarTarefas(   "", "zzz", CmCodigoChater.Text, CmCodigoChater.Text);
      MostrarAgendas(   "", "zzz", CmCodigoChater.Text, CmCodigoChater.Text);
      // When the chater came from an appointment, the contact and name filled in from that
      // appointment are kept.
      if (chaterAgendado.Equals(""))
      {
        // The contact text is cut to 60 characters to match the field's MaxLength and the length
        // check applied when saving.
        if (chater.Contato.Length > 60)
        {
          CmContatados.Text = chater.Contato.Substring(0, 60);
        }
        else
        {
          CmContatados.Text = chater.Contato;
        }
        // The name box shows the trimmed name followed by the phone.
        CmChaterNome.Text = chater.Nome.Trim() + " " + chater.Telefone ;
      }
    }

    /// <summary>
    /// F1 only places the chosen code in the box; the check, the chater load and the timer start
    /// happen in cmChater_Leave when focus leaves the field.
    /// </summary>
    private void cmCodigoChater_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // F1 opens the chater search.
      if (e.KeyValue.CompareTo((int)System.Windows.Forms.Keys.F1) == 0)
      {
        ChatChaterDAL chaterdal = new ChatChaterDAL();
        FmChatChatersPesquisa cmPesquisa = new FmChatChatersPesquisa();
        cmPesquisa.ShowDialog();
        if (!cmPesquisa.GetRetorno().Equals(""))
        {
          CmCodigoChater.Text = cmPesquisa.GetRetorno();
        }
        cmPesquisa.Dispose();
      }
    }

    private void cmContatados_Leave(object sender, System.EventArgs e)
    {
      // Each of these Leave handlers clears its error mark first, so a corrected value removes the
      // mark it set before.
      cmErro.SetError(CmContatados, "");
      if (!ChatContatoDAL.ConsistirContatados(CmContatados.Text).Equals(""))
      {
        cmErro.SetError(CmContatados, "Contatados inválido."); 
      }
    }

    /// <summary>
    /// Uses the same subject check that cmEncerrar_Click applies before saving, on the Codigo
    /// behind the selected item.
    /// </summary>
    private void cmAssuntos_Leave(object sender, System.EventArgs e)
    {
      cmErro.SetError(CmAssuntos, "");
      if (!ChatContatoDAL.ConsistirAssunto(CmAssuntos.SelectedValue.ToString()).Equals(""))
      {
        cmErro.SetError(CmAssuntos, "Assunto inválido.");
      }
    }

    /// <summary>
    /// Uses the same result check that cmEncerrar_Click applies before saving.
    /// </summary>
    private void cmResultados_Leave(object sender, System.EventArgs e)
    {
      cmErro.SetError(CmResultados, "");
      if (!ChatContatoDAL.ConsistirResultado(CmResultados.SelectedValue.ToString()).Equals(""))
      {
        cmErro.SetError(CmResultados, "Resultado inválido.");
      }    
    }

    private void cmDetalhamento_Leave(object sender, System.EventArgs e)
    {
      cmErro.SetError(CmDetalhamento, "");
      if (!ChatContatoDAL.ConsistirDetalhamento(CmDetalhamento.Text).Equals(""))
      {
        cmErro.SetError(CmDetalhamento, "Detalhamento Inválido.");
      }
    }

    /// <summary>
    /// Relogio ticks every 60000 ms, so duracao counts whole minutes.
    /// </summary>
    private void Relogio_Tick(object sender, System.EventArgs e)
    {
      // Relogio is enabled in cmChater_Leave and disabled after a save, so counting runs only
      // while a contact is open.
      duracao++;
      CmDuracao.Text = duracao.ToString();
    }

    /// <summary>
    /// Every query behind this button reads CmCodigoChater.Text as typed, not the chater object, so
    /// it works on whatever code is in the box.
    /// </summary>
    private void cmPesquisarFichaFinanceira_Click(object sender, System.EventArgs e)
    {
      MostragemExtrato();
      MostragemFicha();
      if (cmPedido.Checked)
      {
        // cmPedido starts checked, so orders load unless the user unticks it.
        MostrarPedidos(CmCodigoChater.Text);
      }
      // Focus goes back to the chater code, whose Leave handler runs again when the user moves on.
      CmCodigoChater.Focus();
    }

    /// <summary>
    /// Saves the contact: join and show every validation error, build and insert the record, offer
    /// to finish or follow up the linked appointment, refresh the grids, then reset the counter and
    /// return to the appointment field.
    /// </summary>
    private void cmEncerrar_Click(object sender, System.EventArgs e)
    {
      try
      {
        string Cmd = "";      

        Linha = "#107";

        ChatContato atendimento = new ChatContato();

				Cmd = "";
				Cmd += ChatContatoDAL.ConsistirChater(CmCodigoChater.Text);
        // The contact text is trimmed to 60 characters before validation, so an overlong value is
        // shortened rather than rejected.
        if (CmContatados.Text.Length > 60) { CmContatados.Text = CmContatados.Text.Substring(0, 60); }

				Cmd += ChatContatoDAL.ConsistirContatados(CmContatados.Text);
        // Codes are trimmed here and again when copied onto the record, so the checked and saved
        // values match.
        Cmd += ChatContatoDAL.ConsistirAssunto(CmAssuntos.SelectedValue.ToString().Trim());
        Cmd += ChatContatoDAL.ConsistirResultado(CmResultados.SelectedValue.ToString().Trim());
				Cmd += ChatContatoDAL.ConsistirDetalhamento(CmDetalhamento.Text);

				// All validation messages are joined and shown together. Nothing is saved while
				// any of them is non-empty.
				if (!Cmd.Equals(""))
				{	
					System.Windows.Forms.MessageBox.Show("Consistência " + Cmd + " " + Linha, "Erro", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					return;
				}

        // Negotiations are saved with type "C" and support contacts with type "S". The support
        // listing filters on 'T' or 'S'.
        atendimento.Tipo = "C";
        // Any origin other than support saves as "C".
        if (origem.Equals("fmChatAtendimentos")) atendimento.Tipo = "S";

				// The date is the moment of saving, not the moment the counter started.
				atendimento.Data           = DateTime.Now; 
				atendimento.Chater.Codigo      = CmCodigoChater.Text;
				atendimento.Contatados     = CmContatados.Text;
				atendimento.Consultor.Codigo   = consultor.Codigo;
				// Whole minutes: a chater field left at 10:00 gives 1, and after two ticks the
				// saved value is 3.
				atendimento.Duracao        = duracao;
				atendimento.Assunto.Codigo     = CmAssuntos.SelectedValue.ToString().Trim();
				atendimento.Resultado.Codigo   = CmResultados.SelectedValue.ToString().Trim();
				atendimento.Agenda.Numero      = agendaAgendada;
				atendimento.Detalhamento   = CmDetalhamento.Text;
 
				// The confirmation shows atendimento.Numero as it stands after Incluir.
				Cmd = ChatContatoDAL.Incluir(atendimento);

				if(Cmd.Equals(""))	
				{	
					System.Windows.Forms.MessageBox.Show("Incluído " + atendimento.Numero.ToString(), "Confirmação", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				}
				else
				{	
					// A failed insert does not stop the flow; the appointment question and the
					// reset below still follow.
					System.Windows.Forms.MessageBox.Show(Cmd, "Erro.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}

        // The appointment is read back even when saving the contact failed. With agendaAgendada at
        // 0, this relies on the read failing, so no question is asked.
        ChatAgenda agendaSave = new ChatAgenda();
        agendaSave.Numero = agendaAgendada;
        // An empty result means the appointment could be read, and only then is the user asked.
        Cmd = ChatAgendaDAL.Ler(agendaSave);
        if (Cmd.Equals(""))
        {
          string pergunta = "Considerar a agenda "  + agendaAgendada.ToString() + " como finalizada?";
          System.Windows.Forms.DialogResult resposta = System.Windows.Forms.MessageBox.Show(pergunta, "Confirmação", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
          if (resposta == System.Windows.Forms.DialogResult.Yes)
          {
            ChatAgendaDAL agendadal = new ChatAgendaDAL();
            // Status "F" and the reason "Negociação" are written for both origins.
            agendaSave.Status = "F";
            agendaSave.Motivo = "Negociação";
            // Alterar writes the loaded appointment back with the new status and reason; errors
            // are only shown.
            Cmd = ChatAgendaDAL.Alterar(agendaSave);
            if (!Cmd.Equals(""))
            {
              System.Windows.Forms.MessageBox.Show(Cmd, "Erro na finalização de agenda..", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

          }
          else
          {
            // Declining to close the appointment opens the small appointment form, so it can be
            // followed up instead.
            FmChatAgendasMicro chatagendamicro = new FmChatAgendasMicro(agendaSave);
            // The small form receives the appointment as it was read.
            chatagendamicro.ShowDialog();
            chatagendamicro.Dispose();
          }
        }

				// Refreshes the consultor-filtered grids so the new contact appears.
				Mostragem();

				//   Arruma o tempo ...
				duracao = 0; 
				CmDuracao.Text = duracao.ToString();
				Relogio.Enabled = false;
        // Only the text is reset here; agendaAgendada, chaterAgendado and the chater fields are
        // cleared by cmNumeroAgenda_Leave the next time focus leaves the appointment field.
        CmNumeroAgenda.Text = 0.ToString();

				//   Volta para o inicio
				CmNumeroAgenda.Focus();
      }
      catch (System.Exception e3)
      {
        // Any exception in the flow ends it here with its message, and the reset steps after the
        // throwing call do not run, so the counter keeps going.
        System.Windows.Forms.MessageBox.Show(e3.Message, "Erro", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Fills the contacts grid with the 50 newest contacts in both ranges. The inner joins to
    /// ChatChaters and ChatConsultores leave out any contact whose chater or consultor code has no
    /// matching row.
    /// </summary>
    private void MostrarAtendimentos(string consultorInf, string consultorSup, string chaterInf, string chaterSup)
    {
      DataSet ds = new DataSet();
      string Cmd = " select  top 50 ";
      Cmd += "ChatContatos.Numero as Atend, ";
      Cmd += "ChatContatos.Data as Data, ";
      Cmd += "ChatConsultores.Nome as Consultor, ";
      Cmd += "ChatChaters.Nome as Chater, ";
      Cmd += "ChatContatos.Contatados as Contato, ";
      Cmd += "ChatContatos.Detalhamento as Detalhes, ";
      Cmd += "ChatContatos.Resultado as Resultado, ";
      Cmd += "ChatContatos.Duracao as Duração ";
      Cmd += "from ChatContatos, ChatChaters, ChatConsultores ";
      // Values are trimmed and passed through SqlTexto, so a code such as O'NEIL becomes O''NEIL
      // inside the literal.
      Cmd += "where ChatContatos.Consultor between '"  + SqlTexto(consultorInf.Trim()) + "' and '" + SqlTexto(consultorSup.Trim()) + "' ";
      Cmd += "  and ChatContatos.Chater    between '"  + SqlTexto(chaterInf.Trim())    + "' and '" + SqlTexto(chaterSup.Trim())    + "' ";
      Cmd += "  and ChatChaters.Codigo = ChatContatos.Chater ";
      Cmd += "  and ChatConsultores.Codigo = ChatContatos.Consultor ";
      if (origem.Equals("fmChatAtendimentos"))
      {
        // Support sees types T and S; negotiations add no type filter and see every type.
        Cmd += " and (ChatContatos.Tipo = 'T' or ChatContatos.Tipo = 'S') ";
      }
      Cmd += "order by ChatContatos.Data Desc ";
      PesquisaDAL.Pesquisar(Cmd, ds);
      // The DAL fills a table named "Pesquisa". The grid keeps the DataSet reference, so the
      // Dispose below does not clear it.
      // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
      // rebound straight to a new source.
      CmAtendimentos.DataSource = null;
      CmAtendimentos.DataSource = ds;
      CmAtendimentos.DataMember = "Pesquisa";
      ds.Dispose();
    }

    /// <summary>
    /// Fills the tasks grid with one row per step of each open task whose owner or executor falls
    /// in the consultor range and whose chater falls in the chater range.
    /// </summary>
    private void MostrarTarefas(string consultorInf, string consultorSup, string chaterInf, string chaterSup)
    {
      DataSet ds = new DataSet();
      string Cmd = "";
      Cmd += " select  ";
      Cmd += " ChatTarefasDinamica.Tarefa as Tarefa, ";
      // Numero is the step number inside its task.
      Cmd += " ChatTarefasDinamica.Numero as Dobra, ";
      Cmd += " ChatTarefasDinamica.Data as Data, ";
      Cmd += " case ";
      // When a step's text differs from its task's text, the chater name is left blank. This
      // leaves the name shown only on the step that repeats the task's own detail.
      Cmd += "   when ChatTarefasDinamica.Detalhamento<> ChatTarefas.Detalhamento then '' ";
      Cmd += "   else ChatChaters.Nome ";
      Cmd += " end as Chater, ";
      Cmd += " ChatTarefasDinamica.Detalhamento as Detalhes, ";
      Cmd += " C1.Nome as Consultor, ";
      Cmd += " C2.Nome as Executor, ";
      Cmd += " ChatAssuntos.Nome as Assunto ";
      // ChatConsultores is joined twice: C1 for the task's owner and C2 for its executor.
      Cmd += " from ChatTarefas, ChatChaters, ChatTarefasDinamica, ChatConsultores C1, ChatConsultores C2, ChatAssuntos ";
      Cmd += " where ChatTarefas.Status = 'A' ";
      Cmd += "   and (ChatTarefas.Consultor between '"  + SqlTexto(consultorInf.Trim()) + "' and '" + SqlTexto(consultorSup.Trim()) + "'   or ";
      Cmd += "        ChatTarefas.Executor between  '"  + SqlTexto(consultorInf.Trim()) + "' and '" + SqlTexto(consultorSup.Trim()) + "') ";
      Cmd += "   and ChatTarefas.Chater    between '"  + SqlTexto(chaterInf.Trim())    + "' and '" + SqlTexto(chaterSup.Trim())    + "' ";
      Cmd += "   and ChatChaters.Codigo = ChatTarefas.Chater ";
      Cmd += "   and ChatTarefasDinamica.Tarefa = ChatTarefas.Numero ";
      Cmd += "   and C1.Codigo = ChatTarefas.Consultor ";
      Cmd += "   and C2.Codigo = ChatTarefas.Executor ";
      Cmd += "   and ChatAssuntos.Codigo = ChatTarefas.Assunto ";
      if (origem.Equals("fmChatAtendimentos"))
      {
        // Support shows only tasks of type T; negotiations see every type.
        Cmd += " and ChatTarefas.Tipo = 'T' ";
      }
      // Ordering by task and then step number keeps each task's steps together, in sequence.
      Cmd += "   order by 1, 2";
      PesquisaDAL.Pesquisar(Cmd, ds);
      // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
      // rebound straight to a new source.
      CmTarefas.DataSource = null;
      CmTarefas.DataSource = ds;
      CmTarefas.DataMember = "Pesquisa";
      ds.Dispose();
    }

    /// <summary>
    /// Fills the appointments grid with open appointments in both ranges.
    /// </summary>
    private void MostrarAgendas(string consultorInf, string consultorSup, string chaterInf, string chaterSup)
    {
      DataSet ds = new DataSet();
      string Cmd = " select  top 50 ";
      Cmd += "ChatAgendas.Numero as Agenda, ";
      Cmd += "ChatAgendas.Data as Data, ";
      Cmd += "ChatChaters.Codigo as Chater, ";
      Cmd += "ChatChaters.Nome as 'Nome do Chater', ";
      Cmd += "ChatConsultores.Nome as Consultor, ";
      Cmd += "ChatAgendas.Detalhamento as Detalhes ";
      Cmd += "from ChatAgendas, ChatChaters, ChatConsultores ";
      // Only status "A"; an appointment finished with "F" in cmEncerrar_Click leaves this grid.
      Cmd += "where ChatAgendas.Status     = 'A' ";
      Cmd += "  and ChatAgendas.Consultor  between '" + SqlTexto(consultorInf.Trim()) + "' and '" + SqlTexto(consultorSup.Trim()) + "' ";
      Cmd += "  and ChatAgendas.Chater     between '" + SqlTexto(chaterInf.Trim()) + "' and '" + SqlTexto(chaterSup.Trim()) + "' ";
      Cmd += "  and ChatChaters.Codigo     = ChatAgendas.Chater ";
      Cmd += "  and ChatConsultores.Codigo = ChatAgendas.Consultor ";
      // Ascending date with top 50 keeps the 50 earliest open appointments.
      Cmd += "order by ChatAgendas.Data ";
      PesquisaDAL.Pesquisar(Cmd, ds);
      // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
      // rebound straight to a new source.
      CmAgenda.DataSource = null;
      CmAgenda.DataSource = ds;
      CmAgenda.DataMember = "Pesquisa";
      ds.Dispose();
    }

    /// <summary>
    /// Fills two grids for the chater's latest three SC orders: their step history in cmDinamica
    /// and their items in cmPedidos.
    /// </summary>
    private void MostrarPedidos(string chater)
    {
      DataSet ds = new DataSet();
      ds.Clear();
      string Cmd = "";
      Cmd += "select Pedidos.Codigo as Pedido, ";
      Cmd += "       PedidosDinamica.Numero as Dinâmica, ";
      Cmd += "       PedidosDinamica.Datta as Data, ";
      Cmd += "       Operadores.Nome as 'Nome d Operador', ";
      Cmd += "       case ";
      // The letters A and F become words; any other letter is shown as stored.
      Cmd += "         when PedidosDinamica.Estatus = 'A' then 'Aberto' ";
      Cmd += "         when PedidosDinamica.Estatus = 'F' then 'Fechado' ";
      Cmd += "         else PedidosDinamica.Estatus ";
      Cmd += "       end as Status, ";
      Cmd += "       PedidosDinamica.Evento, ";
      Cmd += "       PedidosDinamica.Posicao, ";
      Cmd += "       PedidosDinamica.Observacao ";
      Cmd += "  from Pedidos, PedidosDinamica, PcpPosicoes, Operadores ";      
      // Both order queries are limited to the customer's three most recent SC orders by Datta.
      // Each one has to repeat the same subquery, or the two grids would list different orders.
      Cmd += " where Pedidos.Seq in ( ";  
      Cmd += "       select top 3 Seq ";
      Cmd += "         from Pedidos, PedidosClientes ";
      Cmd += "        where Pedidos.Fato = 'SC' ";
      Cmd += "          and PedidosClientes.SeqPedido = Pedidos.Seq ";
      Cmd += "          and PedidosClientes.Cliente = '" + SqlTexto(chater.Trim()) + "' ";
      Cmd += "          order by Pedidos.Datta desc) ";
      Cmd += "        and PedidosDinamica.SeqPedido = Pedidos.Seq ";
      // PcpPosicoes adds no column, but as an inner join it drops steps whose position code is
      // missing there.
      Cmd += "        and PcpPosicoes.Codigo        = PedidosDinamica.Posicao ";
      Cmd += "        and Operadores.Codigo         = PedidosDinamica.Responsavel ";
      Cmd += "   order by Pedidos.Codigo, PedidosDinamica.Numero ";

      PesquisaDAL.Pesquisar(Cmd, ds);
      // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
      // rebound straight to a new source.
      cmDinamica.DataSource = null;
      cmDinamica.DataSource = ds;
      cmDinamica.DataMember = "Pesquisa";
      ds.Dispose();

      // The items use their own DataSet, so the first grid keeps its table.
      DataSet ds2 = new DataSet();
      ds2.Clear();
      Cmd = "";
      Cmd += " select Pedidos.Codigo as Pedido, ";
      // Style 103 renders dates as dd/mm/yyyy text.
      Cmd += "             convert(char(10), Pedidos.Datta, 103) as Data,    ";
      Cmd += "             convert(char(10), Pedidos.DattaPrevEntrega, 103) as Entraga,    ";
      Cmd += "             case ";
      Cmd += "               when Pedidos.Estatus = 'A' then 'Aberto' ";
      Cmd += "               when Pedidos.Estatus = 'F' then 'Fechado' ";
      Cmd += "               else Pedidos.Estatus ";      
      Cmd += "             end as Status, ";
      Cmd += "             Pedidos.Filial, ";
      Cmd += "             Pedidos.Operador, ";
      Cmd += "             PedidosItens.Alternativo as Produto, ";
      Cmd += "             PedidosItens.Nome, ";
      Cmd += "             PedidosItens.Unidade, ";
      Cmd += "             PedidosItens.QPedida as 'Quant Pedida',    ";
      // Balance is the quantity ordered less what was shipped and what was cancelled. For example,
      // 10 ordered, 4 shipped and 1 cancelled gives 5.
      Cmd += "             (PedidosItens.QPedida - PedidosItens.QExpedida - PedidosItens.QCancelada) as 'Quant Saldo',   ";
      Cmd += "             case ";
      // N, B and C map to their labels; any other type gets the default label.
      Cmd += "               when Pedidos.Tipo = 'N' then 'Nomal' ";
      Cmd += "               when Pedidos.Tipo = 'B' then 'BackOrder' ";
      Cmd += "               when Pedidos.Tipo = 'C' then 'Coleta' ";
      Cmd += "               else 'Nomrmal' ";   
      Cmd += "             end as 'Tipo Pedido', ";
      Cmd += "             PedidosClientes.Vendedor ";
      // PedidosClientes is joined here to supply the Vendedor column.
      Cmd += "    from Pedidos, PedidosItens, PedidosClientes ";      
      Cmd += "   where Pedidos.Seq in ( ";
      Cmd += "         select top 3 Seq ";
      Cmd += "           from Pedidos, PedidosClientes ";
      Cmd += "          where Pedidos.Fato = 'SC' ";
      Cmd += "            and PedidosClientes.SeqPedido = Pedidos.Seq ";
      Cmd += "            and PedidosClientes.Cliente = '" + SqlTexto(chater.Trim()) + "' ";
      Cmd += "       order by Pedidos.Datta desc) ";
      Cmd += "      and PedidosItens.SeqPedido = Pedidos.Seq ";
      Cmd += "      and PedidosClientes.SeqPedido = Pedidos.Seq ";
      Cmd += " order by Pedidos.Codigo, PedidosItens.Item ";
      PesquisaDAL.Pesquisar(Cmd, ds2);
      // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
      // rebound straight to a new source.
      cmPedidos.DataSource = null;
      cmPedidos.DataSource = ds2;
      cmPedidos.DataMember = "Pesquisa";
      ds2.Dispose();
    }

    private void cmSair_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Reacts to the selected text. Pesquisar and Listar both open the contact search, while
		/// Tarefas and Agendar open modal forms. SelectedIndexChanged fires only on a change, so
		/// picking the same entry twice in a row does nothing the second time.
		/// </summary>
		private void cmFuncoes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string funcao = CmFuncoes.Text;
			if (funcao.Equals("Pesquisar")) 
			{
				Pesquisa();
			}
			if (funcao.Equals("Listar"))    
			{
				Pesquisa();
			}
      if (funcao.Equals("Tarefas"))
      {
        FmChatTarefas cmTarefas = new FmChatTarefas();
        cmTarefas.ShowDialog();
        cmTarefas.Dispose();
      }
			if (funcao.Equals("Agendar")) 
			{
        FmChatAgendas cmAgendas = new FmChatAgendas();
        cmAgendas.ShowDialog();
        cmAgendas.Dispose();
      }
		}

    /// <summary>
    /// Runs the same three consultor-filtered queries as cmNumeroAgenda_Enter and the end of Load.
    /// </summary>
    private void Mostragem()
    {
      // Vai mostrar os as ultimos andamentos,
      MostrarAtendimentos(consultor.Codigo, consultor.Codigo, "", "zzz");
      MostrarTarefas(consultor.Codigo, consultor.Codigo, "", "zzz");
      MostrarAgendas(consultor.Codigo, consultor.Codigo, "", "zzz");
    }

    /// <summary>
    /// Opens the generic contact search as a modal dialog, sized by the DAL, and disposes it after
    /// it closes.
    /// </summary>
    private void Pesquisa()
    {
      FmPesquisa cmPesquisa = new FmPesquisa(ChatContatoDAL.GetNome(), ChatContatoDAL.GetTelaPermissao(), ChatContatoDAL.GetQuery(), dal.GetLargura(), dal.GetAltura());
      cmPesquisa.ShowDialog();

      if (!cmPesquisa.GetRetorno().Equals(""))
      {
      }
      cmPesquisa.Dispose();
    }

    /// <summary>
    /// Copies the clicked row's appointment number into the appointment field and moves focus
    /// there.
    /// </summary>
    private void cmAgenda_Click(object sender, System.EventArgs e)
    {
      // Set to "0" first, so a click with no current row leaves no older number behind.
      CmNumeroAgenda.Text = 0.ToString();
      // CurrentRow is null when the grid has no rows.
      if (CmAgenda.CurrentRow == null) return;
      int linha = CmAgenda.CurrentRow.Index;
      // CurrentRow.Index is always below RowCount, so this check never returns.
      if (linha > CmAgenda.RowCount) return;
      // The first grid column is the appointment number, as set by the select in MostrarAgendas.
      agendaAgendada = int.Parse(CmAgenda.CurrentRow.Cells[0].Value.ToString());
      CmNumeroAgenda.Text = agendaAgendada.ToString();
      // Focus fires cmNumeroAgenda_Enter, and leaving the field later runs cmNumeroAgenda_Leave,
      // which clears agendaAgendada and reloads it from this number.
      CmNumeroAgenda.Focus();
      return;
    }

    /// <summary>
    /// Lists the chater's receivables and payables issued since cmDesde in one view, filtered by
    /// open or liquidated, and sums open and overdue totals for each side plus the available
    /// credit.
    /// </summary>
    private void MostragemFicha()
    {
      // limite, vencer and atraso belong to receivables; Svencer and Satraso to payables; dias
      // holds the current row's Atraso.
      decimal limite = 0;
      decimal vencer = 0;
      decimal atraso = 0;
      decimal Svencer = 0;
      decimal Satraso = 0;
      decimal dias = 0;

      string situacao = "A";
      // "X" stands for a Situacao value no title is expected to have. With both boxes unchecked,
      // the query returns no rows instead of dropping the filter.
      string filtro1 = "X";
      string filtro2 = "X";
      if (cmAberto.Checked)
      {
        // "A" keeps open titles.
        filtro1 = "A";
      }
      if (cmLiquidado.Checked)
      {
        // "L" keeps liquidated titles.
        filtro2 = "L";
      }
      DateTime dataEmissao = cmDesde.Value;

      DataSet ds;
      ds = new DataSet();
      ds.Clear();
      string Cmd = "";
      // The literal 'Rec' or 'Pag' tags each row's side, and the loop below branches on it.
      Cmd += " select 'Rec' as RP, ";
      Cmd += "       CReceber.Seq, ";
      Cmd += "       CReceber.Empresa, ";
      Cmd += "       CReceber.Filial, ";
      Cmd += "       CReceber.Numero, ";
      Cmd += "       CReceber.Parcela, ";
      Cmd += "       CReceber.Especie, ";
      Cmd += "       case ";
      Cmd += "           when CReceber.Situacao = 'A' then 'Aberto' ";
      Cmd += "           else 'Fechado' ";
      Cmd += "       end as Situacao, ";
      Cmd += "       CReceber.Motivo, ";
      Cmd += "       CReceber.Posicao, ";
      Cmd += "       CReceber.VrProposto, ";
      // Style 103 renders dates as dd/mm/yyyy text.
      Cmd += "       convert (char(10), CReceber.DattaVenc, 103) as DattaVenc, ";
      Cmd += "       convert (char(10), CReceber.DattaProposta, 103) as DattaProposta, ";
      Cmd += "       convert (char(10), CReceber.DattaEmissao, 103) as DattaEmissao, ";
      Cmd += "       convert (char(10), CReceber.DattaPag, 103) as DattaPag, ";
      Cmd += "       CReceber.Portador, ";
      Cmd += "       CReceber.Natureza, ";
      Cmd += "       CReceber.Vendedor, ";
      Cmd += "       case ";
      // An open receivable counts days from DattaProposta to today; a paid one counts days from
      // DattaProposta to DattaPag, and only when that difference is positive, otherwise 0. For
      // example, DattaProposta on the 10th and today the 25th with no payment gives 15.
      Cmd += "         when CReceber.DattaPag is null and datediff(DAY, CReceber.DattaProposta, getdate()) > 0 then datediff(DAY, CReceber.DattaProposta, getdate()) ";
      Cmd += "         when CReceber.DattaPag is not null and datediff(DAY, CReceber.DattaProposta, CReceber.DattaPag) > 0 then datediff(DAY, CReceber.DattaProposta, CReceber.DattaPag) ";
      Cmd += "         else 0 ";
      Cmd += "         end as Atraso, ";
      Cmd += "       CReceber.Texto, ";
      Cmd += "       CatCredito.Limite as Limite ";
      Cmd += "  from ChatChaters, CReceber, Clientes, CatCredito ";
      Cmd += " where ChatChaters.Codigo    = '" + SqlTexto(CmCodigoChater.Text.Trim()) + "' ";
      // The chater reaches its titles through Clifor; a chater whose Clifor matches no title
      // returns no rows.
      Cmd += "   and CReceber.Cliente      = ChatChaters.Clifor ";
      Cmd += "   and (CReceber.Situacao = '" + filtro1.Trim() + "' or CReceber.Situacao = '" + filtro2.Trim() + "') ";
      // The date comes from the picker's display text, so the database has to read it in the
      // client's short date format.
      Cmd += "   and (CReceber.DattaEmissao >= '" + SqlTexto(cmDesde.Text) + "') ";
      Cmd += "   and Clientes.Codigo = CReceber.Cliente ";
      // As an inner join, a customer with no credit category yields no receivable rows.
      Cmd += "   and CatCredito.Codigo = Clientes.CategCredito ";

      string Cmd2 = "";
      Cmd2 += " select 'Pag' as RP, ";
      Cmd2 += "      CPagar.Seq, ";
      Cmd2 += "      CPagar.Empresa, ";
      Cmd2 += "      CPagar.Filial, ";
      Cmd2 += "      CPagar.Numero, ";
      Cmd2 += "      CPagar.Parcela, ";
      Cmd2 += "      CPagar.Especie, ";
      Cmd2 += "      case ";
      Cmd2 += "          when CPagar.Situacao = 'A' then 'Aberto' ";
      Cmd2 += "          else 'Fechado' ";
      Cmd2 += "      end as Situacao, ";
      Cmd2 += "      CPagar.Motivo, ";
      Cmd2 += "      CPagar.Posicao, ";
      Cmd2 += "      CPagar.VrProposto, ";
      Cmd2 += "      convert (char(10), CPagar.DattaVenc, 103) as DattaVenc, ";
      Cmd2 += "      convert (char(10), CPagar.DattaProposta, 103) as DattaProposta, ";
      Cmd2 += "      convert (char(10), CPagar.DattaEmissao, 103) as DattaEmissao, ";
      Cmd2 += "      convert (char(10), CPagar.DattaPag, 103) as DattaPag, ";
      Cmd2 += "      CPagar.Portador, ";
      Cmd2 += "      CPagar.Natureza, ";
      // Comprador is aliased as Vendedor so payable rows fit the same columns as receivables.
      Cmd2 += "      CPagar.Comprador as Vendedor, ";
      Cmd2 += "      case ";
      // For payables the paid branch measures DattaProposta to DattaPag, the same as the
      // receivable query, so payment after the proposed date is what counts as delay here.
      // Proposed on the 10th and paid on the 14th gives 4.
      Cmd2 += "        when CPagar.DattaPag is null and datediff(DAY, CPagar.DattaProposta, getdate()) > 0 then datediff(DAY, CPagar.DattaProposta, getdate()) ";
      Cmd2 += "        when CPagar.DattaPag is not null and datediff(DAY, CPagar.DattaProposta, CPagar.DattaPag) > 0 then datediff(DAY, CPagar.DattaProposta, CPagar.DattaPag) ";
      Cmd2 += "        else 0 ";
      Cmd2 += "        end as Atraso, ";
      Cmd2 += "      CPagar.Texto, ";
      Cmd2 += "      CatCredito.Limite as Limite ";
      Cmd2 += " from ChatChaters, CPagar, Clientes, CatCredito ";
      Cmd2 += "where ChatChaters.Codigo  = '" + SqlTexto(CmCodigoChater.Text.Trim()) + "' ";
      // The supplier must also exist in Clientes with a credit category for its payables to
      // appear.
      Cmd2 += "  and CPagar.Fornecedor   = ChatChaters.Clifor ";
      Cmd2 += "  and Clientes.Codigo = CPagar.Fornecedor ";
      Cmd2 += "  and (CPagar.Situacao = '" + filtro1.Trim() + "' or CPagar.Situacao = '" + filtro2.Trim() + "') ";
      Cmd2 += "  and (CPagar.DattaEmissao >= '" + SqlTexto(cmDesde.Text) + "') ";
      Cmd2 += "  and CatCredito.Codigo = Clientes.CategCredito ";

      string Cmd3 = " union all ";
      string Cmd4 = " order by 4, 6, 7 ";
      string Cmd5 = "";
      // The receivable and payable selects must keep the same column list and order for union all
      // to work. "order by 4, 6, 7" refers to positions in that list: Filial, Parcela, Especie.
      // When neither box is checked Cmd5 stays empty and the query text is empty.
      if (cmAPagar.Checked && cmAReceber.Checked)
      {
        // The order by is added once, after the second select, so it sorts the combined result.
        Cmd5 = Cmd + Cmd3 + Cmd2 + Cmd4;
      }
      if (cmAPagar.Checked && !cmAReceber.Checked)
      {
        Cmd5 = Cmd2 + Cmd4; 
      }
      if (!cmAPagar.Checked && cmAReceber.Checked)
      {
        Cmd5 = Cmd  + Cmd4;
      }
      PesquisaDAL.Pesquisar(Cmd5, ds);

      // Columns are rebuilt on each search, so repeated searches do not stack columns.
      cmFichaFinanceira.Columns.Clear();
      cmFichaFinanceira.Items.Clear();
      // Fifteen columns, matching the order in which sub-items are added below.
      cmFichaFinanceira.Columns.Add("R/P", 40, System.Windows.Forms.HorizontalAlignment.Left);
      cmFichaFinanceira.Columns.Add("Filial", 40, System.Windows.Forms.HorizontalAlignment.Left);
      cmFichaFinanceira.Columns.Add("Número", 50, System.Windows.Forms.HorizontalAlignment.Right);
      cmFichaFinanceira.Columns.Add("Parc", 40, System.Windows.Forms.HorizontalAlignment.Left);
      cmFichaFinanceira.Columns.Add("Espécie", 60, System.Windows.Forms.HorizontalAlignment.Left);
      cmFichaFinanceira.Columns.Add("Sit.", 60, System.Windows.Forms.HorizontalAlignment.Left);
      cmFichaFinanceira.Columns.Add("Valor", 60, System.Windows.Forms.HorizontalAlignment.Right);
      cmFichaFinanceira.Columns.Add("Venc", 70, System.Windows.Forms.HorizontalAlignment.Left);
      cmFichaFinanceira.Columns.Add("Data Pag", 70, System.Windows.Forms.HorizontalAlignment.Left);
      cmFichaFinanceira.Columns.Add("Carteira", 50, System.Windows.Forms.HorizontalAlignment.Left);
      cmFichaFinanceira.Columns.Add("Nat.", 60, System.Windows.Forms.HorizontalAlignment.Left);
      cmFichaFinanceira.Columns.Add("Vendedor", 60, System.Windows.Forms.HorizontalAlignment.Left);
      cmFichaFinanceira.Columns.Add("Atraso", 40, System.Windows.Forms.HorizontalAlignment.Right);      
      cmFichaFinanceira.Columns.Add("Emissão", 60, System.Windows.Forms.HorizontalAlignment.Left);
      cmFichaFinanceira.Columns.Add("Texto", 350, System.Windows.Forms.HorizontalAlignment.Left);      

      DataTable dt = ds.Tables["Pesquisa"];

      // The dt != null test ends the loop at once when the DataSet holds no table named
      // "Pesquisa".
      for (int i = 0; dt != null && i < dt.Rows.Count; i++)
      {
        DataRow dr = dt.Rows[i];

        string recPag = dr["RP"].ToString();
        System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(dr["RP"].ToString());
        item.SubItems.Add(dr["Filial"].ToString());
        item.SubItems.Add(dr["Numero"].ToString());
        item.SubItems.Add(dr["Parcela"].ToString());
        item.SubItems.Add(dr["Especie"].ToString());
        item.SubItems.Add(dr["Situacao"].ToString());
        item.SubItems.Add(dr["VrProposto"].ToString());
        item.SubItems.Add(dr["DattaProposta"].ToString());
        item.SubItems.Add(dr["DattaPag"].ToString());
        item.SubItems.Add(dr["Portador"].ToString());
        item.SubItems.Add(dr["Natureza"].ToString());
        item.SubItems.Add(dr["Vendedor"].ToString());
        item.SubItems.Add(dr["Atraso"].ToString());
        item.SubItems.Add(dr["DattaEmissao"].ToString());
        item.SubItems.Add(dr["Texto"].ToString());


				// Situacao holds the text "Aberto" or "Fechado" from the query's case expression,
				// not the raw letter.
				situacao = dr["Situacao"].ToString();
        // Atraso always comes back as an integer from the query, with 0 in place of no delay, so
        // the parse does not meet an empty value.
        dias      = decimal.Parse(dr["Atraso"].ToString());
        if (recPag.Equals("Rec"))
        {
          // Only the first column of receivable rows is coloured.
          item.SubItems[0].ForeColor = System.Drawing.Color.DarkGreen;
          // Every receivable row carries the same CatCredito.Limite through the join, so
          // overwriting it on each row keeps the customer's single limit.
          limite = decimal.Parse(dr["Limite"].ToString());
          if (situacao.Equals("Aberto"))
          {
            // Open receivables add to vencer whatever their delay.
            vencer  += decimal.Parse(dr["VrProposto"].ToString());
            // A title counts as overdue only while open and with Atraso above zero. Its value adds
            // to both the open total and the overdue total, so the overdue total is always part of
            // the open one.
            if (dias > 0) { atraso  += decimal.Parse(dr["VrProposto"].ToString()); }
          }
        }
        else
        {
          if (situacao.Equals("Aberto"))
          {
            // Payables are summed the same way into their own totals and never touch the limit.
            Svencer += decimal.Parse(dr["VrProposto"].ToString());
            if (dias > 0) { Satraso += decimal.Parse(dr["VrProposto"].ToString()); }
          }
        }

        cmFichaFinanceira.Items.Add(item);
      }


      ds.Dispose();

      // With open receivables of 700 and 500, the first with Atraso 3, vencer shows 1200 and
      // atraso 700.
      cmReceberAberto.Text    = vencer.ToString();
      cmReceberAtraso.Text    = atraso.ToString() ;
      cmPagarAberto.Text      = Svencer.ToString();
      cmPagarAtraso.Text      = Satraso.ToString();
      // Available limit is the credit limit minus the open receivables only. Payables do not enter
      // it. With a limit of 5000 and 1200 open, this shows 3800. The limit comes from the last
      // receivable row read, so it stays 0 when no receivable rows come back.
      cmLimiteDisponivel.Text = (limite - vencer).ToString();

    }

    private void MostragemExtrato()
    {
      // "XX" stands for a Fato value that matches nothing, so an unchecked Venda or Compra box
      // removes its pair of note types from the filter.
      string filtro1 = "XX";
      string filtro2 = "XX";
      string filtro3 = "XX";
      string filtro4 = "XX";

      // Venda adds SC and EC and Compra adds EF and SF; with both unchecked all four filters stay
      // "XX" and no note matches.
      if (cmVenda.Checked) { filtro1 = "SC"; filtro2 = "EC"; }
      if (cmCompra.Checked) { filtro3 = "EF"; filtro4 = "SF"; }

      DateTime dataEmissao = cmDesde.Value;

			DataSet ds = new DataSet();
			ds.Clear();
			string SQL = ""; 
			// distinct drops only rows equal in every column, so a note item linked to two
			// CReceber titles still shows twice because Titulo differs.
			SQL += " select distinct ";
      SQL += "       MV.Serie, ";
      SQL += "       MV.Numero, ";
      // An item with no linked order item shows a blank order code.
      SQL += "       coalesce(Pedidos.Codigo, ' ') as Pedido, ";
      SQL += "       MV.Fato,  ";
      SQL += "       convert(char(10), MV.DattaEmissao, 103) as DattaEmissao, ";
			SQL += "       MV.Filial, ";
			SQL += "       MV.CPG, ";
			SQL += "       CPG.Nome as CPGNome, ";
      SQL += "       MVClientes.Vendedor, ";
      SQL += "       MVItens.Seq, ";
      SQL += "       MVItens.Item, ";
      SQL += "       MVItens.Alternativo, ";
      SQL += "       MVItens.Nome, ";
      // Quantity and unit price are cast to decimal(12,4), so they show four decimals.
      SQL += "       convert(decimal(12,4), MVItens.Quantidade) as Quantidade, ";
      SQL += "       convert(decimal(12,4), MVItens.PrecoUnit) as PrecoUnit, ";
      SQL += "       MVItens.Valor, ";
      SQL += "       MVItens.SeqPedidoItem, ";

      SQL += "       case ";
      SQL += "           when MV.Estatus = 'N' then ' ' ";
      SQL += "           else 'Cancel.' ";
      SQL += "       end as Status, ";

      SQL += "       case ";
      SQL += "           when MV.Destinacao = 'I' then 'Indust. ' ";
      SQL += "           when MV.Destinacao = 'C' then 'Consumo. ' ";
      SQL += "           else 'Revenda' ";
      SQL += "       end as Destinacao, ";

      SQL += "       case ";
      SQL += "           when MV.TipoNota = 'S' then 'Simb. ' ";
      SQL += "           when MV.TipoNota = 'R' then 'Remessa' ";
      SQL += "           else ' ' ";
      SQL += "       end as TipoNota, ";

      SQL += "       coalesce(MVTransp.Nome, ' ') as Transportadora, ";
      SQL += "       coalesce(convert(char(10), MVTransp.DattaPrevEntrega, 103), ' ') as PrevEnt, ";
      // Notes with no receivable title show 0.
      SQL += "       coalesce(CReceber.Numero, 0) as Titulo ";


      // The nested parentheses chain the joins outward from MV, while ChatChaters is a plain comma
      // join restricted in the where clause.
      SQL += "  from ChatChaters, (((((MV ";
			SQL += " inner  join MVItens ";
      SQL += "    on   MVItens.SeqNota = MV.Seq) ";
			SQL += " left join PedidosItens ";
      SQL += "   on   MVItens.SeqPedidoItem = PedidosItens.seq ";
			SQL += " left join Pedidos ";
      SQL += "   on   PedidosItens.SeqPedido = Pedidos.seq ";
      SQL += "  left  join MVClientes ";
      SQL += "   on   MVClientes.SeqNota = MV.Seq) ";
      SQL += "  left join MVTransp ";
      SQL += "   on   MVTransp.SeqNota = MV.Seq) ";
      SQL += "  left join CReceber ";
      SQL += "  on   CReceber.SeqNota = MV.Seq) ";
      SQL += "  left join CPG ";
      SQL += "  on   CPG.Codigo = MV.CPG) ";

      // As in MostragemFicha, the cut-off date comes from the picker's display text.
      SQL += " where (MV.DattaEmissao >= '" + SqlTexto(cmDesde.Text) + "') ";
      SQL += "  and ChatChaters.Codigo = '" + SqlTexto(CmCodigoChater.Text.Trim()) + "' ";
			// MVClientes is left-joined, but this condition needs a matching row, so notes without
			// one are left out.
			SQL += "  and MVClientes.Cliente =  ChatChaters.Clifor ";
			// The four filters come from the checkboxes as fixed codes and go into the text
			// unquoted.
			SQL += "  and(MV.Fato = '" + filtro1 + "' or MV.Fato = '" + filtro2 + "' or MV.Fato = '" + filtro3 + "' or MV.Fato = '" + filtro4 + "') ";
			SQL += "  and MV.Estatus = 'N' ";
			// Column 5 is the emission date formatted as dd/mm/yyyy text, so the descending sort
			// orders by day first, not by true date order. Column 11 is the item number.
			SQL += " order by  5 DESC, 11 ASC ";
			PesquisaDAL.Pesquisar(SQL, ds);

      cmExtrato.Columns.Clear();
      cmExtrato.Items.Clear();
      // Sixteen columns, matching the order in which sub-items are added below.
      cmExtrato.Columns.Add("Nota", 100, System.Windows.Forms.HorizontalAlignment.Left);
      cmExtrato.Columns.Add("Data", 100, System.Windows.Forms.HorizontalAlignment.Left);
      cmExtrato.Columns.Add("Prev Ent", 100, System.Windows.Forms.HorizontalAlignment.Left);      
      cmExtrato.Columns.Add("Vend", 40, System.Windows.Forms.HorizontalAlignment.Left);
      cmExtrato.Columns.Add("Título", 80, System.Windows.Forms.HorizontalAlignment.Right);
      cmExtrato.Columns.Add("Condição", 100, System.Windows.Forms.HorizontalAlignment.Left);      
      cmExtrato.Columns.Add("Produto", 100, System.Windows.Forms.HorizontalAlignment.Left);
      cmExtrato.Columns.Add("Nome Produto", 200, System.Windows.Forms.HorizontalAlignment.Left);
      cmExtrato.Columns.Add("Quant", 60, System.Windows.Forms.HorizontalAlignment.Right);
      cmExtrato.Columns.Add("Valor Unit", 60, System.Windows.Forms.HorizontalAlignment.Right);
      cmExtrato.Columns.Add("Valor Tot", 60, System.Windows.Forms.HorizontalAlignment.Right);
      cmExtrato.Columns.Add("Status", 40, System.Windows.Forms.HorizontalAlignment.Left);
      cmExtrato.Columns.Add("Destinação", 50, System.Windows.Forms.HorizontalAlignment.Left);
      cmExtrato.Columns.Add("Tipo Nota", 50, System.Windows.Forms.HorizontalAlignment.Left);
      cmExtrato.Columns.Add("Pedido", 80, System.Windows.Forms.HorizontalAlignment.Left);
      cmExtrato.Columns.Add("Transportadora", 50, System.Windows.Forms.HorizontalAlignment.Left);

			DataTable dt = ds.Tables["Pesquisa"];
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				DataRow dr = dt.Rows[i];
        string fato  = dr["Fato"].ToString().Trim();
        // The note column joins Fato, Serie and Numero with spaces, for example "SC 1 123".
        string serie = dr["Fato"].ToString().Trim() + " " + dr["Serie"].ToString().Trim() + " " + dr["Numero"].ToString();
        // Payment condition shows as code followed by name.
        string cpg   = dr["CPG"].ToString().Trim()  + " " + dr["CPGNome"].ToString().Trim();
        System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(serie);
        item.SubItems.Add(dr["DattaEmissao"].ToString());
        item.SubItems.Add(dr["PrevEnt"].ToString());
        item.SubItems.Add(dr["Vendedor"].ToString());
        item.SubItems.Add(dr["Titulo"].ToString());
        item.SubItems.Add(cpg);
        item.SubItems.Add(dr["Alternativo"].ToString());
        item.SubItems.Add(dr["Nome"].ToString());
        item.SubItems.Add(dr["Quantidade"].ToString());
        item.SubItems.Add(dr["PrecoUnit"].ToString());
        item.SubItems.Add(dr["Valor"].ToString());
        item.SubItems.Add(dr["Status"].ToString());
        item.SubItems.Add(dr["Destinacao"].ToString());
        item.SubItems.Add(dr["TipoNota"].ToString());
        item.SubItems.Add(dr["Pedido"].ToString());
        item.SubItems.Add(dr["Transportadora"].ToString());
        // Notes of type SC and EC, the sale pair selected by cmVenda, are shown in green. This
        // matches the green used for receivables in the financial sheet.
        if (fato.Equals("SC") || fato.Equals("EC"))
        { 
              item.SubItems[0].ForeColor = System.Drawing.Color.DarkGreen;
        }
        // The table is rebuilt on every search, since Items was cleared above.
        cmExtrato.Items.Add(item);
      }
			ds.Dispose();
		}

    /// <summary>
    /// Doubles single quotes so a value can sit inside a T-SQL string literal built by
    /// concatenation. A null value passes through unchanged.
    /// </summary>
    private static string SqlTexto(string valor)
    {
      if (valor == null) return valor;
      return valor.Replace("'", "''");
    }

    /// <summary>
    /// components holds the tooltip, error provider and Relogio, so disposing it also stops the
    /// minute timer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds, places and wires the controls. Relogio's 60000 ms interval, KeyPreview, and the
    /// MaxLength of 60 on CmContatados, all set here, are what the minute count, the Enter and
    /// Escape keys and the save-time trimming depend on.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.DataGridViewCellStyle estiloAgenda = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle estiloTarefas = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle estiloAtendimentos = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle estiloDinamica = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle estiloPedidos = new System.Windows.Forms.DataGridViewCellStyle();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.CmFuncoes = new System.Windows.Forms.ComboBox();
      this.cmTip = new System.Windows.Forms.ToolTip(this.components);
      this.CmCodigoChater = new System.Windows.Forms.TextBox();
      this.CmNumeroAgenda = new System.Windows.Forms.TextBox();
      this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
      this.CmContatados = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.CmAssuntos = new System.Windows.Forms.ComboBox();
      this.CmDetalhamento = new System.Windows.Forms.TextBox();
      this.CmDuracao = new System.Windows.Forms.Label();
      this.CmSair = new System.Windows.Forms.Button();
      this.CmEncerrar = new System.Windows.Forms.Button();
      this.Relogio = new System.Windows.Forms.Timer(this.components);
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.CmAgenda = new System.Windows.Forms.DataGridView();
      this.CmTarefas = new System.Windows.Forms.DataGridView();
      this.CmAtendimentos = new System.Windows.Forms.DataGridView();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.cmPedido = new System.Windows.Forms.CheckBox();
      this.cmExtrato = new System.Windows.Forms.ListView();
      this.cmCompra = new System.Windows.Forms.CheckBox();
      this.cmVenda = new System.Windows.Forms.CheckBox();
      this.cmLimiteDisponivel = new System.Windows.Forms.Label();
      this.label73 = new System.Windows.Forms.Label();
      this.cmPagarAtraso = new System.Windows.Forms.Label();
      this.label71 = new System.Windows.Forms.Label();
      this.cmPagarAberto = new System.Windows.Forms.Label();
      this.label69 = new System.Windows.Forms.Label();
      this.cmReceberAtraso = new System.Windows.Forms.Label();
      this.label67 = new System.Windows.Forms.Label();
      this.cmReceberAberto = new System.Windows.Forms.Label();
      this.label65 = new System.Windows.Forms.Label();
      this.label56 = new System.Windows.Forms.Label();
      this.cmDesde = new System.Windows.Forms.DateTimePicker();
      this.cmAberto = new System.Windows.Forms.CheckBox();
      this.cmLiquidado = new System.Windows.Forms.CheckBox();
      this.cmAPagar = new System.Windows.Forms.CheckBox();
      this.cmAReceber = new System.Windows.Forms.CheckBox();
      this.cmPesquisarFichaFinanceira = new System.Windows.Forms.Button();
      this.cmFichaFinanceira = new System.Windows.Forms.ListView();
      this.tabPage3 = new System.Windows.Forms.TabPage();
      this.cmDinamica = new System.Windows.Forms.DataGridView();
      this.cmPedidos = new System.Windows.Forms.DataGridView();
      this.label22 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.CmResultados = new System.Windows.Forms.ComboBox();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.CmChaterNome = new System.Windows.Forms.TextBox();
      ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
      this.tabControl1.SuspendLayout();
      this.tabPage1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.CmAgenda)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.CmTarefas)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.CmAtendimentos)).BeginInit();
      this.tabPage2.SuspendLayout();
      this.tabPage3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cmDinamica)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmPedidos)).BeginInit();
      this.SuspendLayout();
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "Código";
      // 
      // columnHeader2
      // 
      this.columnHeader2.Text = "Nome";
      // 
      // CmFuncoes
      // 
      this.CmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.CmFuncoes.FormattingEnabled = true;
      this.CmFuncoes.Location = new System.Drawing.Point(872, 17);
      this.CmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
      this.CmFuncoes.Name = "CmFuncoes";
      this.CmFuncoes.Size = new System.Drawing.Size(226, 23);
      this.CmFuncoes.TabIndex = 15;
      this.CmFuncoes.TabStop = false;
      this.CmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
      // 
      // cmTip
      // 
      this.cmTip.IsBalloon = true;
      this.cmTip.ShowAlways = true;
      // 
      // CmCodigoChater
      // 
      this.CmCodigoChater.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.CmCodigoChater.Location = new System.Drawing.Point(221, 17);
      this.CmCodigoChater.MaxLength = 20;
      this.CmCodigoChater.Name = "CmCodigoChater";
      this.CmCodigoChater.Size = new System.Drawing.Size(106, 20);
      this.CmCodigoChater.TabIndex = 3;
      this.cmTip.SetToolTip(this.CmCodigoChater, "Entre com o código do chater.");
      this.CmCodigoChater.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmCodigoChater_KeyDown);
      this.CmCodigoChater.Leave += new System.EventHandler(this.cmChater_Leave);
      // 
      // CmNumeroAgenda
      // 
      this.CmNumeroAgenda.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.CmNumeroAgenda.Location = new System.Drawing.Point(87, 17);
      this.CmNumeroAgenda.MaxLength = 6;
      this.CmNumeroAgenda.Name = "CmNumeroAgenda";
      this.CmNumeroAgenda.Size = new System.Drawing.Size(46, 20);
      this.CmNumeroAgenda.TabIndex = 1;
      this.CmNumeroAgenda.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.cmTip.SetToolTip(this.CmNumeroAgenda, "Entre com o código do chater.");
      this.CmNumeroAgenda.Enter += new System.EventHandler(this.cmNumeroAgenda_Enter);
      this.CmNumeroAgenda.Leave += new System.EventHandler(this.cmNumeroAgenda_Leave);
      // 
      // cmErro
      // 
      this.cmErro.ContainerControl = this;
      // 
      // CmContatados
      // 
      this.CmContatados.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.CmContatados.Location = new System.Drawing.Point(87, 42);
      this.CmContatados.MaxLength = 60;
      this.CmContatados.Name = "CmContatados";
      this.CmContatados.Size = new System.Drawing.Size(750, 21);
      this.CmContatados.TabIndex = 6;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.label2.Location = new System.Drawing.Point(600, 67);
      this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(40, 15);
      this.label2.TabIndex = 8;
      this.label2.Text = "Assunto";
      // 
      // CmAssuntos
      // 
      this.CmAssuntos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.CmAssuntos.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.CmAssuntos.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.CmAssuntos.FormattingEnabled = true;
      this.CmAssuntos.Location = new System.Drawing.Point(647, 67);
      this.CmAssuntos.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
      this.CmAssuntos.Name = "CmAssuntos";
      this.CmAssuntos.Size = new System.Drawing.Size(190, 23);
      this.CmAssuntos.TabIndex = 9;
      // 
      // CmDetalhamento
      // 
      this.CmDetalhamento.Location = new System.Drawing.Point(11, 67);
      this.CmDetalhamento.MaxLength = 4000;
      this.CmDetalhamento.Multiline = true;
      this.CmDetalhamento.Name = "CmDetalhamento";
      this.CmDetalhamento.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
      this.CmDetalhamento.Size = new System.Drawing.Size(571, 52);
      this.CmDetalhamento.TabIndex = 7;
      // 
      // CmDuracao
      // 
      this.CmDuracao.AutoSize = true;
      this.CmDuracao.Font = new System.Drawing.Font("Arial Narrow", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.CmDuracao.ForeColor = System.Drawing.Color.Red;
      this.CmDuracao.Location = new System.Drawing.Point(864, 67);
      this.CmDuracao.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.CmDuracao.Name = "CmDuracao";
      this.CmDuracao.Size = new System.Drawing.Size(53, 43);
      this.CmDuracao.TabIndex = 12;
      this.CmDuracao.Text = "00";
      // 
      // CmSair
      // 
      this.CmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.CmSair.Image = Visao.Properties.Resources.SAIR;
      this.CmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.CmSair.Location = new System.Drawing.Point(1014, 55);
      this.CmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
      this.CmSair.Name = "CmSair";
      this.CmSair.Size = new System.Drawing.Size(85, 64);
      this.CmSair.TabIndex = 14;
      this.CmSair.TabStop = false;
      this.CmSair.Text = "Sair";
      this.CmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.CmSair.UseVisualStyleBackColor = true;
      this.CmSair.Click += new System.EventHandler(this.cmSair_Click);
      // 
      // CmEncerrar
      // 
      this.CmEncerrar.Image = Visao.Properties.Resources.ok;
      this.CmEncerrar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.CmEncerrar.Location = new System.Drawing.Point(926, 55);
      this.CmEncerrar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
      this.CmEncerrar.Name = "CmEncerrar";
      this.CmEncerrar.Size = new System.Drawing.Size(85, 64);
      this.CmEncerrar.TabIndex = 13;
      this.CmEncerrar.Text = "Encerrar";
      this.CmEncerrar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.CmEncerrar.UseVisualStyleBackColor = true;
      this.CmEncerrar.Click += new System.EventHandler(this.cmEncerrar_Click);
      // 
      // Relogio
      // 
      this.Relogio.Interval = 60000;
      this.Relogio.Tick += new System.EventHandler(this.Relogio_Tick);
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Controls.Add(this.tabPage2);
      this.tabControl1.Controls.Add(this.tabPage3);
      this.tabControl1.Location = new System.Drawing.Point(7, 126);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(1095, 506);
      this.tabControl1.TabIndex = 16;
      // 
      // tabPage1
      // 
      this.tabPage1.Controls.Add(this.CmAgenda);
      this.tabPage1.Controls.Add(this.CmTarefas);
      this.tabPage1.Controls.Add(this.CmAtendimentos);
      this.tabPage1.Location = new System.Drawing.Point(4, 24);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage1.Size = new System.Drawing.Size(1087, 478);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "Grades";
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // CmAgenda
      // 
      this.CmAgenda.AllowUserToAddRows = false;
      this.CmAgenda.AllowUserToDeleteRows = false;
      estiloAgenda.BackColor = System.Drawing.SystemColors.ControlLight;
      this.CmAgenda.AlternatingRowsDefaultCellStyle = estiloAgenda;
      this.CmAgenda.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.CmAgenda.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
      this.CmAgenda.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
      this.CmAgenda.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
      this.CmAgenda.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.CmAgenda.GridColor = System.Drawing.SystemColors.ButtonFace;
      this.CmAgenda.Location = new System.Drawing.Point(3, 327);
      this.CmAgenda.Name = "CmAgenda";
      this.CmAgenda.ReadOnly = true;
      this.CmAgenda.RowHeadersVisible = false;
      this.CmAgenda.RowTemplate.Height = 18;
      this.CmAgenda.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.CmAgenda.Size = new System.Drawing.Size(1078, 153);
      this.CmAgenda.TabIndex = 15;
      this.CmAgenda.TabStop = false;
      this.CmAgenda.Click += new System.EventHandler(this.cmAgenda_Click);
      // 
      // CmTarefas
      // 
      this.CmTarefas.AllowUserToAddRows = false;
      this.CmTarefas.AllowUserToDeleteRows = false;
      this.CmTarefas.AllowUserToOrderColumns = true;
      estiloTarefas.BackColor = System.Drawing.SystemColors.ControlLight;
      this.CmTarefas.AlternatingRowsDefaultCellStyle = estiloTarefas;
      this.CmTarefas.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.CmTarefas.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
      this.CmTarefas.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
      this.CmTarefas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.CmTarefas.GridColor = System.Drawing.SystemColors.ButtonFace;
      this.CmTarefas.Location = new System.Drawing.Point(3, 170);
      this.CmTarefas.Name = "CmTarefas";
      this.CmTarefas.ReadOnly = true;
      this.CmTarefas.RowHeadersVisible = false;
      this.CmTarefas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.CmTarefas.Size = new System.Drawing.Size(1078, 153);
      this.CmTarefas.TabIndex = 12;
      this.CmTarefas.TabStop = false;
      // 
      // CmAtendimentos
      // 
      this.CmAtendimentos.AllowUserToAddRows = false;
      this.CmAtendimentos.AllowUserToDeleteRows = false;
      this.CmAtendimentos.AllowUserToOrderColumns = true;
      estiloAtendimentos.BackColor = System.Drawing.SystemColors.ControlLight;
      this.CmAtendimentos.AlternatingRowsDefaultCellStyle = estiloAtendimentos;
      this.CmAtendimentos.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.CmAtendimentos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
      this.CmAtendimentos.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
      this.CmAtendimentos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.CmAtendimentos.GridColor = System.Drawing.SystemColors.ButtonFace;
      this.CmAtendimentos.Location = new System.Drawing.Point(3, 13);
      this.CmAtendimentos.Name = "CmAtendimentos";
      this.CmAtendimentos.ReadOnly = true;
      this.CmAtendimentos.RowHeadersVisible = false;
      this.CmAtendimentos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.CmAtendimentos.Size = new System.Drawing.Size(1078, 153);
      this.CmAtendimentos.TabIndex = 11;
      this.CmAtendimentos.TabStop = false;
      // 
      // tabPage2
      // 
      this.tabPage2.Controls.Add(this.cmPedido);
      this.tabPage2.Controls.Add(this.cmExtrato);
      this.tabPage2.Controls.Add(this.cmCompra);
      this.tabPage2.Controls.Add(this.cmVenda);
      this.tabPage2.Controls.Add(this.cmLimiteDisponivel);
      this.tabPage2.Controls.Add(this.label73);
      this.tabPage2.Controls.Add(this.cmPagarAtraso);
      this.tabPage2.Controls.Add(this.label71);
      this.tabPage2.Controls.Add(this.cmPagarAberto);
      this.tabPage2.Controls.Add(this.label69);
      this.tabPage2.Controls.Add(this.cmReceberAtraso);
      this.tabPage2.Controls.Add(this.label67);
      this.tabPage2.Controls.Add(this.cmReceberAberto);
      this.tabPage2.Controls.Add(this.label65);
      this.tabPage2.Controls.Add(this.label56);
      this.tabPage2.Controls.Add(this.cmDesde);
      this.tabPage2.Controls.Add(this.cmAberto);
      this.tabPage2.Controls.Add(this.cmLiquidado);
      this.tabPage2.Controls.Add(this.cmAPagar);
      this.tabPage2.Controls.Add(this.cmAReceber);
      this.tabPage2.Controls.Add(this.cmPesquisarFichaFinanceira);
      this.tabPage2.Controls.Add(this.cmFichaFinanceira);
      this.tabPage2.Location = new System.Drawing.Point(4, 24);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage2.Size = new System.Drawing.Size(1087, 478);
      this.tabPage2.TabIndex = 1;
      this.tabPage2.Text = "Perfil";
      this.tabPage2.UseVisualStyleBackColor = true;
      // 
      // cmPedido
      // 
      this.cmPedido.AutoSize = true;
      this.cmPedido.Checked = true;
      this.cmPedido.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cmPedido.Location = new System.Drawing.Point(16, 195);
      this.cmPedido.Name = "cmPedido";
      this.cmPedido.Size = new System.Drawing.Size(59, 19);
      this.cmPedido.TabIndex = 62;
      this.cmPedido.TabStop = false;
      this.cmPedido.Text = "Pedidos";
      this.cmPedido.UseVisualStyleBackColor = true;
      // 
      // cmExtrato
      // 
      this.cmExtrato.FullRowSelect = true;
      this.cmExtrato.GridLines = true;
      this.cmExtrato.Location = new System.Drawing.Point(175, 240);
      this.cmExtrato.Name = "cmExtrato";
      this.cmExtrato.Size = new System.Drawing.Size(906, 222);
      this.cmExtrato.TabIndex = 61;
      this.cmExtrato.UseCompatibleStateImageBehavior = false;
      this.cmExtrato.View = System.Windows.Forms.View.Details;
      // 
      // cmCompra
      // 
      this.cmCompra.AutoSize = true;
      this.cmCompra.Location = new System.Drawing.Point(16, 174);
      this.cmCompra.Name = "cmCompra";
      this.cmCompra.Size = new System.Drawing.Size(59, 19);
      this.cmCompra.TabIndex = 60;
      this.cmCompra.TabStop = false;
      this.cmCompra.Text = "Compra";
      this.cmCompra.UseVisualStyleBackColor = true;
      // 
      // cmVenda
      // 
      this.cmVenda.AutoSize = true;
      this.cmVenda.Checked = true;
      this.cmVenda.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cmVenda.Location = new System.Drawing.Point(16, 155);
      this.cmVenda.Name = "cmVenda";
      this.cmVenda.Size = new System.Drawing.Size(52, 19);
      this.cmVenda.TabIndex = 59;
      this.cmVenda.TabStop = false;
      this.cmVenda.Text = "Venda";
      this.cmVenda.UseVisualStyleBackColor = true;
      // 
      // cmLimiteDisponivel
      // 
      this.cmLimiteDisponivel.AutoSize = true;
      this.cmLimiteDisponivel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.cmLimiteDisponivel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.cmLimiteDisponivel.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.cmLimiteDisponivel.Location = new System.Drawing.Point(86, 427);
      this.cmLimiteDisponivel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.cmLimiteDisponivel.MinimumSize = new System.Drawing.Size(80, 2);
      this.cmLimiteDisponivel.Name = "cmLimiteDisponivel";
      this.cmLimiteDisponivel.Size = new System.Drawing.Size(80, 17);
      this.cmLimiteDisponivel.TabIndex = 58;
      this.cmLimiteDisponivel.Text = "0,00";
      this.cmLimiteDisponivel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label73
      // 
      this.label73.AutoSize = true;
      this.label73.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.label73.Location = new System.Drawing.Point(7, 427);
      this.label73.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label73.Name = "label73";
      this.label73.Size = new System.Drawing.Size(77, 15);
      this.label73.TabIndex = 57;
      this.label73.Text = "Limite Disponível";
      // 
      // cmPagarAtraso
      // 
      this.cmPagarAtraso.AutoSize = true;
      this.cmPagarAtraso.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.cmPagarAtraso.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.cmPagarAtraso.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.cmPagarAtraso.Location = new System.Drawing.Point(86, 406);
      this.cmPagarAtraso.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.cmPagarAtraso.MinimumSize = new System.Drawing.Size(80, 2);
      this.cmPagarAtraso.Name = "cmPagarAtraso";
      this.cmPagarAtraso.Size = new System.Drawing.Size(80, 17);
      this.cmPagarAtraso.TabIndex = 56;
      this.cmPagarAtraso.Text = "0,00";
      this.cmPagarAtraso.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label71
      // 
      this.label71.AutoSize = true;
      this.label71.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.label71.Location = new System.Drawing.Point(7, 406);
      this.label71.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label71.Name = "label71";
      this.label71.Size = new System.Drawing.Size(60, 15);
      this.label71.TabIndex = 55;
      this.label71.Text = "Pagar Atraso";
      // 
      // cmPagarAberto
      // 
      this.cmPagarAberto.AutoSize = true;
      this.cmPagarAberto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.cmPagarAberto.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.cmPagarAberto.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.cmPagarAberto.Location = new System.Drawing.Point(86, 385);
      this.cmPagarAberto.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.cmPagarAberto.MinimumSize = new System.Drawing.Size(80, 2);
      this.cmPagarAberto.Name = "cmPagarAberto";
      this.cmPagarAberto.Size = new System.Drawing.Size(80, 17);
      this.cmPagarAberto.TabIndex = 54;
      this.cmPagarAberto.Text = "0,00";
      this.cmPagarAberto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label69
      // 
      this.label69.AutoSize = true;
      this.label69.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.label69.Location = new System.Drawing.Point(7, 385);
      this.label69.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label69.Name = "label69";
      this.label69.Size = new System.Drawing.Size(60, 15);
      this.label69.TabIndex = 53;
      this.label69.Text = "Pagar Aberto";
      // 
      // cmReceberAtraso
      // 
      this.cmReceberAtraso.AutoSize = true;
      this.cmReceberAtraso.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.cmReceberAtraso.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.cmReceberAtraso.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.cmReceberAtraso.Location = new System.Drawing.Point(86, 364);
      this.cmReceberAtraso.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.cmReceberAtraso.MinimumSize = new System.Drawing.Size(80, 2);
      this.cmReceberAtraso.Name = "cmReceberAtraso";
      this.cmReceberAtraso.Size = new System.Drawing.Size(80, 17);
      this.cmReceberAtraso.TabIndex = 52;
      this.cmReceberAtraso.Text = "0,00";
      this.cmReceberAtraso.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label67
      // 
      this.label67.AutoSize = true;
      this.label67.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.label67.Location = new System.Drawing.Point(7, 364);
      this.label67.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label67.Name = "label67";
      this.label67.Size = new System.Drawing.Size(71, 15);
      this.label67.TabIndex = 51;
      this.label67.Text = "Receber Atraso";
      // 
      // cmReceberAberto
      // 
      this.cmReceberAberto.AutoSize = true;
      this.cmReceberAberto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.cmReceberAberto.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.cmReceberAberto.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.cmReceberAberto.Location = new System.Drawing.Point(86, 343);
      this.cmReceberAberto.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.cmReceberAberto.MinimumSize = new System.Drawing.Size(80, 2);
      this.cmReceberAberto.Name = "cmReceberAberto";
      this.cmReceberAberto.Size = new System.Drawing.Size(80, 17);
      this.cmReceberAberto.TabIndex = 50;
      this.cmReceberAberto.Text = "0,00";
      this.cmReceberAberto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label65
      // 
      this.label65.AutoSize = true;
      this.label65.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.label65.Location = new System.Drawing.Point(7, 343);
      this.label65.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label65.Name = "label65";
      this.label65.Size = new System.Drawing.Size(71, 15);
      this.label65.TabIndex = 49;
      this.label65.Text = "Receber Aberto";
      // 
      // label56
      // 
      this.label56.AutoSize = true;
      this.label56.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.label56.Location = new System.Drawing.Point(13, 231);
      this.label56.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label56.Name = "label56";
      this.label56.Size = new System.Drawing.Size(33, 15);
      this.label56.TabIndex = 40;
      this.label56.Text = "Desde";
      // 
      // cmDesde
      // 
      this.cmDesde.CustomFormat = "dd/mm/yyyy";
      this.cmDesde.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.cmDesde.Location = new System.Drawing.Point(51, 231);
      this.cmDesde.Name = "cmDesde";
      this.cmDesde.Size = new System.Drawing.Size(69, 20);
      this.cmDesde.TabIndex = 39;
      this.cmDesde.TabStop = false;
      // 
      // cmAberto
      // 
      this.cmAberto.AutoSize = true;
      this.cmAberto.Checked = true;
      this.cmAberto.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cmAberto.Location = new System.Drawing.Point(16, 117);
      this.cmAberto.Name = "cmAberto";
      this.cmAberto.Size = new System.Drawing.Size(52, 19);
      this.cmAberto.TabIndex = 38;
      this.cmAberto.TabStop = false;
      this.cmAberto.Text = "Aberto";
      this.cmAberto.UseVisualStyleBackColor = true;
      // 
      // cmLiquidado
      // 
      this.cmLiquidado.AutoSize = true;
      this.cmLiquidado.Location = new System.Drawing.Point(16, 136);
      this.cmLiquidado.Name = "cmLiquidado";
      this.cmLiquidado.Size = new System.Drawing.Size(65, 19);
      this.cmLiquidado.TabIndex = 37;
      this.cmLiquidado.TabStop = false;
      this.cmLiquidado.Text = "Liquidado";
      this.cmLiquidado.UseVisualStyleBackColor = true;
      // 
      // cmAPagar
      // 
      this.cmAPagar.AutoSize = true;
      this.cmAPagar.Location = new System.Drawing.Point(16, 98);
      this.cmAPagar.Name = "cmAPagar";
      this.cmAPagar.Size = new System.Drawing.Size(59, 19);
      this.cmAPagar.TabIndex = 36;
      this.cmAPagar.TabStop = false;
      this.cmAPagar.Text = "A Pagar";
      this.cmAPagar.UseVisualStyleBackColor = true;
      // 
      // cmAReceber
      // 
      this.cmAReceber.AutoSize = true;
      this.cmAReceber.Checked = true;
      this.cmAReceber.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cmAReceber.Location = new System.Drawing.Point(16, 79);
      this.cmAReceber.Name = "cmAReceber";
      this.cmAReceber.Size = new System.Drawing.Size(70, 19);
      this.cmAReceber.TabIndex = 35;
      this.cmAReceber.TabStop = false;
      this.cmAReceber.Text = "A Receber";
      this.cmAReceber.UseVisualStyleBackColor = true;
      // 
      // cmPesquisarFichaFinanceira
      // 
      this.cmPesquisarFichaFinanceira.Image = Visao.Properties.Resources.Pesquisar;
      this.cmPesquisarFichaFinanceira.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.cmPesquisarFichaFinanceira.Location = new System.Drawing.Point(6, 8);
      this.cmPesquisarFichaFinanceira.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
      this.cmPesquisarFichaFinanceira.Name = "cmPesquisarFichaFinanceira";
      this.cmPesquisarFichaFinanceira.Size = new System.Drawing.Size(114, 46);
      this.cmPesquisarFichaFinanceira.TabIndex = 34;
      this.cmPesquisarFichaFinanceira.Text = "Buscar Perfil";
      this.cmPesquisarFichaFinanceira.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.cmPesquisarFichaFinanceira.UseVisualStyleBackColor = true;
      this.cmPesquisarFichaFinanceira.Click += new System.EventHandler(this.cmPesquisarFichaFinanceira_Click);
      // 
      // cmFichaFinanceira
      // 
      this.cmFichaFinanceira.FullRowSelect = true;
      this.cmFichaFinanceira.GridLines = true;
      this.cmFichaFinanceira.Location = new System.Drawing.Point(175, 7);
      this.cmFichaFinanceira.Name = "cmFichaFinanceira";
      this.cmFichaFinanceira.Size = new System.Drawing.Size(906, 227);
      this.cmFichaFinanceira.TabIndex = 33;
      this.cmFichaFinanceira.UseCompatibleStateImageBehavior = false;
      this.cmFichaFinanceira.View = System.Windows.Forms.View.Details;
      // 
      // tabPage3
      // 
      this.tabPage3.Controls.Add(this.cmDinamica);
      this.tabPage3.Controls.Add(this.cmPedidos);
      this.tabPage3.Location = new System.Drawing.Point(4, 24);
      this.tabPage3.Name = "tabPage3";
      this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage3.Size = new System.Drawing.Size(1087, 478);
      this.tabPage3.TabIndex = 2;
      this.tabPage3.Text = "Pedidos";
      this.tabPage3.UseVisualStyleBackColor = true;
      // 
      // cmDinamica
      // 
      this.cmDinamica.AllowUserToAddRows = false;
      this.cmDinamica.AllowUserToDeleteRows = false;
      estiloDinamica.BackColor = System.Drawing.SystemColors.ControlLight;
      this.cmDinamica.AlternatingRowsDefaultCellStyle = estiloDinamica;
      this.cmDinamica.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.cmDinamica.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
      this.cmDinamica.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
      this.cmDinamica.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
      this.cmDinamica.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.cmDinamica.GridColor = System.Drawing.SystemColors.ButtonFace;
      this.cmDinamica.Location = new System.Drawing.Point(6, 246);
      this.cmDinamica.Name = "cmDinamica";
      this.cmDinamica.ReadOnly = true;
      this.cmDinamica.RowHeadersVisible = false;
      this.cmDinamica.RowTemplate.Height = 18;
      this.cmDinamica.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.cmDinamica.Size = new System.Drawing.Size(1076, 226);
      this.cmDinamica.TabIndex = 67;
      this.cmDinamica.TabStop = false;
      // 
      // cmPedidos
      // 
      this.cmPedidos.AllowUserToAddRows = false;
      this.cmPedidos.AllowUserToDeleteRows = false;
      estiloPedidos.BackColor = System.Drawing.SystemColors.ControlLight;
      this.cmPedidos.AlternatingRowsDefaultCellStyle = estiloPedidos;
      this.cmPedidos.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.cmPedidos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
      this.cmPedidos.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
      this.cmPedidos.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
      this.cmPedidos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.cmPedidos.GridColor = System.Drawing.SystemColors.ButtonFace;
      this.cmPedidos.Location = new System.Drawing.Point(6, 14);
      this.cmPedidos.Name = "cmPedidos";
      this.cmPedidos.ReadOnly = true;
      this.cmPedidos.RowHeadersVisible = false;
      this.cmPedidos.RowTemplate.Height = 18;
      this.cmPedidos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.cmPedidos.Size = new System.Drawing.Size(1076, 226);
      this.cmPedidos.TabIndex = 66;
      this.cmPedidos.TabStop = false;
      // 
      // label22
      // 
      this.label22.AutoSize = true;
      this.label22.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.label22.Location = new System.Drawing.Point(139, 17);
      this.label22.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label22.Name = "label22";
      this.label22.Size = new System.Drawing.Size(79, 15);
      this.label22.TabIndex = 2;
      this.label22.Text = "Código do Chater";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.label1.Location = new System.Drawing.Point(600, 104);
      this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(48, 15);
      this.label1.TabIndex = 10;
      this.label1.Text = "Resultado";
      // 
      // CmResultados
      // 
      this.CmResultados.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.CmResultados.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.CmResultados.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.CmResultados.FormattingEnabled = true;
      this.CmResultados.Location = new System.Drawing.Point(649, 96);
      this.CmResultados.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
      this.CmResultados.Name = "CmResultados";
      this.CmResultados.Size = new System.Drawing.Size(190, 23);
      this.CmResultados.TabIndex = 11;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.label3.Location = new System.Drawing.Point(5, 42);
      this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(38, 15);
      this.label3.TabIndex = 5;
      this.label3.Text = "Contato";
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.label4.Location = new System.Drawing.Point(5, 17);
      this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(74, 15);
      this.label4.TabIndex = 0;
      this.label4.Text = "Número Agenda";
      // 
      // CmChaterNome
      // 
      this.CmChaterNome.Location = new System.Drawing.Point(333, 16);
      this.CmChaterNome.MaxLength = 20;
      this.CmChaterNome.Name = "CmChaterNome";
      this.CmChaterNome.Size = new System.Drawing.Size(504, 20);
      this.CmChaterNome.TabIndex = 17;
      this.CmChaterNome.TabStop = false;
      // 
      // FmChatNegociacoes
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1106, 638);
      this.Controls.Add(this.CmChaterNome);
      this.Controls.Add(this.CmNumeroAgenda);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.CmResultados);
      this.Controls.Add(this.CmCodigoChater);
      this.Controls.Add(this.label22);
      this.Controls.Add(this.tabControl1);
      this.Controls.Add(this.CmDuracao);
      this.Controls.Add(this.CmDetalhamento);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.CmAssuntos);
      this.Controls.Add(this.CmContatados);
      this.Controls.Add(this.CmFuncoes);
      this.Controls.Add(this.CmSair);
      this.Controls.Add(this.CmEncerrar);
      this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.KeyPreview = true;
      this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
      this.Name = "FmChatNegociacoes";
      this.ShowIcon = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Chat - Negociações                                                       [FmChatNegociacoes]";
      this.Load += new System.EventHandler(this.fmChatNegociacoes_Load);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmChatNegociacoes_KeyDown);
      this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmChatNegociacoes_KeyPress);
      ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
      this.tabControl1.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.CmAgenda)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.CmTarefas)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.CmAtendimentos)).EndInit();
      this.tabPage2.ResumeLayout(false);
      this.tabPage2.PerformLayout();
      this.tabPage3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.cmDinamica)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmPedidos)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
