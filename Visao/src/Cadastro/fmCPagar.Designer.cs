using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Persistencia;
using Servico;
using Persistencia.Cadastro;
using Modelo.Cadastro;

namespace Visao.Cadastro
{
    public class fmCPagar : Form
    {
        private CPagarDAL dal = new CPagarDAL();
        private Permissao permissao = new Permissao();
        private DataSet ds = new DataSet();

        public fmCPagar()
        {
            InitializeComponent();
        }

        private void fmCPagar_Load(object sender, EventArgs e)
        {

            var funcoes = new[]
            {
                new {nome = "+ Funções ", codigo = "."},
                new {nome = "Pesquisar e Listar ", codigo = "Pesquisar"},
                new {nome = "Pagamentos ", codigo = "Pagamentos"},
            };

            cmFuncoes.DataSource = funcoes;
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";

            DataSet ds = new DataSet();
            PesquisaDAL.Pesquisar(" select " +
                                    " Filiais.Nome as Nome, " +
                                    " Filiais.Codigo as Codigo " +
                                    " from Filiais " +
                                    " order by Filiais.Codigo " , ds);
            cmFiliais.DataSource = ds.Tables[0];
            cmFiliais.DisplayMember = "Nome";
            cmFiliais.ValueMember = "Codigo";
            ds.Dispose();

            ds = new DataSet();
            PesquisaDAL.Pesquisar(" select " +
                                    " Portadores.Nome as Nome, " +
                                    " Portadores.Codigo as Codigo " +
                                    " from Portadores " +
                                    " order by Portadores.Nome ", ds);
            cmCarteira.DataSource = ds.Tables[0];
            cmCarteira.DisplayMember = "Nome";
            cmCarteira.ValueMember = "Codigo";
            ds.Dispose();

            ds = new DataSet();
            PesquisaDAL.Pesquisar(" select " +
                                    "  Naturezas.Nome as Nome, " +
                                    "  Naturezas.Codigo as Codigo " +
                                    "from Naturezas "
                                    , ds);
            cmNatureza.DataSource = ds.Tables[0];
            cmNatureza.DisplayMember = "Nome";
            cmNatureza.ValueMember = "Codigo";
            ds.Dispose();

            ds = new DataSet();
            PesquisaDAL.Pesquisar(" select " +
                                    "  Vendedores.Nome as Nome, " +
                                    "  Vendedores.Codigo as Codigo " +
                                    "from Vendedores " +
                                    "where Estatus = 'A' " +
                                    "  and Tipo = 'C' "
                                    , ds);
            cmVendedores.DataSource = ds.Tables[0];
            cmVendedores.DisplayMember = "Nome";
            cmVendedores.ValueMember = "Codigo";
            ds.Dispose();

            ds = new DataSet();
            PesquisaDAL.Pesquisar(" select " +
                                    " Especies.Nome as Nome, " +
                                    " Especies.Codigo as Codigo " +
                                    " from Especies ", ds);
            cmEspecie.DataSource = ds.Tables[0];
            cmEspecie.DisplayMember = "Nome";
            cmEspecie.ValueMember = "Codigo";
            ds.Dispose();

            ds = new DataSet();
            PesquisaDAL.Pesquisar(" select " +
                                    "  CCustos.Nome as Nome, " +
                                    "  CCustos.Codigo as Codigo " +
                                    "from CCustos " 
                                    , ds);
            cmCCusto.DataSource = ds.Tables[0];
            cmCCusto.DisplayMember = "Nome";
            cmCCusto.ValueMember = "Codigo";
            ds.Dispose();

            var posicoes = new[]
            {
                new {nome = "Carteira Própria", codigo = "P"},
                new {nome = "Desconto", codigo = "D"},
                new {nome = "Vinculada ", codigo = "V"},
                new {nome = "Cobrança ", codigo = "C"},
                new {nome = "Execução ", codigo = "E"},
            };

            cmPosicao.DataSource = posicoes;
            cmPosicao.DisplayMember = "nome";
            cmPosicao.ValueMember = "codigo";

            var padrao = new[]
            {
                new {nome = "Mercantil X", codigo = "X"},
                new {nome = "Previsão Y", codigo = "Y"},
            };

            cmPadrao.DataSource = padrao;
            cmPadrao.DisplayMember = "nome";
            cmPadrao.ValueMember = "codigo";

            cmTaxaPermanencia.Text = "0";
            cmTaxaAdminist.Text = "0";
            cmDiasPermanencia.Text = "0";
            cmComissao.Text = "0";
            cmMultaAtraso.Text = "0";

            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                PermissaoDAL.Ler(Comum.OperadorGrupo, "fmCPagar", permissao);
            }
        }
        private void fmCPagar_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                this.Close();
            }
        }
        private void fmCPagar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }
        private void cmFilial_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmFiliais, "");
            string retorno = dal.ConsistirFilial(cmFiliais.SelectedValue.ToString());
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmFiliais, "Filial Inválida.");
            }
        }

        private void cmNumero_Enter(object sender, EventArgs e)
        {
            this.cmErro.SetError(cmNumero, "");
            cmNumero.Text = "0";
        }

        private void cmNumero_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNumero, "");
            if (!Util.ConsistirNum(cmNumero.Text, 0, 0, 999999).Equals(""))
            {
                cmErro.SetError(cmNumero, "Número inválido. ");
            }
        }

        private void cmParcela_Leave(object sender, EventArgs e)
        {
            Financeiro financeiro = new Financeiro();
            cmErro.SetError(cmParcela, "");
            if (!Util.ConsistirNum(cmParcela.Text).Equals(""))
            {
                cmErro.SetError(cmParcela, "Parcela inválida. ");
                cmFiliais.Focus();
                return;
            }

            cmErro.SetError(cmNumero, "");
            if (!Util.ConsistirNum(cmNumero.Text, 0, 0, 999999).Equals(""))
            {
                cmErro.SetError(cmNumero, "Número inválido. ");
                return;
            }

            financeiro.CodFilial = cmFiliais.SelectedValue.ToString();
            financeiro.Numero = Convert.ToDecimal(cmNumero.Text);
            financeiro.Parcela = cmParcela.Text;
            string retorno = CPagarDAL.Ler(financeiro);
            if (retorno.Equals(""))
            {
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;
                if (permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S") || permissao.Exibir.Equals("S"))
                {
                    cmSituaçãoNome.Text = financeiro.SituacaoNome + " " + financeiro.LiberacaoNome;
                    cmVencimento.Value = financeiro.DataVenc;
                    cmValor.Text = financeiro.Valor.ToString("N2");
                    cmClifor.Text = financeiro.CodClifor;
                    cmCliforNome.Text = financeiro.CliforNome;
                    cmCarteira.SelectedValue = financeiro.CodCarteira;
                    cmNatureza.SelectedValue = financeiro.CodNatureza;
                    cmVendedores.SelectedValue = financeiro.CodVendedor;
                    cmEspecie.SelectedValue = financeiro.CodEspecie;
                    cmCCusto.SelectedValue = financeiro.CodCCusto;
                    cmPosicao.SelectedValue = financeiro.Posicao;
                    cmTaxaPermanencia.Text = financeiro.TaxaPermanencia.ToString("N4");
                    cmTaxaAdminist.Text = financeiro.TaxaAdminist.ToString("N4");
                    cmNumExterno.Text = financeiro.NumExterno;
                    cmTic.Text = financeiro.Tic.ToString();
                    cmDiasPermanencia.Text = financeiro.DiasPermanencia.ToString("N0");
                    cmComissao.Text = financeiro.Comissao.ToString("N2");
                    cmBordero.Text = financeiro.Bordero;
                    cmPadrao.SelectedValue = financeiro.Padrao;
                    cmMultaAtraso.Text = financeiro.PercMulta.ToString("N4");
                    cmTexto.Text = financeiro.Texto;
                    cmDocumento.Text = financeiro.Documento;
                    cmCodigoBarra.Text = financeiro.CodigoBarra;

                    cmNota.Text = "";
                    if (!financeiro.SeqMV.Equals(""))
                        cmNota.Text = "Série " + financeiro.MVSerie.Trim() + " Número " + financeiro.MVNumero.ToString("N0").Trim();
                    cmSituacao.Text = financeiro.SituacaoNome;
                    cmMotivo.Text = financeiro.MotivoNome;
                    cmVrDesconto.Text = financeiro.VrDesconto.ToString("N2");

                    cmClifor.Enabled = false;
                }

            }
            else
            {
                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
                cmClifor.Enabled = true;
            }
        }

        private void cmNumero_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

        private void cmVencimento_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmVencimento, "");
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

        private void cmClifor_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmClifor, "");
            string retorno = dal.ConsistirClifor(cmClifor.Text);
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmClifor, "Clifor Inválido.");
                return;
            }

            Clifor clifor = new Clifor();
            clifor.Codigo = cmClifor.Text;
            retorno = CliforDAL.Ler(clifor);
            cmCliforNome.Text = clifor.Nome.Trim() + " " + clifor.CNPJ.Trim();
        }

        private void cmEspecie_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmEspecie, "");
            string retorno = dal.ConsistirEspecie(cmEspecie.SelectedValue.ToString());
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmEspecie, "Tipo Inválido.");
            }
        }

        private void cmNatureza_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNatureza, "");
            string retorno = dal.ConsistirNatureza(cmNatureza.SelectedValue.ToString());
            if (!retorno.Equals(""))
            {
                cmErro.SetError(cmNatureza, "Natureza Inválida.");
            }
        }

        private void cmCCusto_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCCusto, "");
            string retorno = dal.ConsistirCCusto(cmCCusto.SelectedValue.ToString());
            if (!retorno.Equals(""))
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

        private void Confirmar(string operacao)
        {
            try
            {
                string retorno;
                Financeiro financeiro = new Financeiro();

                cmErro.SetError(cmFiliais, "");
                retorno = dal.ConsistirFilial(cmFiliais.SelectedValue.ToString());
                if (!retorno.Equals(""))
                {
                    cmErro.SetError(cmFiliais, "Filial Inválida.");
                    return;
                }

                cmErro.SetError(cmNumero, "");
                if (!Util.ConsistirNum(cmNumero.Text, 0, 0, 999999).Equals(""))
                {
                    cmErro.SetError(cmNumero, "Número inválido. ");
                    return;
                }

                cmErro.SetError(cmParcela, "");
                if (!Util.ConsistirNum(cmParcela.Text).Equals(""))
                {
                    cmErro.SetError(cmParcela, "Parcela inválida. ");
                    return;
                }

                financeiro.CodFilial = cmFiliais.SelectedValue.ToString();
                financeiro.Numero = Convert.ToDecimal(cmNumero.Text);
                financeiro.Parcela = cmParcela.Text;
                retorno = CPagarDAL.Ler(financeiro);
                if (retorno.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmNumero.Focus();
                    return;
                }

                cmErro.SetError(cmNumero, "");
                if (!retorno.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmNumero.Focus();
                    return;
                }

                if (!retorno.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmNumero.Focus();
                    return;
                }

                if (operacao.Equals("EXCL"))
                {
                    DialogResult result1 = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.Yes)
                    {
                        retorno = dal.Excluir(financeiro);
                        if (retorno.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(retorno, "Falha na exclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    cmFiliais.Focus();
                    return;
                }

                retorno = "";

                retorno += dal.ConsistirNumero(cmNumero.Text);
                retorno += dal.ConsistirDataVenc(cmVencimento.Value.ToString());
                retorno += dal.ConsistirPosicao(cmPosicao.SelectedValue.ToString());
                retorno += dal.ConsistirValor(cmValor.Text);
                retorno += dal.ConsistirEspecie(cmEspecie.SelectedValue.ToString());
                retorno += dal.ConsistirNatureza(cmNatureza.SelectedValue.ToString());
                retorno += dal.ConsistirCCusto(cmCCusto.SelectedValue.ToString());
                retorno += dal.ConsistirTexto(cmTexto.Text);
                retorno += dal.ConsistirDocumento(cmDocumento.Text);

                if (!retorno.Equals(""))
                {
                    MessageBox.Show("Consistência " + retorno, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmNumero.Focus();
                    return;
                }

                financeiro.CodFilial = cmFiliais.SelectedValue.ToString();
                financeiro.Numero = Convert.ToDecimal(cmNumero.Text);
                financeiro.Parcela = cmParcela.Text;
                financeiro.DataVenc = cmVencimento.Value;
                financeiro.Posicao = cmPosicao.SelectedValue.ToString();
                financeiro.Valor = Convert.ToDecimal(cmValor.Text);
                financeiro.CodEspecie = cmEspecie.SelectedValue.ToString();
                financeiro.CodNatureza = cmNatureza.SelectedValue.ToString();
                financeiro.CodCCusto = cmCCusto.SelectedValue.ToString();
                financeiro.Texto = cmTexto.Text;
                financeiro.Documento = cmDocumento.Text;
                financeiro.CodClifor = cmClifor.Text;
                financeiro.TaxaPermanencia = Convert.ToDecimal(cmTaxaPermanencia.Text);
                financeiro.TaxaAdminist = Convert.ToDecimal(cmTaxaAdminist.Text);
                financeiro.CodigoBarra = cmCodigoBarra.Text;
                financeiro.CodCarteira = cmCarteira.SelectedValue.ToString();
                financeiro.CodVendedor = cmVendedores.SelectedValue.ToString();

                if (operacao.Equals("INCL"))
                {
                    retorno = dal.Incluir(financeiro);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Incluído " + financeiro.Numero.ToString(), "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Falha na inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                if (operacao.Equals("ALTE"))
                {
                    retorno = dal.Alterar(financeiro);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(retorno, "Falha na alteração.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                cmNumero.Focus();
            }
            catch (System.Exception erro)
            {
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            string funcao = cmFuncoes.SelectedValue.ToString().Trim();
            if (funcao.Equals("Pesquisar"))
            {
                Pesquisa();
            }

            if (funcao.Equals("Pagamentos"))
            {
                fmPagamentos ver = new fmPagamentos();
                ver.ShowDialog();
                ver.Dispose();
            }
        }

        private void Pesquisa()
        {
            FmPesquisa fPesquisa = new FmPesquisa(dal.GetNome(), dal.GetTelaPermissao(), dal.GetQuery(), dal.GetLargura(), dal.GetAltura());
            fPesquisa.ShowDialog();
            if (!fPesquisa.GetRetorno().Equals(""))
            {
                this.cmNumero.Text = fPesquisa.GetRetorno();
            }
            fPesquisa.Dispose();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmCPagar));
            this.label1 = new Label();
            this.cmFuncoes = new ComboBox();
            this.cmNumero = new TextBox();
            this.cmTip = new ToolTip(this.components);
            this.cmParcela = new TextBox();
            this.cmErro = new ErrorProvider(this.components);
            this.tabLancamento = new TabControl();
            this.cmTab = new TabPage();
            this.cmPadrao = new ComboBox();
            this.cmCliforNome = new Label();
            this.label33 = new Label();
            this.cmTic = new TextBox();
            this.label32 = new Label();
            this.cmNumExterno = new TextBox();
            this.label31 = new Label();
            this.cmBordero = new TextBox();
            this.label29 = new Label();
            this.cmMultaAtraso = new TextBox();
            this.label28 = new Label();
            this.cmComissao = new TextBox();
            this.label25 = new Label();
            this.cmDiasPermanencia = new TextBox();
            this.label24 = new Label();
            this.cmTaxaAdminist = new TextBox();
            this.label6 = new Label();
            this.label16 = new Label();
            this.cmVendedores = new ComboBox();
            this.label10 = new Label();
            this.cmCarteira = new ComboBox();
            this.cmCodigoBarra = new TextBox();
            this.label12 = new Label();
            this.cmValor = new TextBox();
            this.label11 = new Label();
            this.cmTaxaPermanencia = new TextBox();
            this.label7 = new Label();
            this.cmDocumento = new TextBox();
            this.label5 = new Label();
            this.cmTexto = new TextBox();
            this.label30 = new Label();
            this.cmVencimento = new DateTimePicker();
            this.label3 = new Label();
            this.cmCCusto = new ComboBox();
            this.cmClifor = new TextBox();
            this.label22 = new Label();
            this.label15 = new Label();
            this.cmEspecie = new ComboBox();
            this.label14 = new Label();
            this.cmNatureza = new ComboBox();
            this.label4 = new Label();
            this.cmPosicao = new ComboBox();
            this.label2 = new Label();
            this.tabPage1 = new TabPage();
            this.cmCaixa = new TextBox();
            this.label17 = new Label();
            this.cmDataPagamento = new TextBox();
            this.cmVrAcrescimo = new TextBox();
            this.label34 = new Label();
            this.cmVrCancelado = new TextBox();
            this.label36 = new Label();
            this.cmVrDesconto = new TextBox();
            this.label37 = new Label();
            this.cmVrPago = new TextBox();
            this.label38 = new Label();
            this.label39 = new Label();
            this.cmEmitido = new TextBox();
            this.label26 = new Label();
            this.cmVencOriginal = new TextBox();
            this.cmSituacao = new TextBox();
            this.label13 = new Label();
            this.cmLiberacao = new TextBox();
            this.label18 = new Label();
            this.cmMotivo = new TextBox();
            this.label19 = new Label();
            this.cmNota = new TextBox();
            this.label20 = new Label();
            this.cmVrOriginal = new TextBox();
            this.label23 = new Label();
            this.label27 = new Label();
            this.cmSair = new Button();
            this.cmExcluir = new Button();
            this.cmEditar = new Button();
            this.label8 = new Label();
            this.label9 = new Label();
            this.cmSituaçãoNome = new Label();
            this.cmFiliais = new ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.tabLancamento.SuspendLayout();
            this.cmTab.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(10, 47);
            this.label1.Margin = new Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(40, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Número";
            // 
            // cmFuncoes
            // 
            this.cmFuncoes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmFuncoes.FormattingEnabled = true;
            this.cmFuncoes.Location = new Point(444, 24);
            this.cmFuncoes.Margin = new Padding(2, 3, 2, 3);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new Size(247, 23);
            this.cmFuncoes.TabIndex = 11;
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // cmNumero
            // 
            this.cmNumero.Location = new Point(89, 47);
            this.cmNumero.MaxLength = 8;
            this.cmNumero.Name = "cmNumero";
            this.cmNumero.Size = new Size(61, 20);
            this.cmNumero.TabIndex = 3;
            this.cmNumero.TextAlign = HorizontalAlignment.Right;
            this.cmNumero.KeyDown += new KeyEventHandler(this.cmNumero_KeyDown);
            this.cmTip.SetToolTip(this.cmNumero, "Entre com o número do título");
            this.cmNumero.Click += new EventHandler(this.cmNumero_Leave);
            this.cmNumero.Leave += new EventHandler(this.cmNumero_Leave);
            // 
            // cmTip
            // 
            this.cmTip.IsBalloon = true;
            this.cmTip.ShowAlways = true;
            // 
            // cmParcela
            // 
            this.cmParcela.Location = new Point(89, 73);
            this.cmParcela.MaxLength = 3;
            this.cmParcela.Name = "cmParcela";
            this.cmParcela.Size = new Size(31, 20);
            this.cmParcela.TabIndex = 5;
            this.cmTip.SetToolTip(this.cmParcela, "Entre com o código\r\n da parcela");
            this.cmParcela.Leave += new EventHandler(this.cmParcela_Leave);
            // 
            // cmErro
            // 
            this.cmErro.ContainerControl = this;
            // 
            // tabLancamento
            // 
            this.tabLancamento.Controls.Add(this.cmTab);
            this.tabLancamento.Controls.Add(this.tabPage1);
            this.tabLancamento.Location = new Point(10, 99);
            this.tabLancamento.Name = "tabLancamento";
            this.tabLancamento.SelectedIndex = 0;
            this.tabLancamento.Size = new Size(688, 368);
            this.tabLancamento.TabIndex = 7;
            this.tabLancamento.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.AutoScrollMargin = new Size(0, 240);
            this.cmTab.Controls.Add(this.cmPadrao);
            this.cmTab.Controls.Add(this.cmCliforNome);
            this.cmTab.Controls.Add(this.label33);
            this.cmTab.Controls.Add(this.cmTic);
            this.cmTab.Controls.Add(this.label32);
            this.cmTab.Controls.Add(this.cmNumExterno);
            this.cmTab.Controls.Add(this.label31);
            this.cmTab.Controls.Add(this.cmBordero);
            this.cmTab.Controls.Add(this.label29);
            this.cmTab.Controls.Add(this.cmMultaAtraso);
            this.cmTab.Controls.Add(this.label28);
            this.cmTab.Controls.Add(this.cmComissao);
            this.cmTab.Controls.Add(this.label25);
            this.cmTab.Controls.Add(this.cmDiasPermanencia);
            this.cmTab.Controls.Add(this.label24);
            this.cmTab.Controls.Add(this.cmTaxaAdminist);
            this.cmTab.Controls.Add(this.label6);
            this.cmTab.Controls.Add(this.label16);
            this.cmTab.Controls.Add(this.cmVendedores);
            this.cmTab.Controls.Add(this.label10);
            this.cmTab.Controls.Add(this.cmCarteira);
            this.cmTab.Controls.Add(this.cmCodigoBarra);
            this.cmTab.Controls.Add(this.label12);
            this.cmTab.Controls.Add(this.cmValor);
            this.cmTab.Controls.Add(this.label11);
            this.cmTab.Controls.Add(this.cmTaxaPermanencia);
            this.cmTab.Controls.Add(this.label7);
            this.cmTab.Controls.Add(this.cmDocumento);
            this.cmTab.Controls.Add(this.label5);
            this.cmTab.Controls.Add(this.cmTexto);
            this.cmTab.Controls.Add(this.label30);
            this.cmTab.Controls.Add(this.cmVencimento);
            this.cmTab.Controls.Add(this.label3);
            this.cmTab.Controls.Add(this.cmCCusto);
            this.cmTab.Controls.Add(this.cmClifor);
            this.cmTab.Controls.Add(this.label22);
            this.cmTab.Controls.Add(this.label15);
            this.cmTab.Controls.Add(this.cmEspecie);
            this.cmTab.Controls.Add(this.label14);
            this.cmTab.Controls.Add(this.cmNatureza);
            this.cmTab.Controls.Add(this.label4);
            this.cmTab.Controls.Add(this.cmPosicao);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Location = new Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new Padding(3);
            this.cmTab.Size = new Size(680, 340);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Conta";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // cmPadrao
            // 
            this.cmPadrao.DisplayMember = "None";
            this.cmPadrao.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmPadrao.FlatStyle = FlatStyle.System;
            this.cmPadrao.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmPadrao.FormattingEnabled = true;
            this.cmPadrao.Location = new Point(572, 222);
            this.cmPadrao.Margin = new Padding(2, 3, 2, 3);
            this.cmPadrao.Name = "cmPadrao";
            this.cmPadrao.Size = new Size(101, 23);
            this.cmPadrao.TabIndex = 42;
            // 
            // cmCliforNome
            // 
            this.cmCliforNome.AutoSize = true;
            this.cmCliforNome.Location = new Point(201, 73);
            this.cmCliforNome.Name = "cmCliforNome";
            this.cmCliforNome.Size = new Size(96, 15);
            this.cmCliforNome.TabIndex = 6;
            this.cmCliforNome.Text = "Dados do Fornecedor";
            this.cmCliforNome.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label33.Location = new Point(500, 222);
            this.label33.Margin = new Padding(2, 0, 2, 0);
            this.label33.Name = "label33";
            this.label33.Size = new Size(36, 15);
            this.label33.TabIndex = 41;
            this.label33.Text = "Padrão";
            // 
            // cmTic
            // 
            this.cmTic.Location = new Point(572, 195);
            this.cmTic.MaxLength = 2;
            this.cmTic.Name = "cmTic";
            this.cmTic.Size = new Size(19, 20);
            this.cmTic.TabIndex = 40;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new Point(500, 195);
            this.label32.Margin = new Padding(2, 0, 2, 0);
            this.label32.Name = "label32";
            this.label32.Size = new Size(20, 15);
            this.label32.TabIndex = 39;
            this.label32.Text = "Tic";
            // 
            // cmNumExterno
            // 
            this.cmNumExterno.Location = new Point(572, 168);
            this.cmNumExterno.MaxLength = 18;
            this.cmNumExterno.Name = "cmNumExterno";
            this.cmNumExterno.Size = new Size(101, 20);
            this.cmNumExterno.TabIndex = 38;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new Point(500, 168);
            this.label31.Margin = new Padding(2, 0, 2, 0);
            this.label31.Name = "label31";
            this.label31.Size = new Size(65, 15);
            this.label31.TabIndex = 37;
            this.label31.Text = "Núm. Externo";
            // 
            // cmBordero
            // 
            this.cmBordero.Location = new Point(572, 141);
            this.cmBordero.MaxLength = 18;
            this.cmBordero.Name = "cmBordero";
            this.cmBordero.Size = new Size(101, 20);
            this.cmBordero.TabIndex = 36;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label29.Location = new Point(500, 141);
            this.label29.Margin = new Padding(2, 0, 2, 0);
            this.label29.Name = "label29";
            this.label29.Size = new Size(39, 15);
            this.label29.TabIndex = 35;
            this.label29.Text = "Borderô";
            // 
            // cmMultaAtraso
            // 
            this.cmMultaAtraso.Location = new Point(428, 168);
            this.cmMultaAtraso.MaxLength = 10;
            this.cmMultaAtraso.Name = "cmMultaAtraso";
            this.cmMultaAtraso.Size = new Size(43, 20);
            this.cmMultaAtraso.TabIndex = 28;
            this.cmMultaAtraso.TextAlign = HorizontalAlignment.Right;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label28.Location = new Point(337, 168);
            this.label28.Margin = new Padding(2, 0, 2, 0);
            this.label28.Name = "label28";
            this.label28.Size = new Size(85, 15);
            this.label28.TabIndex = 27;
            this.label28.Text = "% Multa por Atraso";
            // 
            // cmComissao
            // 
            this.cmComissao.Location = new Point(428, 222);
            this.cmComissao.MaxLength = 10;
            this.cmComissao.Name = "cmComissao";
            this.cmComissao.Size = new Size(43, 20);
            this.cmComissao.TabIndex = 32;
            this.cmComissao.TextAlign = HorizontalAlignment.Right;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new Point(337, 222);
            this.label25.Margin = new Padding(2, 0, 2, 0);
            this.label25.Name = "label25";
            this.label25.Size = new Size(64, 15);
            this.label25.TabIndex = 31;
            this.label25.Text = "Vr. Comissão";
            // 
            // cmDiasPermanencia
            // 
            this.cmDiasPermanencia.Location = new Point(428, 141);
            this.cmDiasPermanencia.MaxLength = 5;
            this.cmDiasPermanencia.Name = "cmDiasPermanencia";
            this.cmDiasPermanencia.Size = new Size(43, 20);
            this.cmDiasPermanencia.TabIndex = 26;
            this.cmDiasPermanencia.TextAlign = HorizontalAlignment.Right;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new Point(337, 141);
            this.label24.Margin = new Padding(2, 0, 2, 0);
            this.label24.Name = "label24";
            this.label24.Size = new Size(82, 15);
            this.label24.TabIndex = 25;
            this.label24.Text = "Dias Permanência";
            // 
            // cmTaxaAdminist
            // 
            this.cmTaxaAdminist.Location = new Point(428, 195);
            this.cmTaxaAdminist.MaxLength = 10;
            this.cmTaxaAdminist.Name = "cmTaxaAdminist";
            this.cmTaxaAdminist.Size = new Size(43, 20);
            this.cmTaxaAdminist.TabIndex = 30;
            this.cmTaxaAdminist.TextAlign = HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new Point(337, 195);
            this.label6.Margin = new Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(77, 15);
            this.label6.TabIndex = 29;
            this.label6.Text = "Taxa Administrat";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new Point(11, 114);
            this.label16.Margin = new Padding(2, 0, 2, 0);
            this.label16.Name = "label16";
            this.label16.Size = new Size(53, 15);
            this.label16.TabIndex = 7;
            this.label16.Text = "Comprador";
            // 
            // cmVendedores
            // 
            this.cmVendedores.DisplayMember = "None";
            this.cmVendedores.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmVendedores.FlatStyle = FlatStyle.System;
            this.cmVendedores.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmVendedores.FormattingEnabled = true;
            this.cmVendedores.Location = new Point(116, 114);
            this.cmVendedores.Margin = new Padding(2, 3, 2, 3);
            this.cmVendedores.Name = "cmVendedores";
            this.cmVendedores.Size = new Size(208, 23);
            this.cmVendedores.TabIndex = 8;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new Point(11, 141);
            this.label10.Margin = new Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new Size(39, 15);
            this.label10.TabIndex = 9;
            this.label10.Text = "Carteira";
            // 
            // cmCarteira
            // 
            this.cmCarteira.DisplayMember = "None";
            this.cmCarteira.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmCarteira.FlatStyle = FlatStyle.System;
            this.cmCarteira.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmCarteira.FormattingEnabled = true;
            this.cmCarteira.Location = new Point(116, 141);
            this.cmCarteira.Margin = new Padding(2, 3, 2, 3);
            this.cmCarteira.Name = "cmCarteira";
            this.cmCarteira.Size = new Size(208, 23);
            this.cmCarteira.TabIndex = 10;
            // 
            // cmCodigoBarra
            // 
            this.cmCodigoBarra.Location = new Point(116, 303);
            this.cmCodigoBarra.MaxLength = 60;
            this.cmCodigoBarra.Name = "cmCodigoBarra";
            this.cmCodigoBarra.Size = new Size(557, 20);
            this.cmCodigoBarra.TabIndex = 22;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new Point(11, 303);
            this.label12.Margin = new Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.Size = new Size(57, 15);
            this.label12.TabIndex = 21;
            this.label12.Text = "Cód. Barras";
            // 
            // cmValor
            // 
            this.cmValor.Location = new Point(116, 46);
            this.cmValor.MaxLength = 15;
            this.cmValor.Name = "cmValor";
            this.cmValor.Size = new Size(77, 20);
            this.cmValor.TabIndex = 3;
            this.cmValor.TextAlign = HorizontalAlignment.Right;
            this.cmValor.Leave += new EventHandler(this.cmValor_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(11, 46);
            this.label11.Name = "label11";
            this.label11.Size = new Size(28, 15);
            this.label11.TabIndex = 2;
            this.label11.Text = "Valor";
            // 
            // cmTaxaPermanencia
            // 
            this.cmTaxaPermanencia.Location = new Point(428, 114);
            this.cmTaxaPermanencia.MaxLength = 10;
            this.cmTaxaPermanencia.Name = "cmTaxaPermanencia";
            this.cmTaxaPermanencia.Size = new Size(43, 20);
            this.cmTaxaPermanencia.TabIndex = 24;
            this.cmTaxaPermanencia.TextAlign = HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new Point(337, 114);
            this.label7.Margin = new Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new Size(86, 15);
            this.label7.TabIndex = 23;
            this.label7.Text = "Taxa Permanência";
            // 
            // cmDocumento
            // 
            this.cmDocumento.Location = new Point(572, 114);
            this.cmDocumento.MaxLength = 18;
            this.cmDocumento.Name = "cmDocumento";
            this.cmDocumento.Size = new Size(101, 20);
            this.cmDocumento.TabIndex = 34;
            this.cmDocumento.Leave += new EventHandler(this.cmDocumento_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(500, 114);
            this.label5.Margin = new Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(53, 15);
            this.label5.TabIndex = 33;
            this.label5.Text = "Documento";
            // 
            // cmTexto
            // 
            this.cmTexto.Location = new Point(116, 278);
            this.cmTexto.MaxLength = 60;
            this.cmTexto.Name = "cmTexto";
            this.cmTexto.Size = new Size(557, 20);
            this.cmTexto.TabIndex = 20;
            this.cmTexto.Leave += new EventHandler(this.cmTexto_Leave);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new Point(11, 19);
            this.label30.Name = "label30";
            this.label30.Size = new Size(55, 15);
            this.label30.TabIndex = 0;
            this.label30.Text = "Vencimento";
            // 
            // cmVencimento
            // 
            this.cmVencimento.CustomFormat = "";
            this.cmVencimento.Format = DateTimePickerFormat.Short;
            this.cmVencimento.Location = new Point(116, 19);
            this.cmVencimento.Name = "cmVencimento";
            this.cmVencimento.Size = new Size(77, 20);
            this.cmVencimento.TabIndex = 1;
            this.cmVencimento.Leave += new EventHandler(this.cmVencimento_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(11, 249);
            this.label3.Margin = new Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(41, 15);
            this.label3.TabIndex = 17;
            this.label3.Text = "C Custo";
            // 
            // cmCCusto
            // 
            this.cmCCusto.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmCCusto.FlatStyle = FlatStyle.System;
            this.cmCCusto.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmCCusto.FormattingEnabled = true;
            this.cmCCusto.Location = new Point(116, 249);
            this.cmCCusto.Margin = new Padding(2, 3, 2, 3);
            this.cmCCusto.Name = "cmCCusto";
            this.cmCCusto.Size = new Size(208, 23);
            this.cmCCusto.TabIndex = 18;
            this.cmCCusto.Leave += new EventHandler(this.cmCCusto_Leave);
            // 
            // cmClifor
            // 
            this.cmClifor.Location = new Point(116, 73);
            this.cmClifor.MaxLength = 15;
            this.cmClifor.Name = "cmClifor";
            this.cmClifor.Size = new Size(77, 20);
            this.cmClifor.TabIndex = 5;
            this.cmClifor.Leave += new EventHandler(this.cmClifor_Leave);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new Point(11, 73);
            this.label22.Name = "label22";
            this.label22.Size = new Size(54, 15);
            this.label22.TabIndex = 4;
            this.label22.Text = "Fornecedor";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new Point(11, 195);
            this.label15.Margin = new Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new Size(40, 15);
            this.label15.TabIndex = 13;
            this.label15.Text = "Espécie";
            // 
            // cmEspecie
            // 
            this.cmEspecie.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmEspecie.FlatStyle = FlatStyle.System;
            this.cmEspecie.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmEspecie.FormattingEnabled = true;
            this.cmEspecie.Location = new Point(116, 195);
            this.cmEspecie.Margin = new Padding(2, 3, 2, 3);
            this.cmEspecie.Name = "cmEspecie";
            this.cmEspecie.Size = new Size(208, 23);
            this.cmEspecie.TabIndex = 14;
            this.cmEspecie.Leave += new EventHandler(this.cmEspecie_Leave);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new Point(11, 222);
            this.label14.Margin = new Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new Size(44, 15);
            this.label14.TabIndex = 15;
            this.label14.Text = "Natureza";
            // 
            // cmNatureza
            // 
            this.cmNatureza.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmNatureza.FlatStyle = FlatStyle.System;
            this.cmNatureza.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmNatureza.FormattingEnabled = true;
            this.cmNatureza.Location = new Point(116, 222);
            this.cmNatureza.Margin = new Padding(2, 3, 2, 3);
            this.cmNatureza.Name = "cmNatureza";
            this.cmNatureza.Size = new Size(208, 23);
            this.cmNatureza.TabIndex = 16;
            this.cmNatureza.Leave += new EventHandler(this.cmNatureza_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(11, 168);
            this.label4.Margin = new Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(40, 15);
            this.label4.TabIndex = 11;
            this.label4.Text = "Posição";
            // 
            // cmPosicao
            // 
            this.cmPosicao.DisplayMember = "None";
            this.cmPosicao.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmPosicao.FlatStyle = FlatStyle.System;
            this.cmPosicao.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmPosicao.FormattingEnabled = true;
            this.cmPosicao.Location = new Point(116, 168);
            this.cmPosicao.Margin = new Padding(2, 3, 2, 3);
            this.cmPosicao.Name = "cmPosicao";
            this.cmPosicao.Size = new Size(208, 23);
            this.cmPosicao.TabIndex = 12;
            this.cmPosicao.Leave += new EventHandler(this.cmFilial_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(11, 278);
            this.label2.Margin = new Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(58, 15);
            this.label2.TabIndex = 19;
            this.label2.Text = "Observação";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.cmCaixa);
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.cmDataPagamento);
            this.tabPage1.Controls.Add(this.cmVrAcrescimo);
            this.tabPage1.Controls.Add(this.label34);
            this.tabPage1.Controls.Add(this.cmVrCancelado);
            this.tabPage1.Controls.Add(this.label36);
            this.tabPage1.Controls.Add(this.cmVrDesconto);
            this.tabPage1.Controls.Add(this.label37);
            this.tabPage1.Controls.Add(this.cmVrPago);
            this.tabPage1.Controls.Add(this.label38);
            this.tabPage1.Controls.Add(this.label39);
            this.tabPage1.Controls.Add(this.cmEmitido);
            this.tabPage1.Controls.Add(this.label26);
            this.tabPage1.Controls.Add(this.cmVencOriginal);
            this.tabPage1.Controls.Add(this.cmSituacao);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.cmLiberacao);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.cmMotivo);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.cmNota);
            this.tabPage1.Controls.Add(this.label20);
            this.tabPage1.Controls.Add(this.cmVrOriginal);
            this.tabPage1.Controls.Add(this.label23);
            this.tabPage1.Controls.Add(this.label27);
            this.tabPage1.Location = new Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(680, 340);
            this.tabPage1.TabIndex = 1;
            this.tabPage1.Text = "Adicionais";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // cmCaixa
            // 
            this.cmCaixa.Location = new Point(522, 232);
            this.cmCaixa.MaxLength = 15;
            this.cmCaixa.Name = "cmCaixa";
            this.cmCaixa.Size = new Size(97, 20);
            this.cmCaixa.TabIndex = 25;
            this.cmCaixa.TabStop = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new Point(417, 232);
            this.label17.Margin = new Padding(2, 0, 2, 0);
            this.label17.Name = "label17";
            this.label17.Size = new Size(69, 15);
            this.label17.TabIndex = 24;
            this.label17.Text = "Caixa Pagador";
            // 
            // cmDataPagamento
            // 
            this.cmDataPagamento.Location = new Point(522, 27);
            this.cmDataPagamento.MaxLength = 15;
            this.cmDataPagamento.Name = "cmDataPagamento";
            this.cmDataPagamento.Size = new Size(86, 20);
            this.cmDataPagamento.TabIndex = 15;
            this.cmDataPagamento.TabStop = false;
            this.cmDataPagamento.TextAlign = HorizontalAlignment.Right;
            // 
            // cmVrAcrescimo
            // 
            this.cmVrAcrescimo.Location = new Point(522, 150);
            this.cmVrAcrescimo.MaxLength = 60;
            this.cmVrAcrescimo.Name = "cmVrAcrescimo";
            this.cmVrAcrescimo.Size = new Size(97, 20);
            this.cmVrAcrescimo.TabIndex = 21;
            this.cmVrAcrescimo.TabStop = false;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new Point(417, 150);
            this.label34.Margin = new Padding(2, 0, 2, 0);
            this.label34.Name = "label34";
            this.label34.Size = new Size(75, 15);
            this.label34.TabIndex = 20;
            this.label34.Text = "Valor Acréscimo";
            // 
            // cmVrCancelado
            // 
            this.cmVrCancelado.Location = new Point(522, 191);
            this.cmVrCancelado.MaxLength = 15;
            this.cmVrCancelado.Name = "cmVrCancelado";
            this.cmVrCancelado.Size = new Size(97, 20);
            this.cmVrCancelado.TabIndex = 23;
            this.cmVrCancelado.TabStop = false;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label36.Location = new Point(417, 191);
            this.label36.Margin = new Padding(2, 0, 2, 0);
            this.label36.Name = "label36";
            this.label36.Size = new Size(75, 15);
            this.label36.TabIndex = 22;
            this.label36.Text = "Valor Cancelado";
            // 
            // cmVrDesconto
            // 
            this.cmVrDesconto.Location = new Point(522, 109);
            this.cmVrDesconto.MaxLength = 60;
            this.cmVrDesconto.Name = "cmVrDesconto";
            this.cmVrDesconto.Size = new Size(97, 20);
            this.cmVrDesconto.TabIndex = 19;
            this.cmVrDesconto.TabStop = false;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new Point(417, 27);
            this.label37.Name = "label37";
            this.label37.Size = new Size(74, 15);
            this.label37.TabIndex = 14;
            this.label37.Text = "Data Pagamento";
            // 
            // cmVrPago
            // 
            this.cmVrPago.Location = new Point(522, 68);
            this.cmVrPago.MaxLength = 15;
            this.cmVrPago.Name = "cmVrPago";
            this.cmVrPago.Size = new Size(86, 20);
            this.cmVrPago.TabIndex = 17;
            this.cmVrPago.TabStop = false;
            this.cmVrPago.TextAlign = HorizontalAlignment.Right;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new Point(417, 68);
            this.label38.Name = "label38";
            this.label38.Size = new Size(52, 15);
            this.label38.TabIndex = 16;
            this.label38.Text = "Valor Pago";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label39.Location = new Point(417, 109);
            this.label39.Margin = new Padding(2, 0, 2, 0);
            this.label39.Name = "label39";
            this.label39.Size = new Size(69, 15);
            this.label39.TabIndex = 18;
            this.label39.Text = "Valor Desconto";
            // 
            // cmEmitido
            // 
            this.cmEmitido.Location = new Point(122, 232);
            this.cmEmitido.MaxLength = 15;
            this.cmEmitido.Name = "cmEmitido";
            this.cmEmitido.Size = new Size(120, 20);
            this.cmEmitido.TabIndex = 11;
            this.cmEmitido.TabStop = false;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new Point(17, 232);
            this.label26.Margin = new Padding(2, 0, 2, 0);
            this.label26.Name = "label26";
            this.label26.Size = new Size(42, 15);
            this.label26.TabIndex = 10;
            this.label26.Text = "Emitido?";
            // 
            // cmVencOriginal
            // 
            this.cmVencOriginal.Location = new Point(122, 27);
            this.cmVencOriginal.MaxLength = 15;
            this.cmVencOriginal.Name = "cmVencOriginal";
            this.cmVencOriginal.Size = new Size(120, 20);
            this.cmVencOriginal.TabIndex = 1;
            this.cmVencOriginal.TabStop = false;
            this.cmVencOriginal.TextAlign = HorizontalAlignment.Right;
            // 
            // cmSituacao
            // 
            this.cmSituacao.Location = new Point(122, 150);
            this.cmSituacao.MaxLength = 60;
            this.cmSituacao.Name = "cmSituacao";
            this.cmSituacao.Size = new Size(120, 20);
            this.cmSituacao.TabIndex = 7;
            this.cmSituacao.TabStop = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new Point(17, 150);
            this.label13.Margin = new Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new Size(42, 15);
            this.label13.TabIndex = 6;
            this.label13.Text = "Situação";
            // 
            // cmLiberacao
            // 
            this.cmLiberacao.Location = new Point(122, 273);
            this.cmLiberacao.MaxLength = 10;
            this.cmLiberacao.Name = "cmLiberacao";
            this.cmLiberacao.Size = new Size(120, 20);
            this.cmLiberacao.TabIndex = 13;
            this.cmLiberacao.TabStop = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new Point(17, 273);
            this.label18.Margin = new Padding(2, 0, 2, 0);
            this.label18.Name = "label18";
            this.label18.Size = new Size(47, 15);
            this.label18.TabIndex = 12;
            this.label18.Text = "Liberação";
            // 
            // cmMotivo
            // 
            this.cmMotivo.Location = new Point(122, 191);
            this.cmMotivo.MaxLength = 15;
            this.cmMotivo.Name = "cmMotivo";
            this.cmMotivo.Size = new Size(120, 20);
            this.cmMotivo.TabIndex = 9;
            this.cmMotivo.TabStop = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new Point(17, 191);
            this.label19.Margin = new Padding(2, 0, 2, 0);
            this.label19.Name = "label19";
            this.label19.Size = new Size(35, 15);
            this.label19.TabIndex = 8;
            this.label19.Text = "Motivo";
            // 
            // cmNota
            // 
            this.cmNota.Location = new Point(122, 109);
            this.cmNota.MaxLength = 60;
            this.cmNota.Name = "cmNota";
            this.cmNota.Size = new Size(120, 20);
            this.cmNota.TabIndex = 5;
            this.cmNota.TabStop = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new Point(17, 27);
            this.label20.Name = "label20";
            this.label20.Size = new Size(62, 15);
            this.label20.TabIndex = 0;
            this.label20.Text = "Venc Original";
            // 
            // cmVrOriginal
            // 
            this.cmVrOriginal.Location = new Point(122, 68);
            this.cmVrOriginal.MaxLength = 15;
            this.cmVrOriginal.Name = "cmVrOriginal";
            this.cmVrOriginal.Size = new Size(120, 20);
            this.cmVrOriginal.TabIndex = 3;
            this.cmVrOriginal.TabStop = false;
            this.cmVrOriginal.TextAlign = HorizontalAlignment.Right;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new Point(17, 68);
            this.label23.Name = "label23";
            this.label23.Size = new Size(62, 15);
            this.label23.TabIndex = 2;
            this.label23.Text = "Valor Original";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new Point(17, 109);
            this.label27.Margin = new Padding(2, 0, 2, 0);
            this.label27.Name = "label27";
            this.label27.Size = new Size(26, 15);
            this.label27.TabIndex = 4;
            this.label27.Text = "Nota";
            // 
            // cmSair
            // 
            this.cmSair.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
            this.cmSair.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmSair.Location = new Point(380, 476);
            this.cmSair.Margin = new Padding(2, 3, 2, 3);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new Size(67, 46);
            this.cmSair.TabIndex = 10;
            this.cmSair.Text = "Sair";
            this.cmSair.TextAlign = ContentAlignment.MiddleRight;
            this.cmSair.UseVisualStyleBackColor = true;
            this.cmSair.Click += new EventHandler(this.cmSair_Click);
            // 
            // cmExcluir
            // 
            this.cmExcluir.Image = global::Visao.Properties.Resources.Excluir;
            this.cmExcluir.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmExcluir.Location = new Point(312, 476);
            this.cmExcluir.Margin = new Padding(2, 3, 2, 3);
            this.cmExcluir.Name = "cmExcluir";
            this.cmExcluir.Size = new Size(67, 46);
            this.cmExcluir.TabIndex = 9;
            this.cmExcluir.Text = "Excluir";
            this.cmExcluir.TextAlign = ContentAlignment.MiddleRight;
            this.cmExcluir.UseVisualStyleBackColor = true;
            this.cmExcluir.Click += new EventHandler(this.cmExcluir_Click);
            // 
            // cmEditar
            // 
            this.cmEditar.Image = global::Visao.Properties.Resources.Incluir;
            this.cmEditar.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmEditar.Location = new Point(244, 476);
            this.cmEditar.Margin = new Padding(2, 3, 2, 3);
            this.cmEditar.Name = "cmEditar";
            this.cmEditar.Size = new Size(67, 46);
            this.cmEditar.TabIndex = 8;
            this.cmEditar.Text = "Editar";
            this.cmEditar.TextAlign = ContentAlignment.MiddleRight;
            this.cmEditar.UseVisualStyleBackColor = true;
            this.cmEditar.Click += new EventHandler(this.cmEditar_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new Point(10, 21);
            this.label8.Margin = new Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new Size(26, 15);
            this.label8.TabIndex = 0;
            this.label8.Text = "Filial";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new Point(10, 73);
            this.label9.Margin = new Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new Size(38, 15);
            this.label9.TabIndex = 4;
            this.label9.Text = "Parcela";
            // 
            // cmSituaçãoNome
            // 
            this.cmSituaçãoNome.AutoSize = true;
            this.cmSituaçãoNome.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmSituaçãoNome.Location = new Point(155, 73);
            this.cmSituaçãoNome.Margin = new Padding(2, 0, 2, 0);
            this.cmSituaçãoNome.Name = "cmSituaçãoNome";
            this.cmSituaçãoNome.Size = new Size(42, 15);
            this.cmSituaçãoNome.TabIndex = 6;
            this.cmSituaçãoNome.Text = "Situação";
            this.cmSituaçãoNome.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cmFiliais
            // 
            this.cmFiliais.DisplayMember = "None";
            this.cmFiliais.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmFiliais.FlatStyle = FlatStyle.System;
            this.cmFiliais.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmFiliais.FormattingEnabled = true;
            this.cmFiliais.Location = new Point(89, 18);
            this.cmFiliais.Margin = new Padding(2, 3, 2, 3);
            this.cmFiliais.Name = "cmFiliais";
            this.cmFiliais.Size = new Size(101, 23);
            this.cmFiliais.TabIndex = 1;
            this.cmFiliais.Leave += new EventHandler(this.cmFilial_Leave);
            // 
            // fmCPagar
            // 
            this.AutoScaleDimensions = new SizeF(5F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(706, 530);
            this.Controls.Add(this.cmFiliais);
            this.Controls.Add(this.cmSituaçãoNome);
            this.Controls.Add(this.cmParcela);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tabLancamento);
            this.Controls.Add(this.cmNumero);
            this.Controls.Add(this.cmFuncoes);
            this.Controls.Add(this.cmSair);
            this.Controls.Add(this.cmExcluir);
            this.Controls.Add(this.cmEditar);
            this.Controls.Add(this.label1);
            this.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new Padding(2, 3, 2, 3);
            this.Name = "fmCPagar";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Contas a Pagar";
            this.Load += new EventHandler(this.fmCPagar_Load);
            this.KeyDown += new KeyEventHandler(this.fmCPagar_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.fmCPagar_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabLancamento.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label label1;
        private Button cmEditar;
        private Button cmExcluir;
        private Button cmSair;
        private ComboBox cmFuncoes;
        private TextBox cmNumero;
        private ToolTip cmTip;
        private ErrorProvider cmErro;
        private TabControl tabLancamento;
        private TabPage cmTab;
        private TextBox cmClifor;
        private Label label22;
        private Label label15;
        private ComboBox cmEspecie;
        private Label label14;
        private ComboBox cmNatureza;
        private Label label4;
        private ComboBox cmPosicao;
        private Label label2;
        private Label label3;
        private ComboBox cmCCusto;
        private TextBox cmTexto;
        private Label label30;
        private DateTimePicker cmVencimento;
        private TextBox cmDocumento;
        private Label label5;
        private TextBox cmParcela;
        private Label label9;
        private Label label8;
        private TextBox cmValor;
        private Label label11;
        private TextBox cmCodigoBarra;
        private Label label12;
        private TabPage tabPage1;
        private TextBox cmSituacao;
        private Label label13;
        private TextBox cmLiberacao;
        private Label label18;
        private TextBox cmMotivo;
        private Label label19;
        private TextBox cmNota;
        private Label label20;
        private TextBox cmVrOriginal;
        private Label label23;
        private Label label27;
        private Label cmSituaçãoNome;
        private Label cmCliforNome;
        private Label label33;
        private TextBox cmTic;
        private Label label32;
        private TextBox cmNumExterno;
        private Label label31;
        private TextBox cmBordero;
        private Label label29;
        private TextBox cmMultaAtraso;
        private Label label28;
        private TextBox cmComissao;
        private Label label25;
        private TextBox cmDiasPermanencia;
        private Label label24;
        private TextBox cmTaxaAdminist;
        private Label label6;
        private Label label16;
        private ComboBox cmVendedores;
        private Label label10;
        private ComboBox cmCarteira;
        private TextBox cmTaxaPermanencia;
        private Label label7;
        private TextBox cmCaixa;
        private Label label17;
        private TextBox cmDataPagamento;
        private TextBox cmVrAcrescimo;
        private Label label34;
        private TextBox cmVrCancelado;
        private Label label36;
        private TextBox cmVrDesconto;
        private Label label37;
        private TextBox cmVrPago;
        private Label label38;
        private Label label39;
        private TextBox cmEmitido;
        private Label label26;
        private TextBox cmVencOriginal;
        private ComboBox cmPadrao;
        private ComboBox cmFiliais;
    }
}
