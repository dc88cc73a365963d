/*
 * Windows Forms screen for maintaining CFOP records, keyed by the code typed in cmCodigo. When
 * focus leaves that field, CFOPDAL.Ler looks the record up; the result fills the controls and sets
 * cmEditar's caption to "Alterar" or "Incluir", and cmEditar_Click later reads that caption as the
 * mode. Each field's Leave handler runs the matching CFOPDAL consistency check and shows the
 * result through the ErrorProvider. Confirmar reads the record again, repeats every check, copies
 * the controls into a CFOP object, calls Incluir, Alterar or Excluir, and then reloads the list
 * through Mostragem. The search dialog and clicks on the list both return a code into cmCodigo
 * rather than loading the record directly.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Persistencia.Cadastro;
using Modelo.Cadastro;

namespace Visao.Cadastro
{
    public partial class fmCFOP : Form
    {
        /// <summary>
        /// This instance is only used by Pesquisa to get the dialog height; every other CFOPDAL
        /// call in this form goes through static members.
        /// </summary>
        private CFOPDAL dal = new CFOPDAL();
        /// <summary>
        /// Holds "S"/other flags per action. PermissaoDAL.Ler fills it during load only when the
        /// operator's release flag is not "T"; otherwise it keeps whatever the Permissao
        /// constructor set.
        /// </summary>
        private Permissao permissao = new Permissao();
        private DataSet ds = new DataSet();

        public fmCFOP()
        {
            InitializeComponent();
        }

        private void fmCFOP_Load(object sender, EventArgs e)
        {
            // Setting SelectedItem below raises SelectedIndexChanged, but the handler only acts on
            // "Pesquisar" and "Listar", so the placeholder entry does nothing.
            cmFuncoes.Items.Insert(0, "+ Funções");
            cmFuncoes.Items.Insert(1, "Pesquisar");
            cmFuncoes.Items.Insert(2, "Listar");
            cmFuncoes.SelectedItem = "+ Funções";
            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                PermissaoDAL.Ler(Comum.OperadorGrupo, "fmCFOP", permissao);
            }
            // The list below the form is loaded only for users with search permission; otherwise
            // cmLista stays empty.
            if (permissao.Pesquisar.Equals("S"))
                Mostragem();

            // Each array is bound with ValueMember "codigo", so SelectedValue yields the
            // one-letter code that is saved and compared. Example: choosing "Consumo" makes
            // SelectedValue "C". These items are only bound after Mostragem has run; the list's
            // display text comes from the SQL instead.
            var dest = new[] {
                new {nome="Revenda", codigo="R"},
                new {nome="Industrialização", codigo="I"},
                new {nome="Consumo", codigo="C"},
                new {nome="Ativo Imobilizado", codigo="A"}
            };
            cmDestinacao.DataSource = dest;
            cmDestinacao.DisplayMember = "nome";
            cmDestinacao.ValueMember = "codigo";

            var entsai = new[] {
                new {nome="Entrada", codigo="E"},
                new {nome="Saída", codigo="S"}
            };
            cmEntSai.DataSource = entsai;
            cmEntSai.DisplayMember = "nome";
            cmEntSai.ValueMember = "codigo";
        }

        private void fmCFOP_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is swallowed and replayed as Tab so it moves to the next field. KeyPreview is
            // on, so this runs before the focused control gets the key.
            if (e.KeyChar.CompareTo(((char)Keys.Return)) == 0)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            // Escape closes the form from any control, with no check for unsaved edits.
            if (e.KeyChar.CompareTo(((char)Keys.Escape)) == 0)
            {
                Close();
            }
        }

        private void fmCFOP_KeyDown(object sender, KeyEventArgs e)
        {
            // Because KeyPreview is on, F11 or F12 opens the search dialog whatever control has
            // focus.
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }

        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            // Clears the code's error marker on entry so a stale "Código Inválido." does not
            // remain while the user retypes.
            cmErro.SetError(cmCodigo, "");
        }

        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            CFOP tabela = new CFOP();
            tabela.Codigo = cmCodigo.Text;
            string msg;
            
            // Ler returns an empty string when the record exists and fills tabela with its values;
            // any other text means it was not found.
            msg = CFOPDAL.Ler(tabela);
            if (msg.Equals(""))
            {
                // The caption is the mode flag read by cmEditar_Click. Both buttons are disabled
                // first and then re-enabled only by the matching permission, so a previous
                // record's state never leaks through.
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S"))
                    cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S"))
                    cmExcluir.Enabled = true;
                // Fields are filled only if the user has at least one of these four permissions;
                // without any, the controls keep whatever they showed before.
                if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
                {
                    cmContraPartida.Text = tabela.ContraPartida;
                    cmNome.Text = tabela.Nome;
                    cmNomeExtenso.Text = tabela.NomeExtenso;
                    cmTexto.Text = tabela.Texto;
                    cmDescricao.Text = tabela.Descricao;
                    // These assignments rely on the stored values matching the combos' ValueMember
                    // codes, e.g. "E"/"S" and "R"/"I"/"C"/"A".
                    cmEntSai.SelectedValue = tabela.EntSai;
                    cmDestinacao.SelectedValue = tabela.Destinacao;
                    // Each checkbox is reset to false before being set from its "S" flag, so any
                    // value other than "S" leaves it unchecked.
                    cmAlterado.Checked = false;
                    if (tabela.Alteravel.Equals("S"))
                        cmAlterado.Checked = true;
                    cmBonificacao.Checked = false;
                    if (tabela.Bonificacao.Equals("S"))
                        cmBonificacao.Checked = true;
                    cmDentro.Checked = false;
                    if (tabela.Dentro.Equals("S"))
                        cmDentro.Checked = true;
                    cmEntFornec.Checked = false;
                    if (tabela.EntFornec.Equals("S"))
                        cmEntFornec.Checked = true;
                    cmEntCliente.Checked = false;
                    if (tabela.EntCliente.Equals("S"))
                        cmEntCliente.Checked = true;
                    cmEntTransf.Checked = false;
                    if (tabela.EntTransf.Equals("S"))
                        cmEntTransf.Checked = true;
                    cmEntInterna.Checked = false;
                    if (tabela.EntInterna.Equals("S"))
                        cmEntInterna.Checked = true;
                    cmEntConsignacao.Checked = false;
                    if (tabela.EntConsignacao.Equals("S"))
                        cmEntConsignacao.Checked = true;
                    cmEntMatTerceiros.Checked = false;
                    if (tabela.EntMatTerceiros.Equals("S"))
                        cmEntMatTerceiros.Checked = true;
                    cmSaiFornec.Checked = false;
                    if (tabela.SaiFornec.Equals("S"))
                        cmSaiFornec.Checked = true;
                    cmSaiCliente.Checked = false;
                    if (tabela.SaiCliente.Equals("S"))
                        cmSaiCliente.Checked = true;
                    cmSaiTransf.Checked = false;
                    if (tabela.SaiTransf.Equals("S"))
                        cmSaiTransf.Checked = true;
                    cmSaiInterna.Checked = false;
                    if (tabela.SaiInterna.Equals("S"))
                        cmSaiInterna.Checked = true;
                    cmSaiConsignacao.Checked = false;
                    if (tabela.SaiConsignacao.Equals("S"))
                        cmSaiConsignacao.Checked = true;
                    cmSaiMatTerceiros.Checked = false;
                    if (tabela.SaiMatTerceiros.Equals("S"))
                        cmSaiMatTerceiros.Checked = true;
                }
            }
            else
            {
                // A missing record is the normal path into inclusion; the error marker appears
                // only when the code itself fails ConsistirCodigo. The other fields are not
                // cleared here, so they still hold the last record shown.
                if (!CFOPDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(cmCodigo, "Código Inválido.");
                }
                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                // Inclusion is enabled by permission alone, even if the code was just marked
                // invalid; Confirmar validates again before saving.
                if (permissao.Incluir.Equals("S"))
                    cmEditar.Enabled = true;
            }
        }

        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 on the code field opens the same search dialog as F11/F12 on the form.
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

        private void cmContraPartida_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmContraPartida, "");
            // The counterpart is checked together with the current code, so its result can change
            // if the code changes after this field was left.
            if (!CFOPDAL.ConsistirContraPartida(cmCodigo.Text, cmContraPartida.Text).Equals(""))
            {
                cmErro.SetError(cmContraPartida, "Contra Partida Inválida.");
            }
        }

        private void cmNome_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNome, "");
            if (!CFOPDAL.ConsistirNome(cmNome.Text).Equals(""))
            {
                cmErro.SetError(cmNome, "Nome Inválido.");
            }
        }

        private void cmNomeExtenso_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNomeExtenso, "");
            if (!CFOPDAL.ConsistirNomeExtenso(cmNomeExtenso.Text).Equals(""))
            {
                cmErro.SetError(cmNomeExtenso, "Nome Extenso Inválido.");
            }
        }

        private void cmDescricao_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmDescricao, "");
            if (!CFOPDAL.ConsistirDescricao(cmDescricao.Text).Equals(""))
            {
                cmErro.SetError(cmDescricao, "Descrição Inválida.");
            }
        }

        private void cmTexto_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmTexto, "");
            if (!CFOPDAL.ConsistirTexto(cmTexto.Text).Equals(""))
            {
                cmErro.SetError(cmTexto, "Texto Inválido.");
            }
        }

        private void cmEntSai_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmEntSai, "");
            // SelectedValue is the bound "codigo" string, so the check receives "E" or "S" rather
            // than the displayed text.
            if (!CFOPDAL.ConsistirEntSai(cmEntSai.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(cmEntSai, "Entrada/Saída Inválida.");
            }
        }

        private void cmDestinacao_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmDestinacao, "");
            if (!CFOPDAL.ConsistirDestinacao(cmDestinacao.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(cmDestinacao, "Destinação Inválida.");
            }
        }

        private void cmEditar_Click(object sender, EventArgs e)
        {
            // The caption was set by cmCodigo_Leave; if the code was edited without leaving the
            // field, the mode can belong to an earlier code. Confirmar's re-read guards against
            // that.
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
        /// Operation codes: "INCL" include, "ALTE" alter, "EXCL" delete. The record is read again
        /// first, so an existing record blocks inclusion and a missing record blocks alteration or
        /// deletion. Any exception is caught and its message shown.
        /// </summary>
        private void Confirmar(String operacao)
        {
            try
            {
                string msg;
                CFOP tabela = new CFOP();
                tabela.Codigo = cmCodigo.Text;

                msg = CFOPDAL.Ler(tabela);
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
                if (operacao.Equals("EXCL"))
                {
                    // The list is refreshed and focus returns to the code whether the user answers
                    // Yes or No.
                    DialogResult Resposta = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Resposta == DialogResult.Yes)
                    {
                        msg = CFOPDAL.Excluir(tabela);
                        if (msg.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(msg, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    Mostragem();
                    cmCodigo.Focus();
                    return;
                }
                // Each Consistir call returns an empty string on success or an error text, so the
                // messages are concatenated and any non-empty total stops the save. The entry and
                // exit flag checks receive a fixed "N", not the checkboxes' state.
                msg = "";
                msg = msg + CFOPDAL.ConsistirCodigo(cmCodigo.Text);
                msg = msg + CFOPDAL.ConsistirContraPartida(cmCodigo.Text, cmContraPartida.Text);
                msg = msg + CFOPDAL.ConsistirNome(cmNome.Text);
                msg = msg + CFOPDAL.ConsistirNomeExtenso(cmNomeExtenso.Text);
                // The text is trimmed both for validation and for saving, so the stored value
                // matches what was checked.
                msg = msg + CFOPDAL.ConsistirTexto(cmTexto.Text.Trim());
                msg = msg + CFOPDAL.ConsistirDescricao(cmDescricao.Text);
                msg = msg + CFOPDAL.ConsistirEntSai(cmEntSai.SelectedValue.ToString());
                msg = msg + CFOPDAL.ConsistirDestinacao(cmDestinacao.SelectedValue.ToString());
                msg = msg + CFOPDAL.ConsistirEntFornec("N");
                msg = msg + CFOPDAL.ConsistirEntCliente("N");
                msg = msg + CFOPDAL.ConsistirEntTransf("N");
                msg = msg + CFOPDAL.ConsistirEntInterna("N");
                msg = msg + CFOPDAL.ConsistirEntConsignacao("N");
                msg = msg + CFOPDAL.ConsistirEntMatTerceiros("N");
                msg = msg + CFOPDAL.ConsistirSaiFornec("N");
                msg = msg + CFOPDAL.ConsistirSaiCliente("N");
                msg = msg + CFOPDAL.ConsistirSaiTransf("N");
                msg = msg + CFOPDAL.ConsistirSaiInterna("N");
                msg = msg + CFOPDAL.ConsistirSaiConsignacao("N");
                msg = msg + CFOPDAL.ConsistirSaiMatTerceiros("N");
                if (!msg.Equals(""))
                {
                    MessageBox.Show("Consistência " + msg, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    cmCodigo.Focus();
                    return;
                }

                // tabela is the object Ler worked on, so any property not assigned below keeps
                // what Ler left in it.
                tabela.Codigo = cmCodigo.Text;
                tabela.ContraPartida = cmContraPartida.Text;
                tabela.Nome = cmNome.Text;
                tabela.NomeExtenso = cmNomeExtenso.Text;
                tabela.Texto = cmTexto.Text.Trim();
                tabela.Descricao = cmDescricao.Text;
                tabela.EntSai = cmEntSai.SelectedValue.ToString();
                tabela.Destinacao = cmDestinacao.SelectedValue.ToString();
                // Every flag defaults to "N" and becomes "S" only for checked boxes. EntProd and
                // SaiProd have no checkbox on this form and are always saved as "N".
                tabela.EntFornec = "N";
                tabela.EntCliente = "N";
                tabela.EntTransf = "N";
                tabela.EntInterna = "N";
                tabela.EntProd = "N";
                tabela.EntConsignacao = "N";
                tabela.EntMatTerceiros = "N";
                tabela.SaiFornec = "N";
                tabela.SaiCliente = "N";
                tabela.SaiTransf = "N";
                tabela.SaiInterna = "N";
                tabela.SaiProd = "N";
                tabela.SaiConsignacao = "N";
                tabela.SaiMatTerceiros = "N";
                tabela.Alteravel = "N";
                tabela.Bonificacao = "N";
                tabela.Dentro = "N";
                if (cmAlterado.Checked)
                    tabela.Alteravel = "S";
                if (cmBonificacao.Checked)
                    tabela.Bonificacao = "S";
                if (cmDentro.Checked)
                    tabela.Dentro = "S";
                if (cmEntFornec.Checked)
                    tabela.EntFornec = "S";
                if (cmEntCliente.Checked)
                    tabela.EntCliente = "S";
                if (cmEntTransf.Checked)
                    tabela.EntTransf = "S";
                if (cmEntInterna.Checked)
                    tabela.EntInterna = "S";
                if (cmEntConsignacao.Checked)
                    tabela.EntConsignacao = "S";
                if (cmEntMatTerceiros.Checked)
                    tabela.EntMatTerceiros = "S";
                if (cmSaiFornec.Checked)
                    tabela.SaiFornec = "S";
                if (cmSaiCliente.Checked)
                    tabela.SaiCliente = "S";
                if (cmSaiTransf.Checked)
                    tabela.SaiTransf = "S";
                if (cmSaiInterna.Checked)
                    tabela.SaiInterna = "S";
                if (cmSaiConsignacao.Checked)
                    tabela.SaiConsignacao = "S";
                if (cmSaiMatTerceiros.Checked)
                    tabela.SaiMatTerceiros = "S";
                // Exactly one of the two branches runs, because only "INCL" and "ALTE" get past
                // the earlier checks and the deletion return.
                if (operacao.Equals("INCL"))
                {
                    msg = CFOPDAL.Incluir(tabela);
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
                    msg = CFOPDAL.Alterar(tabela);
                    if (msg.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(msg, "Erro na alteração", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // The list is reloaded after both success and failure, so it always shows the
                // current table contents.
                Mostragem();
                cmCodigo.Focus();

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmLista_Click(object sender, EventArgs e)
        {
            // The first column holds the code (see Mostragem). Focus goes to the code field, and
            // the record loads when focus leaves it.
            cmCodigo.Text = cmLista.SelectedItems[0].SubItems[0].Text;
            cmCodigo.Focus();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            string acao = cmFuncoes.Text;
            // "Pesquisar" and "Listar" both open the same search dialog.
            if (acao.Equals("Pesquisar"))
            {
                Pesquisa();
            }
            if (acao.Equals("Listar"))
            {
                Pesquisa();
            }
        }

        private void Mostragem()
        {
            // This local DataSet is separate from the form's ds field and is disposed at the end
            // of each call.
            DataSet ds = new DataSet();
            ds.Clear();
            // The CASE turns the stored letter into a name for display; a letter it does not list
            // falls back to 'Revenda'. It also maps 'S', which the form's Destinação combo does
            // not offer.
            string sql =
                " select " +
                "   CFOP.Codigo, " +
                "   CFOP.Nome, " +
                "   case " +
                "       when CFOP.Destinacao = 'R' then 'Revenda' " +
                "       when CFOP.Destinacao = 'I' then 'Industrialização' " +
                "       when CFOP.Destinacao = 'C' then 'Consumo' " +
                "       when CFOP.Destinacao = 'S' then 'Prestação de Serviço' " +
                "       when CFOP.Destinacao = 'A' then 'Ativo Imobilizado' " +
                "       else 'Revenda' " +
                "   end as Destinacao, " +
                "   CFOP.Descricao " +
                "  from CFOP " +
                " order by CFOP.Codigo ";
            // PesquisaDAL fills a table named "Pesquisa" in ds, which is read below.
            PesquisaDAL.Pesquisar(sql, ds);
            // Columns and items are rebuilt on every call, so repeated refreshes never duplicate
            // columns.
            cmLista.Columns.Clear();
            cmLista.Items.Clear();
            cmLista.Columns.Add("Código", 50, HorizontalAlignment.Left);
            cmLista.Columns.Add("Nome", 300, HorizontalAlignment.Left);
            cmLista.Columns.Add("Destinação", 100, HorizontalAlignment.Left);
            cmLista.Columns.Add("Descrição", 1000, HorizontalAlignment.Left);
            DataTable dt = ds.Tables["Pesquisa"];
            for (int x = 0; x < dt.Rows.Count; x++)
            {
                DataRow dr = dt.Rows[x];
                // The code goes into the item text, making it SubItems[0], which cmLista_Click
                // reads back.
                ListViewItem item = new ListViewItem(dr["Codigo"].ToString());
                item.SubItems.Add(dr["Nome"].ToString());
                item.SubItems.Add(dr["Destinacao"].ToString());
                item.SubItems.Add(dr["Descricao"].ToString());
                cmLista.Items.Add(item);
            }
            ds.Dispose();
        }

        private void Pesquisa()
        {
            // Opens the shared search dialog with CFOPDAL's name, permission screen and F1 query,
            // 800 pixels wide and as tall as dal reports.
            FmPesquisa tela = new FmPesquisa(CFOPDAL.GetNome(), CFOPDAL.GetTelaPermissao(), CFOPDAL.GetQueryF1(), 800, dal.GetAltura());
            tela.ShowDialog();
            // An empty return means nothing was chosen and the field is left as it was. Otherwise
            // the code is placed in cmCodigo and the record loads when focus leaves it.
            if (!tela.GetRetorno().Equals(""))
            {
                cmCodigo.Text = tela.GetRetorno();
                cmCodigo.Focus();
            }
            // The dialog is disposed only after its return value has been read.
            tela.Dispose();
        }
    }
}
