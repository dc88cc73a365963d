/*
 * Maintains accounting entries, each keyed by plan, date, batch and number, through a Windows
 * Forms screen. On load it fills the plan, cost-centre, species and nature combos from database
 * queries and the closing-type combo from a fixed list. It reads the group's permissions unless
 * the operator's release is "T", and it shows the plan's accounts when search is allowed. Leave
 * handlers check fields through ContLancamentoDAL's Consistir methods, which return an empty
 * string for a value that passes. Leaving the number reads the entry and sets the edit button's
 * text, which Confirmar uses as the mode for Incluir, Alterar or Excluir before both grids are
 * refreshed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Persistencia.Contabil;
using Modelo.Cadastro;
using Visao.Cadastro;
using Modelo.Contabil;

namespace Visao.Contabil
{
    /// <summary>
    /// Formulário do Controles de Lançamentos Contábeis
    /// </summary>
    public class FmContLancamentos : Form
    {
        // Acesso a dados dos lançamentos
        private ContLancamentoDAL dal = new ContLancamentoDAL();
        /// <summary>
        /// Filled by PermissaoDAL.Ler during load. Its Pesquisar, Incluir, Alterar, Excluir and
        /// Exibir flags are compared with "S" to decide whether the accounts grid is shown at load,
        /// which buttons are enabled and whether a found entry's fields are copied to the screen.
        /// When the operator's release is "T" the read is skipped, and the object keeps the values
        /// its constructor gives.
        /// </summary>
        private Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();

        // Variáveis
        private String Linha = "#000";

        #region InicializaFmContLancamentos
        /// <summary>
        /// Inicia o forn do FmContLancamentos
        /// </summary>
        public FmContLancamentos()
        {
            // Only builds and wires the controls here. Every database access waits for the Load
            // handler, so the connection is not touched until the form is shown.
            InitializeComponent();
        }

        // Ao iniciar o formulário
        private void FmContLancamentos_Load(object sender, EventArgs e)
        {
            // Carga do Comboo de funções
            CmFuncoes.Items.Insert(0, "+ Funções");
            // The placeholder sits at index 0 and is selected just below.
            // cmFuncoes_SelectedIndexChanged compares the text, so selecting the placeholder runs
            // neither branch.
            CmFuncoes.Items.Insert(1, "Pesquisar");
            // "Pesquisar" and "Listar" both open the same search dialog in
            // cmFuncoes_SelectedIndexChanged.
            CmFuncoes.Items.Insert(2, "Listar");
            // Põe o Very Soft no Combo de Funções
            CmFuncoes.SelectedItem = "+ Funções";
            // Executa a leitura de permissões de uso das funções do grupo para esse formulário
            if ( !Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T") )
                Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmContLancamentos", permissao);
            // Carga do Combobox Planos
            DataSet tabela = new DataSet();
            // Executa a pesquisa de plano de contas 
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(
                " select  Planos.Nome as Nome,  Planos.Codigo as Codigo  from Planos  order by Planos.Codigo ",
                tabela);
            //  Seta os combos e logo depois remove o DataSet da memória
            CmPlanos.DataSource = tabela.Tables[0];
            // The aliases Nome and Codigo in the query must match these members. SelectedValue
            // then yields the plan's Codigo, which every Consistir call, read and grid query below
            // uses.
            CmPlanos.DisplayMember = "Nome";
            // CmPlanos_Leave, CmNumero_Leave, Confirmar, Mostragem and MostragemLote all read
            // SelectedValue.ToString(), so an empty Planos table leaves them with no value to work
            // on.
            CmPlanos.ValueMember = "Codigo";
            // The combo keeps a reference to the bound DataTable, so its rows stay visible after
            // the DataSet is disposed.
            tabela.Dispose();
            // Inclusão dos valores de Tipo de Fechamento no Combo
            var dados =
                                new[] {                                                     
                                       new {Nome = "Normal ",        Codigo = "N" },
                                       new {Nome = "Anual ",         Codigo = "A" },
                                       new {Nome = "Mensal ",        Codigo = "M" }
                                     };
            // Coloca em um comobobox e informa o seu nome, o conteúdo e o valor
            CmTipoFechamento.DataSource = dados;
            // Binds to the properties of the anonymous objects. SelectedValue is "N", "A" or "M",
            // which Confirmar trims and stores as TipoFechamento and which MostragemLote maps back
            // to text.
            CmTipoFechamento.DisplayMember = "Nome";
            // The display names end in a space. Only the Codigo value is ever validated or stored.
            CmTipoFechamento.ValueMember = "Codigo";

            // Carga do Combobox CCustos
            DataSet tabela2 = new DataSet();
            // Executa a pesquisa de centros de custo 
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(
                " select  CCustos.Nome as Nome,  CCustos.Codigo as Codigo  from CCustos  order by CCustos.Codigo ",
                tabela2);
            //  Seta os combos e logo depois remove o DataSet da memória
            CmCCustos.DataSource = tabela2.Tables[0];
            // As with plans, the Codigo of the chosen cost centre is what ConsistirCCusto checks
            // and Confirmar stores in CodCCusto.
            CmCCustos.DisplayMember = "Nome";
            CmCCustos.ValueMember = "Codigo";
            // The combo still holds the table after disposal, as with the plans.
            tabela2.Dispose();
            // Carga do Combobox Espécies
            DataSet tabela3 = new DataSet();
            // Executa a pesquisa de espécies 
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(
                " select  Especies.Nome as Nome,  Especies.Codigo as Codigo  from Especies  order by especies.Codigo ",
                tabela3);
            //  Seta os combos e logo depois remove o DataSet da memória
            CmEspecies.DataSource = tabela3.Tables[0];
            // The species Codigo becomes CodEspecie. CmNumero_Leave selects it back by assigning
            // SelectedValue.
            CmEspecies.DisplayMember = "Nome";
            CmEspecies.ValueMember = "Codigo";
            // The binding keeps the table alive after the DataSet is disposed.
            tabela3.Dispose();
            // Carga do Combobox Natureza
            DataSet tabela4 = new DataSet();
            // Executa a pesquisa de naturezas 
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(
                " select  Naturezas.Nome as Nome,  Naturezas.Codigo as Codigo  from Naturezas  order by Naturezas.Codigo ",
                tabela4);
            //  Seta os combos e logo depois remove o DataSet da memória
            CmNaturezas.DataSource = tabela4.Tables[0];
            // The nature Codigo becomes CodNatureza and is restored the same way when an entry is
            // read.
            CmNaturezas.DisplayMember = "Nome";
            CmNaturezas.ValueMember = "Codigo";
            // The rows stay in the combo after the DataSet is disposed.
            tabela4.Dispose();
            // Mostragem de tudo
            if ( permissao.Pesquisar.Equals("S") ) Mostragem();
            // Iniciação de Variáveis
            CmLote.Text = "001";
            // Batch "001" fits the three-character MaxLength of CmLote. "0" is the same value
            // CmNumero_Enter puts back while the button reads "Incluir".
            CmNumero.Text = 0.ToString();
        }

        // Ao apertar uma tecla no form
        private void FmContLancamentos_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Troca ENTER por TAB
            if (e.KeyChar.CompareTo((Char)13) == 0)
            {
                // With KeyPreview on, marking the key handled here stops the focused control from
                // receiving Enter. This includes the multiline CmTexto, so Enter cannot start a
                // new line there.
                e.Handled = true;
                // Turning Enter into Tab moves focus forward, which fires the Leave handler of the
                // field being left and runs its check.
                SendKeys.Send("{TAB}");
            }
            // Fecha o forme com o ESC
            if (e.KeyChar.CompareTo((Char)27) == 0)
            {
                // Escape closes the form from any field, because KeyPreview routes every key press
                // here first.
                this.Close();
            }
        }
        // Ao apertar uma tecla no form
        private void FmContLancamentos_KeyDown(object sender, KeyEventArgs e)
        {
            // Chama a pesquisa de Plano
            if (e.KeyCode.Equals(Keys.F11) || e.KeyCode.Equals(Keys.F12))
            {
                // A non-empty result from the search dialog replaces the batch text. It does not
                // run the batch check, which waits for CmLote to be left.
                Pesquisa();
            }
        }

        // Ao sair dos Planos
        private void CmPlanos_Leave(object sender, EventArgs e)
        {
            // Coloca que não há erro
            cmErro.SetError(CmPlanos, "");
            // Consiste outros campos antes da ação
            if (!ContLancamentoDAL.ConsistirPlano(CmPlanos.SelectedValue.ToString()).Equals(""))
            {
                // Acusa o erro
                cmErro.SetError(CmPlanos, "Plano Inválido.");
            }
            else
            {
                // Mostragem geral
                Mostragem();
            }
        }

        // Ao sair da Data
        private void CmData_Leave(object sender, EventArgs e)
        {
            // Coloca que não há erro
            cmErro.SetError(CmData, "");
            // Consiste outros campos antes da ação
            if (!ContLancamentoDAL.ConsistirData(CmData.Value.ToString().Substring(0, 10)).Equals(""))
            {
                // Acusa o erro
                cmErro.SetError(CmData, "Data inválida.");
            }
        }

        // Ao sair do Lote
        private void CmLote_Leave(object sender, EventArgs e)
        {
            // Coloca que não há erro
            cmErro.SetError(CmLote, "");
            // Consiste outros campos antes da ação
            if (!ContLancamentoDAL.ConsistirLote(CmLote.Text).Equals(""))
            {
                // Acusa o erro
                cmErro.SetError(CmLote, "Lote inválido.");
            }
            else
            {
                // Pesquisa de ítens do lote
                MostragemLote();
            }
        }
        // Ao entrar no Número
        private void CmNumero_Enter(object sender, EventArgs e)
        {
            // Desliga o botão de Inclusão caso tenha sido alterado
            if (CmEditar.Text.Equals("Incluir"))
            {
                // Zera a inclusão de número pelo usuário
                CmNumero.Text = 0.ToString();
            }
        }
        // Ao sair do Controle de Número
        private void CmNumero_Leave(object sender, EventArgs e)
        {
            // Instância o Objeto
            ContLancamento obj = new ContLancamento();

            // Coloca que não há erro
            cmErro.SetError(CmNumero, "");

            // Consiste outros campos antes da ação
            if (!ContLancamentoDAL.ConsistirPlano(CmPlanos.SelectedValue.ToString()).Equals("") ||
                !ContLancamentoDAL.ConsistirData(CmData.Value.ToString().Substring(0, 10)).Equals("") ||
                !ContLancamentoDAL.ConsistirLote(CmLote.Text).Equals("") ||
                !ContLancamentoDAL.ConsistirNumero(CmNumero.Text).Equals(""))
            {
                // Acusa o erro
                cmErro.SetError(CmNumero, "Plano, Data, Lote ou Número inválido.");

                // Redireciona o cursor
                CmPlanos.Focus();

            }
            else
            {
                // Passe os campos para o Objeto
                obj.CodPlano = CmPlanos.SelectedValue.ToString();
                // The picker's text is cut to its first ten characters and parsed again, dropping
                // the time of day. In a dd/MM/yyyy culture, "dd/MM/yyyy hh:mm:ss" becomes
                // "dd/MM/yyyy", which parses to midnight of that day. This relies on the short
                // date taking exactly ten characters.
                obj.Data = DateTime.Parse(CmData.Value.ToString().Substring(0, 10));
                obj.Lote = CmLote.Text;
                // Parsed only after ConsistirNumero has accepted the text, in the current culture.
                obj.Numero = Decimal.Parse(CmNumero.Text);
                obj.Seq = 0;

                // Executa a leitura
                String retorno = Persistencia.Contabil.ContLancamentoDAL.Ler(obj);
                // Caso haja retorno, retorna falso
                if (retorno.Equals(""))
                {
                    // Ambiente normal
                    CmEditar.Text = "Alterar";
                    // Both buttons start disabled and are enabled per permission. A found entry
                    // without Alterar permission therefore leaves Editar off, although its text
                    // already says "Alterar".
                    CmEditar.Enabled = false;
                    CmExcluir.Enabled = false;
                    // Anything other than "Incluir" on this button makes cmEditar_Click call
                    // Confirmar("ALTE").
                    if (permissao.Alterar.Equals("S")) CmEditar.Enabled = true;
                    if (permissao.Excluir.Equals("S")) CmExcluir.Enabled = true;
                    // Se existir alguma permissão, mostre os valores
                    if ( permissao.Incluir.Equals("S") ||
                         permissao.Alterar.Equals("S") ||
                         permissao.Excluir.Equals("S") ||
                         permissao.Exibir.Equals("S") )
                    {
                        // Coloca os campos que encontrou, mas que não continuará editável
                        CmContaADebito.Text = obj.CodContaDebito.Trim();
                        // ContLancamentoDAL.Ler returns an empty string when the entry exists and
                        // fills obj. The fields are copied only if at least one permission flag is
                        // "S".
                        CmContaACredito.Text = obj.CodContaCredito.Trim();
                        CmValor.Text = obj.Valor.ToString();
                        // CodTexto, the history code, goes to CmHistorico, while Historico, the
                        // free text, goes to CmTexto. Confirmar maps them back the same way.
                        CmHistorico.Text = obj.CodTexto.Trim();
                        CmTexto.Text = obj.Historico.Trim();
                        // Assigning SelectedValue picks the combo item whose Codigo matches the
                        // stored code.
                        CmEspecies.SelectedValue = obj.CodEspecie;
                        CmCCustos.SelectedValue = obj.CodCCusto;
                        CmNaturezas.SelectedValue = obj.CodNatureza;
                        CmArquivo.Text = obj.Arquivo.Trim();
                        // DataReferencia is shown in the document-date picker and is written back
                        // from it, cut to the day, in Confirmar.
                        CmDataDocumento.Value = obj.DataReferencia;
                        CmDocumento.Text = obj.Documento.Trim();
                    }
                }
                else
                {
                    // Não encontrou o registro
                    CmEditar.Text = "Incluir";
                    // Not found: the button switches to insert mode. The lower fields keep
                    // whatever they already held.
                    CmEditar.Enabled = false;
                    CmExcluir.Enabled = false;
                    // Only the Incluir permission can enable the button in this branch. Excluir
                    // stays disabled.
                    if (permissao.Incluir.Equals("S")) CmEditar.Enabled = true;
                }
            }
        }
        // Ao digitar algo no Form
        private void CmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            // Chama a pesquisa
            if (e.KeyCode.Equals(Keys.F1))
            {
                // F1 opens the same search dialog as F11 and F12.
                Pesquisa();
            }
        }
        // Ao sair da Conta de Débito
        private void CmContaADebito_Leave(object sender, EventArgs e)
        {
            // Coloca que não há erro
            cmErro.SetError(CmContaADebito, "");
            // Consiste outros campos antes da ação
            if (!ContLancamentoDAL.ConsistirConta(CmPlanos.SelectedValue.ToString(), CmContaADebito.Text).Equals(""))
            {
                // Acusa o erro
                cmErro.SetError(CmContaADebito, "Conta a Débito Inválida.");
            }
            else
            {
                // Instancia a busca do nome da conta de débito
                ContConta obj = new ContConta();
                // Passe os dados do plano e do código que auxilia na busca do nome
                obj.Seq = "";
                // The account name is read by plan and the typed code, with Seq left empty.
                obj.CodPlano = CmPlanos.SelectedValue.ToString();
                // This runs only after ConsistirConta has accepted the code for the selected plan.
                obj.Codigo = CmContaADebito.Text;
                // Faz a leitura
                Persistencia.Contabil.ContContaDAL.Ler(obj);
                // Transfere o nome encontrado
                CmContaADebitoNome.Text = obj.Nome;
            }
        }
        // Ao sair da Conta de Crédito
        private void CmContaACredito_Leave(object sender, EventArgs e)
        {
            // Coloca que não há erro
            cmErro.SetError(CmContaACredito, "");
            // Consiste outros campos antes da ação
            if (!ContLancamentoDAL.ConsistirConta(CmPlanos.SelectedValue.ToString(), CmContaACredito.Text).Equals(""))
            {
                // Acusa o erro
                cmErro.SetError(CmContaACredito, "Conta a Crédito Inválida.");
            }
            else
            {
                // Instancia a busca do nome da conta de crédito
                ContConta obj = new ContConta();
                // Passe os dados do plano e do código que auxilia na busca do nome
                obj.Seq = "";
                // Same lookup as the debit account, by plan and typed code.
                obj.CodPlano = CmPlanos.SelectedValue.ToString();
                // The name box is read-only and is filled only here and in the debit handler.
                obj.Codigo = CmContaACredito.Text;
                // Faz a leitura
                Persistencia.Contabil.ContContaDAL.Ler(obj);
                // Transfere o nome encontrado
                CmContaACreditoNome.Text = obj.Nome;
            }
        }
        // Ao sair do Valor
        private void CmValor_Leave(object sender, EventArgs e)
        {
            // Coloca que não há erro
            cmErro.SetError(CmValor, "");
            // Consiste outros campos antes da ação
            if (!ContLancamentoDAL.ConsistirValor(CmValor.Text).Equals(""))
            {
                // Acusa o erro
                cmErro.SetError(CmValor, "Valor Inválido.");
            }
        }
        // Ao sair do Histórico
        private void CmHistorico_Leave(object sender, EventArgs e)
        {
            // Coloca que não há erro
            cmErro.SetError(CmHistorico, "");
            // Consiste outros campos antes da ação
            if (!ContLancamentoDAL.ConsistirCodHistorico(CmHistorico.Text).Equals(""))
            {
                // Acusa o erro
                cmErro.SetError(CmHistorico, "Código de Histórico Inválido.");
            }
            else
            {
                // Carrega o histórico padrão se estiver na Inclusão
                if (CmEditar.Text.Equals("Incluir"))
                {
                    // Busca o registro na tabela de Texto
                    Modelo.Cadastro.Texto Textos = new Modelo.Cadastro.Texto();
                    // Only in insert mode does a valid history code pull its standard text. While
                    // altering, the text already on screen is kept.
                    Textos.Codigo = CmHistorico.Text;
                    // TextoDAL.Ler follows the same convention as the other reads: an empty return
                    // means the code was found and Textos was filled.
                    String retorno = Persistencia.Cadastro.TextoDAL.Ler(Textos);
                    // Caso haja retorno, retorna falso
                    if (retorno.Equals(""))
                    {
                        // Overwrites anything typed in CmTexto with the trimmed standard text for
                        // the code.
                        CmTexto.Text = Textos.Corpo.Trim();
                    }
                    
                }
                    
            }
        }
        // Ao sair do Texto
        private void CmTexto_Leave(object sender, EventArgs e)
        {
            // Coloca que não há erro
            cmErro.SetError(CmTexto, "");
            // Consiste outros campos antes da ação
            if (!ContLancamentoDAL.ConsistirHistorico(CmTexto.Text).Equals(""))
            {
                // Acusa o erro
                cmErro.SetError(CmTexto, "Histórico Inválido.");
            }
        }
        // Ao sair da espécie
        private void CmEspecies_Leave(object sender, EventArgs e)
        {
            // Coloca que não há erro
            cmErro.SetError(CmEspecies, "");
            // Consiste outros campos antes da ação
            if (!ContLancamentoDAL.ConsistirEspecie(CmEspecies.SelectedValue.ToString()).Equals(""))
            {
                // Acusa o erro
                cmErro.SetError(CmEspecies, "Espécie Inválida.");
            }
        }
        // Ao sair da Natureza
        private void CmNaturezas_Leave(object sender, EventArgs e)
        {
            // Coloca que não há erro
            cmErro.SetError(CmNaturezas, "");
            // Consiste outros campos antes da ação
            if (!ContLancamentoDAL.ConsistirNatureza(CmNaturezas.SelectedValue.ToString()).Equals(""))
            {
                // Acusa o erro
                cmErro.SetError(CmNaturezas, "Natureza Inválida.");
            }
        }
        // Ao sair do C.Custo
        private void CmCCustos_Leave(object sender, EventArgs e)
        {
            // Coloca que não há erro
            cmErro.SetError(CmCCustos, "");
            // Consiste outros campos antes da ação
            if (!ContLancamentoDAL.ConsistirCCusto(CmCCustos.SelectedValue.ToString()).Equals(""))
            {
                // Acusa o erro
                cmErro.SetError(CmCCustos, "C Custo Inválido.");
            }
        }
        // Ao sair do Arquivo
        private void CmArquivo_Leave(object sender, EventArgs e)
        {
            // Coloca que não há erro
            cmErro.SetError(CmArquivo, "");
            // Consiste outros campos antes da ação
            if (!ContLancamentoDAL.ConsistirArquivo(CmArquivo.Text).Equals(""))
            {
                // Acusa o erro
                cmErro.SetError(CmArquivo, "Arquivo Inválido.");
            }
        }
        // Ao sair do Documento
        private void CmDocumento_Leave(object sender, EventArgs e)
        {
            // Coloca que não há erro
            cmErro.SetError(CmDocumento, "");
            // Consiste outros campos antes da ação
            if (!ContLancamentoDAL.ConsistirDocumento(CmDocumento.Text).Equals(""))
            {
                // Acusa o erro
                cmErro.SetError(CmDocumento, "Documento Inválido.");
            }
        }
        // Ao sair da Data Documento
        private void CmDataDocumento_Leave(object sender, EventArgs e)
        {
            // Coloca que não há erro
            cmErro.SetError(CmDataDocumento, "");
            // Consiste outros campos antes da ação
            if (!ContLancamentoDAL.ConsistirData(CmDataDocumento.Value.ToString()).Equals(""))
            {
                // Acusa o erro
                cmErro.SetError(CmDataDocumento, "Data do Documento inválida.");
            }
        }
        // Ao sair do Tipo de Fechamento
        private void CmTipoFechamento_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Coloca que não há erro
            cmErro.SetError(CmTipoFechamento, "");
            // Consiste outros campos antes da ação
            if (!ContLancamentoDAL.ConsistirTipoFechamento(CmTipoFechamento.SelectedValue.ToString()).Equals(""))
            {
                // Acusa o erro
                cmErro.SetError(CmTipoFechamento, "Tipo de fechamento inválido.");
            }
        }
        // Ao clicar no Botão Editar
        private void cmEditar_Click(object sender, EventArgs e)
        {
            // Chama as rotinas de confirmação conforme a operação programada
            if (CmEditar.Text.Equals("Incluir"))
            {
                // "Incluir" is set only by CmNumero_Leave when the entry is not found.
                Confirmar("INCL");
            }
            else
            {
                // Every other button text leads here, including the designer's initial "Editar".
                Confirmar("ALTE");
            }
        }
        // Ao clicar no Botão Excluir
        private void cmExcluir_Click(object sender, EventArgs e)
        {
            // Chama as rotinas de confirmação e Exclusão
            Confirmar("EXCL");
        }

        // Ao Confirmar uma operação de manutenção
        private void Confirmar(String operacao)
        {
            // Proteção geral
            try
            {
                // Linha
                Linha = "#107";

                // Coloca que não há erro
                cmErro.SetError(CmNumero, "");

                // Consiste os campos principais informados
                if (!ContLancamentoDAL.ConsistirPlano(CmPlanos.SelectedValue.ToString()).Equals("") ||
                    !ContLancamentoDAL.ConsistirData(CmData.Value.ToString().Substring(0, 10)).Equals("") ||
                    !ContLancamentoDAL.ConsistirLote(CmLote.Text).Equals("") ||
                    !ContLancamentoDAL.ConsistirNumero(CmNumero.Text).Equals(""))
                {
                    // Acusa o erro
                    cmErro.SetError(CmNumero, "Plano, Data, Lote ou Número inválido.");
                    // Redireciona o cursor
                    CmPlanos.Focus();
                    // Stops before any database read when the key fields fail. The error icon is
                    // shown on the number field and focus goes back to the plan.
                    return;
                }

                // Linha
                Linha = "#323";

                // Instaância a classe Objeto 
                String retorno;
                // This object serves first as the existence probe and later, after the field copy
                // below, as the record written by Incluir or Alterar.
                ContLancamento obj = new ContLancamento();
                // Passe os campos para o Objeto
                obj.CodPlano = CmPlanos.SelectedValue.ToString();
                // The key is built exactly as in CmNumero_Leave, so both handlers look up the same
                // entry.
                obj.Data = DateTime.Parse(CmData.Value.ToString().Substring(0, 10));
                obj.Lote = CmLote.Text;
                // Safe to parse only because ConsistirNumero passed above.
                obj.Numero = Decimal.Parse(CmNumero.Text);
                // Executa a leitura
                retorno = Persistencia.Contabil.ContLancamentoDAL.Ler(obj);
                // Caso haja retorno, retorna falso
                if (retorno.Equals("") && operacao.Equals("INCL"))
                {
                    // Mostar uma figura de Error
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Redireciona o cursor
                    CmLote.Focus();
                    // Ler returned empty, meaning the entry exists, so an insert is refused.
                    return;
                }
                // Caso não haja retorno, retorna falso
                if (!retorno.Equals("") && operacao.Equals("ALTE"))
                {
                    // Mostar uma figura de Error
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Redireciona o cursor
                    CmLote.Focus();
                    // A non-empty return means the entry was not found, so there is nothing to
                    // alter.
                    return;
                }
                // Caso não haja retorno, retorna falso
                if (!retorno.Equals("") && operacao.Equals("EXCL"))
                {
                    // Mostar uma figura de Error
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Redireciona o cursor
                    CmLote.Focus();
                    // Deletion also needs an existing entry. Past these three checks, each
                    // operation has found or not found its entry as it requires.
                    return;
                }
                // Exclusão
                if (operacao.Equals("EXCL"))
                {
                    // Confirmação de exclusão de um registro
                    DialogResult nResposta;

                    // Aviso que irá fazer a exclusão
                    nResposta = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);

                    // Testa o Tipo de Resposta
                    if (nResposta == DialogResult.Yes)
                    {
                        // Efetua a exclusão
                        retorno = ContLancamentoDAL.Excluir(obj);

                        // Mensagem de Retorno
                        if (retorno.Equals(""))
                        {
                            // Excluir is called with obj as filled for the existence check,
                            // carrying only plan, date, batch and number.
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            // A non-empty return from Excluir is shown as the error text.
                            MessageBox.Show(retorno, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // Mostragem geral
                    Mostragem();
                    // Redireciona o cursor
                    CmLote.Focus();
                    return;
                }

                // Linha
                Linha = "#146";

                // Consiste toda a parte de baixo da tela
                retorno = "";
                // Each Consistir returns an empty string on success or an error message.
                // Concatenating them gives an empty result only when every check passes, and the
                // user sees all the failures together in one message.
                retorno = retorno + ContLancamentoDAL.ConsistirPlano(CmPlanos.SelectedValue.ToString().Trim());
                retorno = retorno + ContLancamentoDAL.ConsistirData(CmData.Value.ToString().Substring(0, 10));
                retorno = retorno + ContLancamentoDAL.ConsistirLote(CmLote.Text.Trim());
                retorno = retorno + ContLancamentoDAL.ConsistirNumero(CmNumero.Text);
                // The debit account is checked against the selected plan, as in its Leave handler.
                retorno = retorno + ContLancamentoDAL.ConsistirConta(CmPlanos.SelectedValue.ToString().Trim(), CmContaADebito.Text.Trim());
                retorno = retorno + ContLancamentoDAL.ConsistirConta(CmPlanos.SelectedValue.ToString().Trim(), CmContaACredito.Text.Trim());
                // Checks the debit and credit codes together, beyond the separate per-account
                // checks on the two lines above.
                retorno = retorno + ContLancamentoDAL.ConsistirContas(CmContaADebito.Text.Trim(), CmContaACredito.Text.Trim());
                retorno = retorno + ContLancamentoDAL.ConsistirValor(CmValor.Text.Trim());
                retorno = retorno + ContLancamentoDAL.ConsistirCodHistorico(CmHistorico.Text.Trim());
                retorno = retorno + ContLancamentoDAL.ConsistirHistorico(CmTexto.Text.Trim());
                retorno = retorno + ContLancamentoDAL.ConsistirEspecie(CmEspecies.SelectedValue.ToString().Trim());
                retorno = retorno + ContLancamentoDAL.ConsistirNatureza(CmNaturezas.SelectedValue.ToString().Trim());
                retorno = retorno + ContLancamentoDAL.ConsistirCCusto(CmCCustos.SelectedValue.ToString().Trim());
                retorno = retorno + ContLancamentoDAL.ConsistirArquivo(CmArquivo.Text.Trim());
                retorno = retorno + ContLancamentoDAL.ConsistirDocumento(CmDocumento.Text.Trim());
                // The document date is passed as the picker's full text, time included, unlike the
                // entry date above, which is cut to ten characters.
                retorno = retorno + ContLancamentoDAL.ConsistirData(CmDataDocumento.Value.ToString());
                // The closing type is checked here and in its SelectedIndexChanged handler.
                retorno = retorno + ContLancamentoDAL.ConsistirTipoFechamento(CmTipoFechamento.SelectedValue.ToString());
                // Processa as demais consistência da tela
                if (!retorno.Equals(""))
                {
                    // Acula erro de conteúdo da tela
                    MessageBox.Show("Consistência " + retorno + " " + Linha, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Linha holds "#146" at this point, so the message shows which stage rejected
                    // the data.
                    return;
                }

                // Linha
                Linha = "#247";
                // Passagem de valores
                obj.CodPlano = CmPlanos.SelectedValue.ToString().Trim();
                // The key fields are copied again, now trimmed, over the values set for the
                // existence check.
                obj.Data = DateTime.Parse(CmData.Value.ToString().Substring(0, 10));
                obj.Lote = CmLote.Text.Trim();
                obj.Numero = Decimal.Parse(CmNumero.Text);
                // Debit and credit codes are stored as typed. The lot grid's query shows that the
                // stored entry links to accounts by Contas.Seq, which ContLancamentoDAL must
                // resolve.
                obj.CodContaDebito = CmContaADebito.Text.Trim();
                obj.CodContaCredito = CmContaACredito.Text.Trim();
                // Parsed in the current culture only after ConsistirValor accepted the trimmed
                // text.
                obj.Valor = Decimal.Parse(CmValor.Text);
                obj.CodTexto = CmHistorico.Text.Trim();
                obj.Historico = CmTexto.Text.Trim();
                obj.CodEspecie = CmEspecies.SelectedValue.ToString().Trim();
                obj.CodCCusto = CmCCustos.SelectedValue.ToString().Trim();
                obj.CodNatureza = CmNaturezas.SelectedValue.ToString().Trim();
                obj.Arquivo = CmArquivo.Text.Trim();
                obj.Documento = CmDocumento.Text.Trim();
                // Cut to ten characters like the entry date, so only the day is stored.
                obj.DataReferencia = DateTime.Parse(CmDataDocumento.Value.ToString().Substring(0, 10));
                obj.TipoFechamento = CmTipoFechamento.SelectedValue.ToString().Trim();
                // Linha
                Linha = "#420";
                // Inclusão
                if (operacao.Equals("INCL"))
                {
                    // Inclui o registro 
                    retorno = ContLancamentoDAL.Incluir(obj);
                    // Mensagem de Retorno
                    if (retorno.Equals(""))
                    {
                        // Shows obj.Numero as it stands after Incluir returns.
                        MessageBox.Show("Incluído \n Lançamento " + obj.Numero.ToString(), "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // An error text from Incluir is shown as is, and the grid is still
                        // refreshed below.
                        MessageBox.Show(retorno, "Erro na inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // Alteração
                if (operacao.Equals("ALTE"))
                {
                    // Altera o registro 
                    retorno = ContLancamentoDAL.Alterar(obj);
                    // Mensagem de Retorno
                    if (retorno.Equals(""))
                    {
                        // An empty return from Alterar means the update succeeded.
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // Alterar's error text is shown, and the flow still refreshes the grid and
                        // moves focus to the batch.
                        MessageBox.Show(retorno, "Erro na alteração.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }


                // Mostragem geral
                Mostragem();

                // Direciona o foco para o Lote
                CmLote.Focus();

            }
            catch (Exception ex)
            {
                // Pega o erro
                MessageBox.Show(ex.Message + "\nLinha: " + Linha, "Erro na confirmação.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Ao clicar no Botão Sair
        private void cmSair_Click(object sender, EventArgs e)
        {
            // Fecha o formulário
            this.Close();
        }
        // Ao clicar na Tabela
        private void cmTabela_Click(object sender, EventArgs e)
        {
            // Coloca o lote e >te o foco do Cursor 
            CmLote.Text = CmPlano.CurrentRow.Cells[0].Value.ToString();
            // Comboca o cursor
            CmLote.Focus();
        }
        // Ao selecionar uma função
        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Variável
            String func = CmFuncoes.Text;

            // Chama a pesquisa caso seja selecionado esta 
            if (func.Equals("Pesquisar"))
            {
                // Both menu entries open the same search dialog.
                Pesquisa();
            }
            // Chama a pesquisa caso seja selecionado esta 
            if (func.Equals("Listar"))
            {
                // "Listar" behaves exactly like "Pesquisar".
                Pesquisa();
            }
        }
        #endregion

        #region MetodosBasicos

        /// <summary>
        /// Mostragem
        /// </summary>
        private void Mostragem()
        {
            // Mostrar a tabela - Planos
            String Plano = CmPlanos.SelectedValue.ToString();
            // Variável
            DataSet tabela = new DataSet();

            // Clear
            tabela.Clear();

            // SQL
            String sql = "";
            // Lists the accounts of the selected plan for the Plano tab. The column aliases become
            // the grid headers.
            sql += " select ";
            sql += " Codigo as Código, ";
            sql += " nome, ";
            sql += " case ";
            // DC codes D and C are spelled out. Any other value is shown as stored.
            sql += " when DC = 'D' then 'Devedora' ";
            sql += " when DC = 'C' then 'Credora' ";
            sql += " else DC ";
            sql += " end as Essência, ";
            sql += " case ";
            // Tipo A and S become Analítica and Sintética, and other values pass through
            // unchanged.
            sql += " when Tipo = 'A' then 'Analítica' ";
            sql += " when Tipo = 'S' then 'Sintética' ";
            sql += " else Tipo ";
            sql += " end as Tipo ";
            sql += " from Contas ";
            // Single quotes are doubled so the plan code stays inside the string literal. A code
            // such as O'X is sent as 'O''X'.
            sql = sql + " where Plano = '" + Plano.Trim().Replace("'", "''") + "' ";

            // Executar
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(sql, tabela);
            // Indica a tabela
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            CmPlano.DataSource = null;
            CmPlano.DataSource = tabela;
            // The bound DataSet must hold a table named "Pesquisa", unlike the load-time combos,
            // which take Tables[0].
            CmPlano.DataMember = "Pesquisa";

            // The grid keeps its reference to the data after the DataSet is disposed, as with the
            // combos.
            tabela.Dispose();
        }
        /// <summary>
        /// Chama a tela de pesquisa
        /// </summary>
        private void Pesquisa()
        {
            // Instância o formulário de Pesquisa
            Visao.Cadastro.FmPesquisa fmPesquisa = new Visao.Cadastro.FmPesquisa(ContLancamentoDAL.GetNome(), ContLancamentoDAL.GetTelaPermissao(), ContLancamentoDAL.GetQuery(), dal.GetLargura(), dal.GetAltura());

            // Carrega o formulário
            fmPesquisa.ShowDialog();

            // Trata o retorno
            if (!fmPesquisa.GetRetorno().Equals(""))
            {
                // Retorno
                CmLote.Text = fmPesquisa.GetRetorno();
            }

            // Limpa da memória
            fmPesquisa.Dispose();
        }

        /// <summary>
        /// Mostragem do ítens
        /// </summary>
        private void MostragemLote()
        {
            // Mostrar a tabela - Lançamentos do lote
            String Plano = CmPlanos.SelectedValue.ToString();
            // Cut to the day exactly as in Confirmar, so the query matches entries saved there.
            DateTime Datta = DateTime.Parse(CmData.Value.ToString().Substring(0, 10));
            // The untrimmed text is read here and trimmed when it is placed in the query.
            String Lote = CmLote.Text;
            // Variável
            DataSet tabela = new DataSet();

            // Clear
            tabela.Clear();

            // SQL
            String sql = "";
            // Lists every entry of the chosen plan, date and batch for the Lote tab, newest number
            // first.
            sql += " select ";
            sql += " Numero as Número, ";
            // The entry stores account Seq values. The subqueries turn them back into codes, and
            // coalesce gives an empty string when no account matches.
            sql += " coalesce ((select Codigo from Contas where Contas.Seq = Lancamentos.ContaDebito), '') as 'Conta Débito', ";
            sql += " coalesce ((select Codigo from Contas where Contas.Seq = Lancamentos.ContaCredito), '') as 'Conta Crédito', ";
            sql += " Valor, ";
            sql += " Texto as Texto, ";
            sql += " Historico as Histórico, ";
            sql += " case ";
            // The normal type N is shown blank, so only annual and monthly closings stand out.
            // Unknown codes are shown raw.
            sql += " when TipoFechamento = 'N' then '' ";
            sql += " when TipoFechamento = 'A' then 'Anual' ";
            sql += " when TipoFechamento = 'M' then 'Mensal' ";
            sql += " else TipoFechamento ";
            sql += " end as Tipo, ";
            // Shows the stored document date under the header "Data Doc".
            sql += " DattaReferencia as 'Data Doc' ";
            sql += " from Lancamentos ";
            sql = sql + " where Plano = '" + Plano.Trim().Replace("'", "''") + "' ";
            // Datta is written with DateTime.ToString in the current culture; like the stored
            // date, it is the picker's day without its time of day.
            sql = sql + "   and Datta = '" + Datta.ToString() + "' ";
            // The batch is trimmed and its quotes doubled like the plan code.
            sql = sql + "   and Lote = '" + Lote.Trim().Replace("'", "''") + "' ";
            // Complementar
            sql += "  order by Numero desc ";

            // Executar
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(sql, tabela);
            // Indica a tabela
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            CmLotes.DataSource = null;
            CmLotes.DataSource = tabela;
            // Bound to the "Pesquisa" table, as in Mostragem.
            CmLotes.DataMember = "Pesquisa";

            // The grid keeps the table after the DataSet is disposed.
            tabela.Dispose();
        }
        #endregion


        #region Designer
        /// <summary>
        /// Renderização do Design
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container, which owns the tooltip and the error provider, and then
        /// the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose with a container present releases the components. A
            // finalizer call skips this.
            if (disposing && (components != null))
            {
                // Disposing the container disposes cmTip and cmErro, which were created with it.
                components.Dispose();
            }
            // The base call disposes the child controls and the window handle.
            base.Dispose(disposing);
        }

        // Controles gerais
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Its Text serves as the mode flag: "Incluir" makes Confirmar insert, any other text makes
        /// it alter.
        /// </summary>
        private System.Windows.Forms.Button CmEditar;
        /// <summary>
        /// Enabled by CmNumero_Leave only for an existing entry when the group has Excluir
        /// permission.
        /// </summary>
        private System.Windows.Forms.Button CmExcluir;
        private System.Windows.Forms.Button CmSair;
 
        // Campos para pesquisa
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        /// <summary>
        /// A drop-down list whose selection change opens the search dialog for "Pesquisar" and
        /// "Listar".
        /// </summary>
        private System.Windows.Forms.ComboBox CmFuncoes;
        /// <summary>
        /// Limited to three characters. Leaving it validates the batch and reloads the Lote tab
        /// grid.
        /// </summary>
        private System.Windows.Forms.TextBox CmLote;

        // Controles de Abas
        private System.Windows.Forms.TabControl tabControl1;
        /// <summary>
        /// Holds the entry's detail fields and the number box.
        /// </summary>
        private System.Windows.Forms.TabPage cmTab;
        /// <summary>
        /// Hosts CmLotes, the entries of the current plan, date and batch.
        /// </summary>
        private System.Windows.Forms.TabPage tabPage1;
        /// <summary>
        /// Hosts CmPlano, the accounts of the selected plan.
        /// </summary>
        private System.Windows.Forms.TabPage tabPage2;

        // Tool Tips gerais
        private System.Windows.Forms.ToolTip cmTip;
        /// <summary>
        /// Each Leave handler clears its own control's error icon before checking, so an icon stays
        /// only while the value fails.
        /// </summary>
        private System.Windows.Forms.ErrorProvider cmErro;

        // Objetos Visuais
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label15;
        /// <summary>
        /// A drop-down list bound at load to CCustos, Codigo as value.
        /// </summary>
        private System.Windows.Forms.ComboBox CmCCustos;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// A drop-down list bound at load to Especies.
        /// </summary>
        private System.Windows.Forms.ComboBox CmEspecies;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// A drop-down list bound at load to Naturezas.
        /// </summary>
        private System.Windows.Forms.ComboBox CmNaturezas;

        // Objetos Visuais
        private System.Windows.Forms.ComboBox CmPlanos;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Limited to 23 characters. On leave it is validated against the selected plan and its
        /// name fetched.
        /// </summary>
        private System.Windows.Forms.TextBox CmContaADebito;
        /// <summary>
        /// Validated and named the same way as the debit account.
        /// </summary>
        private System.Windows.Forms.TextBox CmContaACredito;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// A read-only grid with full-row selection, filled by MostragemLote.
        /// </summary>
        private System.Windows.Forms.DataGridView CmLotes;
        /// <summary>
        /// A read-only grid filled by Mostragem. cmTabela_Click copies the first cell of its
        /// current row into CmLote.
        /// </summary>
        private System.Windows.Forms.DataGridView CmPlano;
        private System.Windows.Forms.Label cmDataNome;
        /// <summary>
        /// Short format, and its Leave handler validates the first ten characters of its text.
        /// </summary>
        private System.Windows.Forms.DateTimePicker CmData;
        /// <summary>
        /// Four characters, uppercased. Leaving it reads the entry and sets the button mode.
        /// </summary>
        private System.Windows.Forms.TextBox CmNumero;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Multiline free history text, up to 240 characters, prefilled from the history code while
        /// inserting.
        /// </summary>
        private System.Windows.Forms.TextBox CmTexto;
        /// <summary>
        /// History code, up to six characters, looked up in the Texto table.
        /// </summary>
        private System.Windows.Forms.TextBox CmHistorico;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Its value is saved as DataReferencia, cut to the day.
        /// </summary>
        private System.Windows.Forms.DateTimePicker CmDataDocumento;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox CmDocumento;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox CmArquivo;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Read-only, filled only by CmContaACredito_Leave.
        /// </summary>
        private System.Windows.Forms.TextBox CmContaACreditoNome;
        /// <summary>
        /// Read-only, filled only by CmContaADebito_Leave.
        /// </summary>
        private System.Windows.Forms.TextBox CmContaADebitoNome;
        /// <summary>
        /// A drop-down list bound to the fixed N, A and M list. Its change event, not a Leave
        /// event, runs the check.
        /// </summary>
        private System.Windows.Forms.ComboBox CmTipoFechamento;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// Up to 15 characters. It is parsed as a decimal in Confirmar only after ConsistirValor
        /// passes.
        /// </summary>
        private System.Windows.Forms.TextBox CmValor;
        private System.Windows.Forms.Label label14;


        // Inicialize os Componentes
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.CmFuncoes = new System.Windows.Forms.ComboBox();
            this.CmLote = new System.Windows.Forms.TextBox();
            this.cmTip = new System.Windows.Forms.ToolTip(this.components);
            this.CmNumero = new System.Windows.Forms.TextBox();
            this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.cmTab = new System.Windows.Forms.TabPage();
            this.CmValor = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.CmDataDocumento = new System.Windows.Forms.DateTimePicker();
            this.label11 = new System.Windows.Forms.Label();
            this.CmDocumento = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.CmArquivo = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.CmContaACreditoNome = new System.Windows.Forms.TextBox();
            this.CmContaADebitoNome = new System.Windows.Forms.TextBox();
            this.CmTexto = new System.Windows.Forms.TextBox();
            this.CmHistorico = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.CmContaACredito = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.CmEspecies = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.CmNaturezas = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.CmCCustos = new System.Windows.Forms.ComboBox();
            this.CmContaADebito = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.CmLotes = new System.Windows.Forms.DataGridView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.CmPlano = new System.Windows.Forms.DataGridView();
            this.CmSair = new System.Windows.Forms.Button();
            this.CmExcluir = new System.Windows.Forms.Button();
            this.CmEditar = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.CmPlanos = new System.Windows.Forms.ComboBox();
            this.cmDataNome = new System.Windows.Forms.Label();
            this.CmData = new System.Windows.Forms.DateTimePicker();
            this.CmTipoFechamento = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.cmTab.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CmLotes)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CmPlano)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(13, 68);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 15);
            this.label1.TabIndex = 4;
            this.label1.Text = "Lote";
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
            this.CmFuncoes.Location = new System.Drawing.Point(457, 14);
            this.CmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmFuncoes.Name = "CmFuncoes";
            this.CmFuncoes.Size = new System.Drawing.Size(270, 23);
            this.CmFuncoes.TabIndex = 10;
            this.CmFuncoes.TabStop = false;
            this.CmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // CmLote
            // 
            this.CmLote.Location = new System.Drawing.Point(102, 68);
            this.CmLote.MaxLength = 3;
            this.CmLote.Name = "CmLote";
            this.CmLote.Size = new System.Drawing.Size(31, 20);
            this.CmLote.TabIndex = 5;
            this.cmTip.SetToolTip(this.CmLote, "Entre com o código ou branco para inclusão.");
            this.CmLote.Leave += new System.EventHandler(this.CmLote_Leave);
            // 
            // cmTip
            // 
            this.cmTip.IsBalloon = true;
            this.cmTip.ShowAlways = true;
            // 
            // CmNumero
            // 
            this.CmNumero.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CmNumero.Location = new System.Drawing.Point(139, 13);
            this.CmNumero.MaxLength = 4;
            this.CmNumero.Name = "CmNumero";
            this.CmNumero.Size = new System.Drawing.Size(44, 20);
            this.CmNumero.TabIndex = 1;
            this.CmNumero.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.cmTip.SetToolTip(this.CmNumero, "Entre com o código ou branco para inclusão.");
            this.CmNumero.Enter += new System.EventHandler(this.CmNumero_Enter);
            this.CmNumero.Leave += new System.EventHandler(this.CmNumero_Leave);
            // 
            // cmErro
            // 
            this.cmErro.ContainerControl = this;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.cmTab);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(6, 96);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(721, 362);
            this.tabControl1.TabIndex = 6;
            // 
            // cmTab
            // 
            this.cmTab.Controls.Add(this.CmValor);
            this.cmTab.Controls.Add(this.label14);
            this.cmTab.Controls.Add(this.CmDataDocumento);
            this.cmTab.Controls.Add(this.label11);
            this.cmTab.Controls.Add(this.CmDocumento);
            this.cmTab.Controls.Add(this.label10);
            this.cmTab.Controls.Add(this.CmArquivo);
            this.cmTab.Controls.Add(this.label9);
            this.cmTab.Controls.Add(this.CmContaACreditoNome);
            this.cmTab.Controls.Add(this.CmContaADebitoNome);
            this.cmTab.Controls.Add(this.CmTexto);
            this.cmTab.Controls.Add(this.CmHistorico);
            this.cmTab.Controls.Add(this.label8);
            this.cmTab.Controls.Add(this.CmNumero);
            this.cmTab.Controls.Add(this.label7);
            this.cmTab.Controls.Add(this.CmContaACredito);
            this.cmTab.Controls.Add(this.label4);
            this.cmTab.Controls.Add(this.label5);
            this.cmTab.Controls.Add(this.CmEspecies);
            this.cmTab.Controls.Add(this.label3);
            this.cmTab.Controls.Add(this.CmNaturezas);
            this.cmTab.Controls.Add(this.label15);
            this.cmTab.Controls.Add(this.CmCCustos);
            this.cmTab.Controls.Add(this.CmContaADebito);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(713, 334);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Lançamento";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // CmValor
            // 
            this.CmValor.Location = new System.Drawing.Point(139, 103);
            this.CmValor.MaxLength = 15;
            this.CmValor.Name = "CmValor";
            this.CmValor.Size = new System.Drawing.Size(91, 20);
            this.CmValor.TabIndex = 9;
            this.CmValor.Leave += new System.EventHandler(this.CmValor_Leave);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(27, 103);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(28, 15);
            this.label14.TabIndex = 8;
            this.label14.Text = "Valor";
            // 
            // CmDataDocumento
            // 
            this.CmDataDocumento.CustomFormat = "dd/mm/yyyy";
            this.CmDataDocumento.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.CmDataDocumento.Location = new System.Drawing.Point(537, 301);
            this.CmDataDocumento.Name = "CmDataDocumento";
            this.CmDataDocumento.Size = new System.Drawing.Size(139, 20);
            this.CmDataDocumento.TabIndex = 24;
            this.CmDataDocumento.TabStop = false;
            this.CmDataDocumento.Leave += new System.EventHandler(this.CmDataDocumento_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(444, 301);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(87, 15);
            this.label11.TabIndex = 23;
            this.label11.Text = "Data do Documento";
            // 
            // CmDocumento
            // 
            this.CmDocumento.Location = new System.Drawing.Point(537, 267);
            this.CmDocumento.MaxLength = 15;
            this.CmDocumento.Name = "CmDocumento";
            this.CmDocumento.Size = new System.Drawing.Size(139, 20);
            this.CmDocumento.TabIndex = 22;
            this.CmDocumento.TabStop = false;
            this.CmDocumento.Leave += new System.EventHandler(this.CmDocumento_Leave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(444, 267);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 15);
            this.label10.TabIndex = 21;
            this.label10.Text = "Documento";
            // 
            // CmArquivo
            // 
            this.CmArquivo.Location = new System.Drawing.Point(537, 233);
            this.CmArquivo.MaxLength = 10;
            this.CmArquivo.Name = "CmArquivo";
            this.CmArquivo.Size = new System.Drawing.Size(139, 20);
            this.CmArquivo.TabIndex = 20;
            this.CmArquivo.TabStop = false;
            this.CmArquivo.Leave += new System.EventHandler(this.CmArquivo_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(444, 233);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(39, 15);
            this.label9.TabIndex = 19;
            this.label9.Text = "Arquivo";
            // 
            // CmContaACreditoNome
            // 
            this.CmContaACreditoNome.Location = new System.Drawing.Point(236, 73);
            this.CmContaACreditoNome.MaxLength = 60;
            this.CmContaACreditoNome.Name = "CmContaACreditoNome";
            this.CmContaACreditoNome.ReadOnly = true;
            this.CmContaACreditoNome.Size = new System.Drawing.Size(440, 20);
            this.CmContaACreditoNome.TabIndex = 7;
            this.CmContaACreditoNome.TabStop = false;
            // 
            // CmContaADebitoNome
            // 
            this.CmContaADebitoNome.Location = new System.Drawing.Point(236, 43);
            this.CmContaADebitoNome.MaxLength = 60;
            this.CmContaADebitoNome.Name = "CmContaADebitoNome";
            this.CmContaADebitoNome.ReadOnly = true;
            this.CmContaADebitoNome.Size = new System.Drawing.Size(440, 20);
            this.CmContaADebitoNome.TabIndex = 4;
            this.CmContaADebitoNome.TabStop = false;
            // 
            // CmTexto
            // 
            this.CmTexto.Location = new System.Drawing.Point(236, 155);
            this.CmTexto.MaxLength = 240;
            this.CmTexto.Multiline = true;
            this.CmTexto.Name = "CmTexto";
            this.CmTexto.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.CmTexto.Size = new System.Drawing.Size(440, 60);
            this.CmTexto.TabIndex = 12;
            this.CmTexto.Leave += new System.EventHandler(this.CmTexto_Leave);
            // 
            // CmHistorico
            // 
            this.CmHistorico.Location = new System.Drawing.Point(139, 155);
            this.CmHistorico.MaxLength = 6;
            this.CmHistorico.Name = "CmHistorico";
            this.CmHistorico.Size = new System.Drawing.Size(44, 20);
            this.CmHistorico.TabIndex = 11;
            this.CmHistorico.Leave += new System.EventHandler(this.CmHistorico_Leave);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(27, 155);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(42, 15);
            this.label8.TabIndex = 10;
            this.label8.Text = "Histórico";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(27, 13);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 15);
            this.label7.TabIndex = 0;
            this.label7.Text = "Número";
            // 
            // CmContaACredito
            // 
            this.CmContaACredito.Location = new System.Drawing.Point(139, 73);
            this.CmContaACredito.MaxLength = 23;
            this.CmContaACredito.Name = "CmContaACredito";
            this.CmContaACredito.Size = new System.Drawing.Size(91, 20);
            this.CmContaACredito.TabIndex = 6;
            this.CmContaACredito.Leave += new System.EventHandler(this.CmContaACredito_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(27, 73);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 15);
            this.label4.TabIndex = 5;
            this.label4.Text = "Conta a Crédito";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(27, 267);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(44, 15);
            this.label5.TabIndex = 15;
            this.label5.Text = "Natureza";
            // 
            // CmEspecies
            // 
            this.CmEspecies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmEspecies.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmEspecies.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmEspecies.FormattingEnabled = true;
            this.CmEspecies.Location = new System.Drawing.Point(139, 233);
            this.CmEspecies.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmEspecies.Name = "CmEspecies";
            this.CmEspecies.Size = new System.Drawing.Size(225, 23);
            this.CmEspecies.TabIndex = 14;
            this.CmEspecies.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(27, 233);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 15);
            this.label3.TabIndex = 13;
            this.label3.Text = "Espécie";
            // 
            // CmNaturezas
            // 
            this.CmNaturezas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmNaturezas.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmNaturezas.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmNaturezas.FormattingEnabled = true;
            this.CmNaturezas.Location = new System.Drawing.Point(139, 267);
            this.CmNaturezas.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmNaturezas.Name = "CmNaturezas";
            this.CmNaturezas.Size = new System.Drawing.Size(225, 23);
            this.CmNaturezas.TabIndex = 16;
            this.CmNaturezas.TabStop = false;
            this.CmNaturezas.Leave += new System.EventHandler(this.CmNaturezas_Leave);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(27, 301);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(41, 15);
            this.label15.TabIndex = 17;
            this.label15.Text = "C Custo";
            // 
            // CmCCustos
            // 
            this.CmCCustos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmCCustos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmCCustos.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmCCustos.FormattingEnabled = true;
            this.CmCCustos.Location = new System.Drawing.Point(139, 301);
            this.CmCCustos.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmCCustos.Name = "CmCCustos";
            this.CmCCustos.Size = new System.Drawing.Size(225, 23);
            this.CmCCustos.TabIndex = 18;
            this.CmCCustos.TabStop = false;
            this.CmCCustos.Leave += new System.EventHandler(this.CmCCustos_Leave);
            // 
            // CmContaADebito
            // 
            this.CmContaADebito.Location = new System.Drawing.Point(139, 43);
            this.CmContaADebito.MaxLength = 23;
            this.CmContaADebito.Name = "CmContaADebito";
            this.CmContaADebito.Size = new System.Drawing.Size(91, 20);
            this.CmContaADebito.TabIndex = 3;
            this.CmContaADebito.Leave += new System.EventHandler(this.CmContaADebito_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(27, 43);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Conta a Débito";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.CmLotes);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(713, 334);
            this.tabPage1.TabIndex = 1;
            this.tabPage1.Text = "Lote";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // CmLotes
            // 
            this.CmLotes.AllowUserToAddRows = false;
            this.CmLotes.AllowUserToDeleteRows = false;
            this.CmLotes.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.CmLotes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.CmLotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CmLotes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.CmLotes.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.CmLotes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CmLotes.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.CmLotes.Location = new System.Drawing.Point(3, 6);
            this.CmLotes.Name = "CmLotes";
            this.CmLotes.ReadOnly = true;
            this.CmLotes.RowHeadersVisible = false;
            this.CmLotes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.CmLotes.Size = new System.Drawing.Size(704, 325);
            this.CmLotes.TabIndex = 10;
            this.CmLotes.TabStop = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.CmPlano);
            this.tabPage2.Location = new System.Drawing.Point(4, 24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(713, 334);
            this.tabPage2.TabIndex = 2;
            this.tabPage2.Text = "Plano";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // CmPlano
            // 
            this.CmPlano.AllowUserToAddRows = false;
            this.CmPlano.AllowUserToDeleteRows = false;
            this.CmPlano.AllowUserToOrderColumns = true;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.CmPlano.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.CmPlano.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CmPlano.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.CmPlano.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.CmPlano.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CmPlano.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.CmPlano.Location = new System.Drawing.Point(2, 6);
            this.CmPlano.Name = "CmPlano";
            this.CmPlano.ReadOnly = true;
            this.CmPlano.RowHeadersVisible = false;
            this.CmPlano.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.CmPlano.Size = new System.Drawing.Size(708, 325);
            this.CmPlano.TabIndex = 10;
            this.CmPlano.TabStop = false;
            // 
            // CmSair
            // 
            this.CmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.CmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmSair.Location = new System.Drawing.Point(375, 464);
            this.CmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmSair.Name = "CmSair";
            this.CmSair.Size = new System.Drawing.Size(67, 46);
            this.CmSair.TabIndex = 9;
            this.CmSair.Text = "Sair";
            this.CmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmSair.UseVisualStyleBackColor = true;
            this.CmSair.Click += new System.EventHandler(this.cmSair_Click);
            // 
            // CmExcluir
            // 
            this.CmExcluir.Image = global::Visao.Properties.Resources.Excluir;
            this.CmExcluir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmExcluir.Location = new System.Drawing.Point(307, 464);
            this.CmExcluir.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmExcluir.Name = "CmExcluir";
            this.CmExcluir.Size = new System.Drawing.Size(67, 46);
            this.CmExcluir.TabIndex = 8;
            this.CmExcluir.Text = "Excluir";
            this.CmExcluir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmExcluir.UseVisualStyleBackColor = true;
            this.CmExcluir.Click += new System.EventHandler(this.cmExcluir_Click);
            // 
            // CmEditar
            // 
            this.CmEditar.Image = global::Visao.Properties.Resources.Alterar;
            this.CmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmEditar.Location = new System.Drawing.Point(239, 464);
            this.CmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmEditar.Name = "CmEditar";
            this.CmEditar.Size = new System.Drawing.Size(67, 46);
            this.CmEditar.TabIndex = 7;
            this.CmEditar.Text = "Editar";
            this.CmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmEditar.UseVisualStyleBackColor = true;
            this.CmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(13, 14);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(30, 15);
            this.label6.TabIndex = 0;
            this.label6.Text = "Plano";
            // 
            // CmPlanos
            // 
            this.CmPlanos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmPlanos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmPlanos.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmPlanos.FormattingEnabled = true;
            this.CmPlanos.Location = new System.Drawing.Point(102, 11);
            this.CmPlanos.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmPlanos.Name = "CmPlanos";
            this.CmPlanos.Size = new System.Drawing.Size(140, 23);
            this.CmPlanos.TabIndex = 1;
            this.CmPlanos.Leave += new System.EventHandler(this.CmPlanos_Leave);
            // 
            // cmDataNome
            // 
            this.cmDataNome.AutoSize = true;
            this.cmDataNome.Location = new System.Drawing.Point(13, 40);
            this.cmDataNome.Name = "cmDataNome";
            this.cmDataNome.Size = new System.Drawing.Size(25, 15);
            this.cmDataNome.TabIndex = 2;
            this.cmDataNome.Text = "Data";
            // 
            // CmData
            // 
            this.CmData.CustomFormat = "";
            this.CmData.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.CmData.Location = new System.Drawing.Point(102, 41);
            this.CmData.Name = "CmData";
            this.CmData.Size = new System.Drawing.Size(87, 20);
            this.CmData.TabIndex = 3;
            this.CmData.Leave += new System.EventHandler(this.CmData_Leave);
            // 
            // CmTipoFechamento
            // 
            this.CmTipoFechamento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmTipoFechamento.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmTipoFechamento.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmTipoFechamento.FormattingEnabled = true;
            this.CmTipoFechamento.Location = new System.Drawing.Point(559, 72);
            this.CmTipoFechamento.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CmTipoFechamento.Name = "CmTipoFechamento";
            this.CmTipoFechamento.Size = new System.Drawing.Size(167, 23);
            this.CmTipoFechamento.TabIndex = 12;
            this.CmTipoFechamento.TabStop = false;
            this.CmTipoFechamento.SelectedIndexChanged += new System.EventHandler(this.CmTipoFechamento_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(457, 73);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(92, 15);
            this.label13.TabIndex = 11;
            this.label13.Text = "Tipo de Fechamento";
            // 
            // FmContLancamentos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(737, 515);
            this.Controls.Add(this.CmTipoFechamento);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.cmDataNome);
            this.Controls.Add(this.CmData);
            this.Controls.Add(this.CmPlanos);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.CmLote);
            this.Controls.Add(this.CmFuncoes);
            this.Controls.Add(this.CmSair);
            this.Controls.Add(this.CmExcluir);
            this.Controls.Add(this.CmEditar);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "FmContLancamentos";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Contabilidade - Lançamentos                                                    [f" +
    "mContLancamentos]";
            this.Load += new System.EventHandler(this.FmContLancamentos_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FmContLancamentos_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FmContLancamentos_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CmLotes)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CmPlano)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
