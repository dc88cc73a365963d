/*
 * Maintains bank records, each made of a code and a name, through a single form. Loading fills the
 * function menu, reads the operator group's permissions unless the operator's release flag is "T",
 * and fills the side grid when searching is allowed. Leaving the code box looks the code up and
 * relabels the edit button "Alterar" or "Incluir". Confirmar later reads that label to pick the
 * operation, then validates through BancoDAL, writes the record and refreshes the grid. A code
 * reaches the code box by typing, by clicking a grid row, or from the modal search form.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Persistencia.Cadastro;
using Persistencia;
using System.Security.Policy;

namespace Visao.Cadastro
{
    public partial class fmBancos : Form
    {
        /// <summary>
        /// This instance only supplies the search form's title, permission screen, query and size;
        /// every read and write goes through BancoDAL's static methods.
        /// </summary>
        BancoDAL dal = new BancoDAL();
        /// <summary>
        /// Each permission flag is compared against "S"; PermissaoDAL.Ler fills them in
        /// fmBancos_Load.
        /// </summary>
        private Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();
        /// <summary>
        /// Position marker appended to consistency error messages: "#107" on entering Confirmar,
        /// "#146" just before validation.
        /// </summary>
        private string Linha = "#000";
        public fmBancos()
        {
            InitializeComponent();
        }

        //EVENTOS BÁSICOS***************************************************
        private void fmBancos_Load(object sender, EventArgs e)
        {
            // The placeholder sits at index 0, so selecting it, as below, fires
            // SelectedIndexChanged without matching either function.
            cmFuncoes.Items.Insert(0, "+ Funções");
            cmFuncoes.Items.Insert(1, "Pesquisar");
            cmFuncoes.Items.Insert(2, "Listar");
            cmFuncoes.SelectedItem = "+ Funções";
            // Operators whose release flag is "T" skip the permission read, so the object keeps
            // whatever values it was constructed with.
            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
            {
                PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmbancos", permissao);
            }
            if (permissao.Pesquisar.Equals("S")) Mostragem();

        }

        private void fmBancos_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is swallowed and replaced by Tab to move to the next field; KeyPreview on the
            // form lets this see keys from every control, and Escape closes the form.
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                Close();
            }

        }

        private void fmBancos_KeyDown(object sender, KeyEventArgs e)
        {
            // F11 and F12 open the search from anywhere on the form, while F1 does it only from
            // the code box.
            if ((e.KeyCode == Keys.F11) || (e.KeyCode == Keys.F12))
            {
                Pesquisa();
            }
        }

        // CONTROLES ***************************************


        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            // Clears the error icon left by a previous leave so the user starts the field clean.
            cmErro.SetError(cmCodigo, "");
        }
        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            // consistências
            Modelo.Cadastro.Banco banco = new Modelo.Cadastro.Banco();
            banco.Codigo = cmCodigo.Text;
            // BancoDAL.Ler returns an empty string when the code is found and fills banco's other
            // fields; any other text means not found.
            string msg = BancoDAL.Ler(banco);

            if (msg.Equals(""))
            {
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                // Each button is enabled only when its own permission flag is "S".
                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;
                // não chama a permissão ou chama e tem algum acesso
                if ((permissao.Incluir.Equals("S")) ||
                    (permissao.Alterar.Equals("S")) ||
                    (permissao.Excluir.Equals("S")) ||
                    (permissao.Exibir.Equals("S")))
                {
                    cmNome.Text = banco.Nome;
                }
            }
            else
            {
                // For a new code the only check is its format; the error icon marks the box but
                // does not stop focus from leaving it.
                msg = BancoDAL.ConsistirCodigo(cmCodigo.Text);
                if (!msg.Equals(""))
                {
                    cmErro.SetError(cmCodigo, "Código Inválido.");

                }
                // cmEditar_Click reads this label to choose between "INCL" and "ALTE".
                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
            }
        }

        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

        private void cmNome_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNome, "");
            // ConsistirNome returns an empty string for a valid name; any text puts the error icon
            // on the box.
            string msg = BancoDAL.ConsistirNome(cmNome.Text);
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmNome, "Nome Inválido.");
            }

        }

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
        /// Runs "INCL", "ALTE" or "EXCL". The record is read again here rather than trusting the
        /// button label, so a code edited after the lookup still gets the right existence check:
        /// including an existing code, or changing or deleting a missing one, shows a message,
        /// refocuses the code box and stops.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                Linha = "#107";
                string msg;
                Modelo.Cadastro.Banco banco = new Modelo.Cadastro.Banco();
                banco.Codigo = cmCodigo.Text;

                // LOCALIZAR O REGISTRO NO BANCO
                msg = BancoDAL.Ler(banco);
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

                // EXCLUIR
                if (operacao.Equals("EXCL"))
                {
                    // Deletion skips the field checks and refreshes the grid whether or not the
                    // user confirms.
                    DialogResult confirme = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (confirme == DialogResult.Yes)
                    {
                        msg = BancoDAL.Excluir(banco);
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

                // CONSISTENCIAS
                Linha = "#146";
                msg = "";
                // The two check messages are concatenated, so a bad code and a bad name show both
                // texts in one box followed by "#146".
                msg += BancoDAL.ConsistirCodigo(cmCodigo.Text); ;
                msg += BancoDAL.ConsistirNome(cmNome.Text); ;

                // MENSAGEM DE ERRO
                if (!msg.Equals(""))
                {
                    MessageBox.Show("Consistência " + msg + " " + Linha, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // OS OBJETOS
                banco.Codigo = cmCodigo.Text;
                // Form values are copied onto the object only once validation has passed.
                banco.Nome = cmNome.Text;

                // INSERIR
                if (operacao.Equals("INCL"))
                {
                    msg = BancoDAL.Incluir(banco);
                    if (msg.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(msg, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }


                // ALTERAR
                if (operacao.Equals("ALTE"))
                {
                    msg = BancoDAL.Alterar(banco);
                    if (msg.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(msg, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // The grid is refreshed after an include or change whether the write succeeded or
                // not.
                Mostragem();
                cmCodigo.Focus();


            }
            catch (Exception ms)
            {
                // An exception shows only its message; the grid is not refreshed and focus stays
                // where it was.
                MessageBox.Show(ms.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmTabela_Click(object sender, EventArgs e)
        {
            if (cmTabela.CurrentRow == null) return;
            // Column 0 holds Codigo from Mostragem's query; focusing the code box means
            // cmCodigo_Leave looks the code up once focus moves on.
            cmCodigo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
            cmCodigo.Focus();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both menu entries open the same search form.
            string combo = cmFuncoes.Text;
            if (combo.Equals("Pesquisar"))
            {
                Pesquisa();
            }
            if (combo.Equals("Listar"))
            {
                Pesquisa();
            }
        }
        //*****************************FIM DOS EVENTOS*****************************

        // ************** FUNÇÕES *******************
        private void Mostragem()
        {
            DataSet ds = new DataSet();//Criando um DataSet.
            ds.Clear();                //Limpando o DataSet.
            // PesquisaDAL.Pesquisar fills the set under a table named "Pesquisa", which the
            // DataMember below selects.
            PesquisaDAL.Pesquisar("select Codigo, Nome from Bancos ", ds);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            cmTabela.DataSource = null;
            cmTabela.DataSource = ds;  //Ligando o DataGridView ao DataSet
            cmTabela.DataMember = "Pesquisa";
            ds.Dispose();
        }
        private void Pesquisa()
        {
            // The search form is built from the DAL's title, permission screen, query, width and
            // height, and shown modally.
            FmPesquisa formPesquisa = new FmPesquisa(dal.GetNome(), dal.GetTelaPermissao(), dal.GetQuery(), dal.GetLargura(), dal.GetAltura());
            formPesquisa.ShowDialog();
            // An empty return means nothing was chosen, so the code box keeps its current text.
            if (!formPesquisa.GetRetorno().Equals(""))
            {
                cmCodigo.Text = formPesquisa.GetRetorno();
                cmCodigo.Focus();
            }
            formPesquisa.Dispose();

        }
    }
}
