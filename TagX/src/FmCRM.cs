/*
 * Main window of the application. On load it runs an identification dialog, then reads the
 * identified operator and its group through the persistence layer. It copies their fields into the
 * static values held in Modelo.Cadastro.Comum and closes itself as soon as any check fails. Once
 * loaded, each menu item opens one registration, finance, billing, chat or accounting form modally
 * and disposes it after it closes. The "Muda Banco" item rebuilds the static connection string in
 * Modelo.Cadastro.Parametro from typed input, and "Sair" closes the window.
 */
using System;
using System.Windows.Forms;
using Modelo.Cadastro;

namespace TagX
{
    public partial class FmCRM : Form
    {
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and the designer's Dispose
        /// skips its components.Dispose() branch.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Builds every control and wires each menu Click handler and the Load handler. No database
        /// work happens until Load fires.
        /// </summary>
        public FmCRM()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs a chain of gates before the window becomes usable: the identification dialog, the
        /// operator read, the operator liberation check, the group read and the group liberation
        /// check. Any failure calls Close and returns at once, so the later steps and the final
        /// parameter load never run.
        /// </summary>
        private void fmCRM_Load(object sender, EventArgs e)
        {
           Visao.Cadastro.fmIdent f1 = new Visao.Cadastro.fmIdent();
           // ShowDialog is modal, so Load waits here until the identification dialog closes. Its
           // outcome is then read through GetValidacao and GetOperador, so the dialog must stay
           // undisposed until those calls are done.
           f1.ShowDialog();
            // When the dialog reports failed validation, the form closes before any database read
            // is attempted.
            if (f1.GetValidacao() == false)
            {
                Close();
                return;
            }

            // Only Codigo is set before the read. OperadorDAL.Ler fills the other fields of this
            // same object, which are read below, and returns a text result. Any non-empty result
            // is treated as failure and closes the form.
            Operador Operador = new Operador();
            Operador.Codigo = f1.GetOperador();
            string retorno = Persistencia.Cadastro.OperadorDAL.Ler(Operador);
            if (!retorno.Equals(""))
            {
                Close();
                return;
            }

            // These values are copied into the shared static state before the liberation check, so
            // they remain set even when the check below closes the form.
            Modelo.Cadastro.Comum.CodOperador = Operador.Codigo;
            Modelo.Cadastro.Comum.OperadorNome = Operador.Nome;
            Modelo.Cadastro.Comum.OperadorLiberacao = Operador.Liberacao;
            Modelo.Cadastro.Comum.OperadorGrupo = Operador.CodGrupo;
            Modelo.Cadastro.Comum.LocalFaturamento = Operador.CodLocalFat;

            // Only an operator whose Liberacao is exactly "G" continues, because the comparison is
            // ordinal and case-sensitive, so "g" fails. A null Liberacao would throw on this
            // Equals call instead of closing the form.
            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("G"))
            {
                Close();
                return;
            }

            // The group key comes from the operator that was just read. OperadorGrupoDAL.Ler fills
            // the group object in the same way, and a non-empty result closes the form.
            OperadorGrupo Grupo = new OperadorGrupo();
            Grupo.Codigo = Operador.CodGrupo;
            retorno = Persistencia.Cadastro.OperadorGrupoDAL.Ler(Grupo);
            if (!retorno.Equals(""))
            {
                Close();
                return;
            }

            // The group's filial and its restriction codes overwrite the shared state set from the
            // operator.
            Modelo.Cadastro.Comum.CodFilial = Grupo.CodFilial;
            Modelo.Cadastro.Comum.CodFilialRestrita = Grupo.CodFilialRestrita;
            Modelo.Cadastro.Comum.CodClienteRestrito = Grupo.CodClienteRestrito;
            Modelo.Cadastro.Comum.CodFornecedorRestrito = Grupo.CodClienteRestrito;
            Modelo.Cadastro.Comum.CodVendedorRestrito = Grupo.CodVendedorRestrito;
            Modelo.Cadastro.Comum.CodFilialRestrita = Grupo.CodFilialRestrita;
            // The shared liberation value is replaced by the group's value. From here on it
            // reflects the group, not the operator's "G" that passed the check above.
            Modelo.Cadastro.Comum.OperadorLiberacao = Grupo.Liberacao;

            // A group Liberacao of "B" blocks entry. Any other group value lets loading finish.
            if (Modelo.Cadastro.Comum.OperadorLiberacao.Equals("B"))
            {
                Close();
                return;
            }

            // The identification dialog is released only after the last gate, once nothing else
            // reads from it.
            f1.Dispose();

            // This is the final step and is reached only when every gate has passed. It loads
            // parameters through ParametroDAL with the argument "PV", after all the shared
            // operator and group values are already set.
            Persistencia.Cadastro.ParametroDAL.Carga("PV");
        }
        /// <summary>
        /// Every menu handler below follows this pattern: create the screen, show it modally so
        /// this window waits, then Dispose it. A form shown with ShowDialog is hidden rather than
        /// released when the user closes it, so Dispose is what frees it.
        /// </summary>
        private void bancosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmBancos f1 = new Visao.Cadastro.fmBancos();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void carteirasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmCarteiras f1 = new Visao.Cadastro.fmCarteiras();
            f1.ShowDialog();
            f1.Dispose();
        }

        /// <summary>
        /// Closes the main window. The designer also binds this item to Alt+S.
        /// </summary>
        private void sairToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void equipesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmEquipes f1 = new Visao.Cadastro.fmEquipes();
            f1.ShowDialog();
            f1.Dispose();
        }

        /// <summary>
        /// Builds a throwaway modal prompt in code instead of using a designer form. The Ok button
        /// only closes the prompt. Closing it with the window's own close box falls through to the
        /// same code below, so the text box is read and the connection string replaced either way.
        /// </summary>
        private void mudaBancoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form prompt = new Form();
            prompt.Width = 500;
            prompt.Height = 200;
            prompt.Text = "Muda Banco";
            Label inputLabel = new Label() { Left = 50, Top = 20, Text = "Novo Banco: " };
            TextBox inputBox = new TextBox() { Left = 50, Top = 50, Width = 400 };
            Button confirmation = new Button() { Text = "Ok", Left = 350, Width = 100, Top = 80 };
            confirmation.Click += (sendero, ee) => { prompt.Close(); };
            prompt.Controls.Add(confirmation);
            prompt.Controls.Add(inputLabel);
            prompt.Controls.Add(inputBox);

            // Execution blocks here until the prompt closes. The text box is read only after that.
            prompt.ShowDialog();

            // The input is trimmed and each double quote is doubled, because the catalog name is
            // wrapped in double quotes in the connection string. For example, typing  my"db
            // yields Initial Catalog ="my""db".
            string banco = inputBox.Text.Trim().Replace("\"", "\"\"");
            // Replaces the static connection string wholesale. The server is always the local
            // SQLEXPRESS instance with integrated Windows security, and only the catalog changes.
            Modelo.Cadastro.Parametro.Conexao = "Data Source=.\\SQLEXPRESS;Initial Catalog =\"" + banco + "\";Integrated Security=SSPI";
            // Disposing the prompt also disposes the label, text box and button added to its
            // Controls.
            prompt.Dispose();
        }

        private void nCMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmNCM f1 = new Visao.Cadastro.fmNCM();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void cestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmCest f1 = new Visao.Cadastro.fmCest();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void cSTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmCST f1 = new Visao.Cadastro.fmCST();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void territóriosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmTerritorios f1 = new Visao.Cadastro.fmTerritorios();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void regiõesFiscaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmRegioes f1 = new Visao.Cadastro.fmRegioes();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void unidadesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmUnidades f1 = new Visao.Cadastro.fmUnidades();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void estadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmEstados f1 = new Visao.Cadastro.fmEstados();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void consultaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmConsulta f1 = new Visao.Cadastro.fmConsulta();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void filiaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmFiliais f1 = new Visao.Cadastro.fmFiliais();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void gruposImpostosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmGruposImpostos f1 = new Visao.Cadastro.fmGruposImpostos();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void gruposPrecosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmGruposPrecos f1 = new Visao.Cadastro.fmGruposPrecos();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void vendedoresECompradoresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmVendedores f1 = new Visao.Cadastro.fmVendedores();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void espéciesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmEspecies f1 = new Visao.Cadastro.fmEspecies();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void categoriasDeCréditoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmCategoriaCredito f1 = new Visao.Cadastro.fmCategoriaCredito();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void tiposDeCliforToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmCliforTipos f1 = new Visao.Cadastro.fmCliforTipos();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void clientesEFornecedoresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmClifor f1 = new Visao.Cadastro.fmClifor();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void regrasDeNegócioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmParametros f1 = new Visao.Cadastro.fmParametros();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void gruposDeCCustoStripMenuItem4_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmCCustosGrupos f1 = new Visao.Cadastro.fmCCustosGrupos();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void centrosDeCustoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmCCustos f1 = new Visao.Cadastro.fmCCustos();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void naturezasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmNaturezas f1 = new Visao.Cadastro.fmNaturezas();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void condiçõesDePagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmCPG f1 = new Visao.Cadastro.fmCPG();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void produtosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmProdutos f1 = new Visao.Cadastro.fmProdutos();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void cFOPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmCFOP f1 = new Visao.Cadastro.fmCFOP();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void textosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmTextos f1 = new Visao.Cadastro.fmTextos();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void transaçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmTransacoes f1 = new Visao.Cadastro.fmTransacoes();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void sériesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmSeries f1 = new Visao.Cadastro.fmSeries();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void locaisDeFaturamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmLocaisFaturamento f1 = new Visao.Cadastro.fmLocaisFaturamento();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void transportadorasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmTransportadoras f1 = new Visao.Cadastro.fmTransportadoras();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void marcasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmMarcas f1 = new Visao.Cadastro.fmMarcas();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void grupoDeCaixaStripMenuItem4_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmCaixasGrupos f1 = new Visao.Cadastro.fmCaixasGrupos();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void caixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmCaixas f1 = new Visao.Cadastro.fmCaixas();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void saqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmCaixasSaques f1 = new Visao.Cadastro.fmCaixasSaques();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void depósitoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmCaixasDepositos f1 = new Visao.Cadastro.fmCaixasDepositos();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void transferênciasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmCaixasTransferencias f1 = new Visao.Cadastro.fmCaixasTransferencias();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void adiantamentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmAdiantamentos f1 = new Visao.Cadastro.fmAdiantamentos();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void contasAPagarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmCPagar f1 = new Visao.Cadastro.fmCPagar();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void contasAReceberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmCReceber f1 = new Visao.Cadastro.fmCReceber();
            f1.ShowDialog();
            f1.Dispose();
        }

        /// <summary>
        /// Unlike the other screens, fmMVSC has its fato field set to "SC" before ShowDialog. The
        /// value is therefore already in place when the form's own load logic runs.
        /// </summary>
        private void saídaParaClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Cadastro.fmMVSC f1 = new Visao.Cadastro.fmMVSC();
            f1.fato = "SC";
            f1.ShowDialog();
            f1.Dispose();
        }

        /// <summary>
        /// The chat handlers open forms from Visao.Chat instead of Visao.Cadastro but follow the
        /// same show-then-dispose pattern.
        /// </summary>
        private void assuntosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Chat.FmChatAssuntos f1 = new Visao.Chat.FmChatAssuntos();
            f1.ShowDialog();
            f1.Dispose();
        }

        /// <summary>
        /// toolStripMenuItem9 is the "Atividades" entry. The numbered items map to their captions
        /// only through the Text values set in the designer.
        /// </summary>
        private void toolStripMenuItem9_Click(object sender, EventArgs e)
        {
            Visao.Chat.FmChatAtividades f1 = new Visao.Chat.FmChatAtividades();
            f1.ShowDialog();
            f1.Dispose();
        }

        /// <summary>
        /// toolStripMenuItem1 is the "Resultados" entry.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Visao.Chat.FmChatResultados f1 = new Visao.Chat.FmChatResultados();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void classesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Chat.FmChatClasses f1 = new Visao.Chat.FmChatClasses();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void consultoresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Chat.FmChatConsultores f1 = new Visao.Chat.FmChatConsultores();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void chatersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Chat.FmChatChaters f1 = new Visao.Chat.FmChatChaters();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void agendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Chat.FmChatAgendas f1 = new Visao.Chat.FmChatAgendas();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void contatosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Chat.FmChatContatos f1 = new Visao.Chat.FmChatContatos();
            f1.ShowDialog();
            f1.Dispose();
        }

        /// <summary>
        /// The "Atendimento" entry reuses FmChatNegociacoes. It differs from the "Negociações"
        /// entry in toolStripMenuItem7_Click only by the string passed to the constructor.
        /// </summary>
        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            Visao.Chat.FmChatNegociacoes f1 = new Visao.Chat.FmChatNegociacoes("fmChatAtendimentos");
            f1.ShowDialog();
            f1.Dispose();
        }

        /// <summary>
        /// toolStripMenuItem6 is the "Tarefas" entry.
        /// </summary>
        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            Visao.Chat.FmChatTarefas f1 = new Visao.Chat.FmChatTarefas();
            f1.ShowDialog();
            f1.Dispose();
        }

        /// <summary>
        /// This handler opens the same form class as Atendimento, but passes "fmChatNegociacoes" to
        /// the constructor.
        /// </summary>
        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            Visao.Chat.FmChatNegociacoes f1 = new Visao.Chat.FmChatNegociacoes("fmChatNegociacoes");
            f1.ShowDialog();
            f1.Dispose();
        }

        /// <summary>
        /// The two accounting entries open forms from Visao.Contabil, the only handlers here that
        /// use that namespace.
        /// </summary>
        private void planoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Contabil.FmContPlanos f1 = new Visao.Contabil.FmContPlanos();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void contasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visao.Contabil.FmContContas f1 = new Visao.Contabil.FmContContas();
            f1.ShowDialog();
            f1.Dispose();
        }
    }
}
