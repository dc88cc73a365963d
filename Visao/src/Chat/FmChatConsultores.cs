/*
 * Maintains chat consultant records through one form. On load it fills the function menu, the
 * yes/no, operator and seller lists, reads the group's permissions and, if searching is allowed,
 * fills the grid. Leaving the code box looks the code up with ChatConsultorDAL.Ler, which returns
 * an empty string when the record exists; the result fills the fields and sets the Editar button
 * to "Alterar" or "Incluir". Editar and Excluir then run Confirmar, which checks existence again,
 * validates every field and calls the DAL before refreshing the grid. The grid, the function menu
 * and the F1, F11 and F12 keys all lead back to the code box.
 */
using System;
using Persistencia.Chat;
using System.Data;
using System.Windows.Forms;
using Modelo.Cadastro;

namespace Visao.Chat {
  public partial class FmChatConsultores : Form {

    /// <summary>
    /// Instance DAL, used only for the search dialog's width and height; every other call goes
    /// through static members.
    /// </summary>
    private Persistencia.Chat.ChatConsultorDAL dal = new Persistencia.Chat.ChatConsultorDAL();
    /// <summary>
    /// Permission flags, each compared with "S". They are read from the database only when the
    /// operator's release flag is not "T"; otherwise the object keeps whatever its constructor
    /// sets.
    /// </summary>
    private Modelo.Cadastro.Permissao permissao = new Modelo.Cadastro.Permissao();
    /// <summary>
    /// Marker of the last step reached in Confirmar, appended to the consistency error message.
    /// </summary>
    private string Linha = "#000";

    public FmChatConsultores() {
      InitializeComponent();
    }

    private void fmChatConsultores_Load(object sender, EventArgs e) {
      // Item 0 is a placeholder heading and starts out selected, so the menu handler does nothing
      // until the user picks a real function.
      CmFuncoes.Items.Insert(0, "+ Funções");
      CmFuncoes.Items.Insert(1, "Pesquisar");
      CmFuncoes.Items.Insert(2, "Listar");
      CmFuncoes.SelectedItem = "+ Funções";
      if (!Modelo.Cadastro.Comum.OperadorLiberacao.Equals("T")) {
        Persistencia.Cadastro.PermissaoDAL.Ler(Modelo.Cadastro.Comum.OperadorGrupo, "fmChatConsultores", permissao);
      }
      // The grid is filled only when the group may search; otherwise it stays empty.
      if (permissao.Pesquisar.Equals("S")) Mostragem();

      // The labels carry a trailing space; the stored values are the codes "S" and "N", which is
      // what SelectedValue returns.
      var AcessoComercial = new[] {
        new { nome = "Sim ", codigo = "S" },
        new { nome = "Não ", codigo = "N" }
      };
      CmAcessoComercial.DataSource = AcessoComercial;
      CmAcessoComercial.DisplayMember = "nome";
      CmAcessoComercial.ValueMember = "codigo";

      DataSet DSOperador = new DataSet();
      Persistencia.Cadastro.PesquisaDAL.Pesquisar(
        @" select " +
        @"  Operadores.Nome as Nome, " +
        @"  Operadores.Codigo as Codigo " +
        @"  from Operadores " +
        @"  order by Operadores.Codigo ",
        DSOperador
      );

      CmOperadores.DataSource = DSOperador.Tables[0];
      CmOperadores.DisplayMember = "Nome";
      CmOperadores.ValueMember = "Codigo";
      // The combo keeps its reference to the table after the DataSet is disposed, so the list
      // still shows.
      DSOperador.Dispose();

      DataSet DSVendedor = new DataSet();
      Persistencia.Cadastro.PesquisaDAL.Pesquisar(
        @" select " +
        @"  Vendedores.Nome as Nome, " +
        @"  Vendedores.Codigo as Codigo " +
        @"  from Vendedores " +
        @"  order by Vendedores.Codigo ",
        DSVendedor
      );

      CmVendedores.DataSource = DSVendedor.Tables[0];
      CmVendedores.DisplayMember = "Nome";
      CmVendedores.ValueMember = "Codigo";
      DSVendedor.Dispose();
    }

    private void fmChatConsultores_KeyPress(object sender, KeyPressEventArgs e) {
      // Enter (13) is swallowed and turned into Tab, so it moves to the next field. The form's
      // KeyPreview makes this work in every control.
      if (e.KeyChar.CompareTo((char)(13)) == 0) {
        e.Handled = true;
        SendKeys.Send("{TAB}");
      }
      // Esc (27) closes the form.
      if (e.KeyChar.CompareTo((char)(27)) == 0) {
        this.Close();
      }
    }

    private void fmChatConsultores_KeyDown(object sender, KeyEventArgs e) {
      // F11 and F12 open the search from any control, because the form previews keys.
      if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12) {
        Pesquisa();
      }
    }

    private void cmCodigo_Enter(object sender, EventArgs e) {
      cmErro.SetError(CmCodigo, "");
    }

    /// <summary>
    /// An empty return from Ler means the code exists and param has been filled. In that case the
    /// button becomes "Alterar"; otherwise it becomes "Incluir". That text is what cmEditar_Click
    /// uses to choose the operation.
    /// </summary>
    private void cmCodigo_Leave(object sender, EventArgs e) {
      Modelo.Chat.ChatConsultor param = new Modelo.Chat.ChatConsultor();
      param.Codigo = CmCodigo.Text;
      string retorno = Persistencia.Chat.ChatConsultorDAL.Ler(param);
      // Both buttons start disabled and are enabled one by one, so a missing permission leaves its
      // button off.
      if (retorno.Equals("")) {
        CmEditar.Text = "Alterar";
        CmEditar.Enabled = false;
        CmExcluir.Enabled = false;
        if (permissao.Alterar.Equals("S")) CmEditar.Enabled = true;
        if (permissao.Excluir.Equals("S")) CmExcluir.Enabled = true;
        // Fields are filled only if the group holds at least one permission.
        if (permissao.Incluir.Equals("S") ||
            permissao.Alterar.Equals("S") ||
            permissao.Excluir.Equals("S") ||
            permissao.Exibir.Equals("S")) {
          CmNome.Text = param.Nome;
          CmOperadores.SelectedValue = param.Operador.Codigo;
          CmEMail.Text = param.EMail;
          CmAcessoComercial.SelectedValue = param.AcessoComercial;
          CmVendedores.SelectedValue = param.CodVendedor;
        }
      }
      else {
        // An unknown code that also fails validation is flagged, but the form still switches to
        // inclusion mode.
        if (!ChatConsultorDAL.ConsistirCodigo(CmCodigo.Text).Equals("")) {
          cmErro.SetError(CmCodigo, "Código Inválido.");
        }
        CmEditar.Text = "Incluir";
        CmEditar.Enabled = false;
        CmExcluir.Enabled = false;
        if (permissao.Incluir.Equals("S")) CmEditar.Enabled = true;
      }
    }

    private void cmCodigo_KeyDown(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.F1) {
        Pesquisa();
      }
    }

    private void cmNome_Leave(object sender, EventArgs e) {
      cmErro.SetError(CmNome, "");
      if (!ChatConsultorDAL.ConsistirNome(CmNome.Text).Equals("")) {
        cmErro.SetError(CmNome, "Nome Inválido.");
      }
    }

    private void cmOperadores_Leave(object sender, EventArgs e) {
      cmErro.SetError(CmOperadores, "");
      // The ConsistirX helpers return an empty string when the value is valid, and a message
      // otherwise.
      if (!ChatConsultorDAL.ConsistirOperador(CmOperadores.SelectedValue.ToString()).Equals("")) {
        cmErro.SetError(CmOperadores, "Operador Inválido.");
      }
    }

    private void cmAcessoComercial_Leave(object sender, EventArgs e) {
      cmErro.SetError(CmAcessoComercial, "");
      if (!ChatConsultorDAL.ConsistirAcessoComercial(CmAcessoComercial.SelectedValue.ToString()).Equals("")) {
        cmErro.SetError(CmAcessoComercial, "Acesso comercial Inválido.");
      }
    }

    private void cmEMail_Leave(object sender, EventArgs e) {
      cmErro.SetError(CmEMail, "");
      if (!ChatConsultorDAL.ConsistirEMail(CmEMail.Text).Equals("")) {
        cmErro.SetError(CmEMail, "EMail Inválido.");
      }
    }

    private void CmVendedores_Leave(object sender, EventArgs e) {
      cmErro.SetError(CmVendedores, "");
      if (!ChatConsultorDAL.ConsistirVendedor(CmVendedores.SelectedValue.ToString()).Equals("")) {
        cmErro.SetError(CmVendedores, "Vendedor Inválido.");
      }
    }

    private void cmEditar_Click(object sender, EventArgs e) {
      // The button text set in cmCodigo_Leave decides between include and alter.
      if (CmEditar.Text.Equals("Incluir")) {
        Confirmar("INCL");
      }
      else {
        Confirmar("ALTE");
      }
    }

    private void cmExcluir_Click(object sender, EventArgs e) {
      Confirmar("EXCL");
    }

    /// <summary>
    /// Runs an include ("INCL"), alter ("ALTE") or delete ("EXCL"). It re-reads the code first,
    /// because the record may have changed since the code box was left. Any exception is shown in a
    /// message box and no refresh follows.
    /// </summary>
    private void Confirmar(string operacao) {
      try {
        Linha = "#107";
        string Retorno;
        Modelo.Chat.ChatConsultor param = new Modelo.Chat.ChatConsultor();
        param.Codigo = CmCodigo.Text;
        Retorno = Persistencia.Chat.ChatConsultorDAL.Ler(param);
        // Ler returns "" when the record exists: for example, an include of a code already on file
        // stops here, while alter or delete of an unknown code stops below.
        if (Retorno.Equals("") && operacao.Equals("INCL")) {
          MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
          CmCodigo.Focus();
          return;
        }
        if (!Retorno.Equals("") && operacao.Equals("ALTE")) {
          MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
          CmCodigo.Focus();
          return;
        }
        if (!Retorno.Equals("") && operacao.Equals("EXCL")) {
          MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
          CmCodigo.Focus();
          return;
        }
        // A delete needs confirmation but not field validation. Answering Yes or No both refresh
        // the grid and return before the checks below.
        if (operacao.Equals("EXCL")) {
          DialogResult Resposta = MessageBox.Show("Foi solicitada uma exclusão. Confirma?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
          if (Resposta == DialogResult.Yes) {
            Retorno = ChatConsultorDAL.Excluir(param);
            if (Retorno.Equals("")) {
              MessageBox.Show("Excluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else {
              MessageBox.Show(Retorno, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
          }
          Mostragem();
          CmCodigo.Focus();
          return;
        }
        Linha = "#146";
        Retorno = "";
        // Every field's message is concatenated, so Retorno stays empty only when all six checks
        // pass. Otherwise all the failures are shown together.
        Retorno += ChatConsultorDAL.ConsistirCodigo(CmCodigo.Text);
        Retorno += ChatConsultorDAL.ConsistirNome(CmNome.Text);
        Retorno += ChatConsultorDAL.ConsistirOperador(CmOperadores.SelectedValue.ToString().Trim());
        Retorno += ChatConsultorDAL.ConsistirEMail(CmEMail.Text);
        Retorno += ChatConsultorDAL.ConsistirAcessoComercial(CmAcessoComercial.SelectedValue.ToString().Trim());
        Retorno += ChatConsultorDAL.ConsistirVendedor(CmVendedores.SelectedValue.ToString().Trim());

        if (!Retorno.Equals("")) {
          MessageBox.Show("Consistência " + Retorno + " " + Linha, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        // param is reused from the existence check and overwritten with the form's values. The
        // combo values are trimmed exactly as they were for validation.
        param.Codigo = CmCodigo.Text;
        param.Nome = CmNome.Text;
        param.Operador.Codigo = CmOperadores.SelectedValue.ToString().Trim();
        param.EMail = CmEMail.Text;
        param.AcessoComercial = CmAcessoComercial.SelectedValue.ToString().Trim();
        param.CodVendedor = CmVendedores.SelectedValue.ToString().Trim();

        if (operacao.Equals("INCL")) {
          Retorno = ChatConsultorDAL.Incluir(param);
          if (Retorno.Equals("")) {
            MessageBox.Show("Incluído", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
          else {
            MessageBox.Show(Retorno, "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
        }
        if (operacao.Equals("ALTE")) {
          Retorno = ChatConsultorDAL.Alterar(param);
          if (Retorno.Equals("")) {
            MessageBox.Show("Alterado", "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // After a successful alter, a second message echoes the code and operator code just
            // saved.
            MessageBox.Show(param.Codigo + " " + param.Operador.Codigo, "Confirmação", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
          else {
            MessageBox.Show(Retorno, "Erro..", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
        }
        Mostragem();
        CmCodigo.Focus();
      }
      catch (Exception excecao) {
        MessageBox.Show(excecao.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void cmSair_Click(object sender, EventArgs e) {
      this.Close();
    }

    private void cmTabela_Click(object sender, EventArgs e) {
      if (CmTabela.CurrentRow == null) return;
      // Copies the first column (Codigo) into the code box; the record itself is loaded when focus
      // later leaves the box.
      CmCodigo.Text = CmTabela.CurrentRow.Cells[0].Value.ToString();
      CmCodigo.Focus();
    }

    private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e) {
      string funcao = CmFuncoes.Text;
      // Pesquisar and Listar both open the same search dialog.
      if (funcao.Equals("Pesquisar")) {
        Pesquisa();
      }
      if (funcao.Equals("Listar")) {
        Pesquisa();
      }
    }

    private void Mostragem() {
      DataSet ds = new DataSet();
      ds.Clear();
      string Comando = "";

      Comando += @" select ";
      Comando += @" Codigo, ";
      Comando += @" Nome, ";
      Comando += @" Operador, ";
      // The stored S/N flag is translated to Sim/Não for display; any other value is shown as
      // stored.
      Comando += @" case ";
      Comando += @"   when AcessoComercial = 'S' then 'Sim' ";
      Comando += @"   when AcessoComercial = 'N' then 'Não' ";
      Comando += @"   else AcessoComercial ";
      Comando += @" end as Comercial, ";
      Comando += @" Vendedor ";
      Comando += @" from ChatConsultores ";

      Persistencia.Cadastro.PesquisaDAL.Pesquisar(Comando, ds);
      // Unbound first: Mono's grid, sizing its columns to all cells, fails when it is
      // rebound straight to a new source.
      CmTabela.DataSource = null;
      CmTabela.DataSource = ds;
      // PesquisaDAL.Pesquisar fills a table named "Pesquisa", which the grid binds to.
      CmTabela.DataMember = "Pesquisa";
      ds.Dispose();
    }

    private void Pesquisa() {
      // The dialog is built from the DAL's name, permission screen, query and size, and is shown
      // modally.
      Visao.Cadastro.FmPesquisa fmPesquisa = new Visao.Cadastro.FmPesquisa(ChatConsultorDAL.GetNome(), ChatConsultorDAL.GetTelaPermissao(), ChatConsultorDAL.GetQuery(), dal.GetLargura(), dal.GetAltura());
      fmPesquisa.ShowDialog();
      // An empty return means nothing was chosen, so the code box is left as it was.
      if (!fmPesquisa.GetRetorno().Equals("")) {
        CmCodigo.Text = fmPesquisa.GetRetorno();
        CmCodigo.Focus();
      }
      fmPesquisa.Dispose();
    }
  }
}
