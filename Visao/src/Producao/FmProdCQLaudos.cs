/*
 * Edits a product lot's quality-control report, with its header fields and a grid of exam results.
 * Leaving the number box reads a report, or falls back to a blank one numbered 0, and Mostrar
 * copies it into the fields and the grid. Gravar rebuilds a ProdCQLaudo from the controls and
 * calls Editar only when every check message is empty. The function combo runs the search, lists
 * the product's exams or generates the lot's report. The field lido is shared by the leave
 * handler, Mostrar and Gravar: clearing it forces the next leave to read again.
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
    /// The quality-control report (laudo) of a product lot (ProdCQLaudoDAL). Leaving the number
    /// reads the report; number 0 starts a new one. "+ Funções" generates the lot's report from
    /// the product's exams (GerarLaudo) or lists those exams to fill in (GetExames). "Gravar"
    /// (Editar) stores the results; the report's result comes from its exams.
    /// </summary>
    public partial class FmProdCQLaudos : Form
    {
        /// <summary>
        /// Filled in Load from the operator's group unless OperadorLiberacao is "T"; its Alterar
        /// and Incluir flags ("S") decide whether cmEditar is enabled.
        /// </summary>
        Permissao permissao = new Permissao();
        ProdutoDAL produtoDal = new ProdutoDAL();
        // The number last read or shown: Mono passes the focus through the number box when a grid
        // cell ends its edit, and leaving it unchanged must not clear the grids.
        string lido;

        public FmProdCQLaudos()
        {
            InitializeComponent();
        }

        private void FmProdCQLaudos_Load(object sender, EventArgs e)
        {
            // The first item, ".", matches none of the choices tested in
            // cmFuncoes_SelectedIndexChanged, so selecting it does nothing.
            cmFuncoes.DataSource = new KeyValue<string, string>[]
            {
                new KeyValue<string, string>("+ Funções ", "."),
                new KeyValue<string, string>("Pesquisar e Listar ", "Pesquisar"),
                new KeyValue<string, string>("Gerar Laudo do Lote ", "Gerar"),
                new KeyValue<string, string>("Exames do Produto ", "Exames")
            };
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";

            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                PermissaoDAL.Ler(Comum.OperadorGrupo, Name, permissao);
            }
            // Columns.Add returns the new column's index, which sets its width; the column order
            // matters because cmEditar_Click and MostrarExames address cells by position 0 to 5.
            foreach (string nome in new[] { "Exame", "Descrição", "Especificação" })
            {
                cmExames.Columns[cmExames.Columns.Add(nome, nome)].Width = 110;
            }
            // The exam code cannot be edited, so each row keeps the exam it was listed for.
            cmExames.Columns[0].ReadOnly = true;
            // Mono's combo cell keeps the shown text as its value, so the result codes are shown.
            DataGridViewComboBoxColumn colResultado = new DataGridViewComboBoxColumn();
            colResultado.Name = "Resultado";
            colResultado.DataSource = ProdCQLaudoExame.ResultadosValidos;
            colResultado.Width = 110;
            cmExames.Columns.Add(colResultado);
            cmExames.Columns[cmExames.Columns.Add("ResultadoNumerico", "Numérico")].Width = 80;
            cmExames.Columns[cmExames.Columns.Add("ResultadoDescritivo", "Descritivo")].Width = 140;
            // No blank new row, so the loop over Rows in cmEditar_Click sees only exam rows.
            cmExames.AllowUserToAddRows = false;
        }

        private void FmProdCQLaudos_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter acts as Tab everywhere except inside the grid, where Enter keeps its own
            // behaviour.
            if (e.KeyChar.CompareTo((char)Keys.Enter) == 0 && !cmExames.ContainsFocus)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                Close();
            }
        }

        private void FmProdCQLaudos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }

        private void cmNumero_Enter(object sender, EventArgs e)
        {
            cmErro.SetError(cmNumero, "");
        }

        private void cmNumero_KeyDown(object sender, KeyEventArgs e)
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
                if (!fmpesquisa.GetRetorno().Equals("")) cmProduto.Text = fmpesquisa.GetRetorno();
                fmpesquisa.Dispose();
            }
        }

        private void cmNumero_Leave(object sender, EventArgs e)
        {
            if (cmNumero.Text.Equals(lido)) return;
            lido = cmNumero.Text;
            cmEditar.Enabled = false;
            // ConsistirNumero returns "" when valid. Because lido is already set, leaving again
            // with the same text does not repeat the check.
            if (!ProdCQLaudoDAL.ConsistirNumero(cmNumero.Text).Equals(""))
            {
                cmErro.SetError(cmNumero, "Número Inválido.");
                return;
            }
            ProdCQLaudo laudo = new ProdCQLaudo();
            laudo.Numero = decimal.Parse(cmNumero.Text);
            // Ler(decimal) returns "" when the report exists. Otherwise a blank report numbered 0
            // is shown. For example, typing 57 when no report 57 exists puts "0" back in the box,
            // and Gravar then follows the Incluir permission.
            if (laudo.Numero != 0 && ProdCQLaudoDAL.Ler(laudo.Numero).Equals(""))
            {
                ProdCQLaudoDAL.Ler(laudo);
                cmEditar.Enabled = permissao.Alterar.Equals("S");
            }
            else
            {
                laudo.Numero = 0;
                cmEditar.Enabled = permissao.Incluir.Equals("S");
            }
            Mostrar(laudo);
        }

        private void Mostrar(ProdCQLaudo laudo)
        {
            // Setting lido here keeps the next leave from reloading what is shown; the "0" format
            // drops any decimals.
            cmNumero.Text = lido = laudo.Numero.ToString("0");
            cmProduto.Text = laudo.CodProduto;
            cmProdutoNome.Text = laudo.ProdutoNome;
            cmLote.Text = laudo.Lote.Numero;
            // A new report shows an empty lot box.
            if (laudo.Numero == 0) cmLote.Text = "";
            cmResponsavel.Text = laudo.Responsavel;
            cmAnalista.Text = laudo.Analista;
            cmData.Text = laudo.Data.ToShortDateString();
            cmDescricao.Text = laudo.Descricao;
            cmResultado.Text = laudo.Resultado;
            MostrarExames(laudo);
        }

        private void MostrarExames(ProdCQLaudo laudo)
        {
            cmExames.Rows.Clear();
            foreach (ProdCQLaudoExame exame in laudo.Exames)
            {
                // The values follow the column order set in Load; the code and the result are
                // trimmed before they go into their cells.
                cmExames.Rows.Add(exame.CodExame.Trim(), exame.Descricao, exame.Especificacao, exame.Resultado.Trim(),
                    exame.ResultadoNumerico.ToString(), exame.ResultadoDescritivo);
            }
        }

        private void cmEditar_Click(object sender, EventArgs e)
        {
            try
            {
                // Check messages are concatenated, and "" means valid. On a bad number or date,
                // Numero and Data keep their defaults, but building continues so that every row's
                // message shows in one box.
                string erro = ProdCQLaudoDAL.ConsistirNumero(cmNumero.Text) + ProdCQLaudoDAL.ConsistirData(cmData.Text);
                ProdCQLaudo laudo = new ProdCQLaudo();
                if (erro.Equals(""))
                {
                    laudo.Numero = decimal.Parse(cmNumero.Text);
                    laudo.Data = DateTime.Parse(cmData.Text);
                }
                laudo.CodProduto = cmProduto.Text;
                laudo.Lote.CodProduto = cmProduto.Text;
                laudo.Lote.Numero = cmLote.Text;
                laudo.Responsavel = cmResponsavel.Text;
                laudo.Analista = cmAnalista.Text;
                laudo.Descricao = cmDescricao.Text;
                foreach (DataGridViewRow linha in cmExames.Rows)
                {
                    ProdCQLaudoExame exame = new ProdCQLaudoExame();
                    // A new report carries number 0 into each exam.
                    exame.NumLaudo = laudo.Numero;
                    exame.CodExame = "" + linha.Cells[0].Value;
                    exame.Descricao = "" + linha.Cells[1].Value;
                    exame.Especificacao = "" + linha.Cells[2].Value;
                    exame.Resultado = "" + linha.Cells[3].Value;
                    string numerico = ("" + linha.Cells[4].Value).Trim();
                    // An empty numeric cell becomes "0", so an exam without a number passes the
                    // check and stores 0.
                    if (numerico.Equals("")) numerico = "0";
                    string erroNumero = ProdCQLaudoDAL.ConsistirResultadoNumerico(numerico);
                    if (erroNumero.Equals("")) exame.ResultadoNumerico = decimal.Parse(numerico);
                    erro += erroNumero;
                    exame.ResultadoDescritivo = "" + linha.Cells[5].Value;
                    laudo.Exames.Add(exame);
                }
                // Consistir runs only when the field checks passed, so its messages never mix with
                // earlier ones.
                if (erro.Equals("")) erro = ProdCQLaudoDAL.Consistir(laudo);
                if (!erro.Equals(""))
                {
                    MessageBox.Show("Consistência " + erro, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                ProdCQLaudoDAL.Editar(laudo);
                MessageBox.Show("Gravado laudo " + laudo.Numero.ToString("0"), "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The box takes the saved laudo's number. Clearing lido makes the focus-and-leave
                // cycle read the stored report back, even when the text is unchanged.
                cmNumero.Text = laudo.Numero.ToString("0");
                lido = null;
                cmNumero.Focus();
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
            // Returns when nothing is selected.
            if (cmFuncoes.SelectedValue == null) return;
            string escolha = cmFuncoes.SelectedValue.ToString();
            try
            {
                if (escolha.Equals("Pesquisar"))
                {
                    Pesquisa();
                }
                if (escolha.Equals("Exames"))
                {
                    // The product's exams, each to be done, for a new report.
                    ProdCQLaudo laudo = new ProdCQLaudo();
                    laudo.CodProduto = cmProduto.Text;
                    // Only the grid changes. The header fields and lido stay, so Gravar stores
                    // these exams under the number shown.
                    ProdCQLaudoDAL.GetExames(laudo);
                    MostrarExames(laudo);
                }
                if (escolha.Equals("Gerar"))
                {
                    // The lot's report, generated with the product's exams, then read back.
                    ProdutoLote lote = new ProdutoLote();
                    lote.CodProduto = cmProduto.Text;
                    lote.Numero = cmLote.Text;
                    // The product and lot checks come first. The duplicate check runs only when
                    // both pass, so a lot that already has a report is refused.
                    string erro = ProdCQLaudoDAL.ConsistirProduto(cmProduto.Text) + ProdCQLaudoDAL.ConsistirLote(cmProduto.Text, cmLote.Text);
                    if (erro.Equals("")) erro = ProdCQLaudoDAL.ConsistirDuplicidadeLote(cmProduto.Text, cmLote.Text);
                    if (!erro.Equals(""))
                    {
                        MessageBox.Show(erro, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // The lot is read in full before GerarLaudo uses it.
                    ProdutoLoteDAL.Ler(lote);
                    ProdCQLaudoDAL.GerarLaudo(lote);
                    // The generated report is read through a ProdCQLaudo that carries only the
                    // product and the lot, then shown, which also sets lido.
                    ProdCQLaudo laudo = new ProdCQLaudo();
                    laudo.CodProduto = cmProduto.Text;
                    laudo.Lote.Numero = cmLote.Text;
                    ProdCQLaudoDAL.Ler(laudo);
                    Mostrar(laudo);
                    // The report now exists, so Gravar follows the Alterar permission.
                    cmEditar.Enabled = permissao.Alterar.Equals("S");
                    MessageBox.Show("Gerado laudo " + laudo.Numero.ToString("0"), "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Pesquisa()
        {
            // ProdCQLaudoDAL has no search members: the lookup gets its title, screen and query here.
            FmPesquisa fPesquisa = new FmPesquisa("Laudos", Name,
                "select CQLaudos.Numero, Produtos.Codigo as Produto, CQLaudos.Lote, CQLaudos.Resultado, CQLaudos.Datta from CQLaudos, Produtos where Produtos.Seq = CQLaudos.SeqProduto order by CQLaudos.Numero",
                600, 400);
            fPesquisa.ShowDialog();
            if (!fPesquisa.GetRetorno().Equals(""))
            {
                // Only the text is set: the report is read when the number box is next left,
                // because Pesquisa does not call cmNumero_Leave.
                cmNumero.Text = decimal.Parse(fPesquisa.GetRetorno()).ToString("0");
            }
            fPesquisa.Dispose();
        }
    }
}
