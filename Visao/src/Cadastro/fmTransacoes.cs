/*
 * Lets an operator keep transaction records keyed by a code of up to six characters. Leaving the
 * code box reads the record through TransacaoDAL.Ler, fills the screen when it exists, and sets
 * the edit button's text to "Incluir" or "Alterar", which later picks the operation. The edit and
 * delete buttons go through Confirmar, which reads the record again, validates the fields, copies
 * the screen into a Transacao, calls Incluir, Alterar or Excluir, and then reloads the list. The
 * permissao object filled in Load decides which buttons are enabled, whether a found record's
 * fields are shown, and whether the list is loaded.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Modelo.Cadastro;
using Persistencia.Cadastro;

namespace Visao.Cadastro
{
    public partial class fmTransacoes : Form
    {
        /// <summary>
        /// Only Pesquisa uses this instance, for GetAltura; every other TransacaoDAL call here is
        /// static.
        /// </summary>
        TransacaoDAL dal = new TransacaoDAL();
        /// <summary>
        /// Filled in Load unless the operator's release flag is "T". Every check in this form
        /// compares its string flags with "S".
        /// </summary>
        Permissao permissao = new Permissao();
        DataSet ds = new DataSet();
        //----------------------------------------------------------------------
        public fmTransacoes()
        {
            InitializeComponent();
        }
        //----------------------------------------------------------------------
        private void fmTransacoes_Load(object sender, EventArgs e)
        {
            //combo no evento load 
            var varFuncoes = new[] { 
               new { Nome="+ Funções ", Codigo="." }, 
               new { Nome="Pesquisar e Listar ", Codigo="Pesquisar" }};
            // The first entry, with code ".", is the idle choice. Only the entry with code
            // "Pesquisar" opens the search, in cmFuncoes_SelectedIndexChanged.
            cmFuncoes.DataSource = varFuncoes;
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";
            // permissoes
            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                // Loads the rights of the operator's group for this form's name into permissao.
                // When the operator's release flag is "T", this is skipped and permissao keeps
                // whatever values it was created with.
                PermissaoDAL.Ler(Comum.OperadorGrupo, "fmTransacoes", permissao);
            }
            // The list under the tab is filled only for operators with the search right; for
            // anyone else it stays empty.
            if(permissao.Pesquisar.Equals("S"))
              Mostragem();
            // These five codes are the same ones the case expression in Mostragem turns back into
            // text for the list.
            var varTipo = new[] { 
               new { Nome="Entrada Mercantil", Codigo="E" }, 
               new { Nome="Saída Mercantil", Codigo="S" },                
               new { Nome="Entrada Não Mercantil", Codigo="Y" },
               new { Nome="Saída Não Mercantil", Codigo="X" },
               new { Nome="Operação Neutra", Codigo="N" }};
            cmTipo.DataSource = varTipo;
            cmTipo.DisplayMember = "nome";
            cmTipo.ValueMember = "codigo";
            //
            var nat = new DataSet();
            // The nature combo shows each nature's Nome and yields its Codigo as SelectedValue,
            // which Confirmar stores as CodNatureza.
            PesquisaDAL.Pesquisar("select Nome, Codigo from Naturezas ",nat);
            cmNatureza.DataSource = nat.Tables[0];
            cmNatureza.DisplayMember = "Nome";
            cmNatureza.ValueMember = "Codigo";
            nat.Dispose();

        }
        //----------------------------------------------------------------------
        private void fmTransacoes_KeyPress(object sender, KeyPressEventArgs e)
        {
            // With KeyPreview set on the form, Enter is seen here first and becomes a Tab, so it
            // moves to the next field. Handled stops the control from also getting the Enter.
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0) {
                e.Handled = true;               
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0) {
                this.Close();
           }
        }
        //----------------------------------------------------------------------
        private void fmTransacoes_KeyDown(object sender, KeyEventArgs e)
        {
            // F11 and F12 open the search from any control; F1 does the same, but only while the
            // code box has focus.
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }
        //----------------------------------------------------------------------
        private void cmCodigo_Enter(object sender, EventArgs e)
        {
             cmErro.SetError(cmCodigo,"");            
        }
        //------------------------------------------------------------------
        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            // Ler fills local from its Codigo. In this form an empty returned string means the
            // record was found.
            var local = new Transacao();
            local.Codigo = cmCodigo.Text;
            var erro=TransacaoDAL.Ler(local);
            if (erro.Equals(""))
            {
                // The button text is the mode flag: cmEditar_Click sends "ALTE" while it reads
                // "Alterar" and "INCL" while it reads "Incluir". Both buttons start disabled and
                // are enabled only by the matching right.
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;
                // Fields are filled when the operator has at least one of Incluir, Alterar or
                // Excluir, or has Exibir. For example, with all four flags "N" the found record is
                // not shown and the fields keep their earlier contents; with only Exibir "S" it is
                // shown.
                if (!(!permissao.Incluir.Equals("S") && !permissao.Alterar.Equals("S") && !permissao.Excluir.Equals("S")) || permissao.Exibir.Equals("S"))
                {
                    cmNome.Text = local.Nome;
                    cmDescricao.Text = local.Descricao;
                    cmNatureza.SelectedValue = local.CodNatureza;
                    cmTipo.SelectedValue = local.Tipo;
                    //
                    cmEntFornec.Checked = false;
                    if (local.FlagEF.Equals("S")) cmEntFornec.Checked = true;
                    cmEntCliente.Checked = false;
                    if (local.FlagEC.Equals("S")) cmEntCliente.Checked = true;
                    cmEntTransf.Checked = false;
                    if (local.FlagET.Equals("S")) cmEntTransf.Checked = true;
                    cmEntProducao.Checked = false;
                    if (local.FlagEP.Equals("S")) cmEntProducao.Checked = true;
                    cmEntInterna.Checked = false;
                    if (local.FlagEI.Equals("S")) cmEntInterna.Checked = true;
                    //
                    cmSaiFornec.Checked = false;
                    if (local.FlagSF.Equals("S")) cmSaiFornec.Checked = true;
                    cmSaiCliente.Checked = false;
                    if (local.FlagSC.Equals("S")) cmSaiCliente.Checked = true;
                    cmSaiTransf.Checked = false;
                    if (local.FlagST.Equals("S")) cmSaiTransf.Checked = true;
                    cmSaiProducao.Checked = false;
                    if (local.FlagSP.Equals("S")) cmSaiProducao.Checked = true;
                    cmSaiInterna.Checked = false;
                    if (local.FlagSI.Equals("S")) cmSaiInterna.Checked = true;

                }
            }
            else
            {       
                // When the code is not found, the error icon appears only if the code also fails
                // ConsistirCodigo. The button becomes "Incluir" either way, and the other fields
                // keep whatever they held.
                if (!TransacaoDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(cmCodigo, "Código Inválido.");
                }
                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
            }
        }
        //----------------------------------------------------------------------
        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }
        //----------------------------------------------------------------------
        private void cmNome_Leave(object sender, EventArgs e)
        {
            // Each Leave handler first clears its own error, then sets it again only when the
            // matching validator returns a non-empty message.
            cmErro.SetError(cmNome, "");
            if (!TransacaoDAL.ConsistirNome(cmNome.Text).Equals(""))
            {
                cmErro.SetError(cmNome, "Nome Inválido.");
            }
        }
        //----------------------------------------------------------------------
        private void cmDescricao_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmDescricao, "");
            if (!TransacaoDAL.ConsistirDescricao(cmDescricao.Text).Equals(""))
            {
                cmErro.SetError(cmDescricao, "Descrição Inválida.");
            }
        }
        //----------------------------------------------------------------------
        private void cmNatureza_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNatureza,"");
            if(!TransacaoDAL.ConsistirNatureza(cmNatureza.SelectedValue.ToString()).Equals("")) 
            {
                cmErro.SetError(cmNatureza,"Natureza Inválida.");
            }                   
        }
        //----------------------------------------------------------------------
        private void cmTipo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmTipo, "");
            if (!TransacaoDAL.ConsistirTipo(cmTipo.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(cmTipo, "Tipo Inválido.");
            }            
        }
        //----------------------------------------------------------------------
        private void cmEditar_Click(object sender, EventArgs e)
        {
            // The text set in cmCodigo_Leave picks the operation passed to Confirmar.
            if (cmEditar.Text.Equals("Incluir"))
            {
                Confirmar("INCL");
                return;
            }
            Confirmar("ALTE");
        }
        //----------------------------------------------------------------------
        private void cmExcluir_Click(object sender, EventArgs e)
        {
            Confirmar("EXCL");
        }
        //----------------------------------------------------------------------
        private void Confirmar(string operacao)
        {
            // Any exception thrown inside, from the DAL or from a combo with no selection, ends up
            // as an error box rather than escaping the click handler.
            try
            {
                String msg;
                //
                var local = new Transacao();
                local.Codigo = cmCodigo.Text;
                // The record is read again at click time, because the database may have changed
                // since cmCodigo_Leave ran. An empty msg means the code exists.
                msg = TransacaoDAL.Ler(local);
                //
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
                // apenas exclusão
                if (operacao.Equals("EXCL"))
                {
                    // Whether the user answers Yes or No, the list is reloaded and focus returns
                    // to the code box. The field checks below are never reached for a delete.
                    DialogResult result = MessageBox.Show("Foi solicitada uma exclusão. Confirma?",
                        "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        //exclusão
                        msg = TransacaoDAL.Excluir(local);
                        if (msg.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(msg, "Falha na exclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    Mostragem();
                    cmCodigo.Focus();
                    return;
                }
                // Consistir campos
                msg = "";
                msg += TransacaoDAL.ConsistirCodigo(cmCodigo.Text);
                msg += TransacaoDAL.ConsistirNome(cmNome.Text);
                msg += TransacaoDAL.ConsistirDescricao(cmDescricao.Text);
                msg += TransacaoDAL.ConsistirNatureza(cmNatureza.SelectedValue.ToString());
                msg += TransacaoDAL.ConsistirTipo(cmTipo.SelectedValue.ToString());
                if (!msg.Equals(""))
                {
                    MessageBox.Show(msg, "Consistência: " + msg, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                // atribui na classe para acessar o banco
                local.Codigo = cmCodigo.Text;
                local.Nome = cmNome.Text;
                local.Descricao = cmDescricao.Text;
                local.CodNatureza = cmNatureza.SelectedValue.ToString();
                local.Tipo = cmTipo.SelectedValue.ToString();
                local.FlagEC = "N";
                local.FlagEF = "N";
                local.FlagEI = "N";
                local.FlagET = "N";
                local.FlagEP = "N";
                local.FlagSC = "N";
                local.FlagSF = "N";
                local.FlagSI = "N";
                local.FlagST = "N";
                local.FlagSP = "N";
                if (cmEntFornec.Checked) local.FlagEF = "S";
                if (cmEntCliente.Checked) local.FlagEC = "S";
                if (cmEntTransf.Checked) local.FlagET = "S";
                if (cmEntInterna.Checked) local.FlagEI = "S";
                if (cmEntProducao.Checked) local.FlagEP = "S";                
                //
                if (cmSaiFornec.Checked) local.FlagSF = "S";
                if (cmSaiCliente.Checked) local.FlagSC = "S";
                if (cmSaiTransf.Checked) local.FlagST = "S";
                if (cmSaiInterna.Checked) local.FlagSI = "S";
                if (cmSaiProducao.Checked) local.FlagSP = "S";
                // Exactly one of these two branches runs, because only "INCL" or "ALTE" reaches
                // this point. A non-empty DAL result is shown as the failure text.
                if (operacao.Equals("INCL"))
                {
                    msg = TransacaoDAL.Incluir(local);
                    if (msg.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(msg, "Falha na inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    msg = TransacaoDAL.Alterar(local);
                    if (msg.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(msg, "Falha na alteração.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
                // The list is reloaded after a success and also after a failure reported by the
                // DAL.
                Mostragem();
                cmCodigo.Focus();
            }
            catch (System.Exception er)
            {
                MessageBox.Show(er.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //----------------------------------------------------------------------               
        private void cmSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        //----------------------------------------------------------------------
        private void cmLista_Click(object sender, EventArgs e)
        {
            // The code is the first column built in Mostragem. Moving focus to the code box means
            // the next focus change runs cmCodigo_Leave and loads that record.
            cmCodigo.Text = cmLista.SelectedItems[0].SubItems[0].Text;
            cmCodigo.Focus();
        }
        //------------------------------------------------------------------
        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The idle entry "." does nothing; only "Pesquisar" opens the search form.
            String texto = cmFuncoes.SelectedValue.ToString();
            if (texto.Equals("Pesquisar"))
            {                
                Pesquisa();
            }
        }
        //----------------------------------------------------------------------
        private void Mostragem()
        {
            DataSet ds = new DataSet();
            ds.Clear();
            // The case expression shows Tipo codes in the same words as the Tipo combo. For
            // example, 'Y' shows as 'Entrada Não Mercantil', and any code not listed shows as
            // 'Saída mercantil'. Rows are sorted by code.
            string query=" select "+
                       "   FormasNeg.Codigo, "+
                       "   FormasNeg.Nome, "+
                       "   case "+
                       "       when FormasNeg.Tipo = 'S' then 'Saída Mercantil' "+
                       "       when FormasNeg.Tipo = 'E' then 'Entrada Mercantil' "+
                       "       when FormasNeg.Tipo = 'X' then 'Saída Não Mercantil' "+
                       "       when FormasNeg.Tipo = 'Y' then 'Entrada Não Mercantil' "+
                       "       when FormasNeg.Tipo = 'N' then 'Operação Neutra' "+
                       "       else 'Saída mercantil' "+
                       "   end as Tipo, "+
                       "   FormasNeg.Descricao "+
                       "from FormasNeg "+
                       " order by FormasNeg.Codigo ";
            PesquisaDAL.Pesquisar(query, ds);
            // Columns are cleared along with items, so calling this again after each operation
            // doesn't add duplicate columns.
            cmLista.Columns.Clear();
            cmLista.Items.Clear();
            cmLista.Columns.Add("Código", 60, HorizontalAlignment.Left);
            cmLista.Columns.Add("Nome", 120, HorizontalAlignment.Left);
            cmLista.Columns.Add("Tipo", 120, HorizontalAlignment.Left);
            cmLista.Columns.Add("Descrição", 1000, HorizontalAlignment.Left);
            //   
            DataTable table = ds.Tables["Pesquisa"];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                // The code goes in the item's main text, so it becomes SubItems[0], which
                // cmLista_Click reads.
                ListViewItem item = new ListViewItem(row["Codigo"].ToString());
                item.SubItems.Add(row["Nome"].ToString());
                item.SubItems.Add(row["Tipo"].ToString());
                item.SubItems.Add(row["Descricao"].ToString());
                cmLista.Items.Add(item);
            }
            ds.Dispose();
        }
        //----------------------------------------------------------------------
        private void Pesquisa()
        {
            // The search form is built from the DAL's name, permission screen and query, with a
            // width of 800 and a height taken from dal. ShowDialog blocks until the user closes
            // it.
            FmPesquisa pesquisa = new FmPesquisa(TransacaoDAL.GetNome(), TransacaoDAL.GetTelaPermissao(), TransacaoDAL.GetQueryF1(), 800, dal.GetAltura());
            pesquisa.ShowDialog();
            // An empty return means nothing was picked, and the code box is left as it was.
            // Otherwise the picked code is placed in the box and focused, so leaving the box loads
            // that record.
            if (!pesquisa.GetRetorno().Equals(""))
            {
                cmCodigo.Text = pesquisa.GetRetorno();
                cmCodigo.Focus();
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // once its result has been read.
            pesquisa.Dispose();
        }
        //----------------------------------------------------------------------
        private void CapturarTela(Transacao local)
        {
            // atribuir os campos da tela na classe  
            local.Codigo = cmCodigo.Text;
            // Copies the screen into local with the same rules as Confirmar: combo values are
            // converted to strings, and every flag is reset to "N" before each ticked box sets it
            // to "S".
            local.Nome = cmNome.Text;
            local.Descricao = cmDescricao.Text;
            local.CodNatureza = cmNatureza.SelectedValue.ToString();
            local.Tipo = cmTipo.SelectedValue.ToString();
            local.FlagEC = "N";
            local.FlagEF = "N";
            local.FlagEI = "N";
            local.FlagET = "N";
            local.FlagEP = "N";
            local.FlagSC = "N";
            local.FlagSF = "N";
            local.FlagSI = "N";
            local.FlagST = "N";
            local.FlagSP = "N";
            if (cmEntFornec.Checked) local.FlagEF = "S";
            if (cmEntCliente.Checked) local.FlagEC = "S";
            if (cmEntTransf.Checked) local.FlagET = "S";
            if (cmEntInterna.Checked) local.FlagEI = "S";
            if (cmEntProducao.Checked) local.FlagEP = "S";
            //
            if (cmSaiFornec.Checked) local.FlagSF = "S";
            if (cmSaiCliente.Checked) local.FlagSC = "S";
            if (cmSaiTransf.Checked) local.FlagST = "S";
            if (cmSaiInterna.Checked) local.FlagSI = "S";
            if (cmSaiProducao.Checked) local.FlagSP = "S";

        }

        private void cmTab_Click(object sender, EventArgs e)
        {

        }

        //------------------------------------------------------------------
    }
    //------------------------------------------------------------------
}
