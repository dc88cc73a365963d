/*
 * Drives the receipt and reversal of a receivable title. On load it fills the filial, carteira,
 * natureza, caixa and espécie combo boxes from lookup queries, resets the input fields and reads
 * the user's permissions. When the parcela field loses focus, the title with that filial, número
 * and parcela is read into a Financeiro. The form then fills its fields from it and sets the
 * caption of cmEditar to "Receber" or "Estornar". cmEditar_Click picks the operation from that
 * caption, and Confirmar reloads and checks the title, turns any gap between the original and the
 * paid value into a surcharge or a discount, and saves through dal.Alterar.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Servico;
using Modelo;
using Modelo.Cadastro;
using Persistencia;
using Persistencia.Cadastro;

namespace Visao.Cadastro
{
public partial class fmRecebimentos : Form
   {
    
     //Acessar dados
     CReceberDAL dal= new CReceberDAL();
     //Consultar Permissão de usuário
     Modelo.Cadastro.Permissao permissao= new Modelo.Cadastro.Permissao();

     DataSet ds = new DataSet();

      //--------------------
      // Método construtor
      //--------------------
      public fmRecebimentos()
      {
        // Creates the controls and wires the Load, KeyDown and KeyPress handlers and the per-field
        // Leave handlers, so it must run before any control is touched.
        InitializeComponent();
      }

      //---------------------------------
      // Carregar dados da tabela
      //---------------------------------
      private void fmRecebimentos_Load(object sender, System.EventArgs e)
      {
            //Carregar filial
            DataSet tfiliais = new DataSet();
            // Each combo is bound with DisplayMember Nome and ValueMember Codigo, so its
            // SelectedValue later yields the Codigo that the validators and the Financeiro fields
            // receive.
            string scfiliais=" select"+
                             "  Filiais.Nome as Nome,"+
                             "  Filiais.Codigo as Codigo"+
                             "  from Filiais"+
                             "  order by Filiais.Codigo ";

            // Pesquisar is expected to fill the DataSet with at least one table, because Tables[0]
            // is read right after with no check.
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(scfiliais, tfiliais);
            cmFiliais.DataSource    = tfiliais.Tables[0];
            cmFiliais.DisplayMember = "Nome";
            cmFiliais.ValueMember   = "Codigo";
            // The combo keeps the DataTable as its DataSource, so the DataSet is disposed only
            // after the binding is set.
            tfiliais.Dispose();
            //Carregar carteira
            DataSet tCarteira = new DataSet();
            // Portadores are listed by Nome, while the filiais above are listed by Codigo.
            string scCarteira= " select"+
                               "  Portadores.Nome as Nome,"+
                               "  Portadores.Codigo as Codigo"+
                               "  from Portadores"+
                               "  order by Portadores.Nome ";
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(scCarteira, tCarteira);
            cmCarteira.DataSource    = tCarteira.Tables[0];
            cmCarteira.DisplayMember = "Nome";
            cmCarteira.ValueMember   = "Codigo";
            tCarteira.Dispose();

            // Carregar natureza
            DataSet tNatureza = new DataSet();
            // This query and the caixa and espécie queries have no order by, so these lists appear
            // in whatever order the database returns.
            string scNatureza=  " select"+
                                "   Naturezas.Nome as Nome,"+
                                "   Naturezas.Codigo as Codigo"+
                                "  from Naturezas ";
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(scNatureza, tNatureza);
            cmNatureza.DataSource    = tNatureza.Tables[0];
            cmNatureza.DisplayMember = "Nome";
            cmNatureza.ValueMember   = "Codigo";
            tNatureza.Dispose();

            // Carregar Caixas
            DataSet tCaixas = new DataSet();
            string scCaixas=  " select"+
                              "   CaixaContas.Nome as Nome,"+
                              "   CaixaContas.Codigo as Codigo"+
                              "  from CaixaContas ";
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(scCaixas, tCaixas);
            cmCaixas.DataSource    = tCaixas.Tables[0];
            cmCaixas.DisplayMember = "Nome";
            cmCaixas.ValueMember   = "Codigo";
            tCaixas.Dispose();

            // Carregar especies
            DataSet tEspecie = new DataSet();
            string scEspecie=" select"+
                             "  Especies.Nome as Nome,"+
                             "  Especies.Codigo as Codigo"+
                             "  from Especies ";
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(scEspecie, tEspecie);
            cmEspecie.DataSource    = tEspecie.Tables[0];
            cmEspecie.DisplayMember = "Nome";
            cmEspecie.ValueMember   = "Codigo";
            tEspecie.Dispose();

            // Sets the defaults for a new entry: today's date, "0" for value and number, and empty
            // parcela and observation.
            cmVencimento.Value  = DateTime.Now;
            cmValor.Text    = "0";
            cmNumero.Text   = "0";
            cmParcela.Text  = "";
            cmTexto.Text    = "";

            //Consultar Permissão de usuário
            if (!Comum.OperadorLiberacao.Equals("T"))
            { 
             // Loads the group's rights for this form into permissao. When OperadorLiberacao is
             // "T" the call is skipped and permissao keeps the values of a new Permissao, which
             // cmParcela_Leave then compares with "S".
             PermissaoDAL.Ler(Comum.OperadorGrupo, "fmRecebimentos", permissao);
            }

      } //---- Carregar Dados da Tabela

      //---------------------------------
      // Tecla <ESC> fechar o formulário
      //---------------------------------
      private void fmRecebimentos_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
      {
        // KeyPreview is on, so the form sees Enter before the focused control; marking it handled
        // and sending TAB makes Enter move to the next field.
        if (e.KeyChar == (char)Keys.Enter)
           {
           e.Handled = true;
            SendKeys.Send("{TAB}");
           } 
           
        // Escape closes the form from any field, also thanks to KeyPreview.
        if (e.KeyChar == (char)Keys.Escape) 
          {
           Close();
          }

      } // fmRecebimentos_KeyPress(..)	

     
     //---------------------------------
       // Teclas de Atalho
       //---------------------------------
       private void fmRecebimentos_KeyDown(object sender, KeyEventArgs e)
       {
        // F11 and F12 open the title search from anywhere on the form.
        if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
        	{
         	Pesquisa();
            return;
         	} //-------------------------------- Teclas de Atalho
       }

      //-------------------------------
      // Consistir Filial selecionada
      //-------------------------------
      private void cmFilial_Leave(object sender, System.EventArgs e)
      {
        // Clears the old error first, so a valid choice removes the icon. ConsistirFilial returns
        // an empty string when valid, and any other text marks an error.
        cmErro.SetError(cmFiliais, "");
        string mResultado = dal.ConsistirFilial(cmFiliais.SelectedValue.ToString());
        if (!mResultado.Equals("")) 
          {
           cmErro.SetError(cmFiliais, "Filial Inválida."); 
          }
      }
      //----------------------------
      // Receber foco
      //----------------------------
      private void cmNumero_Enter(object sender, System.EventArgs e)
      {
       // Resets the number to "0" and clears its error every time the field gets focus.
       cmErro.SetError(cmNumero, "");
       cmNumero.Text = "0";
      }
      //---------------------------------
      // Consistir número informado
      //---------------------------------
      private void cmNumero_Leave(object sender, System.EventArgs e)
      {
       // Util.ConsistirNum is called with 0, 0 and 999999, and a non-empty result marks the number
       // invalid and stops here.
       Financeiro financeiro = new Financeiro();
       cmErro.SetError(cmNumero, "");
       if (!Util.ConsistirNum(cmNumero.Text, 0, 0, 999999).Equals(""))
          {
           cmErro.SetError(cmNumero, "Número inválido. ");            
           return;
          }
      } // cmNumero_Leave(..)

      //-----
      private void cmParcela_Leave(object sender, System.EventArgs e)
      {
       Financeiro financeiro = new Financeiro();
       cmErro.SetError(cmNumero, "");
       // The número text is checked again because the lookup below parses it with decimal.Parse,
       // which would throw on invalid text.
       if (!Util.ConsistirNum(cmNumero.Text, 0, 0, 999999).Equals(""))
         {
          cmErro.SetError(cmNumero, "Número inválido. ");
          return;
         }
       else
        {
         // Filial, número and parcela together are the key. CReceberDAL.Ler fills financeiro and
         // returns "" when the title exists.
         financeiro.CodFilial = cmFiliais.SelectedValue.ToString();
         financeiro.Numero    = decimal.Parse(cmNumero.Text);
         financeiro.Parcela   = cmParcela.Text;
         string mErro = CReceberDAL.Ler(financeiro);
         if (mErro.Equals(""))
            {
            // Verificar se já recebeu
             cmEditar.Text = "Receber";
             // The button is reset to "Receber" and disabled before each lookup. cmEditar_Click
             // later reads this caption to choose between REC and EST.
             cmEditar.Enabled = false;
             // Editing is allowed only with both the Alterar and Incluir permissions, because the
             // fields below are filled only with Incluir.
             if (permissao.Alterar.Equals("S") && permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
             // Without Incluir the fields keep their earlier values and the button stays disabled.
             if (permissao.Incluir.Equals("S")) 
              { 
               cmSituaçãoNome.Text = financeiro.SituacaoNome.Trim() + " " + 
                                     financeiro.CodClifor.Trim() + " " +
                                     financeiro.CliforNome;
               cmVencimento.Value  = financeiro.DataVenc;
               cmValor.Text        = financeiro.Valor.ToString("N2");
               cmCarteira.SelectedValue = financeiro.CodCarteira;
               cmNatureza.SelectedValue = financeiro.CodNatureza;
               // The caixa comes from Iniciante.ContaCaixa, not from the title.
               cmCaixas.SelectedValue   = Iniciante.ContaCaixa;
               cmEspecie.SelectedValue  = financeiro.CodEspecie;
               cmTexto.Text             = financeiro.Texto;
               cmSituacao.Text          = financeiro.SituacaoNome.Trim();
               // verificar se já foi liquidado
               if (!financeiro.Situacao.Equals("A"))
                  {
                   // For a title not in state "A", the heading also shows the motivo name.
                   cmSituaçãoNome.Text = financeiro.SituacaoNome.Trim() + " " +
                                         financeiro.MotivoNome.Trim() + " " +
                                         financeiro.CodClifor.Trim()  + " " +
                                         financeiro.CliforNome;

                   // Only state "L" with motivo "P" can be reversed, and the user must confirm.
                   // Cancel disables the button and returns focus to the number.
                   if (financeiro.Situacao.Equals("L") && financeiro.Motivo.Equals("P"))
                       {
                        DialogResult resposta = MessageBox.Show("Este título está liquidado. " + "\n" + "\n" +
                                                                "Estornar o recebimento? ", "Confirmação", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        if (resposta == DialogResult.Cancel) 
                           {
                            cmEditar.Enabled = false; 
                            cmNumero.Focus(); 
                            return;
                           }
                // This caption makes the next click run the EST operation.
                cmEditar.Text = "Estornar";
                } // status parcial
                else
                {
                    // Any other state that is not "A" cannot be received or reversed, so the
                    // button is disabled and the error is set on the number field.
                    cmEditar.Enabled = false;
                    cmErro.SetError(cmNumero, "Não estornável. "); 
                    cmFiliais.Focus(); 
                    return;
                } // senao
                    } // liquidado
                  // Reached only for open titles or for confirmed reversals, since the other cases
                  // return above.
                  cmSituacao.Text += " Clifor: " + financeiro.CodClifor.Trim() + " " +
                                      financeiro.CliforNome;
                  // Shows the discount stored on the title; Confirmar may recompute it.
                  cmVrDesconto.Text = financeiro.VrDesconto.ToString("N2");
                  } // permitir recebimento
             } //if (mErro.Equals(""))
            else
                {
                // The lookup failed, so the error goes on the number field and focus goes back to
                // the filial to restart.
                cmErro.SetError(cmNumero, "Não existe. "); 
                cmFiliais.Focus(); 
                }
        }
      } // cmParcela_Leave(..)


      //---------------------------------
      // Teclas de atalho
      //---------------------------------
      private void cmNumero_KeyDown(object sender, KeyEventArgs e)
       {
        // F1 in the number field opens the same search as F11 and F12.
        if (e.KeyCode == Keys.F1) 
           {
            Pesquisa();
           }
       } // cmNumero_KeyDown(..)

     //------------------------------
     // Consistir datas de lançamento
     //------------------------------
     private void cmVencimento_Leave(object sender, System.EventArgs e)
       {
       cmErro.SetError(cmVencimento, "");
       // The picker's DateTime is converted to a string in the current culture's default format
       // before it is validated.
       if (!dal.ConsistirDataVenc(cmVencimento.Value.ToString()).Equals("") )
        {
         cmErro.SetError(cmVencimento, "Data de recebimento inválida."); 
        }
       } // cmVencimento_Leave()

     //------------------------------
     // Consistir valor do lançamento
     //------------------------------
     private void cmValor_Leave(object sender, System.EventArgs e)
       {
       cmErro.SetError(cmValor, "");
       // The value is validated as text here; Confirmar later parses the same text with
       // decimal.Parse.
       if (!dal.ConsistirValor(cmValor.Text).Equals(""))
        {
         cmErro.SetError(cmValor, "Valor recebido inválido."); 
        }
       }

     //--
       private void cmCaixa_Leave(object sender, System.EventArgs e)
     {
       cmErro.SetError(cmCaixas, "");
       // CaixaDAL.Ler takes the caixa code, and a non-empty result means the caixa is invalid.
       string mResultado = CaixaDAL.Ler(cmCaixas.SelectedValue.ToString());
       if (!mResultado.Equals("")) 
          {
          cmErro.SetError(cmCaixas, "Caixa Inválido."); 
          }
       } // cmCaixa_Leave(..)

     //-------------------------------
     // Consistir Especie selecionada
     //-------------------------------
     private void cmEspecie_Leave(object sender, System.EventArgs e)
        {
        cmErro.SetError(cmEspecie, "");
        // Same pattern as the filial: clear the error, validate the selected code, and flag it if
        // the result is non-empty.
        string mResultado = dal.ConsistirEspecie(cmEspecie.SelectedValue.ToString());
        if (!mResultado.Equals("")) 
          {
          cmErro.SetError(cmEspecie, "Espécie Inválido."); 
          }
        } // cmEspecie_Leave(..)

      //-------------------------------------
      // Consistir natureza selecionada
      //-------------------------------------
      private void cmNatureza_Leave(object sender, System.EventArgs e)
        {
        cmErro.SetError(cmNatureza, "");
        // A null SelectedValue, for example when the list is empty, would throw on ToString here.
        string mResultado = dal.ConsistirNatureza(cmNatureza.SelectedValue.ToString());
        if (!mResultado.Equals("")) 
          {
          cmErro.SetError(cmNatureza, "Natureza Inválida."); 
          }
        } // cmNatureza_Leave(..)
      //-------------------------------
      // Consistir texto
      //-------------------------------
      private void cmTexto_Leave(object sender, System.EventArgs e)
        {
        cmErro.SetError(cmTexto, "");
        // Marks the observation text when ConsistirTexto returns a message.
        if (!dal.ConsistirTexto(cmTexto.Text).Equals("")) 
          {
          cmErro.SetError(cmTexto, "Texto inválido."); 
          }
        } // cmTexto_Leave(..)


      //----------------------
      // Confirmar operação
      //----------------------
      private void cmEditar_Click(object sender, EventArgs e)
      {
        // Any caption other than "Receber" leads to "EST", so the caption set by cmParcela_Leave
        // decides the operation.
        if (cmEditar.Text.Equals("Receber"))
           { 
            Confirmar("REC");
           }
        else 
           { 
            Confirmar("EST");
           }
      }

      //-------------------------
      // Confirmar operaçao
      //-------------------------
      private void Confirmar(string operacao)
         {
         // Parse errors, a null SelectedValue and DAL failures are all caught at the end and shown
         // as a message.
         try
           {
            string mErro = "";
            Financeiro financeiro = new Financeiro();
            // Consistir a filial
            cmErro.SetError(cmFiliais, "");
            // The checks are repeated because the button can be clicked without leaving the fields
            // whose Leave handlers would validate them.
            mErro= dal.ConsistirFilial(cmFiliais.SelectedValue.ToString());
           if (!mErro.Equals("")) 
            {
             cmErro.SetError(cmFiliais, "Filial Inválida."); 
             return;
            }
          // Consistir o número
           cmErro.SetError(cmNumero, "");
           if (!Util.ConsistirNum(cmNumero.Text, 0, 0, 999999).Equals(""))
            {
              cmErro.SetError(cmNumero, "Número inválido. ");
              return;
            }
           // consistir parcela
           cmErro.SetError(cmParcela, "");
           // The parcela is checked with the one-argument ConsistirNum, unlike the ranged check on
           // the número.
           if (!Util.ConsistirNum(cmParcela.Text).Equals(""))
             {
              cmErro.SetError(cmParcela, "Parcela inválida. ");
              return;
             }
            // The title is reloaded so that Valor and the other stored fields come from the
            // database rather than from the screen.
            financeiro.CodFilial = cmFiliais.SelectedValue.ToString();
            financeiro.Numero    = decimal.Parse(cmNumero.Text);
            financeiro.Parcela   = cmParcela.Text;
            //-------
            mErro = CReceberDAL.Ler(financeiro);
            cmErro.SetError(cmNumero, "");
            if (!mErro.Equals("")) 
               {
                MessageBox.Show("Não existe." , "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                cmNumero.Focus(); 
                return;
               }
            // Each validator returns "" when valid, so the joined string stays empty only if all
            // eight pass, and otherwise it holds every message for one dialog.
            mErro = ""; //  consistir
            mErro += dal.ConsistirNumero(cmNumero.Text);
            mErro += dal.ConsistirDataVenc(cmVencimento.Value.ToString());
            mErro += dal.ConsistirValor(cmValor.Text);
            mErro += dal.ConsistirEspecie(cmEspecie.SelectedValue.ToString());
            mErro += dal.ConsistirCaixa(cmCaixas.SelectedValue.ToString()); 
            mErro += dal.ConsistirNatureza(cmNatureza.SelectedValue.ToString());
            mErro += dal.ConsistirCarteira(cmCarteira.SelectedValue.ToString());
            mErro += dal.ConsistirTexto(cmTexto.Text);

            if (!mErro.Equals(""))
               {
                MessageBox.Show("Consistência " + mErro ,"Erro.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                cmNumero.Focus();
                return;
               }
            //------
            financeiro.CodFilial    = cmFiliais.SelectedValue.ToString();
            // Overwrites the reloaded title with the values edited on screen, and VrPago is taken
            // from the "Valor Recebido" field.
            financeiro.Numero       = decimal.Parse(cmNumero.Text);
            financeiro.Parcela      = cmParcela.Text;
            financeiro.DataPag      = cmVencimento.Value;
            financeiro.VrPago       = decimal.Parse(cmValor.Text);
            financeiro.CodCaixa     = cmCaixas.SelectedValue.ToString();
            financeiro.CodEspecie   = cmEspecie.SelectedValue.ToString();
            financeiro.CodNatureza  = cmNatureza.SelectedValue.ToString();
            financeiro.CodCarteira  = cmCarteira.SelectedValue.ToString();
            financeiro.Texto        = cmTexto.Text;
            //-------
            if (financeiro.Valor < financeiro.VrPago)
               {
                 // Overpayment: with Valor 100.00 and VrPago 120.00, Yes sets VrAcrescimo to 20.00
                 // and VrDesconto to 0. No disables the button and aborts.
                 DialogResult resposta = MessageBox.Show("Valor pago maior que o valor do débito. " + "\n" + "\n" +
                                                                "Considerar a diferença como acréscimo? ", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
               if (resposta == DialogResult.Yes)
                  {
                   financeiro.VrAcrescimo = financeiro.VrPago - financeiro.Valor;
                   financeiro.VrDesconto  = 0;
                   } 
                else 
                   {
                    cmEditar.Enabled = false;
                    cmNumero.Focus();
                    return;
                   }
               }
                  
           // Underpayment: with Valor 100.00 and VrPago 80.00, Yes sets VrDesconto to 20.00 and
           // VrAcrescimo to 0. Equal values skip both prompts and keep the amounts loaded by Ler.
           if (financeiro.Valor > financeiro.VrPago)
               {
                  DialogResult resposta2 = MessageBox.Show("Valor pago menor que o valor do débito. " + "\n" + "\n" +
                                                                "Considerar a diferença como desconto? ", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
               if (resposta2 == DialogResult.Yes)
                 {
                  financeiro.VrAcrescimo = 0;
                  financeiro.VrDesconto  = financeiro.Valor - financeiro.VrPago;
                  }
                  else 
                  {
                   cmEditar.Enabled = false;
                   cmNumero.Focus();
                   return;
                  }
               }
             // Liquidar o título
             if (operacao.Equals("REC"))
                {
                  // The Operacao tag tells Alterar to liquidate. It returns "" on success and an
                  // error message otherwise.
                  financeiro.Operacao = "REC";
                  mErro = dal.Alterar(financeiro);
                  if (mErro.Equals("")) 
                      { 
                        MessageBox.Show("Recebido", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                      }
                  else   
                      {
                       MessageBox.Show(mErro,"Falha no recebimento.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                      }
                }
             // Estornar o título
             if (operacao.Equals("EST"))
                {
                  // A reversal goes through the same checks and the same surcharge or discount
                  // prompts, and only the Operacao tag differs.
                  financeiro.Operacao = "EST";
                  mErro = dal.Alterar(financeiro);
                  if (mErro.Equals("")) 
                      { 
                        MessageBox.Show("Estornado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                      }
                  else   
                      {
                       MessageBox.Show(mErro,"Falha no estorno.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                      }
                }
             // iniciar operação novamente 
             cmFiliais.Focus();
           }
         catch (Exception erro) 
         {
          // Shows the exception text, and the form stays open for another try.
          MessageBox.Show(erro.Message,"Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
         }

       } // Confirmar operação

      // Sair da configuração
      //--
      private void cmSair_Click(object sender, System.EventArgs e)
      {
      // Closes the form; Escape does the same through the KeyPress handler.
      Close(); 
      }

      //---------------------------------
      // Pesquisar títulos
      //---------------------------------
      private void Pesquisa() {
         // The search form's title, permission screen, query and size all come from the DAL, and
         // ShowDialog blocks until the user closes it.
         FmPesquisa form = new FmPesquisa(dal.GetNome(), dal.GetTelaPermissao(), 
                                          dal.GetQuery(), dal.GetLargura(),  
                                          dal.GetAltura()); 
         form.ShowDialog();
         // An empty return means nothing was chosen. Otherwise the chosen number goes into
         // cmNumero, and the title is read only when the parcela field is left.
         if (!form.GetRetorno().Equals(""))
           {
            cmNumero.Text =  form.GetRetorno();
           }
         // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
         // after its result has been read.
         form.Dispose();
        } //-------------------------------- Pesquisar títulos
     

   } // public partial class fmRecebimentos : Form

} // namespace Visao
