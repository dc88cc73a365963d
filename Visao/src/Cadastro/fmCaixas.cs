/*
 * Maintains records of the CaixaContas table on a Windows form: a code field, detail fields and a
 * grid that lists every account. On load the form fills its combo boxes from database queries,
 * reads the current operator's permissions into the permissao field and fills the grid if
 * searching is allowed. Leaving the code field looks the record up through CaixaDAL.Ler, fills the
 * detail fields and switches the Editar button between "Incluir" and "Alterar". Each detail field
 * is checked on Leave by the matching dal.Consistir method, and errors are marked with cmErro.
 * Confirmar performs the insert, update or delete and then reloads the grid through Mostragem.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Modelo;
using Modelo.Cadastro;
using Framework;
using Persistencia.Cadastro;
using System.Drawing.Imaging;
using System.Drawing;
using Servico;

namespace Visao.Cadastro
{
    public class fmCaixas : Form
    {

        /// <summary>
        /// Shared by the Leave validators, Confirmar and Pesquisa, which call its Consistir, write
        /// and search-metadata methods; lookups use the static CaixaDAL.Ler instead.
        /// </summary>
        private Persistencia.Cadastro.CaixaDAL dal = new Persistencia.Cadastro.CaixaDAL();
        /// <summary>
        /// Its flags are compared with "S" by nearly every handler, so it must be filled in Load
        /// before the user works on the form; when OperadorLiberacao is "T" the read is skipped and
        /// the flags keep whatever a new Permissao holds.
        /// </summary>
        Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();
        DataSet ds = new DataSet();

        public fmCaixas()
        {
            InitializeComponent();
        }


            /// <summary>
            /// Binds every combo before the grid is loaded, and reads permissions before Mostragem,
            /// because the grid is only filled when the Pesquisar flag is "S".
            /// </summary>
            private void fmCaixas_Load(object sender, EventArgs e)
        {
            // Entry 0, with value ".", only serves as a heading: cmFuncoes_SelectedIndexChanged
            // reacts only to "Pesquisar" and "Grupos", so selecting it, or the selection set by
            // binding, does nothing.
            KeyValue<string, string>[] cmFuncoesVetor = new KeyValue<string, string>[3];
            cmFuncoesVetor[0] = new KeyValue<string, string>("+ Funções ", ".");
            cmFuncoesVetor[1] = new KeyValue<string, string>("Pesquisar e Listar ", "Pesquisar");
            cmFuncoesVetor[2] = new KeyValue<string, string>("Grupos ", "Grupos");
            cmFuncoes.DataSource = cmFuncoesVetor;
            cmFuncoes.DisplayMember = "nome";
            cmFuncoes.ValueMember = "codigo";
            // This local DataSet hides the field of the same name, and each later query gets a new
            // DataSet, so every combo is bound to a table of its own.
            DataSet ds = new DataSet();
            // Only groups whose Finalidade is 'CX' are offered, and the selected Codigo is what
            // ConsistirGrupo and Confirmar read through SelectedValue.
            string CMD = " select " +
                " Grupos.Nome as Nome, " +
                " Grupos.Grupo as Codigo " +
                " from Grupos " +
                " where Grupos.Finalidade = 'CX' ";
            PesquisaDAL.Pesquisar(CMD, ds);
            cmGrupo.DataSource = ds.Tables[0];
            cmGrupo.DisplayMember = "Nome";
            cmGrupo.ValueMember = "Codigo";
            ds.Dispose();
            ds = new DataSet();
            CMD = " select " +
                " Filiais.Nome as Nome, " +
                " Filiais.Codigo as Codigo " +
                " from Filiais ";
            PesquisaDAL.Pesquisar(CMD, ds);
            cmFilial.DataSource = ds.Tables[0];
            cmFilial.DisplayMember = "Nome";
            cmFilial.ValueMember = "Codigo";
            ds.Dispose();
            ds = new DataSet();
            // The union adds a "Nenhum Exclusivo" row with an empty code, so a record can be saved
            // without an exclusive operator; because it selects top 1 from Operadores, that row
            // exists only when Operadores has at least one row, and order by 2 sorts the list by
            // Codigo.
            CMD = " select " +
              "   Operadores.Nome as Nome, " +
              "   Operadores.Codigo as Codigo " +
              " from Operadores " +
              " union all " +
              " select top 1 " +
              "  'Nenhum Exclusivo' as Nome, " +
              "  '' as Codigo " +
              " from Operadores " +
              " order by 2 ";
            PesquisaDAL.Pesquisar(CMD, ds);
            cmOperadorExclusivo.DataSource = ds.Tables[0];
            cmOperadorExclusivo.DisplayMember = "Nome";
            cmOperadorExclusivo.ValueMember = "Codigo";
            ds.Dispose();
            if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T"))
            {
                Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmCaixas", permissao);
            }
            if (permissao.Pesquisar.Equals("S")) Mostragem();
            // These one-letter codes match the CASE in Mostragem's query, which shows any other
            // stored code as 'Caixa'.
            KeyValue<string, string>[] cmTipoVetor = new KeyValue<string, string>[5];
            cmTipoVetor[0] = new KeyValue<string, string>("Tesouraria", "T");
            cmTipoVetor[1] = new KeyValue<string, string>("Bancária", "B");
            cmTipoVetor[2] = new KeyValue<string, string>("Caixa", "C");
            cmTipoVetor[3] = new KeyValue<string, string>("Investimento", "I");
            cmTipoVetor[4] = new KeyValue<string, string>("Poupança", "P");
            cmTipo.DataSource = cmTipoVetor;
            cmTipo.DisplayMember = "nome";
            cmTipo.ValueMember = "codigo";
        }


        /// <summary>
        /// KeyPreview is on, so the form sees keys before the focused control: Enter is consumed
        /// and sent on as Tab to move to the next field, and Escape closes the form.
        /// </summary>
        private void fmCaixas_KeyPress(object sender, KeyPressEventArgs e)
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

        /// <summary>
        /// F11 and F12 open the search from any control, while F1 opens it only from the code field
        /// (cmCodigo_KeyDown).
        /// </summary>
        private void fmCaixas_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                Pesquisa();
            }
        }


        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            cmErro.SetError(cmCodigo, "");
        }

        /// <summary>
        /// Also wired to the code field's Click event, so clicking the field reloads the record as
        /// well; an empty string from Ler is taken to mean the record was found and Entidade was
        /// filled.
        /// </summary>
        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            Modelo.Cadastro.Caixa Entidade = new Modelo.Cadastro.Caixa();
            Entidade.Codigo = cmCodigo.Text;
            string retorno = Persistencia.Cadastro.CaixaDAL.Ler(Entidade);
            if (retorno.Equals(""))
            {
                // Caso exista o código, altera e exclui
                cmEditar.Text = "Alterar";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S")) cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S")) cmExcluir.Enabled = true;
                // Without any of these four permissions the buttons are still set, but the detail
                // fields keep their previous contents.
                if (permissao.Incluir.Equals("S") ||
                    permissao.Alterar.Equals("S") ||
                    permissao.Excluir.Equals("S") ||
                    permissao.Exibir.Equals("S"))
                {
                    cmNome.Text = Entidade.Nome;
                    cmGrupo.SelectedValue = Entidade.CodGrupo;
                    cmTipo.SelectedValue = Entidade.Tipo;
                    cmFilial.SelectedValue = Entidade.CodFilial;
                    // N0 rounds to a whole number with the culture's group separator, for example
                    // 1234 shows as "1,234" under en-US; Decimal.Parse in Confirmar accepts that
                    // separator back.
                    cmLinhasExtrato.Text = Entidade.LinhasExtrato.ToString("N0");
                    cmOperadorExclusivo.SelectedValue = Entidade.OperadorExclusivo;
                }
            }
            else
            {
                // For an unknown code only the code format is checked, and the button turns into
                // "Incluir", enabled only with the Incluir permission.
                if (!dal.ConsistirCodigo(cmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(cmCodigo, "Código Inválido.");
                }
                cmEditar.Text = "Incluir";
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Incluir.Equals("S")) cmEditar.Enabled = true;
            }
        }

        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }
        }

            private void cmNome_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNome, "");
            if (!dal.ConsistirNome(cmNome.Text).Equals(""))
            {
                cmErro.SetError(cmNome, "Nome Inválido.");
            }
        }

        private void cmGrupo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmGrupo, "");
            // Needs a selected item: with none, SelectedValue is null and ToString throws; the
            // same precondition holds for Tipo, Filial and OperadorExclusivo.
            string msg = dal.ConsistirGrupo(cmGrupo.SelectedValue.ToString());
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmGrupo, "Grupo Inválido.");
            }
        }

        private void cmTipo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmTipo, "");
            string msg = dal.ConsistirTipo(cmTipo.SelectedValue.ToString());
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmTipo, "Tipo Inválido.");
            }
        }

        private void cmFilial_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmFilial, "");
            string msg = dal.ConsistirFilial(cmFilial.SelectedValue.ToString());
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmFilial, "Filial Inválido.");
            }
        }

        private void cmLinhasExtrato_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmLinhasExtrato, "");
            // The text is passed as typed; any conversion to a number happens only in Confirmar
            // after all validators return empty.
            if (!dal.ConsistirLinhasExtrato(cmLinhasExtrato.Text).Equals(""))
            {
                cmErro.SetError(cmLinhasExtrato, "Número de linhas de extrato inválido.");
            }
        }

            private void cmOperadorExclusivo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmOperadorExclusivo, "");
            string msg = dal.ConsistirOperadorExclusivo(cmOperadorExclusivo.SelectedValue.ToString());
            if (!msg.Equals(""))
            {
                cmErro.SetError(cmOperadorExclusivo, "Operador Inválido.");
            }
        }


        /// <summary>
        /// The operation comes from the button caption that cmCodigo_Leave set, and Confirmar then
        /// checks it again against the database.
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
        /// Reads the record again, so the existence check uses the database's current state: INCL
        /// stops if the code exists, ALTE and EXCL stop if it does not. Deletion skips field
        /// validation. Any exception is caught at the end and its message shown.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                string ret = "";
                Modelo.Cadastro.Caixa Entidade = new Modelo.Cadastro.Caixa();
                Entidade.Codigo = cmCodigo.Text;
                ret = Persistencia.Cadastro.CaixaDAL.Ler(Entidade);
                if (ret.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if ((!ret.Equals("")) && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if ((!ret.Equals("")) && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                if (operacao.Equals("EXCL"))
                {
                    // The grid is reloaded and focus returned after this dialog whether the user
                    // answered Yes or No.
                    DialogResult r = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (r == DialogResult.Yes)
                    {
                        ret = dal.Excluir(Entidade);
                        if (ret.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(ret, "Falha na rxclusão.",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    Mostragem();
                    cmCodigo.Focus();
                    return;
                }
                // Every Consistir result is appended to one string, so a single non-empty message
                // from any field blocks the save, and all messages are shown together.
                ret = "";
                ret = ret + dal.ConsistirCodigo(cmCodigo.Text);
                ret = ret + dal.ConsistirNome(cmNome.Text);
                ret = ret + dal.ConsistirGrupo(cmGrupo.SelectedValue.ToString());
                ret = ret + dal.ConsistirFilial(cmFilial.SelectedValue.ToString());
                ret = ret + dal.ConsistirTipo(cmTipo.SelectedValue.ToString());
                ret = ret + dal.ConsistirLinhasExtrato(cmLinhasExtrato.Text);
                ret = ret + dal.ConsistirOperadorExclusivo(cmOperadorExclusivo.SelectedValue.ToString());
                if (!ret.Equals(""))
                {
                    MessageBox.Show("Consistência " + ret, "Erro.",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmCodigo.Focus();
                    return;
                }
                // Entidade was filled by Ler, so each property is overwritten from the form before
                // Incluir or Alterar.
                Entidade.Codigo = cmCodigo.Text;
                Entidade.Nome = cmNome.Text;
                Entidade.CodGrupo = cmGrupo.SelectedValue.ToString();
                Entidade.Tipo = cmTipo.SelectedValue.ToString();
                Entidade.CodFilial = cmFilial.SelectedValue.ToString();
                // Runs only after ConsistirLinhasExtrato returned empty; if Parse still fails, the
                // exception goes to the catch below.
                Entidade.LinhasExtrato = Decimal.Parse(cmLinhasExtrato.Text);
                Entidade.OperadorExclusivo = cmOperadorExclusivo.SelectedValue.ToString();
                if (operacao.Equals("INCL"))
                {
                    ret = dal.Incluir(Entidade);
                    if (ret.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(ret, "Falha na inclusão.",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (operacao.Equals("ALTE"))
                {
                    ret = dal.Alterar(Entidade);
                    if (ret.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(ret, "Falha na alteração.",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // Runs after both a success and a failure of Incluir or Alterar, so the grid
                // always reflects the database after an attempt.
                Mostragem();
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

        /// <summary>
        /// Copies the first grid column, Codigo, into the code field; the record itself is loaded
        /// by cmCodigo_Leave when focus leaves or the field is clicked.
        /// </summary>
        private void cmTabela_Click(object sender, EventArgs e)
        {
            if (cmTabela.CurrentRow == null) return;
            cmCodigo.Text = cmTabela.CurrentRow.Cells[0].Value.ToString();
            cmCodigo.Focus();
        }


        /// <summary>
        /// "Grupos" opens the groups form modally, and it is disposed once closed; the Grupo combo
        /// is not re-queried afterwards.
        /// </summary>
        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            string funcao = cmFuncoes.SelectedValue.ToString();
            if (funcao.Equals("Pesquisar"))
            {
                Pesquisa();
            }
            if (funcao.Equals("Grupos"))
            {
                fmCaixasGrupos f = new fmCaixasGrupos();
                f.ShowDialog();
                f.Dispose();
            }
        }



        // Estruturas de apoio

        private void Mostragem()
        {
            // This local DataSet hides the field; the join with Grupos means an account whose
            // Grupo has no row in Grupos does not appear in the grid.
            DataSet ds = new DataSet();
            ds.Clear();
            string CMD = " select " +
                "         CaixaContas.Codigo, " +
                "         CaixaContas.Nome, " +
                "         CaixaContas.Tradutor, " +
                "         case " +
                "           when CaixaContas.Tipo = 'T' then 'Tesouraria' " +
                "           when CaixaContas.Tipo = 'B' then 'Bancária' " +
                "           when CaixaContas.Tipo = 'C' then 'Caixa' " +
                "           when CaixaContas.Tipo = 'I' then 'Investimento' " +
                "           when CaixaContas.Tipo = 'P' then 'Poupança' " +
                "           else 'Caixa' " +
                "         end as Tipo, " +
                "         CaixaContas.Saldo, " +
                "         CaixaContas.SaldoBloqueado, " +
                "         coalesce(CaixaContas.LimiteCredito, 0) as LimiteCredito, " +
                "         CaixaContas.PercJurosMes, " +
                "         CaixaContas.Grupo, " +
                "         Grupos.Nome as GrupoNome, " +
                "         CaixaContas.LinhasExtrato, " +
                "         CaixaContas.Filial, " +
                "         case " +
                "           when CaixaContas.OperadorExclusivo is null then '' " +
                "           else CaixaContas.OperadorExclusivo " +
                "         end as OperadorExclusivo " +
                "   from CaixaContas, Grupos " +
                "   where Grupos.Grupo = CaixaContas.Grupo ";
            PesquisaDAL.Pesquisar(CMD, ds);
            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            cmTabela.DataSource = null;
            cmTabela.DataSource = ds;
            // The DataMember "Pesquisa" relies on PesquisaDAL.Pesquisar storing its result under
            // that table name, while Load reads the same result as Tables[0].
            cmTabela.DataMember = "Pesquisa";
            ds.Dispose();
        }

        /// <summary>
        /// FmPesquisa is built from the search name, permission screen, query and window size that
        /// dal supplies; an empty return leaves the code unchanged, and a picked code is only
        /// placed in the field and loaded by cmCodigo_Leave later.
        /// </summary>
        private void Pesquisa()
        {
            FmPesquisa f = new FmPesquisa(dal.GetNome(), dal.GetTelaPermissao(), dal.GetQuery(), dal.GetLargura(), dal.GetAltura());
            f.ShowDialog();
            if (!f.GetRetorno().Equals(""))
            {
                cmCodigo.Text = f.GetRetorno();
            }
            f.Dispose();
        }



        #region Funcoes
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the container holding the tooltip and error provider along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires every event handler, including Click on cmCodigo to
        /// cmCodigo_Leave, and sets KeyPreview so the form's key handlers run before those of its
        /// controls.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmCaixas));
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
            this.label3 = new System.Windows.Forms.Label();
            this.cmOperadorExclusivo = new System.Windows.Forms.ComboBox();
            this.cmNome = new System.Windows.Forms.TextBox();
            this.cmLinhasExtrato = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cmTipo = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmFilial = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmGrupo = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmTabela = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.cmTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmTabela)).BeginInit();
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
            this.cmEditar.Location = new System.Drawing.Point(299, 276);
            this.cmEditar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmEditar.Name = "cmEditar";
            this.cmEditar.Size = new System.Drawing.Size(67, 46);
            this.cmEditar.TabIndex = 4;
            this.cmEditar.Text = "Editar";
            this.cmEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmEditar.UseVisualStyleBackColor = true;
            this.cmEditar.Click += new System.EventHandler(this.cmEditar_Click);
            // 
            // cmExcluir
            // 
            this.cmExcluir.Image = global::Visao.Properties.Resources.Excluir;
            this.cmExcluir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmExcluir.Location = new System.Drawing.Point(367, 276);
            this.cmExcluir.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmExcluir.Name = "cmExcluir";
            this.cmExcluir.Size = new System.Drawing.Size(67, 46);
            this.cmExcluir.TabIndex = 5;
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
            this.cmSair.Location = new System.Drawing.Point(435, 276);
            this.cmSair.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmSair.Name = "cmSair";
            this.cmSair.Size = new System.Drawing.Size(67, 46);
            this.cmSair.TabIndex = 6;
            this.cmSair.Text = "Sair";
            this.cmSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmSair.UseVisualStyleBackColor = true;
            this.cmSair.Click += new System.EventHandler(this.cmSair_Click);
            // 
            // cmFuncoes
            // 
            this.cmFuncoes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFuncoes.FormattingEnabled = true;
            this.cmFuncoes.Location = new System.Drawing.Point(572, 21);
            this.cmFuncoes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmFuncoes.Name = "cmFuncoes";
            this.cmFuncoes.Size = new System.Drawing.Size(247, 23);
            this.cmFuncoes.TabIndex = 7;
            this.cmFuncoes.TabStop = false;
            this.cmFuncoes.SelectedIndexChanged += new System.EventHandler(this.cmFuncoes_SelectedIndexChanged);
            // 
            // cmCodigo
            // 
            this.cmCodigo.Location = new System.Drawing.Point(89, 21);
            this.cmCodigo.MaxLength = 23;
            this.cmCodigo.Name = "cmCodigo";
            this.cmCodigo.Size = new System.Drawing.Size(79, 20);
            this.cmCodigo.TabIndex = 2;
            this.cmTip.SetToolTip(this.cmCodigo, "Entre com o código\r\n");
            this.cmCodigo.Click += new System.EventHandler(this.cmCodigo_Leave);
            this.cmCodigo.Enter += new System.EventHandler(this.cmCodigo_Enter);
            this.cmCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmCodigo_KeyDown);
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
            this.tabControl1.Size = new System.Drawing.Size(815, 221);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabStop = false;
            // 
            // cmTab
            // 
            this.cmTab.AutoScrollMargin = new System.Drawing.Size(0, 240);
            this.cmTab.Controls.Add(this.label3);
            this.cmTab.Controls.Add(this.cmOperadorExclusivo);
            this.cmTab.Controls.Add(this.cmNome);
            this.cmTab.Controls.Add(this.cmLinhasExtrato);
            this.cmTab.Controls.Add(this.label22);
            this.cmTab.Controls.Add(this.label15);
            this.cmTab.Controls.Add(this.cmTipo);
            this.cmTab.Controls.Add(this.label14);
            this.cmTab.Controls.Add(this.cmFilial);
            this.cmTab.Controls.Add(this.label4);
            this.cmTab.Controls.Add(this.cmGrupo);
            this.cmTab.Controls.Add(this.label2);
            this.cmTab.Location = new System.Drawing.Point(4, 24);
            this.cmTab.Name = "cmTab";
            this.cmTab.Padding = new System.Windows.Forms.Padding(3);
            this.cmTab.Size = new System.Drawing.Size(807, 193);
            this.cmTab.TabIndex = 0;
            this.cmTab.Text = "Caixa";
            this.cmTab.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(442, 123);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 15);
            this.label3.TabIndex = 10;
            this.label3.Text = "Operador Exclusivo";
            // 
            // cmOperadorExclusivo
            // 
            this.cmOperadorExclusivo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmOperadorExclusivo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmOperadorExclusivo.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmOperadorExclusivo.FormattingEnabled = true;
            this.cmOperadorExclusivo.Location = new System.Drawing.Point(547, 123);
            this.cmOperadorExclusivo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmOperadorExclusivo.Name = "cmOperadorExclusivo";
            this.cmOperadorExclusivo.Size = new System.Drawing.Size(208, 23);
            this.cmOperadorExclusivo.TabIndex = 11;
            this.cmOperadorExclusivo.Leave += new System.EventHandler(this.cmOperadorExclusivo_Leave);
            // 
            // cmNome
            // 
            this.cmNome.Location = new System.Drawing.Point(116, 22);
            this.cmNome.MaxLength = 30;
            this.cmNome.Name = "cmNome";
            this.cmNome.Size = new System.Drawing.Size(208, 20);
            this.cmNome.TabIndex = 1;
            this.cmNome.Leave += new System.EventHandler(this.cmNome_Leave);
            // 
            // cmLinhasExtrato
            // 
            this.cmLinhasExtrato.Location = new System.Drawing.Point(547, 71);
            this.cmLinhasExtrato.Name = "cmLinhasExtrato";
            this.cmLinhasExtrato.Size = new System.Drawing.Size(43, 20);
            this.cmLinhasExtrato.TabIndex = 9;
            this.cmLinhasExtrato.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cmLinhasExtrato.Leave += new System.EventHandler(this.cmLinhasExtrato_Leave);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(442, 71);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(83, 15);
            this.label22.TabIndex = 8;
            this.label22.Text = "Número de Linhas";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(11, 123);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(25, 15);
            this.label15.TabIndex = 4;
            this.label15.Text = "Tipo";
            // 
            // cmTipo
            // 
            this.cmTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmTipo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmTipo.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmTipo.FormattingEnabled = true;
            this.cmTipo.Location = new System.Drawing.Point(116, 123);
            this.cmTipo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmTipo.Name = "cmTipo";
            this.cmTipo.Size = new System.Drawing.Size(208, 23);
            this.cmTipo.TabIndex = 5;
            this.cmTipo.Leave += new System.EventHandler(this.cmTipo_Leave);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(442, 22);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(26, 15);
            this.label14.TabIndex = 6;
            this.label14.Text = "Filial";
            // 
            // cmFilial
            // 
            this.cmFilial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmFilial.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmFilial.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmFilial.FormattingEnabled = true;
            this.cmFilial.Location = new System.Drawing.Point(547, 22);
            this.cmFilial.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmFilial.Name = "cmFilial";
            this.cmFilial.Size = new System.Drawing.Size(208, 23);
            this.cmFilial.TabIndex = 7;
            this.cmFilial.Leave += new System.EventHandler(this.cmFilial_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(11, 71);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 15);
            this.label4.TabIndex = 2;
            this.label4.Text = "Grupo";
            // 
            // cmGrupo
            // 
            this.cmGrupo.DisplayMember = "None";
            this.cmGrupo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmGrupo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmGrupo.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmGrupo.FormattingEnabled = true;
            this.cmGrupo.Location = new System.Drawing.Point(116, 71);
            this.cmGrupo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmGrupo.Name = "cmGrupo";
            this.cmGrupo.Size = new System.Drawing.Size(208, 23);
            this.cmGrupo.TabIndex = 3;
            this.cmGrupo.Leave += new System.EventHandler(this.cmGrupo_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(11, 22);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Nome";
            // 
            // cmTabela
            // 
            this.cmTabela.AllowUserToAddRows = false;
            this.cmTabela.AllowUserToDeleteRows = false;
            this.cmTabela.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cmTabela.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.cmTabela.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmTabela.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.cmTabela.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.cmTabela.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cmTabela.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.cmTabela.Location = new System.Drawing.Point(0, 328);
            this.cmTabela.Name = "cmTabela";
            this.cmTabela.ReadOnly = true;
            this.cmTabela.RowHeadersVisible = false;
            this.cmTabela.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cmTabela.Size = new System.Drawing.Size(825, 288);
            this.cmTabela.TabIndex = 10;
            this.cmTabela.TabStop = false;
            this.cmTabela.Click += new System.EventHandler(this.cmTabela_Click);
            // 
            // fmCaixas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(826, 622);
            this.Controls.Add(this.cmTabela);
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
            this.Name = "fmCaixas";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Caixas";
            this.Load += new System.EventHandler(this.fmCaixas_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmCaixas_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmCaixas_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.cmErro)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.cmTab.ResumeLayout(false);
            this.cmTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmTabela)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Label label1;
        /// <summary>
        /// Its caption, set to "Incluir" or "Alterar" by cmCodigo_Leave, is what cmEditar_Click
        /// reads to choose the operation.
        /// </summary>
        private Button cmEditar;
        private Button cmExcluir;
        private Button cmSair;
        private ComboBox cmFuncoes;
        private TextBox cmCodigo;
        private ToolTip cmTip;
        /// <summary>
        /// Holds the per-control error marks: each Leave handler clears its control's mark first
        /// and sets it again only if its check fails.
        /// </summary>
        private ErrorProvider cmErro;
        private TabControl tabControl1;
        private TabPage cmTab;
        private TextBox cmNome;
        private TextBox cmLinhasExtrato;
        private Label label22;
        private Label label15;
        private ComboBox cmTipo;
        private Label label14;
        private ComboBox cmFilial;
        private Label label4;
        private ComboBox cmGrupo;
        private Label label2;
        /// <summary>
        /// Read-only grid with full-row selection, filled by Mostragem; clicking a row feeds its
        /// code back into cmCodigo.
        /// </summary>
        private DataGridView cmTabela;
        private Label label3;
        private ComboBox cmOperadorExclusivo;

    }
}
