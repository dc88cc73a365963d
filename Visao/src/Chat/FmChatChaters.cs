/*
 * Maintains contact records of the ChatChaters table in a Windows form. Leaving the code box reads
 * the record through ChatChaterDAL, fills the fields and three history grids, and relabels the
 * edit button as insert or update depending on whether the code is stored. The search dialog,
 * F1/F11/F12 and a click on the list only put a code into that box. Leave handlers on most fields
 * mark bad values with the error provider, while Confirmar reads the record again, reruns every
 * check at once, builds the object, calls Incluir, Alterar or Excluir, and then refreshes the
 * list. Permission flags read in Load decide which buttons are enabled, and the lookup combos
 * bound there give SelectedValue the codes the record stores.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Chat;
using Modelo.Cadastro;
using Persistencia.Cadastro;
using Persistencia.Chat;
using Visao.Cadastro;

namespace Visao.Chat
{
    /// <summary>
    /// Form to look up, add, change and delete a chat contact and to show its recent calls, tasks
    /// and appointments.
    /// </summary>
    public class FmChatChaters : Form
    {
        private Label label1;
        private Button cmEditar;
        private Button cmExcluir;
        private Button cmSair;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ComboBox cmFuncoes;
        private TextBox cmCodigo;
        private ToolTip cmTip;
        private ErrorProvider cmErro;
        private TabControl tabControl1;
        private TabPage cmTab;
        private TextBox cmNome;
        private Label label2;
        private Label label15;
        private ComboBox cmStatus;
        private Label label5;
        private ComboBox cmClasses;
        private Label label4;
        private ComboBox cmAcessoAtendimento;
        private Label label3;
        private ComboBox cmConsultores;
        private TextBox cmDetalhamento;
        private Label label8;
        private TextBox cmContato;
        private Label label7;
        private TextBox cmTelefone;
        private Label label6;
        private TextBox cmPotencial;
        private Label label11;
        private TextBox cmDias;
        private Label label10;
        private TextBox cmRazao;
        private Label label9;
        private Label cmCliforNome;
        private TextBox cmClifor;
        private Label label12;
        private Label label13;
        private ComboBox cmTerritorios;
        private Label label14;
        private ComboBox cmAtividades;
        private DataGridView cmTabela;
        private TabPage tabPage1;
        private TextBox cmEMail;
        private Label label16;
        private Label label18;
        private ComboBox cmDiretores;
        private Label label17;
        private ComboBox cmSupervisores;
        private DataGridView CmAtendimentos;
        private DataGridView CmTarefas;
        private DataGridView CmAgenda;
        private CheckBox CmBloqueados;
        private CheckBox CmInativos;
        private CheckBox CmAtivos;
        private GroupBox CmSelecao;
        private TextBox CmProcuraPor;
        private Label label28;
        private Button CmPesquisar;
        /// <summary>
        /// This instance is used for the Consistir checks and the writes. Reads go through the
        /// static ChatChaterDAL.Ler.
        /// </summary>
        private ChatChaterDAL dal = new ChatChaterDAL();
        /// <summary>
        /// Holds the operator's permission flags. Load may fill it, and cmCodigo_Leave and Load
        /// read it. A flag counts as granted only when it equals "S". Confirmar reads none of them;
        /// they act only through the Enabled state that cmCodigo_Leave sets on the buttons.
        /// </summary>
        private Permissao permissao = new Permissao();
        /// <summary>
        /// Stage marker shown with validation errors in Confirmar.
        /// </summary>
        private string Linha = "#000";
        private IContainer components = null;

        /// <summary>
        /// Only builds the controls. Permissions, the lookup lists and the contact list are loaded
        /// in fmChatChaters_Load.
        /// </summary>
        public FmChatChaters()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once, when the form is first shown. The permissions are read before the list
        /// because the list loads only when the search flag is set.
        /// </summary>
        private void fmChatChaters_Load(object sender, EventArgs e)
        {
            cmFuncoes.Items.Insert(0,"+ Funções");
            cmFuncoes.Items.Insert(1,"Pesquisar");
            cmFuncoes.Items.Insert(2,"Listar");
            // This assignment raises SelectedIndexChanged with "+ Funções". That matches neither
            // branch in cmFuncoes_SelectedIndexChanged, so no dialog opens during Load.
            cmFuncoes.SelectedItem = "+ Funções";
            // Permissions are read only when the operator's release flag is not "T". With "T",
            // permissao keeps the values its constructor gave.
            if (!Comum.OperadorLiberacao.Equals("T"))
            {
               PermissaoDAL.Ler(Comum.OperadorGrupo,"fmChatChaters", permissao);
            }
            
            // The contact list is filled on load only with search permission. Otherwise it stays
            // empty until Pesquisar is pressed.
            if (permissao.Pesquisar.Equals("S")) MostragemClifor(); 
            // Each entry pairs a display name with the one-letter code stored in the record.
            // SelectedValue works with the code, so cmCodigo_Leave sets it to "I" to show "Inativo
            // ", and Confirmar reads "I" back.
            cmStatus.DataSource = new[] 
            { 
                new { nome = "Ativo ", codigo = "A" }, 
                new { nome = "Inativo ", codigo = "I" }, 
                new { nome = "Bloqueado ", codigo = "B" }
            };
            cmStatus.DisplayMember = "nome";
            cmStatus.ValueMember = "codigo";
            cmAcessoAtendimento.DataSource = new[] 
            { 
                new { nome = "Sim ", codigo = "S" }, 
                new { nome = "Não ", codigo = "N" }
            };
            cmAcessoAtendimento.DisplayMember = "nome";
            cmAcessoAtendimento.ValueMember = "codigo";
            DataSet ds = new DataSet();
            string sql = " select " +
                         " ChatClasses.Nome as Nome, " +
                         " ChatClasses.Codigo as Codigo " +
                         " from ChatClasses " +
                         " order by ChatClasses.Codigo ";
            // PesquisaDAL.Pesquisar fills the DataSet with the query result, and Tables[0] is that
            // result. The combo shows Nome, and its SelectedValue gives Codigo, which is what the
            // record stores.
            PesquisaDAL.Pesquisar(sql, ds);
            cmClasses.DataSource = ds.Tables[0];
            cmClasses.DisplayMember = "Nome";
            cmClasses.ValueMember = "Codigo";
            ds.Dispose();
            ds = new DataSet();
            sql = " select " +
                  " ChatAtividades.Nome as Nome, " +
                  " ChatAtividades.Codigo as Codigo " +
                  " from ChatAtividades " +
                  " order by ChatAtividades.Codigo ";
            PesquisaDAL.Pesquisar(sql, ds);
            cmAtividades.DataSource = ds.Tables[0];
            cmAtividades.DisplayMember = "Nome";
            cmAtividades.ValueMember = "Codigo";
            ds.Dispose();

            // The string is rebuilt from empty because the previous query text is still held in
            // sql.
            sql = "";
            sql += " select ";
            sql += " Regioes.Nome as Nome, ";
            sql += " Regioes.Codigo as Codigo ";
            sql += " from Regioes ";
            // Only regions of type 'VD' are offered as territories. They are sorted by name, while
            // the other lists sort by code.
            sql += " where Tipo = 'VD' ";
            sql += " order by Regioes.Nome ";
            ds = new DataSet();
            PesquisaDAL.Pesquisar(sql, ds);
            cmTerritorios.DataSource = ds.Tables[0];
            cmTerritorios.DisplayMember = "Nome";
            cmTerritorios.ValueMember = "Codigo";
            ds.Dispose();
            // Consultant, supervisor and director are all picked from this consultant query. Their
            // Leave handlers and Confirmar therefore check all three with ConsistirConsultor.
            sql = " select " +
                  " ChatConsultores.Nome as Nome, " +
                  " ChatConsultores.Codigo as Codigo " +
                  " from ChatConsultores " +
                  " order by ChatConsultores.Codigo ";
            // Each combo gets its own DataSet from the same query. Binding one table to three
            // combos on the same form would share one position, so choosing a consultant would
            // also move the supervisor and the director.
            var ds1 = new DataSet();
            PesquisaDAL.Pesquisar(sql, ds1);
            cmConsultores.DataSource = ds1.Tables[0];
            cmConsultores.DisplayMember = "Nome";
            cmConsultores.ValueMember = "Codigo";
            var ds2 = new DataSet();
            PesquisaDAL.Pesquisar(sql, ds2);
            cmSupervisores.DataSource = ds2.Tables[0];
            cmSupervisores.DisplayMember = "Nome";
            cmSupervisores.ValueMember = "Codigo";
            var ds3 = new DataSet();
            PesquisaDAL.Pesquisar(sql, ds3);
            cmDiretores.DataSource = ds3.Tables[0];
            cmDiretores.DisplayMember = "Nome";
            cmDiretores.ValueMember = "Codigo";
            ds1.Dispose();
            ds2.Dispose();
            ds3.Dispose();
        }
        private void fmChatChaters_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is on, so this runs before the focused control sees the key. Marking
            // Enter handled keeps the control from receiving it and turns it into a move to the
            // next field.
            if(e.KeyChar.CompareTo('\r') == 0)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            // Escape closes the form at once, with no prompt, and whatever is typed in the fields
            // is not saved.
            if(e.KeyChar.CompareTo('\u001B') == 0)
            {
                Close();
            }
        }

        private void fmChatChaters_KeyDown(object sender, KeyEventArgs e)
        {
            // F11 and F12 open the contact search from any field. F1 does it only on cmCodigo.
            if(e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }

        /// <summary>
        /// Clears any mark that a previous cmCodigo_Leave set, so the mark does not stay while the
        /// code is being retyped.
        /// </summary>
        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            cmErro.SetError(cmCodigo,"");
        }
        /// <summary>
        /// Runs whenever focus leaves the code box, including after a list click or the search
        /// dialog has put a code there. For example, a code that is already stored relabels the
        /// button "Alterar" and shows its data, while a new code relabels it "Incluir" and leaves
        /// the fields as they were.
        /// </summary>
        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            // Ler returns "" when the code exists and fills the object. Any other return means it
            // was not found.
            var moChatChater = new ChatChater();
            moChatChater.Codigo = cmCodigo.Text;
            string sErro = ChatChaterDAL.Ler(moChatChater);
            if(sErro.Equals(""))
            {
                // cmEditar_Click reads this label to choose ALTE or INCL. Both buttons are
                // disabled first and enabled again only for the flags that equal "S".
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if(permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                if(permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;
                // Fields and history are shown only when at least one of these flags is "S". The
                // buttons above are set without depending on it.
                if((permissao.Incluir.Equals("S") || permissao.Alterar.Equals("S") || permissao.Excluir.Equals("S")) || permissao.Exibir.Equals("S"))
                {
                    cmNome.Text = moChatChater.Nome;
                    cmTelefone.Text = moChatChater.Telefone;
                    cmContato.Text = moChatChater.Contato;
                    cmRazao.Text = moChatChater.Razao;
                    // Dias and Potencial are integers in the record and are shown as decimal text.
                    // Confirmar turns them back into numbers with Int32.Parse.
                    cmDias.Text = moChatChater.Dias.ToString();
                    cmPotencial.Text = moChatChater.Potencial.ToString();
                    // These combos match by code through their ValueMember, so each one shows the
                    // name whose Codigo equals the stored code.
                    cmClasses.SelectedValue = moChatChater.Classe.Codigo;
                    cmAtividades.SelectedValue = moChatChater.Atividade.Codigo;
                    cmTerritorios.SelectedValue = moChatChater.Territorio.Codigo;
                    cmStatus.SelectedValue = moChatChater.Status;
                    cmConsultores.SelectedValue = moChatChater.Consultor.Codigo;
                    cmSupervisores.SelectedValue = moChatChater.Supervisor.Codigo;
                    cmDiretores.SelectedValue = moChatChater.Diretor.Codigo;
                    cmAcessoAtendimento.SelectedValue = moChatChater.AcessoAtendimentoTecnico;
                    cmDetalhamento.Text = moChatChater.Detalhamento;
                    cmClifor.Text = moChatChater.Clifor.Codigo;
                    cmCliforNome.Text = moChatChater.Clifor.Nome;
                    cmEMail.Text = moChatChater.EMail;
                    // The three history grids are refilled for this code. They are not cleared
                    // when a code is not found, so the last contact's history stays on the Perfil
                    // tab.
                    MostrarAtendimentos(moChatChater.Codigo);
                    MostrarTarefas(moChatChater.Codigo);
                    MostrarAgendas(moChatChater.Codigo);
                }
            }
            else
            {
                // An unknown code prepares an insert. If the code also fails its check it gets the
                // error mark, but the insert button is still enabled when permitted.
                if(!ChatChaterDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(cmCodigo,"Código Inválido.");
                }
                // The other fields are not cleared here, so an insert starts from whatever values
                // are on screen, such as those of the last contact shown.
                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if(permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the same search as F11/F12 on the form, but only from this box. The chosen code is
        /// loaded when the box is left.
        /// </summary>
        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

        /// <summary>
        /// Each Leave handler below clears its own mark first and sets it again only when its check
        /// returns a non-empty string, so a corrected value loses the mark. The handlers only mark.
        /// Focus still moves on, and a save runs every check again in Confirmar.
        /// </summary>
        private void cmNome_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNome,"");
            if(!ChatChaterDAL.ConsistirNome(cmNome.Text).Equals(""))
            {
                cmErro.SetError(cmNome,"Nome Inválido.");
            }
        }

        private void cmTelefone_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmTelefone,"");
            if(!ChatChaterDAL.ConsistirNome(cmTelefone.Text).Equals(""))
            {
                cmErro.SetError(cmTelefone,"Telefone Inválido.");
            }
        }

        private void cmContato_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmContato,"");
            if(!ChatChaterDAL.ConsistirContato(cmContato.Text).Equals(""))
            {
                cmErro.SetError(cmContato,"Contato Inválido.");
            }
        }

        /// <summary>
        /// This handler trims the text before checking it, as Confirmar does for every text field.
        /// The three handlers above check the text as typed.
        /// </summary>
        private void cmRazao_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmRazao,"");
            if(!ChatChaterDAL.ConsistirRazao(cmRazao.Text.Trim()).Equals(""))
            {
                cmErro.SetError(cmRazao,"Razão Inválida.");
            }
        }

        /// <summary>
        /// Dias reaches the check untrimmed, both here and in Confirmar. Confirmar trims it only
        /// before Int32.Parse.
        /// </summary>
        private void cmDias_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmDias,"");
            if(!ChatChaterDAL.ConsistirDias(cmDias.Text).Equals(""))
            {
                cmErro.SetError(cmDias,"Dias Inválido.");
            }
        }

        private void cmPotencial_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmPotencial,"");
            if(!ChatChaterDAL.ConsistirPotencial(cmPotencial.Text).Equals(""))
            {
                cmErro.SetError(cmPotencial,"Potencial Inválido.");
            }
        }

        /// <summary>
        /// The combo checks receive the selected code as text, not the displayed name.
        /// </summary>
        private void cmClasses_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmClasses,"");
            if(!ChatChaterDAL.ConsistirClasse(cmClasses.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(cmClasses,"Classe Inválida.");
            }
        }

        /// <summary>
        /// The value checked is "A", "I" or "B", taken from the pairs bound in Load.
        /// </summary>
        private void cmStatus_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmStatus,"");
            if(!ChatChaterDAL.ConsistirStatus(cmStatus.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(cmStatus,"Status Inválido.");
            }
        }

        private void cmConsultores_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmConsultores,"");
            if(!ChatChaterDAL.ConsistirConsultor(cmConsultores.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(cmConsultores,"Consultor Inválido.");
            }
        }

        /// <summary>
        /// Supervisor codes come from the consultant query bound in Load, so the consultant check
        /// applies to them.
        /// </summary>
        private void cmSupervisores_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmSupervisores,"");
            if (!ChatChaterDAL.ConsistirConsultor(cmSupervisores.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(cmSupervisores, "Supervisor Inválido.");
            }
        }

        private void cmDiretores_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmDiretores,"");
            if (!ChatChaterDAL.ConsistirConsultor(cmDiretores.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(cmDiretores, "Diretor Inválido.");
            }
        }

        /// <summary>
        /// The value checked is the code "S" or "N", not the displayed "Sim " or "Não ".
        /// </summary>
        private void cmAcessoAtendimento_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmAcessoAtendimento,"");
            if(!ChatChaterDAL.ConsistirAcessoAtendimento(cmAcessoAtendimento.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(cmAcessoAtendimento,"Acesso ao Atendimento Inválido.");
            }
        }

        private void cmDetalhamento_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmDetalhamento,"");
            if(!ChatChaterDAL.ConsistirDetalhamento(cmDetalhamento.Text.Trim()).Equals(""))
            {
                cmErro.SetError(cmDetalhamento,"Detalhamento Inválido.");
            }
        }

        /// <summary>
        /// This handler is wired to cmClifor's Leave event. cmCliforNome is not refreshed here; it
        /// changes only when cmCodigo_Leave loads a record.
        /// </summary>
        private void cmCliente_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmClifor,"");
            if(!ChatChaterDAL.ConsistirClifor(cmClifor.Text.Trim()).Equals(""))
            {
                cmErro.SetError(cmClifor,"Cliente inválido.");
            }
        }

        private void cmEMail_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmEMail,"");
            if(!ChatChaterDAL.ConsistirEMail(cmEMail.Text.Trim()).Equals(""))
            {
                cmErro.SetError(cmEMail,"EMail inválido.");
            }
        }

        private void cmEditar_Click(object sender, EventArgs e)
        {
            // Any label other than "Incluir", including the initial "Editar", sends an update.
            if(cmEditar.Text.Equals("Incluir"))
            {
                Confirmar("INCL");
            }
            else
            {
                Confirmar("ALTE");
            }
        }

        /// <summary>
        /// Confirmar reads the code again, so pressing this button for a code that is not stored
        /// ends at the "Não existe." box.
        /// </summary>
        private void cmExcluir_Click(object sender, EventArgs e)
        {
            Confirmar("EXCL");
        }

        /// <summary>
        /// operacao is "INCL", "ALTE" or "EXCL". An insert or update that gets past the checks
        /// refreshes the list afterwards, as does any answer to the deletion prompt.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                Linha = "#107";
                string sErro;
                var moChatChater = new ChatChater();
                moChatChater.Codigo = cmCodigo.Text;
                // The record is read again here instead of trusting the button label set on Leave.
                // The operation is checked against what is stored now.
                sErro = ChatChaterDAL.Ler(moChatChater);
                // Ler's result and the operation together pick a case. A stored code with INCL
                // gives "Já existe.", and a missing code with ALTE or EXCL gives "Não existe.".
                // The other pairs go on. Each error case returns with focus on cmCodigo and
                // nothing written.
                if(sErro.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.","Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;  
                }
                if(!sErro.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if(!sErro.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                // A deletion needs only an existing code and the user's Yes. The field checks
                // below are not run for it.
                if(operacao.Equals("EXCL"))
                {
                    DialogResult result = MessageBox.Show("Foi solicitada uma exclusão. Confirma?","Confirmação",
                                                          MessageBoxButtons.YesNo,MessageBoxIcon.Question);
                    if(result == DialogResult.Yes)
                    {
                        // Excluir receives the object that Ler filled above. When it fails, the
                        // DAL's error text is shown as it is.
                        sErro = ChatChaterDAL.Excluir(moChatChater);
                        if(sErro.Equals(""))
                        {
                            MessageBox.Show("Excluído","Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(sErro,"Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // The list is refreshed even when the user answered No.
                    MostragemClifor();
                    cmCodigo.Focus();
                    return;
                }
                // Linha goes into the consistency message to tell which stage produced it.
                Linha = "#146";
                sErro = "";
                // Each check returns "" when the value is accepted and a message otherwise.
                // Joining them shows every failure in one box instead of stopping at the first.
                sErro = sErro + ChatChaterDAL.ConsistirCodigo(cmCodigo.Text.Trim());
                sErro = sErro + ChatChaterDAL.ConsistirNome(cmNome.Text.Trim());
                sErro = sErro + ChatChaterDAL.ConsistirTelefone(cmTelefone.Text.Trim());
                sErro = sErro + ChatChaterDAL.ConsistirContato(cmContato.Text.Trim());
                sErro = sErro + ChatChaterDAL.ConsistirRazao(cmRazao.Text.Trim());
                sErro = sErro + ChatChaterDAL.ConsistirDias(cmDias.Text);
                sErro = sErro + ChatChaterDAL.ConsistirPotencial(cmPotencial.Text);
                sErro = sErro + ChatChaterDAL.ConsistirClasse(cmClasses.SelectedValue.ToString().Trim());
                sErro = sErro + ChatChaterDAL.ConsistirStatus(cmStatus.SelectedValue.ToString().Trim());
                sErro = sErro + ChatChaterDAL.ConsistirConsultor(cmConsultores.SelectedValue.ToString().Trim());
                sErro = sErro + ChatChaterDAL.ConsistirConsultor(cmSupervisores.SelectedValue.ToString().Trim());
                sErro = sErro + ChatChaterDAL.ConsistirConsultor(cmDiretores.SelectedValue.ToString().Trim());
                sErro = sErro + ChatChaterDAL.ConsistirAcessoAtendimento(cmAcessoAtendimento.SelectedValue.ToString().Trim());
                sErro = sErro + ChatChaterDAL.ConsistirDetalhamento(cmDetalhamento.Text.Trim());
                sErro = sErro + ChatChaterDAL.ConsistirClifor(cmClifor.Text.Trim());
                sErro = sErro + ChatChaterDAL.ConsistirEMail(cmEMail.Text.Trim());
                // For example, with a bad name and a bad Dias the box reads "Consistência ", then
                // both messages, then " #146". Nothing is written and the list is not refreshed.
                if(!sErro.Equals(""))
                {
                    MessageBox.Show("Consistência " +sErro + " " + Linha,"Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Every text value is stored trimmed. The code is upper case because cmCodigo uses
                // CharacterCasing.Upper. For ALTE, the object that Ler filled above is overwritten
                // field by field.
                moChatChater.Codigo = cmCodigo.Text.Trim();
                moChatChater.Nome = cmNome.Text.Trim();
                moChatChater.Telefone = cmTelefone.Text.Trim();
                moChatChater.Contato = cmContato.Text.Trim();
                moChatChater.Razao = cmRazao.Text.Trim();
                // Parse throws on text that is not a whole number within Int32 range. The catch at
                // the end then shows the message, and nothing is written.
                moChatChater.Dias = Int32.Parse(cmDias.Text.Trim());
                moChatChater.Potencial = Int32.Parse(cmPotencial.Text.Trim());
                // Combo values are stored as their Codigo text, trimmed.
                moChatChater.Classe.Codigo = cmClasses.SelectedValue.ToString().Trim();
                // Activity and territory are not checked above. A combo with no selection has a
                // null SelectedValue, and ToString then throws into the catch.
                moChatChater.Atividade.Codigo = cmAtividades.SelectedValue.ToString().Trim();
                moChatChater.Territorio.Codigo = cmTerritorios.SelectedValue.ToString().Trim();
                moChatChater.Status = cmStatus.SelectedValue.ToString().Trim();
                moChatChater.Consultor.Codigo = cmConsultores.SelectedValue.ToString().Trim();
                moChatChater.Supervisor.Codigo = cmSupervisores.SelectedValue.ToString().Trim();
                moChatChater.Diretor.Codigo = cmDiretores.SelectedValue.ToString().Trim();
                moChatChater.AcessoAtendimentoTecnico = cmAcessoAtendimento.SelectedValue.ToString().Trim();
                moChatChater.Detalhamento = cmDetalhamento.Text.Trim();
                moChatChater.Clifor.Codigo = cmClifor.Text.Trim();
                moChatChater.EMail = cmEMail.Text.Trim();
                // Only one of these two branches can run, since EXCL has already returned. A DAL
                // failure shows its message and still falls through to the refresh below.
                if(operacao.Equals("INCL"))
                {
                    sErro = ChatChaterDAL.Incluir(moChatChater);
                    if(sErro.Equals(""))
                    {
                        MessageBox.Show("Incluído","Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(sErro,"Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    sErro = ChatChaterDAL.Alterar(moChatChater);
                    if(sErro.Equals(""))
                    {
                        MessageBox.Show("Alterado","Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(sErro,"Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                MostragemClifor();
                // Focus returns to the code box, so leaving it again reloads the saved record and
                // its history.
                cmCodigo.Focus();
            }
            catch (Exception err)
            {
                // Exceptions from parsing, from a combo with no selection, or from the DAL end
                // here. Only the message is shown, and the list is not refreshed.
                MessageBox.Show(err.Message,"Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the first grid on the Perfil tab, and the column aliases become its headers.
        /// Unlike the two other history queries, this one uses the code without trimming it.
        /// </summary>
        private void MostrarAtendimentos(string chater)
        {
            DataSet dataSet = new DataSet();
            string sComando = " select  top 50 ";
            sComando += "ChatContatos.Numero as Atend, ";
            sComando += "ChatContatos.Data as Data, ";
            sComando += "ChatConsultores.Nome as Consultor, ";
            sComando += "ChatContatos.Contatados as Contato, ";
            sComando += "ChatContatos.Detalhamento as Detalhes, ";
            sComando += "ChatContatos.Duracao as Duração ";
            sComando += "from ChatContatos, ChatConsultores ";
            // Only the 50 newest calls are shown. A call whose consultant code has no row in
            // ChatConsultores is left out by the join.
            sComando = sComando + "where ChatContatos.Chater = '" + chater.Replace("'", "''") + "' ";
            sComando += "  and ChatConsultores.Codigo = ChatContatos.Consultor ";
            sComando += "order by ChatContatos.Data Desc ";
            PesquisaDAL.Pesquisar(sComando, dataSet);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            CmAtendimentos.DataSource = null;
            CmAtendimentos.DataSource = dataSet;
            // Binding by DataMember relies on PesquisaDAL.Pesquisar naming its result table
            // "Pesquisa".
            CmAtendimentos.DataMember = "Pesquisa";
            // Disposing the DataSet does not clear its tables, so the grid keeps its rows.
            dataSet.Dispose();
        }

        /// <summary>
        /// Lists every task entry for the contact, grouped by task. Entries are dropped when the
        /// consultant, executor or subject code has no match.
        /// </summary>
        private void MostrarTarefas(string chater)
        {
            var dataSet = new DataSet();
            string cQuery = "";
            cQuery += " select  ";
            cQuery += " case ";
            // Blanks the task number on every entry whose detail differs from the task's own. With
            // the order below, a task whose own detail is A and whose entries read A, B, C shows
            // its number only beside A.
            cQuery += "   when ChatTarefasDinamica.Detalhamento <> ChatTarefas.Detalhamento then '' ";
            cQuery += "   else ChatTarefasDinamica.Tarefa ";
            cQuery += " end as Tarefa, ";
            cQuery += " ChatTarefasDinamica.Data as Data, ";
            cQuery += " ChatTarefasDinamica.Detalhamento as Detalhes, ";
            cQuery += " C1.Nome as Consultor, ";
            cQuery += " C2.Nome as Executor, ";
            cQuery += " ChatAssuntos.Nome as Assunto ";
            // ChatChaters adds no column here. Joining it only drops tasks whose contact code has
            // no contact row. C1 and C2 are the consultant table read twice, once for the task's
            // consultant and once for its executor.
            cQuery += " from ChatTarefas, ChatChaters, ChatTarefasDinamica, ChatConsultores C1, ChatConsultores C2, ChatAssuntos ";
            cQuery = cQuery + " where ChatTarefas.Chater = '" + chater.Trim().Replace("'", "''") + "' ";
            cQuery += "   and ChatChaters.Codigo = ChatTarefas.Chater ";
            cQuery += "   and ChatTarefasDinamica.Tarefa = ChatTarefas.Numero ";
            cQuery += "   and C1.Codigo = ChatTarefas.Consultor ";
            cQuery += "   and C2.Codigo = ChatTarefas.Executor ";
            cQuery += "   and ChatAssuntos.Codigo = ChatTarefas.Assunto ";
            // Sorting by task and then by entry number keeps each task's entries together and in
            // entry order. The blanked task numbers above only read as groups because of this
            // order.
            cQuery += "   order by ChatTarefasDinamica.Tarefa, ChatTarefasDinamica.Numero";
            PesquisaDAL.Pesquisar(cQuery, dataSet);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            CmTarefas.DataSource = null;
            CmTarefas.DataSource = dataSet;
            CmTarefas.DataMember = "Pesquisa";
            dataSet.Dispose();
        }

        /// <summary>
        /// Lists the contact's 50 newest appointments, newest first. Rows are dropped when the
        /// contact or consultant code has no match.
        /// </summary>
        private void MostrarAgendas(string chater)
        {
            // In every row, the Chater and 'Nome do Chater' columns repeat the contact already
            // shown on screen.
            DataSet dataSet = new DataSet();
            string sComando = " select  top 50 ";
            sComando += "ChatAgendas.Numero as Agenda, ";
            sComando += "ChatAgendas.Data as Data, ";
            sComando += "ChatChaters.Codigo as Chater, ";
            sComando += "ChatChaters.Nome as 'Nome do Chater', ";
            sComando += "ChatConsultores.Nome as Consultor, ";
            sComando += "ChatAgendas.Detalhamento as Detalhes ";
            sComando += "from ChatAgendas, ChatChaters, ChatConsultores ";
            sComando = sComando + "where ChatAgendas.Chater = '" + chater.Trim().Replace("'", "''") + "' ";
            sComando += "  and ChatChaters.Codigo     = ChatAgendas.Chater ";
            sComando += "  and ChatConsultores.Codigo = ChatAgendas.Consultor ";
            sComando += "order by ChatAgendas.Data desc ";
            PesquisaDAL.Pesquisar(sComando, dataSet);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            CmAgenda.DataSource = null;
            CmAgenda.DataSource = dataSet;
            CmAgenda.DataMember = "Pesquisa";
            dataSet.Dispose();
        }

        /// <summary>
        /// Does the same as Escape: the form closes without saving.
        /// </summary>
        private void cmSair_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void cmTabela_Click(object sender, EventArgs e)
        {
            // Cells[0] is the Codigo column by index. It stays first even when the user drags
            // columns into another display order. The record is loaded when cmCodigo is left, not
            // here.
            if (cmTabela.CurrentRow == null) return;
            cmCodigo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
            // Focus puts the caret in cmCodigo. Pressing Enter there becomes Tab through the
            // form's KeyPress handler, which leaves the box and loads the record.
            cmCodigo.Focus();
        }

        /// <summary>
        /// Both entries open the same search dialog, and index 0 is only a heading. Picking the
        /// item already selected raises no event.
        /// </summary>
        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            string Funcao = cmFuncoes.Text;
            if(Funcao.Equals("Pesquisar"))
            {
                Pesquisa();
            }
            if(Funcao.Equals("Listar"))
            {
                Pesquisa();
            }
        }
        /// <summary>
        /// Refills the contact list from the three status boxes and the search text.
        /// </summary>
        private void MostragemClifor()
        {
            var cA = "A";
            var cI = "I";
            var cB = "B";
            if(!CmAtivos.Checked )
            {
                cA = "Z";
            }
            if(!CmInativos.Checked)
            {
                cI = "Z";
            }
            if(!CmBloqueados.Checked)
            {
                cB = "Z";
            }
            DataSet dataSet = new DataSet();
            dataSet.Clear();
            string sComando = "";
            sComando += " select ";
            sComando += " Codigo, ";
            sComando += " Nome, ";
            sComando += " Telefone, ";
            sComando += " Contato, ";
            // The status codes become words for the list. Any other code shows as a single blank.
            sComando += " case ";
            sComando += "   when Status = 'A' then 'Ativo' ";
            sComando += "   when Status = 'I' then 'Inativo' ";
            sComando += "   when Status = 'B' then 'Bloqueado' ";
            sComando += "   else ' ' ";
            sComando += " end as Status, ";
            sComando += " Consultor, ";
            sComando += " Detalhamento, ";
            sComando += " Dias ";
            sComando += " from  ChatChaters ";
            sComando = sComando + " where (ChatChaters.Status = '" + cA + "' or ChatChaters.Status = '" + cI + "' or ChatChaters.Status = '" + cB + "') ";
            // This test runs on the untrimmed text. Text of spaces only still adds the filter,
            // with the pattern '%%', which matches every non-null Nome or Razao.
            if(!CmProcuraPor.Text.Equals(""))
            {
                // Both sides are upper-cased, so the match ignores case. A row is listed when
                // either Nome or Razao contains the text.
                sComando = sComando + "    and (upper(ChatChaters.Nome)  like upper('%" + CmProcuraPor.Text.Trim().ToUpper().Replace("'", "''") + "%') ";
                sComando = sComando + "    or upper(ChatChaters.Razao) like upper('%" + CmProcuraPor.Text.Trim().ToUpper().Replace("'", "''") + "%')) ";
            }
            // Codigo is the first column of this select, which is why it is cell 0 in
            // cmTabela_Click.
            PesquisaDAL.Pesquisar(sComando, dataSet);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            cmTabela.DataSource = null;
            cmTabela.DataSource = dataSet;
            cmTabela.DataMember = "Pesquisa";
            dataSet.Dispose();
        }

        /// <summary>
        /// An empty return means the dialog closed without a choice, and the code stays as it was.
        /// Setting the text does not load the record; that happens when cmCodigo loses focus.
        /// </summary>
        private void Pesquisa()
        {
            // A form shown with ShowDialog is hidden, not disposed, when it closes. GetRetorno can
            // therefore still be read afterwards, and Dispose is called here.
            var oPesq = new FmChatChatersPesquisa();
            oPesq.ShowDialog();
            if(!oPesq.GetRetorno().Equals(""))
            {
                cmCodigo.Text = oPesq.GetRetorno();
            }
            oPesq.Dispose();
        }

        private void cmClifor_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 is the same key that opens the contact search on cmCodigo.
            if (e.KeyValue.CompareTo((int)Keys.F1) == 0)
            {
                // codigoInicial passes the box's current text to the dialog before it opens. An
                // empty return leaves cmClifor unchanged, and cmCliforNome is not updated in
                // either case.
                var oPesq = new fmClifor();
                oPesq.codigoInicial = cmClifor.Text;
                oPesq.ShowDialog();
                if (!oPesq.GetRetorno().Equals(""))
                {
                    cmClifor.Text = oPesq.GetRetorno();
                }
                oPesq.Dispose();
            }
        }

        /// <summary>
        /// Ticking status boxes or typing in the search box does nothing by itself. The list
        /// changes only when this button, Load, or a save or delete calls MostragemClifor.
        /// </summary>
        private void CmPesquisar_Click(object sender, EventArgs e)
        {
            MostragemClifor();
        }

        /// <summary>
        /// components holds the ToolTip and ErrorProvider created with it in InitializeComponent.
        /// The controls themselves are disposed through the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control and wires the event handlers used above. cmAtividades
        /// and cmTerritorios get no Leave handler, only CmAtivos starts checked, and KeyPreview is
        /// set true here so the form's key handlers run before the focused control's.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            label1 = new Label();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            cmFuncoes = new ComboBox();
            cmCodigo = new TextBox();
            cmTip = new ToolTip(components);
            cmErro = new ErrorProvider(components);
            tabControl1 = new TabControl();
            cmTab = new TabPage();
            label18 = new Label();
            cmDiretores = new ComboBox();
            label17 = new Label();
            cmSupervisores = new ComboBox();
            cmEMail = new TextBox();
            label16 = new Label();
            cmTabela = new DataGridView();
            label13 = new Label();
            cmTerritorios = new ComboBox();
            label14 = new Label();
            cmAtividades = new ComboBox();
            cmCliforNome = new Label();
            cmClifor = new TextBox();
            label12 = new Label();
            cmPotencial = new TextBox();
            label11 = new Label();
            cmDias = new TextBox();
            label10 = new Label();
            cmRazao = new TextBox();
            label9 = new Label();
            cmDetalhamento = new TextBox();
            label8 = new Label();
            cmContato = new TextBox();
            label7 = new Label();
            cmTelefone = new TextBox();
            label6 = new Label();
            label5 = new Label();
            cmClasses = new ComboBox();
            label4 = new Label();
            cmAcessoAtendimento = new ComboBox();
            label3 = new Label();
            cmConsultores = new ComboBox();
            label15 = new Label();
            cmStatus = new ComboBox();
            cmNome = new TextBox();
            label2 = new Label();
            tabPage1 = new TabPage();
            CmAgenda = new DataGridView();
            CmTarefas = new DataGridView();
            CmAtendimentos = new DataGridView();
            cmSair = new Button();
            cmExcluir = new Button();
            cmEditar = new Button();
            CmBloqueados = new CheckBox();
            CmInativos = new CheckBox();
            CmAtivos = new CheckBox();
            label28 = new Label();
            CmProcuraPor = new TextBox();
            CmSelecao = new GroupBox();
            CmPesquisar = new Button();
            ((ISupportInitialize)cmErro).BeginInit();
            tabControl1.SuspendLayout();
            cmTab.SuspendLayout();
            ((ISupportInitialize)cmTabela).BeginInit();
            tabPage1.SuspendLayout();
            ((ISupportInitialize)CmAgenda).BeginInit();
            ((ISupportInitialize)CmTarefas).BeginInit();
            ((ISupportInitialize)CmAtendimentos).BeginInit();
            CmSelecao.SuspendLayout();
            SuspendLayout();
            // label1
            label1.AutoSize = true;
            label1.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label1.Location = new Point(10, 21);
            label1.Margin = new Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new Size(36, 15);
            label1.TabIndex = 1;
            label1.Text = "Código";
            // columnHeader1
            columnHeader1.Text = "Código";
            // columnHeader2
            columnHeader2.Text = "Nome";
            // cmFuncoes
            cmFuncoes.DropDownStyle = ComboBoxStyle.DropDownList;
            cmFuncoes.FormattingEnabled = true;
            cmFuncoes.Location = new Point(795, 21);
            cmFuncoes.Margin = new Padding(2, 3, 2, 3);
            cmFuncoes.Name = "cmFuncoes";
            cmFuncoes.Size = new Size(345, 23);
            cmFuncoes.TabIndex = 7;
            cmFuncoes.TabStop = false;
            cmFuncoes.SelectedIndexChanged += new EventHandler(cmFuncoes_SelectedIndexChanged);
            // cmCodigo
            cmCodigo.CharacterCasing = CharacterCasing.Upper;
            cmCodigo.Location = new Point(89, 21);
            cmCodigo.MaxLength = 20;
            cmCodigo.Name = "cmCodigo";
            cmCodigo.Size = new Size(60, 20);
            cmCodigo.TabIndex = 2;
            cmCodigo.Enter += new EventHandler(cmCodigo_Enter);
            cmCodigo.KeyDown += new KeyEventHandler(cmCodigo_KeyDown);
            cmCodigo.Leave += new EventHandler(cmCodigo_Leave);
            // cmTip
            cmTip.IsBalloon = true;
            cmTip.ShowAlways = true;
            // cmErro
            cmErro.ContainerControl = this;
            // tabControl1
            tabControl1.Controls.Add(cmTab);
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Location = new Point(10, 50);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(1136, 522);
            tabControl1.TabIndex = 3;
            tabControl1.TabStop = false;
            // cmTab
            cmTab.Controls.Add(CmBloqueados);
            cmTab.Controls.Add(CmInativos);
            cmTab.Controls.Add(CmAtivos);
            cmTab.Controls.Add(label18);
            cmTab.Controls.Add(cmDiretores);
            cmTab.Controls.Add(label17);
            cmTab.Controls.Add(cmSupervisores);
            cmTab.Controls.Add(cmEMail);
            cmTab.Controls.Add(label16);
            cmTab.Controls.Add(cmTabela);
            cmTab.Controls.Add(label13);
            cmTab.Controls.Add(cmTerritorios);
            cmTab.Controls.Add(label14);
            cmTab.Controls.Add(cmAtividades);
            cmTab.Controls.Add(cmCliforNome);
            cmTab.Controls.Add(cmClifor);
            cmTab.Controls.Add(label12);
            cmTab.Controls.Add(cmPotencial);
            cmTab.Controls.Add(label11);
            cmTab.Controls.Add(cmDias);
            cmTab.Controls.Add(label10);
            cmTab.Controls.Add(cmRazao);
            cmTab.Controls.Add(label9);
            cmTab.Controls.Add(cmDetalhamento);
            cmTab.Controls.Add(label8);
            cmTab.Controls.Add(cmContato);
            cmTab.Controls.Add(label7);
            cmTab.Controls.Add(cmTelefone);
            cmTab.Controls.Add(label6);
            cmTab.Controls.Add(label5);
            cmTab.Controls.Add(cmClasses);
            cmTab.Controls.Add(label4);
            cmTab.Controls.Add(cmAcessoAtendimento);
            cmTab.Controls.Add(label3);
            cmTab.Controls.Add(cmConsultores);
            cmTab.Controls.Add(label15);
            cmTab.Controls.Add(cmStatus);
            cmTab.Controls.Add(cmNome);
            cmTab.Controls.Add(label2);
            cmTab.Controls.Add(CmSelecao);
            cmTab.Location = new Point(4, 24);
            cmTab.Name = "cmTab";
            cmTab.Padding = new Padding(3);
            cmTab.Size = new Size(1128, 494);
            cmTab.TabIndex = 0;
            cmTab.Text = "Chater";
            cmTab.UseVisualStyleBackColor = true;
            // label18
            label18.AutoSize = true;
            label18.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label18.Location = new Point(586, 140);
            label18.Margin = new Padding(2, 0, 2, 0);
            label18.Name = "label18";
            label18.Size = new Size(33, 15);
            label18.TabIndex = 20;
            label18.Text = "Diretor";
            // cmDiretores
            cmDiretores.DropDownStyle = ComboBoxStyle.DropDownList;
            cmDiretores.FlatStyle = FlatStyle.System;
            cmDiretores.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmDiretores.FormattingEnabled = true;
            cmDiretores.Location = new Point(663, 136);
            cmDiretores.Margin = new Padding(2, 3, 2, 3);
            cmDiretores.Name = "cmDiretores";
            cmDiretores.Size = new Size(201, 23);
            cmDiretores.TabIndex = 21;
            cmDiretores.Leave += new EventHandler(cmDiretores_Leave);
            // label17
            label17.AutoSize = true;
            label17.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label17.Location = new Point(586, 107);
            label17.Margin = new Padding(2, 0, 2, 0);
            label17.Name = "label17";
            label17.Size = new Size(52, 15);
            label17.TabIndex = 18;
            label17.Text = "Supervisor";
            // cmSupervisores
            cmSupervisores.DropDownStyle = ComboBoxStyle.DropDownList;
            cmSupervisores.FlatStyle = FlatStyle.System;
            cmSupervisores.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmSupervisores.FormattingEnabled = true;
            cmSupervisores.Location = new Point(663, 103);
            cmSupervisores.Margin = new Padding(2, 3, 2, 3);
            cmSupervisores.Name = "cmSupervisores";
            cmSupervisores.Size = new Size(201, 23);
            cmSupervisores.TabIndex = 19;
            cmSupervisores.Leave += new EventHandler(cmSupervisores_Leave);
            // cmEMail
            cmEMail.Location = new Point(98, 201);
            cmEMail.MaxLength = 256;
            cmEMail.Name = "cmEMail";
            cmEMail.Size = new Size(409, 20);
            cmEMail.TabIndex = 11;
            cmEMail.Leave += new EventHandler(cmEMail_Leave);
            // label16
            label16.AutoSize = true;
            label16.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label16.Location = new Point(21, 201);
            label16.Margin = new Padding(2, 0, 2, 0);
            label16.Name = "label16";
            label16.Size = new Size(30, 15);
            label16.TabIndex = 10;
            label16.Text = "EMail";
            // cmTabela
            cmTabela.AllowUserToAddRows = false;
            cmTabela.AllowUserToDeleteRows = false;
            cmTabela.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = SystemColors.ControlLight;
            cmTabela.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            cmTabela.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmTabela.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            cmTabela.BackgroundColor = SystemColors.ButtonFace;
            cmTabela.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            cmTabela.GridColor = SystemColors.ButtonFace;
            cmTabela.Location = new Point(7, 254);
            cmTabela.Name = "cmTabela";
            cmTabela.ReadOnly = true;
            cmTabela.RowHeadersVisible = false;
            cmTabela.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            cmTabela.Size = new Size(1115, 234);
            cmTabela.TabIndex = 29;
            cmTabela.TabStop = false;
            cmTabela.Click += new EventHandler(cmTabela_Click);
            // label13
            label13.AutoSize = true;
            label13.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label13.Location = new Point(927, 136);
            label13.Margin = new Padding(2, 0, 2, 0);
            label13.Name = "label13";
            label13.Size = new Size(43, 15);
            label13.TabIndex = 33;
            label13.Text = "Território";
            // cmTerritorios
            cmTerritorios.DropDownStyle = ComboBoxStyle.DropDownList;
            cmTerritorios.FlatStyle = FlatStyle.System;
            cmTerritorios.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmTerritorios.FormattingEnabled = true;
            cmTerritorios.Location = new Point(974, 136);
            cmTerritorios.Margin = new Padding(2, 3, 2, 3);
            cmTerritorios.Name = "cmTerritorios";
            cmTerritorios.Size = new Size(145, 23);
            cmTerritorios.TabIndex = 34;
            // label14
            label14.AutoSize = true;
            label14.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label14.Location = new Point(927, 13);
            label14.Margin = new Padding(2, 0, 2, 0);
            label14.Name = "label14";
            label14.Size = new Size(45, 15);
            label14.TabIndex = 22;
            label14.Text = "Atividade";
            // cmAtividades
            cmAtividades.DropDownStyle = ComboBoxStyle.DropDownList;
            cmAtividades.FlatStyle = FlatStyle.System;
            cmAtividades.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmAtividades.FormattingEnabled = true;
            cmAtividades.Location = new Point(974, 13);
            cmAtividades.Margin = new Padding(2, 3, 2, 3);
            cmAtividades.Name = "cmAtividades";
            cmAtividades.Size = new Size(145, 23);
            cmAtividades.TabIndex = 23;
            // cmCliforNome
            cmCliforNome.AutoSize = true;
            cmCliforNome.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmCliforNome.Location = new Point(717, 171);
            cmCliforNome.Margin = new Padding(2, 0, 2, 0);
            cmCliforNome.Name = "cmCliforNome";
            cmCliforNome.Size = new Size(69, 15);
            cmCliforNome.TabIndex = 26;
            cmCliforNome.Text = "Nome do Clifor";
            // cmClifor
            cmClifor.Location = new Point(664, 168);
            cmClifor.MaxLength = 6;
            cmClifor.Name = "cmClifor";
            cmClifor.Size = new Size(46, 20);
            cmClifor.TabIndex = 25;
            cmClifor.KeyDown += new KeyEventHandler(cmClifor_KeyDown);
            cmClifor.Leave += new EventHandler(cmCliente_Leave);
            // label12
            label12.AutoSize = true;
            label12.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label12.Location = new Point(587, 171);
            label12.Margin = new Padding(2, 0, 2, 0);
            label12.Name = "label12";
            label12.Size = new Size(32, 15);
            label12.TabIndex = 24;
            label12.Text = "CliFor";
            // cmPotencial
            cmPotencial.Location = new Point(1039, 43);
            cmPotencial.MaxLength = 10;
            cmPotencial.Name = "cmPotencial";
            cmPotencial.Size = new Size(81, 20);
            cmPotencial.TabIndex = 28;
            cmPotencial.TextAlign = HorizontalAlignment.Right;
            cmPotencial.Leave += new EventHandler(cmPotencial_Leave);
            // label11
            label11.AutoSize = true;
            label11.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label11.Location = new Point(927, 43);
            label11.Margin = new Padding(2, 0, 2, 0);
            label11.Name = "label11";
            label11.Size = new Size(44, 15);
            label11.TabIndex = 27;
            label11.Text = "Potencial";
            // cmDias
            cmDias.Location = new Point(664, 13);
            cmDias.MaxLength = 10;
            cmDias.Name = "cmDias";
            cmDias.Size = new Size(46, 20);
            cmDias.TabIndex = 13;
            cmDias.TextAlign = HorizontalAlignment.Right;
            cmDias.Leave += new EventHandler(cmDias_Leave);
            // label10
            label10.AutoSize = true;
            label10.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label10.Location = new Point(587, 16);
            label10.Margin = new Padding(2, 0, 2, 0);
            label10.Name = "label10";
            label10.Size = new Size(25, 15);
            label10.TabIndex = 12;
            label10.Text = "Dias";
            // cmRazao
            cmRazao.Location = new Point(98, 103);
            cmRazao.MaxLength = 90;
            cmRazao.Name = "cmRazao";
            cmRazao.Size = new Size(409, 20);
            cmRazao.TabIndex = 7;
            cmRazao.Leave += new EventHandler(cmRazao_Leave);
            // label9
            label9.AutoSize = true;
            label9.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label9.Location = new Point(21, 103);
            label9.Margin = new Padding(2, 0, 2, 0);
            label9.Name = "label9";
            label9.Size = new Size(34, 15);
            label9.TabIndex = 6;
            label9.Text = "Razão";
            // cmDetalhamento
            cmDetalhamento.Location = new Point(98, 136);
            cmDetalhamento.MaxLength = 4000;
            cmDetalhamento.Multiline = true;
            cmDetalhamento.Name = "cmDetalhamento";
            cmDetalhamento.ScrollBars = ScrollBars.Horizontal;
            cmDetalhamento.Size = new Size(409, 55);
            cmDetalhamento.TabIndex = 9;
            cmDetalhamento.Leave += new EventHandler(cmDetalhamento_Leave);
            // label8
            label8.AutoSize = true;
            label8.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label8.Location = new Point(21, 136);
            label8.Margin = new Padding(2, 0, 2, 0);
            label8.Name = "label8";
            label8.Size = new Size(42, 15);
            label8.TabIndex = 8;
            label8.Text = "Detalhes";
            // cmContato
            cmContato.Location = new Point(98, 73);
            cmContato.MaxLength = 90;
            cmContato.Name = "cmContato";
            cmContato.Size = new Size(409, 20);
            cmContato.TabIndex = 5;
            cmContato.Leave += new EventHandler(cmContato_Leave);
            // label7
            label7.AutoSize = true;
            label7.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label7.Location = new Point(21, 67);
            label7.Margin = new Padding(2, 0, 2, 0);
            label7.Name = "label7";
            label7.Size = new Size(38, 15);
            label7.TabIndex = 4;
            label7.Text = "Contato";
            // cmTelefone
            cmTelefone.Location = new Point(98, 43);
            cmTelefone.MaxLength = 60;
            cmTelefone.Name = "cmTelefone";
            cmTelefone.Size = new Size(409, 20);
            cmTelefone.TabIndex = 3;
            cmTelefone.Leave += new EventHandler(cmTelefone_Leave);
            // label6
            label6.AutoSize = true;
            label6.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label6.Location = new Point(21, 40);
            label6.Margin = new Padding(2, 0, 2, 0);
            label6.Name = "label6";
            label6.Size = new Size(42, 15);
            label6.TabIndex = 2;
            label6.Text = "Telefone";
            // label5
            label5.AutoSize = true;
            label5.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label5.Location = new Point(587, 47);
            label5.Margin = new Padding(2, 0, 2, 0);
            label5.Name = "label5";
            label5.Size = new Size(36, 15);
            label5.TabIndex = 14;
            label5.Text = "Classe";
            // cmClasses
            cmClasses.DropDownStyle = ComboBoxStyle.DropDownList;
            cmClasses.FlatStyle = FlatStyle.System;
            cmClasses.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmClasses.FormattingEnabled = true;
            cmClasses.Location = new Point(664, 43);
            cmClasses.Margin = new Padding(2, 3, 2, 3);
            cmClasses.Name = "cmClasses";
            cmClasses.Size = new Size(201, 23);
            cmClasses.TabIndex = 15;
            cmClasses.Leave += new EventHandler(cmClasses_Leave);
            // label4
            label4.AutoSize = true;
            label4.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label4.Location = new Point(927, 103);
            label4.Margin = new Padding(2, 0, 2, 0);
            label4.Name = "label4";
            label4.Size = new Size(93, 15);
            label4.TabIndex = 31;
            label4.Text = "Atendimento Técnico";
            // cmAcessoAtendimento
            cmAcessoAtendimento.DropDownStyle = ComboBoxStyle.DropDownList;
            cmAcessoAtendimento.FlatStyle = FlatStyle.System;
            cmAcessoAtendimento.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmAcessoAtendimento.FormattingEnabled = true;
            cmAcessoAtendimento.Location = new Point(1039, 103);
            cmAcessoAtendimento.Margin = new Padding(2, 3, 2, 3);
            cmAcessoAtendimento.Name = "cmAcessoAtendimento";
            cmAcessoAtendimento.Size = new Size(81, 23);
            cmAcessoAtendimento.TabIndex = 32;
            cmAcessoAtendimento.Leave += new EventHandler(cmAcessoAtendimento_Leave);
            // label3
            label3.AutoSize = true;
            label3.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label3.Location = new Point(587, 77);
            label3.Margin = new Padding(2, 0, 2, 0);
            label3.Name = "label3";
            label3.Size = new Size(46, 15);
            label3.TabIndex = 16;
            label3.Text = "Consultor";
            // cmConsultores
            cmConsultores.DropDownStyle = ComboBoxStyle.DropDownList;
            cmConsultores.FlatStyle = FlatStyle.System;
            cmConsultores.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmConsultores.FormattingEnabled = true;
            cmConsultores.Location = new Point(664, 73);
            cmConsultores.Margin = new Padding(2, 3, 2, 3);
            cmConsultores.Name = "cmConsultores";
            cmConsultores.Size = new Size(201, 23);
            cmConsultores.TabIndex = 17;
            cmConsultores.Leave += new EventHandler(cmConsultores_Leave);
            // label15
            label15.AutoSize = true;
            label15.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label15.Location = new Point(927, 73);
            label15.Margin = new Padding(2, 0, 2, 0);
            label15.Name = "label15";
            label15.Size = new Size(32, 15);
            label15.TabIndex = 29;
            label15.Text = "Status";
            // cmStatus
            cmStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            cmStatus.FlatStyle = FlatStyle.System;
            cmStatus.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmStatus.FormattingEnabled = true;
            cmStatus.Location = new Point(1039, 73);
            cmStatus.Margin = new Padding(2, 3, 2, 3);
            cmStatus.Name = "cmStatus";
            cmStatus.Size = new Size(81, 23);
            cmStatus.TabIndex = 30;
            cmStatus.Leave += new EventHandler(cmStatus_Leave);
            // cmNome
            cmNome.Location = new Point(98, 13);
            cmNome.MaxLength = 256;
            cmNome.Name = "cmNome";
            cmNome.Size = new Size(409, 20);
            cmNome.TabIndex = 1;
            cmNome.Leave += new EventHandler(cmNome_Leave);
            // label2
            label2.AutoSize = true;
            label2.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label2.Location = new Point(21, 13);
            label2.Margin = new Padding(2, 0, 2, 0);
            label2.Name = "label2";
            label2.Size = new Size(32, 15);
            label2.TabIndex = 0;
            label2.Text = "Nome";
            // tabPage1
            tabPage1.Controls.Add(CmAgenda);
            tabPage1.Controls.Add(CmTarefas);
            tabPage1.Controls.Add(CmAtendimentos);
            tabPage1.Location = new Point(4, 24);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.Size = new Size(1128, 494);
            tabPage1.TabIndex = 1;
            tabPage1.Text = "Perfil";
            tabPage1.UseVisualStyleBackColor = true;
            // CmAgenda
            CmAgenda.AllowUserToAddRows = false;
            CmAgenda.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.BackColor = SystemColors.ControlLight;
            CmAgenda.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            CmAgenda.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            CmAgenda.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            CmAgenda.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            CmAgenda.BackgroundColor = SystemColors.ButtonFace;
            CmAgenda.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            CmAgenda.GridColor = SystemColors.ButtonFace;
            CmAgenda.Location = new Point(3, 335);
            CmAgenda.Name = "CmAgenda";
            CmAgenda.ReadOnly = true;
            CmAgenda.RowHeadersVisible = false;
            CmAgenda.RowTemplate.Height = 18;
            CmAgenda.SelectionMode = DataGridViewSelectionMode.CellSelect;
            CmAgenda.Size = new Size(1121, 153);
            CmAgenda.TabIndex = 16;
            CmAgenda.TabStop = false;
            // CmTarefas
            CmTarefas.AllowUserToAddRows = false;
            CmTarefas.AllowUserToDeleteRows = false;
            CmTarefas.AllowUserToOrderColumns = true;
            dataGridViewCellStyle3.BackColor = SystemColors.ControlLight;
            CmTarefas.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            CmTarefas.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CmTarefas.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            CmTarefas.BackgroundColor = SystemColors.ButtonFace;
            CmTarefas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            CmTarefas.GridColor = SystemColors.ButtonFace;
            CmTarefas.Location = new Point(3, 177);
            CmTarefas.Name = "CmTarefas";
            CmTarefas.ReadOnly = true;
            CmTarefas.RowHeadersVisible = false;
            CmTarefas.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            CmTarefas.Size = new Size(1121, 153);
            CmTarefas.TabIndex = 13;
            CmTarefas.TabStop = false;
            // CmAtendimentos
            CmAtendimentos.AllowUserToAddRows = false;
            CmAtendimentos.AllowUserToDeleteRows = false;
            CmAtendimentos.AllowUserToOrderColumns = true;
            dataGridViewCellStyle4.BackColor = SystemColors.ControlLight;
            CmAtendimentos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            CmAtendimentos.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CmAtendimentos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            CmAtendimentos.BackgroundColor = SystemColors.ButtonFace;
            CmAtendimentos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            CmAtendimentos.GridColor = SystemColors.ButtonFace;
            CmAtendimentos.Location = new Point(3, 19);
            CmAtendimentos.Name = "CmAtendimentos";
            CmAtendimentos.ReadOnly = true;
            CmAtendimentos.RowHeadersVisible = false;
            CmAtendimentos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            CmAtendimentos.Size = new Size(1121, 153);
            CmAtendimentos.TabIndex = 12;
            CmAtendimentos.TabStop = false;
            // cmSair
            cmSair.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmSair.Image = Visao.Properties.Resources.SAIR;
            cmSair.ImageAlign = ContentAlignment.MiddleLeft;
            cmSair.Location = new Point(588, 578);
            cmSair.Margin = new Padding(2, 3, 2, 3);
            cmSair.Name = "cmSair";
            cmSair.Size = new Size(67, 46);
            cmSair.TabIndex = 6;
            cmSair.Text = "Sair";
            cmSair.TextAlign = ContentAlignment.MiddleRight;
            cmSair.UseVisualStyleBackColor = true;
            cmSair.Click += new EventHandler(cmSair_Click);
            // cmExcluir
            cmExcluir.Image = Visao.Properties.Resources.Excluir;
            cmExcluir.ImageAlign = ContentAlignment.MiddleLeft;
            cmExcluir.Location = new Point(520, 578);
            cmExcluir.Margin = new Padding(2, 3, 2, 3);
            cmExcluir.Name = "cmExcluir";
            cmExcluir.Size = new Size(67, 46);
            cmExcluir.TabIndex = 5;
            cmExcluir.Text = "Excluir";
            cmExcluir.TextAlign = ContentAlignment.MiddleRight;
            cmExcluir.UseVisualStyleBackColor = true;
            cmExcluir.Click += new EventHandler(cmExcluir_Click);
            // cmEditar
            cmEditar.Image = Visao.Properties.Resources.Alterar;
            cmEditar.ImageAlign = ContentAlignment.MiddleLeft;
            cmEditar.Location = new Point(452, 578);
            cmEditar.Margin = new Padding(2, 3, 2, 3);
            cmEditar.Name = "cmEditar";
            cmEditar.Size = new Size(67, 46);
            cmEditar.TabIndex = 4;
            cmEditar.Text = "Editar";
            cmEditar.TextAlign = ContentAlignment.MiddleRight;
            cmEditar.UseVisualStyleBackColor = true;
            cmEditar.Click += new EventHandler(cmEditar_Click);
            // CmBloqueados
            CmBloqueados.AutoSize = true;
            CmBloqueados.BackColor = Color.Transparent;
            CmBloqueados.Location = new Point(718, 217);
            CmBloqueados.Name = "CmBloqueados";
            CmBloqueados.Size = new Size(74, 19);
            CmBloqueados.TabIndex = 39;
            CmBloqueados.TabStop = false;
            CmBloqueados.Text = "Bloqueados";
            CmBloqueados.UseVisualStyleBackColor = false;
            // CmInativos
            CmInativos.AutoSize = true;
            CmInativos.BackColor = Color.Transparent;
            CmInativos.Location = new Point(656, 217);
            CmInativos.Name = "CmInativos";
            CmInativos.Size = new Size(58, 19);
            CmInativos.TabIndex = 36;
            CmInativos.TabStop = false;
            CmInativos.Text = "Inativos";
            CmInativos.UseVisualStyleBackColor = false;
            // CmAtivos
            CmAtivos.AutoSize = true;
            CmAtivos.BackColor = Color.Transparent;
            CmAtivos.Checked = true;
            CmAtivos.CheckState = CheckState.Checked;
            CmAtivos.Location = new Point(600, 217);
            CmAtivos.Name = "CmAtivos";
            CmAtivos.Size = new Size(52, 19);
            CmAtivos.TabIndex = 35;
            CmAtivos.TabStop = false;
            CmAtivos.Text = "Ativos";
            CmAtivos.UseVisualStyleBackColor = false;
            // label28
            label28.AutoSize = true;
            label28.Location = new Point(213, 14);
            label28.Name = "label28";
            label28.Size = new Size(39, 15);
            label28.TabIndex = 37;
            label28.Text = "Buscar:";
            // CmProcuraPor
            CmProcuraPor.Location = new Point(253, 14);
            CmProcuraPor.MaxLength = 20;
            CmProcuraPor.Name = "CmProcuraPor";
            CmProcuraPor.Size = new Size(127, 20);
            CmProcuraPor.TabIndex = 38;
            CmProcuraPor.TabStop = false;
            // CmSelecao
            CmSelecao.Controls.Add(CmPesquisar);
            CmSelecao.Controls.Add(CmProcuraPor);
            CmSelecao.Controls.Add(label28);
            CmSelecao.Location = new Point(590, 201);
            CmSelecao.Name = "CmSelecao";
            CmSelecao.Size = new Size(531, 47);
            CmSelecao.TabIndex = 40;
            CmSelecao.TabStop = false;
            CmSelecao.Text = "Seleção";
            // CmPesquisar
            CmPesquisar.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            CmPesquisar.Image = Visao.Properties.Resources.Seguir;
            CmPesquisar.ImageAlign = ContentAlignment.MiddleLeft;
            CmPesquisar.Location = new Point(434, 11);
            CmPesquisar.Margin = new Padding(2, 3, 2, 3);
            CmPesquisar.Name = "CmPesquisar";
            CmPesquisar.Size = new Size(92, 27);
            CmPesquisar.TabIndex = 41;
            CmPesquisar.TabStop = false;
            CmPesquisar.Text = "Pesquisar";
            CmPesquisar.TextAlign = ContentAlignment.MiddleRight;
            CmPesquisar.UseVisualStyleBackColor = true;
            CmPesquisar.Click += new EventHandler(CmPesquisar_Click);
            // FmChatChaters
            AutoScaleDimensions = new SizeF(5F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1150, 628);
            Controls.Add(tabControl1);
            Controls.Add(cmCodigo);
            Controls.Add(cmFuncoes);
            Controls.Add(cmSair);
            Controls.Add(cmExcluir);
            Controls.Add(cmEditar);
            Controls.Add(label1);
            Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            KeyPreview = true;
            Margin = new Padding(2, 3, 2, 3);
            Name = "FmChatChaters";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Chat - Chaters                                 [FmChatChaters]";
            Load += new EventHandler(fmChatChaters_Load);
            KeyDown += new KeyEventHandler(fmChatChaters_KeyDown);
            KeyPress += new KeyPressEventHandler(fmChatChaters_KeyPress);
            ((ISupportInitialize)cmErro).EndInit();
            tabControl1.ResumeLayout(false);
            cmTab.ResumeLayout(false);
            cmTab.PerformLayout();
            ((ISupportInitialize)cmTabela).EndInit();
            tabPage1.ResumeLayout(false);
            ((ISupportInitialize)CmAgenda).EndInit();
            ((ISupportInitialize)CmTarefas).EndInit();
            ((ISupportInitialize)CmAtendimentos).EndInit();
            CmSelecao.ResumeLayout(false);
            CmSelecao.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
