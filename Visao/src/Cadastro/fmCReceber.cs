/*
 * Drives a receivables-entry screen where the branch, number and installment fields together
 * identify one record. Load fills the lookup combos and reads the operator's permissions. Leaving
 * the installment field reads the record and switches the screen between include and alter modes.
 * Leaving each other field runs one validator from the shared CReceberDAL and flags that control
 * through the ErrorProvider. The Editar and Excluir buttons go through Confirmar, which repeats
 * the key checks, reads the record again, validates every field and only then calls Incluir,
 * Alterar or Excluir.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Visao.Cadastro
{
    public partial class fmCReceber : Form
    {
        public fmCReceber()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One data-access instance is shared by the field validators, the search-dialog settings
        /// and the Incluir, Alterar and Excluir calls; record reads go through the static
        /// CReceberDAL.Ler instead.
        /// </summary>
        Persistencia.Cadastro.CReceberDAL dal = new Persistencia.Cadastro.CReceberDAL();
        /// <summary>
        /// Filled in Load and read in cmParcela_Leave, where each flag is compared with "S" to
        /// enable buttons and to decide whether record data is shown.
        /// </summary>
        Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();
        DataSet ds = new DataSet();

        /// <summary>
        /// Every lookup combo is bound with Nome as the displayed text and Codigo as SelectedValue,
        /// so the Leave handlers and Confirmar work only with codes.
        /// </summary>
        private void fmCReceber_Load(object sender, EventArgs e)
        {
            // carregar combos
            var comboOptions = new[]
            {
                new {nome="+ Funções ", codigo="."},
                new {nome="Pesquisar e Listar ", codigo="Pesquisar"},
                new {nome="Recebimentos ", codigo="Recebimentos"}
            };

            // The first option's code "." matches neither branch in
            // cmFuncoes_SelectedIndexChanged, so this entry acts as an inert placeholder.
            cmFuncoes.DataSource = comboOptions;
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";

            DataSet ds1 = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select " +
                                                        "  Filiais.Nome as Nome, " +
                                                        "  Filiais.Codigo as Codigo" +
                                                        " from Filiais " +
                                                        " order by Filiais.Codigo ", ds1);
            cmFiliais.DataSource = ds1.Tables[0];
            cmFiliais.DisplayMember = "Nome";
            cmFiliais.ValueMember = "Codigo";
            ds1.Dispose();

            DataSet ds2 = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select " +
                                                        "  Portadores.Nome as Nome, " +
                                                        "  Portadores.Codigo as Codigo" +
                                                        " from Portadores " +
                                                        " order by Portadores.Nome ", ds2);
            cmCarteira.DataSource = ds2.Tables[0];
            cmCarteira.DisplayMember = "Nome";
            cmCarteira.ValueMember = "Codigo";
            ds2.Dispose();

            DataSet ds4 = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select " +
                                                        "   Naturezas.Nome as Nome, " +
                                                        "   Naturezas.Codigo as Codigo " +
                                                        " from Naturezas ", ds4);
            cmNatureza.DataSource = ds4.Tables[0];
            cmNatureza.DisplayMember = "Nome";
            cmNatureza.ValueMember = "Codigo";
            ds4.Dispose();

            DataSet ds5 = new DataSet();
            // Only vendors with Estatus 'A' and a Tipo other than 'C' are offered, so a loaded
            // record whose vendor falls outside that filter has no matching entry in the combo.
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select " +
                                                        "   Vendedores.Nome as Nome, " +
                                                        "   Vendedores.Codigo as Codigo" +
                                                        " from Vendedores " +
                                                        " where Estatus = 'A' " +
                                                        "   and Tipo <> 'C' ", ds5);
            cmVendedores.DataSource = ds5.Tables[0];
            cmVendedores.DisplayMember = "Nome";
            cmVendedores.ValueMember = "Codigo";
            ds5.Dispose();

            DataSet ds6 = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select " +
                                                        "  Especies.Nome as Nome, " +
                                                        "  Especies.Codigo as Codigo" +
                                                        " from Especies ", ds6);
            cmEspecie.DataSource = ds6.Tables[0];
            cmEspecie.DisplayMember = "Nome";
            cmEspecie.ValueMember = "Codigo";
            ds6.Dispose();

            DataSet ds8 = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select " +
                                                        "   CCustos.Nome as Nome, " +
                                                        "   CCustos.Codigo as Codigo " +
                                                        " from CCustos ", ds8);
            cmCCusto.DataSource = ds8.Tables[0];
            cmCCusto.DisplayMember = "Nome";
            cmCCusto.ValueMember = "Codigo";
            ds8.Dispose();


            // The position codes are fixed letters here, not rows from a table, so a stored
            // Posicao must be one of P, D, V, C or E to be selected when a record is loaded.
            var comboPosicao = new[]
            {
                new {nome="Carteira Própria", codigo="P"},
                new {nome="Desconto", codigo="D"},
                new {nome="Vinculada ", codigo="V"},
                new {nome="Cobrança ", codigo="C"},
                new {nome="Execução ", codigo="E"}
            };

            cmPosicao.DataSource = comboPosicao;
            cmPosicao.DisplayMember = "nome";
            cmPosicao.ValueMember = "codigo";


            var comboPadrao = new[]
            {
                new {nome="Mercantil X", codigo="X"},
                new {nome="Previsão Y", codigo="Y"}
            };

            cmPadrao.DataSource = comboPadrao;
            cmPadrao.DisplayMember = "nome";
            cmPadrao.ValueMember = "codigo";


            // The numeric text boxes start at "0" so that Convert.ToDecimal in Confirmar has a
            // value to parse when a new record is entered without touching them.
            cmTaxaPermanencia.Text = "0";
            cmTaxaAdminist.Text = "0";
            cmDiasPermanencia.Text = "0";
            cmComissao.Text = "0";
            cmMultaAtraso.Text = "0";

            // Permissions are read for the operator's group only when OperadorLiberacao is not
            // "T"; otherwise permissao keeps the values its constructor gives it.
            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
            {
                Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmCReceber", permissao);
            }



        }

        /// <summary>
        /// KeyPreview is set on the form, so these keys reach the form before the focused control.
        /// Enter is swallowed and replaced by a Tab, which moves focus to the next control and
        /// fires the Leave validation of the one being left. Escape closes the form.
        /// </summary>
        private void fmCReceber_KeyPress(object sender, KeyPressEventArgs e)
        {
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

        private void fmCReceber_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // F11 and F12 open the search dialog from anywhere on the form; F1 does the same only
            // while the number field has focus.
            if ((e.KeyCode == Keys.F11) || (e.KeyCode == Keys.F12))
            {
                Pesquisa();
            }
        }

        /// <summary>
        /// This handler is attached to the Leave event of both the branch combo and the position
        /// combo, and in both cases it validates the branch selection.
        /// </summary>
        private void cmFilial_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmFiliais, "");
            String msg = dal.ConsistirFilial(cmFiliais.SelectedValue.ToString());
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmFiliais, "Filial Inválida.");
            }
        }

        private void cmNumero_Enter(object sender, EventArgs e)
        {
            cmErro.SetError(cmNumero, "");
            cmNumero.Text = "0";
        }

        /// <summary>
        /// Attached to both Click and Leave of the number field. An empty string from ConsistirNum
        /// means the text passed the check with the given bounds.
        /// </summary>
        private void cmNumero_Leave(object sender, EventArgs e)
        {
            Modelo.Cadastro.Financeiro objeto1 = new Modelo.Cadastro.Financeiro();

            cmErro.SetError(cmNumero, "");
            if (!Servico.Util.ConsistirNum(cmNumero.Text, 0, 0, 999999).Equals(""))
            {
                cmErro.SetError(cmNumero, "Número inválido. ");
            }

        }

        /// <summary>
        /// Runs once the whole key has been typed. An invalid installment sends focus back to the
        /// branch combo; a valid one builds the key from branch, number and installment and reads
        /// the record.
        /// </summary>
        private void cmParcela_Leave(object sender, EventArgs e)
        {
            Modelo.Cadastro.Financeiro objeto1 = new Modelo.Cadastro.Financeiro();

            cmErro.SetError(cmParcela, "");
            if (!Servico.Util.ConsistirNum(cmParcela.Text).Equals(""))
            {
                cmErro.SetError(cmParcela, "Parcela inválida. ");
                cmFiliais.Focus();
            }
            else
            {
                objeto1.CodFilial = cmFiliais.SelectedValue.ToString();
                decimal numero;
                // TryParse is used here so that a bad number marks the field and stops, instead of
                // throwing out of the event handler.
                if (!Decimal.TryParse(cmNumero.Text, out numero))
                {
                    cmErro.SetError(cmNumero, "Número inválido. ");
                    return;
                }
                objeto1.Numero = numero;
                objeto1.Parcela = cmParcela.Text;
                String msg = Persistencia.Cadastro.CReceberDAL.Ler(objeto1);
                // An empty message from Ler means the record exists and objeto1 now holds its
                // data; switch to alter mode and enable only the buttons the permissions allow.
                if (msg.Equals(""))
                {

                    cmEditar.Text = "Alterar";
                    cmEditar.Enabled = false;
                    cmExcluir.Enabled = false;
                    if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                    if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;

                    // Record data is copied into the controls only if the operator has at least
                    // one of the four permissions; with none, the buttons stay disabled and the
                    // fields are left as they were.
                    if (permissao.Incluir.Equals("S") ||
                        permissao.Alterar.Equals("S") ||
                        permissao.Excluir.Equals("S") ||
                        permissao.Exibir.Equals("S"))
                    {

                        cmSituaçãoNome.Text = objeto1.SituacaoNome + " " + objeto1.LiberacaoNome;
                        cmVencimento.Value = objeto1.DataVenc;
                        // The N2 format adds group separators, for example 1234.5 becomes
                        // "1,234.50" under en-US, and Decimal.Parse in Confirmar accepts that text
                        // back because its default style allows thousands separators.
                        cmValor.Text = objeto1.Valor.ToString("N2");
                        cmClifor.Text = objeto1.CodClifor;
                        cmCliforNome.Text = objeto1.CliforNome;
                        cmCarteira.SelectedValue = objeto1.CodCarteira;
                        cmNatureza.SelectedValue = objeto1.CodNatureza;
                        cmVendedores.SelectedValue = objeto1.CodVendedor;
                        cmEspecie.SelectedValue = objeto1.CodEspecie;
                        cmCCusto.SelectedValue = objeto1.CodCCusto;
                        cmPosicao.SelectedValue = objeto1.Posicao;
                        cmTaxaPermanencia.Text = objeto1.TaxaPermanencia.ToString("N4");
                        cmTaxaAdminist.Text = objeto1.TaxaAdminist.ToString("N4");
                        cmNumExterno.Text = objeto1.NumExterno;
                        cmTic.Text = objeto1.Tic.ToString();
                        cmDiasPermanencia.Text = objeto1.DiasPermanencia.ToString("N0");
                        cmComissao.Text = objeto1.Comissao.ToString("N2");
                        cmBordero.Text = objeto1.Bordero;
                        cmPadrao.SelectedValue = objeto1.Padrao;
                        cmMultaAtraso.Text = objeto1.PercMulta.ToString("N4");

                        cmTexto.Text = objeto1.Texto;
                        cmDocumento.Text = objeto1.Documento;
                        cmCodigoBarra.Text = objeto1.CodigoBarra;

                        cmNota.Text = "";
                        // The note text is built only when the record has a SeqMV value, giving
                        // for example "Série A Número 1,234" for series A and number 1234.
                        if (!objeto1.SeqMV.Equals("")) cmNota.Text = "Série " + objeto1.MVSerie.Trim() + " Número " + objeto1.MVNumero.ToString("N0").Trim();
                        cmSituacao.Text = objeto1.SituacaoNome;
                        cmMotivo.Text = objeto1.MotivoNome;

                        cmVrDesconto.Text = objeto1.VrDesconto.ToString("N2");

                        // The client code is locked for an existing record, so an alteration
                        // always keeps the client that was read.
                        cmClifor.Enabled = false;
                    }
                }
                else
                {
                    // No record matched, so the screen moves to include mode. The controls are not
                    // reset here and keep whatever they held before.
                    cmEditar.Text = "Incluir";
                    cmEditar.Enabled = false;
                    cmExcluir.Enabled = false;
                    if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
                    cmClifor.Enabled = true;
                }
            }
        }

        private void cmNumero_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

        private void cmVencimento_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmVencimento, "");
            // The picker value is passed to the validator as text built by DateTime.ToString with
            // the current culture.
            if (!dal.ConsistirDataVenc(cmVencimento.Value.ToString()).Equals(""))
            {
                cmErro.SetError(cmVencimento, "Data Inválida.");
            }
        }

        private void cmValor_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmValor, "");
            if (!dal.ConsistirValor(cmValor.Text).Equals(""))
            {
                cmErro.SetError(cmValor, "Valor inválido.");
            }
        }

        /// <summary>
        /// On a valid client code the client is read by code and its trimmed name and CNPJ are
        /// shown next to the field.
        /// </summary>
        private void cmClifor_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmClifor, "");
            string msg = dal.ConsistirClifor(cmClifor.Text);
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmClifor, "Clifor Inválido.");
            }
            else
            {
                Modelo.Cadastro.Clifor objeto = new Modelo.Cadastro.Clifor();
                objeto.Codigo = cmClifor.Text;
                msg = Persistencia.Cadastro.CliforDAL.Ler(objeto);
                cmCliforNome.Text = objeto.Nome.Trim() + " " + objeto.CNPJ.Trim();
            }
        }

        private void cmVendedor_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmVendedores, "");
            string msg = dal.ConsistirVendedor(cmVendedores.SelectedValue.ToString());
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmVendedores, "Vendedor Inválido.");
            }
        }

        private void cmEspecie_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmEspecie, "");
            string msg = dal.ConsistirEspecie(cmEspecie.SelectedValue.ToString());
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmEspecie, "Tipo Inválido.");
            }
        }

        private void cmNatureza_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNatureza, "");
            String msg = dal.ConsistirNatureza(cmNatureza.SelectedValue.ToString());
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmNatureza, "Natureza Inválida.");
            }
        }

        private void cmCCusto_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCCusto, "");
            String msg = dal.ConsistirCCusto(cmCCusto.SelectedValue.ToString());
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmCCusto, "CCusto Inválido.");
            }
        }

        private void cmTexto_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmTexto, "");
            if (!dal.ConsistirTexto(cmTexto.Text).Equals(""))
            {
                cmErro.SetError(cmTexto, "Texto inválido.");
            }
        }

        private void cmDocumento_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmDocumento, "");
            if (!dal.ConsistirDocumento(cmDocumento.Text).Equals(""))
            {
                cmErro.SetError(cmDocumento, "Documento inválido.");
            }
        }

        /// <summary>
        /// The button text set by cmParcela_Leave picks the operation. Before any lookup it still
        /// reads "Editar", which takes the ALTE path.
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
        /// Every operation repeats the key checks, because Confirmar can run without the Leave
        /// handlers having fired. Any exception, including a failed Decimal.Parse, is caught at the
        /// bottom and shown to the user.
        /// </summary>
        private void Confirmar(String operacao)
        {
            try
            {
                String msg;

                Modelo.Cadastro.Financeiro objeto1 = new Modelo.Cadastro.Financeiro();

                cmErro.SetError(cmFiliais, ""); 
                msg = dal.ConsistirFilial(cmFiliais.SelectedValue.ToString());
                if (!msg.Equals(""))
                {
                    cmErro.SetError(cmFiliais, "Filial Inválida.");
                    return;
                }

                cmErro.SetError(cmNumero, ""); 
                if (!Servico.Util.ConsistirNum(cmNumero.Text, 0, 0, 999999).Equals(""))
                {
                    cmErro.SetError(cmNumero, "Número inválido. ");
                    return;
                }

                cmErro.SetError(cmParcela, ""); 
                if (!Servico.Util.ConsistirNum(cmParcela.Text).Equals(""))
                {
                    cmErro.SetError(cmParcela, "Parcela inválida. ");
                    return;
                }

                objeto1.CodFilial = cmFiliais.SelectedValue.ToString();
                objeto1.Numero = Decimal.Parse(cmNumero.Text);
                objeto1.Parcela = cmParcela.Text;
                // The record is read again just before saving, so the exists / does not exist
                // checks below use the current database state, not the state from when the
                // installment field was left.
                msg = Persistencia.Cadastro.CReceberDAL.Ler(objeto1);

                // An empty message means the record was found, which blocks an include; a
                // non-empty one means it is missing, which blocks alter and delete.
                if (msg.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    cmNumero.Focus();
                    return;
                }

                cmErro.SetError(cmNumero, ""); 
                if (!msg.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    cmNumero.Focus();
                    return;
                }

                if (!msg.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    cmNumero.Focus();
                    return;
                }

                // Deletion needs only the key and a Yes answer. It returns before the field
                // validation below, so invalid field values never block a delete.
                if (operacao.Equals("EXCL"))
                {
                    DialogResult result = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação",
                         MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        msg = dal.Excluir(objeto1);
                        if (msg.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(msg, "Falha na exclusão.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    cmFiliais.Focus();
                    return;
                }

                // Every validator's message is appended into one string, so a single dialog lists
                // all failures; the text stays empty only if every check returns an empty string.
                msg = "";
                msg += dal.ConsistirNumero(cmNumero.Text);
                msg += dal.ConsistirDataVenc(cmVencimento.Value.ToString());
                msg += dal.ConsistirPosicao(cmPosicao.SelectedValue.ToString());
                msg += dal.ConsistirValor(cmValor.Text);
                msg += dal.ConsistirEspecie(cmEspecie.SelectedValue.ToString());
                msg += dal.ConsistirNatureza(cmNatureza.SelectedValue.ToString());
                msg += dal.ConsistirCCusto(cmCCusto.SelectedValue.ToString());
                msg += dal.ConsistirTexto(cmTexto.Text);
                msg += dal.ConsistirDocumento(cmDocumento.Text);

                if (!msg.Equals(""))
                {
                    MessageBox.Show("Consistência " + msg, "Erro.", 
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    cmNumero.Focus();
                    return;
                }


                // Only these fields are copied to the object before Incluir or Alterar. The days,
                // commission and pattern fields on the screen are shown here but never written
                // back.
                objeto1.CodFilial = cmFiliais.SelectedValue.ToString();
                objeto1.Numero = Decimal.Parse(cmNumero.Text);
                objeto1.Parcela = cmParcela.Text;
                objeto1.DataVenc = cmVencimento.Value;
                objeto1.Posicao = cmPosicao.SelectedValue.ToString();
                objeto1.Valor = Decimal.Parse(cmValor.Text);
                objeto1.CodEspecie = cmEspecie.SelectedValue.ToString();
                objeto1.CodNatureza = cmNatureza.SelectedValue.ToString();
                objeto1.CodCCusto = cmCCusto.SelectedValue.ToString();
                objeto1.Texto = cmTexto.Text;
                objeto1.Documento = cmDocumento.Text;
                objeto1.CodClifor = cmClifor.Text;
                objeto1.TaxaPermanencia = Convert.ToDecimal(cmTaxaPermanencia.Text);
                objeto1.TaxaAdminist = Convert.ToDecimal(cmTaxaAdminist.Text);
                objeto1.CodigoBarra = cmCodigoBarra.Text;
                objeto1.CodCarteira = cmCarteira.SelectedValue.ToString();
                objeto1.CodVendedor = cmVendedores.SelectedValue.ToString();

                // At most one of the two blocks runs, since operacao here is either INCL or ALTE
                // after the delete path has returned.
                if (operacao.Equals("INCL"))
                {
                    msg = dal.Incluir(objeto1);
                    if (msg.Equals(""))
                    {
                        MessageBox.Show("Incluído " + objeto1.Numero.ToString(), "Confirmação", 
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(msg, "Falha na inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    msg = dal.Alterar(objeto1);
                    if (msg.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(msg, "Falha na alteração.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }

                cmNumero.Focus();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro",
                             MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Choosing the option that is already selected raises no event, so picking the same
        /// function twice in a row needs another entry in between.
        /// </summary>
        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            String s1 = cmFuncoes.SelectedValue.ToString().Trim();


            if (s1.Equals("Pesquisar"))
            {
                Pesquisa();
            }

            if (s1.Equals("Recebimentos"))
            {
                // Recebimentos opens as a modal dialog and is disposed as soon as it closes.
                Visao.Cadastro.fmRecebimentos telaFilha = new fmRecebimentos();
                telaFilha.ShowDialog();
                telaFilha.Dispose();
            }
        }

        /// <summary>
        /// The search dialog is configured entirely from the DAL's name, permission screen, query
        /// and size getters. An empty return means nothing was chosen. A chosen value only fills
        /// the number field; the record is not read until the installment field is left.
        /// </summary>
        private void Pesquisa()
        {
            FmPesquisa telaPesq = new FmPesquisa(dal.GetNome(), dal.GetTelaPermissao(), dal.GetQuery(), dal.GetLargura(), dal.GetAltura());
            telaPesq.ShowDialog();
            if (!telaPesq.GetRetorno().Equals(""))
            {
                cmNumero.Text = telaPesq.GetRetorno();
            }
            telaPesq.Dispose();
        }
    }
}
