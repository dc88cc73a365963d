/*
 * Runs a Windows Forms screen for entering or viewing one invoice of the fact held in fato, with a
 * header, an item grid and a parcel grid. The form keeps no invoice object between events. Each
 * action builds a fresh MV from the controls through Montar, hands it to the MVDAL, CliforDAL,
 * ProdutoDAL and RegraCreditoDAL calls, and writes the result back with MostrarCabecalho and
 * MostrarGrades. Load must run before anything else, because it reads the operator's permissions
 * and creates the grid columns that Montar reads by position. F1 opens the modal FmPesquisa on the
 * focused field and copies the chosen code back.
 */
using System;
using System.Windows.Forms;
using Framework;
using Modelo.Cadastro;
using Persistencia.Cadastro;

namespace Visao.Cadastro
{
    /// <summary>
    /// Invoice of the fact the caller sets in fato (FmCRM: "SC", Saída para Cliente): header, items
    /// and parcels. A new number comes from MVDAL.ProximoNumero; leaving the number field (or F1 on
    /// it) reads an existing invoice, shown with Gravar off. "Calcular" reads the items' products
    /// (name, price when none is typed), totals them with MVDAL.Calculo and, when a CPG is given,
    /// makes the parcels from it; Gravar checks with
    /// MVDAL.Consistir and includes with MVDAL.Incluir.
    /// </summary>
    public partial class fmMVSC : Form
    {
        /// <summary>
        /// Read by NovaNota and by both Consistir calls each time they run. A caller that changes
        /// it before the form is shown therefore changes the fact of every invoice built, checked
        /// and read here.
        /// </summary>
        public string fato = "SC";
        /// <summary>
        /// Filled by PermissaoDAL.Ler in Load only when Comum.OperadorLiberacao is not "T";
        /// otherwise it keeps what a new Permissao holds. Its Incluir equal to "S" is what enables
        /// Gravar in Novo and cmNumero_Leave.
        /// </summary>
        private Permissao permissao = new Permissao();

        public fmMVSC()
        {
            InitializeComponent();
        }

        //EVENTOS BÁSICOS***************************************************
        private void fmMVSC_Load(object sender, EventArgs e)
        {
            // The first entry, valued ".", is a placeholder: cmFuncoes_SelectedIndexChanged
            // ignores "." and returns the combo to it after every other choice.
            cmFuncoes.DataSource = new KeyValue<string, string>[]
                {
                    new KeyValue<string, string>("+ Funções", "."),
                    new KeyValue<string, string>("Pesquisar", "Pesquisar"),
                    new KeyValue<string, string>("Calcular", "Calcular"),
                    new KeyValue<string, string>("Nova nota", "Nova")
                };
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";
            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                PermissaoDAL.Ler(Comum.OperadorGrupo, Name, permissao);
            }
            // Montar, Celula and Valor read cells by position (0 product, 1 name, 2 quantity, 3
            // price, 4 value), so this order must be kept. Name and value are read-only because
            // Calcular fills them from the product and MVDAL.Calculo.
            foreach (string c in new[] { "Produto", "Nome", "Quantidade", "Preço", "Valor" }) cmItens.Columns.Add(c, c);
            cmItens.Columns[1].ReadOnly = true;
            cmItens.Columns[1].FillWeight = 300;
            cmItens.Columns[4].ReadOnly = true;
            // Montar reads these by position: 0 parcel, 1 due date, 2 value, 3 to 5 optional
            // codes.
            foreach (string c in new[] { "Parcela", "Vencimento", "Valor", "Espécie", "Natureza", "Carteira" }) cmParcelas.Columns.Add(c, c);
            // Called last because MostrarGrades needs the columns created above.
            Novo();
        }

        private void fmMVSC_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking the key handled keeps Enter from reaching the focused control; SendKeys then
            // moves focus as Tab would. Escape closes the form.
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

        private void fmMVSC_KeyDown(object sender, KeyEventArgs e)
        {
            // Each branch tests focus on its own. The item grid uses ContainsFocus because, while
            // a cell is being edited, the focus is on its editing control and not on the grid.
            if (e.KeyCode != Keys.F1) return;
            e.Handled = true;
            if (cmNumero.Focused) PesquisaNota();
            if (cmCliente.Focused)
            {
                CliforDAL dal = new CliforDAL();
                Retorno(cmCliente, Pesquisa(dal.GetNome(), dal.GetTelaPermissao(), dal.GetQuery(), dal.GetLargura(), dal.GetAltura()));
                // Refreshes the client's name label, also when the search was cancelled and the
                // code is unchanged.
                cmCliente_Leave(sender, e);
            }
            if (cmTransacao.Focused)
            {
                TransacaoDAL dal = new TransacaoDAL();
                Retorno(cmTransacao, Pesquisa(TransacaoDAL.GetNome(), TransacaoDAL.GetTelaPermissao(), TransacaoDAL.GetQueryF1(), dal.GetLargura(), dal.GetAltura()));
            }
            if (cmCFOP.Focused)
            {
                CFOPDAL dal = new CFOPDAL();
                Retorno(cmCFOP, Pesquisa(CFOPDAL.GetNome(), CFOPDAL.GetTelaPermissao(), CFOPDAL.GetQueryF1(), dal.GetLargura(), dal.GetAltura()));
            }
            if (cmItens.ContainsFocus)
            {
                ProdutoDAL dal = new ProdutoDAL();
                string codigo = Pesquisa(dal.GetNome(), dal.GetTelaPermissao(), dal.GetQuery(), dal.GetLargura(), dal.GetAltura());
                // Pesquisa returns "" when nothing was chosen, which leaves the grid as it was.
                if (codigo.Equals("")) return;
                // Commits any cell still being edited before the row is chosen and its product
                // cell written.
                cmItens.EndEdit();
                DataGridViewRow linha = cmItens.CurrentRow;
                // With no current row, or only the new-row placeholder, a real row is added; on an
                // empty grid Rows.Add() returns index 0.
                if (linha == null || linha.IsNewRow) linha = cmItens.Rows[cmItens.Rows.Add()];
                linha.Cells[0].Value = codigo;
            }
        }

        // CONTROLES ***************************************
        private void cmItens_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Mono passes no key of the cell's editor to the form's KeyPreview: F1 there searches too.
            e.Control.KeyDown -= fmMVSC_KeyDown;
            // Removing first keeps a single handler when the grid reuses the same editing control
            // for later cells.
            e.Control.KeyDown += fmMVSC_KeyDown;
        }

        private void cmNumero_Leave(object sender, EventArgs e)
        {
            decimal numero;
            // A blank or non-numeric number leaves the screen as it is.
            if (!decimal.TryParse(cmNumero.Text, out numero)) return;
            // An empty answer here means the number already exists, the same test Gravar uses to
            // report "Já existe.", so the invoice is read and shown. Otherwise the number is free:
            // the screen keeps what it shows and Gravar is enabled again by permission.
            if (MVDAL.Consistir(cmFilial.Text, cmSerie.Text, numero, fato).Equals(""))
            {
                MV nota = NovaNota();
                nota.Filial.Codigo = cmFilial.Text.Trim();
                nota.Serie.Codigo = cmSerie.Text.Trim();
                nota.Numero = numero;
                Ler(nota);
            }
            else
            {
                cmGravar.Enabled = permissao.Incluir.Equals("S");
            }
        }

        private void cmCliente_Leave(object sender, EventArgs e)
        {
            Clifor cliente = new Clifor();
            cliente.Codigo = cmCliente.Text.Trim();
            // Ler answering "" means the client was found; any other answer clears the label.
            lbCliente.Text = CliforDAL.Ler(cliente).Equals("") ? cliente.Nome : "";
        }

        private void cmTransp_Leave(object sender, EventArgs e)
        {
            Transportadora transp = new Transportadora();
            transp.Codigo = cmTransp.Text.Trim();
            // A non-empty answer means the carrier was not read, and the two fields are left
            // untouched.
            if (!TransportadoraDAL.Ler(transp).Equals("")) return;
            // The NF-e carrier's CNPJ and registration: its supplier's, until typed.
            if (cmTranspCNPJ.Text.Trim().Equals("")) cmTranspCNPJ.Text = transp.Fornecedor.CNPJ;
            if (cmTranspIE.Text.Trim().Equals("")) cmTranspIE.Text = transp.Fornecedor.InscricaoEstadual;
        }

        private void cmCalcular_Click(object sender, EventArgs e)
        {
            Calcular();
        }

        private void cmGravar_Click(object sender, EventArgs e)
        {
            try
            {
                // Montar throws when a date field does not parse; the catch below shows that
                // message.
                MV nota = Montar();
                // A number of 0, blank or unparsable, skips the duplicate test.
                if (nota.Numero != 0 && MVDAL.Consistir(nota.Filial.Codigo, nota.Serie.Codigo, nota.Numero, fato).Equals(""))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmNumero.Focus();
                    return;
                }
                string msg = MVDAL.Consistir(nota);
                if (!msg.Equals(""))
                {
                    MessageBox.Show("Consistência " + msg, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                msg = MVDAL.Incluir(nota);
                if (msg.Equals(""))
                {
                    MessageBox.Show("Incluída a nota " + nota.Numero.ToString(), "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Resets the screen and takes the next number for the following invoice.
                    Novo();
                }
                else
                {
                    MessageBox.Show(msg, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ms)
            {
                MessageBox.Show(ms.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmFuncoes.SelectedValue == null) return;
            string funcao = cmFuncoes.SelectedValue.ToString();
            if (funcao.Equals("Pesquisar")) PesquisaNota();
            if (funcao.Equals("Calcular")) Calcular();
            if (funcao.Equals("Nova")) Novo();
            // Setting the index fires this handler again with ".", which does nothing; the reset
            // lets the same function be chosen twice in a row.
            if (!funcao.Equals(".")) cmFuncoes.SelectedIndex = 0;
        }
        //*****************************FIM DOS EVENTOS*****************************

        // ************** FUNÇÕES *******************
        private MV NovaNota()
        {
            // Every invoice built here starts from this method. Montar casts Agente to Clifor,
            // which holds only because it is created as one below.
            MV nota = new MV();
            nota.Fato = fato;
            // MVDAL.Ler reads the client into Agente as a Clifor.
            nota.Agente = new Clifor();
            return nota;
        }

        private void Novo()
        {
            // Defaults come from Comum and Iniciante; MVDAL.ProximoNumero then sets the number of
            // this new invoice.
            MV nota = NovaNota();
            nota.Filial.Codigo = Comum.CodFilial.Trim();
            nota.Serie.Codigo = Iniciante.SerieSC.Trim();
            nota.Vendedor.Codigo = Iniciante.Vendedor;
            nota.CFOP.Codigo = Iniciante.CFOPSaiDentro;
            nota.Natureza.Codigo = Iniciante.NaturezaSaida;
            nota.CPG.Codigo = Iniciante.CPG;
            MVDAL.ProximoNumero(nota);
            MostrarCabecalho(nota);
            cmTransp.Text = nota.Transportadora.Codigo;
            // Cleared before calling cmTransp_Leave, which fills CNPJ and registration only when
            // they are empty.
            cmTranspCNPJ.Text = "";
            cmTranspIE.Text = "";
            cmTransp_Leave(this, EventArgs.Empty);
            MostrarGrades(nota);
            cmGravar.Enabled = permissao.Incluir.Equals("S");
            cmNumero.Focus();
        }

        // The invoice as the screen holds it, totalled by MVDAL.Calculo.
        private MV Montar()
        {
            MV nota = NovaNota();
            nota.Filial.Codigo = cmFilial.Text.Trim();
            nota.Serie.Codigo = cmSerie.Text.Trim();
            decimal numero;
            // An unparsable number leaves 0, which Gravar treats as having no number to test.
            decimal.TryParse(cmNumero.Text, out numero);
            nota.Numero = numero;
            nota.DataEmissao = DateTime.Parse(cmEmissao.Text);
            nota.DataSaida = DateTime.Parse(cmSaida.Text);
            nota.Agente.Codigo = cmCliente.Text.Trim();
            // Fills the client's data on Agente, used by MVDAL.Calculo and the checks.
            CliforDAL.Ler((Clifor)nota.Agente);
            nota.Vendedor.Codigo = cmVendedor.Text.Trim();
            nota.Transacao.Codigo = cmTransacao.Text.Trim();
            nota.CFOP.Codigo = cmCFOP.Text.Trim();
            CFOPDAL.Ler(nota.CFOP);
            nota.Natureza.Codigo = cmNatureza.Text.Trim();
            nota.CodCCusto = cmCCusto.Text.Trim();
            nota.CPG.Codigo = cmCPG.Text.Trim();
            nota.Transportadora.Codigo = cmTransp.Text.Trim();
            TransportadoraDAL.Ler(nota.Transportadora);
            // What is typed on screen replaces the carrier's CNPJ and registration just read.
            nota.Transportadora.CNPJ = cmTranspCNPJ.Text.Trim();
            nota.Transportadora.InscEst = cmTranspIE.Text.Trim();

            foreach (DataGridViewRow linha in cmItens.Rows)
            {
                // Rows without a product code are skipped, so half-typed rows are ignored.
                if (linha.IsNewRow || Celula(linha, 0).Equals("")) continue;
                NotaItem item = new NotaItem();
                item.Produto.Codigo = Celula(linha, 0);
                ProdutoDAL.Ler(item.Produto);
                item.Nome = item.Produto.Nome;
                item.Unidade = item.Produto.Unidade;
                // An unparsable quantity becomes 0 through Valor.
                item.Quantidade = Valor(linha, 2);
                // An empty price takes the product's first sale price.
                item.VrUnit = Celula(linha, 3).Equals("") ? item.Produto.PrecoVenda1 : Valor(linha, 3);
                // Exit codes of the product, as MVDAL.AtenderPedido takes them for an exit.
                item.CSTICMS = item.Produto.CodCSTSaida;
                item.CSTIPI = item.Produto.CodCSTSaidaIPI;
                item.CSTISS = item.Produto.CodCSTSaidaISS;
                item.CSTPIS = item.Produto.CodCSTSaidaPIS;
                item.CSTCOFINS = item.Produto.CodCSTSaidaCOFINS;
                item.CSTII = item.Produto.CodCSTSaidaII;
                item.CFOP.Codigo = nota.CFOP.Codigo;
                item.CodVendedor = nota.Vendedor.Codigo;
                item.CodFilial = nota.Filial.Codigo;
                nota.Itens.Add(item);
            }
            // Runs before the parcels are read because each parcel's Taxa divides by the total it
            // sets.
            MVDAL.Calculo(nota);

            foreach (DataGridViewRow linha in cmParcelas.Rows)
            {
                if (linha.IsNewRow || Celula(linha, 0).Equals("")) continue;
                MVParcela parcela = new MVParcela();
                parcela.Parcela = Celula(linha, 0);
                parcela.DataVenc = DateTime.Parse(Celula(linha, 1));
                parcela.Valor = Valor(linha, 2);
                if (!Celula(linha, 3).Equals("")) parcela.CodEspecie = Celula(linha, 3);
                if (!Celula(linha, 4).Equals("")) parcela.CodNatureza = Celula(linha, 4);
                if (!Celula(linha, 5).Equals("")) parcela.CodCarteira = Celula(linha, 5);
                // The parcel's share of the total, in percent.
                if (nota.Valor != 0) parcela.Taxa = decimal.Round(parcela.Valor * 100 / nota.Valor, 4);
                nota.Parcelas.Add(parcela);
            }
            return nota;
        }

        private void Calcular()
        {
            try
            {
                MV nota = Montar();
                // Without a CPG the parcels stay as typed in the grid.
                if (!nota.CPG.Codigo.Equals(""))
                {
                    // The CPG spreads the invoice total from the emission date.
                    nota.CPG.ValorDebito = nota.Valor;
                    nota.CPG.DataBase = nota.DataEmissao;
                    // Whatever RegraCreditoDAL.Calcular leaves in nota.Parcelas is shown below,
                    // even when it reports the CPG invalid.
                    if (!RegraCreditoDAL.Calcular(nota.CPG, nota.Parcelas))
                        MessageBox.Show("CPG inválida. " + nota.CPG.Codigo, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                MostrarGrades(nota);
            }
            catch (Exception ms)
            {
                MessageBox.Show(ms.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Ler(MV nota)
        {
            try
            {
                // The totals are recalculated after reading, and the invoice is shown even when
                // Ler returns a message.
                string msg = MVDAL.Ler(nota);
                MVDAL.Calculo(nota);
                MostrarCabecalho(nota);
                MostrarGrades(nota);
                // A read invoice cannot be included again from this screen until a free number is
                // typed or Novo runs.
                cmGravar.Enabled = false;
                if (!msg.Equals("")) MessageBox.Show(msg, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ms)
            {
                MessageBox.Show(ms.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void MostrarCabecalho(MV nota)
        {
            // The "0" format shows the number without decimals.
            cmNumero.Text = nota.Numero.ToString("0");
            cmFilial.Text = nota.Filial.Codigo;
            cmSerie.Text = nota.Serie.Codigo;
            cmEmissao.Text = nota.DataEmissao.ToShortDateString();
            cmSaida.Text = nota.DataSaida.ToShortDateString();
            cmCliente.Text = nota.Agente.Codigo;
            lbCliente.Text = nota.Agente.Nome;
            cmVendedor.Text = nota.Vendedor.Codigo;
            cmTransacao.Text = nota.Transacao.Codigo;
            cmCFOP.Text = nota.CFOP.Codigo;
            cmNatureza.Text = nota.Natureza.Codigo;
            cmCCusto.Text = nota.CodCCusto;
            cmCPG.Text = nota.CPG.Codigo;
        }

        private void MostrarGrades(MV nota)
        {
            cmItens.Rows.Clear();
            foreach (NotaItem item in nota.Itens)
                cmItens.Rows.Add(item.Produto.Codigo, item.Nome, item.Quantidade.ToString("0.####"), item.VrUnit.ToString("0.00##"), item.Valor.ToString("N2"));
            cmParcelas.Rows.Clear();
            foreach (MVParcela parcela in nota.Parcelas)
                cmParcelas.Rows.Add(parcela.Parcela, parcela.DataVenc.ToShortDateString(), parcela.Valor.ToString("N2"), parcela.CodEspecie, parcela.CodNatureza, parcela.CodCarteira);
            lbTotais.Text = "Mercadorias " + nota.VrMercadoria.ToString("N2") + "   Serviços " + nota.VrServico.ToString("N2")
                + "   IPI " + nota.IPI.ToString("N2") + "   ICMS " + nota.ICMS.ToString("N2") + "   ICMR " + nota.ICMR.ToString("N2")
                + "   PIS " + nota.PIS.ToString("N2") + "   COFINS " + nota.COFINS.ToString("N2")
                + "   Peso " + nota.PesoLiquido.ToString("N2") + "   Total " + nota.Valor.ToString("N2");
        }

        private void PesquisaNota()
        {
            // The search lists MVDAL.GetQuery's columns; the first, Seq, comes back.
            string seq = Pesquisa("Notas", "!", " select " + MVDAL.GetQuery(), 800, 600);
            if (seq.Equals("")) return;
            MV nota = NovaNota();
            nota.Seq = seq;
            Ler(nota);
        }

        private string Pesquisa(string nome, string tela, string query, int largura, int altura)
        {
            FmPesquisa formPesquisa = new FmPesquisa(nome, tela, query, largura, altura);
            // Modal, so the caller waits for the choice. The result is read before Dispose.
            formPesquisa.ShowDialog();
            string retorno = formPesquisa.GetRetorno();
            formPesquisa.Dispose();
            return retorno;
        }

        private static void Retorno(TextBox campo, string retorno)
        {
            // An empty result, meaning a cancelled search, keeps the field's current text.
            if (!retorno.Equals("")) campo.Text = retorno;
        }

        private static string Celula(DataGridViewRow linha, int coluna)
        {
            // An empty cell gives "", and the value is trimmed, so blank and spaces-only cells
            // count as empty in Montar.
            return linha.Cells[coluna].Value == null ? "" : linha.Cells[coluna].Value.ToString().Trim();
        }

        private static decimal Valor(DataGridViewRow linha, int coluna)
        {
            decimal valor;
            // Unparsable text gives 0; for example "abc" or an empty cell both give 0.
            decimal.TryParse(Celula(linha, coluna), out valor);
            return valor;
        }
    }
}
