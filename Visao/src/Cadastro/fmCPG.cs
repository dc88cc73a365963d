/*
 * Keeps payment terms and their instalment rows, reading and writing them through CPGDAL's static
 * methods. fmCPG_Load builds the grid columns and fills the combo lists, and it reads group rights
 * into permissao, which later gates the buttons and the side list. Each field's Leave handler runs
 * the matching CPGDAL check and only marks the error provider. Confirmar runs the whole path
 * again: it checks that the code exists, runs every header and row check, copies the screen into a
 * CPG object, then inserts, changes or deletes it. The column indexes set on load are shared by
 * every method that reads grid cells.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Modelo.Cadastro;
using Persistencia.Cadastro;

namespace Visao.Cadastro{

     /// <summary>
     /// Payment-term maintenance form. The code box drives everything: leaving it loads an existing
     /// term or switches the form to insert mode, and the edit button's caption ("Incluir" or
     /// "Alterar") later decides which operation is confirmed.
     /// </summary>
     public class fmCPG : Form{

          // Atributos
          private Label label1;
          private Button cmEditar;
          private Button cmExcluir;
          private Button cmSair;
          /// <summary>
          /// This combo holds a placeholder at index 0 and two entries that both open the search
          /// dialog. Choosing an entry is what starts the search.
          /// </summary>
          private ComboBox cmFuncoes;
          private TextBox cmCodigo;
          /// <summary>
          /// The balloon tooltip is attached in InitializeComponent, and only to the code box.
          /// </summary>
          private ToolTip cmTip;
          private System.ComponentModel.IContainer components = null;
          /// <summary>
          /// Field marks are set by the Leave handlers and cleared only by cmCodigo_Enter and by
          /// each handler's own first step. Confirmar neither reads nor clears them; it runs its
          /// own checks.
          /// </summary>
          private ErrorProvider cmErro;
          private TabControl tabControl1;
          private TabPage cmTab;
          private TextBox cmValorMinimo;
          private TextBox cmNome;
          private Label label15;
          private ComboBox cmTipo;
          private Label label4;
          private ComboBox cmStatus;
          private Label label3;
          private Label label2;
          /// <summary>
          /// The instalment grid gets its columns in fmCPG_Load, not in InitializeComponent. Its
          /// cells hold formatted number text, combo codes and a bool for the paid flag.
          /// </summary>
          private DataGridView cmParcelas;
          private GroupBox groupBox1;
          private TextBox cmTaxaCredito;
          private Label label8;
          private TextBox cmDiaVencPrest;
          private Label label7;
          private TextBox cmNumPrestacoes;
          private Label label6;
          private TextBox cmPercEntrada;
          private Label label5;
          /// <summary>
          /// This instance is used only by Pesquisa to get the search dialog's settings. Reads,
          /// checks and writes go through CPGDAL's static methods.
          /// </summary>
          private CPGDAL dal = new CPGDAL();
          /// <summary>
          /// Each right is a string compared with "S". The load reads Pesquisar, and cmCodigo_Leave
          /// reads Incluir, Alterar, Excluir and Exibir.
          /// </summary>
          private Permissao permissao = new Permissao();
          private DataSet ds = new DataSet();
          /// <summary>
          /// This is the initial progress marker. It is overwritten during Confirmar and shown only
          /// when an exception is caught.
          /// </summary>
          private string linha = "#00";
          /// <summary>
          /// These column positions are placeholders. fmCPG_Load replaces each one with the index
          /// returned by Columns.Add, so the order of those Add calls decides the real values.
          /// </summary>
          private int CParcela = 0;
          private int CDias = 1;
          private int CTaxa = 2;
          private int CForma = 3;
          private int CNat = 4;
          private int CEspecie = 5;
          private int CCarteira = 6;
          private int CPaga = 7;
          private int CVariacao = 8;
          private int CTxPerm = 9;
          private int CDiasPerm = 10;
          private int CTxAdmin = 11;
          private int CIndexar = 12;
          private int CIndice = 13;
          private int CMulta = 14;
          private int CBandeira = 15;
          /// <summary>
          /// The list of stored terms (code, name, type) is rebuilt by Mostragem. Clicking a row
          /// copies its code into the code box.
          /// </summary>
          private ListView cmLista;

          // Construtor
          public  fmCPG() {
               // This only creates the controls and wires the handlers. The grid columns, combo
               // lists and rights are set later by fmCPG_Load.
               InitializeComponent();
			}

          // Leitura
          private void fmCPG_Load(object sender, EventArgs e) {
               // Funções
               cmFuncoes.Items.Insert(0, "+ Funções");
               cmFuncoes.Items.Insert(1, "Pesquisar");
               cmFuncoes.Items.Insert(2, "Listar");
               // Selecting the placeholder raises SelectedIndexChanged. Its text matches neither
               // search entry, so no dialog opens during load.
               cmFuncoes.SelectedItem = "+ Funções";

               // Permissões
               if (Comum.OperadorLiberacao != "T") {
                    // When the operator's release flag is "T", no group permissions are read and
                    // permissao keeps its defaults.
                    PermissaoDAL.Ler(Comum.OperadorGrupo, Name, permissao);
               }
               // The list of existing terms is filled only for groups allowed to search.
               if (permissao.Pesquisar == "S") Mostragem();

               // Status
               var Status = new[] {
                    new { nome = "Ativo", codigo = "A" },
                    new { nome = "Inativo", codigo = "I" },
               };
               // Once ValueMember is set, SelectedValue yields the one-letter code. cmCodigo_Leave
               // selects an entry by assigning c.Status to it, and Confirmar copies it back into
               // c.Status.
               cmStatus.DataSource = Status;
               cmStatus.DisplayMember = "nome";
               cmStatus.ValueMember = "codigo";

               // cmCodigo_Leave enables fields from these codes. Only "C" and "P" turn anything
               // on, so a stored "L" term shows both the Carnet group and the grid disabled.
               var Tipo = new[] {
                    new { nome = "Parcelada", codigo = "P" },
                    new { nome = "Carnet", codigo = "C" },
                    new { nome = "Livre de Débito", codigo = "L" },
               };
               cmTipo.DataSource = Tipo;
               cmTipo.DisplayMember = "nome";
               cmTipo.ValueMember = "codigo";

               // Configuração das colunas
               // Mono's grid, sizing its columns to all cells, fails when a column is added while
               // it holds a row (the new-row line): the sizing is set again once the columns are in.
               cmParcelas.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
               DataGridViewTextBoxColumn cpar = new DataGridViewTextBoxColumn();
               cpar.Name = "Parcela";
               // Parcela is kept as text. The load writes it as stored, and Confirmar reads it
               // back with ToString and no number format.
               CParcela = cmParcelas.Columns.Add(cpar);

               DataGridViewTextBoxColumn cdia = new DataGridViewTextBoxColumn();
               cdia.Name = "Dias";
               cdia.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
               CDias = cmParcelas.Columns.Add(cdia);

               DataGridViewTextBoxColumn ctax = new DataGridViewTextBoxColumn();
               ctax.Name = "Taxa";
               ctax.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
               CTaxa = cmParcelas.Columns.Add(ctax);

               // The grid cells keep the two-letter codigo, for example "FM", and not the name.
               // The load writes FormaContagem into them, and Confirmar saves the cell value back
               // into FormaContagem.
               var Forma = new[] {
                    new { nome = "Da Emissão", codigo = "EM" },
                    new { nome = "Fora Mês", codigo = "FM" },
                    new { nome = "Fora Quinzena", codigo = "FQ" },
                    new { nome = "Início do Mês", codigo = "IM" },
               };
               DataGridViewComboBoxColumn cfor = new DataGridViewComboBoxColumn();
               cfor.Name = "Forma";
               // A combo cell bound to this list only shows values found among the codigo entries.
               // A FormaContagem outside these four makes the grid raise its DataError event when
               // the cell is formatted.
               cfor.DataSource = Forma;
               cfor.DisplayMember = "nome";
               cfor.ValueMember = "codigo";
               CForma = cmParcelas.Columns.Add(cfor);

               DataGridViewTextBoxColumn cnat = new DataGridViewTextBoxColumn();
               cnat.Name = "Natureza";
               CNat = cmParcelas.Columns.Add(cnat);

               DataGridViewTextBoxColumn cesp = new DataGridViewTextBoxColumn();
               cesp.Name = "Espécie";
               CEspecie = cmParcelas.Columns.Add(cesp);

               DataGridViewTextBoxColumn ccar = new DataGridViewTextBoxColumn();
               ccar.Name = "Carteira";
               CCarteira = cmParcelas.Columns.Add(ccar);

               DataGridViewCheckBoxColumn cpag = new DataGridViewCheckBoxColumn();
               cpag.Name = "Pagar?";
               cpag.TrueValue = true;
               cpag.FalseValue = false;
               CPaga = cmParcelas.Columns.Add(cpag);

               DataGridViewTextBoxColumn cvar = new DataGridViewTextBoxColumn();
               cvar.Name = "Variação";
               CVariacao = cmParcelas.Columns.Add(cvar);

               DataGridViewTextBoxColumn ctper = new DataGridViewTextBoxColumn();
               ctper.Name = "Tx Perm";
               ctper.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
               CTxPerm = cmParcelas.Columns.Add(ctper);

               DataGridViewTextBoxColumn cdiper = new DataGridViewTextBoxColumn();
               cdiper.Name = "Dias Perm";
               cdiper.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
               CDiasPerm = cmParcelas.Columns.Add(cdiper);

               DataGridViewTextBoxColumn ctadm = new DataGridViewTextBoxColumn();
               ctadm.Name = "Taxa Admin";
               ctadm.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
               CTxAdmin = cmParcelas.Columns.Add(ctadm);

               // The same mapping as Forma applies here. The cell keeps the code, which comes from
               // FormaReajuste on load and is saved back into FormaReajuste in Confirmar.
               var Indx = new[] {
                    new { nome = "Não Indexar", codigo = "NN" },
                    new { nome = "No Faturamento", codigo = "SF" },
                    new { nome = "Na Quitação", codigo = "SP" },
               };
               DataGridViewComboBoxColumn cind = new DataGridViewComboBoxColumn();
               cind.Name = "Indexar?";
               cind.DataSource = Indx;
               cind.DisplayMember = "nome";
               cind.ValueMember = "codigo";
               CIndexar = cmParcelas.Columns.Add(cind);

               DataGridViewTextBoxColumn cind2 = new DataGridViewTextBoxColumn();
               cind2.Name = "Índice";
               cind2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
               CIndice = cmParcelas.Columns.Add(cind2);

               DataGridViewTextBoxColumn cmult = new DataGridViewTextBoxColumn();
               cmult.Name = " % Multa";
               cmult.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
               CMulta = cmParcelas.Columns.Add(cmult);

               DataGridViewTextBoxColumn cflg = new DataGridViewTextBoxColumn();
               cflg.Name = "Bandeira";
               cflg.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
               CBandeira = cmParcelas.Columns.Add(cflg);
               // With AllCells, column widths follow the content, so each term loaded into the
               // grid resizes the columns.
               cmParcelas.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

          }

          // Teclado
          private void fmCPG_KeyPress(object sender, KeyPressEventArgs e) {
               // KeyPreview is on, so the form sees keys before the focused control. Enter is
               // turned into Tab to move to the next field, and Escape closes the form.
               if (e.KeyChar.CompareTo((char)Keys.Enter) == 0) {
                    // Marking the key handled stops the Enter character from also reaching the
                    // focused control.
                    e.Handled = true;
                    // The queued Tab moves focus in tab order, which fires the current field's
                    // Leave check. For the code box, that Leave is what loads the term.
                    SendKeys.Send("{TAB}");
               }
               // Escape closes the form at once; nothing that has not been confirmed is saved.
               if (e.KeyChar.CompareTo((char)Keys.Escape) == 0) {
                    Close();
               }
          }

          // Teclado
          private void fmCPG_KeyDown(object sender, KeyEventArgs e) {
               // F11 and F12 open the search dialog from any control on the form.
               if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12) {
                    // KeyPreview lets this run for any focused control. F1, by contrast, is
                    // handled only in cmCodigo_KeyDown.
                    Pesquisa();
               }
          }

          // Enter
          private void cmCodigo_Enter(object sender, EventArgs e) {
               // The mark is set again only when the box is left with a code that is not found and
               // also fails the code check.
               cmErro.SetError(cmCodigo, "");
          }

          // Leave
          private void cmCodigo_Leave(object sender, EventArgs e) {
               // A new CPG is used each time, so nothing from the previously loaded term is
               // carried over into c.
               CPG c = new CPG();
               c.Codigo = cmCodigo.Text;
               string r = CPGDAL.Ler(c);
               // CPGDAL.Ler returns an empty string when the code exists and fills c with the
               // stored term and its instalments; any other text means it was not found.
               if (r.Equals("")) {  // Alterar ou Excluir
                    // Both buttons are disabled first and turned back on only by the matching
                    // right. A group without Alterar cannot save over a loaded term, and a group
                    // without Excluir cannot delete it.
                    cmEditar.Text = "Alterar";
                    cmEditar.Enabled = false;
                    cmExcluir.Enabled = false;

                    // Permissões
                    if (permissao.Alterar == "S") cmEditar.Enabled = true;
                    if (permissao.Excluir == "S") cmExcluir.Enabled = true;
                    // A group with none of the four rights gets the buttons set but the fields
                    // left unfilled.
                    if (permissao.Incluir != "S" && permissao.Alterar != "S"
                        && permissao.Excluir != "S" && permissao.Exibir != "S") {
                         return;
                    }

                    cmNome.Text = c.Nome;
                    // Decimals are shown with ToString in the current culture. Confirmar parses
                    // them back with decimal.Parse in the same culture, so the text round-trips as
                    // long as the culture stays the same.
                    cmValorMinimo.Text = c.ValorMinimo.ToString();
                    cmPercEntrada.Text = c.PercEntrada.ToString();
                    cmNumPrestacoes.Text = c.NumPrestacoes.ToString();
                    cmDiaVencPrest.Text = c.DiaVencPrestacao.ToString();
                    cmTaxaCredito.Text = c.TaxaCredito.ToString();
                    cmTipo.SelectedValue = c.Tipo;
                    cmStatus.SelectedValue = c.Status;

                    // These fields are disabled first and then re-enabled by type. Carnet ("C")
                    // uses the down-payment and instalment fields, while Parcelada ("P") uses the
                    // instalment grid.
                    cmPercEntrada.Enabled = false;
                    cmNumPrestacoes.Enabled = false;
                    cmDiaVencPrest.Enabled = false;
                    cmTaxaCredito.Enabled = false;
                    cmParcelas.Enabled = false;


                    // Equals is called on c.Tipo, so the read has to supply a non-null type for a
                    // found term.
                    if (c.Tipo.Equals("C")) {
                         cmPercEntrada.Enabled = true;
                         cmNumPrestacoes.Enabled = true;
                         cmDiaVencPrest.Enabled = true;
                         cmTaxaCredito.Enabled = true;
                    }
                    if (c.Tipo.Equals("P")) {
                         cmParcelas.Enabled = true;
                    }

                    // Clearing first removes the rows of any term shown before, so the grid holds
                    // only this term's instalments.
                    cmParcelas.Rows.Clear();
                    // RowCount is only set for a non-empty list. Rows.Clear already leaves the
                    // grid empty when the term has no instalments. RowCount counts the new-row
                    // line too, so one row more than there are instalments.
                    if (c.Parcelas.Count > 0) cmParcelas.RowCount = c.Parcelas.Count + 1;

                    // Example: three instalments set RowCount to 4. Rows 0 to 2 get data, and row
                    // 3 stays the empty new-row line whose null Parcela later ends the save loop.
                    for (int i = 0; i < c.Parcelas.Count; i++) {
                         // AllowUserToOrderColumns changes only a column's DisplayIndex. CParcela
                         // and the other indexes keep pointing at the same columns after the user
                         // drags them.
                         cmParcelas.Rows[i].Cells[CParcela].Value = c.Parcelas[i].Parcela;
                         // Numbers are shown as formatted text: N0 for days and N4 for rates. Save
                         // later parses these same strings back with decimal.Parse.
                         cmParcelas.Rows[i].Cells[CDias].Value = c.Parcelas[i].Dias.ToString("N0");
                         cmParcelas.Rows[i].Cells[CTaxa].Value = c.Parcelas[i].Taxa.ToString("N4");
                         DataGridViewComboBoxCell cb1 = (DataGridViewComboBoxCell)cmParcelas.Rows[i].Cells[CForma];
                         cb1.Value = c.Parcelas[i].FormaContagem;
                         // Only the Codigo of Natureza, Especie and Carteira is shown, and only
                         // that Codigo is saved back in Confirmar.
                         cmParcelas.Rows[i].Cells[CNat].Value = c.Parcelas[i].Natureza.Codigo;
                         cmParcelas.Rows[i].Cells[CEspecie].Value = c.Parcelas[i].Especie.Codigo;
                         cmParcelas.Rows[i].Cells[CCarteira].Value = c.Parcelas[i].Carteira.Codigo;
                         // The paid flag is loaded as a bool, true only for "S". Save compares the
                         // cell's text with "True".
                         cmParcelas.Rows[i].Cells[CPaga].Value = false;
                         if (c.Parcelas[i].FlagPaga.Equals("S")) 
                              cmParcelas.Rows[i].Cells[CPaga].Value = true;
                         cmParcelas.Rows[i].Cells[CVariacao].Value = c.Parcelas[i].Variacao.ToString("N4");
                         cmParcelas.Rows[i].Cells[CTxPerm].Value = c.Parcelas[i].TaxaPermanencia.ToString("N4");
                         cmParcelas.Rows[i].Cells[CDiasPerm].Value = c.Parcelas[i].DiasPermanencia.ToString("N0");
                         cmParcelas.Rows[i].Cells[CTxAdmin].Value = c.Parcelas[i].TaxaAdminist.ToString("N4");
                         DataGridViewComboBoxCell cb2 = (DataGridViewComboBoxCell)cmParcelas.Rows[i].Cells[CIndexar];
                         cb2.Value = c.Parcelas[i].FormaReajuste;
                         // Indice is written as stored, with no format string, and Confirmar reads
                         // it back with Convert.ToString.
                         cmParcelas.Rows[i].Cells[CIndice].Value = c.Parcelas[i].Indice;
                         cmParcelas.Rows[i].Cells[CMulta].Value = c.Parcelas[i].PercMulta.ToString("N4");
                         cmParcelas.Rows[i].Cells[CBandeira].Value = c.Parcelas[i].Bandeira.ToString();
                    }
                    cmParcelas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                    // Mono opens the first cell for editing (EditOnEnter) as soon as the rows exist,
                    // before its value is set: the open editor is given the value now.
                    cmParcelas.RefreshEdit();

               } else {                  // Incluir
                    // A code that is not found but also fails the code check is marked on the
                    // error provider. The insert button is still enabled for groups allowed to
                    // insert.
                    if (!CPGDAL.ConsistirCodigo(cmCodigo.Text).Equals("")) {
                         cmErro.SetError(cmCodigo, "Código Inválido.");
                    }
                    // This caption is what cmEditar_Click tests to choose between insert and
                    // change.
                    cmEditar.Text = "Incluir";
                    // Delete stays off in insert mode, because there is no stored term to delete.
                    cmEditar.Enabled = false;
                    cmExcluir.Enabled = false;

                    // Permissões
                    if (permissao.Incluir == "S") cmEditar.Enabled = true;

               }
          }

          // Teclado
          private void cmCodigo_KeyDown(object sender, KeyEventArgs e) {
               // F1 opens the search only while the code box has focus. F11 and F12 work anywhere
               // through the form's handler.
               if (e.KeyCode == Keys.F1) {       // Pesquisar
                    Pesquisa();
               }
          }

          // Leave
          private void cmNome_Leave(object sender, EventArgs e) {
               // Clearing the mark first means a corrected value drops the error set on an earlier
               // visit.
               cmErro.SetError(cmNome, "");
               // Each field check returns an empty string when the value is accepted. Any other
               // text sets the field's error mark; the text itself is not shown here.
               if (!CPGDAL.ConsistirNome(cmNome.Text).Equals("")) {
                    cmErro.SetError(cmNome, "Nome Inválido.");
               }
          }

          // Leave
          private void cmTipo_Leave(object sender, EventArgs e) {
               cmErro.SetError(cmTipo, "");
               // The check takes the code (SelectedValue), as the save path does.
               if (!CPGDAL.ConsistirTipo(cmTipo.SelectedValue.ToString()).Equals("")) {
                    cmErro.SetError(cmTipo, "Tipo Inválido.");
               }
          }

          // Leave
          private void cmStatus_Leave(object sender, EventArgs e) {
               cmErro.SetError(cmStatus, "");
               // SelectedValue is the status code ("A" or "I"), not the display name.
               if (!CPGDAL.ConsistirStatus(cmStatus.SelectedValue.ToString()).Equals("")) {
                    cmErro.SetError(cmStatus, "Status Inválido.");
               }
          }

          // Leave
          private void cmValorMinimo_Leave(object sender, EventArgs e) {
               cmErro.SetError(cmValorMinimo, "");
               // The text is checked as typed. Confirmar later turns it into a number with
               // decimal.Parse.
               if (!CPGDAL.ConsistirValorMinimo(cmValorMinimo.Text).Equals("")) {
                    cmErro.SetError(cmValorMinimo, "Valor Mínimo Inválido.");
               }
          }

          // Leave
          private void cmPercEntrada_Leave(object sender, EventArgs e) {
               cmErro.SetError(cmPercEntrada, "");
               // This and the other three Carnet fields are also checked in Confirmar for every
               // type. Even when disabled, they must hold text that both the check and
               // decimal.Parse accept.
               if (!CPGDAL.ConsistirPercEntrada(cmPercEntrada.Text).Equals("")) {
                    cmErro.SetError(cmPercEntrada, "Percentual de Entrada Inválido.");
               }
          }

          // Leave
          private void cmNumPrestacoes_Leave(object sender, EventArgs e) {
               cmErro.SetError(cmNumPrestacoes, "");
               if (!CPGDAL.ConsistirNumPrest(cmNumPrestacoes.Text).Equals("")) {
                    cmErro.SetError(cmNumPrestacoes, "Número de Prestações Inválido.");
               }
          }

          // Leave
          private void cmDiaVencPrest_Leave(object sender, EventArgs e) {
               cmErro.SetError(cmDiaVencPrest, "");
               if (!CPGDAL.ConsistirDiaVencPrest(cmDiaVencPrest.Text).Equals("")) {
                    cmErro.SetError(cmDiaVencPrest, "Dia de Vencimento da Prestação Inválido.");
               }
          }

          // Leave
          private void cmTaxaCredito_Leave(object sender, EventArgs e) {
               cmErro.SetError(cmTaxaCredito, "");
               if (!CPGDAL.ConsistirTaxaCredito(cmTaxaCredito.Text).Equals("")) {
                    cmErro.SetError(cmTaxaCredito, "Taxa de Crédito Inválida.");
               }
          }

          // Editar
          private void cmEditar_Click(object sender, EventArgs e) {
               // The caption is compared exactly. Before the code box has ever been left, the
               // caption is still the designer's "Editar", so the click sends "ALTE" and Confirmar
               // answers "Não existe." for a code that is not stored.
               if (cmEditar.Text.Equals("Incluir")) {
                    Confirmar("INCL");
               } else {
                    Confirmar("ALTE");
               }
          }

          // Excluir
          private void cmExcluir_Click(object sender, EventArgs e) {
               // Delete goes through the same existence read in Confirmar before it asks for
               // confirmation.
               Confirmar("EXCL");
          }

          // Confirmar
          private void Confirmar(string operacao) {

               // The steps run in this order: existence read, the delete branch, header checks,
               // grid copy with row checks, a second check, then insert or change and a list
               // refresh. Each failure shows a message, puts focus on the code box and returns.
               try {
                    // Verificar existência
                    string r;
                    CPG c = new CPG();

                    c.Codigo = cmCodigo.Text;
                    // The term is read again at click time, so the decision rests on what is
                    // stored now and not on what the Leave handler saw.
                    r = CPGDAL.Ler(c);

                    // This uses the same convention as the Leave handler: an empty r means the
                    // record exists. Insert must not find it, while change and delete must.
                    if (r.Equals("") && operacao.Equals("INCL")) {
                         MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                         cmCodigo.Focus();
                         return;
                    }
                    if (!r.Equals("") && operacao.Equals("ALTE")) {
                         MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                         cmCodigo.Focus();
                         return;
                    }
                    if (!r.Equals("") && operacao.Equals("EXCL")) {
                         MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                         cmCodigo.Focus();
                         return;
                    }

                    // Confirmar Exclusão
                    if (operacao.Equals("EXCL")) {
                         // Only delete asks first. Answering No skips Excluir and just puts focus
                         // back on the code box.
                         DialogResult q = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação",
                              MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                         if (q == DialogResult.Yes) {
                              // c is the object filled by Ler, so Excluir receives the stored term
                              // and not the values on the screen.
                              r = CPGDAL.Excluir(c);
                              if (r.Equals("")) {
                                   MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                              } else {
                                   MessageBox.Show(r, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                              }
                         }
                         cmCodigo.Focus();
                         return;
                    }

                    // Consistência
                    r = "";
                    // r must be reset before this, because for an insert it still holds the
                    // not-found text from Ler, which would count as a check failure. From here on
                    // every check appends its text, so one message lists all failing fields; a bad
                    // name and a bad status, for example, appear together.
                    r += CPGDAL.ConsistirCodigo(cmCodigo.Text);
                    r += CPGDAL.ConsistirNome(cmNome.Text);
                    r += CPGDAL.ConsistirTipo(cmTipo.SelectedValue.ToString());
                    r += CPGDAL.ConsistirPercEntrada(cmPercEntrada.Text);
                    r += CPGDAL.ConsistirNumPrest(cmNumPrestacoes.Text);
                    r += CPGDAL.ConsistirDiaVencPrest(cmDiaVencPrest.Text);
                    r += CPGDAL.ConsistirTaxaCredito(cmTaxaCredito.Text);
                    r += CPGDAL.ConsistirStatus(cmStatus.SelectedValue.ToString());
                    r += CPGDAL.ConsistirValorMinimo(cmValorMinimo.Text);

                    if (!r.Equals("")) {
                         MessageBox.Show("Consistência " + r, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                         cmCodigo.Focus();
                         return;
                    }

                    // linha is a progress marker. The catch block adds it to the exception message
                    // so a parse or null error can be traced to the step and grid row that raised
                    // it.
                    linha = "#319 ";
                    // Classe para gravação
                    c.Codigo = cmCodigo.Text;
                    // For a change, c still holds what Ler loaded. Every saved header field is
                    // overwritten from the screen here.
                    c.Nome = cmNome.Text;
                    c.Tipo = cmTipo.SelectedValue.ToString();
                    // decimal.Parse follows the current culture and throws on text the checks
                    // above let through. That exception ends up in the catch block together with
                    // linha.
                    c.PercEntrada = decimal.Parse(cmPercEntrada.Text);
                    c.NumPrestacoes = decimal.Parse(cmNumPrestacoes.Text);
                    c.DiaVencPrestacao = decimal.Parse(cmDiaVencPrest.Text);
                    c.TaxaCredito = decimal.Parse(cmTaxaCredito.Text);
                    c.Status = cmStatus.SelectedValue.ToString();
                    c.ValorMinimo = decimal.Parse(cmValorMinimo.Text);
                    // Clearing drops the instalments Ler loaded, so the rows read from the grid
                    // become the complete list that is saved.
                    c.Parcelas.Clear();

                    for (int i = 0; i < cmParcelas.RowCount; i++) {

                         CPGParcela p = new CPGParcela();
                         linha = "#332 " + i.ToString();
                         // The grid's empty new-row placeholder has a null Parcela cell, so the
                         // loop stops there. Any row after the first one with a blank Parcela is
                         // never read or saved.
                         if (cmParcelas.Rows[i].Cells[CParcela].Value == null) {break;}
                         // Parcela is known to be non-null at this point. The other cells go
                         // through Convert.ToString, which turns a null cell into an empty string
                         // before the check sees it.
                         r += CPGDAL.ConsistirParcela(cmParcelas.Rows[i].Cells[CParcela].Value.ToString());
                         r += CPGDAL.ConsistirDias(Convert.ToString(cmParcelas.Rows[i].Cells[CDias].Value));
                         r += CPGDAL.ConsistirTaxa(Convert.ToString(cmParcelas.Rows[i].Cells[CTaxa].Value));
                         // Reading the value through the combo cell gives the same value as the
                         // plain Cells[...].Value that cmParcelas_Leave uses.
                         DataGridViewComboBoxCell cb1 = (DataGridViewComboBoxCell)cmParcelas.Rows[i].Cells[CForma];
                         r += CPGDAL.ConsistirFormaContagem(Convert.ToString(cb1.Value));
                         r += CPGDAL.ConsistirVariacao(Convert.ToString(cmParcelas.Rows[i].Cells[CVariacao].Value));
                         r += CPGDAL.ConsistirNatureza(Convert.ToString(cmParcelas.Rows[i].Cells[CNat].Value));
                         r += CPGDAL.ConsistirCarteira(Convert.ToString(cmParcelas.Rows[i].Cells[CCarteira].Value));
                         r += CPGDAL.ConsistirEspecie(Convert.ToString(cmParcelas.Rows[i].Cells[CEspecie].Value));
                         r += CPGDAL.ConsistirTaxaPermanencia(Convert.ToString(cmParcelas.Rows[i].Cells[CTxPerm].Value));
                         r += CPGDAL.ConsistirDiasPermanencia(Convert.ToString(cmParcelas.Rows[i].Cells[CDiasPerm].Value));
                         r += CPGDAL.ConsistirTaxaAdminist(Convert.ToString(cmParcelas.Rows[i].Cells[CTxAdmin].Value));
                         DataGridViewComboBoxCell cb2 = (DataGridViewComboBoxCell)cmParcelas.Rows[i].Cells[CIndexar];
                         r += CPGDAL.ConsistirFormaReajuste(Convert.ToString(cb2.Value));
                         r += CPGDAL.ConsistirIndice(Convert.ToString(cmParcelas.Rows[i].Cells[CIndice].Value));
                         r += CPGDAL.ConsistirMulta(Convert.ToString(cmParcelas.Rows[i].Cells[CMulta].Value));
                         r += CPGDAL.ConsistirBandeira(Convert.ToString(cmParcelas.Rows[i].Cells[CBandeira].Value));

                         // r already holds the header checks, which passed, plus the checks of
                         // this and earlier rows. After one row fails, later rows are still
                         // checked but none are added to c.Parcelas.
                         if (r.Equals("")) {
                              linha = "#350 " + i.ToString();
                              if (cmParcelas.Rows[i].Cells[CParcela].Value == null) {break;}
                              // Each instalment takes the term code from the code box. c.Codigo
                              // was set from the same box, so they match.
                              p.CodCPG = cmCodigo.Text;
                              p.Parcela = cmParcelas.Rows[i].Cells[CParcela].Value.ToString();
                              // A blank cell has a null Value. If its check accepts the blank,
                              // ToString throws here, and the catch shows the error with "#350 "
                              // and the row index.
                              p.FormaContagem = cmParcelas.Rows[i].Cells[CForma].Value.ToString();
                              // decimal.Parse uses NumberStyles.Number, which allows group
                              // separators, so the N0 and N4 text written on load parses back.
                              // Example: 1234 days shown as "1,234" under an en-US culture is read
                              // as 1234.
                              p.Dias = decimal.Parse(cmParcelas.Rows[i].Cells[CDias].Value.ToString());
                              p.Taxa = decimal.Parse(cmParcelas.Rows[i].Cells[CTaxa].Value.ToString());
                              p.Variacao = decimal.Parse(cmParcelas.Rows[i].Cells[CVariacao].Value.ToString());

                              p.FlagPaga = Convert.ToString(cmParcelas.Rows[i].Cells[CPaga].Value);
                              // The checkbox cell is read as a bool: the load stores true or false
                              // in it, and a tick stores the column's TrueValue, true. A Value of
                              // true gives "S" and anything else gives "N".
                              DataGridViewCheckBoxCell chk = (DataGridViewCheckBoxCell)cmParcelas.Rows[i].Cells[CPaga];
                              p.FlagPaga = "N";
                              if (Convert.ToString(chk.Value).Equals("True")) p.FlagPaga = "S";

                              // These lines expect a new CPGParcela to already hold Natureza,
                              // Carteira and Especie objects, since only their Codigo is set.
                              p.Natureza.Codigo = cmParcelas.Rows[i].Cells[CNat].Value.ToString();
                              p.Carteira.Codigo = cmParcelas.Rows[i].Cells[CCarteira].Value.ToString();
                              p.Especie.Codigo = cmParcelas.Rows[i].Cells[CEspecie].Value.ToString();
                              p.TaxaPermanencia = decimal.Parse(cmParcelas.Rows[i].Cells[CTxPerm].Value.ToString());
                              p.DiasPermanencia = decimal.Parse(cmParcelas.Rows[i].Cells[CDiasPerm].Value.ToString());
                              p.TaxaAdminist = decimal.Parse(cmParcelas.Rows[i].Cells[CTxAdmin].Value.ToString());
                              p.FormaReajuste = cmParcelas.Rows[i].Cells[CIndexar].Value.ToString();
                              p.Indice = Convert.ToString(cmParcelas.Rows[i].Cells[CIndice].Value);
                              p.PercMulta = decimal.Parse(cmParcelas.Rows[i].Cells[CMulta].Value.ToString());
                              p.Bandeira = Convert.ToString(cmParcelas.Rows[i].Cells[CBandeira].Value);

                              // Rows are added in grid order, so the saved list keeps the order
                              // shown on screen.
                              c.Parcelas.Add(p);
                         }
                    }

                    // This second check catches instalment errors. No insert or change is
                    // attempted if any row failed.
                    if (!r.Equals("")) {
                         MessageBox.Show("Consistência " + r, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                         cmCodigo.Focus();
                         return;
                    }

                    // Only INCL and ALTE get here, because EXCL returned earlier.
                    if (operacao.Equals("INCL")) {
                         // As with the other CPGDAL calls, an empty return means success, and any
                         // other text is shown as the failure.
                         r = CPGDAL.Incluir(c);
                         if (r.Equals("")) {
                              MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                         } else {
                              MessageBox.Show(r, "Falha na Inclusão", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                         }
                    }
                    if (operacao.Equals("ALTE")) {
                         r = CPGDAL.Alterar(c);
                         if (r.Equals("")) {
                              MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                         } else {
                              MessageBox.Show(r, "Falha na alteração", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                         }
                    }

                    // The list is rebuilt after every insert or change attempt so it shows the
                    // stored state.
                    Mostragem();
                    // With focus back in the code box, the next Leave reads the term again from
                    // storage.
                    cmCodigo.Focus();

               } catch(System.Exception ex) {
                    // Any exception from reading, validating or saving ends here. The form stays
                    // open with the error text and the last linha marker.
                    MessageBox.Show(ex.Message + "\n" + linha, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);

               }
          }

          // Sair
          private void cmSair_Click(object sender, EventArgs e) {
               // This closes the form the same way as Escape, without saving.
               Close();
          }

          // Click
          private void cmLista_Click(object sender, EventArgs e) {
               // Only the code box is filled here. The term is loaded when focus leaves that box.
               if (cmLista.SelectedItems.Count > 0) cmCodigo.Text = cmLista.SelectedItems[0].Text;
               // With no row selected the code is left as it was, but focus still moves to the
               // box.
               cmCodigo.Focus();
          }

          // SelectedIndexChanged
          private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e) {
               // The handler is attached to the combo's SelectedIndexChanged. Both "Pesquisar" and "Listar"
               // open the same search dialog.
               string op = cmFuncoes.Text;

               if (op.Equals("Pesquisar")) {
                    Pesquisa();
               }
               if (op.Equals("Listar")) {
                    Pesquisa();
               }
          }

          // Mostragem
          private void Mostragem() {
               // Pesquisa
               DataSet ds = new DataSet();
               ds.Clear();
               // GetQueryF1 supplies the list query, and Pesquisar fills ds with its result.
               PesquisaDAL.Pesquisar(CPGDAL.GetQueryF1(), ds);

               // Monta consulta
               cmLista.Columns.Clear();
               // Columns and items are both cleared, so the repeated calls after each save rebuild
               // the list without duplicates.
               cmLista.Items.Clear();
               cmLista.Columns.Add("Código", 60, HorizontalAlignment.Left);
               cmLista.Columns.Add("Nome", 150, HorizontalAlignment.Left);
               cmLista.Columns.Add("Tipo", 70, HorizontalAlignment.Left);
               // The search fills a table named "Pesquisa" that must have Codigo, Nome and Tipo
               // columns. A missing table or column throws here.
               DataTable dt = ds.Tables["Pesquisa"];
               // Each data row becomes one item. Codigo is the item text that cmLista_Click
               // copies, and Nome and Tipo are sub-items.
               for (int i = 0; i < dt.Rows.Count; i++) {
                    DataRow dr = dt.Rows[i];
                    ListViewItem lts = new ListViewItem(dr["Codigo"].ToString());
                    lts.SubItems.Add(dr["Nome"].ToString());
                    lts.SubItems.Add(dr["Tipo"].ToString());
                    cmLista.Items.Add(lts);
               }
               // The local DataSet is released after the items are built; the items keep only
               // strings taken from it.
               ds.Dispose();
          }

          // Pesquisar
          private void Pesquisa() {
               // The dialog's five settings come from dal's getters. ShowDialog blocks until the
               // dialog closes, and GetRetorno then gives the code placed in the box.
               FmPesquisa f = new FmPesquisa(dal.GetNome(), dal.GetTelaPermissao(), dal.GetQuery(), dal.GetLargura(), dal.GetAltura());
               f.ShowDialog();
               // An empty return means nothing was picked, so the current code is kept.
               if (!f.GetRetorno().Equals("")) {
                    cmCodigo.Text = f.GetRetorno();
                    // Focus returns to the code box, so leaving it loads the picked term.
                    cmCodigo.Focus();
               }
               // A form shown with ShowDialog is not disposed on close, so it is disposed here.
               f.Dispose();
          }

          // Mono's combo cell keeps the text shown as its value: the code is looked up in the
          // column's list ("nome" shown, "codigo" kept), as Windows does.
          private void cmParcelas_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
               // Header cells report -1 for the row or the column, so they are skipped.
               if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
               DataGridViewComboBoxColumn coluna = cmParcelas.Columns[e.ColumnIndex] as DataGridViewComboBoxColumn;
               // Only the combo columns, Forma and Indexar?, are mapped; every other column
               // returns here.
               if (coluna == null) return;
               DataGridViewCell celula = cmParcelas.Rows[e.RowIndex].Cells[e.ColumnIndex];
               // Example: picking "Fora Mês" leaves that text as the cell value, and the match
               // sets the value to "FM". That assignment raises this event again, but "FM" matches
               // no nome, so nothing more changes.
               foreach (object item in (System.Collections.IEnumerable)coluna.DataSource) {
                    // The list items are anonymous objects read by reflection through the
                    // properties nome and codigo. A list without those properties makes
                    // GetProperty return null and this line throw.
                    if (item.GetType().GetProperty("nome").GetValue(item, null).Equals(celula.Value))
                         celula.Value = item.GetType().GetProperty("codigo").GetValue(item, null);
               }
          }

		private void cmParcelas_Leave(object sender, EventArgs e) {
               // i is declared outside the loop so the catch can report the row being scanned.
               int i = 0;

               try {
                    for (i = 0; i < cmParcelas.RowCount; i++) {
                         // As in Confirmar, the scan stops at the first row with no Parcela value.
                         // That normally is the new-row placeholder.
                         if (cmParcelas.Rows[i].Cells[CParcela].Value == null) {break;}
                         // Unlike in Confirmar, r starts fresh for each row, so each message lists
                         // only that row's failures.
                         string r = CPGDAL.ConsistirParcela(cmParcelas.Rows[i].Cells[CParcela].Value.ToString());
                         r += CPGDAL.ConsistirFormaContagem(Convert.ToString(cmParcelas.Rows[i].Cells[CForma].Value));
                         r += CPGDAL.ConsistirDias(Convert.ToString(cmParcelas.Rows[i].Cells[CDias].Value));
                         r += CPGDAL.ConsistirTaxa(Convert.ToString(cmParcelas.Rows[i].Cells[CTaxa].Value));
                         r += CPGDAL.ConsistirVariacao(Convert.ToString(cmParcelas.Rows[i].Cells[CVariacao].Value));
                         r += CPGDAL.ConsistirNatureza(Convert.ToString(cmParcelas.Rows[i].Cells[CNat].Value));
                         r += CPGDAL.ConsistirCarteira(Convert.ToString(cmParcelas.Rows[i].Cells[CCarteira].Value));
                         r += CPGDAL.ConsistirEspecie(Convert.ToString(cmParcelas.Rows[i].Cells[CEspecie].Value));
                         r += CPGDAL.ConsistirTaxaPermanencia(Convert.ToString(cmParcelas.Rows[i].Cells[CTxPerm].Value));
                         r += CPGDAL.ConsistirDiasPermanencia(Convert.ToString(cmParcelas.Rows[i].Cells[CDiasPerm].Value));
                         r += CPGDAL.ConsistirTaxaAdminist(Convert.ToString(cmParcelas.Rows[i].Cells[CTxAdmin].Value));
                         r += CPGDAL.ConsistirFormaReajuste(Convert.ToString(cmParcelas.Rows[i].Cells[CIndexar].Value));
                         r += CPGDAL.ConsistirIndice(Convert.ToString(cmParcelas.Rows[i].Cells[CIndice].Value));
                         r += CPGDAL.ConsistirMulta(Convert.ToString(cmParcelas.Rows[i].Cells[CMulta].Value));
                         r += CPGDAL.ConsistirBandeira(Convert.ToString(cmParcelas.Rows[i].Cells[CBandeira].Value));

                         // A message is shown for each failing row, using the zero-based row
                         // index. Leaving the grid is not blocked.
                         if(!r.Equals("")) {
                              MessageBox.Show("Erro na Parcela: " + i.ToString() + " " + r, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                         }
                    }
               } catch(System.Exception er) {
                    // The exception is rethrown with the row index. It is not handled inside the
                    // form, so it goes to the caller of the event.
                    throw new Exception("fmCPG \nParcelas Leave \n" + i.ToString() + "\n" + er.Message);
               }
          }

		/// <summary>
		/// components holds the tooltip and the error provider. base.Dispose releases the controls
		/// on the form.
		/// </summary>
		protected override void Dispose(bool disposing) {
               if (disposing && components != null)
               {
                    components.Dispose();
               }
               base.Dispose(disposing);
          }

          /// <summary>
          /// This lays out the controls, sets their size and tab order, and wires the Load, key,
          /// Enter, Leave, Click and grid events handled above. The grid gets only styling and
          /// behaviour settings here; its columns are added in fmCPG_Load.
          /// </summary>
          private void InitializeComponent() {
               this.components = new System.ComponentModel.Container();
               System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
               System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmCPG));
               this.label1 = new System.Windows.Forms.Label();
               this.cmEditar = new System.Windows.Forms.Button();
               this.cmExcluir = new System.Windows.Forms.Button();
               this.cmSair = new System.Windows.Forms.Button();
               this.cmFuncoes = new System.Windows.Forms.ComboBox();
               this.cmCodigo = new System.Windows.Forms.TextBox();
               this.cmTip = new System.Windows.Forms.ToolTip(this.components);
               this.cmErro = new System.Windows.Forms.ErrorProvider(this.components);
               this.tabControl1 = new System.Windows.Forms.TabControl();
               this.cmTab = new System.Windows.Forms.TabPage();
               this.groupBox1 = new System.Windows.Forms.GroupBox();
               this.cmTaxaCredito = new System.Windows.Forms.TextBox();
               this.label8 = new System.Windows.Forms.Label();
               this.cmDiaVencPrest = new System.Windows.Forms.TextBox();
               this.label7 = new System.Windows.Forms.Label();
               this.cmNumPrestacoes = new System.Windows.Forms.TextBox();
               this.label6 = new System.Windows.Forms.Label();
               this.cmPercEntrada = new System.Windows.Forms.TextBox();
               this.label5 = new System.Windows.Forms.Label();
               this.cmValorMinimo = new System.Windows.Forms.TextBox();
               this.cmNome = new System.Windows.Forms.TextBox();
               this.label15 = new System.Windows.Forms.Label();
               this.cmTipo = new System.Windows.Forms.ComboBox();
               this.label4 = new System.Windows.Forms.Label();
               this.cmStatus = new System.Windows.Forms.ComboBox();
               this.label3 = new System.Windows.Forms.Label();
               this.label2 = new System.Windows.Forms.Label();
               this.cmParcelas = new System.Windows.Forms.DataGridView();
               this.cmLista = new System.Windows.Forms.ListView();
               ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
               this.tabControl1.SuspendLayout();
               this.cmTab.SuspendLayout();
               this.groupBox1.SuspendLayout();
               ((System.ComponentModel.ISupportInitialize)(this.cmParcelas)).BeginInit();
               this.SuspendLayout();
               // 
               // label1
               // 
               this.label1.AutoSize = true;
               this.label1.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.label1.Location = new System.Drawing.Point(10, 21);
               this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
               this.label1.Name = "label1";
               this.label1.Size = new System.Drawing.Size(36, 15);
               this.label1.TabIndex = 1;
               this.label1.Text = "Código";
               // 
               // cmEditar
               // 
               this.cmEditar.Image = global::Visao.Properties.Resources.Incluir;
               this.cmEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
               this.cmEditar.Location = new System.Drawing.Point(347, 477);
               this.cmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
               this.cmEditar.Name = "cmEditar";
               this.cmEditar.Size = new System.Drawing.Size(67, 46);
               this.cmEditar.TabIndex = 5;
               this.cmEditar.Text = "Editar";
               this.cmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
               this.cmEditar.UseVisualStyleBackColor = true;
               this.cmEditar.Click += new System.EventHandler(this.cmEditar_Click);
               // 
               // cmExcluir
               // 
               this.cmExcluir.Image = global::Visao.Properties.Resources.Excluir;
               this.cmExcluir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
               this.cmExcluir.Location = new System.Drawing.Point(415, 477);
               this.cmExcluir.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
               this.cmExcluir.Name = "cmExcluir";
               this.cmExcluir.Size = new System.Drawing.Size(67, 46);
               this.cmExcluir.TabIndex = 6;
               this.cmExcluir.Text = "Excluir";
               this.cmExcluir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
               this.cmExcluir.UseVisualStyleBackColor = true;
               this.cmExcluir.Click += new System.EventHandler(this.cmExcluir_Click);
               // 
               // cmSair
               // 
               this.cmSair.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.cmSair.Image = global::Visao.Properties.Resources.SAIR;
               this.cmSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
               this.cmSair.Location = new System.Drawing.Point(483, 477);
               this.cmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
               this.cmSair.Name = "cmSair";
               this.cmSair.Size = new System.Drawing.Size(67, 46);
               this.cmSair.TabIndex = 7;
               this.cmSair.Text = "Sair";
               this.cmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
               this.cmSair.UseVisualStyleBackColor = true;
               this.cmSair.Click += new System.EventHandler(this.cmSair_Click);
               // 
               // cmFuncoes
               // 
               this.cmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
               this.cmFuncoes.FormattingEnabled = true;
               this.cmFuncoes.Location = new System.Drawing.Point(364, 21);
               this.cmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
               this.cmFuncoes.Name = "cmFuncoes";
               this.cmFuncoes.Size = new System.Drawing.Size(256, 23);
               this.cmFuncoes.TabIndex = 8;
               this.cmFuncoes.TabStop = false;
               this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
               // 
               // cmCodigo
               // 
               this.cmCodigo.Location = new System.Drawing.Point(82, 21);
               this.cmCodigo.MaxLength = 8;
               this.cmCodigo.Name = "cmCodigo";
               this.cmCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmCodigo_KeyDown);
               this.cmCodigo.Enter += new System.EventHandler(this.cmCodigo_Enter);
               this.cmCodigo.Size = new System.Drawing.Size(60, 20);
               this.cmCodigo.TabIndex = 2;
               this.cmTip.SetToolTip(this.cmCodigo, "Entre com o código\r\n");
               this.cmCodigo.Leave += new System.EventHandler(this.cmCodigo_Leave);
               // 
               // cmTip
               // 
               this.cmTip.IsBalloon = true;
               this.cmTip.ShowAlways = true;
               // 
               // cmErro
               // 
               this.cmErro.ContainerControl = this;
               // 
               // tabControl1
               // 
               this.tabControl1.Controls.Add(this.cmTab);
               this.tabControl1.Location = new System.Drawing.Point(10, 50);
               this.tabControl1.Name = "tabControl1";
               this.tabControl1.SelectedIndex = 0;
               this.tabControl1.Size = new System.Drawing.Size(610, 194);
               this.tabControl1.TabIndex = 3;
               this.tabControl1.TabStop = false;
               // 
               // cmTab
               // 
               this.cmTab.Controls.Add(this.groupBox1);
               this.cmTab.Controls.Add(this.cmValorMinimo);
               this.cmTab.Controls.Add(this.cmNome);
               this.cmTab.Controls.Add(this.label15);
               this.cmTab.Controls.Add(this.cmTipo);
               this.cmTab.Controls.Add(this.label4);
               this.cmTab.Controls.Add(this.cmStatus);
               this.cmTab.Controls.Add(this.label3);
               this.cmTab.Controls.Add(this.label2);
               this.cmTab.Location = new System.Drawing.Point(4, 24);
               this.cmTab.Name = "cmTab";
               this.cmTab.Padding = new System.Windows.Forms.Padding(3);
               this.cmTab.Size = new System.Drawing.Size(602, 166);
               this.cmTab.TabIndex = 0;
               this.cmTab.Text = "CPG";
               this.cmTab.UseVisualStyleBackColor = true;
               // 
               // groupBox1
               // 
               this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
               this.groupBox1.Controls.Add(this.cmTaxaCredito);
               this.groupBox1.Controls.Add(this.label8);
               this.groupBox1.Controls.Add(this.cmDiaVencPrest);
               this.groupBox1.Controls.Add(this.label7);
               this.groupBox1.Controls.Add(this.cmNumPrestacoes);
               this.groupBox1.Controls.Add(this.label6);
               this.groupBox1.Controls.Add(this.cmPercEntrada);
               this.groupBox1.Controls.Add(this.label5);
               this.groupBox1.Location = new System.Drawing.Point(277, 13);
               this.groupBox1.Name = "groupBox1";
               this.groupBox1.Size = new System.Drawing.Size(310, 138);
               this.groupBox1.TabIndex = 8;
               this.groupBox1.TabStop = false;
               this.groupBox1.Text = "Quando for Carnet ";
               // 
               // cmTaxaCredito
               // 
               this.cmTaxaCredito.Location = new System.Drawing.Point(178, 113);
               this.cmTaxaCredito.MaxLength = 16;
               this.cmTaxaCredito.Name = "cmTaxaCredito";
               this.cmTaxaCredito.Size = new System.Drawing.Size(116, 20);
               this.cmTaxaCredito.TabIndex = 7;
               this.cmTaxaCredito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
               this.cmTaxaCredito.Leave += new System.EventHandler(this.cmTaxaCredito_Leave);
               // 
               // label8
               // 
               this.label8.AutoSize = true;
               this.label8.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.label8.Location = new System.Drawing.Point(14, 113);
               this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
               this.label8.Name = "label8";
               this.label8.Size = new System.Drawing.Size(141, 15);
               this.label8.TabIndex = 6;
               this.label8.Text = "Taxa de Acréscimo pelo Crédito";
               // 
               // cmDiaVencPrest
               // 
               this.cmDiaVencPrest.Location = new System.Drawing.Point(178, 86);
               this.cmDiaVencPrest.MaxLength = 20;
               this.cmDiaVencPrest.Name = "cmDiaVencPrest";
               this.cmDiaVencPrest.Size = new System.Drawing.Size(116, 20);
               this.cmDiaVencPrest.TabIndex = 5;
               this.cmDiaVencPrest.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
               this.cmDiaVencPrest.Leave += new System.EventHandler(this.cmDiaVencPrest_Leave);
               // 
               // label7
               // 
               this.label7.AutoSize = true;
               this.label7.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.label7.Location = new System.Drawing.Point(14, 86);
               this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
               this.label7.Name = "label7";
               this.label7.Size = new System.Drawing.Size(141, 15);
               this.label7.TabIndex = 4;
               this.label7.Text = "Dia de Vencimento da Prestação";
               // 
               // cmNumPrestacoes
               // 
               this.cmNumPrestacoes.Location = new System.Drawing.Point(178, 59);
               this.cmNumPrestacoes.MaxLength = 20;
               this.cmNumPrestacoes.Name = "cmNumPrestacoes";
               this.cmNumPrestacoes.Size = new System.Drawing.Size(116, 20);
               this.cmNumPrestacoes.TabIndex = 3;
               this.cmNumPrestacoes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
               this.cmNumPrestacoes.Leave += new System.EventHandler(this.cmNumPrestacoes_Leave);
               // 
               // label6
               // 
               this.label6.AutoSize = true;
               this.label6.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.label6.Location = new System.Drawing.Point(14, 59);
               this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
               this.label6.Name = "label6";
               this.label6.Size = new System.Drawing.Size(102, 15);
               this.label6.TabIndex = 2;
               this.label6.Text = "Número de Prestações";
               // 
               // cmPercEntrada
               // 
               this.cmPercEntrada.Location = new System.Drawing.Point(178, 32);
               this.cmPercEntrada.MaxLength = 20;
               this.cmPercEntrada.Name = "cmPercEntrada";
               this.cmPercEntrada.Size = new System.Drawing.Size(116, 20);
               this.cmPercEntrada.TabIndex = 1;
               this.cmPercEntrada.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
               this.cmPercEntrada.Leave += new System.EventHandler(this.cmPercEntrada_Leave);
               // 
               // label5
               // 
               this.label5.AutoSize = true;
               this.label5.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.label5.Location = new System.Drawing.Point(14, 32);
               this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
               this.label5.Name = "label5";
               this.label5.Size = new System.Drawing.Size(97, 15);
               this.label5.TabIndex = 0;
               this.label5.Text = "Percentual de Entrada";
               // 
               // cmValorMinimo
               // 
               this.cmValorMinimo.Location = new System.Drawing.Point(89, 136);
               this.cmValorMinimo.MaxLength = 20;
               this.cmValorMinimo.Name = "cmValorMinimo";
               this.cmValorMinimo.Size = new System.Drawing.Size(168, 20);
               this.cmValorMinimo.TabIndex = 7;
               this.cmValorMinimo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
               this.cmValorMinimo.Leave += new System.EventHandler(this.cmValorMinimo_Leave);
               // 
               // cmNome
               // 
               this.cmNome.Location = new System.Drawing.Point(89, 18);
               this.cmNome.MaxLength = 20;
               this.cmNome.Name = "cmNome";
               this.cmNome.Size = new System.Drawing.Size(168, 20);
               this.cmNome.TabIndex = 1;
               this.cmNome.Leave += new System.EventHandler(this.cmNome_Leave);
               // 
               // label15
               // 
               this.label15.AutoSize = true;
               this.label15.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.label15.Location = new System.Drawing.Point(11, 55);
               this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
               this.label15.Name = "label15";
               this.label15.Size = new System.Drawing.Size(25, 15);
               this.label15.TabIndex = 2;
               this.label15.Text = "Tipo";
               // 
               // cmTipo
               // 
               this.cmTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
               this.cmTipo.FlatStyle = System.Windows.Forms.FlatStyle.System;
               this.cmTipo.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.cmTipo.FormattingEnabled = true;
               this.cmTipo.Location = new System.Drawing.Point(89, 55);
               this.cmTipo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
               this.cmTipo.Name = "cmTipo";
               this.cmTipo.Size = new System.Drawing.Size(168, 23);
               this.cmTipo.TabIndex = 3;
               this.cmTipo.Leave += new System.EventHandler(this.cmTipo_Leave);
               // 
               // label4
               // 
               this.label4.AutoSize = true;
               this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.label4.Location = new System.Drawing.Point(11, 97);
               this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
               this.label4.Name = "label4";
               this.label4.Size = new System.Drawing.Size(32, 15);
               this.label4.TabIndex = 4;
               this.label4.Text = "Status";
               // 
               // cmStatus
               // 
               this.cmStatus.DisplayMember = "None";
               this.cmStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
               this.cmStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
               this.cmStatus.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.cmStatus.FormattingEnabled = true;
               this.cmStatus.Location = new System.Drawing.Point(89, 97);
               this.cmStatus.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
               this.cmStatus.Name = "cmStatus";
               this.cmStatus.Size = new System.Drawing.Size(168, 23);
               this.cmStatus.TabIndex = 5;
               this.cmStatus.Leave += new System.EventHandler(this.cmStatus_Leave);
               // 
               // label3
               // 
               this.label3.AutoSize = true;
               this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.label3.Location = new System.Drawing.Point(11, 136);
               this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
               this.label3.Name = "label3";
               this.label3.Size = new System.Drawing.Size(61, 15);
               this.label3.TabIndex = 6;
               this.label3.Text = "Valor Mínimo";
               // 
               // label2
               // 
               this.label2.AutoSize = true;
               this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.label2.Location = new System.Drawing.Point(11, 18);
               this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
               this.label2.Name = "label2";
               this.label2.Size = new System.Drawing.Size(32, 15);
               this.label2.TabIndex = 0;
               this.label2.Text = "Nome";
               // 
               // cmParcelas
               // 
               this.cmParcelas.AllowUserToOrderColumns = true;
               dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
               this.cmParcelas.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
               this.cmParcelas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right))));
               this.cmParcelas.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
               this.cmParcelas.BackgroundColor = System.Drawing.SystemColors.GradientInactiveCaption;
               this.cmParcelas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
               this.cmParcelas.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
               this.cmParcelas.GridColor = System.Drawing.SystemColors.ButtonFace;
               this.cmParcelas.Location = new System.Drawing.Point(14, 250);
               this.cmParcelas.Name = "cmParcelas";
               this.cmParcelas.RowHeadersVisible = false;
               this.cmParcelas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
               this.cmParcelas.Size = new System.Drawing.Size(933, 221);
               this.cmParcelas.StandardTab = true;
               this.cmParcelas.TabIndex = 4;
               this.cmParcelas.TabStop = false;
               this.cmParcelas.Leave += new System.EventHandler(this.cmParcelas_Leave);
               this.cmParcelas.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.cmParcelas_CellValueChanged);
               // 
               // cmLista
               // 
               this.cmLista.FullRowSelect = true;
               this.cmLista.GridLines = true;
               this.cmLista.Location = new System.Drawing.Point(626, 21);
               this.cmLista.Name = "cmLista";
               this.cmLista.Size = new System.Drawing.Size(320, 223);
               this.cmLista.TabIndex = 36;
               this.cmLista.UseCompatibleStateImageBehavior = false;
               this.cmLista.View = System.Windows.Forms.View.Details;
               this.cmLista.Click += new System.EventHandler(this.cmLista_Click);
               // 
               // fmCPG
               // 
               this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
               this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
               this.ClientSize = new System.Drawing.Size(959, 532);
               this.Controls.Add(this.cmLista);
               this.Controls.Add(this.cmParcelas);
               this.Controls.Add(this.tabControl1);
               this.Controls.Add(this.cmCodigo);
               this.Controls.Add(this.cmFuncoes);
               this.Controls.Add(this.cmSair);
               this.Controls.Add(this.cmExcluir);
               this.Controls.Add(this.cmEditar);
               this.Controls.Add(this.label1);
               this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
               this.KeyPreview = true;
               this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
               this.Name = "fmCPG";
               this.ShowIcon = false;
               this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
               this.Text = "Condições de Pagamento";
               this.Load += new System.EventHandler(this.fmCPG_Load);
               this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmCPG_KeyDown);
               this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmCPG_KeyPress);
               ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
               this.tabControl1.ResumeLayout(false);
               this.cmTab.ResumeLayout(false);
               this.cmTab.PerformLayout();
               this.groupBox1.ResumeLayout(false);
               this.groupBox1.PerformLayout();
               ((System.ComponentModel.ISupportInitialize)(this.cmParcelas)).EndInit();
               this.ResumeLayout(false);
               this.PerformLayout();

          }

     }

}
