/*
 * Maintains a product record from this form's fields and, for the code typed in cmCodigo, fills
 * two list views: one with receivable and payable titles plus open and overdue totals, and one
 * with invoice item lines. Confirmar checks through ProdutoDAL whether the code already exists,
 * runs every field check, copies the fields into a Produto and calls the insert, update or delete
 * that matches the operation. MostragemFicha and MostragemExtrato each build a SQL string from the
 * form's filters, run it through PesquisaDAL.Pesquisar into a DataSet table named "Pesquisa", and
 * rebuild their list's columns and rows from it. Pesquisa opens a lookup dialog and writes the
 * chosen code back to cmCodigo; the function menu opens that lookup or other registry forms.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Visao.Cadastro {
  public partial class fmProdutos : Form {

    /// <summary>
    /// Carries out one of three operations named by the text "INCL", "ALTE" or "EXCL"; other values
    /// pass the existence checks and the field checks but reach no write. Every path ends by
    /// returning focus to cmCodigo, and the outer try turns any exception, from the DAL or from
    /// parsing, into an error box.
    /// </summary>
    private void Confirmar(String operacao) {
      try {
      String erro;
      var parm = new Modelo.Cadastro.Produto();
      parm.Codigo = cmCodigo.Text;
      // LerCodigo returns an empty string when the code is found and a message otherwise. The
      // checks below read that convention: empty means the product exists, so an insert is
      // refused, while a non-empty result stops an update or a delete.
      erro = Persistencia.Cadastro.ProdutoDAL.LerCodigo(parm);
      if (erro.Equals("") && operacao.Equals("INCL")) {
        MessageBox.Show("Já existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
        cmCodigo.Focus();
        return;
      }
      if (!erro.Equals("") && operacao.Equals("ALTE")) {
        MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
        cmCodigo.Focus();
        return;
      }
      if (!erro.Equals("") && operacao.Equals("EXCL")) {
        MessageBox.Show("Não existe.", "Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
        cmCodigo.Focus();
        return;
      }
      // A delete needs only the code, so it is carried out here and returns before the field
      // checks and the copy into parm, which only insert and update use.
      if (operacao.Equals("EXCL")) {
        DialogResult rsp = MessageBox.Show("Foi solicitada uma exclusão. Confirma?",
         "Confirmação", MessageBoxButtons.YesNo,
         MessageBoxIcon.Question);
        // Answering No skips the delete and still falls through to the focus and return, so no
        // other operation runs.
        if (rsp == DialogResult.Yes) {
          erro = Persistencia.Cadastro.ProdutoDAL.Excluir(parm);
          if (erro.Equals("")) {
            MessageBox.Show("Excluído", "Confirmação",
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Information);
          } else {
            MessageBox.Show(erro, "Falha na exclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
        }
        cmCodigo.Focus();
        return;
      }
      // Each Consistir call returns an empty string when its field passes, or a message when it
      // fails. Concatenating all of them lets one dialog report every failing field at once, and
      // the total stays empty only if all of them pass.
      erro = "";
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirCodigo(cmCodigo.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirNome(cmNome.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirNomeExtra(cmNomeExtra.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirUnidade(cmUnidade.SelectedValue.ToString());
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirFornecedor(cmFornecedor.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirMarca(cmMarca.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirPrazoEntrega(cmPrazoEntrega.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirPeso(cmPeso.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirVolume(cmVolume.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirPrecoVenda1(cmPrecoVenda1.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirPrecoVenda2(cmPrecoVenda2.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirPrecoVenda3(cmPrecoVenda3.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirPrecoVenda4(cmPrecoVenda4.Text);
      // The group combo's value packs three codes: the first four characters are the group, the
      // next two the subgroup and the two after those the family. For example "00120305" is
      // checked as group "0012", subgroup "03", family "05".
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirGrupo(cmGrupo.SelectedValue.ToString().Substring(0, 4));
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirSubgrupo(cmGrupo.SelectedValue.ToString().Substring(0, 4), cmGrupo.SelectedValue.ToString().Substring(4, 2));
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirFamilia(cmGrupo.SelectedValue.ToString().Substring(0, 4), cmGrupo.SelectedValue.ToString().Substring(4, 2), cmGrupo.SelectedValue.ToString().Substring(6, 2));
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirGrupoImposto(cmGrupoImpostos.SelectedValue.ToString());
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirNCM(cmNCM.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirNCMReduzida(cmNCMReduzida.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirCSTEntrada(cmCSTEntradaICMS.SelectedValue.ToString());
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirCSTSaida(cmCSTSaidaICMS.SelectedValue.ToString());
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirNatureza(cmNatureza.SelectedValue.ToString());
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirEstocavel(cmEstocavel.Checked ? "S" : "N");
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirStatus(cmStatus.SelectedValue.ToString());
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirTexto(cmTexto.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirPesavel(cmPesavel.Checked ? "S" : "N");
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirFracao(cmFracao.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirPesoBruto(cmPesoBruto.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirPecas(cmPecas.Checked ? "S" : "N");
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirGTIN(cmGTIN.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirEXTIPI(cmExtIPI.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirGenero(cmGenero.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirCSTEntradaIPI(cmCSTEntradaIPI.SelectedValue.ToString());
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirCSTSaidaIPI(cmCSTSaidaIPI.SelectedValue.ToString());
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirCSTEntradaPIS(cmCSTEntradaPIS.SelectedValue.ToString());
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirCSTSaidaPIS(cmCSTSaidaPIS.SelectedValue.ToString());
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirCSTEntradaCOFINS(cmCSTEntradaCOFINS.SelectedValue.ToString());
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirCSTSaidaCOFINS(cmCSTSaidaCOFINS.SelectedValue.ToString());
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirTipo(cmTipo.SelectedValue.ToString());
      // The same-price check receives the product's own code as well as the linked code, so the
      // DAL can compare the two.
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirMesmoPreco(cmCodigo.Text, cmMesmoPreco.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirCodServico(cmCodServico.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirCodEnquadramentoIPI(cmCodEnquadramentoIPI.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirWMS(cmWMS.Checked ? "S" : "N");
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirDiasValidade(cmDiasValidade.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirGrupoPreco(cmGrupoPrecos.SelectedValue.ToString());
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirQuantPorEmbalagem(cmQPorEmbalagem.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirNatRecPISCOFINS(cmNatRecPISCOFINS.Text);
      // The CEST check receives the NCM text too, so the CEST code is judged against the NCM typed
      // on the form.
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirCest(cmCest.Text, cmNCM.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirOrgaoFiscalizador(CmOrgaoFiscalizador.Text);
      erro += Persistencia.Cadastro.ProdutoDAL.ConsistirIsencaoST(CmIsencaoST.SelectedValue.ToString());
      // Any accumulated message blocks the save; nothing has been written yet, so the user can
      // correct the fields and confirm again.
      if (!erro.Equals("")) {
        MessageBox.Show("Consistência: " + erro, "Erro",
                 MessageBoxButtons.OK,
                 MessageBoxIcon.Error);
        cmCodigo.Focus();
        return;
      }
      // From here the fields are copied into the same Produto used for the lookup. The
      // Decimal.Parse calls rely on the checks above having accepted these texts; a text that
      // still fails to parse throws into the catch and nothing is saved.
      parm.Codigo = cmCodigo.Text;
          //Aba geral:
      parm.Nome = cmNome.Text;
          parm.NomeExtra = cmNomeExtra.Text;
      parm.Unidade = cmUnidade.SelectedValue.ToString();
      parm.CodFornecedor = cmFornecedor.Text;
      parm.CodMarca = cmMarca.Text;
      parm.PrazoEntrega = Decimal.Parse(cmPrazoEntrega.Text);
      parm.Peso = Decimal.Parse(cmPeso.Text);
      parm.PesoBruto = Decimal.Parse(cmPesoBruto.Text);
      parm.Volume = Decimal.Parse(cmVolume.Text);
      parm.PrecoVenda1 = Decimal.Parse(cmPrecoVenda1.Text);
      parm.PrecoVenda2 = Decimal.Parse(cmPrecoVenda2.Text);
      parm.PrecoVenda3 = Decimal.Parse(cmPrecoVenda3.Text);
      parm.PrecoVenda4 = Decimal.Parse(cmPrecoVenda4.Text);
      string codGrupoA = cmGrupo.SelectedValue.ToString();
      // Splits the packed group value the same way as the checks above: "00120305" gives group
      // "0012", subgroup "03" and family "05", the family being everything from position six on.
      parm.Grupo.Codigo = codGrupoA.Substring(0, 4);
      parm.Subgrupo.Codigo = codGrupoA.Substring(4, 2);
      parm.Familia.Codigo = codGrupoA.Substring(6);
      parm.GrupoImposto.Codigo = cmGrupoImpostos.SelectedValue.ToString();
      parm.NCM.Codigo = cmNCM.Text;
      parm.NCM.CodigoResumido = cmNCMReduzida.Text;
      parm.CodCSTEntrada = cmCSTEntradaICMS.SelectedValue.ToString();
      parm.CodCSTSaida = cmCSTSaidaICMS.SelectedValue.ToString();
      parm.CodCSTEntradaIPI = cmCSTEntradaIPI.SelectedValue.ToString();
      parm.CodCSTSaidaIPI = cmCSTSaidaIPI.SelectedValue.ToString();
      parm.CodCSTEntradaPIS = cmCSTEntradaPIS.SelectedValue.ToString();
      parm.CodCSTSaidaPIS = cmCSTSaidaPIS.SelectedValue.ToString();
      parm.CodCSTEntradaCOFINS = cmCSTEntradaCOFINS.SelectedValue.ToString();
      parm.CodCSTSaidaCOFINS = cmCSTSaidaCOFINS.SelectedValue.ToString();
      parm.Natureza = cmNatureza.SelectedValue.ToString();
      // Flags are stored as "S" when the box is checked and "N" otherwise; each starts at "N" so
      // an unchecked box leaves that value.
      parm.Estocavel = "N";
      if (cmEstocavel.Checked) parm.Estocavel = "S";
      parm.Grade = "N";
      if (cmGrade.Checked) parm.Grade = "S";
      parm.Serie = "N";
      if (cmSerie.Checked) parm.Serie = "S";
      parm.Lote = "N";
      if (cmLote.Checked) parm.Lote = "S";
      parm.Status = cmStatus.SelectedValue.ToString();
      parm.Texto = cmTexto.Text;
      parm.Pesavel = "N";
      if (cmPesavel.Checked) parm.Pesavel = "S";
      parm.Fracao = Decimal.Parse(cmFracao.Text);
      parm.Pecas = "N";
      if (cmPecas.Checked) parm.Pecas = "S";
      parm.GTIN = cmGTIN.Text;
      parm.ExtIPI = cmExtIPI.Text;
      parm.Genero = cmGenero.Text;
      parm.Tipo = cmTipo.SelectedValue.ToString();
      parm.CodMesmoPreco = cmMesmoPreco.Text;
      parm.CodServico = cmCodServico.Text;
      parm.CodEnquadramentoIPI = cmCodEnquadramentoIPI.Text;
      parm.WMS = "N";
      if (cmWMS.Checked) parm.WMS = "S";
      parm.DiasValidade = Decimal.Parse(cmDiasValidade.Text);
      parm.GrupoPreco.Codigo = cmGrupoPrecos.SelectedValue.ToString();
      parm.QPorEmbalagem = Decimal.Parse(cmQPorEmbalagem.Text);
      parm.NatRecPISCOFINS = cmNatRecPISCOFINS.Text;
      parm.Peps = "N";
      if (cmGuelta.Checked) parm.Peps = "S";
      parm.CodCest = cmCest.Text;
      parm.OrgaoFiscalizador = CmOrgaoFiscalizador.Text;
      parm.IsencaoST = CmIsencaoST.SelectedValue.ToString();
      // Insert and update share the copied Produto; only one of the two branches runs because
      // operacao holds a single value. An empty string from the DAL means success, otherwise the
      // string is shown as the failure text.
      if (operacao.Equals("INCL")) {
        erro = Persistencia.Cadastro.ProdutoDAL.Incluir(parm);
        if (erro.Equals("")) {
          MessageBox.Show("Incluído", "Confirmação",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
        } else {
          MessageBox.Show(erro, "Falha na inclusão.", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
      if (operacao.Equals("ALTE")) {
        erro = Persistencia.Cadastro.ProdutoDAL.Alterar(parm);
        if (erro.Equals("")) {
          MessageBox.Show("Alterado", "Confirmação",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
        } else {
          MessageBox.Show(erro, "Falha na alteração.", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
      cmCodigo.Focus();
      } catch(Exception erro) {
        // Shows the exception's message under a fixed title, so failures from the lookup, the
        // checks, the parsing or the writes all surface in the same kind of box.
        MessageBox.Show(erro.Message, "Erro 849", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void cmSair_Click(object sender, EventArgs e) {
      // Closing the form leads to the Dispose override below, which releases the designer
      // components.
      this.Close();
    }

    private void cmTabela_Click(object sender, EventArgs e) {

    }

    /// <summary>
    /// Runs the action named by the menu's selected value; "." does nothing and is returned from at
    /// once. Each sub-form is shown modally and disposed as soon as it closes, so control comes
    /// back here only after the user leaves it.
    /// </summary>
    private void cmFuncoes_SelectedIndexChanged(object sender, EventArgs e) {
      String opcao = cmFuncoes.SelectedValue.ToString();
      if (opcao.Equals(".")) return;
      if (opcao.Equals("Pesquisar")) Pesquisa();
      if (opcao.Equals("Códigos")) {
        fmProdutosAlternativos tela = new fmProdutosAlternativos();
        tela.ShowDialog();
        tela.Dispose();
      }
      if (opcao.Equals("Grupos")) {
        fmProdutosGrupos tela = new fmProdutosGrupos();
        tela.ShowDialog();
        tela.Dispose();
      }
      if (opcao.Equals("Marcas")) {
        fmMarcas tela = new fmMarcas();
        tela.ShowDialog();
        tela.Dispose();
      }
    }

    /// <summary>
    /// Lists the receivable and payable titles for the code in cmCodigo and sums the open and
    /// overdue amounts into the total boxes. The Aberto and Liquidado boxes choose which situation
    /// codes are matched, the A Pagar and A Receber boxes choose which of the two queries are run,
    /// and cmDesde sets the earliest issue date.
    /// </summary>
    private void MostragemFicha() {
      decimal vLimite = 0;
      decimal vReceberTot = 0;
      decimal vReceberAtra = 0;
      decimal vPagarTot = 0;
      decimal vPagarAtra = 0;
      decimal atraso = 0;
      // The situation letters start as "X" and become "A" or "L" only when the matching box is
      // checked, so an unchecked box puts "X" into that side of the situation filter.
      String tituloSituacao = "A";
      String aberto = "X";
      String liquidado = "X";
      DateTime desde = cmDesde.Value;
      if (cmAberto.Checked) {
        aberto = "A";
      }
      if (cmLiquidado.Checked) {
        liquidado = "L";
      }
      var retorno = new DataSet();
      retorno.Clear();
      // The receivables query pairs each title with the credit limit of the customer's credit
      // category through Clientes and CatCredito. Dates use style 103, which SQL Server prints as
      // dd/mm/yyyy text. Atraso counts days past DattaProposta: up to today while unpaid, up to
      // DattaPag once paid, and 0 if that count is not positive. For example, proposed on the 10th
      // and paid on the 15th gives 5; paid on the 8th gives 0.
      String cmdSQLReceber =
      " select 'Rec' as RP," +
      "        CReceber.Seq," +
      "        CReceber.Empresa," +
      "        CReceber.Filial," +
      "        CReceber.Numero," +
      "        CReceber.Parcela," +
      "        CReceber.Especie," +
      "        case" +
      "            when CReceber.Situacao = 'A' then 'Aberto'" +
      "            else 'Fechado'" +
      "        end as Situacao," +
      "        CReceber.Motivo," +
      "        CReceber.Posicao," +
      "        CReceber.VrProposto," +
      "        convert (char(10), CReceber.DattaVenc, 103) as DattaVenc," +
      "        convert (char(10), CReceber.DattaProposta, 103) as DattaProposta," +
      "        convert (char(10), CReceber.DattaEmissao, 103) as DattaEmissao," +
      "        convert (char(10), CReceber.DattaPag, 103) as DattaPag," +
      "        CReceber.Portador," +
      "        CReceber.Natureza," +
      "        CReceber.Vendedor," +
      "        case" +
      "          when CReceber.DattaPag is null and datediff(DAY, CReceber.DattaProposta, getdate()) > 0 then datediff(DAY, CReceber.DattaProposta, getdate())" +
      "          when CReceber.DattaPag is not null and datediff(DAY, CReceber.DattaProposta, CReceber.DattaPag) > 0 then datediff(DAY, CReceber.DattaProposta, CReceber.DattaPag)" +
      "          else 0" +
      "          end as Atraso," +
      "        CReceber.Texto," +
      "        CatCredito.Limite as Limite" +
      "  from CReceber, Clientes, CatCredito" +
      "  where CReceber.Cliente      = '" + cmCodigo.Text.Trim().Replace("'", "''") + "'" +
      "    and (CReceber.Situacao = '" + aberto + "' or CReceber.Situacao = '" + liquidado + "')" +
      "    and (CReceber.DattaEmissao >= '" + cmDesde.Text + "')" +
      "    and Clientes.Codigo = CReceber.Cliente" +
      "    and CatCredito.Codigo = Clientes.CategCredito ";
      // The payables query keeps the same column list and order as the receivables query, renaming
      // Comprador to Vendedor, so both can be joined with union all and read by the same loop. Its
      // supplier code is also looked up in Clientes to reach a credit category.
      String cmdSQLPagar =
      " select 'Pag' as RP," +
      "        CPagar.Seq," +
      "        CPagar.Empresa," +
      "        CPagar.Filial," +
      "        CPagar.Numero," +
      "        CPagar.Parcela," +
      "        CPagar.Especie," +
      "        case" +
      "            when CPagar.Situacao = 'A' then 'Aberto'" +
      "            else 'Fechado'" +
      "        end as Situacao," +
      "        CPagar.Motivo," +
      "        CPagar.Posicao," +
      "        CPagar.VrProposto," +
      "        convert (char(10), CPagar.DattaVenc, 103) as DattaVenc," +
      "        convert (char(10), CPagar.DattaProposta, 103) as DattaProposta," +
      "        convert (char(10), CPagar.DattaEmissao, 103) as DattaEmissao," +
      "        convert (char(10), CPagar.DattaPag, 103) as DattaPag," +
      "        CPagar.Portador," +
      "        CPagar.Natureza," +
      "        CPagar.Comprador as Vendedor," +
      "        case" +
      "          when CPagar.DattaPag is null and datediff(DAY, CPagar.DattaProposta, getdate()) > 0 then datediff(DAY, CPagar.DattaProposta, getdate())" +
      "          when CPagar.DattaPag is not null and datediff(DAY, CPagar.DattaProposta, CPagar.DattaPag) > 0 then datediff(DAY, CPagar.DattaProposta, CPagar.DattaPag)" +
      "          else 0" +
      "          end as Atraso," +
      "        CPagar.Texto," +
      "        CatCredito.Limite as Limite" +
      "  from CPagar, Clientes, CatCredito" +
      "  where CPagar.Fornecedor   = '" + cmCodigo.Text.Trim().Replace("'", "''") + "'" +
      "    and Clientes.Codigo = CPagar.Fornecedor " +
      "    and (CPagar.Situacao = '" + aberto + "' or CPagar.Situacao = '" + liquidado + "')" +
      "    and (CPagar.DattaEmissao >= '" + cmDesde.Text + "')" +
      "    and CatCredito.Codigo = Clientes.CategCredito ";
      String cmdSQLUnion =
      " union all ";
      // Sorts by column position: 4, 6 and 7 are Filial, Parcela and Especie in both selects.
      String cmdSQLFinal =
      " order by 4, 6, 7 ";
      String cmdSQL = "";
      // The query text depends on the two boxes: both checked joins receivables and payables, one
      // checked runs that side alone.
      if (cmAPagar.Checked && cmAReceber.Checked) {
        cmdSQL = cmdSQLReceber + cmdSQLUnion + cmdSQLPagar + cmdSQLFinal;
      }
      if (cmAPagar.Checked && !cmAReceber.Checked) {
        cmdSQL = cmdSQLPagar + cmdSQLFinal;
      }
      if (!cmAPagar.Checked && cmAReceber.Checked) {
        cmdSQL = cmdSQLReceber + cmdSQLFinal;
      }
      Persistencia.Cadastro.PesquisaDAL.Pesquisar(cmdSQL, retorno);
      // Columns are rebuilt on every search; their order must match the order in which the loop
      // adds the item text and its fourteen subitems, fifteen values per row.
      cmFichaFinanceira.Columns.Clear();
      cmFichaFinanceira.Items.Clear();
      cmFichaFinanceira.Columns.Add("R/P", 40, HorizontalAlignment.Left);
      cmFichaFinanceira.Columns.Add("Filial", 40, HorizontalAlignment.Left);
      cmFichaFinanceira.Columns.Add("Número", 50, HorizontalAlignment.Right);
      cmFichaFinanceira.Columns.Add("Parc", 40, HorizontalAlignment.Left);
      cmFichaFinanceira.Columns.Add("Espécie", 60, HorizontalAlignment.Left);
      cmFichaFinanceira.Columns.Add("Sit.", 60, HorizontalAlignment.Left);
      cmFichaFinanceira.Columns.Add("Valor", 60, HorizontalAlignment.Right);
      cmFichaFinanceira.Columns.Add("Venc", 70, HorizontalAlignment.Left);
      cmFichaFinanceira.Columns.Add("Data Pag", 70, HorizontalAlignment.Left);
      cmFichaFinanceira.Columns.Add("Carteira", 50, HorizontalAlignment.Left);
      cmFichaFinanceira.Columns.Add("Nat.", 60, HorizontalAlignment.Left);
      cmFichaFinanceira.Columns.Add("Vendedor", 60, HorizontalAlignment.Left);
      cmFichaFinanceira.Columns.Add("Atraso", 40, HorizontalAlignment.Right);
      cmFichaFinanceira.Columns.Add("Emissão", 60, HorizontalAlignment.Left);
      cmFichaFinanceira.Columns.Add("Texto", 350, HorizontalAlignment.Left);
      DataTable dt = retorno.Tables["Pesquisa"];
      for (int i = 0; i < dt.Rows.Count; i++) {
        DataRow q = dt.Rows[i];
        String RP = q["RP"].ToString();
        var itens = new ListViewItem(q["RP"].ToString());
        itens.SubItems.Add(q["Filial"].ToString());
        itens.SubItems.Add(q["Numero"].ToString());
        itens.SubItems.Add(q["Parcela"].ToString());
        itens.SubItems.Add(q["Especie"].ToString());
        itens.SubItems.Add(q["Situacao"].ToString());
        itens.SubItems.Add(q["VrProposto"].ToString());
        itens.SubItems.Add(q["DattaProposta"].ToString());
        itens.SubItems.Add(q["DattaPag"].ToString());
        itens.SubItems.Add(q["Portador"].ToString());
        itens.SubItems.Add(q["Natureza"].ToString());
        itens.SubItems.Add(q["Vendedor"].ToString());
        itens.SubItems.Add(q["Atraso"].ToString());
        itens.SubItems.Add(q["DattaEmissao"].ToString());
        itens.SubItems.Add(q["Texto"].ToString());
        // Only titles whose situation reads "Aberto" enter the totals, and a title with a positive
        // Atraso is added to the overdue total as well as to the open total.
        tituloSituacao = q["Situacao"].ToString();
        atraso = Decimal.Parse(q["Atraso"].ToString());
        if (RP.Equals("Rec")) {
          itens.SubItems[0].ForeColor = Color.DarkGreen;
          // Each receivable row overwrites the limit, so the value from the last receivable row
          // read is the one used below; payable rows leave it unchanged.
          vLimite = Decimal.Parse(q["Limite"].ToString());
          if (tituloSituacao.Equals("Aberto")) {
            vReceberTot = vReceberTot + Decimal.Parse(q["VrProposto"].ToString());
            if (atraso > 0) {
              vReceberAtra = vReceberAtra + Decimal.Parse(q["VrProposto"].ToString());
            }
          }
        } else {
          if (tituloSituacao.Equals("Aberto")) {
            vPagarTot = vPagarTot + Decimal.Parse(q["VrProposto"].ToString());
            if (atraso > 0) {
              vPagarAtra = vPagarAtra + Decimal.Parse(q["VrProposto"].ToString());
            }

          }
        }
        cmFichaFinanceira.Items.Add(itens);
      }
      retorno.Dispose();
      cmReceberAberto.Text = vReceberTot.ToString();
      cmReceberAtraso.Text = vReceberAtra.ToString();
      cmPagarAberto.Text = vPagarTot.ToString();
      cmPagarAtraso.Text = vPagarAtra.ToString();
      // Available limit is the credit limit minus open receivables: a limit of 1000 with 300 open
      // shows 700. With no receivable rows the limit stays 0 and the result is the negative of the
      // open total.
      cmLimiteDisponivel.Text = (vLimite - vReceberTot).ToString();
    }

    /// <summary>
    /// Lists invoice item lines for the code in cmCodigo issued from cmDesdeExtrato on, one row per
    /// item, newest invoice first.
    /// </summary>
    private void MostragemExtrato() {
      // Each purchase or sale box supplies two Fato codes to match; while a box is unchecked its
      // pair stays "XX", and only the codes set here reach the filter below.
      String vendaSimbolica = "XX";
      String vendaComercial = "XX";
      String compraSimbolica = "XX";
      String compraComercial = "XX";
      if (cmVenda.Checked) {
        vendaSimbolica = "SC";
        vendaComercial = "EC";
      }
      if (cmCompra.Checked) {
        compraSimbolica = "EF";
        compraComercial = "SF";
      }
      DateTime desde = cmDesde.Value;
      var retorno = new DataSet();
      retorno.Clear();
      // distinct removes rows repeated by the left joins. DattaOrdem keeps the raw date for
      // sorting, because the style-103 text would sort day before month. coalesce fills a blank or
      // 0 when no transport, order or receivable row is joined to the invoice.
      String cmdSQLExtrato =
      " select distinct" +
      "        MV.Serie," +
      "        MV.Numero," +
      "        MV.Fato, " +
      "        convert(char(10), MV.DattaEmissao, 103) as DattaEmissao," +
      "        MV.DattaEmissao as DattaOrdem," +
      "        MV.Filial," +
      "        MV.CPG," +
      "        CPG.Nome as CPGNome," +
      "        MVClientes.Vendedor," +
      "        MVItens.Seq," +
      "        MVItens.Item," +
      "        MVItens.Alternativo," +
      "        MVItens.Nome," +
      "        convert(decimal(12,4), MVItens.Quantidade) as Quantidade," +
      "        convert(decimal(12,4), MVItens.PrecoUnit) as PrecoUnit," +
      "        MVItens.Valor," +
      "        MVItens.SeqPedidoItem," +
      "        case" +
      "            when MV.Estatus = 'N' then ' '" +
      "            else 'Cancel.'" +
      "        end as Status," +
      "        case" +
      "            when MV.Destinacao = 'I' then 'Indust. '" +
      "            when MV.Destinacao = 'C' then 'Consumo. '" +
      "            else 'Revenda'" +
      "        end as Destinacao," +
      "        case" +
      "            when MV.TipoNota = 'S' then 'Simb. '" +
      "            when MV.TipoNota = 'R' then 'Remessa'" +
      "            else ' '" +
      "        end as TipoNota," +
      "        coalesce(MVTransp.Nome, ' ') as Transportadora," +
      "        coalesce(convert(char(10), MVTransp.DattaPrevEntrega, 103), ' ') as PrevEnt," +
      "        coalesce(Pedidos.Codigo, ' ') as Pedido," +
      "        coalesce(CReceber.Numero, 0) as Titulo" +
      "   from(((((MV" +
      "  inner  join MVItens" +
      "    on   MVItens.SeqNota = MV.Seq)" +
      "  left join PedidosItens" +
      "   on   MVItens.SeqPedidoItem = PedidosItens.seq" +
      "  left join Pedidos" +
      "   on   PedidosItens.SeqPedido = Pedidos.seq " +
      "  left  join MVClientes" +
      "   on   MVClientes.SeqNota = MV.Seq) " +
      "  left join MVTransp" +
      "   on   MVTransp.SeqNota = MV.Seq) " +
      "  left join CReceber" +
      "  on   CReceber.SeqNota = MV.Seq)" +
      "  left join CPG" +
      "  on   CPG.Codigo = MV.CPG)" +
      "  where MV.Empresa = '001'" +
      "    and (MV.DattaEmissao >= '" + cmDesdeExtrato.Text + "')" +
      "   and MVClientes.Cliente = '" + cmCodigo.Text.Trim().Replace("'", "''") + "'" +
      "   and(MV.Fato = '" + vendaSimbolica + "' or MV.Fato = '" + vendaComercial + "' or MV.Fato = '" + compraSimbolica + "' or MV.Fato = '" + compraComercial + "')" +
      "   and MV.Estatus = 'N'" +
      "  order by " +
      "  DattaOrdem DESC, MVItens.Seq ASC ";
      Persistencia.Cadastro.PesquisaDAL.Pesquisar(cmdSQLExtrato, retorno);
      // Sixteen columns, matched in order by the item text and fifteen subitems added in the loop.
      cmExtrato.Columns.Clear();
      cmExtrato.Items.Clear();
      cmExtrato.Columns.Add("Nota", 100, HorizontalAlignment.Left);
      cmExtrato.Columns.Add("Data", 100, HorizontalAlignment.Left);
      cmExtrato.Columns.Add("Prev Ent", 100, HorizontalAlignment.Left);
      cmExtrato.Columns.Add("Vend", 40, HorizontalAlignment.Left);
      cmExtrato.Columns.Add("Título", 80, HorizontalAlignment.Right);
      cmExtrato.Columns.Add("Condição", 100, HorizontalAlignment.Left);
      cmExtrato.Columns.Add("Produto", 100, HorizontalAlignment.Left);
      cmExtrato.Columns.Add("Nome Produto", 200, HorizontalAlignment.Left);
      cmExtrato.Columns.Add("Quant", 60, HorizontalAlignment.Right);
      cmExtrato.Columns.Add("Valor Unit", 60, HorizontalAlignment.Right);
      cmExtrato.Columns.Add("Valor Tot", 60, HorizontalAlignment.Right);
      cmExtrato.Columns.Add("Status", 40, HorizontalAlignment.Left);
      cmExtrato.Columns.Add("Destinação", 50, HorizontalAlignment.Left);
      cmExtrato.Columns.Add("Tipo Nota", 50, HorizontalAlignment.Left);
      cmExtrato.Columns.Add("Pedido", 80, HorizontalAlignment.Left);
      cmExtrato.Columns.Add("Transportadora", 50, HorizontalAlignment.Left);
      DataTable dt = retorno.Tables["Pesquisa"];
      for (int i = 0; i < dt.Rows.Count; i++) {
        DataRow q = dt.Rows[i];
        String fato = q["Fato"].ToString().Trim();
        // The invoice text joins Fato, Serie and Numero with single spaces, so Fato "SC", series
        // "1" and number 123 show as "SC 1 123".
        String serie = q["Fato"].ToString().Trim() + " " + q["Serie"].ToString().Trim() + " " + q["Numero"].ToString();
        String condicao = q["CPG"].ToString().Trim() + " " + q["CPGNome"].ToString().Trim();
        var itens = new ListViewItem(serie);
        itens.SubItems.Add(q["DattaEmissao"].ToString());
        itens.SubItems.Add(q["PrevEnt"].ToString());
        itens.SubItems.Add(q["Vendedor"].ToString());
        itens.SubItems.Add(q["Titulo"].ToString());
        itens.SubItems.Add(condicao);
        itens.SubItems.Add(q["Alternativo"].ToString());
        itens.SubItems.Add(q["Nome"].ToString());
        itens.SubItems.Add(q["Quantidade"].ToString());
        itens.SubItems.Add(q["PrecoUnit"].ToString());
        itens.SubItems.Add(q["Valor"].ToString());
        itens.SubItems.Add(q["Status"].ToString());
        itens.SubItems.Add(q["Destinacao"].ToString());
        itens.SubItems.Add(q["TipoNota"].ToString());
        itens.SubItems.Add(q["Pedido"].ToString());
        itens.SubItems.Add(q["Transportadora"].ToString());
        // Rows whose Fato is one of the two codes set by the sale box get their first column in
        // dark green, which tells them apart from purchase rows.
        if (fato.Equals("SC") || fato.Equals("EC")) {
          itens.SubItems[0].ForeColor = Color.DarkGreen;
        }
        cmExtrato.Items.Add(itens);
      }
      // The DataSet is only a holding area for the query result and is released once every row has
      // been copied into the list.
      retorno.Dispose();
    }

    /// <summary>
    /// Opens the lookup dialog configured with the title, permission name, query and size supplied
    /// by dal. An empty return means nothing was chosen, so cmCodigo keeps its text; otherwise the
    /// chosen code replaces it and receives focus.
    /// </summary>
    private void Pesquisa() {
      FmPesquisa tela = new FmPesquisa(dal.GetNome(),
                                       dal.GetTelaPermissao(),
                                       dal.GetQuery(),
                                       dal.GetLargura(),
                                       dal.GetAltura());
      tela.ShowDialog();
      if (!tela.GetRetorno().Equals("")) {
        cmCodigo.Text = tela.GetRetorno();
        cmCodigo.Focus();
      }
      // Disposed after GetRetorno is read, so the returned code is taken while the dialog object
      // is still usable.
      tela.Dispose();
    }

    private void cmPesquisarFichaFinanceira_Click(object sender, EventArgs e) {
      MostragemFicha();
    }

    private void cmPesquisarExtrato_Click(object sender, EventArgs e) {
      MostragemExtrato();
    }

    private void cmSeguir_Leave(object sender, EventArgs e) {
      // Leaving cmSeguir switches the tab control to the fiscal tab, so moving forward past that
      // field continues on the next page.
      cmTab.SelectedTab = tabFiscal;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // components holds the designer-created components; it is released only when disposing from
      // code, not from a finalizer, and the base Form then releases its own resources.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

  }
}
