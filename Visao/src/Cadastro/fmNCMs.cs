/*
 * Maintains NCM records through one form. When the user leaves cmCodigo, the code is looked up
 * with NCMDAL.Ler, the fields are filled, and the caption of cmEditar is set to "Editar" or
 * "Incluir"; that caption later chooses the operation passed to Confirmar. Confirmar reads the
 * record again, checks that it exists or not as the operation needs, validates every field, writes
 * through NCMDAL and then reloads the grid with Mostragem. The permissao object, loaded once in
 * the Load handler, decides which buttons are enabled and whether data is shown. Clicking the grid
 * and the search dialog both put a code back into cmCodigo and focus it, so the lookup runs on the
 * next Leave.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Security.Permissions;
using Servico;
using Persistencia.Cadastro;

namespace Visao.Cadastro
{
    public partial class fmNCM : Form
    {

        public fmNCM()
        {

            InitializeComponent();
        }


        private void fmNCMs_Load(object sender, EventArgs e)
        {

            // The first entry, with value ".", is a placeholder. Binding the list can raise
            // SelectedIndexChanged, and that handler acts only on "Pesquisar", so the placeholder
            // does nothing and choosing the search entry still counts as a change.
            var funcoes = new[] {
                new {nome = "+ Funções ", codigo = "."},
                new {nome = "Pesquisar e Listar ", codigo = "Pesquisar"},
            };
            cmFuncoes.DataSource = funcoes;
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";


            // Operators whose OperadorLiberacao is "T" skip the lookup, so permissao keeps the
            // values it was constructed with. Other operators get their group's rights for the
            // screen named "fmNCM".
            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
            {
                // permissao
                PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmNCM", permissao);
            }

            // The grid is filled on open only when the Pesquisar right is "S".
            if (permissao.Pesquisar.Equals("S")) Mostragem();

        }

        private void fmNCMs_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is on, so the form sees keys before the focused control. Enter is
            // swallowed and sent on as Tab, which moves to the next field; Escape closes the form.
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

        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            Modelo.Cadastro.NCM ncm = new Modelo.Cadastro.NCM();
                ncm.Codigo = cmCodigo.Text;
            String retorno = Persistencia.Cadastro.NCMDAL.Ler(ncm);
            // Ler returns an empty string when the code was found and filled into ncm, so this
            // branch is the existing-record case. Any other text means the code was not found.
            if (retorno.Equals(""))
            {
                // Both buttons are disabled first and then enabled right by right, so buttons
                // enabled by an earlier lookup do not carry over to this code.
                cmEditar.Text = "Editar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;

                // Fields are filled only for an operator holding at least one of these four
                // rights; otherwise the found record stays hidden.
                if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
                {
                    cmDenominacao.Text = ncm.Denominacao;
                    cmNCMResumido.Text = ncm.CodigoResumido;
                    cmAliquotaNacional.Text = ncm.AliquotaImpostoNac.ToString();
                    cmAliquotaImportada.Text = ncm.AliquotaImpostoImp.ToString();
                    cmAliquotaFederal.Text = ncm.AliquotaImpostoFederal.ToString();
                    cmAliquotaEstadual.Text = ncm.AliquotaImpostoEstadual.ToString();
                    cmAliquotaMunicipal.Text = ncm.AliquotaImpostoMunicipal.ToString();


                }
            }
            else
            {
                // The code was not found. The caption becomes "Incluir", which cmEditar_Click
                // reads as insert mode, and only the Incluir right enables the button.
                if (!NCMDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(cmCodigo, "Código Inválido.");
                }
                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
            }
        }

        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
           // F1 in the code field opens the same search dialog as the functions list.
           if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

        private void cmNCMResumido_Leave(object sender, EventArgs e)
        {
            
            // The error mark is cleared before checking, so a corrected value removes the old
            // mark. The form treats an empty string from the Consistir methods as valid.
            cmErro.SetError(cmNCMResumido, "");
            // The short code is checked with ConsistirCodigo, the same rule used for the main
            // code.
            if (!NCMDAL.ConsistirCodigo(cmNCMResumido.Text).Equals(""))
            {
                cmErro.SetError(cmNCMResumido, "Código NCM resumido inválido.");
            }
        }

        private void cmDenominacao_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmDenominacao, "");
            if (!NCMDAL.ConsistirDenominacao(cmDenominacao.Text).Equals(""))
            {
                cmErro.SetError(cmDenominacao, "Denominação da NCM inválido.");
            }
        }

        private void cmAliquotaNacional_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmAliquotaNacional, "");
            // The five rate fields follow the same clear-then-check pattern with
            // ConsistirAliquota, each with its own message.
            if (!NCMDAL.ConsistirAliquota(cmAliquotaNacional.Text).Equals(""))
            {
                cmErro.SetError(cmAliquotaNacional, "Alíquota nacional Inválida.");
            }
        }

        private void cmAliquotaImportada_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmAliquotaImportada, "");
            if (!NCMDAL.ConsistirAliquota(cmAliquotaImportada.Text).Equals(""))
            {
                cmErro.SetError(cmAliquotaImportada, "Alíquota importada Inválida.");
            }
        }

        private void cmAliquotaFederal_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmAliquotaFederal, "");
            if (!NCMDAL.ConsistirAliquota(cmAliquotaFederal.Text).Equals(""))
            {
                cmErro.SetError(cmAliquotaFederal, "Alíquota federal Inválida.");
            }
        }

        private void cmAliquotaEstadual_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmAliquotaEstadual, "");
            if (!NCMDAL.ConsistirAliquota(cmAliquotaEstadual.Text).Equals(""))
            {
                cmErro.SetError(cmAliquotaEstadual, "Alíquota estadual Inválida.");
            }
        }

        private void cmAliquotaMunicipal_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmAliquotaMunicipal, "");
            if (!NCMDAL.ConsistirAliquota(cmAliquotaMunicipal.Text).Equals(""))
            {
                cmErro.SetError(cmAliquotaMunicipal, "Alíquota municipal Inválida.");
            }
        }



        private void cmEditar_Click(object sender, EventArgs e)
        {
            // The button caption, set in cmCodigo_Leave, is the only thing that chooses between
            // insert and update.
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

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Runs "INCL", "ALTE" or "EXCL". The record is read again here rather than taken from the
        /// earlier Leave, so existence reflects the database at click time. Example: with INCL, a
        /// Ler result of "" means the code already exists and the method stops.
        /// </summary>
        private void Confirmar(String operacao)
        {
            try
            {
                String retorno = "";


                Modelo.Cadastro.NCM ncm = new Modelo.Cadastro.NCM();
                ncm.Codigo = cmCodigo.Text;
                retorno = Persistencia.Cadastro.NCMDAL.Ler(ncm);
                if (retorno.Equals("") && operacao.Equals("INCL"))
                {

                    MessageBox.Show("Já existe." + retorno, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                // Update and delete both need Ler to have found the record, so any non-empty
                // result stops them.
                if (!retorno.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!retorno.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                // Deletion is handled before field validation, so a record can be deleted while
                // its fields are invalid. The grid is reloaded even when the user answers No.
                if (operacao.Equals("EXCL"))
                {
                    DialogResult resultado1 = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (resultado1 == DialogResult.Yes)
                    {

                            retorno = NCMDAL.Excluir(ncm);
                            if (retorno.Equals(""))
                            {
                                MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show(retorno, "Falha na exclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                    }
                    Mostragem();
                    cmCodigo.Focus();
                    return;
                }
                // The messages of all eight validators are joined into one string, so a single
                // dialog lists every problem and any non-empty result aborts the save.
                retorno = "";
                  retorno += NCMDAL.ConsistirCodigo(cmCodigo.Text);
                  retorno += NCMDAL.ConsistirCodigo(cmNCMResumido.Text);
                  retorno += NCMDAL.ConsistirDenominacao(cmDenominacao.Text);
                  retorno += NCMDAL.ConsistirAliquota(cmAliquotaNacional.Text);
                  retorno += NCMDAL.ConsistirAliquota(cmAliquotaImportada.Text);
                  retorno += NCMDAL.ConsistirAliquota(cmAliquotaFederal.Text);
                  retorno += NCMDAL.ConsistirAliquota(cmAliquotaEstadual.Text);
                  retorno += NCMDAL.ConsistirAliquota(cmAliquotaMunicipal.Text);
                 if (!retorno.Equals(""))
                {
                    MessageBox.Show("Consist~encia: "+retorno, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                


                    // The record is rebuilt from the screen fields. For ALTE this overwrites what
                    // Ler loaded into ncm.
                    ncm.Codigo = cmCodigo.Text;
                    ncm.CodigoResumido = cmNCMResumido.Text;
                    ncm.Denominacao = cmDenominacao.Text;
                    // Decimal.Parse runs only after the rates passed ConsistirAliquota. Anything
                    // that Parse or the DAL throws is caught below and its message is shown.
                    ncm.AliquotaImpostoNac = Decimal.Parse(cmAliquotaNacional.Text);
                    ncm.AliquotaImpostoImp = Decimal.Parse(cmAliquotaImportada.Text);
                    ncm.AliquotaImpostoFederal = Decimal.Parse(cmAliquotaFederal.Text);
                    ncm.AliquotaImpostoEstadual = Decimal.Parse(cmAliquotaEstadual.Text);
                    ncm.AliquotaImpostoMunicipal = Decimal.Parse(cmAliquotaMunicipal.Text);
                    // Each saved record gets the current time and origin "M", whatever Ler had
                    // loaded.
                    ncm.Data = DateTime.Now;
                    ncm.AliquotaImpostoOrigem = "M";



                // inclusão
                if (operacao.Equals("INCL"))
                {
                        retorno = NCMDAL.Incluir(ncm);
                        if (retorno.Equals(""))
                        {
                            MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(retorno, "Falha na inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                }

                // alteração
                if (operacao.Equals("ALTE"))
                {

                        retorno = NCMDAL.Alterar(ncm);
                        if (retorno.Equals(""))
                        {
                            MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(retorno, "Falha na alteração.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                }

                // The grid is reloaded after an insert or update whether it succeeded or failed.
                Mostragem();
                cmCodigo.Focus();
            }
            catch (Exception i)
            {
                MessageBox.Show(i.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }


        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged fires only on a change, so choosing "Pesquisar" a second time
            // in a row does not open the search again.
            String valor = cmFuncoes.SelectedValue.ToString();

            if (valor.Equals("Pesquisar"))
            {
                Pesquisa();
            }
        }

        private void cmTabela_Click(object sender, EventArgs e)
        {
            if (cmTabela.CurrentRow == null) return;
            // Column 0 is Codigo because it comes first in Mostragem's select. Focusing cmCodigo
            // makes the lookup run when the user leaves it.
            cmCodigo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
            cmCodigo.Focus();
        }



        // Componentes comuns

        private void Mostragem()
        {

            System.Data.DataSet ds = new System.Data.DataSet();
            ds.Clear();
            // The case expression puts '1900-01-01' in place of a null AliquotaImpostoDatta, so
            // every row shows a date in that column.
            String Comando = " select Codigo, CodigoResumido, Denominacao, " +
                                " AliquotaImpostoNac, AliquotaImpostoImp, "+
                                " AliquotaImpostoFederal, AliquotaImpostoEstadual, AliquotaImpostoMunicipal, "+
                                " case " +
                                "    when AliquotaImpostoDatta is null then '1900-01-01' " +
                                "    else AliquotaImpostoDatta " +
                                " end AliquotaImpostoDatta, "+
                                " AliquotaImpostoOrigem "  +
                                "   from NCM ";
            PesquisaDAL.Pesquisar(Comando, ds);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            cmTabela.DataSource = null;
            cmTabela.DataSource = ds;
            // DataMember expects the table that PesquisaDAL.Pesquisar fills to be named
            // "Pesquisa".
            cmTabela.DataMember = "Pesquisa";
            ds.Dispose();


        }

        private void Pesquisa()
        {
            // The dialog is built from the DAL's name, permission screen, query and size, then
            // shown modally. A non-empty return is taken as the chosen code and put in cmCodigo;
            // an empty return leaves the field as it was.
            FmPesquisa pesquisa = new FmPesquisa(
                dal.GetNome(),
                dal.GetTelaPermissao(),
                NCMDAL.GetQuery(),
                dal.GetLargura(),
                dal.GetAltura()
                );
            pesquisa.ShowDialog();
            if (!pesquisa.GetRetorno().Equals(""))
            {
                cmCodigo.Text = pesquisa.GetRetorno();
                cmCodigo.Focus();
            }
            // The dialog is disposed by hand because ShowDialog does not dispose a form when it
            // closes.
            pesquisa.Dispose();
        }



    }
}
