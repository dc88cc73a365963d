/*
 * Creates and starts a work order for a product in one action. Leaving the product field looks up
 * the product's name and marks products without engineering. "Produzir" checks the quantity and
 * date, fills a new ProdOS from the next code and the typed fields, generates the order, checks it
 * and includes it. It then reads the stored order back, activates each phase and lists every
 * phase's inputs in the grid. Errors from the activations are gathered into one message shown
 * after the order is stored.
 */
using System;
using System.Windows.Forms;
using Framework;
using Modelo.Cadastro;
using Modelo.Producao;
using Persistencia.Cadastro;
using Persistencia.Producao;
using Visao.Cadastro;

namespace Visao.Producao
{
    /// <summary>
    /// Express production: the work order path in one step. "Produzir" takes the next order code,
    /// generates the order from the product's engineering for the quantity and lot typed
    /// (ProdOSDAL Inicializar, GerarOS), includes it, and activates each of its phases
    /// (ProdOSDAL.Execucao), which posts the requisition of their inputs.
    /// </summary>
    public partial class FmProdExpressa : Form
    {
        Permissao permissao = new Permissao();
        /// <summary>
        /// Used only for its lookup settings in Pesquisa; product reads go through the static
        /// ProdutoDAL.Ler.
        /// </summary>
        ProdutoDAL produtoDal = new ProdutoDAL();

        public FmProdExpressa()
        {
            InitializeComponent();
        }

        private void FmProdExpressa_Load(object sender, EventArgs e)
        {
            cmFuncoes.DataSource = new KeyValue<string, string>[]
            {
                new KeyValue<string, string>("+ Funções ", "."),
                new KeyValue<string, string>("Pesquisar e Listar ", "Pesquisar")
            };
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";

            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                PermissaoDAL.Ler(Comum.OperadorGrupo, Name, permissao);
            }
            // Only the include right enables production, since each click creates a new order.
            cmEditar.Enabled = permissao.Incluir.Equals("S");
            cmNome.Text = "Produção expressa";
            cmData.Text = DateTime.Today.ToShortDateString();
            foreach (string nome in new[] { "Fase", "Ordem", "Produto", "Nome", "Quantidade" })
            {
                // The column order matches the values added per row in cmEditar_Click.
                cmInsumos.Columns[cmInsumos.Columns.Add(nome, nome)].Width = 110;
            }
        }

        private void FmProdExpressa_KeyPress(object sender, KeyPressEventArgs e)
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

        private void FmProdExpressa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }

        private void cmProduto_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 searches from the product field; F11 and F12 search from anywhere.
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

        private void cmProduto_Leave(object sender, EventArgs e)
        {
            // Clears the previous mark first, so a valid product leaves none.
            cmErro.SetError(cmProduto, "");
            Produto produto = new Produto();
            produto.Codigo = cmProduto.Text;
            // An empty result from Ler means the product was found and its Nome filled; any other
            // result blanks the name.
            cmProdutoNome.Text = ProdutoDAL.Ler(produto).Equals("") ? produto.Nome : "";
            // The mark does not stop focus from leaving the field.
            if (!ProdOSDAL.ConsistirEngenharia(cmProduto.Text).Equals(""))
            {
                cmErro.SetError(cmProduto, "Produto sem engenharia.");
            }
        }

        private void cmEditar_Click(object sender, EventArgs e)
        {
            try
            {
                // Each check returns error text or an empty string; the order is built only when
                // both are empty.
                string erro = ProdOSDAL.ConsistirQuantidade(cmQuantidade.Text) + ProdOSDAL.ConsistirDataPrevistaInicio(cmData.Text);
                ProdOS os = new ProdOS();
                if (erro.Equals(""))
                {
                    // The fields below are assigned after Inicializar, so they hold the typed
                    // values.
                    ProdOSDAL.Inicializar(os);
                    // The next order code for Comum.CodFilial is taken at the moment of the click.
                    os.Codigo = ProdOSDAL.GetProximo(Comum.CodFilial);
                    os.Nome = cmNome.Text;
                    os.Produto.Codigo = cmProduto.Text;
                    os.Quantidade = decimal.Parse(cmQuantidade.Text);
                    os.Lote = cmLote.Text;
                    os.DataPrevistaInicio = DateTime.Parse(cmData.Text);
                    // Start and end are the same day, so the whole order is planned for the typed
                    // date.
                    os.DataPrevistaTermino = os.DataPrevistaInicio;
                    erro = ProdOSDAL.GerarOS(os);
                }
                if (erro.Equals(""))
                {
                    // Fills os.Produto before the order check; the code is then assigned again
                    // from the text field.
                    ProdutoDAL.Ler(os.Produto);
                    os.Produto.Codigo = cmProduto.Text;
                    erro = ProdOSDAL.Consistir(os);
                }
                if (!erro.Equals(""))
                {
                    MessageBox.Show("Consistência " + erro, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // From here on the order is stored; later errors are reported, but the order
                // remains.
                ProdOSDAL.Incluir(os);

                // Each phase of the order just included is activated.
                ProdOS lida = new ProdOS();
                lida.Codigo = os.Codigo;
                // The phases come from the stored order, so their Seq and Status are those
                // ProdOSDAL.Ler returns, not those of the in-memory os.
                ProdOSDAL.Ler(lida);
                foreach (ProdOSFase fase in lida.Fases)
                {
                    ProdDinamica din = new ProdDinamica();
                    din.SeqOS = lida.Seq;
                    din.SeqFase = fase.Seq;
                    din.CodFase = fase.CodigoFase;
                    din.Produto = fase.Produto;
                    din.Lote = lida.Lote;
                    din.StatusAnterior = fase.Status;
                    // Every phase is set to AB whatever its current status, and errors are
                    // appended, so a failing phase does not stop the rest; with two phases and the
                    // second failing, the message names the included order and then that error.
                    din.StatusAtual = "AB";
                    erro += ProdOSDAL.Execucao(lida, din);
                }
                cmOS.Text = "OS " + lida.Codigo;
                cmInsumos.Rows.Clear();
                foreach (ProdOSFase fase in lida.Fases)
                {
                    foreach (ProdOSInsumo insumo in fase.Insumos)
                    {
                        // One row for each input of each phase, with its planned consumption.
                        cmInsumos.Rows.Add(fase.CodigoFase, insumo.Ordem, insumo.Produto.Codigo, insumo.Produto.Nome, insumo.QuantidadeConsumidaPrevista.ToString());
                    }
                }
                if (erro.Equals(""))
                {
                    MessageBox.Show("Produção lançada na OS " + lida.Codigo, "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Errors here come only from the phase activations, after the order was
                    // included.
                    MessageBox.Show("OS " + lida.Codigo + " incluída.\n" + erro, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // A failed parse lands here; an exception thrown after Incluir leaves the order
                // stored.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmFuncoes.SelectedValue != null && cmFuncoes.SelectedValue.ToString().Equals("Pesquisar"))
            {
                Pesquisa();
            }
        }

        private void Pesquisa()
        {
            FmPesquisa fmpesquisa = new FmPesquisa(produtoDal.GetNome(), produtoDal.GetTelaPermissao(), produtoDal.GetQuery(),
               produtoDal.GetLargura(), produtoDal.GetAltura());
            fmpesquisa.ShowDialog();
            // An empty return keeps the typed code; focus goes back to the product field, so
            // leaving it again runs cmProduto_Leave.
            if (!fmpesquisa.GetRetorno().Equals("")) cmProduto.Text = fmpesquisa.GetRetorno();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            fmpesquisa.Dispose();
            cmProduto.Focus();
        }
    }
}
