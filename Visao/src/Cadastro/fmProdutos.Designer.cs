using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using Modelo;

using Persistencia;
using Persistencia.Cadastro;



namespace Visao.Cadastro
{
    /// <summary>
    /// Cadastro de Produtos e Serviços
    /// </summary>
    public partial class fmProdutos : Form
    {
        //PERMISSÕES
        Persistencia.Cadastro.ProdutoDAL dal = new Persistencia.Cadastro.ProdutoDAL();
        Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();
        DataSet ds = new DataSet();

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmEditar;
        private System.Windows.Forms.Button cmExcluir;
        private System.Windows.Forms.Button cmSair;
        private System.Windows.Forms.ComboBox cmFuncoes;
        private System.Windows.Forms.TextBox cmCodigo;
        private ToolTip cmTip;

        private System.ComponentModel.IContainer components = null;
        private ErrorProvider cmErro;
        #region "CONTROLE_DE_CABEÇALHOS"
        public fmProdutos()
        {
            InitializeComponent();
        }

        #endregion
        private TabControl cmTab;
        private TabPage tabCadastro;
        private TextBox cmFornecedor;
        private TextBox cmNomeExtra;
        private TextBox cmNome;
        private TextBox cmQPorEmbalagem;
        private TextBox cmPrecoVenda1;
        private Label label24;
        private Label label20;
        private Label label15;
        private ComboBox cmNatureza;
        private Label label14;
        private ComboBox cmStatus;
        private Label label5;
        private Label label4;
        private ComboBox cmUnidade;
        private Label label3;
        private Label label2;
        private Label cmFornecedorNome;
        private Label label26;
        private ComboBox cmGrupo;
        private TabPage tabEstoque;
        private TextBox cmPrecoVenda3;
        private Label label41;
        private TextBox cmPrecoVenda2;
        private Label label40;
        private ComboBox cmGrupoPrecos;
        private Label label38;
        private ComboBox cmTipo;
        private Label label37;
        private TextBox cmTexto;
        private Label label50;
        private TextBox cmPrecoVenda4;
        private Label label53;
        private ListView cmFichaFinanceira;
        private Button cmPesquisarFichaFinanceira;
        private Label label56;
        private DateTimePicker cmDesde;
        private CheckBox cmAberto;
        private CheckBox cmLiquidado;
        private CheckBox cmAPagar;
        private CheckBox cmAReceber;
        private Label cmLimiteDisponivel;
        private Label label73;
        private Label cmPagarAtraso;
        private Label label71;
        private Label cmPagarAberto;
        private Label label69;
        private Label cmReceberAtraso;
        private Label label67;
        private Label cmReceberAberto;
        private Label label65;
        private Label cmMorAtrasoFinanceiro;
        private Label label63;
        private Label cmAtrasoMedioFinanceiro;
        private Label label61;
        private Label cmNumCompras;
        private Label label59;
        private Label cmRendaFinanceira;
        private Label label57;
        private TabPage tabExtrato;
        private Button button1;
        private Label label84;
        private DateTimePicker cmDesdeExtrato;
        private CheckBox cmCompra;
        private CheckBox cmVenda;
        private ListView cmExtrato;
        private TabPage tabFiscal;
        private TabPage tabTributacao;
        private TabPage tabEstoquesLocais;
        private TabPage tabConcorrencia;
        private TabPage tabMix;
        private TabPage tabPerfil;
        private TabPage tabAlternativo;

        private Label cmMesmoPrecoNome;
        private TextBox cmMesmoPreco;
        private Label label34;
        private Label cmMarcaNome;
        private TextBox cmMarca;
        private Label label7;
        private ListView cmSaldos;
        private TextBox cmGTIN;
        private Label label17;
        private TextBox cmDiasValidade;
        private Label label16;
        private TextBox cmPrazoEntrega;
        private Label label13;
        private TextBox cmFracao;
        private Label label12;
        private TextBox cmVolume;
        private Label label11;
        private TextBox cmPesoBruto;
        private Label label10;
        private TextBox cmPeso;
        private Label label9;
        private GroupBox cmControles;
        private CheckBox cmGuelta;
        private CheckBox cmEstocavel;
        private CheckBox cmWMS;
        private CheckBox cmGrade;
        private CheckBox cmPesavel;
        private CheckBox cmSerie;
        private CheckBox cmPecas;
        private CheckBox cmLote;
        private ComboBox cmGrupoImpostos;
        private Label label36;
        private TextBox cmNCMReduzida;
        private Label label30;
        private TextBox cmNCM;
        private Label label28;
        private TextBox cmExtIPI;
        private Label label39;
        private ComboBox cmCSTEntradaCOFINS;
        private ComboBox cmCSTEntradaPIS;
        private ComboBox cmCSTEntradaIPI;
        private ComboBox cmCSTSaidaIPI;
        private Label label33;
        private Label label25;
        private Label label23;
        private Label label22;
        private Label label21;
        private Label label19;
        private Label label18;
        private ComboBox cmCSTEntradaICMS;
        private ComboBox cmCSTSaidaICMS;
        private Label label46;
        private Label label45;
        private ComboBox cmTotalizador;
        private ComboBox cmCSTSaidaPIS;
        private ComboBox cmCSTSaidaCOFINS;
        private TextBox cmNatRecPISCOFINS;

        private void fmProdutos_Load(object sender, EventArgs e)
        {

            //Opções das funções
            var lCons1 = new[] { new { nome = "+ Funções ", codigo = "." }, new { nome = "Pesquisar e Listar ", codigo = "Pesquisar" }, new { nome = "Códigos Alternativos", codigo = "Códigos" }, new { nome = "Grupos", codigo = "Grupos" }, new { nome = "Marcas", codigo = "Marcas" } };
            cmFuncoes.DataSource = lCons1;
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";

            #region "ALIVIANDO_O_TOOLBAR"
#if ! DEBUG
            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))     //Se não tiver liberação total
            {
                Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmProdutos", permissao);
            }
#endif
            #endregion

            //Criando colunas dos grids do form
            #region "ESTOQUE_LOCAL"
            cmSaldos.Columns.Clear();
            cmSaldos.Items.Clear();
            cmSaldos.Columns.Add("Filial", 160, HorizontalAlignment.Left);
            cmSaldos.Columns.Add("Saldo", 90, HorizontalAlignment.Right);
            cmSaldos.Columns.Add("Líquido", 90, HorizontalAlignment.Right);
            #endregion

            #region "TRIBUTAÇÃO"
            cmTributacao.Columns.Clear();
            cmTributacao.Items.Clear();
            cmTributacao.Columns.Add("Prioridade", 60, HorizontalAlignment.Left);
            cmTributacao.Columns.Add("Fato", 50, HorizontalAlignment.Left);
            cmTributacao.Columns.Add("Transação", 65, HorizontalAlignment.Left);
            cmTributacao.Columns.Add("Filial", 55, HorizontalAlignment.Left);
            cmTributacao.Columns.Add("TipoNota", 65, HorizontalAlignment.Left);
            cmTributacao.Columns.Add("Agente", 65, HorizontalAlignment.Left);
            cmTributacao.Columns.Add("TipoAgente", 65, HorizontalAlignment.Left);
            cmTributacao.Columns.Add("Gr Imp Ag", 75, HorizontalAlignment.Left);
            cmTributacao.Columns.Add("UF Agente", 75, HorizontalAlignment.Left);
            cmTributacao.Columns.Add("CFOP", 55, HorizontalAlignment.Left);
            cmTributacao.Columns.Add("Natureza", 65, HorizontalAlignment.Left);
            cmTributacao.Columns.Add("Origem", 55, HorizontalAlignment.Left);
            cmTributacao.Columns.Add("Destino", 55, HorizontalAlignment.Left);
            cmTributacao.Columns.Add("Trib PDV", 65, HorizontalAlignment.Left);
            #endregion

            #region "ALTERNATIVOS"

            cmAlternativos.Columns.Add("Código", 90, HorizontalAlignment.Left);
            cmAlternativos.Columns.Add("Nome", 250, HorizontalAlignment.Left);
            cmAlternativos.Columns.Add("Un.", 60, HorizontalAlignment.Left);
            cmAlternativos.Columns.Add("Tipo", 55, HorizontalAlignment.Left);
            cmAlternativos.Columns.Add("Tipo Proporção", 75, HorizontalAlignment.Left);
            cmAlternativos.Columns.Add("Proporção", 75, HorizontalAlignment.Right);
            cmAlternativos.Columns.Add("Preço Base", 75, HorizontalAlignment.Left);
            cmAlternativos.Columns.Add("Prop Preço", 75, HorizontalAlignment.Right);
            cmAlternativos.Columns.Add("Grade", 75, HorizontalAlignment.Left);
            cmAlternativos.Columns.Add("Vai PDV", 75, HorizontalAlignment.Left);
            cmAlternativos.Columns.Add("Vai Palm", 75, HorizontalAlignment.Left);
            #endregion

            #region "VISUALIZAR_NATUREZA"
            var lCons3 = new[] { new { nome = "Material", codigo = "M" }, new { nome = "Serviço", codigo = "S" } };
            cmNatureza.DataSource = lCons3;
            cmNatureza.DisplayMember = "nome";
            cmNatureza.ValueMember = "codigo";
            #endregion

            #region "STATUS"
            var lCons4 = new[] { new { nome = "Ativo", codigo = "A" }, new { nome = "Inativo", codigo = "I" } };
            cmStatus.DataSource = lCons4;
            cmStatus.DisplayMember = "nome";
            cmStatus.ValueMember = "codigo";
            #endregion
            #region "TIPO"
            var lCons5 = new[] { new { nome = "Produto de Revenda", codigo = "REV" }, new { nome = "Matéria Prima", codigo = "MAP" }, new { nome = "Produto Semi Acabado", codigo = "PSA" }, new { nome = "Material de Consumo", codigo = "CON" }, new { nome = "Serviço", codigo = "SER" }, new { nome = "Emabalgem", codigo = "EMB" }, new { nome = "Imobilizado", codigo = "IMO" }, new { nome = "Outros", codigo = "OUT" } };
            cmTipo.DataSource = lCons5;
            cmTipo.DisplayMember = "nome";
            cmTipo.ValueMember = "codigo";
            #endregion

            #region "TOTALIZADOR_CUPOM"
            var lCons6 = new[] { new { nome = "Indefinida", codigo = "X" }, new { nome = "Substituição Tributária", codigo = "F" }, new { nome = "Isento", codigo = "I" }, new { nome = "Não Incidência", codigo = "N" }, new { nome = "Tributado 7%", codigo = "T0700" }, new { nome = "Tributado 12%", codigo = "T1200" }, new { nome = "Tributado 18%", codigo = "T1800" }, new { nome = "Tributado 25%", codigo = "T2500" } };
            cmTotalizador.DataSource = lCons6;
            cmTotalizador.DisplayMember = "nome";
            cmTotalizador.ValueMember = "codigo";
            #endregion

            #region "GRUPO_FAMILIA"

            DataSet ds1 = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar(" select  Familias.Grupo + Familias.Subgrupo + Familias.Familia as Codigo,  Grupos.Nome + ' ' + Subgrupos.Nome + ' ' + Familias.Nome as Nome  from Familias, Subgrupos, Grupos  where Grupos.Grupo = Familias.Grupo   and Subgrupos.Grupo = Familias.Grupo   and Subgrupos.Subgrupo = Familias.Subgrupo ", ds1);
            cmGrupo.DataSource = ds1.Tables[0];
            cmGrupo.DisplayMember = "Nome";
            cmGrupo.ValueMember = "Codigo";
            ds1.Dispose();

            #endregion
            #region "UNIDADES_EMBALAGEM"

            DataSet ds2 = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar("select Codigo, Codigo + ' ' + Nome as Nome from Unidades", ds2);
            cmUnidade.DataSource = ds2.Tables[0];
            cmUnidade.DisplayMember = "Nome";
            cmUnidade.ValueMember = "Codigo";
            ds2.Dispose();

            #endregion
            #region "GRUPOS_PRECO"

            DataSet ds3 = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar("select Nome, Grupo from Grupos where Finalidade = 'PC' ", ds3);
            cmGrupoPrecos.DataSource = ds3.Tables[0];
            cmGrupoPrecos.DisplayMember = "Nome";
            cmGrupoPrecos.ValueMember = "Grupo";
            ds3.Dispose();

            #endregion
            #region "GRUPOS_IMPOSTO"

            DataSet ds4 = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar("select Nome, Grupo from Grupos where Finalidade = 'IM' ", ds4);
            cmGrupoImpostos.DataSource = ds4.Tables[0];
            cmGrupoImpostos.DisplayMember = "Nome";
            cmGrupoImpostos.ValueMember = "Grupo";
            ds4.Dispose();

            #endregion
            #region "CST_ICMS_E"

            DataSet ds5 = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar("select (Codigo + ' ' + Descricao) as Nome, Codigo as Codigo from CST where Imposto = 'ICMS' and EntSai = 'E' ", ds5);
            cmCSTEntradaICMS.DataSource = ds5.Tables[0];
            cmCSTEntradaICMS.DisplayMember = "Nome";
            cmCSTEntradaICMS.ValueMember = "Codigo";
            ds5.Dispose();

            #endregion
            #region "CST_ICMS_S"

            DataSet ds6 = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar("select (Codigo + ' ' + Descricao) as Nome, Codigo as Codigo from CST where Imposto = 'ICMS' and EntSai = 'S' ", ds6);
            cmCSTSaidaICMS.DataSource = ds6.Tables[0];
            cmCSTSaidaICMS.DisplayMember = "Nome";
            cmCSTSaidaICMS.ValueMember = "Codigo";
            ds6.Dispose();

            #endregion

            #region "CST_IPI_E"

            DataSet ds7 = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar("select (Codigo + ' ' + Descricao) as Nome, Codigo as Codigo from CST where Imposto = 'IPI' and EntSai = 'E' ", ds7);
            cmCSTEntradaIPI.DataSource = ds7.Tables[0];
            cmCSTEntradaIPI.DisplayMember = "Nome";
            cmCSTEntradaIPI.ValueMember = "Codigo";
            ds7.Dispose();

            #endregion
            #region "CST_IPI_S"

            DataSet ds8 = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar("select (Codigo + ' ' + Descricao) as Nome, Codigo as Codigo from CST where Imposto = 'IPI' and EntSai = 'S' ", ds8);
            cmCSTSaidaIPI.DataSource = ds8.Tables[0];
            cmCSTSaidaIPI.DisplayMember = "Nome";
            cmCSTSaidaIPI.ValueMember = "Codigo";
            ds8.Dispose();

            #endregion

            #region "CST_PIS_E"

            DataSet ds9 = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar("select (Codigo + ' ' + Descricao) as Nome, Codigo as Codigo from CST where Imposto = 'PIS' and EntSai = 'E' ", ds9);
            cmCSTEntradaPIS.DataSource = ds9.Tables[0];
            cmCSTEntradaPIS.DisplayMember = "Nome";
            cmCSTEntradaPIS.ValueMember = "Codigo";
            ds9.Dispose();
            #endregion
            #region "CST_PIS_S"

            DataSet ds10 = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar("select (Codigo + ' ' + Descricao) as Nome, Codigo as Codigo from CST where Imposto = 'PIS' and EntSai = 'S' ", ds10);
            cmCSTSaidaPIS.DataSource = ds10.Tables[0];
            cmCSTSaidaPIS.DisplayMember = "Nome";
            cmCSTSaidaPIS.ValueMember = "Codigo";
            ds10.Dispose();
            #endregion

            #region "CST_COFINS_E"

            DataSet ds11 = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar("select (Codigo + ' ' + Descricao) as Nome, Codigo as Codigo from CST where Imposto = 'COF' and EntSai = 'E' ", ds11);
            cmCSTEntradaCOFINS.DataSource = ds11.Tables[0];
            cmCSTEntradaCOFINS.DisplayMember = "Nome";
            cmCSTEntradaCOFINS.ValueMember = "Codigo";
            ds11.Dispose();

            #endregion
            #region "CST_COFINS_S"

            DataSet ds12 = new DataSet();
            Persistencia.Cadastro.PesquisaDAL.Pesquisar("select (Codigo + ' ' + Descricao) as Nome, Codigo as Codigo from CST where Imposto = 'COF' and EntSai = 'S' ", ds12);
            cmCSTSaidaCOFINS.DataSource = ds12.Tables[0];
            cmCSTSaidaCOFINS.DisplayMember = "Nome";
            cmCSTSaidaCOFINS.ValueMember = "Codigo";
            ds12.Dispose();
            #endregion
            #region "ISENÇÃO ST"
            var lCons2 = new[] { new { nome = "Sim", codigo = "S" }, new { nome = "Não", codigo = "N" } };
            CmIsencaoST.DataSource = lCons2;
            CmIsencaoST.DisplayMember = "nome";
            CmIsencaoST.ValueMember = "codigo";
            #endregion




            cmDesde.Value = DateTime.Today.AddYears(-2);
            cmDesdeExtrato.Value = DateTime.Today.AddYears(-2);
        }

        /// <summary>
        /// Eventos de teclas: Enter, Esc, F11, F12
        /// </summary>
        private void fmProdutos_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.CompareTo((Char)13) == 0)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((Char)27) == 0)
            {
                this.Close();
            }
        }

        private void fmProdutos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }

        /// <summary>
        /// Zerar erro.
        /// </summary>
        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            cmErro.SetError(this.cmCodigo, "");
        }
        private TextBox cmCodServico;
        private Label label44;
        private Label label43;
        private TextBox cmGenero;
        private Label label35;
        private TextBox cmCodEnquadramentoIPI;
        private Label label29;
        private TextBox cmCest;
        private Label label8;
        private GroupBox groupBox1;
        private Label label49;
        private ComboBox cmCSTCOFINSCupom;
        private TextBox cmAliquotaCOFINS;
        private Label label51;
        private Label label48;
        private ComboBox cmCSTPISCupom;
        private TextBox cmAliquotaPIS;
        private Label label47;
        private CheckBox checkBox1;
        private ComboBox cmCSTICMSCupom;
        private ComboBox cmEsquemaLFCupom;
        private GroupBox groupBox2;
        private Label label32;
        private Label label6;
        private ListView cmTributacao;
        private Button cmSeguir;
        private ListView cmAlternativos;
        private TextBox CmOrgaoFiscalizador;
        private Label label31;
        private ComboBox CmIsencaoST;
        private Label label27;
    }
}
