/*
 * Maintains team records (code, name, commission and price multipliers, linked operator) through a
 * form whose grid lists every team. Typing or picking a code in cmCodigo drives everything:
 * leaving that box looks the code up through EquipeDAL.Ler, fills the fields and switches cmEditar
 * between "Alterar" for an existing record and "Incluir" for a new one. The Editar and Excluir
 * buttons pass an operation code to Confirmar, which checks again that the record exists,
 * validates, writes through EquipeDAL and refreshes the grid with Mostragem. The grid click and
 * the search dialog only place a code in cmCodigo and focus it, so loading happens when the user
 * leaves that box.
 */
#region Bibliotecas

using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Modelo.Cadastro;
using Persistencia.Cadastro;

#endregion

namespace Visao.Cadastro
{
    public partial class fmEquipes : Form
    {
        #region Variáveis

        /// <summary>
        /// Used only to supply the search dialog's settings in Pesquisa; every read and write goes
        /// through EquipeDAL's static methods.
        /// </summary>
        EquipeDAL dal = new EquipeDAL();
        /// <summary>
        /// Filled by PermissaoDAL.Ler in the Load handler, except for an operator whose release
        /// flag is "T"; each flag is compared with "S" before a button is enabled or data is shown.
        /// </summary>
        Permissao permissao = new Permissao();
        /// <summary>
        /// Stays false until the Load handler finishes, so the SelectedIndexChanged raised while
        /// the function list is being filled does not open the search dialog.
        /// </summary>
        Boolean carregado = false;

        #endregion


        #region Construtor

        public fmEquipes()
        {
            InitializeComponent();
        }

        #endregion

        #region Metodos

        private void fmEquipes_Load(object sender, EventArgs e)
        {
            cmFuncoes.Items.Insert(0, "+ Funções");
            cmFuncoes.Items.Insert(1, "Pesquisar");
            cmFuncoes.Items.Insert(2, "Listar");

            // Selecting the placeholder raises SelectedIndexChanged, which does nothing yet
            // because carregado is still false.
            cmFuncoes.SelectedItem = "+ Funções";

            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                PermissaoDAL.Ler(Comum.OperadorGrupo, "fmEquipes", permissao);
            }

            // The grid is filled at start only when the operator may search; otherwise it stays
            // empty until a save or delete calls Mostragem.
            if (permissao.Pesquisar.Equals("S")) Mostragem();

            // cmOperadorVinculado
            DataSet tbOperadores = new DataSet();
            // Each entry shows the operator's name followed by its code, while the code is the
            // selected value that is stored as the team's linked operator.
            PesquisaDAL.Pesquisar("select Nome + ' ' + Codigo as Nome, Codigo from Operadores", tbOperadores);
            cmOperadorVinculado.DataSource = tbOperadores.Tables[0];
            cmOperadorVinculado.DisplayMember = "Nome";
            cmOperadorVinculado.ValueMember = "Codigo";
            tbOperadores.Dispose();


            carregado = true;
        }

        private void fmEquipes_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The form has KeyPreview set, so it sees Enter before the focused control; Enter is
            // consumed and replaced by Tab to move to the next field.
            if (e.KeyChar.CompareTo(((Char)Keys.Return)) == 0)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }

            if (e.KeyChar.CompareTo(((Char)Keys.Escape)) == 0)
            {
                this.Close();
            }
        }


        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            // The error marker is cleared first so an earlier "Código Inválido." does not remain
            // after a valid lookup.
            cmErro.SetError(cmCodigo, "");

            Modelo.Cadastro.Equipe modelo = new Equipe();


            modelo.Codigo = cmCodigo.Text;

            // An empty string from Ler means the record was found and the model was filled.
            String erro = EquipeDAL.Ler(modelo);
            if (erro.Equals(""))
            {

                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                cmEditar.Text = "Alterar";

                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;


                // Fields are filled only if the operator has at least one of the four permissions;
                // otherwise the previous values stay on screen.
                if (permissao.Incluir.Equals("S") ||
                    permissao.Alterar.Equals("S") ||
                    permissao.Excluir.Equals("S") ||
                    permissao.Exibir.Equals("S"))
                {
                    
               
                    cmNome.Text = modelo.Nome;
                    // Format N4 gives four decimal places with the current culture's separators,
                    // for example 1.5 becomes 1.5000.
                    cmXComissao.Text = modelo.XComissao.ToString("N4");
                    cmXPreco.Text = modelo.XPreco.ToString("N4");
                    cmOperadorVinculado.SelectedValue = modelo.OpVinculado;

                }
            }
            else
            {
                // For an unknown code the format is still checked, but the form switches to
                // inclusion mode either way.
                erro = EquipeDAL.ConsistirCodigo(cmCodigo.Text);
                if (!erro.Equals(""))
                {
                    cmErro.SetError(cmCodigo, "Código Inválido.");
                }

                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;

                if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;


                cmNome.Text = "";
                // A new team starts linked to the operator who is logged in, with both multipliers
                // set to 1.
                cmOperadorVinculado.SelectedValue = Comum.CodOperador;
                cmXComissao.Text = (1).ToString();
                cmXPreco.Text = (1).ToString();


            }
            return;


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

            string erro = EquipeDAL.ConsistirNome(cmNome.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmNome, "Nome Inválido.");
            }

        }
        private void cmOperadorVinculado_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmOperadorVinculado, "");

            string erro = EquipeDAL.ConsistirNome(cmOperadorVinculado.SelectedValue.ToString());
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmOperadorVinculado, "Operador vinculado Inválido.");
            }

        }

        private void cmXComissao_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmXComissao, "");

            string erro = EquipeDAL.ConsistirXComissao(cmXComissao.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmXComissao, "XComissão Inválido.");
            }
        }
        private void cmXPreco_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmXPreco, "");

            string erro = EquipeDAL.ConsistirXPreco(cmXPreco.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmXPreco, "XPreço Inválido.");
            }


        }

        private void cmEditar_Click(object sender, EventArgs e)
        {
            // The button's text, set by cmCodigo_Leave, is the only thing that selects inclusion
            // or alteration.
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


        private void Confirmar(String operacao)
        {
            try
            {
                String erro;
                Modelo.Cadastro.Equipe modelo = new Equipe();
                modelo.Codigo = cmCodigo.Text;

                // The record is read again here because the code may have changed or the record
                // may have been removed since the last lookup.
                erro = EquipeDAL.Ler(modelo);
                if (erro.Equals("") && operacao.Equals("INCL"))
                //"INCL" Inclusao  "EXCL" Exclusao "ALTE" Alteracao
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                if (!erro.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                if (!erro.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                // Deletion needs only the code, so it skips field validation and returns after
                // refreshing the grid, whether the user confirms or not.
                if (operacao.Equals("EXCL"))
                {
                    DialogResult dlgR = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DialogResult.Yes == dlgR)
                    {
                        erro = EquipeDAL.Excluir(modelo);
                        if (erro.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(erro, "Erro na exclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    //Voltando para tela
                    Mostragem();
                    cmCodigo.Focus();
                    return;
                }



                //Consistência

                erro = "";
                erro += EquipeDAL.ConsistirCodigo(cmCodigo.Text);
                erro += EquipeDAL.ConsistirNome(cmNome.Text);
                erro += EquipeDAL.ConsistirXComissao(cmXComissao.Text);
                erro += EquipeDAL.ConsistirXPreco(cmXPreco.Text);
                erro += EquipeDAL.ConsistirOpVinculado(cmOperadorVinculado.SelectedValue.ToString());

                if (!erro.Equals(""))
                {
                    MessageBox.Show("Consistência: " + erro, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }




                //Montando modelo
                modelo.Codigo = cmCodigo.Text;
                modelo.Nome = cmNome.Text;
                // Parsing happens only after ConsistirXComissao and ConsistirXPreco pass; a parse
                // failure still lands in the catch below and is shown as a message.
                modelo.XComissao = Decimal.Parse(cmXComissao.Text);
                modelo.XPreco = Decimal.Parse(cmXPreco.Text);
                modelo.OpVinculado = cmOperadorVinculado.SelectedValue.ToString();

                // INCL and ALTE are handled by separate ifs; only one can match, and both paths
                // then refresh the grid.
                if (operacao.Equals("INCL"))
                {
                    erro = EquipeDAL.Incluir(modelo);
                    if (erro.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(erro, "Erro na inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                if (operacao.Equals("ALTE"))
                {
                    erro = EquipeDAL.Alterar(modelo);
                    if (erro.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(erro, "Erro alteração.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                Mostragem();
                cmCodigo.Focus();

            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }



        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both Pesquisar and Listar open the same search dialog.
            if (carregado)
            {
                string opcao = cmFuncoes.Text;

                if (opcao.Equals("Pesquisar"))
                {
                    Pesquisa();
                }
                if (opcao.Equals("Listar"))
                {
                    Pesquisa();

                }

            }
        }

        private void cmTabela_Click(object sender, EventArgs e)
        {

            //Recupera a chave selecionada
            if (cmTabela.CurrentRow == null) return;
            // Cells[0] is Codigo, the first column of the query in Mostragem; the record is loaded
            // when focus leaves cmCodigo.
            cmCodigo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
            cmCodigo.Focus();

        }
        private void Mostragem()
        {
            DataSet TbTemp = new DataSet();
            TbTemp.Clear();

            // All teams are loaded on each call, with no filter, so the grid reflects the latest
            // insert, change or deletion.
            PesquisaDAL.Pesquisar("select Codigo, Nome, XComissao, XPreco, OpVinculado from Equipes ", TbTemp);

            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            cmTabela.DataSource = null;
            cmTabela.DataSource = TbTemp;
            // The grid binds to the table named "Pesquisa" inside the DataSet filled above.
            cmTabela.DataMember = "Pesquisa";

            TbTemp.Dispose();
        }

        private void Pesquisa()
        {
             // The dialog's title, permission screen, query and size all come from the EquipeDAL
             // instance.
             FmPesquisa frmPesq = new FmPesquisa(dal.GetNome(), dal.GetTelaPermissao(), dal.GetQuery(), dal.GetLargura(), dal.GetAltura());
                       
            frmPesq.ShowDialog();
            // An empty return means nothing was chosen, and the current code is left as it was.
            if (!frmPesq.GetRetorno().Equals(""))
            {
                cmCodigo.Text = frmPesq.GetRetorno();
                cmCodigo.Focus();
                
            }
            
            frmPesq.Dispose();
            return;
        }
        #endregion
    }
}
