/*
 * Edits one accounting rule: a code, name, fact, order, fourteen pairs of lower and upper range
 * bounds, and a grid of masks that pair a plan and value type with debit and credit links and
 * accounts. Leaving the code box reads the rule through RegraContabilDAL.Ler, fills the controls,
 * and sets the edit button to "Alterar" or "Incluir". The buttons route to Confirmar, which reads
 * the rule again, checks it, rebuilds it from the controls and calls the DAL to insert, change or
 * delete. The permissions loaded in the Load handler decide which buttons are enabled and whether
 * a record is shown. The grid column indexes are also set in the Load handler and are then used by
 * both the loading and the saving code.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Persistencia.Cadastro;
using Modelo.Cadastro;

namespace Visao.Cadastro
{
    public partial class fmRegraContabil : Form
    {
        /// <summary>
        /// Instance DAL for the Consistir checks, the writes and the search queries; reading a rule
        /// goes through the static RegraContabilDAL.Ler instead.
        /// </summary>
        private RegraContabilDAL dal = new RegraContabilDAL();
        /// <summary>
        /// Filled in the Load handler. Each flag is compared with "S" to gate searching, showing,
        /// inserting, changing and deleting.
        /// </summary>
        private Permissao permissao = new Permissao();
        DataSet ds = new DataSet();
        /// <summary>
        /// Breadcrumb that Confirmar updates as it runs, such as "#332 2" while checking grid row
        /// 2. The catch block appends it to the error message so the failing step can be located.
        /// </summary>
        private string linha = "#00";
        /// <summary>
        /// Grid column indexes. The starting values match the order the Load handler adds the
        /// columns, and each one is overwritten there with the index that Columns.Add returns.
        /// </summary>
        int CPlano = 0;
        int CTipoValor = 1;
        int CVinculoDebito = 2;
        int CContaDebito = 3;
        int CNomeContaDebito = 4;
        int CVinculoCredito = 5;
        int CContaCredito = 6;
        int CNomeContaCredito = 7;
        int CCodTexto = 8;
        int CTexto = 9;
        public fmRegraContabil()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Prepares the form: fills the functions menu, loads permissions, fills the rule list,
        /// binds the fact combo and builds the mask grid's ten columns.
        /// </summary>
        private void fmRegraContabil_Load(object sender, EventArgs e)
        {
            CmFuncoes.Items.Insert(0, "+ Funções");
            CmFuncoes.Items.Insert(1, "Pesquisar");
            CmFuncoes.Items.Insert(2, "Listar");
            // Selecting this item raises SelectedIndexChanged. The handler ignores it because the
            // text is neither "Pesquisar" nor "Listar".
            CmFuncoes.SelectedItem = "+ Funções";

            // Permissions are read for the operator's group only when the operator's liberation
            // isn't "T". Otherwise permissao keeps whatever its constructor sets.
            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
            {
                PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmRegraContabil", permissao);
            }
            // The rule list on the "Regras" tab is loaded only when searching is allowed.
            if (permissao.Pesquisar.Equals("S")) Mostragem();
            // Fact choices. The combo shows "nome" and its SelectedValue is the short "codigo"
            // that is saved in registro.Fato and that ConsistirFato checks.
            var combo = new[]
            {
                new {nome = "Saída para Cliente", codigo= "SC"},
                new {nome = "Saída para Fornecedor", codigo= "SF"},
                new {nome = "Saída Interna", codigo= "SI"},
                new {nome = "Saída por Transferência", codigo= "ST"},
                new {nome = "Entrada de Cliente", codigo= "EC"},
                new {nome = "Entrada de Fornecedor", codigo= "EF"},
                new {nome = "Entrada Interna", codigo= "EI"},
                new {nome = "Entrada por Transferência", codigo= "ET"},
                
                new {nome = "Saque", codigo= "SAQ"},
                new {nome = "Depósito", codigo= "DEP"},
                new {nome = "Recebimento", codigo= "REC"},
                new {nome = "Pagamento", codigo= "PAG"},
                new {nome = "Depreciação Patrimonial", codigo= "PAT"},
                new {nome = "Baixa Patrimonial", codigo= "PATB"},
                new {nome = "Adiantamento de Cliente", codigo= "AAC"},
                new {nome = "Adiantamento de Fornecedor", codigo= "AAF"}
            };
            CmFatos.DataSource = combo;
            CmFatos.DisplayMember = "nome";
            CmFatos.ValueMember = "codigo";
            // The first column holds the plan code; the save loop treats an empty cell here as the
            // end of the masks.
            // Mono's grid, sizing its columns to all cells, fails when a column is added while it
            // holds a row (the new-row line): the sizing is set again once the columns are in.
            cmMascaras.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            DataGridViewTextBoxColumn Plano = new DataGridViewTextBoxColumn();
            Plano.Name = "Plano";
            CPlano = cmMascaras.Columns.Add(Plano);
            // Value-type choices for the second grid column. Like the other combo columns, the
            // cell is meant to hold "codigo", for example "MERCAD" when "Valor da Mercadoria" is
            // shown.
            var combo1 = new[]
            {
                new {nome = "Valor", codigo= "VALOR"},
                new {nome = "Valor da Nota", codigo= "NOTA"},
                new {nome = "Valor da Mercadoria", codigo= "MERCAD"},
                new {nome = "Valor do Serviço", codigo= "SERVICO"},
                new {nome = "ICMS", codigo= "ICMS"},
                new {nome = "Substituição Tributária", codigo= "ICMR"},
                new {nome = "IPI", codigo= "IPI"},
                new {nome = "ISSQN", codigo= "ISS"},
                new {nome = "Imposto de Importação", codigo= "II"},
                new {nome = "COFINS", codigo= "COF"},
                new {nome = "PIS", codigo= "PIS"},
                new {nome = "Acréscimo", codigo= "ACRESC"},
                new {nome = "Desconto", codigo= "DESCONTO"},
                new {nome = "Custo", codigo= "CUSTO"},
                new {nome = "Custo Médio", codigo= "CUSTOMED"},
                new {nome = "Comissão", codigo= "COMISSAO"},

                new {nome = "Previdência Empresa", codigo = "PREV EMP"},
                new {nome = "Dedução Previdência", codigo = "DEDPREV"},
                new {nome = "Dedução IR", codigo = "DEDIR"},
                new {nome = "Dedução SEST", codigo = "DEDSEST"},
                new {nome = "Dedução COFINS", codigo = "DEDCOFIN"},
                new {nome = "Dedução APESP", codigo = "DEDAPESP"},
                new {nome = "Dedução PIS", codigo = "DEDPIS"},
                new {nome = "Dedução CSLL", codigo = "DEDCSLL"},
                new {nome = "Dedução Outros", codigo = "DEDOUTRO"},
                new {nome = "Dedução ISS", codigo = "DEDISS"},
                new {nome = "Dedução PCC", codigo = "DEDPCC"},
                new {nome = "Dedução INC", codigo = "DEDINC"},
                new {nome = "Recebido", codigo = "RECEBIDO"},
                new {nome = "Pago", codigo = "PAGO"},
                new {nome = "Cancelado", codigo = "CANCELADO"},
                new {nome = "Desconto Financeiro", codigo= "DESCFIN"},
                new {nome = "Acréscimo Financeiro", codigo= "ACRESFIN"},
                new {nome = "Depreciação Acumulada", codigo= "DEPR.ACU"}
            };
            DataGridViewComboBoxColumn TipoValor = new DataGridViewComboBoxColumn();
            TipoValor.Name = "Tipo Valor";
            TipoValor.DataSource = combo1;
            TipoValor.DisplayMember = "nome";
            TipoValor.ValueMember = "codigo";
            CTipoValor = cmMascaras.Columns.Add(TipoValor);
            // Link choices, shared by the debit and credit link columns. The chosen code is passed
            // to ConsistirConta together with the plan and the account code.
            var combo2 = new[]
            {
                new {nome = "Conta", codigo= "CONTA"},
                new {nome = "Cliente", codigo= "CLIENTE"},
                new {nome = "Fornecedor", codigo= "FORNEC"},
                new {nome = "Vendedor", codigo= "VENDEDOR"},
                new {nome = "Filial", codigo= "FILIAL"},
                new {nome = "C Custo", codigo= "CCUSTO"},
                new {nome = "Natureza", codigo= "NATUREZA"},
                new {nome = "Conta Caixa", codigo= "CCAIXA"},
                new {nome = "Carteira", codigo= "PORTADOR"},
                new {nome = "Espécie", codigo= "ESPECIE"},
                new {nome = "Bem", codigo= "BEM"}
            };
            DataGridViewComboBoxColumn VincDebito = new DataGridViewComboBoxColumn();
            VincDebito.Name = "Vínculo a Débito";
            VincDebito.DataSource = combo2;
            VincDebito.DisplayMember = "nome";
            VincDebito.ValueMember = "codigo";
            CVinculoDebito = cmMascaras.Columns.Add(VincDebito);
            DataGridViewTextBoxColumn ContaDebito = new DataGridViewTextBoxColumn();
            ContaDebito.Name = "Conta Débito";
            CContaDebito = cmMascaras.Columns.Add(ContaDebito);
            DataGridViewTextBoxColumn NomeContaDebito = new DataGridViewTextBoxColumn();
            NomeContaDebito.Name = "Nome da Conta a Débito";
            CNomeContaDebito = cmMascaras.Columns.Add(NomeContaDebito);
            DataGridViewComboBoxColumn VincCredito = new DataGridViewComboBoxColumn();
            VincCredito.Name = "Vínculo a Crédito";
            VincCredito.DataSource = combo2;
            VincCredito.DisplayMember = "nome";
            VincCredito.ValueMember = "codigo";
            CVinculoCredito = cmMascaras.Columns.Add(VincCredito);
            DataGridViewTextBoxColumn ContaCredito = new DataGridViewTextBoxColumn();
            ContaCredito.Name = "Conta Crédito";
            CContaCredito = cmMascaras.Columns.Add(ContaCredito);
            DataGridViewTextBoxColumn NomeContaCredito = new DataGridViewTextBoxColumn();
            NomeContaCredito.Name = "Nome da Conta a Crédito";
            CNomeContaCredito = cmMascaras.Columns.Add(NomeContaCredito);
            DataGridViewTextBoxColumn CodTexto = new DataGridViewTextBoxColumn();
            CodTexto.Name = "Cod Texto";
            CCodTexto = cmMascaras.Columns.Add(CodTexto);
            DataGridViewTextBoxColumn Texto = new DataGridViewTextBoxColumn();
            Texto.Name = "Texto";
            CTexto = cmMascaras.Columns.Add(Texto);
            // Turns the column sizing back on now that every column is in place.
            cmMascaras.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// With KeyPreview on, this runs for keys typed in any control. Return is swallowed and
        /// turned into a Tab so Enter moves to the next field, and Escape closes the form.
        /// </summary>
        private void fmRegraContabil_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.CompareTo((char)Keys.Return) == 0)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar.CompareTo((char)Keys.Escape) == 0)
            {
                this.Close();
            }
        }
        /// <summary>
        /// F11 and F12 open the search from anywhere on the form. F1 does the same only from the
        /// code box.
        /// </summary>
        private void fmRegraContabil_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }

        /// <summary>
        /// Clears the "Código Inválido." mark left by an earlier exit from the code box.
        /// </summary>
        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            cmErro.SetError(CmCodigo, "");
        }
        /// <summary>
        /// Loads the rule whose code was typed. Ler returns "" when the rule exists and fills
        /// registro. Any other text means it wasn't found, and the form switches to insert mode.
        /// </summary>
        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            RegraContabil registro = new RegraContabil();
            registro.Codigo = CmCodigo.Text;
            string ret = RegraContabilDAL.Ler(registro);
            if (ret.Equals(""))
            {
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                // The button texts set here are what cmEditar_Click later reads to choose between
                // "INCL" and "ALTE".
                if (this.permissao.Alterar.Equals("S"))cmEditar.Enabled = true;
                if (this.permissao.Excluir.Equals("S"))cmExcluir.Enabled = true;
                // The fields are filled when any one of the four flags is "S". Without any of
                // them, the buttons are set but the previous contents stay on screen.
                if ((permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S")) || permissao.Exibir.Equals("S"))
                {
                    CmNome.Text = registro.Nome;
                    CmFatos.SelectedValue = registro.Fato;
                    // Stored values are trimmed before display. An upper bound that was saved as
                    // "z" from a blank box comes back showing "z".
                    CmOrdem.Text = registro.Ordem.Trim();
                    CmFilialInf.Text = registro.FilialI.Trim();
                    CmFilialSup.Text = registro.FilialS.Trim();
                    CmLocalFatInf.Text = registro.LocalFaturamentoI.Trim();
                    CmLocalFatSup.Text = registro.LocalFaturamentoS.Trim();
                    CmTipoNotaInf.Text = registro.TipoNotaI.Trim();
                    CmTipoNotaSup.Text = registro.TipoNotaS.Trim();
                    CmNaturezaInf.Text = registro.NaturezaI.Trim();
                    CmNaturezaSup.Text = registro.NaturezaS.Trim();
                    CmDestinacaoInf.Text = registro.DestinacaoI.Trim();
                    CmDestinacaoSup.Text = registro.DestinacaoS.Trim();
                    CmAgenteInf.Text = registro.AgenteI.Trim();
                    CmAgenteSup.Text = registro.AgenteS.Trim();
                    CmCarteiraInf.Text = registro.CarteiraI.Trim();
                    CmCarteiraSup.Text = registro.CarteiraS.Trim();
                    CmCPGInf.Text = registro.CPGI.Trim();
                    CmCPGSup.Text = registro.CPGS.Trim();
                    CmEspecieInf.Text = registro.EspecieI.Trim();
                    CmEspecieSup.Text = registro.EspecieS.Trim();
                    CmTransacaoInf.Text = registro.TransacaoI.Trim();
                    CmTransacaoSup.Text = registro.TransacaoS.Trim();
                    CmCFOPInf.Text = registro.CFOPI.Trim();
                    CmCFOPSup.Text = registro.CFOPS.Trim();
                    CmContaCaixaInf.Text = registro.ContaCaixaI.Trim();
                    CmContaCaixaSup.Text = registro.ContaCaixaS.Trim();
                    CmOperadorInf.Text = registro.OperadorI.Trim();
                    CmOperadorSup.Text = registro.OperadorS.Trim();
                    CmTipoProdutoInf.Text = registro.GrupoI.Trim();
                    CmTipoProdutoSup.Text = registro.GrupoS.Trim();
                    // The grid is refilled row by row in the order of registro.Mascaras. For
                    // example, three masks give rows 0 to 2, and row 3 is the new-row line.
                    cmMascaras.Rows.Clear();
                    // Setting RowCount to 0 is not allowed while new rows can be added, so the
                    // count is set only when there are masks. With none, the grid stays cleared.
                    // RowCount counts the new-row line too, so one row more than there are masks.
                    if (registro.Mascaras.Count > 0)
                    {
                        cmMascaras.RowCount = registro.Mascaras.Count + 1;
                    }
                    int j = 0;
                    foreach (RegraContabilMascara mask in registro.Mascaras)
                    {
                        cmMascaras.Rows[j].Cells[CPlano].Value = mask.CodPlano;
                        // Each cell gets the stored code, such as "NOTA", which the combo column
                        // matches to its "codigo" member so the name is shown.
                        cmMascaras.Rows[j].Cells[CTipoValor].Value = mask.TipoValor.ToString();
                        DataGridViewComboBoxCell DebCell = (DataGridViewComboBoxCell)cmMascaras.Rows[j].Cells[CVinculoDebito];
                        DebCell.Value = mask.VinculoContaDebito;
                        cmMascaras.Rows[j].Cells[CVinculoDebito].Value = mask.VinculoContaDebito;
                        cmMascaras.Rows[j].Cells[CContaDebito].Value = mask.CodContaDebito;
                        DataGridViewComboBoxCell CredCell = (DataGridViewComboBoxCell)cmMascaras.Rows[j].Cells[CVinculoCredito];
                        CredCell.Value = mask.VinculoContaCredito;
                        cmMascaras.Rows[j].Cells[CVinculoCredito].Value = mask.VinculoContaCredito;
                        cmMascaras.Rows[j].Cells[CContaCredito].Value = mask.CodContaCredito;
                        cmMascaras.Rows[j].Cells[CCodTexto].Value = mask.CodTexto;
                        j++;
                    }
                    // Mono opens the first cell for editing (EditOnEnter) as soon as the rows exist,
                    // before its value is set: the open editor is given the value now.
                    cmMascaras.RefreshEdit();
                    cmMascaras.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

                }
            }
            else
            {
                // Not found: the code is still checked so a malformed code is marked at once. The
                // other fields keep what they showed, and that is what an insert would save.
                if (!dal.ConsistirCodigo(CmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(CmCodigo, "Código Inválido.");
                }
                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                // The button reads "Incluir" in this branch, so it is usable only with insert
                // permission.
                if (permissao.Incluir.Equals("S"))cmEditar.Enabled = true;
            }
        }
        
        /// <summary>
        /// F1 inside the code box opens the search dialog. A chosen code comes back into this box.
        /// </summary>
        private void CmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

        /// <summary>
        /// Each Leave check clears its mark first, then marks the control again if its Consistir
        /// call returns any text. Confirmar runs the same checks again before saving.
        /// </summary>
        private void CmNome_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmNome, "");
            if (!dal.ConsistirNome(CmNome.Text).Equals(""))
            {
                cmErro.SetError(CmNome, "Nome Inválido.");
            }
        }
        /// <summary>
        /// Checks the selected fact code rather than the shown name, for example "EF" for "Entrada
        /// de Fornecedor".
        /// </summary>
        private void CmFatos_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmFatos, "");
            if (!dal.ConsistirFato(CmFatos.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(CmFatos, " Fato Inválido.");
            }

        }
        private void CmOrdem_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmOrdem, "");
            if (!dal.ConsistirOrdem(CmOrdem.Text).Equals(""))
            {
                cmErro.SetError(CmOrdem, " Ordem Inválida.");
            }
        }
        /// <summary>
        /// The button's text, set when the code box loses focus, picks the operation.
        /// </summary>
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
        /// <summary>
        /// Carries out "INCL", "ALTE" or "EXCL". It first reads the rule again so the outcome
        /// depends on the database at click time, not on what the form showed. Any exception is
        /// reported with the breadcrumb in linha.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                string consistido;
                RegraContabil registro = new RegraContabil();
                registro.Codigo = CmCodigo.Text;
                // An empty result means the code exists. An insert needs a non-empty result, and a
                // change or delete needs an empty one.
                consistido = RegraContabilDAL.Ler(registro);
                if (consistido.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    CmCodigo.Focus();
                    return;
                }
                else
                {
                    if (!consistido.Equals("") && operacao.Equals("ALTE"))
                    {
                        MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        CmCodigo.Focus();
                        return;
                    }
                }
                if (!consistido.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    CmCodigo.Focus();
                    return;
                }
                // A delete needs only the code. It asks for confirmation and returns before any
                // field or grid check runs.
                if (operacao.Equals("EXCL"))
                {
                    DialogResult resultado1 = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (resultado1 == DialogResult.Yes)
                    {
                        consistido = dal.Excluir(registro);
                        if (consistido.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(consistido, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }

                    CmCodigo.Focus();
                    return;

                }
                // Each Consistir call returns "" when the value is acceptable. The messages are
                // joined, so one dialog lists every failure among code, name, fact and order.
                consistido = "";
                consistido += dal.ConsistirCodigo(CmCodigo.Text);
                consistido += dal.ConsistirNome(CmNome.Text);
                consistido += dal.ConsistirFato(CmFatos.SelectedValue.ToString());
                consistido += dal.ConsistirOrdem(CmOrdem.Text);
                if (!consistido.Equals(""))
                {
                    MessageBox.Show("Consistência " + consistido, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    CmCodigo.Focus();
                    return;
                }
                linha = "#319 ";
                // The rule is rebuilt entirely from the controls. Fields that Ler filled earlier
                // are overwritten, and the masks are replaced below.
                registro.Codigo = CmCodigo.Text;
                registro.Nome = CmNome.Text;
                registro.Fato = CmFatos.SelectedValue.ToString();
                registro.Ordem = CmOrdem.Text;
                // The ranges as typed; a blank upper bound is "z", the open end a new rule starts with.
                registro.FilialI = CmFilialInf.Text.Trim();
                // For example, Filial with a blank upper box and "2" in the lower box is saved as
                // the range "2" to "z".
                registro.FilialS = CmFilialSup.Text.Trim().Equals("") ? "z" : CmFilialSup.Text.Trim();
                registro.LocalFaturamentoI = CmLocalFatInf.Text.Trim();
                registro.LocalFaturamentoS = CmLocalFatSup.Text.Trim().Equals("") ? "z" : CmLocalFatSup.Text.Trim();
                registro.TipoNotaI = CmTipoNotaInf.Text.Trim();
                registro.TipoNotaS = CmTipoNotaSup.Text.Trim().Equals("") ? "z" : CmTipoNotaSup.Text.Trim();
                registro.NaturezaI = CmNaturezaInf.Text.Trim();
                registro.NaturezaS = CmNaturezaSup.Text.Trim().Equals("") ? "z" : CmNaturezaSup.Text.Trim();
                registro.DestinacaoI = CmDestinacaoInf.Text.Trim();
                registro.DestinacaoS = CmDestinacaoSup.Text.Trim().Equals("") ? "z" : CmDestinacaoSup.Text.Trim();
                registro.AgenteI = CmAgenteInf.Text.Trim();
                registro.AgenteS = CmAgenteSup.Text.Trim().Equals("") ? "z" : CmAgenteSup.Text.Trim();
                registro.CarteiraI = CmCarteiraInf.Text.Trim();
                registro.CarteiraS = CmCarteiraSup.Text.Trim().Equals("") ? "z" : CmCarteiraSup.Text.Trim();
                registro.CPGI = CmCPGInf.Text.Trim();
                registro.CPGS = CmCPGSup.Text.Trim().Equals("") ? "z" : CmCPGSup.Text.Trim();
                registro.EspecieI = CmEspecieInf.Text.Trim();
                registro.EspecieS = CmEspecieSup.Text.Trim().Equals("") ? "z" : CmEspecieSup.Text.Trim();
                registro.TransacaoI = CmTransacaoInf.Text.Trim();
                registro.TransacaoS = CmTransacaoSup.Text.Trim().Equals("") ? "z" : CmTransacaoSup.Text.Trim();
                registro.CFOPI = CmCFOPInf.Text.Trim();
                registro.CFOPS = CmCFOPSup.Text.Trim().Equals("") ? "z" : CmCFOPSup.Text.Trim();
                registro.ContaCaixaI = CmContaCaixaInf.Text.Trim();
                registro.ContaCaixaS = CmContaCaixaSup.Text.Trim().Equals("") ? "z" : CmContaCaixaSup.Text.Trim();
                registro.OperadorI = CmOperadorInf.Text.Trim();
                registro.OperadorS = CmOperadorSup.Text.Trim().Equals("") ? "z" : CmOperadorSup.Text.Trim();
                registro.GrupoI = CmTipoProdutoInf.Text.Trim();
                registro.GrupoS = CmTipoProdutoSup.Text.Trim().Equals("") ? "z" : CmTipoProdutoSup.Text.Trim();
                registro.Mascaras.Clear();
                // Walks the grid until it reaches a row with an empty plan cell, which is normally
                // the new-row line. Every cell of a row with a plan is read with ToString, so each
                // of those cells needs a value.
                for (int j = 0; j < cmMascaras.RowCount; j++)
                {
                    RegraContabilMascara mask = new RegraContabilMascara();
                    linha = "#332 " + j.ToString();
                    if (cmMascaras.Rows[j].Cells[CPlano].Value == null) break;
                    // Messages from all rows add to consistido. Once a row has produced one, later
                    // rows are still checked but no longer added to registro.Mascaras, and the
                    // check after the loop stops the save.
                    consistido += dal.ConsistirPlano(cmMascaras.Rows[j].Cells[CPlano].Value.ToString());
                    consistido += dal.ConsistirTipoValor(cmMascaras.Rows[j].Cells[CTipoValor].Value.ToString());
                    DataGridViewComboBoxCell DebCell = (DataGridViewComboBoxCell)cmMascaras.Rows[j].Cells[CVinculoDebito];
                    consistido += dal.ConsistirVinculo(DebCell.Value.ToString());
                    // The account is checked against its link and the row's plan. The same pattern
                    // follows for the credit side.
                    consistido += dal.ConsistirConta(cmMascaras.Rows[j].Cells[CVinculoDebito].Value.ToString(), cmMascaras.Rows[j].Cells[CPlano].Value.ToString(), cmMascaras.Rows[j].Cells[CContaDebito].Value.ToString());
                    DataGridViewComboBoxCell CredCell = (DataGridViewComboBoxCell)cmMascaras.Rows[j].Cells[CVinculoCredito];
                    consistido += dal.ConsistirVinculo(CredCell.Value.ToString());
                    consistido += dal.ConsistirConta(cmMascaras.Rows[j].Cells[CVinculoCredito].Value.ToString(), cmMascaras.Rows[j].Cells[CPlano].Value.ToString(), cmMascaras.Rows[j].Cells[CContaCredito].Value.ToString());
                    consistido += dal.ConsistirTexto(cmMascaras.Rows[j].Cells[CCodTexto].Value.ToString());
                    if (consistido.Equals(""))
                    {
                        linha = "#350 " + j.ToString();
                        if (cmMascaras.Rows[j].Cells[CPlano].Value == null) break;
                        mask.CodRegra = CmCodigo.Text;
                        // The mask code is the plan code, so one rule holds one mask per plan when
                        // the plan codes differ.
                        mask.CodMascara = cmMascaras.Rows[j].Cells[CPlano].Value.ToString();
                        mask.CodPlano = cmMascaras.Rows[j].Cells[CPlano].Value.ToString();
                        mask.TipoValor = cmMascaras.Rows[j].Cells[CTipoValor].Value.ToString();
                        mask.VinculoContaDebito = cmMascaras.Rows[j].Cells[CVinculoDebito].Value.ToString();
                        mask.CodContaDebito = cmMascaras.Rows[j].Cells[CContaDebito].Value.ToString();
                        mask.VinculoContaCredito = cmMascaras.Rows[j].Cells[CVinculoCredito].Value.ToString();
                        mask.CodContaCredito = cmMascaras.Rows[j].Cells[CContaCredito].Value.ToString();
                        // The masks store each account by its Seq, found by the row's plan and code.
                        Modelo.Contabil.ContConta conta = new Modelo.Contabil.ContConta();
                        conta.CodPlano = mask.CodPlano;
                        conta.Codigo = mask.CodContaDebito;
                        Persistencia.Contabil.ContContaDAL.Ler(conta);
                        mask.SeqContaDebito = conta.Seq;
                        // Seq is cleared between the two reads. A credit read that doesn't set Seq
                        // then yields an empty value instead of the debit account's.
                        conta.Seq = "";
                        conta.Codigo = mask.CodContaCredito;
                        Persistencia.Contabil.ContContaDAL.Ler(conta);
                        mask.SeqContaCredito = conta.Seq;
                        mask.CodTexto = cmMascaras.Rows[j].Cells[CCodTexto].Value.ToString();
                        registro.Mascaras.Add(mask);
                    }
                }
                // Reports the grid checks together. Nothing has been written at this point.
                if (!consistido.Equals(""))
                {
                    MessageBox.Show("Consistência " + consistido, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    CmCodigo.Focus();
                    return;
                }
                if (operacao.Equals("INCL"))
                {
                    consistido = dal.Incluir(registro);
                    if (consistido.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(consistido, "Falha na Inclusão", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    consistido = dal.Alterar(registro);
                    if (consistido.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(consistido, "Falha na alteração", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                // The list is reloaded after an insert or change attempt, whether it succeeded or
                // not.
                Mostragem();
                CmCodigo.Focus();
            } catch (Exception err)
            {
                // Shows the exception text with linha, such as "#350 1" when building the mask
                // from row 1 failed.
                MessageBox.Show (err.Message+"\n"+linha, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        private void cmSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void cmLista_Click(object sender, EventArgs e)
        {
            CmCodigo.Text = cmLista.SelectedItems[0].SubItems[0].Text;
            CmCodigo.Focus();
        }
        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both "Pesquisar" and "Listar" open the same search dialog.
            string funcao = CmFuncoes.Text;
            if (funcao.Equals("Pesquisar"))
            {
                Pesquisa();
            }
            if (funcao.Equals("Listar"))
            {
                Pesquisa();
            }
        }
        /// <summary>
        /// Fills the "Regras" tab. The columns are cleared and added again on each call, so calling
        /// it after every save doesn't duplicate them.
        /// </summary>
        private void Mostragem()
        {
            DataSet ds1 = new DataSet();
            ds1.Clear();
            PesquisaDAL.Pesquisar(dal.GetQueryF1(), ds1);
            cmLista.Columns.Clear();
            cmLista.Items.Clear();
            cmLista.Columns.Add("Código", 60, HorizontalAlignment.Left);
            cmLista.Columns.Add("Nome", 150, HorizontalAlignment.Left);
            cmLista.Columns.Add("Tipo", 70, HorizontalAlignment.Left);
            // The search result is read from a table named "Pesquisa" with columns Codigo, Nome
            // and Fato (shown as Tipo), as the query from GetQueryF1 returns them.
            DataTable dados = ds1.Tables["Pesquisa"];
            for (int i = 0; i < dados.Rows.Count; i++)
            {
                DataRow dr = dados.Rows[i];
                ListViewItem lvi = new ListViewItem(dr["Codigo"].ToString());
                lvi.SubItems.Add(dr["Nome"].ToString());
                lvi.SubItems.Add(dr["Fato"].ToString());
                cmLista.Items.Add(lvi);
            }
            ds1.Dispose();
        }
        /// <summary>
        /// Opens the search dialog with the DAL's name, permission screen, query and size. A
        /// non-empty return is put in the code box, which is then focused so that leaving it loads
        /// the rule.
        /// </summary>
        private void Pesquisa()
        {
            FmPesquisa fmPesquisa = new FmPesquisa(dal.GetNome(), dal.GetTelaPermissao(), dal.GetQuery(), dal.GetLargura(), dal.GetAltura());
            fmPesquisa.ShowDialog();
            if (!fmPesquisa.GetRetorno().Equals(""))
            {
                this.CmCodigo.Text = fmPesquisa.GetRetorno();
                this.CmCodigo.Focus();
            }
            // The dialog is disposed only after its return value has been read.
            fmPesquisa.Dispose();
        }
        // Mono's combo cell keeps the text shown as its value: the code is looked up in the
        // column's list ("nome" shown, "codigo" kept), as Windows does.
        private void cmMascaras_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Events for header cells arrive with -1 indexes. Only cells in combo columns are
            // translated.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            DataGridViewComboBoxColumn coluna = cmMascaras.Columns[e.ColumnIndex] as DataGridViewComboBoxColumn;
            if (coluna == null) return;
            DataGridViewCell celula = cmMascaras.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Compares the cell's text with each item's "nome" through reflection, because the
            // lists are anonymous types. For example, "Valor da Nota" becomes "NOTA". A cell that
            // already holds a code matches no name and is left as it is.
            foreach (object item in (System.Collections.IEnumerable)coluna.DataSource)
            {
                if (item.GetType().GetProperty("nome").GetValue(item, null).Equals(celula.Value))
                    celula.Value = item.GetType().GetProperty("codigo").GetValue(item, null);
            }
        }
        /// <summary>
        /// On leaving the grid, each plan is checked down to the first empty plan cell. The message
        /// numbers rows from 0, so "Parcela: 0" is the first row.
        /// </summary>
        private void cmMascaras_Leave(object sender, EventArgs e)
        {
            int i = 0;
            try
            {
                for (i = 0; i < cmMascaras.RowCount ; i++)
                {
                    if (cmMascaras.Rows[i].Cells[CPlano].Value == null) break;
                    string msg = dal.ConsistirPlano(cmMascaras.Rows[i].Cells[CPlano].Value.ToString());
                    if (!msg.Equals(""))
                    {
                        MessageBox.Show("Erro na Parcela: " + i.ToString() + " " + msg, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
               
            }
            catch (Exception erro)
            {
                // Any failure is rethrown with the form name and the row index at which it
                // happened, in place of the original exception.
                throw new Exception("fmRegraContabil \nParcelas Leave \n" + i.ToString() + "\n" + erro.Message);
            }
        }
    }
}
