/*
 * Drives a maintenance screen for a product's alternative codes, letting the user look up, add,
 * change or delete one code at a time against ProdutoAlternativoDAL. On load it fills every
 * drop-down, reads the user's permissions and, if allowed, lists all alternative codes in the
 * grid. Leaving the code box reads that code and decides whether the main button includes or
 * alters, and which buttons the permissions enable. Each field checks itself on leave through the
 * matching DAL check, and Confirmar runs them all again before any write, then refreshes the grid.
 * The shared permissao object must be filled by Load before any handler relies on it.
 */
using Modelo;
using Modelo.Cadastro;
using System;
using System.Data;
using System.Windows.Forms;
using Persistencia.Cadastro;


namespace Visao.Cadastro
{
    public partial class fmProdutosAlternativos : Form
    {
        /// <summary>
        /// Instance kept only for GetAltura, which sizes the search window; every other DAL call on
        /// this screen is static.
        /// </summary>
        ProdutoAlternativoDAL dal = new ProdutoAlternativoDAL();
        /// <summary>
        /// Filled once in Load from the operator's group; its Pesquisar, Incluir, Alterar, Excluir
        /// and Exibir flags are compared with "S" to enable listing and buttons.
        /// </summary>
        Permissao permissao = new Permissao();
        DataSet ds = new DataSet();
        /// <summary>
        /// Breadcrumb updated as Confirmar moves through its stages, so the catch block can report
        /// how far it got when an exception is thrown.
        /// </summary>
        string linha = "#00"; //local de erro

        /// <summary>
        /// Builds the designer controls and wires all the Leave, Click and key handlers used below.
        /// </summary>
        public fmProdutosAlternativos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here: every combo gets its DataSource before DisplayMember and
        /// ValueMember, and the permission read comes before Mostragem, which is only called when
        /// Pesquisar is "S".
        /// </summary>
        private void fmProdutosAlternativos_Load(object sender, EventArgs e)
        {
            //Função paara apenas pesquisar
            var itens = new[]{new
                   {
                      // The first entry is a do-nothing placeholder; only the "Pesquisar" value
                      // makes cmFuncoes_SelectedIndexChanged open the search.
                      nome = "+ Funções ",
                      codigo = "."
                   },
                 new
                 {
                   nome = "Pesquisar e Listar ",
                   codigo = "Pesquisar"
                 }
            };
            cmFuncoes.DataSource = itens;
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";

            //Buscar as permissões do usuário
            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
            {
                // Operators whose OperadorLiberacao is "T" skip this read, so permissao keeps
                // whatever values a new Permissao holds.
                PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmProdutosAlternativos", permissao);
            }

            //Mostrar os itens cadastrados
            if (permissao.Pesquisar.Equals("S")) Mostragem();

            //Carregar as Unidades
            DataSet ds = new DataSet();
            // The display text joins code and name in SQL, e.g. code "UN" and name "Unidade" show
            // as "UN Unidade", while SelectedValue stays "UN" for the DAL checks.
            PesquisaDAL.Pesquisar("select Codigo, Codigo + ' ' + Nome as Nome from Unidades ", ds);
            cmUnidade.DataSource = ds.Tables[0];
            cmUnidade.DisplayMember = "Nome";
            cmUnidade.ValueMember = "Codigo";
            ds.Dispose();

            //Carregar lista de Sim e Não
            var itemsimnao = new[]
            {
                new
                {
                    // The stored values are "S" and "N"; these are what the VaiPara checks and the
                    // ProdutoAlternativo fields receive.
                    nome = "Sim",
                    codigo = "S"
                },
                new
                {
                    nome = "Não",
                    codigo = "N"
                }
            };
            // The same array is bound to the PDV, Palm and e-commerce combos.
            cmVaiParaPDV.DataSource = itemsimnao;
            cmVaiParaPDV.DisplayMember = "nome";
            cmVaiParaPDV.ValueMember = "codigo";

            cmVaiParaPalm.DataSource = itemsimnao;
            cmVaiParaPalm.DisplayMember = "nome";
            cmVaiParaPalm.ValueMember = "codigo";

            CmVaiParaECommerce.DataSource = itemsimnao;
            CmVaiParaECommerce.DisplayMember = "nome";
            CmVaiParaECommerce.ValueMember = "codigo";

            //Carregar a Lista de tipo
            var itemstipo = new[]
            {
                new
                {
                    // "PRC" marks a product's main code; cmCodigo_Leave refuses editing of any
                    // code read back with this type.
                    nome = "Principal",
                    codigo = "PRC"
                },
                new
                {
                    nome = "Barras",
                    codigo = "BAR"
                },
                new
                {
                    nome = "Embalagem",
                    codigo = "EMB"
                },
                new
                {
                    nome = "Grade",
                    codigo = "GRD"
                }
            };
            cmTipo.DataSource = itemstipo;
            cmTipo.DisplayMember = "nome";
            cmTipo.ValueMember = "codigo";

            //Carregar a lista de Grades
            DataSet ds1 = new DataSet();
            // The union adds a "Sem Grade " row whose value is an empty string, so a code can be
            // saved with no grade; because of top 1 from Grades, that row appears only when Grades
            // has at least one row.
            PesquisaDAL.Pesquisar(" select Codigo, Codigo + ' ' + Nome as Nome from Grades "
              + " union all "
              + " select top 1 '', 'Sem Grade ' as Nome from Grades ", ds1);
            cmGrade.DataSource = ds1.Tables[0];
            cmGrade.DisplayMember = "Nome";
            cmGrade.ValueMember = "Codigo";
            ds.Dispose();

            //Carregar a Lista de tipo de precificação
            var itemstipoproporcao = new[]
            {
                new
                {
                    // "F" and "V" are the values stored for the proportion type.
                    nome = "Fixa",
                    codigo = "F"
                },
                new
                {
                    nome = "Variável",
                    codigo = "V"
                }
            };
            cmTipoProporcao.DataSource = itemstipoproporcao;
            cmTipoProporcao.DisplayMember = "nome";
            cmTipoProporcao.ValueMember = "codigo";

            //Carregar a Lista de Preços
            var itemsprecobase = new[]
            {
                new
                {
                    // Each entry's code, not its label, is what ConsistirPrecoBase checks and
                    // pro.PrecoBase stores.
                    nome = "Preço de Venda 1",
                    codigo = "PV1"
                },
                new
                {
                    nome = "Preço de Venda 2",
                    codigo = "PV2"
                },
                new
                {
                    nome = "Preço de Venda 3",
                    codigo = "PV3"
                },
                new
                {
                    nome = "Preço de Venda 4",
                    codigo = "PV4"
                },
                new
                {
                    nome = "Preço de Entrada",
                    codigo = "PENT"
                },
                new
                {
                    nome = "Custo Médio",
                    codigo = "CMD"
                },
                new
                {
                    nome = "Custo",
                    codigo = "CST"
                }
            };
            cmPrecoBase.DataSource = itemsprecobase;
            cmPrecoBase.DisplayMember = "nome";
            cmPrecoBase.ValueMember = "codigo";
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the focused control.
        /// </summary>
        private void fmProdutosAlternativos_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Converter enter em tab
            if (e.KeyChar.CompareTo((Char)13) == 0)
            {
                // Marking Enter handled stops the control from acting on it; the sent Tab moves
                // focus to the next field, which also fires that field's Leave check.
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }

            //Identify if Esc keypress
            if (e.KeyChar.CompareTo((Char)27) == 0)
            {
                // Esc closes the screen without saving anything pending.
                this.Close();
            }
        }

        /// <summary>
        /// F11 opens the search window from any field, and F12 jumps to the functions menu.
        /// </summary>
        private void fmProdutosAlternativos_KeyDown(object sender, KeyEventArgs e)
        {
            //Identify if F11 keypress
            if (e.KeyCode == Keys.F11)
            {
                Pesquisa();
            }

            //Identify if F12 keypress
            if (e.KeyCode == Keys.F12)
            {
                cmFuncoes.Focus();
            }
        }

        /// <summary>
        /// Clears the code's error mark on entry; cmCodigo_Leave sets it again if the new code
        /// fails ConsistirCodigo.
        /// </summary>
        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            cmErro.SetError(cmCodigo, "");
        }

        /// <summary>
        /// An empty string from Ler means the code was found and pro was filled; any other text
        /// means it was not found, and the screen switches to include mode.
        /// </summary>
        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            ProdutoAlternativo pro = new ProdutoAlternativo();
            pro.Codigo = cmCodigo.Text;
            //Verificar se o código existe
            string erro = ProdutoAlternativoDAL.Ler(pro);
            if (erro.Equals(""))
            {
                //Não pode alterar o codigo principal
                if (pro.Tipo.Equals("PRC"))
                {
                    // A main code leaves both buttons disabled and the fields untouched, so the
                    // screen still shows whatever was loaded before.
                    cmEditar.Enabled = false;
                    cmExcluir.Enabled = false;
                    MessageBox.Show("Este é o código principal do produto e não pode ser editado.", "Aviso", MessageBoxButtons.OK,
                       MessageBoxIcon.Asterisk);
                } else
                {
                    //Existe
                    cmEditar.Text = "Alterar";
                    // Both buttons are disabled first, so only the permissions checked next can
                    // enable them.
                    cmEditar.Enabled = false;
                    cmExcluir.Enabled = false;
                    if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                    if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;
                    //Se o usuário tem permissão de incluir, exibir ou alterar, mostrar o código.
                    if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S")
                       || permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
                    {
                        // Combos are set by value; a stored value missing from a combo's list
                        // leaves that combo's selection as it was.
                        cmProduto.Text = pro.CodProduto;
                        cmProdutoNome.Text = pro.ProdutoNome;
                        cmNome.Text = pro.Nome;
                        cmUnidade.SelectedValue = pro.Unidade;
                        cmPrecoBase.SelectedValue = pro.PrecoBase;
                        cmVaiParaPDV.SelectedValue = pro.VaiParaPDV;
                        cmVaiParaPalm.SelectedValue = pro.VaiParaPalm;
                        cmTipo.SelectedValue = pro.Tipo;
                        cmGrade.SelectedValue = pro.Grade;
                        cmTipoProporcao.SelectedValue = pro.TipoProporcao;
                        // "N4" shows four decimals with the current culture's separators, e.g.
                        // 1234.5 shows as "1,234.5000" under en-US; decimal.Parse in Confirmar
                        // reads that form back.
                        cmProporcao.Text = pro.Proporcao.ToString("N4");
                        cmPrecoBase.SelectedValue = pro.PrecoBase;
                        cmProporcaoPreco.Text = pro.ProporcaoPreco.ToString("N4");
                        CmVaiParaECommerce.SelectedValue = pro.VaiParaECommerce;
                        CmGTIN.Text = pro.GTIN;
                    }
                }
            }
            else //Recém criado ou inválido
            {
                // The code is still marked invalid here, but include mode and the Incluir button
                // are set anyway; Confirmar runs ConsistirCodigo again before saving.
                if (!ProdutoAlternativoDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(cmCodigo, "Código Inválido.");
                }
                //Novo
                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
            }
        }

        /// <summary>
        /// F1 inside the code box opens the same search as F11.
        /// </summary>
        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            //Identify if F1 keypress
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

        /// <summary>
        /// Each Leave check below follows one pattern: clear the field's mark, run the matching DAL
        /// check, and mark the field when the check returns any text.
        /// </summary>
        private void cmNome_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNome, "");
            string erro = ProdutoAlternativoDAL.ConsistirNome(cmNome.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmNome, "Nome Inválido.");
            }
        }

        private void cmProduto_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmProduto, "");
            string erro = ProdutoAlternativoDAL.ConsistirProduto(cmProduto.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmProduto, "Produto Inválido.");
            }
        }

        private void cmUnidade_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmUnidade, "");
            // Combos are checked by their bound value, not their display text, e.g. "UN" rather
            // than "UN Unidade".
            string erro = ProdutoAlternativoDAL.ConsistirUnidade(cmUnidade.SelectedValue.ToString());
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmUnidade, "Unidade Inválida.");
            }
        }

        private void cmTipo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmTipo, "");
            string erro = ProdutoAlternativoDAL.ConsistirTipo(cmTipo.SelectedValue.ToString());
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmTipo, "Tipo Inválido.");
            }
        }

        private void cmTipoProporcao_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmTipoProporcao, "");
            string erro = ProdutoAlternativoDAL.ConsistirTipoProporcao(cmTipoProporcao.SelectedValue.ToString());
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmTipoProporcao, "Tipo de Proporção inválida.");
            }
        }

        private void cmProporcao_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmProporcao, "");
            string erro = ProdutoAlternativoDAL.ConsistirProporcao(cmProporcao.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmProporcao, "Proporção Inválida.");
            }
        }

        private void cmPrecoBase_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmPrecoBase, "");
            string erro = ProdutoAlternativoDAL.ConsistirPrecoBase(cmPrecoBase.SelectedValue.ToString());
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmPrecoBase, "Preço Base Inválido.");
            }
        }

        private void cmProporcaoPreco_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmProporcaoPreco, "");
            string erro = ProdutoAlternativoDAL.ConsistirProporcaoPreco(cmProporcaoPreco.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmProporcaoPreco, "Proporção para Preço Inválida.");
            }
        }

        private void cmGrade_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmGrade, "");
            // The "Sem Grade " row gives an empty value here, so ConsistirGrade decides whether no
            // grade is accepted.
            string erro = ProdutoAlternativoDAL.ConsistirGrade(cmGrade.SelectedValue.ToString());
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmGrade, "Grade Inválida.");
            }
        }

        private void cmVaiParaPDV_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmVaiParaPDV, "");
            string erro = ProdutoAlternativoDAL.ConsistirVaiParaPDV(cmVaiParaPDV.SelectedValue.ToString());
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmVaiParaPDV, "Vai para PDV Inválido.");
            }
        }

        private void cmVaiParaPalm_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmVaiParaPalm, "");
            string erro = ProdutoAlternativoDAL.ConsistirVaiParaPalm(cmVaiParaPalm.SelectedValue.ToString());
            if (!erro.Equals(""))
            {
                cmErro.SetError(cmVaiParaPalm, "Vai para Palm Inválido.");
            }
        }

        private void CmVaiParaECommerce_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmVaiParaECommerce, "");
            string erro = ProdutoAlternativoDAL.ConsistirVaiParaECommerce(CmVaiParaECommerce.SelectedValue.ToString());
            if (!erro.Equals(""))
            {
                cmErro.SetError(CmVaiParaECommerce, "Vai para ECommerce Inválido.");
            }
        }

        private void CmGTIN_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmGTIN, "");
            // The text box caps GTIN at 14 characters; ConsistirGrade-style rules for its content
            // sit in ConsistirGTIN.
            string erro = ProdutoAlternativoDAL.ConsistirGTIN(CmGTIN.Text);
            if (!erro.Equals(""))
            {
                cmErro.SetError(CmGTIN, "GTIN Inválido.");
            }
        }

        /// <summary>
        /// The button's caption chooses the operation: only "Incluir", set by cmCodigo_Leave,
        /// includes; any other caption, including the designer's "Editar", alters.
        /// </summary>
        private void cmEditar_Click(object sender, EventArgs e)
        {
            if (cmEditar.Text.Equals("Incluir"))
            {
                Confirmar("INCL"); //Incluindo
            } else {
                Confirmar("ALTE"); //Alterando
            }
        }

        private void cmExcluir_Click(object sender, EventArgs e)
        {
            Confirmar("EXCL"); //Excluindo
        }

        /// <summary>
        /// Takes "INCL", "ALTE" or "EXCL" and runs existence checks, then either the delete path or
        /// the full field checks, record build and write, with any exception caught and shown with
        /// linha.
        /// </summary>
        private void Confirmar(string operacao)
        {
            string erro = "";
            try
            {
                //Consistencias
                linha = "#250";
                // The record is read again from the database rather than trusting the state left
                // by cmCodigo_Leave, since the code may have changed since then.
                ProdutoAlternativo pro = new ProdutoAlternativo();
                pro.Codigo = cmCodigo.Text;
                erro = ProdutoAlternativoDAL.Ler(pro);
                // Ler returning "" means the record exists, so including it again is refused,
                // while altering or deleting a missing one is refused below.
                if (erro.Equals("") && operacao.Equals("INCL"))
                {
                    //Se ja existe, nao pode incluir
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                else if (!erro.Equals("") && operacao.Equals("ALTE"))
                {
                    //Se nao existe, nao pode alterar
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                else if (!erro.Equals("") && operacao.Equals("EXCL"))
                {
                    //Se nao existe, nao pode excluir
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                //Construir apenas para consistencias e executar operacoes
                linha = "#274";
                // Deletion uses the record as Ler filled it and skips the field checks, since the
                // screen's values are not written.
                if (operacao.Equals("EXCL"))
                {
                    //Se for para excluir
                    DialogResult resconf = MessageBox.Show("Foi solicitada uma exclusão. Confirma?",
                       "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Answering No deletes nothing, but the grid is still refreshed and focus
                    // still returns to the code.
                    if (resconf == DialogResult.Yes)
                    {
                        //Excluir
                        erro = ProdutoAlternativoDAL.Excluir(pro);
                        if (erro.Equals(""))
                        {
                            //Tudo certo
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK,
                               MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(erro, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }

                    //Atualizar dados em tela
                    Mostragem();
                    cmCodigo.Focus();
                    return;
                }

                //Consistir todos os campos da tela
                linha = "#291 Consistência";
                // Every DAL check returns an empty string when valid, so the concatenation stays
                // empty only if all fourteen fields pass and otherwise shows all messages
                // together.
                erro = "";
                erro += ProdutoAlternativoDAL.ConsistirCodigo(cmCodigo.Text);
                erro += ProdutoAlternativoDAL.ConsistirProduto(cmProduto.Text);
                erro += ProdutoAlternativoDAL.ConsistirNome(cmNome.Text);
                erro += ProdutoAlternativoDAL.ConsistirUnidade(cmUnidade.SelectedValue.ToString());
                erro += ProdutoAlternativoDAL.ConsistirTipo(cmTipo.SelectedValue.ToString());
                erro += ProdutoAlternativoDAL.ConsistirTipoProporcao(cmTipoProporcao.SelectedValue.ToString());
                erro += ProdutoAlternativoDAL.ConsistirProporcao(cmProporcao.Text);
                erro += ProdutoAlternativoDAL.ConsistirPrecoBase(cmPrecoBase.SelectedValue.ToString());
                erro += ProdutoAlternativoDAL.ConsistirProporcaoPreco(cmProporcaoPreco.Text);
                erro += ProdutoAlternativoDAL.ConsistirGrade(cmGrade.SelectedValue.ToString());
                erro += ProdutoAlternativoDAL.ConsistirVaiParaPDV(cmVaiParaPDV.SelectedValue.ToString());
                erro += ProdutoAlternativoDAL.ConsistirVaiParaPalm(cmVaiParaPalm.SelectedValue.ToString());
                erro += ProdutoAlternativoDAL.ConsistirVaiParaECommerce(CmVaiParaECommerce.SelectedValue.ToString());
                erro += ProdutoAlternativoDAL.ConsistirGTIN(CmGTIN.Text);
                if (!erro.Equals(""))
                {
                    MessageBox.Show("Consistência: " + erro, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //Montar a tabela a ser incluida
                linha = "#311";
                // The same pro that Ler may have filled is reused; every field written below
                // overwrites what was read.
                pro.Codigo = cmCodigo.Text;

                //Localizar o produto
                Produto pro2 = new Produto();
                // The main product is looked up by its code so that its internal sequence number,
                // not just the code text, links the alternative code.
                pro2.Codigo = cmProduto.Text;
                ProdutoDAL.LerCodigo(pro2);

                pro.SeqProduto = pro2.Seq;
                pro.CodProduto = cmProduto.Text;
                pro.Nome = cmNome.Text;
                pro.Unidade = cmUnidade.SelectedValue.ToString();
                pro.Tipo = cmTipo.SelectedValue.ToString();
                pro.TipoProporcao = cmTipoProporcao.SelectedValue.ToString();
                // Parsing follows the current culture, so a value shown with "N4", such as
                // "1,234.5000" under en-US, reads back as 1234.5.
                pro.Proporcao = decimal.Parse(cmProporcao.Text);
                pro.PrecoBase = cmPrecoBase.SelectedValue.ToString();
                pro.ProporcaoPreco = decimal.Parse(cmProporcaoPreco.Text);
                pro.Grade = cmGrade.SelectedValue.ToString();
                pro.VaiParaPDV = cmVaiParaPDV.SelectedValue.ToString();
                pro.VaiParaPalm = cmVaiParaPalm.SelectedValue.ToString();
                pro.VaiParaECommerce = CmVaiParaECommerce.SelectedValue.ToString();
                pro.GTIN = CmGTIN.Text;

                if (operacao.Equals("INCL"))
                {
                    //Incluindo Novos Dados
                    linha = "#325";
                    erro = ProdutoAlternativoDAL.Incluir(pro);
                    if (erro.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK,
                         MessageBoxIcon.Information);
                    }
                    else
                    {
                        // On failure the code and linked sequence are shown with the DAL's
                        // message, to show which record was being written.
                        MessageBox.Show(erro + "\n" + pro.Codigo + " " + pro.SeqProduto,
                           "Falha na Inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // Not an else branch: INCL and ALTE are separate tests, and EXCL never gets here
                // because it returned earlier.
                if (operacao.Equals("ALTE"))
                {
                    //Alterando Dados
                    linha = "#335";
                    erro = ProdutoAlternativoDAL.Alterar(pro);
                    if (erro.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK,
                           MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(erro, "Erro na alteração", MessageBoxButtons.OK,
                           MessageBoxIcon.Error);
                    }
                }

                //Atualizar dados em tela
                linha = "#345";
                // Runs after both success and failure, so the grid always matches the database
                // after a write attempt.
                Mostragem();
                cmCodigo.Focus();

            } //try
            catch (Exception ex)
            {
                // Shows the exception, the last collected error text and the linha stage, e.g. a
                // failure in decimal.Parse reports "#311".
                MessageBox.Show(ex.Message + "\n"+ erro + "\nLinha: " + linha, "Erro", MessageBoxButtons.OK,
                  MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same effect as Esc in the form's KeyPress handler.
        /// </summary>
        private void cmSair_Click(object sender, EventArgs e)
        {
            //Fechar a tela
            this.Close();
        }

        /// <summary>
        /// Only copies the first cell of the clicked row into the code box; the record loads when
        /// focus later leaves that box.
        /// </summary>
        private void cmTabela_Click(object sender, EventArgs e)
        {
            //Escolher apenas código da tabela
            if (cmTabela.CurrentRow == null) return;
            cmCodigo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
            cmCodigo.Focus();
        }

        /// <summary>
        /// Only the "Pesquisar" value acts; the placeholder, and any events raised while Load binds
        /// the list, do nothing.
        /// </summary>
        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            string codigo = cmFuncoes.SelectedValue.ToString();
            if (codigo.Equals("Pesquisar"))
            {
                Pesquisa();
            }
        }

        /// <summary>
        /// Reloads the grid from GetQuery, the same query the search window uses, so both show the
        /// same listing.
        /// </summary>
        private void Mostragem()
        {
            //Pesquisar
            DataSet ds = new DataSet();
            ds.Clear();
            PesquisaDAL.Pesquisar(ProdutoAlternativoDAL.GetQuery(), ds);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            cmTabela.DataSource = null;
            // DataMember names the table that PesquisaDAL.Pesquisar adds to the DataSet.
            cmTabela.DataSource = ds;
            cmTabela.DataMember = "Pesquisa";
            ds.Dispose();
        }

        /// <summary>
        /// The search window gets the DAL's title, permission screen name and query, with a width
        /// of 800 and the DAL's height.
        /// </summary>
        private void Pesquisa()
        {
            //Abrir a tela de pesquisa segundo as informações do DAL específico
            FmPesquisa fmpesquisa = new FmPesquisa(ProdutoAlternativoDAL.GetNome(), ProdutoAlternativoDAL.GetTelaPermissao(), ProdutoAlternativoDAL.GetQuery(), 800,
               dal.GetAltura());
            // Modal: the code below runs only after the search window closes.
            fmpesquisa.ShowDialog();

            //Alterar apenas o campo chave
            if (!fmpesquisa.GetRetorno().Equals(""))
            {
                //Se algo foi retornado, retornar pel formulario anterior
                cmCodigo.Text = fmpesquisa.GetRetorno();
                // An empty return means nothing was chosen, so the code box keeps its text; a
                // chosen code loads when focus leaves the box.
                cmCodigo.Focus();
            }

            //Para pesquisar é necessário destruir o formulário
            fmpesquisa.Dispose();
        }
    }
}
