using System;
using System.Data;
using System.Windows.Forms;
using Persistencia.Cadastro;
using Modelo.Cadastro;

namespace Visao.Cadastro
{
    /// <summary>
    /// Representa a tela de cadastro de CEST.
    /// </summary>
    /// <seealso cref="System.Windows.Forms.Form" />
    public partial class fmCest : Form
    {
        /// <summary>
        /// Atributo intermediario entre a tela e o banco de dados.
        /// </summary>
        CestDAL dal = new CestDAL();

        /// <summary>
        /// Atributo para guardar a permissão do operador logado para acesso a esta tela.
        /// </summary>
        Permissao permissao = new Permissao();

        /// <summary>
        /// Cria um dataset.
        /// </summary>
        DataSet ds = new DataSet();

        /// <summary>
        /// Construtor da Classe
        /// Chama o método padrão para iniciar os componentes da tela.
        /// </summary>
        public fmCest()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Método de evento para carregar a tela.
        /// </summary>
        /// <param name="sender">Objeto que esta disparando o evento.</param>
        /// <param name="e">Informações adicionais ex: qual tecla.</param>
        private void fmCests_Load(object sender, EventArgs e)
        {
            // Index 0 is a placeholder. Selecting it fires SelectedIndexChanged, but its text
            // matches neither branch there, so nothing runs on load.
            cmFuncoes.Items.Insert(0, "+ Funções");
            cmFuncoes.Items.Insert(1, "Pesquisar");
            cmFuncoes.Items.Insert(2, "Listar");
            cmFuncoes.SelectedItem = "+ Funções";

            // Operators whose release flag is "T" skip the group lookup, so permissao keeps the
            // values it had when constructed.
            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
                PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmCest", permissao);

            // Pesquisar.
            if (permissao.Pesquisar.Equals("S")) Mostragem();
        }

        /// <summary>
        /// Evento de teclado na tela.
        /// Usado para emular o tab ao se apertar a tela enter.
        /// Usado para sair da tela ao se apertar a tecla esc.
        /// </summary>
        /// <param name="sender">Objeto que esta disparando o evento.</param>
        /// <param name="e">Informações adicionais ex: qual tecla.</param>
        private void fmCests_KeyPress(object sender, KeyPressEventArgs e)
        {
            //<ENTER> Emula o comportamento do tecla TAB
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)
            {
                // Handled stops the Enter character from reaching the focused control, so the
                // multiline description gets no line break. The form sees keys first because
                // KeyPreview is set.
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            //<ESC>Fecha o formulario
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                Close();
            }
        }

        /// <summary>
        /// Evento de teclado na tela.
        /// Usado para fazer uma pesquisa no cadastro.
        /// </summary>
        /// <param name="sender">Objeto que esta disparando o evento.</param>
        /// <param name="e">Informações adicionais ex: qual tecla.</param>
        private void fmCests_KeyDown(object sender, KeyEventArgs e)
        {
            // /<F11>/<F12>Aciona uma pesquisa
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                // F11 and F12 work from any field because the form has KeyPreview set. F1 is
                // handled per field instead.
                Pesquisa();
            }
        }

        /// <summary>
        /// Evento de Campo Deixado.
        /// </summary>
        /// <param name="sender">Objeto que esta disparando o evento.</param>
        /// <param name="e">Informações adicionais ex: qual tecla.</param>
        private void cmCodigo_Leave(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Evento de teclado na tela.
        /// Usado para emular <F1> para chamar a tela de pesquisa.
        /// </summary>
        /// <param name="sender">Objeto que esta disparando o evento.</param>
        /// <param name="e">Informações adicionais ex: qual tecla.</param>
        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            // <F1> Pesquisa
            if (e.KeyCode == Keys.F1)
            {
                // F1 in the code field opens the CEST lookup, which fills cmCodigo.
                Pesquisa();
            }
        }

        /// <summary>
        /// Evento de Campo Deixado.
        /// </summary>
        /// <param name="sender">Objeto que esta disparando o evento.</param>
        /// <param name="e">Informações adicionais ex: qual tecla.</param>
        private void cmNCM_Leave(object sender, EventArgs e)
        {
            Cest cest = new Cest();

            cest.Codigo = cmCodigo.Text;
            cest.NCM.Codigo = cmNCM.Text;
            // Ler returns an empty string when the Codigo/NCM pair exists and a non-empty message
            // when it does not, so the empty branch below is the "already registered" case.
            string dado = CestDAL.Ler(cest);
            if (dado.Equals(""))
            {
                // The button caption is the mode. cmEditar_Click reads "Incluir" versus anything
                // else to choose INCL or ALTE, so these captions must match that comparison.
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                // Alterar.
                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;

                // Excluir.
                if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;

                // Pesquisar
                if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
                {
                    // Name and description are shown only to users holding at least one of these
                    // rights; the values come from cest after the lookup.
                    cmNCMNome.Text = cest.NCM.Denominacao;
                    cmDescricao.Text = cest.Descricao;
                }
            }
            else
            {
                // These errors are set here but never cleared in this handler, so a mark stays
                // until something else resets it.
                if (!CestDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(cmCodigo, "Código Inválido.");
                }
                if (!CestDAL.ConsistirNCM(cmNCM.Text).Equals(""))
                {
                    cmErro.SetError(cmNCM, "NCM Inválida.");
                }

                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                // INCLUIR
                if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;

                // For a new pair the description is blanked so nothing from a previous record is
                // carried into the inclusion.
                cmNCMNome.Text = cest.NCM.Denominacao;
                cmDescricao.Text = "";
            }
        }
        /// <summary>
        /// Evento de teclado na tela.
        /// Usado para emular <F1> para chamar a tela de pesquisa.
        /// </summary>
        /// <param name="sender">Objeto que esta disparando o evento.</param>
        /// <param name="e">Informações adicionais ex: qual tecla.</param>
        private void cmNCM_KeyDown(object sender, KeyEventArgs e)
        {
            // <F1> Pesquisa
            if (e.KeyCode == Keys.F1)
            {
                // The lookup lists the NCMs, and its return value fills cmNCM only
                // when something was chosen.
                NCMDAL ncm = new NCMDAL();
                FmPesquisa telaPesquisa = new FmPesquisa(ncm.GetNome(), ncm.GetTelaPermissao(),
                                                        NCMDAL.GetQuery(), ncm.GetLargura(), ncm.GetAltura());
                telaPesquisa.ShowDialog();
                // Verifica se foi selecionado algum dado.
                if (!telaPesquisa.GetRetorno().Equals(""))
                {
                    cmNCM.Text = telaPesquisa.GetRetorno();
                }
                telaPesquisa.Dispose();
            }
        }

        /// <summary>
        /// Evento de Campo Deixado.
        /// </summary>
        /// <param name="sender">Objeto que esta disparando o evento.</param>
        /// <param name="e">Informações adicionais ex: qual tecla.</param>
        private void cmDescricao_Leave(object sender, System.EventArgs e)
        {
            // The previous mark is cleared first so a corrected description loses its error icon.
            cmErro.SetError(cmDescricao, "");

            if (!CestDAL.ConsistirDescricao(cmDescricao.Text).Equals(""))
            {
                cmErro.SetError(cmDescricao, "Descrição da Cest inválido.");
            }
        }

        /// <summary>
        /// Evento de Click no Botão Editar.
        /// </summary>
        /// <param name="sender">Objeto que esta disparando o evento (botão).</param>
        /// <param name="e">Informações adicionais ex: qual tecla.</param>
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

        /// <summary>
        /// Evento de Click no Botão Excluir.
        /// </summary>
        /// <param name="sender">Objeto que esta disparando o evento (botão).</param>
        /// <param name="e">Informações adicionais ex: qual tecla.</param>
        private void cmExcluir_Click(object sender, EventArgs e)
        {
            Confirmar("EXCL");
        }
        
        // Rotina de confirmação.
        private void Confirmar(string operacao)
        {
            try
            {
                string msg;

                Cest cest = new Cest();
                cest.Codigo = cmCodigo.Text;
                cest.NCM.Codigo = cmNCM.Text;
                // Same convention as in cmNCM_Leave: an empty msg means the pair exists. The three
                // checks below reject inclusion of an existing pair and change or deletion of a
                // missing one.
                msg = CestDAL.Ler(cest);
                if (msg.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!msg.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!msg.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                // Se for exclusão confirma e sai fora.
                if (operacao.Equals("EXCL"))
                {
                    // Deletion asks for confirmation and skips the field checks below. It returns
                    // before Mostragem, so the grid is not refreshed after a delete.
                    DialogResult result = MessageBox.Show("Foi solicitada uma exclusão. Confirma?",
                                                           "Confirmação",
                                                           MessageBoxButtons.YesNo,
                                                           MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        msg = CestDAL.Excluir(cest);
                        if (msg.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(msg, "Erro na Exclusão", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    cmCodigo.Focus();
                    return;
                }
                // Se não é exclusão consiste.
                msg = "";
                // The check messages are concatenated; any non-empty result blocks saving and all
                // of them are shown together.
                msg += CestDAL.ConsistirCodigo(cmCodigo.Text);
                msg += CestDAL.ConsistirNCM(cmNCM.Text);
                msg += CestDAL.ConsistirDescricao(cmDescricao.Text);
                if (!msg.Equals(""))
                {
                    MessageBox.Show("Consistência " + msg, "Erro de Preenchimento", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                // Descricao is set only here, after validation; the key fields are reassigned from
                // the same text boxes.
                cest.Codigo = cmCodigo.Text;
                cest.NCM.Codigo = cmNCM.Text;
                cest.Descricao = cmDescricao.Text;

                // Inclusão ou alteração.
                if (operacao.Equals("INCL"))
                {
                    msg = CestDAL.Incluir(cest);
                    if (msg.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(msg, "Erro na Inclusão", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    msg = CestDAL.Alterar(cest);
                    if (msg.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(msg, "Erro na alteração", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // The grid is reloaded after an inclusion or change whether the DAL call succeeded
                // or not.
                Mostragem();
                cmCodigo.Focus();
            }
            catch (Exception ex)
            {
                // Any exception in the flow is shown to the user and swallowed, leaving the form
                // open with its current field values.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Evento de Click no Botão Sair do forms.
        /// </summary>
        /// <param name="sender">Objeto que esta disparando o evento (botão).</param>
        /// <param name="e">Informações adicionais ex: qual tecla.</param>
        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Evento de Click no Datagrid.
        /// </summary>
        /// <param name="sender">Objeto que esta disparando o evento (botão).</param>
        /// <param name="e">Informações adicionais ex: qual tecla.</param>
        private void cmTabela_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows, for example when the user lacks search
            // permission.
            if (cmTabela.CurrentRow == null) return;
            // Column 0 is Cest.Codigo because of the column order in the select in Mostragem;
            // reordering that select changes what a click copies.
            cmCodigo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
            cmCodigo.Focus();
        }

        /// <summary>
        /// Evento de seleção no combobox.
        /// </summary>
        /// <param name="sender">Objeto que esta disparando o evento.</param>
        /// <param name="e">Informações adicionais ex: qual tecla.</param>
        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            string texto = cmFuncoes.Text;
            if (texto.Equals("Pesquisar"))
            {
                Pesquisa();
            }
            if (texto.Equals("Listar"))
            {
                Pesquisa();
            }
        }

        /// <summary>
        /// Método para mostrar os registros na tabela.
        /// </summary>
        private void Mostragem()
        {
            // This local set shadows the ds field, so each refresh binds a fresh DataSet.
            DataSet ds = new DataSet();
            ds.Clear();
            // The where clause acts as an inner join, so a Cest whose NCM has no row in NCM is not
            // listed.
            PesquisaDAL.Pesquisar(" select Cest.Codigo, Cest.NCM, Cest.Descricao, NCM.Denominacao from Cest, NCM "+
                " where NCM.Codigo = Cest.NCM ", ds);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            cmTabela.DataSource = null;
            cmTabela.DataSource = ds;
            // DataMember must match the table name PesquisaDAL gives to the result, here
            // "Pesquisa".
            cmTabela.DataMember = "Pesquisa";
            ds.Dispose();
        }

        /// <summary>
        /// Método para executar a pesquisa.
        /// </summary>
        private void Pesquisa()
        {
            // The lookup's title, permission screen, query and size all come from the DAL, and the
            // chosen value goes into cmCodigo only.
            FmPesquisa telaPesquisa = new FmPesquisa(CestDAL.GetNome(), CestDAL.GetTelaPermissao(),
                                                    CestDAL.GetQuery(), dal.GetLargura(), dal.GetAltura());
            telaPesquisa.ShowDialog();
            // Verifica se foi selecionado algum dado.
            if (!telaPesquisa.GetRetorno().Equals(""))
            {
                // Only the code is set here; the NCM and description are filled when the NCM field
                // is left.
                cmCodigo.Text = telaPesquisa.GetRetorno();
            }
            telaPesquisa.Dispose();
        }
    }
}
