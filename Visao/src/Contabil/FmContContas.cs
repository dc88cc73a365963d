/*
 * Maintains the accounts of a chart of accounts: the form lists a plan's accounts, looks up one
 * account by its code and then adds, changes or deletes it. Load fills the plan, essence, type and
 * nature combos and reads the operator's permissions, which later decide which buttons are enabled
 * and whether the list is shown. Leaving the code box reads the account and sets the edit button
 * to "Alterar" or "Incluir", and Confirmar checks that choice again against the database before
 * validating and saving. Mostragem reloads the grid for the selected plan after each plan change
 * and each save, and Pesquisa fills the code box from a modal search.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Modelo.Cadastro;
using Persistencia.Cadastro;
using Modelo.Contabil;
using Persistencia.Contabil;

using Visao.Cadastro;


namespace Visao.Contabil
{
    public partial class FmContContas : Form
    {
        /// <summary>
        /// Only used for the search window's width and height; every other data call goes through
        /// static ContContaDAL members.
        /// </summary>
        ContContaDAL dal = new ContContaDAL();
        /// <summary>
        /// Filled from the operator's group in fmContContas_Load; its "S" flags gate the list, the
        /// field display and the edit and delete buttons.
        /// </summary>
        Permissao permissao = new Permissao();
        /// <summary>
        /// Progress marker set at each stage of Confirmar and appended to the consistency and
        /// exception messages, so an error shows how far the save got.
        /// </summary>
        string Linha = "#000";

        public FmContContas()
        {
            InitializeComponent();
        }
        private void fmContContas_Load(object sender, EventArgs e)
        {
            CmFuncoes.Items.Insert(0, "+ Funções");
            CmFuncoes.Items.Insert(1, "Pesquisar");
            CmFuncoes.Items.Insert(2, "Listar");
            CmFuncoes.SelectedItem = "+ Funções";

            // The permission table is read only when the operator's release flag is not "T";
            // otherwise permissao keeps whatever values it was created with.
            if (!Comum.OperadorLiberacao.Equals("T"))
            {
                PermissaoDAL.Ler(Comum.OperadorGrupo, "fmContContas", permissao);
            }

            DataSet Ds = new DataSet();
            // The plan combo is bound before Mostragem runs because Mostragem reads
            // CmPlanos.SelectedValue to filter the grid.
            PesquisaDAL.Pesquisar(" select  Planos.Nome as Nome,  Planos.Codigo as Codigo  from Planos  order by Planos.Codigo ", Ds);
            CmPlanos.DataSource = Ds.Tables[0];
            CmPlanos.DisplayMember = "Nome";
            CmPlanos.ValueMember = "Codigo";


            Ds.Dispose();

            if (permissao.Pesquisar.Equals("S")) Mostragem();

            // The codes stored in the account (D/C) are the ValueMember; the names are only
            // display text, so SelectedValue yields the code used by ConsistirDC and by
            // ContConta.Essencia.
            var Essencia = new[] 
            {   new { Nome = "Devedora ", Codigo = "D" },
                new { Nome = "Credora ", Codigo = "C" }};
            CmEssencias.DataSource = Essencia;
            CmEssencias.DisplayMember = "Nome";
            CmEssencias.ValueMember = "Codigo";

            var Tipo = new[] 
             { 
              new { Nome = "Analítica ", Codigo = "A" },
              new { Nome = "Sintética ", Codigo = "S" }
               };
            CmTipos.DataSource = Tipo;
            CmTipos.DisplayMember = "Nome";
            CmTipos.ValueMember = "Codigo";

            // Nature codes run 1 to 5 and then 9; cmCodigo_Leave selects an entry by assigning the
            // stored code to SelectedValue.
            var Natureza = new[] { 
            new { Nome = "Contas do Ativo ", Codigo = "1" },
            new { Nome = "Contas do Passivo ", Codigo = "2" },
            new { Nome = "Patrimônio Líquido ", Codigo = "3" },
            new { Nome = "Contas de Resultado ", Codigo = "4" },
            new { Nome = "Contas do Compensação ", Codigo = "5" },
            new { Nome = "Outras ", Codigo = "9" }
            };
            CmNaturezas.DataSource = Natureza;
            CmNaturezas.DisplayMember = "nome";
            CmNaturezas.ValueMember = "codigo";

        }

        private void fmContContas_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is swallowed and turned into a Tab so the keyboard moves to the next field
            // instead of triggering a default action; KeyPreview on the form makes this apply to
            // every control.
            if (e.KeyChar.CompareTo((char)13) == 0)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            // Escape closes the form from any field.
            if (e.KeyChar.CompareTo((char)27) == 0)
            {
                this.Close();
            }
        }

        private void fmContContas_KeyDown(object sender, KeyEventArgs e)
        {
            // Because the form previews keys, F11 and F12 open the search from any control, while
            // F1 does so only inside the code box.
            if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                this.Pesquisa();
            }
        }

        private void cmCodigo_Enter(object sender, EventArgs e)
        {
            cmErro.SetError(CmCodigo, "");
        }

        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            // Looks up the typed code in the selected plan; ContContaDAL.Ler returns an empty
            // string when the account is found and fills linha with its fields.
            ContConta linha = new ContConta();
            linha.Codigo = CmCodigo.Text;
            linha.CodPlano = CmPlanos.SelectedValue.ToString();
            linha.Seq = "";
            string retorno = ContContaDAL.Ler(linha);

            // Found: the edit button becomes "Alterar", and the fields are shown only if the
            // operator holds at least one of the four permissions.
            if (retorno.Equals(""))
            {
                CmEditar.Text = "Alterar";
                CmEditar.Enabled = false;
                CmExcluir.Enabled = false;
                if (this.permissao.Alterar.Equals("S")) CmEditar.Enabled = true;
                if (this.permissao.Excluir.Equals("S")) CmExcluir.Enabled = true;

                if (this.permissao.Incluir.Equals("S") ||
                     this.permissao.Alterar.Equals("S") ||
                     this.permissao.Excluir.Equals("S") ||
                     this.permissao.Exibir.Equals("S"))
                {
                    CmNome.Text = linha.Nome.Trim();
                    CmNomeReduzido.Text = linha.NomeReduzido.Trim();
                    CmEssencias.SelectedValue = linha.Essencia;
                    CmTipos.SelectedValue = linha.Tipo;
                    CmNaturezas.SelectedValue = linha.Natureza;
                }
            }
            else
            {
                // Not found: a code that fails ConsistirCodigo is flagged, but the button still
                // switches to "Incluir" so a valid new code can be added.
                if (!ContContaDAL.ConsistirCodigo(CmCodigo.Text).Equals(""))
                {
                    cmErro.SetError(CmCodigo, "Código Inválido.");
                }
                // The button text set here is what cmEditar_Click reads to choose between INCL and
                // ALTE.
                CmEditar.Text = "Incluir";
                CmEditar.Enabled = false;
                CmExcluir.Enabled = false;
                if (this.permissao.Incluir.Equals("S")) CmEditar.Enabled = true;
            }
        }

        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                this.Pesquisa();
            }
        }

        private void cmPlanos_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmPlanos, "");

            // A plan that passes validation reloads the grid with that plan's accounts; an invalid
            // one leaves the previous list in place.
            if (!ContContaDAL.ConsistirPlano(CmPlanos.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(CmPlanos, "Plano Inválido.");
            }
            else
            {
                Mostragem();
            }
        }



        private void cmNome_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmNome, "");

            // Each field's Leave handler follows the same pattern: clear its error mark, then set
            // it again if the matching ContContaDAL check returns a non-empty message.
            if (!ContContaDAL.ConsistirNome(CmNome.Text).Equals(""))
            {
                cmErro.SetError(CmNome, "Nome Inválido.");
            }
        }

        private void CmNomeReduzido_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmNomeReduzido, "");

            if (!ContContaDAL.ConsistirNomeReduzido(CmNomeReduzido.Text).Equals(""))
            {
                cmErro.SetError(CmNomeReduzido, "Nome reduzido inválido.");
            }
        }


        private void cmEssencias_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmEssencias, "");

            if (!ContContaDAL.ConsistirDC(CmEssencias.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(CmEssencias, "Essência Inválida.");
            }
        }

        private void cmTipos_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmTipos, "");

            if (!ContContaDAL.ConsistirTipo(CmTipos.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(CmTipos, "Tipo Inválido.");
            }
        }

        private void cmNaturezas_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmNaturezas, "");

            if (!ContContaDAL.ConsistirNatureza(CmNaturezas.SelectedValue.ToString()).Equals(""))
            {
                cmErro.SetError(CmNaturezas, "Natureza Inválida.");
            }
        }

        private void cmEditar_Click(object sender, EventArgs e)
        {
            // The button text is the state left by cmCodigo_Leave, so the operation follows the
            // last lookup of the code box.
            if (this.CmEditar.Text.Equals("Incluir"))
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
        /// Runs one operation ("INCL", "ALTE" or "EXCL") for the current code: it re-reads the
        /// account, rejects the operation when existence does not match, validates all fields, then
        /// saves and refreshes the grid; any exception is reported with the current Linha marker.
        /// </summary>
        private void Confirmar(string operacao)
        {
            try
            {
                Linha = "#107";

                string retorno;
                ContConta linha;

                linha = new ContConta();

                linha.CodPlano = CmPlanos.SelectedValue.ToString();
                linha.Codigo = CmCodigo.Text;
                // Read again here because the record may have changed since the code box was left;
                // an empty retorno means the account exists.
                retorno = ContContaDAL.Ler(linha);


                if (retorno.Equals("") && operacao.Equals("INCL"))
                {
                    MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmCodigo.Focus();
                    return;
                }

                if (!retorno.Equals("") && operacao.Equals("ALTE"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmCodigo.Focus();
                    return;
                }

                if (!retorno.Equals("") && operacao.Equals("EXCL"))
                {
                    MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CmCodigo.Focus();
                    return;
                }

                // Deletion skips field validation and needs a Yes answer; the grid is refreshed
                // even when the operator answers No or the delete fails.
                if (operacao.Equals("EXCL"))
                {
                    DialogResult resultado = MessageBox.Show("Foi solicitada uma exclusão. Confirma?",
                                 "Confirmação",
                                 MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (resultado == DialogResult.Yes)
                    {
                        retorno = ContContaDAL.Excluir(linha);
                        if (retorno.Equals(""))
                        {
                            MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(retorno, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    Mostragem();
                    CmCodigo.Focus();

                    return;
                }

                Linha = "#146";
                retorno = "";
                // Each check returns an empty string on success, so the concatenation is empty
                // only when every field passes; otherwise all messages are shown together.
                retorno += ContContaDAL.ConsistirPlano(CmPlanos.SelectedValue.ToString().Trim());
                retorno += ContContaDAL.ConsistirCodigo(CmCodigo.Text);
                retorno += ContContaDAL.ConsistirNome(CmNome.Text);
                retorno += ContContaDAL.ConsistirNomeReduzido(CmNomeReduzido.Text);
                retorno += ContContaDAL.ConsistirDC(CmEssencias.SelectedValue.ToString().Trim());
                retorno += ContContaDAL.ConsistirTipo(CmTipos.SelectedValue.ToString().Trim());
                retorno += ContContaDAL.ConsistirNatureza(CmNaturezas.SelectedValue.ToString().Trim());

                if (!retorno.Equals(""))
                {
                    MessageBox.Show("Consistência " + retorno + " " + Linha, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Incluir 

                Linha = "#247";
                // Values are trimmed before saving, so codes or names with leading or trailing
                // spaces are stored without them.
                linha.CodPlano = CmPlanos.SelectedValue.ToString().Trim();
                linha.Codigo = CmCodigo.Text.Trim();
                linha.Nome = CmNome.Text.Trim();
                linha.NomeReduzido = CmNomeReduzido.Text.Trim();
                linha.Essencia = CmEssencias.SelectedValue.ToString().Trim();
                linha.Tipo = CmTipos.SelectedValue.ToString().Trim();
                linha.Natureza = CmNaturezas.SelectedValue.ToString().Trim();
                linha.CodPlano = CmPlanos.SelectedValue.ToString().Trim();

                //  Localiza codigo superior

                Linha = "#260";
                if (operacao.Equals("INCL"))
                {
                    // The parent code is everything before the last dot: for "1.01.003" the last
                    // dot is at index 4, giving "1.01". A code with no dot leaves posi at 0 and
                    // gives an empty parent code.
                    int tamanho = linha.Codigo.Length;
                    int posi = 0;

                    for (int i = 0; i < tamanho; i++)
                    {
                        if (linha.Codigo.Substring(i, 1).Equals(".")) { posi = i; }
                    }
                    linha.CodContaSuperior = linha.Codigo.Substring(0, posi);

                    ContConta conSuperior = new ContConta();
                    conSuperior.CodPlano = linha.CodPlano;
                    conSuperior.Codigo = linha.CodContaSuperior;
                    conSuperior.Seq = "";
                    // If the parent account is not found, its Seq is reset to empty, so the new
                    // account is stored with an empty parent sequence.
                    retorno = ContContaDAL.Ler(conSuperior);
                    if (!retorno.Equals(""))
                    {
                        conSuperior.Seq = "";
                    }
                    linha.SeqContaSuperior = conSuperior.Seq;
                    retorno = ContContaDAL.Incluir(linha);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                    else
                    {
                        MessageBox.Show(retorno, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // Changes reuse the validated field values but do not recompute the parent
                // account.
                if (operacao.Equals("ALTE"))
                {
                    retorno = ContContaDAL.Alterar(linha);
                    if (retorno.Equals(""))
                    {
                        MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                    else
                    {
                        MessageBox.Show(retorno, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                Mostragem();

                CmCodigo.Focus();
                return;
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message + "\nLinha: " + Linha, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmTabela_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid is empty or nothing is selected.
            if (this.CmTabela.CurrentRow == null) return;
            // Column 0 is the Código column of Mostragem's query; only the code is copied, and the
            // record is read when focus later leaves the code box.
            CmCodigo.Text = this.CmTabela.CurrentRow.Cells[0].Value.ToString();
            this.CmCodigo.Focus();
        }

        private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            string Funcao = CmFuncoes.Text;
            // Both "Pesquisar" and "Listar" open the same search window.
            if (Funcao.Equals("Pesquisar"))
            {
                Pesquisa();
            }
            if (Funcao.Equals("Listar"))
            {
                Pesquisa();
            }
        }

        private void Mostragem()
        {
            // Assumes a plan is selected; the grid always shows the accounts of the plan currently
            // in CmPlanos.
            string plano = CmPlanos.SelectedValue.ToString();
            DataSet ds = new DataSet();
            ds.Clear();
            string sql = "";
            sql += " select ";
            sql += " Codigo as Código, ";
            sql += " nome, ";
            // The CASE turns D/C and A/S into readable labels; any other stored value is shown as
            // it is.
            sql += " case ";
            sql += " when DC = 'D' then 'Devedora' ";
            sql += " when DC = 'C' then 'Credora' ";
            sql += " else DC ";
            sql += " end as Essência, ";
            sql += " case ";
            sql += " when Tipo = 'A' then 'Analítica' ";
            sql += " when Tipo = 'S' then 'Sintética' ";
            sql += " else Tipo ";
            sql += " end as Tipo ";
            sql += " from Contas ";
            // Single quotes in the plan code are doubled so the value stays inside the SQL string
            // literal.
            sql += " where Plano = '" + plano.Trim().Replace("'", "''") + "' ";


            PesquisaDAL.Pesquisar(sql, ds);

            // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
            // rebound straight to a new source.
            CmTabela.DataSource = null;
            CmTabela.DataSource = ds;
            // The grid shows the table named "Pesquisa", so PesquisaDAL.Pesquisar must put its
            // rows in a table by that name.
            CmTabela.DataMember = "Pesquisa";

            ds.Dispose();
        }



        private void Pesquisa()
        {
            // The search window takes its title, permission screen, query and size from
            // ContContaDAL, so its columns and filter are set there and not in this form.
            FmPesquisa pesquisa = new FmPesquisa(
                ContContaDAL.GetNome(),
                ContContaDAL.GetTelaPermissao(),
                ContContaDAL.GetQuery(),
                dal.GetLargura(),
                dal.GetAltura()
                );

            pesquisa.ShowDialog();
            // An empty return means the search was closed without a choice; otherwise the chosen
            // code is placed in the code box and focused so leaving it loads the account.
            if (!pesquisa.GetRetorno().Equals(""))
            {
                CmCodigo.Text = pesquisa.GetRetorno();
                CmCodigo.Focus();
            }
            pesquisa.Dispose();
        }
    }
}
