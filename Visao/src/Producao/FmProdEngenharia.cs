/*
 * Windows form for reading, creating, changing and deleting a product's production engineering.
 * Leaving the code box reads the engineering into the header fields and three grids, and inputs
 * and operations are flattened into their own grids keyed by phase code. The edit and delete
 * buttons both go through Confirmar, which checks again whether the engineering exists, rebuilds
 * it from the screen with Montar, validates it and writes it through ProdEngenhariaDAL. The field
 * lido links the two paths: it blocks a reload when the code has not changed, and it is set back
 * to null after each write so the next leave reads the stored state again.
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
    /// A product's production engineering (ProdEngenhariaDAL): the header (batch, base quantity),
    /// its phases, and the inputs and operations of each phase, which name their phase code in
    /// the first column. Leaving the product code reads the engineering; the edit button's caption
    /// ("Incluir" or "Alterar") decides the operation.
    /// </summary>
    public partial class FmProdEngenharia : Form
    {
        /// <summary>
        /// Permission flags for the operator's group on this form. They are read only when the
        /// operator's release is not "T"; otherwise they keep their constructed values. Their
        /// Incluir, Alterar and Excluir values enable a button only when they equal "S".
        /// </summary>
        Permissao permissao = new Permissao();
        /// <summary>
        /// This instance is used only for the F1 product lookup; product reads elsewhere go through
        /// the static ProdutoDAL.Ler.
        /// </summary>
        ProdutoDAL produtoDal = new ProdutoDAL();
        // The code last read: Mono passes the focus through the code box when a grid cell ends its
        // edit, and leaving it unchanged must not clear the grids.
        string lido;

        public FmProdEngenharia()
        {
            InitializeComponent();
        }

        private void FmProdEngenharia_Load(object sender, EventArgs e)
        {
            // The value column drives cmFuncoes_SelectedIndexChanged, which acts only on
            // "Pesquisar" and "Insumos". The "." entry is just the combo's caption.
            cmFuncoes.DataSource = new KeyValue<string, string>[]
            {
                new KeyValue<string, string>("+ Funções ", "."),
                new KeyValue<string, string>("Pesquisar e Listar ", "Pesquisar"),
                new KeyValue<string, string>("Insumos para produzir ", "Insumos")
            };
            // Binding finds these members by property name, so they must match KeyValue's property
            // names.
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";

            // Operators whose release is "T" skip the permission read.
            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                PermissaoDAL.Ler(Comum.OperadorGrupo, Name, permissao);
            }

            // The order of the columns fixes the cell indexes that cmCodigo_Leave and Montar use.
            // For example, a phase's quantity is at 6, its adjustment factor at 7 and its report
            // model at 8. In every grid, column 0 is the phase code.
            Colunas(cmFases, "Fase", "Nome", "Descrição", "C.Custo", "Destino (E/P)", "Produto Gerado", "Quantidade", "Fator Ajuste", "Modelo Relatório");
            Colunas(cmInsumos, "Fase", "Ordem", "Produto", "Quantidade", "C.Custo", "Qtd. (V/F)", "Origem (E/P)", "% Perda");
            Colunas(cmOperacoes, "Fase", "Operação", "Descrição", "Minutos");
        }

        /// <summary>
        /// Adds the named columns to a grid, 75 wide; FmProdOS lays its grids out with it too.
        /// </summary>
        internal static void Colunas(DataGridView grade, params string[] nomes)
        {
            foreach (string nome in nomes)
            {
                // Columns.Add returns the index of the new column, and that index is used to set
                // its width.
                grade.Columns[grade.Columns.Add(nome, nome)].Width = 75;
            }
        }

        private void FmProdEngenharia_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter moves on like Tab outside the grids; Esc closes the form.
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0
                && !cmFases.ContainsFocus && !cmInsumos.ContainsFocus && !cmOperacoes.ContainsFocus)
            {
                // Marking the key handled keeps the Enter itself from reaching the control before
                // the Tab is sent. Inside a grid, Enter is left to the grid.
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                Close();
            }
        }

        private void FmProdEngenharia_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }

        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            // Entering the box clears any "Produto Inválido." mark left by the previous read.
            cmErro.SetError(cmCodigo, "");
        }

        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                // If the dialog returns empty, the code is left as it was. A chosen code is only
                // loaded when focus leaves the box and cmCodigo_Leave runs.
                FmPesquisa fmpesquisa = new FmPesquisa(produtoDal.GetNome(), produtoDal.GetTelaPermissao(), produtoDal.GetQuery(),
                   produtoDal.GetLargura(), produtoDal.GetAltura());
                fmpesquisa.ShowDialog();
                if (!fmpesquisa.GetRetorno().Equals("")) cmCodigo.Text = fmpesquisa.GetRetorno();
                fmpesquisa.Dispose();
            }
        }

        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            // lido starts as null, so the first leave always reads, even when the box is empty.
            if (cmCodigo.Text.Equals(lido)) return;
            lido = cmCodigo.Text;
            ProdEngenharia engenharia = new ProdEngenharia();
            ProdEngenhariaDAL.Inicializar(engenharia);
            engenharia.CodAlternativo = cmCodigo.Text;
            // The grids are cleared before the read, so when no engineering is found they are left
            // empty, ready for a new one.
            cmFases.Rows.Clear();
            cmInsumos.Rows.Clear();
            cmOperacoes.Rows.Clear();
            // Ler returns "" when it finds the engineering, and it fills in the header and every
            // phase together with that phase's inputs and operations.
            if (ProdEngenhariaDAL.Ler(engenharia).Equals(""))
            {
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = permissao.Alterar.Equals("S");
                cmExcluir.Enabled = permissao.Excluir.Equals("S");
                cmNome.Text = engenharia.NomeAlternativo + "  (" + engenharia.UnidadeAlternativo + ")";
                cmBatelada.Text = engenharia.Batelada.ToString();
                cmQuantitativo.Text = engenharia.Quantitativo.ToString();
                foreach (ProdEngenhariaFase fase in engenharia.Fases)
                {
                    // Each phase adds one row here and adds its inputs and operations to the other
                    // grids, each starting with the phase code. For example, phase "10" with two
                    // inputs gives two input rows that begin with "10".
                    cmFases.Rows.Add(fase.CodigoFase, fase.Nome, fase.Descricao, fase.CodCCusto, fase.Destino, fase.CodProdutoGerado,
                        fase.Quantidade.ToString(), fase.FatorAjuste.ToString(), fase.ModeloRelatorio);
                    foreach (ProdEngenhariaInsumo insumo in fase.Insumos)
                    {
                        cmInsumos.Rows.Add(fase.CodigoFase, insumo.Ordem, insumo.CodProdutoConsumido, insumo.Quantidade.ToString(),
                            insumo.CodCCusto, insumo.FlagQVariavel, insumo.Origem, insumo.PercPerda.ToString());
                    }
                    foreach (ProdEngenhariaOperacao operacao in fase.Operacoes)
                    {
                        cmOperacoes.Rows.Add(fase.CodigoFase, operacao.Codigo, operacao.Descricao, operacao.Minutos.ToString());
                    }
                }
            }
            else
            {
                // With no engineering found, the name comes from the product when ProdutoDAL.Ler
                // succeeds and is blank otherwise. The button changes to "Incluir" whether or not
                // the code passed ConsistirAlternativo.
                Produto produto = new Produto();
                produto.Codigo = cmCodigo.Text;
                cmNome.Text = ProdutoDAL.Ler(produto).Equals("") ? produto.Nome : "";
                if (!ProdEngenhariaDAL.ConsistirAlternativo(cmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(cmCodigo, "Produto Inválido.");
                }
                cmEditar.Text = "Incluir";
                cmEditar.Enabled = permissao.Incluir.Equals("S");
                // Delete is disabled because there is nothing stored to delete.
                cmExcluir.Enabled = false;
            }
        }

        private void cmEditar_Click(object sender, EventArgs e)
        {
            // A caption of "Incluir" maps to INCL; any other caption maps to ALTE.
            Confirmar(cmEditar.Text.Equals("Incluir") ? "INCL" : "ALTE");
        }

        private void cmExcluir_Click(object sender, EventArgs e)
        {
            Confirmar("EXCL");
        }

        /// <summary>
        /// Takes "INCL", "ALTE" or "EXCL". Whether the engineering exists is read again from
        /// storage instead of being taken from the caption. Any exception thrown during the
        /// operation is shown as a message box.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                // Ler(string) returns "" when the engineering exists.
                bool existe = ProdEngenhariaDAL.Ler(cmCodigo.Text).Equals("");
                if (existe && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (!existe && !operacao.Equals("INCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }

                // A new object is initialized and keyed only by the code. For a deletion, that
                // code is all it carries.
                ProdEngenharia engenharia = new ProdEngenharia();
                ProdEngenhariaDAL.Inicializar(engenharia);
                engenharia.CodAlternativo = cmCodigo.Text;
                if (operacao.Equals("EXCL"))
                {
                    if (MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        ProdEngenhariaDAL.Excluir(engenharia);
                        // Clearing lido makes the next leave read again, so the deleted
                        // engineering's rows are not left on screen. This happens only when the
                        // user answered Yes.
                        lido = null;
                        MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    cmCodigo.Focus();
                    return;
                }

                // Consistir runs only when Montar parsed every field, so the DAL never sees an
                // engineering with unread numbers.
                string erro = Montar(engenharia);
                if (erro.Equals("")) erro = ProdEngenhariaDAL.Consistir(engenharia);
                if (!erro.Equals(""))
                {
                    // Nothing is written and the grids keep their contents, so the user can
                    // correct them and confirm again.
                    MessageBox.Show("Consistência " + erro, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (operacao.Equals("INCL"))
                {
                    ProdEngenhariaDAL.Incluir(engenharia);
                    MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    ProdEngenhariaDAL.Alterar(engenharia);
                    MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Clearing lido forces a fresh read on the next leave. After an inclusion, that
                // read shows the stored data and switches the caption to "Alterar".
                lido = null;
                cmCodigo.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the engineering from the header and the three grids. Numbers are checked as text
        /// before they are read; an input or operation whose phase code is not in the phase grid
        /// is refused. Returns the messages of what could not be read.
        /// </summary>
        private string Montar(ProdEngenharia engenharia)
        {
            // Any message stops the build before decimal.Parse, which would throw on text that
            // failed these checks.
            string erro = ProdEngenhariaDAL.ConsistirBatelada(cmBatelada.Text) + ProdEngenhariaDAL.ConsistirQuantidade(cmQuantitativo.Text);
            if (!erro.Equals("")) return erro;
            // The code on screen is turned into the product's sequential number through Seq.
            engenharia.SeqProduto = Seq(cmCodigo.Text);
            engenharia.Batelada = decimal.Parse(cmBatelada.Text);
            engenharia.Quantitativo = decimal.Parse(cmQuantitativo.Text);
            foreach (DataGridViewRow linha in cmFases.Rows)
            {
                // This skips the blank entry row at the bottom of an editable grid.
                if (linha.IsNewRow) continue;
                ProdEngenhariaFase fase = new ProdEngenhariaFase();
                fase.CodigoFase = Celula(linha, 0);
                fase.Nome = Celula(linha, 1);
                fase.Descricao = Celula(linha, 2);
                fase.CodCCusto = Celula(linha, 3);
                fase.Destino = Celula(linha, 4);
                fase.CodProdutoGerado = Celula(linha, 5);
                fase.SeqProdutoGerado = Seq(fase.CodProdutoGerado);
                fase.ModeloRelatorio = Celula(linha, 8);
                // Both numbers are parsed only when both pass their checks. A failure leaves the
                // phase's defaults in place and adds the message, so every row is checked and all
                // the problems come back together.
                string numeros = ProdEngenhariaDAL.ConsistirQuantidade(Celula(linha, 6)) + ProdEngenhariaDAL.ConsistirFatorAjuste(Celula(linha, 7));
                if (numeros.Equals(""))
                {
                    fase.Quantidade = decimal.Parse(Celula(linha, 6));
                    fase.FatorAjuste = decimal.Parse(Celula(linha, 7));
                }
                erro += numeros;
                // The phase is added even when its numbers failed, so input and operation rows
                // naming it still find it. The accumulated message stops the write anyway.
                engenharia.Fases.Add(fase);
            }
            foreach (DataGridViewRow linha in cmInsumos.Rows)
            {
                if (linha.IsNewRow) continue;
                // Phases have to be built first, because Fase matches input rows against them.
                // When the code is unknown, Fase returns null and the input is not attached to any
                // phase.
                ProdEngenhariaFase fase = Fase(engenharia, Celula(linha, 0));
                ProdEngenhariaInsumo insumo = new ProdEngenhariaInsumo();
                insumo.Ordem = Celula(linha, 1);
                insumo.CodProdutoConsumido = Celula(linha, 2);
                insumo.SeqProdutoConsumido = Seq(insumo.CodProdutoConsumido);
                insumo.CodCCusto = Celula(linha, 4);
                insumo.FlagQVariavel = Celula(linha, 5);
                insumo.Origem = Celula(linha, 6);
                string numeros = ProdEngenhariaDAL.ConsistirQuantidade(Celula(linha, 3)) + ProdEngenhariaDAL.ConsistirIndicePerda(Celula(linha, 7));
                if (numeros.Equals(""))
                {
                    insumo.Quantidade = decimal.Parse(Celula(linha, 3));
                    insumo.PercPerda = decimal.Parse(Celula(linha, 7));
                }
                erro += numeros + ProdEngenhariaDAL.ConsistirFase(engenharia, Celula(linha, 0));
                if (fase != null) fase.Insumos.Add(insumo);
            }
            foreach (DataGridViewRow linha in cmOperacoes.Rows)
            {
                if (linha.IsNewRow) continue;
                // Operations are matched the same way as inputs. A row whose phase code is missing
                // is not attached.
                ProdEngenhariaFase fase = Fase(engenharia, Celula(linha, 0));
                ProdEngenhariaOperacao operacao = new ProdEngenhariaOperacao();
                operacao.Codigo = Celula(linha, 1);
                operacao.Descricao = Celula(linha, 2);
                string numeros = ProdEngenhariaDAL.ConsistirMinutos(Celula(linha, 3));
                if (numeros.Equals("")) operacao.Minutos = decimal.Parse(Celula(linha, 3));
                erro += numeros + ProdEngenhariaDAL.ConsistirFase(engenharia, Celula(linha, 0));
                if (fase != null) fase.Operacoes.Add(operacao);
            }
            return erro;
        }

        private static string Celula(DataGridViewRow linha, int coluna)
        {
            // Prefixing "" turns a null cell into "", so no null check is needed. Trim lets " 10 "
            // match phase "10".
            return ("" + linha.Cells[coluna].Value).Trim();
        }

        private static ProdEngenhariaFase Fase(ProdEngenharia engenharia, string codigo)
        {
            // The search is linear and returns the first match, so with duplicate phase codes,
            // rows join the first phase that has the code.
            foreach (ProdEngenhariaFase fase in engenharia.Fases)
            {
                if (fase.CodigoFase.Equals(codigo)) return fase;
            }
            return null;
        }

        /// <summary>
        /// The product's sequential number, read by its code ("" when there is no such product).
        /// </summary>
        private static string Seq(string codigo)
        {
            Produto produto = new Produto();
            produto.Codigo = codigo;
            ProdutoDAL.Ler(produto);
            return produto.Seq;
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is null while nothing is selected, and then nothing is done.
            if (cmFuncoes.SelectedValue == null) return;
            string escolha = cmFuncoes.SelectedValue.ToString();
            if (escolha.Equals("Pesquisar"))
            {
                Pesquisa();
            }
            if (escolha.Equals("Insumos"))
            {
                // The stock inputs of this engineering for the quantity typed in "Produzir".
                string erro = ProdEngenhariaDAL.ConsistirQuantidade(cmProduzir.Text);
                if (!erro.Equals(""))
                {
                    MessageBox.Show(erro, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                string lista = "";
                // Uses the code as it currently stands in the box and the validated quantity from
                // cmProduzir. Each input becomes one line with its code, name and quantity.
                foreach (ProdEngenhariaInsumo insumo in ProdEngenhariaDAL.GetInsumos(cmCodigo.Text, decimal.Parse(cmProduzir.Text)))
                {
                    lista += insumo.CodProdutoConsumido + "  " + insumo.NomeProdutoConsumido + "  " + insumo.Quantidade.ToString() + Environment.NewLine;
                }
                MessageBox.Show(lista, "Insumos de estoque para " + cmProduzir.Text + " " + cmCodigo.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void Pesquisa()
        {
            // ProdEngenhariaDAL has no search members: the lookup lists the products that have an engineering.
            FmPesquisa fPesquisa = new FmPesquisa("Engenharias", Name,
                "select ProtoProdutos.Alternativo as Codigo, Alternativos.Nome, ProtoProdutos.Quantitativo from ProtoProdutos, Alternativos where Alternativos.Codigo = ProtoProdutos.Alternativo order by 1",
                500, 400);
            fPesquisa.ShowDialog();
            if (!fPesquisa.GetRetorno().Equals(""))
            {
                cmCodigo.Text = fPesquisa.GetRetorno();
                // Putting focus back in the code box means the next move away runs cmCodigo_Leave,
                // which reads the chosen engineering.
                cmCodigo.Focus();
            }
            fPesquisa.Dispose();
        }
    }
}
