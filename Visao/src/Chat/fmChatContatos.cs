/*
 * Maintains chat contact records on one form: the left panel edits a single contact, and the right
 * grid lists all contacts. Control flows through the number box. Entering it resets it to 0.
 * Leaving it checks the number and loads the record with ChatContatoDAL.Ler, which returns an
 * empty string when the record exists; this switches the edit button between Incluir and Alterar.
 * Each field's Leave handler marks a bad value with the error provider. Confirmar rechecks every
 * field, writes through the DAL and refreshes the grid. The permissao flags, read at load, decide
 * the grid, the buttons and whether loaded fields are shown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Persistencia.Chat;
using Persistencia.Cadastro;
using Modelo.Chat;
using Modelo.Cadastro;

namespace Visao.Chat
{
    public partial class FmChatContatos : Form
    {
        /// <summary>
        /// Instance used only for the search dialog's width and height; every other ChatContatoDAL
        /// call in this form is static.
        /// </summary>
        private ChatContatoDAL dal = new ChatContatoDAL();
        /// <summary>
        /// Permission flags, each compared against "S" to allow searching, including, altering,
        /// excluding or showing a record.
        /// </summary>
        private Permissao permissao = new Permissao();
        /// <summary>
        /// Stage marker updated as Confirmar runs; only the consistency-error message shows it,
        /// appended after the list of failures.
        /// </summary>
        private string Linha = "#000";
        public FmChatContatos()
        {
            InitializeComponent();
        }
        private void fmChatContatos_Load(object sender, EventArgs e)
        {
            // Index 0 is a placeholder and is selected first, so that picking Pesquisar or Listar
            // changes the index and raises SelectedIndexChanged.
            CmFuncoes.Items.Insert(0, "+ Funções");
            CmFuncoes.Items.Insert(1, "Pesquisar");
            CmFuncoes.Items.Insert(2, "Listar");
            CmFuncoes.SelectedItem = "+ Funções";
            // Operators whose release level is "T" skip the lookup, so permissao keeps the values
            // it was constructed with; all other operators get their group's flags for this
            // screen.
            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
            {
                PermissaoDAL.Ler(
                    Modelo.Cadastro.Comum.OperadorGrupo,
                    ChatContatoDAL.GetTelaPermissao(),
                    permissao
                );
            }
            // The grid is filled at load only when the Pesquisar flag is "S"; otherwise it stays
            // empty until Confirmar calls Mostragem after a save or delete.
            if (permissao.Pesquisar.Equals("S")) Mostragem();
            // Starting values for a new contact: a duration of 10 minutes and agenda number 0.
            CmDuracao.Text = 10.ToString();
            CmAgenda.Text = 0.ToString();
            // Fixed type list. Display names carry a trailing space, while the value is the
            // one-letter code that loaded records match through SelectedValue and that Confirmar
            // trims before storing.
            var tipos = new[]
{
                new {nome = "SAC ", codigo = "S"},
                new {nome = "Técnico ", codigo = "T"},
                new {nome = "Comercial ", codigo = "C"},
                new {nome = "Administrativo ", codigo = "A"}
            };
            CmTipos.DataSource = tipos;
            CmTipos.DisplayMember = "nome";
            CmTipos.ValueMember = "codigo";
            // Cmd is assigned inside the call argument, so the same variable both holds and passes
            // each query string.
            string Cmd = "";
            DataSet MDados = new DataSet();
            PesquisaDAL.Pesquisar(
                Cmd =
                    " select " +
                    " ChatConsultores.Nome as Nome, " +
                    " ChatConsultores.Codigo as Codigo " +
                    " from ChatConsultores " +
                    " order by ChatConsultores.Codigo ",
                MDados
            );
            // Consultants and subjects are listed by code, and results, further down, by name. In
            // each box Nome is displayed and SelectedValue is Codigo, which the Leave checks and
            // Confirmar read.
            CmConsultores.DataSource = MDados.Tables[0];
            CmConsultores.DisplayMember = "Nome";
            CmConsultores.ValueMember = "Codigo";
            MDados.Dispose();
            DataSet MDados1 = new DataSet();
            PesquisaDAL.Pesquisar(
                Cmd =
                    " select " +
                    " ChatAssuntos.Nome as Nome, " +
                    " ChatAssuntos.Codigo as Codigo " +
                    " from ChatAssuntos " +
                    " order by ChatAssuntos.Codigo ", MDados1
            );
            CmAssuntos.DataSource = MDados1.Tables[0];
            CmAssuntos.DisplayMember = "Nome";
            CmAssuntos.ValueMember = "Codigo";
            MDados1.Dispose();
            Cmd = "";
            Cmd += " select ";
            Cmd += " ChatResultados.Nome as Nome, ";
            Cmd += " ChatResultados.Codigo as Codigo ";
            Cmd += " from ChatResultados ";
            Cmd += " order by ChatResultados.Nome ";
            DataSet MDados2 = new DataSet();
            PesquisaDAL.Pesquisar(Cmd, MDados2);
            CmResultados.DataSource = MDados2.Tables[0];
            CmResultados.DisplayMember = "Nome";
            CmResultados.ValueMember = "Codigo";
            MDados2.Dispose();
        }
        /// <summary>
        /// Sees keys before the focused control because KeyPreview is set on the form. Enter (13)
        /// is swallowed and replaced by a Tab, so Enter moves to the next field and fires the Leave
        /// check of the field just left. Esc (27) closes the form.
        /// </summary>
        private void fmChatContatos_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.CompareTo((char)13) == 0)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)27) == 0)
            {
                Close();
            }
        }
        /// <summary>
        /// F11 or F12 opens the contact search from any control; F1 does the same only while the
        /// number box has focus.
        /// </summary>
        private void fmChatContatos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }
        /// <summary>
        /// Each entry into the number box clears its error mark and resets the text to 0, so
        /// whatever number was shown before is replaced.
        /// </summary>
        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            cmErro.SetError(CmNumero, "");
            CmNumero.Text = 0.ToString();
        }
        /// <summary>
        /// Runs when focus leaves the number box and sets the form's mode for the edit and delete
        /// buttons.
        /// </summary>
        private void cmNumero_Leave(object sender, EventArgs e)
        {
            ChatContato Chat = new ChatContato();
            cmErro.SetError(CmNumero, "");
            // On an invalid number focus jumps to Sair and the buttons keep their previous state.
            if (!ChatContatoDAL.ConsistirNumero(CmNumero.Text).Equals(""))
            {
                cmErro.SetError(CmNumero, "Número Inválido.");
                cmSair.Focus();
            }
            else
            {
                Chat.Numero = int.Parse(CmNumero.Text);
                // Ler fills Chat and returns an empty string when the contact exists; any other
                // text means it was not found. For example, leaving the box with 42 for a stored
                // contact gives "", so the button reads Alterar.
                string retorno = ChatContatoDAL.Ler(Chat);
                if (retorno.Equals(""))
                {
                    cmEditar.Text = "Alterar";
                    cmEditar.Enabled = false;
                    cmExcluir.Enabled = false;
                    if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                    if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;
                    // Fields are copied into the controls only if the operator holds at least one
                    // of these four rights; SelectedValue selects the combo entry whose code
                    // matches the stored one.
                    if (
                        permissao.Incluir.Equals("S") ||
                        permissao.Alterar.Equals("S") ||
                        permissao.Excluir.Equals("S") ||
                        permissao.Exibir.Equals("S")
                    )
                    {
                        CmTipos.SelectedValue = Chat.Tipo;
                        CmData.Value = Chat.Data;
                        CmCodigoChater.Text = Chat.Chater.Codigo;
                        CmContatados.Text = Chat.Contatados;
                        CmConsultores.SelectedValue = Chat.Consultor.Codigo;
                        CmDuracao.Text = Chat.Duracao.ToString();
                        CmAssuntos.SelectedValue = Chat.Assunto.Codigo;
                        CmAgenda.Text = Chat.Agenda.Numero.ToString();
                        CmDetalhamento.Text = Chat.Detalhamento;
                        CmResultados.SelectedValue = Chat.Resultado.Codigo;
                    }
                }
                else
                {
                    // Not found: the same button switches to include mode, enabled only with the
                    // Incluir right, and deleting stays off.
                    cmEditar.Text = "Incluir";
                    cmEditar.Enabled = false;
                    cmExcluir.Enabled = false;
                    if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
                }
            }
        }
        private void cmNumero_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }
        /// <summary>
        /// Like every Leave handler below, clears this control's mark first so a corrected value
        /// loses it, then sets it again whenever the DAL check returns any text.
        /// </summary>
        private void cmTipos_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmTipos, "");
            if (!ChatContatoDAL.ConsistirTipo(CmTipos.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(CmTipos, "Tipo Inválido.");
            }
        }
        /// <summary>
        /// Checks the picker's displayed text, not its Value.
        /// </summary>
        private void cmData_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmData, "");
            if (!ChatContatoDAL.ConsistirData(CmData.Text).Equals(""))
            {
                cmErro.SetError(CmData, "Data Inválida.");
            }
        }
        /// <summary>
        /// When the typed code fails the check, opens the chater search filtered by that text and
        /// copies back any code the user picks.
        /// </summary>
        private void cmChater_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmCodigoChater, "");
            if (!ChatContatoDAL.ConsistirChater(CmCodigoChater.Text.ToString()).Equals(""))
            {
                ChatChaterDAL bd = new ChatChaterDAL();
                Cadastro.FmPesquisa form = new Cadastro.FmPesquisa(
                    ChatChaterDAL.GetNome(),
                    ChatChaterDAL.GetTelaPermissao(),
                    ChatChaterDAL.GetQuery(CmCodigoChater.Text),
                    bd.GetLargura(),
                    bd.GetAltura()
                );
                form.ShowDialog();
                if (!form.GetRetorno().Equals(""))
                {
                    CmCodigoChater.Text = form.GetRetorno();
                }
                form.Dispose();
            }
            // Checks again because the dialog can close with no pick. Only a code that passes the
            // check is read through ChatChaterDAL.Ler, and the name it returns is shown beside it.
            if (!ChatContatoDAL.ConsistirChater(CmCodigoChater.Text).Equals(""))
            {
                cmErro.SetError(CmCodigoChater, "Chater Inválido.");
            }
            else
            {
                ChatChater Chat = new ChatChater();
                Chat.Codigo = CmCodigoChater.Text;
                ChatChaterDAL.Ler(Chat);
                CmNomeChater.Text = Chat.Nome;
            }
        }
        private void cmContatados_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmContatados, "");
            if (!ChatContatoDAL.ConsistirContatados(CmContatados.Text).Equals(""))
            {
                cmErro.SetError(CmContatados, "Contatados inválido.");
            }
        }
        /// <summary>
        /// SelectedValue holds the consultant's Codigo, turned into text for the check.
        /// </summary>
        private void cmConsultores_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmConsultores, "");
            if (!ChatContatoDAL.ConsistirConsultor(CmConsultores.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(CmConsultores, "Consultor Inválido.");
            }
        }
        private void cmDuracao_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmDuracao, "");
            if (!ChatContatoDAL.ConsistirDuracao(CmDuracao.Text).Equals(""))
            {
                cmErro.SetError(CmDuracao, "Duração inválida.");
            }
        }
        private void cmAssuntos_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmAssuntos, "");
            if (!ChatContatoDAL.ConsistirAssunto(CmAssuntos.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(CmAssuntos, "Assunto inválido.");
            }
        }
        /// <summary>
        /// Checks the agenda number with the same DAL rule that Confirmar applies.
        /// </summary>
        private void cmAgenda_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmAgenda, "");
            if (!ChatContatoDAL.ConsistirAgenda(CmAgenda.Text).Equals(""))
            {
                cmErro.SetError(CmAgenda, "Agenda inválida.");
            }
        }
        private void cmDetalhamento_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmDetalhamento, "");
            if (!ChatContatoDAL.ConsistirDetalhamento(CmDetalhamento.Text).Equals(""))
            {
                cmErro.SetError(CmDetalhamento, "Detalhamento Inválido.");
            }
        }
        private void CmResultados_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmResultados, "");
            if (!ChatContatoDAL.ConsistirResultado(CmResultados.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(CmResultados, "Resultado inválido.");
            }
        }
        /// <summary>
        /// The button text set by cmNumero_Leave picks the operation: the text Incluir adds, and
        /// any other text alters.
        /// </summary>
        private void cmEditar_Click(object sender, EventArgs e)
        {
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
            Confirmar("EXCL");
        }
        /// <summary>
        /// Shared by add, alter and delete; operacao is INCL, ALTE or EXCL. Each failed step shows
        /// a message and returns, so the later steps run only after the earlier ones pass.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                string retorno = "";
                Linha = "#107";
                retorno += ChatContatoDAL.ConsistirNumero(CmNumero.Text);
                if (!retorno.Equals(""))
                {
                    MessageBox.Show(
                        "Número inválido.",
                        "Erro.",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                    CmNumero.Focus();
                    return;
                }
                ChatContato Chat = new ChatContato();
                Chat.Numero = int.Parse(CmNumero.Text);
                // The record is read again instead of trusting the button mode, since the number
                // may have changed. An empty retorno means the record exists: INCL then stops with
                // Já existe, while ALTE and EXCL stop unless it exists.
                retorno = ChatContatoDAL.Ler(Chat);
                if (
                    retorno.Equals("") &&
                    operacao.Equals("INCL")
                    )
                {
                    MessageBox.Show(
                        "Já existe.",
                        "Erro.",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                    CmNumero.Focus();
                    return;
                }
                if (
                    !retorno.Equals("") &&
                    operacao.Equals("ALTE")
                    )
                {
                    MessageBox.Show(
                        "Não existe.",
                        "Erro.",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                    CmNumero.Focus();
                    return;
                }
                if (
                    !retorno.Equals("") &&
                    operacao.Equals("EXCL")
                    )
                {
                    MessageBox.Show(
                        "Não existe.",
                        "Erro.",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                    CmNumero.Focus();
                    return;
                }
                // Deletion needs only an existing number and no field checks. The grid refreshes
                // whether the user answers Yes or No.
                if (operacao.Equals("EXCL"))
                {
                    DialogResult resultado = MessageBox.Show(
                    "Foi solicitada uma exclusão. Confirma?",
                    "Confirmação",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question
                    );
                    if (resultado == DialogResult.Yes)
                    {
                        retorno = ChatContatoDAL.Excluir(Chat);
                        if (retorno.Equals(""))
                        {
                            MessageBox.Show(
                                "Excluído",
                                "Confirmação",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information
                            );
                        }
                        else
                        {
                            MessageBox.Show(
                                retorno,
                                "Erro..",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error
                            );
                        }
                    }
                    Mostragem();
                    CmNumero.Focus();
                    return;
                }
                // Each Consistir call returns empty on success, so joining them gives one string
                // naming every failed field. Any text at all stops the save before Chat is
                // changed.
                Linha = "#146";
                retorno = "";
                retorno += ChatContatoDAL.ConsistirNumero(CmNumero.Text);
                retorno += ChatContatoDAL.ConsistirTipo(CmTipos.SelectedValue.ToString());
                retorno += ChatContatoDAL.ConsistirData(CmData.Value.ToString());
                retorno += ChatContatoDAL.ConsistirChater(CmCodigoChater.Text);
                retorno += ChatContatoDAL.ConsistirContatados(CmContatados.Text);
                retorno += ChatContatoDAL.ConsistirConsultor(CmConsultores.SelectedValue.ToString());
                retorno += ChatContatoDAL.ConsistirDuracao(CmDuracao.Text);
                retorno += ChatContatoDAL.ConsistirAssunto(CmAssuntos.SelectedValue.ToString().Trim());
                retorno += ChatContatoDAL.ConsistirAgenda(CmAgenda.Text);
                retorno += ChatContatoDAL.ConsistirDetalhamento(CmDetalhamento.Text);
                retorno += ChatContatoDAL.ConsistirResultado(CmResultados.SelectedValue.ToString().Trim());
                if (!retorno.Equals(""))
                {
                    MessageBox.Show(
                        "Consistência " + retorno + " " + Linha,
                        "Erro",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                    return;
                }
                // Chat still holds the values Ler read; every property, including the nested
                // codes, is overwritten from the controls, and combo codes are trimmed.
                Chat.Numero = int.Parse(CmNumero.Text);
                Chat.Tipo = CmTipos.SelectedValue.ToString().Trim();
                Chat.Data = DateTime.Parse(CmData.Text);
                Chat.Chater.Codigo = CmCodigoChater.Text;
                Chat.Contatados = CmContatados.Text;
                Chat.Consultor.Codigo = CmConsultores.SelectedValue.ToString().Trim();
                Chat.Duracao = int.Parse(CmDuracao.Text);
                Chat.Assunto.Codigo = CmAssuntos.SelectedValue.ToString().Trim();
                Chat.Resultado.Codigo = CmResultados.SelectedValue.ToString().Trim();
                Chat.Agenda.Numero = int.Parse(CmAgenda.Text);
                Chat.Detalhamento = CmDetalhamento.Text;
                // The DAL's returned text decides the message: empty means success, and anything
                // else is shown as the error.
                if (operacao.Equals("INCL"))
                {
                    retorno = ChatContatoDAL.Incluir(Chat);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show(
                            "Incluído",
                            "Confirmação",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information
                        );
                    }
                    else
                    {
                        MessageBox.Show(
                            retorno,
                            "Erro.",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error
                        );
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    retorno = ChatContatoDAL.Alterar(Chat);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show(
                            "Alterado",
                            "Confirmação",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information
                        );
                    }
                    else
                    {
                        MessageBox.Show(
                            retorno,
                            "Erro..",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error
                        );
                    }
                }
                // The grid refreshes after every add or alter attempt, whether it succeeded or
                // not.
                Mostragem();
                CmNumero.Focus();
            }
            catch (Exception erro)
            {
                // Any exception thrown in the steps above, such as a FormatException from
                // int.Parse or DateTime.Parse, ends the operation and shows its message.
                MessageBox.Show(
                    erro.Message,
                    "Erro",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }
        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Focus moves first because entering the number box resets it to 0. The row's first cell,
        /// the Número column, then overwrites that value, and the record loads when focus leaves
        /// the box.
        /// </summary>
        private void cmTabela_Click(object sender, EventArgs e)
        {
            if (CmTabela.CurrentRow == null) return;
            CmNumero.Focus();
            CmNumero.Text = CmTabela.CurrentRow.Cells[0].Value.ToString();
        }
        /// <summary>
        /// Pesquisar and Listar open the same search, and the placeholder does nothing. The
        /// selection stays on the chosen item, so choosing that item again raises no event until
        /// another item is picked.
        /// </summary>
        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            string cmFuncao = CmFuncoes.Text;
            if (cmFuncao.Equals("Pesquisar"))
            {
                Pesquisa();
            }
            if (cmFuncao.Equals("Listar"))
            {
                Pesquisa();
            }
        }
        /// <summary>
        /// Reloads the grid with every contact. PesquisaDAL must name its result table Pesquisa,
        /// because DataMember looks the table up by that name.
        /// </summary>
        private void Mostragem()
        {
            DataSet cxPesquisa = new DataSet();
            cxPesquisa.Clear();
            PesquisaDAL.Pesquisar(
                " select Numero as Número, Tipo, Data, Chater,  Consultor, Assunto " +
                " from ChatContatos ",
                cxPesquisa
            );
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            CmTabela.DataSource = null;
            CmTabela.DataSource = cxPesquisa;
            CmTabela.DataMember = "Pesquisa";
            cxPesquisa.Dispose();
        }
        /// <summary>
        /// Opens the contact search modally. A non-empty return only places the number in the box;
        /// the record loads when focus later leaves it.
        /// </summary>
        private void Pesquisa()
        {
            Cadastro.FmPesquisa form = new Cadastro.FmPesquisa(
                    ChatContatoDAL.GetNome(),
                    ChatContatoDAL.GetTelaPermissao(),
                    ChatContatoDAL.GetQuery(),
                    dal.GetLargura(),
                    dal.GetAltura()
                );
            form.ShowDialog();
            if (!form.GetRetorno().Equals(""))
            {
                CmNumero.Text = form.GetRetorno();
            }
            form.Dispose();
        }
    }
}
