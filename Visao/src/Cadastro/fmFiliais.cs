/*
 * Windows Forms screen for maintaining branch (Filial) records, keyed by the code typed in
 * cmCodigo. On load it fills the function menu and every lookup combo, reads the operator's group
 * permissions, and fills the grid when searching is allowed. Leaving cmCodigo looks the code up
 * through FilialDAL.Ler: a hit copies the record into the fields and turns cmEditar into
 * "Alterar", a miss turns it into "Incluir". That button text is the only mode state, and
 * cmEditar_Click reads it back to choose the operation. Each field's Leave handler shows its own
 * validation error at once, and Confirmar checks all fields again before saving.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Persistencia.Cadastro;
using Modelo.Cadastro;

namespace Visao.Cadastro
{
    public partial class fmFiliais : Form
    {
        public fmFiliais()
        {
            InitializeComponent();
        }

        private void fmFiliais_Load(object sender, EventArgs e)
        {
            // The first entry is a prompt, not an action. Selecting it at load does nothing,
            // because cmFuncoes_SelectedIndexChanged only acts on "Pesquisar" and "Listar".
            cmFuncoes.Items.Insert(0, "+ Funções");
            cmFuncoes.Items.Insert(1,  "Pesquisar");
            cmFuncoes.Items.Insert(2,  "Listar");
            cmFuncoes.SelectedItem = "+ Funções";


            // An operator whose release flag is "T" skips the group lookup, so permissao keeps
            // whatever values a new Permissao holds. Every other operator gets the group's rights
            // for this screen loaded into permissao.
            if (Comum.OperadorLiberacao.Equals("T")) {}
            else { PermissaoDAL.Ler(Comum.OperadorGrupo, "fmFiliais", permissao); }

            // The grid is only filled when the operator may search. Otherwise it stays empty until
            // a save or delete calls Mostragem.
            if (permissao.Pesquisar.Equals("S")) Mostragem();

            // Fixed choices are bound as anonymous objects: "nome" is shown and "codigo" is what
            // SelectedValue returns. For example, choosing "Simples Excesso" gives the value "2".
            var Dados = new[] {
                new {nome = "Simples", codigo = "1"},
                new {nome = "Simples Excesso", codigo = "2"},
                new {nome = "Normal", codigo = "3"},
              
            };
            cmRegimeTributario.DataSource = Dados;
            cmRegimeTributario.DisplayMember = "nome";
            cmRegimeTributario.ValueMember = "codigo";

            var Dados1 = new[] {
                new {nome = "Ativo", codigo = "A"},
                new {nome = "Inativo", codigo = "I"},             
            };
            cmStatus.DataSource = Dados1;
            cmStatus.DisplayMember = "nome";
            cmStatus.ValueMember = "codigo";

            DataSet dsArqAux = new DataSet();
            // Sigla is used both as display and as value. That makes cmEstado.Text and
            // cmEstado.SelectedValue the same string, which Confirmar relies on when it passes
            // Text to ConsistirInscricao.
            PesquisaDAL.Pesquisar("select Nome, Sigla from Estados ", dsArqAux);
            cmEstado.DataSource = dsArqAux.Tables[0];
            cmEstado.DisplayMember = "Sigla";
            cmEstado.ValueMember = "Sigla";
            // Disposing the DataSet does not unbind the combo; the combo still holds the Tables[0]
            // reference it was given.
            dsArqAux.Dispose();

            DataSet dsArqAux1 = new DataSet();
            // Territories take rows of type VD or VF, while fiscal regions below take FS or VF. A
            // VF row therefore appears in both combos.
            PesquisaDAL.Pesquisar("select Nome, Codigo from Regioes where Tipo = 'VD' or Tipo = 'VF' ", dsArqAux1);
            cmTerritorio.DataSource = dsArqAux1.Tables[0];
            cmTerritorio.DisplayMember = "Nome";
            cmTerritorio.ValueMember = "Codigo";
            dsArqAux1.Dispose();

            DataSet dsArqAux2 = new DataSet();
            PesquisaDAL.Pesquisar("select Nome, Codigo from Regioes where Tipo = 'FS' or Tipo = 'VF' ", dsArqAux2);
            cmRegiaoFiscal.DataSource = dsArqAux2.Tables[0];
            cmRegiaoFiscal.DisplayMember = "Nome";
            cmRegiaoFiscal.ValueMember = "Codigo";
            dsArqAux2.Dispose();

            // Contribuinte IPI
            var Dados5 = new[] {
                new {nome = "Sim", codigo = "S"},
                new {nome = "Não", codigo = "N"},
            };
            CmContribuinteIPI.DataSource    = Dados5;
            CmContribuinteIPI.DisplayMember = "nome";
            CmContribuinteIPI.ValueMember   = "codigo";

            // Contribuinte ST
            var Dados6 = new[] {
                new {nome = "Sim", codigo = "S"},
                new {nome = "Não", codigo = "N"},
            };
            CmContribuinteST.DataSource = Dados6;
            CmContribuinteST.DisplayMember = "nome";
            CmContribuinteST.ValueMember = "codigo";

        }
        /// <summary>
        /// With KeyPreview set on the form, every key reaches this handler before the focused
        /// control. Enter is swallowed and replaced by a Tab, so it moves to the next field instead
        /// of reaching the control; Escape closes the form.
        /// </summary>
        private void fmFiliais_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0) { e.Handled = true; SendKeys.Send("{TAB}"); }
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0) { Close(); }
        }
        private void fmFiliais_KeyDown(object sender, KeyEventArgs e)
        {
            // F11 and F12 open the search dialog from any field; F1 does the same only inside
            // cmCodigo.
            if(e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12) { Pesquisa(); }
        }


        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            // Clears the previous "Código Inválido." mark so the user starts fresh; cmCodigo_Leave
            // sets it again if the new code still fails.
            cmErro.SetError(cmCodigo, "");

        }

        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            // An empty string from FilialDAL.Ler means the code was found and rec has been filled.
            // Any text means it was not, and that decides between the change path and the include
            // path.
            Filial rec = new Filial();
            rec.Codigo = cmCodigo.Text;
            String erro = FilialDAL.Ler(rec);

            if (erro.Equals(""))
            {                
                // The button text set here is what cmEditar_Click reads later, so "Alterar" makes
                // the next click an update. Both buttons are disabled first and then re-enabled
                // only for the rights the operator has.
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;

                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;

                // Loading the record into the fields needs at least one of the four rights.
                // Without any of them, the buttons change but the fields are left untouched.
                if (   permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S")
                    || permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
                {
                    cmNome.Text                     = rec.Nome;
                    cmCNPJ.Text                     = rec.CNPJ;
                    cmInscEst.Text                  = rec.InscricaoEstadual;
                    cmTerritorio.SelectedValue      = rec.CodTerritorio;
                    cmRegiaoFiscal.SelectedValue    = rec.CodRegiaoFiscal;
                    cmEndereco.Text                 = rec.Endereco.Logradouro;
                    cmComplemento.Text              = rec.Endereco.Complemento;
                    // Numero is numeric in the record, so it is turned into text here and parsed
                    // back with decimal.Parse in Confirmar.
                    cmNumero.Text                   = rec.Endereco.Numero.ToString();
                    cmBairro.Text                   = rec.Endereco.Bairro;
                    cmCidade.Text                   = rec.Endereco.Cidade;
                    cmCEP.Text                      = rec.Endereco.CEP;
                    // Setting SelectedValue only moves the combo to an item whose value matches.
                    // This applies to state, territory, region, status, regime and the IPI/ST
                    // flags.
                    cmEstado.SelectedValue          = rec.Estado;  
                    cmContato.Text                  = rec.Endereco.Contato;
                    cmTelefone.Text                 = rec.Endereco.Telefone;
                    cmFax.Text                      = rec.Endereco.Fax;
                    cmEMail.Text                    = rec.Endereco.EMail;
                    cmPlanoOficial.Text             = rec.CodPlanoOficial;
                    cmRazaoFiscal.Text              = rec.RazaoFiscal;
                    cmCNAE.Text                     = rec.CNAE;
                    cmInscMunicipal.Text            = rec.InscMunicipal;
                    cmCodigoMunicipio.Text          = rec.CodigoMunicipio;
                    cmNomeResponsavel.Text          = rec.NomeResponsavel;
                    cmCodigoResponsavel.Text        = rec.CodigoResponsavel;
                    cmCPFResponsavel.Text           = rec.CPFResponsavel;
                    cmNIRE.Text                     = rec.NIRE;                     
                    // "N4" writes four decimals, for example 2.5 becomes "2.5000" under an
                    // invariant-style culture. This is the text later handed to
                    // ConsistirPercRepasseSimples and decimal.Parse.
                    cmPercRepasseSimples.Text       = rec.PercRepasseSimples.ToString("N4");                                      
                    cmDataConstituicao.Value        = rec.DataConstituicao;                  
                    cmStatus.SelectedValue          = rec.Status;
                    cmRegimeTributario.SelectedValue= rec.RegimeTributario;
                    CmContribuinteIPI.SelectedValue = rec.ContribuinteIPI;
                    CmContribuinteST.SelectedValue  = rec.ContribuinteST;

                }
            }
            else
            {
                // A missing code is only flagged when its format is rejected. A well-formed code
                // that does not exist yet is a valid new record, and the error mark stays clear.
                if (!FilialDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(cmCodigo, "Código Inválido.");
                }

                // "Incluir" makes the next click of cmEditar an insert. Delete stays disabled
                // because there is nothing to delete, and include needs its own right.
                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
            }

        }

        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1) { Pesquisa(); }
        }

        private void cmNome_Leave(object sender, EventArgs e)
        {
            // Every Leave validator follows the same pattern: clear the field's mark, ask the
            // matching FilialDAL.Consistir method, and set a message when it returns any non-empty
            // text. The message shown is the form's own; the text the method returns is not
            // displayed here.
            cmErro.SetError(cmNome, "");

            string erro = FilialDAL.ConsistirNome(cmNome.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmNome, "Nome Inválido.");
            }

        }

        private void cmCNPJ_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCNPJ, "");

            string erro = FilialDAL.ConsistirCNPJ(cmCNPJ.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmCNPJ, "CNPJ Inválido.");
            }
        }

        private void cmInscEst_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmInscEst, "");

            // The state inscription is checked against the selected state, so changing cmEstado
            // after this field does not re-run the check until Confirmar.
            string erro = FilialDAL.ConsistirInscricao(cmInscEst.Text, cmEstado.SelectedValue.ToString());
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmInscEst, "Inscrição estadual Inválido.");
            }

        }

        private void cmTerritorio_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmTerritorio, "");

            // SelectedValue is the territory Codigo from the Regioes query. ToString would fail if
            // the combo had no selection, for instance when that query returned no rows.
            string erro = FilialDAL.ConsistirTerritorio(cmTerritorio.SelectedValue.ToString());
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmTerritorio, "Território de vendas Inválido.");
            }

        }

        private void cmRegiaoFiscal_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmRegiaoFiscal, "");

            string erro = FilialDAL.ConsistirRegiaoFiscal(cmRegiaoFiscal.SelectedValue.ToString());
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmRegiaoFiscal, "Região fiscal inválida."); 
            }
        }


        private void cmEndereco_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmEndereco, "");

            // An empty address is not validated on leave, so leaving it blank shows no mark here.
            // Confirmar still passes it to ConsistirEndereco.
            if (!cmEndereco.Text.Equals(""))
            {
                string erro = FilialDAL.ConsistirEndereco(cmEndereco.Text);
                if (!erro.Equals(""))
                {
                    cmErro.SetError(cmEndereco, "Endereço Inválido.");
                }
            }
        }

        private void cmNumero_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNumero, "");

            string erro = FilialDAL.ConsistirNumero(cmNumero.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmNumero, "Endereço número inválido.");
            }
        }

        private void cmComplemento_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmComplemento, "");
            string erro = FilialDAL.ConsistirEnderecoComplemento(cmComplemento.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmComplemento, "Complemento de Endereço Inválido.");
            }
        }

        private void cmBairro_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmBairro, "");

            string erro = FilialDAL.ConsistirBairro(cmBairro.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmBairro, "Bairro Inválido.");
            }
        }

        private void cmCidade_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCidade, "");

            string erro = FilialDAL.ConsistirCidade(cmCidade.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmCidade, "Cidade Inválida.");
            }
        }

        private void cmCEP_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCEP, "");

            string erro = FilialDAL.ConsistirCEP(cmCEP.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmCEP, "CEP Inválido.");
            }
        }

        private void cmEstado_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmEstado, "");

            string erro = FilialDAL.ConsistirEstado(cmEstado.SelectedValue.ToString());
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmEstado, "Estado Inválido.");
            }
        }

        private void cmContato_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmContato, "");

            string erro = FilialDAL.ConsistirContato(cmContato.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmContato, "Contato Inválido.");
            }
        }

        private void cmTelefone_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmTelefone, "");

            string erro = FilialDAL.ConsistirTelefone(cmTelefone.Text);
            
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmTelefone, "Telefone Inválido.");
            }

        }

        private void cmFax_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmFax, "");

            string erro = FilialDAL.ConsistirFax(cmFax.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmFax, "Fax Inválido.");
            }

        }

        private void cmEMail_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmEMail, "");

            String erro = FilialDAL.ConsistirEMail(cmEMail.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmEMail, "EMail Inválido.");
            }

        }

        private void cmStatus_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmStatus, "");

            string erro = FilialDAL.ConsistirStatus(cmStatus.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmStatus, "Status Inválido.");
            }
        }

        private void cmPlanoOficial_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmPlanoOficial, "");

            string erro = FilialDAL.ConsistirPlanoOficial(cmPlanoOficial.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmPlanoOficial, "Plano Oficial Inválido.");
            }
        }

        private void cmRazaoFiscal_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmRazaoFiscal, "");

            string erro = FilialDAL.ConsistirRazaoFiscal(cmRazaoFiscal.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmRazaoFiscal, "Razão Fiscal Inválida.");
            }
        }

        private void cmCNAE_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCNAE, "");

            string erro = FilialDAL.ConsistirCNAE(cmCNAE.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmCNAE, "CNAE Inválido.");
            }
        }

        private void cmInscMunicipal_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmInscMunicipal, "");

            string erro = FilialDAL.ConsistirInscMunicipal(cmInscMunicipal.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmInscMunicipal, "Inscrição Municipal Inválida.");
            }
        }

        private void cmCodigoMunicipio_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCodigoMunicipio, "");

            string erro = FilialDAL.ConsistirMunicipio(cmCodigoMunicipio.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmCodigoMunicipio, "Código de Município Inválido.");
            }
        }

        private void cmNomeResponsavel_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNomeResponsavel, "");

            string erro = FilialDAL.ConsistirNomeResponsavel(cmNomeResponsavel.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmNomeResponsavel, "Nome Responsável Inválido.");
            }
        }

        private void cmCodigoResponsavel_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCodigoResponsavel, "");

            string erro = FilialDAL.ConsistirCodigoResponsavel(cmCodigoResponsavel.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmCodigoResponsavel, "Código Responsável Inválido.");
            }
        }

        private void cmCPFResponsavel_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCPFResponsavel, "");

            string erro = FilialDAL.ConsistirCPFResponsavel(cmCPFResponsavel.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmCPFResponsavel, "CPF Responsável Inválido.");
            }
        }

        private void cmNIRE_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNIRE, "");

            string erro = FilialDAL.ConsistirNIRE(cmNIRE.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmNIRE, "NIRE Inválido.");
            }
        }

        private void cmDataConstituicao_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmDataConstituicao, "");

            // The picker value is passed as DateTime.ToString, which follows the current culture;
            // Confirmar passes the picker's displayed short-format text instead.
            string erro = FilialDAL.ConsistirDataConstituicao(cmDataConstituicao.Value.ToString());
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmDataConstituicao, "Data de constituição Inválida.");
            }
        }
        private void cmPercRepasseSimples_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmPercRepasseSimples, "");
            string erro = FilialDAL.ConsistirPercRepasseSimples(cmPercRepasseSimples.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmPercRepasseSimples, "Perc repasse simples.");
            }
        }

        private void CmContribuinteIPI_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmContribuinteIPI, "");

            string erro = FilialDAL.ConsistirContribuinteIPI(CmContribuinteIPI.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(CmContribuinteIPI, " Contribuinte IPI Inválido.");
            }
        }

        private void CmContribuinteST_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmContribuinteST, "");

            string erro = FilialDAL.ConsistirContribuinteST(CmContribuinteST.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(CmContribuinteST, " Contribuinte ST Inválido.");
            }
        }

        private void cmEditar_Click(object sender, EventArgs e)
        {
            // The mode comes from the text cmCodigo_Leave put on the button. Anything other than
            // "Incluir", including the designer's initial "Editar", is treated as an update.
            if (cmEditar.Text.Equals("Incluir")) { Confirmar("INCL"); } else { Confirmar("ALTE"); }
        }

        /// <summary>
        /// Delete goes through the same Confirmar path, which rechecks that the record exists and
        /// asks for confirmation.
        /// </summary>
        private void cmExcluir_Click(object sender, EventArgs e) { Confirmar("EXCL"); }

        

        private void Confirmar(string operacao)
        {
            try
            {
                string erro;

                // The record is read again instead of trusting the button mode, because the code
                // may have changed or another user may have inserted or removed it since the code
                // field was left. On an update, the rec filled here is then overwritten field by
                // field below.
                Filial rec = new Filial();
                rec.Codigo = cmCodigo.Text;
                erro = FilialDAL.Ler(rec);

                // Include is refused when the code already exists. Change and delete are refused
                // when it does not. Each refusal puts focus back on the code field.
                if (erro.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    cmCodigo.Focus();
                    return;
                }

                if (!erro.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    cmCodigo.Focus();
                    return;
                }

                if (!erro.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    cmCodigo.Focus();
                    return;
                }

                if (operacao.Equals("EXCL"))
                {
                    // Answering No skips the delete but still refreshes the grid and returns.
                    // Field validation never runs for deletions.
                    DialogResult resultado = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (resultado == DialogResult.Yes)
                    {
                        erro = FilialDAL.Excluir(rec);
                        if (erro.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(erro, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    // The grid is reloaded after any delete attempt, so a removed row disappears
                    // at once.
                    Mostragem();
                    cmCodigo.Focus();
                    return;
                }

                // The existence message from Ler is discarded here. From this point erro only
                // collects validation messages, each validator appending its text or an empty
                // string.
                erro = "";

                erro += FilialDAL.ConsistirCodigo(cmCodigo.Text);
                erro += FilialDAL.ConsistirNome(cmNome.Text);
                erro += FilialDAL.ConsistirCNPJ(cmCNPJ.Text);
                erro += FilialDAL.ConsistirInscricao(cmInscEst.Text, cmEstado.Text);
                erro += FilialDAL.ConsistirTerritorio(cmTerritorio.SelectedValue.ToString());
                erro += FilialDAL.ConsistirRegiaoFiscal(cmRegiaoFiscal.SelectedValue.ToString());
                erro += FilialDAL.ConsistirEndereco(cmEndereco.Text);
                erro += FilialDAL.ConsistirNumero(cmNumero.Text);
                erro += FilialDAL.ConsistirEnderecoComplemento(cmComplemento.Text);
                erro += FilialDAL.ConsistirBairro(cmBairro.Text);
                erro += FilialDAL.ConsistirCidade(cmCidade.Text);
                erro += FilialDAL.ConsistirCEP(cmCEP.Text);
                erro += FilialDAL.ConsistirEstado(cmEstado.SelectedValue.ToString());
                erro += FilialDAL.ConsistirContato(cmContato.Text);
                erro += FilialDAL.ConsistirTelefone(cmTelefone.Text);
                erro += FilialDAL.ConsistirFax(cmFax.Text);
                erro += FilialDAL.ConsistirEMail(cmEMail.Text);
                erro += FilialDAL.ConsistirStatus(cmStatus.SelectedValue.ToString());
                erro += FilialDAL.ConsistirPlanoOficial(cmPlanoOficial.Text);
                erro += FilialDAL.ConsistirRazaoFiscal(cmRazaoFiscal.Text);
                erro += FilialDAL.ConsistirCNAE(cmCNAE.Text);
                erro += FilialDAL.ConsistirInscMunicipal(cmInscMunicipal.Text);
                erro += FilialDAL.ConsistirCodigoMunicipio(cmCodigoMunicipio.Text);
                erro += FilialDAL.ConsistirNomeResponsavel(cmNomeResponsavel.Text);
                erro += FilialDAL.ConsistirCodigoResponsavel(cmCodigoResponsavel.Text);
                erro += FilialDAL.ConsistirCPFResponsavel(cmCPFResponsavel.Text);
                erro += FilialDAL.ConsistirNIRE(cmNIRE.Text);
                // XComissao and XCustoVenda have no fields on this screen. They are validated as
                // "1" and later stored as 1, so the record always carries that value.
                erro += FilialDAL.ConsistirXComissao("1");
                erro += FilialDAL.ConsistirXCustoVenda("1");
                erro += FilialDAL.ConsistirPercRepasseSimples(cmPercRepasseSimples.Text);
                erro += FilialDAL.ConsistirDataConstituicao(cmDataConstituicao.Text);
                erro += FilialDAL.ConsistirRegimeTributario(cmRegimeTributario.SelectedValue.ToString());
                erro += FilialDAL.ConsistirContribuinteIPI(CmContribuinteIPI.SelectedValue.ToString());
                erro += FilialDAL.ConsistirContribuinteST(CmContribuinteST.SelectedValue.ToString());

                // Only when every validator returns empty does the save go ahead. Otherwise the
                // combined text is shown and the form stays as it is.
                if (!erro.Equals(""))
                {
                    MessageBox.Show(erro, "Consistência"+erro, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }


                rec.Codigo = cmCodigo.Text;
                rec.Nome = cmNome.Text;
                rec.CNPJ = cmCNPJ.Text;
                rec.InscricaoEstadual = cmInscEst.Text;
                rec.CodTerritorio = cmTerritorio.SelectedValue.ToString();
                rec.CodRegiaoFiscal = cmRegiaoFiscal.SelectedValue.ToString();
                rec.Endereco.Logradouro = cmEndereco.Text;
                // decimal.Parse and DateTime.Parse throw on text they cannot read. The catch at
                // the end of this method turns that into a message box, and nothing is saved.
                rec.Endereco.Numero = decimal.Parse(cmNumero.Text);
                rec.Endereco.Complemento = cmComplemento.Text;
                rec.Endereco.Bairro = cmBairro.Text;
                rec.Endereco.Cidade = cmCidade.Text;
                rec.Endereco.CEP = cmCEP.Text;
                rec.Estado = cmEstado.SelectedValue.ToString();
                // The country is not entered on this screen and is always stored as "BRASIL".
                rec.Endereco.Pais = "BRASIL";
                rec.Endereco.Contato = cmContato.Text;
                rec.Endereco.Telefone = cmTelefone.Text;
                rec.Endereco.Fax = cmFax.Text;
                rec.Endereco.EMail = cmEMail.Text;
                rec.Status = cmStatus.SelectedValue.ToString();
                rec.CodPlanoOficial = cmPlanoOficial.Text;
                rec.RazaoFiscal = cmRazaoFiscal.Text;
                rec.CNAE = cmCNAE.Text;
                rec.InscMunicipal = cmInscMunicipal.Text;
                rec.CodigoMunicipio = cmCodigoMunicipio.Text;
                rec.NomeResponsavel = cmNomeResponsavel.Text;
                rec.CodigoResponsavel = cmCodigoResponsavel.Text;
                rec.CPFResponsavel = cmCPFResponsavel.Text;
                rec.NIRE = cmNIRE.Text;
                rec.XComissao = 1;
                rec.XCustoVenda = 1;
                rec.PercRepasseSimples = decimal.Parse(cmPercRepasseSimples.Text);
                rec.DataConstituicao = DateTime.Parse(cmDataConstituicao.Text);
                rec.RegimeTributario = cmRegimeTributario.SelectedValue.ToString();
                rec.ContribuinteIPI = CmContribuinteIPI.SelectedValue.ToString();
                rec.ContribuinteST = CmContribuinteST.SelectedValue.ToString();


                // Exactly one of the next two blocks runs, because operacao is either "INCL" or
                // "ALTE" by this point; "EXCL" returned earlier.
                if (operacao.Equals("INCL"))
                {
                    erro = FilialDAL.Incluir(rec);
                    if (erro.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(erro, "Erro....", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }

                if (operacao.Equals("ALTE"))
                {
                    erro = FilialDAL.Alterar(rec);
                    if (erro.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(erro, "Erro na alteração", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }

                // Runs after both success and failure. Refocusing cmCodigo means the record is
                // looked up again the next time focus leaves it.
                Mostragem();
                cmCodigo.Focus();

            }
            catch (Exception ex)
            {
                // Any exception from reading, parsing or saving ends up here, and only its message
                // is shown.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void cmSair_Click(object sender, EventArgs e) { Close(); }

        /// <summary>
        /// CurrentRow is null when the grid has no rows, for example when the operator may not
        /// search.
        /// </summary>
        private void cmTabela_Click(object sender, EventArgs e)
        {
            if (cmTabela.CurrentRow == null) return;
            // The first column of the grid is assumed to hold the branch code. Focus is moved to
            // cmCodigo so that leaving it runs cmCodigo_Leave and loads that branch.
            cmCodigo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
            cmCodigo.Focus();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            string seleciona = cmFuncoes.Text;

            // Both menu entries open the same search dialog.
            if (seleciona.Equals("Pesquisar")) { Pesquisa(); }
            if (seleciona.Equals("Listar"))    { Pesquisa(); }


        }

        private void Mostragem()
        {
            // The local ds hides the ds field of the same name, so each refresh binds a fresh set.
            DataSet ds = new DataSet();
            ds.Clear();
            PesquisaDAL.Pesquisar(dal.GetQuery(), ds);
            // The grid keeps its reference to the bound table after ds is disposed, so the rows
            // stay on screen.
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            cmTabela.DataSource = null;
            cmTabela.DataSource = ds;
            // The grid shows the table named "Pesquisa", so PesquisaDAL.Pesquisar has to have
            // created a table with that name in ds.
            cmTabela.DataMember = "Pesquisa";
            ds.Dispose();
        }

        private void Pesquisa()
        {
            // The search dialog's title, permission screen, query and height all come from
            // FilialDAL; only the width of 800 is fixed here.
            FmPesquisa novo = new FmPesquisa(dal.GetNome(),
                                             dal.GetTelaPermissao(),
                                             dal.GetQueryF1(),
                                             800,
                                             dal.GetAltura());
            // ShowDialog blocks until the dialog closes, so GetRetorno is read only after the user
            // has chosen or cancelled.
            novo.ShowDialog();
            // An empty return means nothing was chosen and the code field is left alone. Otherwise
            // the code is written in and focused, so leaving it loads the record.
            if (!novo.GetRetorno().Equals("")) { cmCodigo.Text = novo.GetRetorno(); cmCodigo.Focus(); }
            novo.Dispose();
            return;
        }



    }
}
