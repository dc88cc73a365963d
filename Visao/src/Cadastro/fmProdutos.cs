/*
 * Drives the product form. Leaving the code field looks the product up through
 * ProdutoDAL.LerCodigo, then either loads every field, combo, checkbox and list for editing or
 * switches the form to include mode. Most other fields have a Leave handler that clears the
 * field's cmErro mark, passes the field's text or SelectedValue to a matching ProdutoDAL check,
 * and sets a message when that check returns any text. The permissao flags and the caption that
 * cmCodigo_Leave writes on cmEditar are the state these handlers share. cmEditar_Click and
 * cmExcluir_Click read that caption and pass INCL, ALTE or EXCL to Confirmar, so the code field
 * has to be left before the buttons match the current code.
 */
using Modelo.Cadastro;

using Persistencia.Cadastro;

using System;
using System.Windows.Forms;

namespace Visao.Cadastro
{
    public partial class fmProdutos : Form
    {
        /// <summary>
        /// Runs each time focus leaves the code field, even when the text has not changed. Each run
        /// reads the product and its three lists again and replaces what is on screen with the
        /// stored values, so unsaved edits to a found product are overwritten by simply passing
        /// through the code field.
        /// </summary>
        private void cmCodigo_Leave(object sender, EventArgs e)
        {
            //Consistencia codigo

            Produto prod = new Produto();
            // The text goes to LerCodigo untrimmed, so any spaces around the code are part of the
            // code that is looked up.
            prod.Codigo = cmCodigo.Text;

            // An empty return is taken as the code being found, and prod is filled by this call;
            // any other text leads to the include branch below.
            string erro = ProdutoDAL.LerCodigo(prod);

            if (erro.Equals(""))
            {
                // The button caption selects the operation in cmEditar_Click: "Alterar" sends ALTE
                // and "Incluir" sends INCL, so both texts must match exactly.
                cmEditar.Text = "Alterar";
                // Both buttons are disabled first, then each is enabled only if the matching
                // permission flag is exactly "S".
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                if (permissao.Alterar.Equals("S"))
                    cmEditar.Enabled = true;
                if (permissao.Excluir.Equals("S"))
                    cmExcluir.Enabled = true;


                // Fields are filled only if the user holds at least one of the four permissions;
                // otherwise the previous product's values stay on screen.
                if ((permissao.Incluir.Equals("S")) || (permissao.Alterar.Equals("S")) || (permissao.Excluir.Equals("S")) || (permissao.Exibir.Equals("S")))
                {
                    cmNome.Text = prod.Nome;
                    cmNomeExtra.Text = prod.NomeExtra;
                    // Prices, weights and volume are shown with the N4 format of the current
                    // culture, which gives four decimals and group separators. For example, 1234.5
                    // becomes "1,234.5000" under en-US. These formatted texts are what the field
                    // Leave checks later receive.
                    cmPrecoVenda1.Text = prod.PrecoVenda1.ToString("N4");
                    cmPrecoVenda2.Text = prod.PrecoVenda2.ToString("N4");
                    cmPrecoVenda3.Text = prod.PrecoVenda3.ToString("N4");
                    cmPrecoVenda4.Text = prod.PrecoVenda4.ToString("N4");
                    cmFornecedor.Text = prod.CodFornecedor;
                    cmFornecedorNome.Text = prod.FornecedorNome;
                    cmMarca.Text = prod.CodMarca;
                    // The brand's name is read by its code, as cmMarca_Leave does.
                    Marca marca = new Marca();
                    marca.Codigo = prod.CodMarca;
                    // Unlike cmMarca_Leave, which shows the name whatever Ler returns, this line
                    // blanks the brand name when the read returns a message.
                    cmMarcaNome.Text = MarcaDAL.Ler(marca).Equals("") ? marca.Nome : "";
                    cmMesmoPreco.Text = prod.CodMesmoPreco;
                    cmMesmoPrecoNome.Text = prod.CodMesmoPreco;
                    // These values use ToString without a format string, unlike the N4 values
                    // around them, so they appear in the culture's default form.
                    cmQPorEmbalagem.Text = prod.QPorEmbalagem.ToString();
                    cmPeso.Text = prod.Peso.ToString("N4");
                    cmPesoBruto.Text = prod.PesoBruto.ToString("N4");
                    cmVolume.Text = prod.Volume.ToString("N4");
                    cmFracao.Text = prod.Fracao.ToString();
                    cmPrazoEntrega.Text = prod.PrazoEntrega.ToString();
                    cmDiasValidade.Text = prod.DiasValidade.ToString();
                    cmGTIN.Text = prod.GTIN;
                    cmTexto.Text = prod.Texto;
                    // NCM is read as an object: its full code goes to cmNCM and its reduced code
                    // to cmNCMReduzida. Those two fields are then checked separately by
                    // cmNCM_Leave and cmNCMReduzida_Leave.
                    cmNCM.Text = prod.NCM.Codigo;
                    cmNCMReduzida.Text = prod.NCM.CodigoResumido;
                    cmCest.Text = prod.CodCest;
                    cmExtIPI.Text = prod.ExtIPI;
                    cmCodEnquadramentoIPI.Text = prod.CodEnquadramentoIPI;
                    cmGenero.Text = prod.Genero;
                    cmCodServico.Text = prod.CodServico;
                    cmNatRecPISCOFINS.Text = prod.NatRecPISCOFINS;
                    // The group combo's value joins the group, subgroup and family codes.
                    // cmGrupo_Leave later checks only its first four characters, so the group code
                    // is expected to fill exactly those four. For example, "0001" + "02" + "03"
                    // gives "00010203", and the check receives "0001".
                    cmGrupo.SelectedValue = prod.Grupo.Codigo + prod.Subgrupo.Codigo + prod.Familia.Codigo;
                    // Each combo is positioned by SelectedValue, which matches only when the
                    // stored code equals one entry's value. The product's codes therefore have to
                    // use the same form as the values the combos were filled with.
                    cmUnidade.SelectedValue = prod.Unidade;
                    cmStatus.SelectedValue = prod.Status;
                    cmNatureza.SelectedValue = prod.Natureza;
                    cmGrupoImpostos.SelectedValue = prod.GrupoImposto.Codigo;
                    cmGrupoPrecos.SelectedValue = prod.GrupoPreco.Codigo;
                    cmTipo.SelectedValue = prod.Tipo;
                    cmCSTEntradaICMS.SelectedValue = prod.CodCSTEntrada;
                    cmCSTSaidaICMS.SelectedValue = prod.CodCSTSaida;
                    cmCSTEntradaIPI.SelectedValue = prod.CodCSTEntradaIPI;
                    cmCSTSaidaIPI.SelectedValue = prod.CodCSTSaidaIPI;
                    cmCSTEntradaPIS.SelectedValue = prod.CodCSTEntradaPIS;
                    cmCSTSaidaPIS.SelectedValue = prod.CodCSTSaidaPIS;
                    cmCSTEntradaCOFINS.SelectedValue = prod.CodCSTEntradaCOFINS;
                    cmCSTSaidaCOFINS.SelectedValue = prod.CodCSTSaidaCOFINS;
                    cmCSTICMSCupom.SelectedValue = prod.CodCSTICMSCupom;
                    cmCSTPISCupom.SelectedValue = prod.CodCSTPISCupom;

                    // All checkboxes are cleared first so a flag set by the previously loaded
                    // product does not carry over when the new one holds anything other than "S".
                    cmEstocavel.Checked = false;
                    cmSerie.Checked = false;
                    cmPecas.Checked = false;
                    cmWMS.Checked = false;
                    cmGrade.Checked = false;
                    cmLote.Checked = false;
                    cmPesavel.Checked = false;
                    cmGuelta.Checked = false;

                    // Each flag is compared with "S" exactly, so "s", "N" or an empty value all
                    // leave the box unchecked.
                    if (prod.Estocavel.Equals("S")) cmEstocavel.Checked = true;
                    if (prod.Serie.Equals("S")) cmSerie.Checked = true;
                    if (prod.Pecas.Equals("S")) cmPecas.Checked = true;
                    if (prod.WMS.Equals("S")) cmWMS.Checked = true;
                    if (prod.Grade.Equals("S")) cmGrade.Checked = true;
                    if (prod.Lote.Equals("S")) cmLote.Checked = true;
                    if (prod.Pesavel.Equals("S")) cmPesavel.Checked = true;
                    // The Peps flag drives the cmGuelta checkbox.
                    if (prod.Peps.Equals("S")) cmGuelta.Checked = true;

                    // These financial summary fields and lists are reset to zero or empty here,
                    // not loaded from the product.
                    cmRendaFinanceira.Text = 0.ToString();
                    // 0.ToString() always yields "0", so these summary boxes show zero whichever
                    // product is loaded.
                    cmNumCompras.Text = 0.ToString();
                    cmAtrasoMedioFinanceiro.Text = 0.ToString();
                    cmMorAtrasoFinanceiro.Text = 0.ToString();
                    cmReceberAberto.Text = 0.ToString();
                    cmReceberAtraso.Text = 0.ToString();
                    cmPagarAberto.Text = 0.ToString();
                    cmPagarAtraso.Text = 0.ToString();
                    cmLimiteDisponivel.Text = 0.ToString();
                    // Clearing Columns as well as Items removes the column headers too, so these
                    // two lists show nothing until columns are added again.
                    cmFichaFinanceira.Columns.Clear();
                    cmFichaFinanceira.Items.Clear();
                    cmExtrato.Columns.Clear();
                    cmExtrato.Items.Clear();


                    // Fills prod.Saldos; it must run before the loop, which reads only that list.
                    ProdutoDAL.AgregarSaldos(prod);
                    // The list is cleared before filling so rows from the previously loaded
                    // product do not pile up when the code field is left again.
                    cmSaldos.Items.Clear();
                    // With no balance rows, the list stays empty and the "Geral" line is not shown
                    // either.
                    for (int i = 0; i < prod.Saldos.Count; i++)
                    {
                        // The "Geral" row with prod.Saldo is added once, ahead of the first branch
                        // row, so it always sits at the top when any branch exists.
                        if (i == 0)
                        {
                            var item1 = new ListViewItem();
                            item1.Text = "Geral";
                            // prod.Saldo is shown as the overall figure; the branch rows below
                            // come only from prod.Saldos.
                            item1.SubItems.Add(prod.Saldo.ToString("N4")); //Padrao
                            cmSaldos.Items.Add(item1);
                        }

                        var item = new ListViewItem();
                        // Each branch row starts with the branch code taken from its balance
                        // entry.
                        item.Text = prod.Saldos[i].CodFilial;
                        // The balance goes to text and back to decimal with the same current
                        // culture, then is shown with four decimals, e.g. 12.5 becomes "12.5000"
                        // in an invariant-style culture.
                        item.SubItems.Add(decimal.Parse(prod.Saldos[i].Saldo.ToString()).ToString("N4")); //Padrao
                        // The same converted balance also fills a second column, so each branch
                        // row shows the value twice.
                        item.SubItems.Add(decimal.Parse(prod.Saldos[i].Saldo.ToString()).ToString("N4")); //Padrao
                        cmSaldos.Items.Add(item);
                    }

                    // Fills prod.Tributacao; the rows are shown in the order the list holds them.
                    ProdutoDAL.AgregarTributacao(prod);
                    // The list is cleared for the same reason as cmSaldos: each Leave rebuilds it
                    // from scratch.
                    cmTributacao.Items.Clear();
                    // Each row's subitems follow the column order of cmTributacao: priority first,
                    // then fact, transaction, branch, invoice type, agent data, CFOP, nature,
                    // origin and destination regions and the PDV rule.
                    for (int i = 0; i < prod.Tributacao.Count; i++)
                    {
                        var item = new ListViewItem();
                        // Every value goes through plain ToString, so numbers appear in the
                        // current culture's default form, not in N4.
                        item.Text = prod.Tributacao[i].Prioridade.ToString(); //Padrao
                        item.SubItems.Add(prod.Tributacao[i].Fato.ToString()); //Padrao
                        item.SubItems.Add(prod.Tributacao[i].CodTransacao.ToString()); //Padrao
                        item.SubItems.Add(prod.Tributacao[i].CodFilial.ToString()); //Padrao
                        item.SubItems.Add(prod.Tributacao[i].TipoNota.ToString()); //Padrao
                        // Agente, TipoAgente, GrImpAgente and UFAgente take four consecutive
                        // columns, so the list needs one header for each, in this order.
                        item.SubItems.Add(prod.Tributacao[i].Agente.ToString()); //Padrao
                        item.SubItems.Add(prod.Tributacao[i].TipoAgente.ToString()); //Padrao
                        item.SubItems.Add(prod.Tributacao[i].GrImpAgente.ToString()); //Padrao
                        item.SubItems.Add(prod.Tributacao[i].UFAgente.ToString()); //Padrao
                        item.SubItems.Add(prod.Tributacao[i].CodCFOP.ToString()); //Padrao
                        item.SubItems.Add(prod.Tributacao[i].CodNatureza.ToString()); //Padrao
                        item.SubItems.Add(prod.Tributacao[i].RegiaoFiscalOrigem.ToString()); //Padrao
                        item.SubItems.Add(prod.Tributacao[i].RegiaoFiscalDestino.ToString()); //Padrao
                        item.SubItems.Add(prod.Tributacao[i].TributacaoPDV.ToString()); //Padrao
                        cmTributacao.Items.Add(item);
                    }
                    // Fills prod.Alternativos for the alternative codes list.
                    ProdutoDAL.AgregarCodigos(prod);
                    // The list is cleared before filling, like the other two lists.
                    cmAlternativos.Items.Clear();
                    // Subitems must stay in the same order as the columns of cmAlternativos.
                    for (int i = 0; i < prod.Alternativos.Count; i++)
                    {
                        var item = new ListViewItem();
                        // Codigo is the row's text; when the product has no alternative codes, the
                        // list stays empty.
                        item.Text = prod.Alternativos[i].Codigo.ToString(); //Padrao
                        item.SubItems.Add(prod.Alternativos[i].Nome.ToString()); //Padrao
                        item.SubItems.Add(prod.Alternativos[i].Unidade.ToString()); //Padrao
                        item.SubItems.Add(prod.Alternativos[i].Tipo.ToString()); //Padrao
                        item.SubItems.Add(prod.Alternativos[i].TipoProporcao.ToString()); //Padrao
                        item.SubItems.Add(prod.Alternativos[i].Proporcao.ToString()); //Padrao
                        item.SubItems.Add(prod.Alternativos[i].PrecoBase.ToString()); //Padrao
                        item.SubItems.Add(prod.Alternativos[i].ProporcaoPreco.ToString()); //Padrao
                        item.SubItems.Add(prod.Alternativos[i].Grade.ToString()); //Padrao
                        // VaiParaPDV and VaiParaPalm are shown as their stored values through
                        // ToString, not as checkboxes.
                        item.SubItems.Add(prod.Alternativos[i].VaiParaPDV.ToString()); //Padrao
                        item.SubItems.Add(prod.Alternativos[i].VaiParaPalm.ToString()); //Padrao
                        cmAlternativos.Items.Add(item);
                    }

                }
            }
            else

            {

                // A code that is not found is still checked; an error is shown only when the check
                // returns text, and include remains possible either way when permitted.
                if (!ProdutoDAL.ConsistirCodigo(cmCodigo.Text).Equals(""))
                {
                    // Only the code is flagged. Every other field keeps what it showed before, so
                    // an inclusion starts from whatever values are on screen.
                    this.cmErro.SetError(cmCodigo, "Código Inválido.");
                }
                // The caption switches the edit button to include mode for a code not yet
                // registered.
                cmEditar.Text = "Incluir";
                // Delete is disabled together with edit, so neither button keeps the state it had
                // for a previously found code.
                cmEditar.Enabled = false;
                cmExcluir.Enabled = false;
                // Only the include permission matters here; delete stays disabled since there is
                // nothing to delete.
                if (permissao.Incluir.Equals("S"))
                    cmEditar.Enabled = true;
            }
        }
        /// <summary>
        /// Only F1 is handled; every other key reaches the field unchanged.
        /// </summary>
        private void cmCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 in the code field opens the product search.
            if (e.KeyCode == Keys.F1)
            {
                Pesquisa();
            }

        }
        private void cmNome_Leave(object sender, EventArgs e)
        {
            // Each Leave handler clears its field's error first, so a corrected value drops the
            // earlier message; any non-empty text from the check means invalid.
            cmErro.SetError(cmNome, "");

            if (!ProdutoDAL.ConsistirNome(cmNome.Text).Equals(""))
            {
                // The message ends with the rejected text. For example, an empty name gives "Nome
                // Inválido. " followed by nothing.
                this.cmErro.SetError(cmNome, "Nome Inválido. " + cmNome.Text);
            }
        }

        /// <summary>
        /// This handler validates and flags cmNomeExtra.
        /// </summary>
        private void cmNomeReduzido_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNomeExtra, "");
            if (!ProdutoDAL.ConsistirNomeExtra(cmNomeExtra.Text).Equals(""))
            {
                // As in cmNome_Leave, the rejected text is appended to the message.
                this.cmErro.SetError(cmNomeExtra, "Nome extra Inválido. " + cmNomeExtra.Text);
            }
        }

        private void cmGrupoImpostos_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmGrupoImpostos, "");
            // SelectedValue must be set before ToString is called; with nothing selected this line
            // throws.
            if (!ProdutoDAL.ConsistirGrupoImposto(cmGrupoImpostos.SelectedValue.ToString()).Equals(""))
            {
                // The message shows the combo's display text, while the check received its value.
                this.cmErro.SetError(cmGrupoImpostos, "Grupo de Impostos Inválido. " + cmGrupoImpostos.Text);
            }
        }

        private void cmGrupoPrecos_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmGrupoPrecos, "");
            if (!ProdutoDAL.ConsistirGrupoPreco(cmGrupoPrecos.SelectedValue.ToString()).Equals(""))
            {
                // Here the message shows the combo's value instead of the display text that
                // cmGrupoImpostos_Leave uses.
                this.cmErro.SetError(cmGrupoPrecos, "Grupo de Preços Inválido. " + cmGrupoPrecos.SelectedValue.ToString());
            }
        }

        private void cmFornecedor_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmFornecedor, "");
            // The supplier is checked from the typed text, not from a combo value, so any code can
            // be entered and ConsistirFornecedor alone decides whether it is accepted.
            if (!ProdutoDAL.ConsistirFornecedor(cmFornecedor.Text).Equals(""))
            {
                this.cmErro.SetError(cmFornecedor, "Fornecedorr Inválido. " + cmFornecedor.Text);
            }
        }

        private void cmStatus_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmStatus, "");
            // Status, unit, nature and type are combos, so their checks receive SelectedValue, and
            // their messages do not repeat the value.
            if (!ProdutoDAL.ConsistirStatus(cmStatus.SelectedValue.ToString()).Equals(""))
            {
                this.cmErro.SetError(cmStatus, "Status Inválido.");
            }
        }

        private void cmTexto_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmTexto, "");
            if (!ProdutoDAL.ConsistirTexto(cmTexto.Text).Equals(""))
            {
                this.cmErro.SetError(cmTexto, "Texto Inválido.");
            }
        }

        private void cmGrupo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmGrupo, "");
            // Substring(0, 4) needs a value of at least four characters; a shorter value throws
            // ArgumentOutOfRangeException before the check runs.
            if (!ProdutoDAL.ConsistirGrupo(cmGrupo.SelectedValue.ToString().Substring(0, 4)).Equals(""))
            {
                this.cmErro.SetError(cmGrupo, "Grupo Inválido. " + cmGrupo.Text);
            }
        }

        private void cmUnidade_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmUnidade, "");
            if (!ProdutoDAL.ConsistirUnidade(cmUnidade.SelectedValue.ToString()).Equals(""))
            {
                this.cmErro.SetError(cmUnidade, "Unidade Inválida. ");
            }
        }

        private void cmNatureza_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNatureza, "");
            if (!ProdutoDAL.ConsistirNatureza(cmNatureza.SelectedValue.ToString()).Equals(""))
            {
                this.cmErro.SetError(cmNatureza, "Natureza Inválida. ");
            }
        }

        /// <summary>
        /// Runs the same check as cmGrupoPrecos_Leave on the same field, with a shorter message.
        /// </summary>
        private void cmGrupoPrecos_Leave_1(object sender, EventArgs e)
        {
            // If this handler and cmGrupoPrecos_Leave are both attached to the field's Leave, each
            // clears the mark first. The one that runs last then decides which message is shown.
            cmErro.SetError(cmGrupoPrecos, "");
            if (!ProdutoDAL.ConsistirGrupoPreco(cmGrupoPrecos.SelectedValue.ToString()).Equals(""))
            {
                this.cmErro.SetError(cmGrupoPrecos, "Grupo de Preço Inválido. ");
            }
        }

        private void cmTipo_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmTipo, "");
            if (!ProdutoDAL.ConsistirTipo(cmTipo.SelectedValue.ToString()).Equals(""))
            {
                this.cmErro.SetError(cmTipo, "Tipo Inválido. ");
            }
        }

        private void cmPrecoVenda1_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmPrecoVenda1, "");
            // The check receives the text as it is displayed, so right after a load it sees the N4
            // form with group separators.
            if (!ProdutoDAL.ConsistirPrecoVenda1(cmPrecoVenda1.Text).Equals(""))
            {
                this.cmErro.SetError(cmPrecoVenda1, "Preço de Venda 1 inválido. ");
            }
        }

        private void cmPrecoVenda2_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmPrecoVenda2, "");
            if (!ProdutoDAL.ConsistirPrecoVenda2(cmPrecoVenda2.Text).Equals(""))
            {
                this.cmErro.SetError(cmPrecoVenda2, "Preço de Venda 2 inválido. ");
            }
        }

        private void cmPrecoVenda3_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmPrecoVenda3, "");
            if (!ProdutoDAL.ConsistirPrecoVenda3(cmPrecoVenda3.Text).Equals(""))
            {
                this.cmErro.SetError(cmPrecoVenda3, "Preço de Venda 3 inválido. ");
            }
        }

        private void cmPrecoVenda4_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmPrecoVenda4, "");
            if (!ProdutoDAL.ConsistirPrecoVenda4(cmPrecoVenda4.Text).Equals(""))
            {
                this.cmErro.SetError(cmPrecoVenda4, "Preço de Venda 4 inválido. ");
            }
        }

        private void cmMarca_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmMarca, "");
            // ConsistirMarca alone decides whether the brand is valid; the name lookup runs only
            // afterwards.
            if (!ProdutoDAL.ConsistirMarca(cmMarca.Text).Equals(""))
            {
                this.cmErro.SetError(cmMarca, "Marca Inválida. ");
            }
            else
            {
                // Only after the brand passes the check is its name read and shown next to the
                // code.
                Marca marcas = new Marca();
                marcas.Codigo = cmMarca.Text;
                // Ler's result is not checked, so if the read fails, the name shown is whatever
                // marcas.Nome holds after the call.
                MarcaDAL.Ler(marcas);
                this.cmMarcaNome.Text = marcas.Nome;
            }
        }

        private void cmQuantPorEmbalagem_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmQPorEmbalagem, "");
            // The packing quantity is checked as text; on load this field was filled with plain
            // ToString, not N4.
            if (!ProdutoDAL.ConsistirQuantPorEmbalagem(cmQPorEmbalagem.Text).Equals(""))
            {
                this.cmErro.SetError(cmQPorEmbalagem, "Quantidade por Embalagem inválida. ");
            }
        }

        private void cmPeso_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmPeso, "");
            if (!ProdutoDAL.ConsistirPeso(cmPeso.Text).Equals(""))
            {
                this.cmErro.SetError(cmPeso, "Peço inválido. ");
            }
        }

        private void cmPesoBruto_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmPesoBruto, "");
            if (!ProdutoDAL.ConsistirPesoBruto(cmPesoBruto.Text).Equals(""))
            {
                this.cmErro.SetError(cmPesoBruto, "Peso Bruto inválido. ");
            }
        }

        private void cmVolume_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmVolume, "");
            if (!ProdutoDAL.ConsistirVolume(cmVolume.Text).Equals(""))
            {
                this.cmErro.SetError(cmVolume, "Volume inválido. ");
            }
        }

        private void cmFracao_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmFracao, "");
            // Fraction, delivery time and shelf-life days are checked as text, in the same way as
            // the packing quantity.
            if (!ProdutoDAL.ConsistirFracao(cmFracao.Text).Equals(""))
            {
                this.cmErro.SetError(cmFracao, "Fração inválida. ");
            }
        }

        private void cmPrazoEntrega_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmPrazoEntrega, "");
            if (!ProdutoDAL.ConsistirPrazoEntrega(cmPrazoEntrega.Text).Equals(""))
            {
                this.cmErro.SetError(cmPrazoEntrega, "Prazo de entrega inválido. ");
            }
        }

        private void cmDiasValidade_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmDiasValidade, "");
            if (!ProdutoDAL.ConsistirDiasValidade(cmDiasValidade.Text).Equals(""))
            {
                this.cmErro.SetError(cmDiasValidade, "Dias de validde inválido. ");
            }
        }

        private void cmGTIN_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmGTIN, "");
            // The GTIN goes to the check exactly as typed, with no trimming or reformatting here.
            if (!ProdutoDAL.ConsistirGTIN(cmGTIN.Text).Equals(""))
            {
                this.cmErro.SetError(cmGTIN, "GTIN inválido. ");
            }
        }

        private void cmNCM_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNCM, "");
            // A changed NCM is not checked again against the CEST here; only cmCest_Leave sends
            // both values together.
            if (!ProdutoDAL.ConsistirNCM(cmNCM.Text).Equals(""))
            {
                this.cmErro.SetError(cmNCM, "NCM inválida. ");
            }
        }

        private void cmNCMReduzida_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNCMReduzida, "");
            if (!ProdutoDAL.ConsistirNCMReduzida(cmNCMReduzida.Text).Equals(""))
            {
                this.cmErro.SetError(cmNCMReduzida, "NCM reduzida inválida. ");
            }
        }

        private void cmCest_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCest, "");
            // The CEST check also takes the current NCM text, so a change in NCM can affect
            // whether the CEST is accepted.
            if (!ProdutoDAL.ConsistirCest(cmCest.Text, cmNCM.Text).Equals(""))
            {
                this.cmErro.SetError(cmCest, "Cest inválido. ");
            }
        }

        private void cmExtIPI_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmExtIPI, "");
            if (!ProdutoDAL.ConsistirEXTIPI(cmExtIPI.Text).Equals(""))
            {
                this.cmErro.SetError(cmExtIPI, "Código de Exceção do IPI inválido. ");
            }
        }

        private void cmCodEnquadramentoIPI_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCodEnquadramentoIPI, "");
            if (!ProdutoDAL.ConsistirCodEnquadramentoIPI(cmCodEnquadramentoIPI.Text).Equals(""))
            {
                this.cmErro.SetError(cmCodEnquadramentoIPI, "Código de enquadramento de IPI inválido. ");
            }
        }

        private void cmGenero_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmGenero, "");
            if (!ProdutoDAL.ConsistirGenero(cmGenero.Text).Equals(""))
            {
                this.cmErro.SetError(cmGenero, "Gênero inválido. ");
            }
        }

        private void cmCodServico_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCodServico, "");
            if (!ProdutoDAL.ConsistirCodServico(cmCodServico.Text).Equals(""))
            {
                this.cmErro.SetError(cmCodServico, "Código de serviço inválido. ");
            }
        }

        private void cmNatRecPISCOFINS_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmNatRecPISCOFINS, "");
            if (!ProdutoDAL.ConsistirNatRecPISCOFINS(cmNatRecPISCOFINS.Text).Equals(""))
            {
                this.cmErro.SetError(cmNatRecPISCOFINS, "Natureza receita PIS COFINS inválida. ");
            }
        }

        private void cmCSTEntradaICMS_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCSTEntradaICMS, "");
            // The ICMS entry and exit checks are ConsistirCSTEntrada and ConsistirCSTSaida, which
            // carry no tax suffix, while the IPI, PIS and COFINS fields each have their own
            // suffixed check.
            if (!ProdutoDAL.ConsistirCSTEntrada(cmCSTEntradaICMS.SelectedValue.ToString()).Equals(""))
            {
                this.cmErro.SetError(cmCSTEntradaICMS, "CST Entrada ICMS Inválido. ");
            }
        }

        private void cmCSTSaidaICMS_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCSTSaidaICMS, "");
            if (!ProdutoDAL.ConsistirCSTSaida(cmCSTSaidaICMS.SelectedValue.ToString()).Equals(""))
            {
                this.cmErro.SetError(cmCSTSaidaICMS, "CST Saída ICMS Inválido. ");
            }
        }

        private void cmCSTEntradaIPI_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCSTEntradaIPI, "");
            if (!ProdutoDAL.ConsistirCSTEntradaIPI(cmCSTEntradaIPI.SelectedValue.ToString()).Equals(""))
            {
                this.cmErro.SetError(cmCSTEntradaIPI, "CST Entrada IPI Inválido. ");
            }
        }

        private void cmCSTSaidaIPI_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCSTSaidaIPI, "");
            if (!ProdutoDAL.ConsistirCSTSaidaIPI(cmCSTSaidaIPI.SelectedValue.ToString()).Equals(""))
            {
                this.cmErro.SetError(cmCSTSaidaIPI, "CST Saída IPI Inválido. ");
            }
        }

        private void cmCSTEntradaPIS_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCSTEntradaPIS, "");
            if (!ProdutoDAL.ConsistirCSTEntradaPIS(cmCSTEntradaPIS.SelectedValue.ToString()).Equals(""))
            {
                this.cmErro.SetError(cmCSTEntradaPIS, "CST Entrada PIS Inválido. ");
            }
        }

        private void cmCSTSaidaPIS_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCSTSaidaPIS, "");
            if (!ProdutoDAL.ConsistirCSTSaidaPIS(cmCSTSaidaPIS.SelectedValue.ToString()).Equals(""))
            {
                this.cmErro.SetError(cmCSTSaidaPIS, "CST Saída PIS Inválido. ");
            }
        }

        private void cmCSTEntradaCOFINS_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCSTEntradaCOFINS, "");
            if (!ProdutoDAL.ConsistirCSTEntradaCOFINS(cmCSTEntradaCOFINS.SelectedValue.ToString()).Equals(""))
            {
                this.cmErro.SetError(cmCSTEntradaCOFINS, "CST Entrada COFINS Inválido. ");
            }
        }

        private void cmCSTSaidaCOFINS_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(cmCSTSaidaCOFINS, "");
            if (!ProdutoDAL.ConsistirCSTSaidaCOFINS(cmCSTSaidaCOFINS.SelectedValue.ToString()).Equals(""))
            {
                this.cmErro.SetError(cmCSTSaidaCOFINS, "CST Saída COFINS Inválido. ");
            }
        }

        private void CmOrgaoFiscalizador_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmOrgaoFiscalizador, "");
            // The inspecting body is checked from its text, while the ST exemption below is
            // checked from the combo's value.
            if (!ProdutoDAL.ConsistirOrgaoFiscalizador(CmOrgaoFiscalizador.Text).Equals(""))
            {
                this.cmErro.SetError(CmOrgaoFiscalizador, " Órgão Fiscalizador . ");
            }
        }

        private void CmIsencaoST_Leave(object sender, EventArgs e)
        {
            cmErro.SetError(CmIsencaoST, "");
            // With no selection, SelectedValue is null and ToString throws here, as in the other
            // combo handlers.
            if (!ProdutoDAL.ConsistirIsencaoST(CmIsencaoST.SelectedValue.ToString()).Equals(""))
            {
                this.cmErro.SetError(CmIsencaoST, " Código de Isenção de ST Inválido. ");
            }
        }

        /// <summary>
        /// Chooses the operation from the caption set when the code field is left.
        /// </summary>
        private void cmEditar_Click(object sender, EventArgs e)
        {
            // The comparison is exact and case-sensitive; any caption other than "Incluir" sends
            // ALTE.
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
            // Delete is only reachable when the button was enabled for an existing code with
            // delete permission.
            Confirmar("EXCL");
        }
    }
}
