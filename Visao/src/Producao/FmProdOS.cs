/*
 * Reads, generates, edits and deletes one production work order through ProdOSDAL, keeping it in
 * the shared field os. Leaving the code box loads the order into the header and grids, or starts a
 * blank order in "Incluir" mode. "Gerar" fills os from the product's engineering, and Mostrar
 * copies os into the three grids. The Editar button calls Montar to copy the header and grids back
 * into os, then checks and saves it. Grid rows are tied to their phase only by the phase code in
 * column 0, so Montar rebuilds the phases first and then attaches each input and operation row to
 * them.
 */
using System;
using System.Collections.Generic;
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
    /// The production work order (ProdOSDAL) of the operator's branch: header, phases, and the
    /// inputs and operations of each phase, which name their phase code in the first column.
    /// "+ Funções" suggests the next code (GetProximo) and fills the phases from the product's
    /// engineering (GerarOS). The order read or generated is kept, so what the grids do not show
    /// (phase status and dates, network) is saved as it was.
    /// </summary>
    public partial class FmProdOS : Form
    {
        /// <summary>
        /// Filled in Load from the operator group's rights for this form; its Incluir, Alterar and
        /// Excluir values ("S" or not) decide whether Editar and Excluir are enabled.
        /// </summary>
        Permissao permissao = new Permissao();
        /// <summary>
        /// Used only to supply the name, query and size of the product lookup dialog opened with F1
        /// in the product box.
        /// </summary>
        ProdutoDAL produtoDal = new ProdutoDAL();
        /// <summary>
        /// Shared by the code box's Leave, Gerar, Mostrar and Montar. It is replaced on each new
        /// code, and cleared by Inicializar before a generation.
        /// </summary>
        ProdOS os = new ProdOS();
        // The code last read: Mono passes the focus through the code box when a grid cell ends its
        // edit, and leaving it unchanged must not clear the grids.
        string lido;

        public FmProdOS()
        {
            InitializeComponent();
        }

        private void FmProdOS_Load(object sender, EventArgs e)
        {
            // The first entry, with value ".", is a resting choice that matches no branch in
            // cmFuncoes_SelectedIndexChanged. Selecting the item already shown raises no change
            // event, so a function runs again only after another entry is chosen in between.
            cmFuncoes.DataSource = new KeyValue<string, string>[]
            {
                new KeyValue<string, string>("+ Funções ", "."),
                new KeyValue<string, string>("Pesquisar e Listar ", "Pesquisar"),
                new KeyValue<string, string>("Próximo Código ", "Proximo"),
                new KeyValue<string, string>("Gerar da Engenharia ", "Gerar")
            };
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";

            // When the release flag is "T", no group rights are read and permissao stays as newly
            // built.
            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                PermissaoDAL.Ler(Comum.OperadorGrupo, Name, permissao);
            }
            cmFilial.Text = Comum.CodFilial;
            // Column 7 (Status) is only displayed: Montar never reads it, and the phase keeps the
            // status it was read or generated with.
            FmProdEngenharia.Colunas(cmFases, "Fase", "Nome", "Descrição", "C.Custo", "Destino (E/P)", "Produto", "Quantidade", "Status");
            cmFases.Columns[7].ReadOnly = true;
            // Column 0 of the inputs and operations grids holds the owning phase code, which
            // Montar matches against the phases grid.
            FmProdEngenharia.Colunas(cmInsumos, "Fase", "Ordem", "Produto", "Q.Prevista", "Custo Previsto", "C.Custo", "Origem (E/P)", "% Perda");
            FmProdEngenharia.Colunas(cmOperacoes, "Fase", "Operação", "Descrição", "Minutos");
        }

        private void FmProdOS_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter moves to the next field like Tab, except inside a grid, where it keeps its
            // normal role in the grid. Escape closes the form from anywhere.
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0
                && !cmFases.ContainsFocus && !cmInsumos.ContainsFocus && !cmOperacoes.ContainsFocus)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                Close();
            }
        }

        private void FmProdOS_KeyDown(object sender, KeyEventArgs e)
        {
            // F11 and F12 open the order lookup from any control, while F1 opens it only from the
            // code box.
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }

        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            cmErro.SetError(cmCodigo, "");
        }

        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

        private void cmProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                FmPesquisa fmpesquisa = new FmPesquisa(produtoDal.GetNome(), produtoDal.GetTelaPermissao(), produtoDal.GetQuery(),
                   produtoDal.GetLargura(), produtoDal.GetAltura());
                fmpesquisa.ShowDialog();
                // An empty return means the dialog was closed without a choice, so the typed
                // product stays.
                if (!fmpesquisa.GetRetorno().Equals("")) cmProduto.Text = fmpesquisa.GetRetorno();
                fmpesquisa.Dispose();
            }
        }

        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            // Example: reading "OS1" sets lido to "OS1". A grid edit that passes focus through the
            // box with "OS1" still in it returns here, so rows being typed are not replaced.
            // Saving or deleting sets lido to null so the same code is read again.
            if (cmCodigo.Text.Equals(lido)) return;
            lido = cmCodigo.Text;
            os = new ProdOS();
            os.Codigo = cmCodigo.Text;
            // An empty string from Ler means the order was found and os now holds it, phases
            // included.
            if (ProdOSDAL.Ler(os).Equals(""))
            {
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = permissao.Alterar.Equals("S");
                cmExcluir.Enabled = permissao.Excluir.Equals("S");
                cmNome.Text = os.Nome;
                cmDescricao.Text = os.Descricao;
                cmProduto.Text = os.Produto.Codigo;
                cmProdutoNome.Text = os.Produto.Nome;
                cmQuantidade.Text = os.Quantidade.ToString();
                cmLote.Text = os.Lote;
                cmPrevInicio.Text = os.DataPrevistaInicio.ToShortDateString();
                cmPrevTermino.Text = os.DataPrevistaTermino.ToShortDateString();
                cmStatus.Text = os.StatusNome;
                Mostrar();
            }
            else
            {
                // Codigo is set again after Inicializar, so the new order carries the typed code
                // whatever Inicializar leaves in it.
                ProdOSDAL.Inicializar(os);
                os.Codigo = cmCodigo.Text;
                // An invalid code only shows a mark on the box. The form stays in "Incluir" mode,
                // and the save still goes through Consistir.
                if (!ProdOSDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(cmCodigo, "Código Inválido.");
                }
                cmStatus.Text = "";
                cmPrevInicio.Text = DateTime.Today.ToShortDateString();
                cmPrevTermino.Text = DateTime.Today.ToShortDateString();
                Mostrar();
                cmEditar.Text = "Incluir";
                cmEditar.Enabled = permissao.Incluir.Equals("S");
                cmExcluir.Enabled = false;
            }
        }

        /// <summary>
        /// Shows the phases, inputs and operations of the order held by the form.
        /// </summary>
        private void Mostrar()
        {
            // Inputs and operations are listed phase by phase in the order of os.Fases, each row
            // starting with its phase code.
            cmFases.Rows.Clear();
            cmInsumos.Rows.Clear();
            cmOperacoes.Rows.Clear();
            foreach (ProdOSFase fase in os.Fases)
            {
                cmFases.Rows.Add(fase.CodigoFase, fase.Nome, fase.Descricao, fase.CodCCusto, fase.Destino, fase.Produto.Codigo,
                    fase.Quantidade.ToString(), fase.StatusNome);
                foreach (ProdOSInsumo insumo in fase.Insumos)
                {
                    cmInsumos.Rows.Add(fase.CodigoFase, insumo.Ordem, insumo.Produto.Codigo, insumo.QuantidadeConsumidaPrevista.ToString(),
                        insumo.CustoPrevisto.ToString(), insumo.CodCCusto, insumo.Origem, insumo.PercPerda.ToString());
                }
                foreach (ProdOSOperacao operacao in fase.Operacoes)
                {
                    cmOperacoes.Rows.Add(fase.CodigoFase, operacao.Codigo, operacao.Descricao, operacao.Minutos.ToString());
                }
            }
        }

        private void cmEditar_Click(object sender, EventArgs e)
        {
            try
            {
                // The existence check is repeated here rather than trusting the mode set on Leave.
                // Example: in "Incluir" mode with an existing order, existe is true and equals
                // true, so "Já existe." is shown. In "Alterar" mode with the order gone, false
                // equals false, so "Não existe." is shown.
                bool existe = ProdOSDAL.Ler(Comum.CodFilial, cmCodigo.Text).Equals("");
                if (existe == cmEditar.Text.Equals("Incluir"))
                {
                    MessageBox.Show(existe ? "Já existe." : "Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                // Consistir runs only when Montar found no error, because Montar leaves numeric
                // fields it could not parse at their earlier values.
                string erro = Montar();
                if (erro.Equals("")) erro = ProdOSDAL.Consistir(os);
                if (!erro.Equals(""))
                {
                    MessageBox.Show("Consistência " + erro, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (existe)
                {
                    ProdOSDAL.Alterar(os);
                    MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    ProdOSDAL.Incluir(os);
                    MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Clearing lido makes the next leave of the code box reread the saved order
                // instead of keeping the edited screen.
                lido = null;
                cmCodigo.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Puts the header and the grids into the order held by the form. A phase keeps what was
        /// read or generated for its code; inputs and operations are taken from the grids.
        /// Numbers and dates are checked as text before they are read.
        /// </summary>
        private string Montar()
        {
            // Header errors return before os is touched. Grid errors are collected in erro while
            // the rows are still copied, so all row messages come back together.
            string erro = ProdOSDAL.ConsistirQuantidade(cmQuantidade.Text)
                + ProdOSDAL.ConsistirDataPrevistaInicio(cmPrevInicio.Text) + ProdOSDAL.ConsistirDataPrevistaTermino(cmPrevTermino.Text);
            if (!erro.Equals("")) return erro;
            os.Codigo = cmCodigo.Text;
            os.Nome = cmNome.Text;
            os.Descricao = cmDescricao.Text;
            os.Produto = Produto(cmProduto.Text);
            os.Quantidade = decimal.Parse(cmQuantidade.Text);
            os.Lote = cmLote.Text;
            os.DataPrevistaInicio = DateTime.Parse(cmPrevInicio.Text);
            os.DataPrevistaTermino = DateTime.Parse(cmPrevTermino.Text);

            List<ProdOSFase> fases = new List<ProdOSFase>();
            foreach (DataGridViewRow linha in cmFases.Rows)
            {
                if (linha.IsNewRow) continue;
                // The phase is looked up in the old os.Fases before os.Fases is replaced. A phase
                // whose code is still present keeps its status, dates and other fields not shown
                // in the grid. A new code starts from a fresh ProdOSFase.
                ProdOSFase fase = Fase(os.Fases, Celula(linha, 0)) ?? new ProdOSFase();
                fase.CodigoFase = Celula(linha, 0);
                fase.Nome = Celula(linha, 1);
                fase.Descricao = Celula(linha, 2);
                fase.CodCCusto = Celula(linha, 3);
                fase.Destino = Celula(linha, 4);
                fase.Produto = Produto(Celula(linha, 5));
                string quantidade = ProdOSDAL.ConsistirQuantidade(Celula(linha, 6));
                if (quantidade.Equals("")) fase.Quantidade = decimal.Parse(Celula(linha, 6));
                erro += quantidade;
                // Inputs and operations are cleared because the grids below are the whole list for
                // each phase.
                fase.Insumos.Clear();
                fase.Operacoes.Clear();
                fases.Add(fase);
            }
            os.Fases = fases;
            foreach (DataGridViewRow linha in cmInsumos.Rows)
            {
                if (linha.IsNewRow) continue;
                ProdOSInsumo insumo = new ProdOSInsumo();
                insumo.Ordem = Celula(linha, 1);
                insumo.Produto = Produto(Celula(linha, 2));
                insumo.CodCCusto = Celula(linha, 5);
                insumo.Origem = Celula(linha, 6);
                string numeros = ProdOSDAL.ConsistirQuantidade(Celula(linha, 3)) + ProdOSDAL.ConsistirCusto(Celula(linha, 4))
                    + ProdOSDAL.ConsistirPercPerda(Celula(linha, 7));
                if (numeros.Equals(""))
                {
                    insumo.QuantidadeConsumidaPrevista = decimal.Parse(Celula(linha, 3));
                    insumo.CustoPrevisto = decimal.Parse(Celula(linha, 4));
                    insumo.PercPerda = decimal.Parse(Celula(linha, 7));
                }
                // The phase is found in the list just built. A row naming a code with no phase row
                // is not attached, and ConsistirFase adds its message to erro.
                ProdOSFase fase = Fase(os.Fases, Celula(linha, 0));
                erro += numeros + ProdOSDAL.ConsistirFase(os, Celula(linha, 0));
                if (fase != null) fase.Insumos.Add(insumo);
            }
            foreach (DataGridViewRow linha in cmOperacoes.Rows)
            {
                if (linha.IsNewRow) continue;
                ProdOSOperacao operacao = new ProdOSOperacao();
                operacao.Codigo = Celula(linha, 1);
                operacao.Descricao = Celula(linha, 2);
                string minutos = ProdOSDAL.ConsistirMinutos(Celula(linha, 3));
                if (minutos.Equals("")) operacao.Minutos = decimal.Parse(Celula(linha, 3));
                ProdOSFase fase = Fase(os.Fases, Celula(linha, 0));
                erro += minutos + ProdOSDAL.ConsistirFase(os, Celula(linha, 0));
                if (fase != null) fase.Operacoes.Add(operacao);
            }
            return erro;
        }

        private static string Celula(DataGridViewRow linha, int coluna)
        {
            // Prefixing "" turns a null cell value, such as a cell never typed in, into "" before
            // Trim, so callers never see null.
            return ("" + linha.Cells[coluna].Value).Trim();
        }

        private static ProdOSFase Fase(IList<ProdOSFase> fases, string codigo)
        {
            foreach (ProdOSFase fase in fases)
            {
                // The comparison is exact and case-sensitive on the trimmed code, and the first
                // phase with that code is returned.
                if (fase.CodigoFase.Equals(codigo)) return fase;
            }
            return null;
        }

        /// <summary>
        /// The product read by its code (Seq stays "" when there is no such product).
        /// </summary>
        private static Produto Produto(string codigo)
        {
            Produto produto = new Produto();
            produto.Codigo = codigo;
            ProdutoDAL.Ler(produto);
            // Codigo is set back to the typed value after Ler, so an unknown product still keeps
            // the code that was entered.
            produto.Codigo = codigo;
            return produto;
        }

        private void cmExcluir_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Only the code is set on the order to delete. The grids and header stay on
                    // screen until the code box is left again, and because lido is null that leave
                    // rereads the code.
                    ProdOS excluir = new ProdOS();
                    excluir.Codigo = cmCodigo.Text;
                    ProdOSDAL.Excluir(excluir);
                    lido = null;
                    MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                cmCodigo.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Binding the DataSource in Load can raise this event before the value member is set.
            // The null check, and values that match no branch, keep that first event from doing
            // anything.
            if (cmFuncoes.SelectedValue == null) return;
            string escolha = cmFuncoes.SelectedValue.ToString();
            if (escolha.Equals("Pesquisar"))
            {
                Pesquisa();
            }
            if (escolha.Equals("Proximo"))
            {
                // The suggested code is put in the box and focused, so leaving the box runs the
                // normal read, which sets up "Incluir" mode when the code is not yet used.
                cmCodigo.Text = ProdOSDAL.GetProximo(Comum.CodFilial);
                cmCodigo.Focus();
            }
            if (escolha.Equals("Gerar"))
            {
                // The phases of the product's engineering, scaled to the quantity typed.
                string erro = ProdOSDAL.ConsistirQuantidade(cmQuantidade.Text)
                    + ProdOSDAL.ConsistirDataPrevistaInicio(cmPrevInicio.Text) + ProdOSDAL.ConsistirDataPrevistaTermino(cmPrevTermino.Text);
                if (erro.Equals(""))
                {
                    // The held order is reset before generating, so phases from an earlier read do
                    // not mix with the generated ones. On error, the grids keep what they showed
                    // before.
                    ProdOSDAL.Inicializar(os);
                    os.Produto.Codigo = cmProduto.Text;
                    os.Quantidade = decimal.Parse(cmQuantidade.Text);
                    os.DataPrevistaInicio = DateTime.Parse(cmPrevInicio.Text);
                    os.DataPrevistaTermino = DateTime.Parse(cmPrevTermino.Text);
                    erro = ProdOSDAL.GerarOS(os);
                }
                if (!erro.Equals(""))
                {
                    MessageBox.Show(erro, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                Mostrar();
            }
        }

        private void Pesquisa()
        {
            // ProdOSDAL has no search members: the lookup lists the orders.
            FmPesquisa fPesquisa = new FmPesquisa("Ordens de Produção", Name,
                "select Codigo, Nome, Filial, Estatus as Status, Lote from PcpOS order by Codigo", 500, 400);
            fPesquisa.ShowDialog();
            // Only the code is filled in and focused; the order itself is read when the box is
            // left.
            if (!fPesquisa.GetRetorno().Equals(""))
            {
                cmCodigo.Text = fPesquisa.GetRetorno();
                cmCodigo.Focus();
            }
            fPesquisa.Dispose();
        }
    }
}
