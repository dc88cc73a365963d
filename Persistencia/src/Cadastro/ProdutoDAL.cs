/*
 * Reads, validates, inserts, updates and deletes product rows in SQL Server, and moves their stock
 * balances. Every product read goes through one column list (Campos) and one row mapper
 * (Carregar). A column added to Produtos therefore has to be added there, in Parametros, and in
 * the insert and update texts. Incluir and Alterar first run all field checks in
 * Consistir(Produto), then check the code, and only then open a ReadCommitted TransactionScope
 * with a 60-second timeout that also covers the LogDAL entry. Atualizar moves balances for each
 * item of a note. The Agregar methods fill a product's child lists by its Seq, so they need a
 * product that has already been read.
 */
using System;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Cadastro;

namespace Persistencia.Cadastro
{
    /// <summary>
    /// Data access for products (table Produtos), with the per-branch balances (ProdutosFiliais),
    /// the alternative codes (Alternativos) and the tax settings (Tributacao) that hang off a
    /// product's Seq. Every method opens its own connection from Parametro.Conexao; an empty
    /// string means success.
    /// </summary>
    public class ProdutoDAL
    {
        /// <summary>
        /// Column list shared by Ler and LerCodigo.
        /// </summary>
        private static string Campos()
        {
            // Each appended piece begins and ends with a space, so joining pieces never glues two
            // column names together. Estatus is aliased as Status because Carregar reads the
            // column by that name. The string is rebuilt on every call.
            string campos = "";
            campos += " Produtos.Seq, Produtos.Codigo, Produtos.Nome, Produtos.NomeExtra, Produtos.Unidade, ";
            campos += " Produtos.Fornecedor, Produtos.Marca, Produtos.PrazoEntrega, Produtos.Peso, ";
            campos += " Produtos.PesoBruto, Produtos.Volume, Produtos.PrecoVenda1, Produtos.PrecoVenda2, ";
            campos += " Produtos.PrecoVenda3, Produtos.PrecoVenda4, Produtos.MesmoPreco, Produtos.Grupo, ";
            campos += " Produtos.Subgrupo, Produtos.Familia, Produtos.GrupoImposto, Produtos.GrupoPreco, ";
            campos += " Produtos.NCM, Produtos.NCMReduzida, Produtos.CSTEntrada, Produtos.CSTSaida, ";
            campos += " Produtos.CSTEntradaIPI, Produtos.CSTSaidaIPI, Produtos.CSTEntradaPIS, ";
            campos += " Produtos.CSTSaidaPIS, Produtos.CSTEntradaCOFINS, Produtos.CSTSaidaCOFINS, ";
            campos += " Produtos.CSTICMSCupom, Produtos.CSTPISCupom, Produtos.Natureza, Produtos.Estocavel, ";
            campos += " Produtos.Grade, Produtos.Serie, Produtos.Lote, Produtos.Pecas, Produtos.Pesavel, ";
            campos += " Produtos.WMS, Produtos.Peps, Produtos.Estatus as Status, Produtos.Tipo, ";
            campos += " Produtos.Texto, Produtos.Fracao, Produtos.GTIN, Produtos.ExtIPI, Produtos.Genero, ";
            campos += " Produtos.IsencaoST, Produtos.OrgaoFiscalizador, Produtos.CodServico, ";
            campos += " Produtos.CodEnquadramentoIPI, Produtos.DiasValidade, Produtos.QPorEmbalagem, ";
            campos += " Produtos.NatRecPISCOFINS, Produtos.Cest, Produtos.Saldo, Produtos.CustoMedio ";
            return campos;
        }

        /// <summary>
        /// Maps one reader row onto local by column name, so any query that feeds it must select
        /// every column Campos lists. Extra columns do no harm, as in Ler's alternative-code query.
        /// A null column becomes "" through ToString, which decimal.Parse rejects, so a null
        /// numeric column throws here; Ler and LerCodigo catch that and re-throw it as a read
        /// failure.
        /// </summary>
        private static void Carregar(SqlDataReader dr, Produto local)
        {
            // Only the key-like fields (Seq, Codigo, Unidade, Natureza, Status, Tipo) are trimmed;
            // names, texts and tax codes keep any padding the column returns.
            local.Seq = dr["Seq"].ToString().Trim();
            local.Codigo = dr["Codigo"].ToString().Trim();
            local.Nome = dr["Nome"].ToString();
            local.NomeExtra = dr["NomeExtra"].ToString();
            local.Unidade = dr["Unidade"].ToString().Trim();
            local.CodFornecedor = dr["Fornecedor"].ToString();
            local.CodMarca = dr["Marca"].ToString();
            local.PrazoEntrega = decimal.Parse(dr["PrazoEntrega"].ToString());
            local.Peso = decimal.Parse(dr["Peso"].ToString());
            local.PesoBruto = decimal.Parse(dr["PesoBruto"].ToString());
            local.Volume = decimal.Parse(dr["Volume"].ToString());
            local.PrecoVenda1 = decimal.Parse(dr["PrecoVenda1"].ToString());
            local.PrecoVenda2 = decimal.Parse(dr["PrecoVenda2"].ToString());
            local.PrecoVenda3 = decimal.Parse(dr["PrecoVenda3"].ToString());
            local.PrecoVenda4 = decimal.Parse(dr["PrecoVenda4"].ToString());
            local.CodMesmoPreco = dr["MesmoPreco"].ToString();
            // Only Codigo is written on Grupo, Subgrupo, Familia, GrupoImposto, GrupoPreco and
            // NCM, so those objects must already exist on local; a null one raises
            // NullReferenceException here.
            local.Grupo.Codigo = dr["Grupo"].ToString();
            local.Subgrupo.Codigo = dr["Subgrupo"].ToString();
            local.Familia.Codigo = dr["Familia"].ToString();
            local.GrupoImposto.Codigo = dr["GrupoImposto"].ToString();
            local.GrupoPreco.Codigo = dr["GrupoPreco"].ToString();
            local.NCM.Codigo = dr["NCM"].ToString();
            local.NCM.CodigoResumido = dr["NCMReduzida"].ToString();
            local.CodCSTEntrada = dr["CSTEntrada"].ToString();
            local.CodCSTSaida = dr["CSTSaida"].ToString();
            local.CodCSTEntradaIPI = dr["CSTEntradaIPI"].ToString();
            local.CodCSTSaidaIPI = dr["CSTSaidaIPI"].ToString();
            local.CodCSTEntradaPIS = dr["CSTEntradaPIS"].ToString();
            local.CodCSTSaidaPIS = dr["CSTSaidaPIS"].ToString();
            local.CodCSTEntradaCOFINS = dr["CSTEntradaCOFINS"].ToString();
            local.CodCSTSaidaCOFINS = dr["CSTSaidaCOFINS"].ToString();
            local.CodCSTICMSCupom = dr["CSTICMSCupom"].ToString();
            local.CodCSTPISCupom = dr["CSTPISCupom"].ToString();
            local.Natureza = dr["Natureza"].ToString().Trim();
            local.Estocavel = dr["Estocavel"].ToString();
            local.Grade = dr["Grade"].ToString();
            local.Serie = dr["Serie"].ToString();
            local.Lote = dr["Lote"].ToString();
            local.Pecas = dr["Pecas"].ToString();
            local.Pesavel = dr["Pesavel"].ToString();
            local.WMS = dr["WMS"].ToString();
            local.Peps = dr["Peps"].ToString();
            local.Status = dr["Status"].ToString().Trim();
            local.Tipo = dr["Tipo"].ToString().Trim();
            local.Texto = dr["Texto"].ToString();
            local.Fracao = decimal.Parse(dr["Fracao"].ToString());
            local.GTIN = dr["GTIN"].ToString();
            local.ExtIPI = dr["ExtIPI"].ToString();
            local.Genero = dr["Genero"].ToString();
            local.IsencaoST = dr["IsencaoST"].ToString();
            local.OrgaoFiscalizador = dr["OrgaoFiscalizador"].ToString();
            local.CodServico = dr["CodServico"].ToString();
            local.CodEnquadramentoIPI = dr["CodEnquadramentoIPI"].ToString();
            local.DiasValidade = decimal.Parse(dr["DiasValidade"].ToString());
            local.QPorEmbalagem = decimal.Parse(dr["QPorEmbalagem"].ToString());
            local.NatRecPISCOFINS = dr["NatRecPISCOFINS"].ToString();
            local.CodCest = dr["Cest"].ToString();
            local.Saldo = decimal.Parse(dr["Saldo"].ToString());
            local.CustoMedio = decimal.Parse(dr["CustoMedio"].ToString());
            // Joins the three trimmed category codes with colons; for example Grupo "01 ",
            // Subgrupo "02" and Familia "003" give "01:02:003".
            local.Categoria = local.Grupo.Codigo.Trim() + ":" + local.Subgrupo.Codigo.Trim() + ":" + local.Familia.Codigo.Trim();
            // The Principal copies keep the product's own name, code and unit. Ler can later
            // overwrite Codigo with an alternative code, but these copies still hold the product's
            // values.
            local.NomePrincipal = local.Nome;
            local.CodigoPrincipal = local.Codigo;
            local.UnidadePrincipal = local.Unidade;
        }

        /// <summary>
        /// //LER////////////////////////////////////////////////////////////////////
        /// With Seq filled the product is read by Seq. With Seq blank it is read by Codigo as an
        /// alternative code (table Alternativos); Alternativo then holds that code's unit and
        /// proportion and Codigo keeps the alternative code.
        /// </summary>
        public static string Ler(Produto local)
        {
            // Stays "" when a row is found; otherwise it becomes the not-found message. Exceptions
            // are used only for real failures.
            string retorno = "";
            SqlDataReader dr = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cmd = cn.CreateCommand();
                cmd.Connection = cn;
                try
                {
                    // This runs inside the try, so a null Seq throws here and surfaces as the
                    // wrapped read-failure exception, not as a not-found message.
                    bool porSeq = !local.Seq.Trim().Equals("");
                    // Because of top 1 the read loop runs at most once. If one alternative code
                    // sits on several Alternativos rows, only one of them is used, and the query
                    // does not fix which.
                    string sql = " select top 1 " + Campos();
                    if (porSeq)
                    {
                        sql += " from Produtos where Produtos.Seq = @Seq ";
                        cmd.Parameters.Add(new SqlParameter("@Seq", local.Seq.Trim()));
                    }
                    else
                    {
                        // The Alternativos columns are aliased with an Alt prefix because Codigo,
                        // Nome, Unidade and Tipo also exist in Produtos, and Carregar must read
                        // the product's own values under those names.
                        sql += " , Alternativos.Codigo as AltCodigo, Alternativos.Nome as AltNome, ";
                        sql += " Alternativos.Unidade as AltUnidade, Alternativos.Tipo as AltTipo, ";
                        sql += " Alternativos.TipoProporcao as AltTipoProporcao, Alternativos.Proporcao as AltProporcao, ";
                        sql += " Alternativos.PrecoBase as AltPrecoBase, Alternativos.ProporcaoPreco as AltProporcaoPreco ";
                        // Old-style comma join: the link from Alternativos.SeqProduto to
                        // Produtos.Seq is made in the where clause, so a code whose product row is
                        // gone finds nothing.
                        sql += " from Alternativos, Produtos ";
                        sql += " where Alternativos.Codigo = @Codigo ";
                        sql += "   and Produtos.Seq = Alternativos.SeqProduto ";
                        cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo.Trim()));
                    }
                    cmd.CommandText = sql;
                    dr = cmd.ExecuteReader();
                    bool achou = false;
                    while (dr.Read())
                    {
                        achou = true;
                        Carregar(dr, local);
                        local.Alternativo.SeqProduto = local.Seq;
                        local.Alternativo.CodProduto = local.Codigo;
                        local.Alternativo.ProdutoNome = local.Nome;
                        if (porSeq)
                        {
                            // When read by Seq, the Alternativo simply mirrors the product's own
                            // code, name and unit. Its Tipo, proportions and PrecoBase are left as
                            // they already were on local.
                            local.Alternativo.Codigo = local.Codigo;
                            local.Alternativo.Nome = local.Nome;
                            local.Alternativo.Unidade = local.Unidade;
                        }
                        else
                        {
                            local.Codigo = dr["AltCodigo"].ToString().Trim();
                            local.Alternativo.Codigo = local.Codigo;
                            local.Alternativo.Nome = dr["AltNome"].ToString();
                            local.Alternativo.Unidade = dr["AltUnidade"].ToString().Trim();
                            local.Alternativo.Tipo = dr["AltTipo"].ToString().Trim();
                            local.Alternativo.TipoProporcao = dr["AltTipoProporcao"].ToString().Trim();
                            local.Alternativo.Proporcao = decimal.Parse(dr["AltProporcao"].ToString());
                            local.Alternativo.PrecoBase = dr["AltPrecoBase"].ToString().Trim();
                            local.Alternativo.ProporcaoPreco = decimal.Parse(dr["AltProporcaoPreco"].ToString());
                        }
                    }
                    // When nothing is found Carregar never ran, so local still holds the key that
                    // was searched and the message quotes it.
                    if (!achou)
                    {
                        retorno = "Não existe o produto " + (porSeq ? local.Seq : local.Codigo);
                    }
                }
                catch (Exception er)
                {
                    // Any failure is wrapped, including a failed open key, a parse error or a SQL
                    // error. Only the inner exception's message text is carried into the new
                    // exception.
                    throw new Exception("ProdutoDAL - Falha na leitura de produto. \n" + er.Message);
                }
                finally
                {
                    // The reader is closed before the connection; the enclosing using disposes the
                    // connection again, which is harmless.
                    if (dr != null) dr.Close();
                    if (cn != null) cn.Close();
                }
                return retorno;
            }
        }

        /// <summary>
        /// Reads the product by its own code (Produtos.Codigo), as the product screen does.
        /// </summary>
        public static string LerCodigo(Produto local)
        {
            string retorno = "";
            SqlDataReader dr = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cmd = cn.CreateCommand();
                cmd.Connection = cn;
                try
                {
                    // Looks up Produtos.Codigo directly and never touches Alternativos. An
                    // alternative code therefore is not found here, and the Alternativo fields of
                    // local are left untouched.
                    cmd.CommandText = " select top 1 " + Campos() + " from Produtos where Produtos.Codigo = @Codigo ";
                    cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo.Trim()));
                    dr = cmd.ExecuteReader();
                    bool achou = false;
                    while (dr.Read())
                    {
                        achou = true;
                        Carregar(dr, local);
                    }
                    if (!achou)
                    {
                        retorno = "Não existe o produto " + local.Codigo;
                    }
                }
                catch (Exception er)
                {
                    throw new Exception("ProdutoDAL - Falha na leitura de produto. \n" + er.Message);
                }
                finally
                {
                    if (dr != null) dr.Close();
                    if (cn != null) cn.Close();
                }
                return retorno;
            }
        }

        /// <summary>
        /// //CONSISTIR////////////////////////////////////////////////////////////////////
        /// "" when a product with this code exists.
        /// </summary>
        public static string Consistir(string codigo)
        {
            // The sense is inverted compared with an error check: "" means the code exists.
            // Incluir reads "" as "code already taken", while Alterar and ConsistirMesmoPreco read
            // it as "code is on file".
            return Contar(" select count(*) from Produtos where Codigo = @Chave ", codigo, "Não existe o produto.");
        }

        /// <summary>
        /// "" when a product with this Seq exists.
        /// </summary>
        public static string ConsistirSeq(string seq)
        {
            return Contar(" select count(*) from Produtos where Seq = @Chave ", seq, "Não existe o produto.");
        }

        private static string Contar(string sql, string chave, string mensagem)
        {
            string retorno = "";
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cmd = cn.CreateCommand();
                cmd.Connection = cn;
                try
                {
                    cmd.CommandText = sql;
                    // Prefixing "" turns a null key into "", so Trim cannot throw; a null key then
                    // counts rows whose key is empty.
                    cmd.Parameters.Add(new SqlParameter("@Chave", ("" + chave).Trim()));
                    // count(*) comes back from SQL Server as int, which is why the direct unboxing
                    // cast works.
                    int qtd = (int)cmd.ExecuteScalar();
                    if (qtd == 0)
                    {
                        retorno = mensagem;
                    }
                }
                catch (Exception er)
                {
                    throw new Exception("ProdutoDAL - Falha na consistência de produto. \n" + er.Message);
                }
                finally
                {
                    if (cn != null) cn.Close();
                }
                return retorno;
            }
        }

        /// <summary>
        /// //INCLUIR/////////////////////////////////////////////////////////////
        /// Inserts the product under the next Seq, with its principal code in Alternativos so
        /// that the product can be read by code elsewhere.
        /// </summary>
        public static string Incluir(Produto local)
        {
            // Field checks come first. A product with bad fields gets the full list of field
            // messages before the duplicate-code check is even made.
            string retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                return retorno;
            }
            // "" from Consistir(string) means the code is already taken.
            if (Consistir(local.Codigo).Equals(""))
            {
                return "Já existe o produto.";
            }
            // With TransactionScopeOption.Required, this scope joins the caller's ambient
            // transaction when there is one; otherwise it starts its own, limited to 60 seconds.
            TransactionOptions opcoes = new TransactionOptions();
            opcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            opcoes.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, opcoes))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            // updlock with holdlock keeps the read range locked until the scope
                            // ends. Two concurrent inserts then cannot both read the same maximum
                            // Seq. The coalesce returns twelve zeros for an empty table.
                            cmd.CommandText = " select coalesce(max(Seq), '000000000000') as Seq from Produtos with (updlock, holdlock) ";
                            string seq = cmd.ExecuteScalar().ToString().Trim();
                            // Covers a Seq column that holds a blank value, so
                            // Servico.Util.Aproximar still gets the twelve-zero string.
                            if (seq.Equals("")) seq = "000000000000";
                            // Any Seq the caller placed on local is replaced. The new value is set
                            // before the insert, so it stays on local even when a later step
                            // throws.
                            local.Seq = Servico.Util.Aproximar(seq);

                            string sql = "";
                            sql += " insert into Produtos ( ";
                            sql += " Empresa, Seq, Codigo, Nome, NomeExtra, Unidade, Fornecedor, Marca, PrazoEntrega, ";
                            sql += " Peso, PesoBruto, Volume, PrecoVenda1, PrecoVenda2, PrecoVenda3, PrecoVenda4, ";
                            sql += " MesmoPreco, Grupo, Subgrupo, Familia, GrupoImposto, GrupoPreco, NCM, NCMReduzida, ";
                            sql += " CSTEntrada, CSTSaida, CSTEntradaIPI, CSTSaidaIPI, CSTEntradaPIS, CSTSaidaPIS, ";
                            sql += " CSTEntradaCOFINS, CSTSaidaCOFINS, CSTICMSCupom, CSTPISCupom, Natureza, Estocavel, ";
                            sql += " Grade, Serie, Lote, Pecas, Pesavel, WMS, Peps, Estatus, Tipo, Texto, Fracao, GTIN, ";
                            sql += " ExtIPI, Genero, IsencaoST, OrgaoFiscalizador, CodServico, CodEnquadramentoIPI, ";
                            sql += " DiasValidade, QPorEmbalagem, NatRecPISCOFINS, Cest, Saldo, CustoMedio, Edicao, ";
                            sql += " Operador ";
                            sql += " ) Values ( ";
                            // Empresa is written as the literal '001'. Saldo and CustoMedio are
                            // written as 0 further down; only Atualizar moves the balance
                            // afterwards.
                            sql += " '001', @Seq, @Codigo, @Nome, @NomeExtra, @Unidade, @Fornecedor, @Marca, ";
                            sql += " @PrazoEntrega, @Peso, @PesoBruto, @Volume, @PrecoVenda1, @PrecoVenda2, @PrecoVenda3, ";
                            sql += " @PrecoVenda4, @MesmoPreco, @Grupo, @Subgrupo, @Familia, @GrupoImposto, @GrupoPreco, ";
                            sql += " @NCM, @NCMReduzida, @CSTEntrada, @CSTSaida, @CSTEntradaIPI, @CSTSaidaIPI, ";
                            sql += " @CSTEntradaPIS, @CSTSaidaPIS, @CSTEntradaCOFINS, @CSTSaidaCOFINS, @CSTICMSCupom, ";
                            sql += " @CSTPISCupom, @Natureza, @Estocavel, @Grade, @Serie, @Lote, @Pecas, @Pesavel, @WMS, ";
                            sql += " @Peps, @Estatus, @Tipo, @Texto, @Fracao, @GTIN, @ExtIPI, @Genero, @IsencaoST, ";
                            sql += " @OrgaoFiscalizador, @CodServico, @CodEnquadramentoIPI, @DiasValidade, @QPorEmbalagem, ";
                            sql += " @NatRecPISCOFINS, @Cest, 0, 0, @Edicao, @Operador ";
                            sql += " ) ";
                            cmd.CommandText = sql;
                            // Parametros clears the parameter list first, so @Seq has to be added
                            // after it and not before.
                            Parametros(cmd, local);
                            cmd.Parameters.Add(new SqlParameter("@Seq", local.Seq));
                            cmd.ExecuteNonQuery();

                            // Código principal
                            sql = "";
                            // This insert reuses the parameters still on cmd from the Produtos
                            // insert (@Codigo, @Seq, @Nome, @Unidade, @GTIN, @Edicao, @Operador).
                            // Clearing cmd.Parameters between the two inserts would make this
                            // statement fail.
                            sql += " insert into Alternativos ( ";
                            sql += " Empresa, Codigo, SeqProduto, Nome, Unidade, Tipo, TipoProporcao, Proporcao, PrecoBase, ";
                            sql += " ProporcaoPreco, Grade1, Grade2, Grade3, VaiParaPDV, VaiParaPalm, VaiParaECommerce, GTIN, ";
                            sql += " Edicao, Operador ";
                            sql += " ) Values ( ";
                            // The principal code is stored with Tipo 'PRC', TipoProporcao 'F',
                            // Proporcao 1, PrecoBase 'PV1' and ProporcaoPreco 1. It is marked 'S'
                            // for PDV, Palm and ECommerce. AgregarCodigos relies on 'PRC' to list
                            // this row first.
                            sql += " '001', @Codigo, @Seq, @Nome, @Unidade, 'PRC', 'F', 1, 'PV1', ";
                            sql += " 1, '', '', '', 'S', 'S', 'S', @GTIN, ";
                            sql += " @Edicao, @Operador ";
                            sql += " ) ";
                            cmd.CommandText = sql;
                            cmd.ExecuteNonQuery();

                            // The log call comes before Complete. If it throws, the scope is
                            // disposed uncompleted and both inserts on this connection are rolled
                            // back.
                            LogDAL.Incluir(Comum.CodOperador, "Produto", local.Seq, "INCL", local.Codigo);
                            // Complete only marks the scope; the commit happens when the using
                            // block disposes it, or later in the caller's transaction if this
                            // scope joined one.
                            scope.Complete();
                        }
                        catch (Exception er)
                        {
                            // Wrapping keeps only the inner message. Because the throw happens
                            // before Complete, nothing from this call is kept.
                            throw new Exception("ProdutoDAL - Falha na inclusão de produto. \n" + er.Message);
                        }
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// //ALTERAR///////////////////////////////////////////////////////////////////////////
        /// Updates the product found by its code; the balance and average cost are left to
        /// Atualizar.
        /// </summary>
        public static string Alterar(Produto local)
        {
            // Same two-stage check as Incluir. Here the code must already exist, because the
            // update finds its row by code.
            string retorno = Consistir(local);
            if (!retorno.Equals(""))
            {
                return retorno;
            }
            if (!Consistir(local.Codigo).Equals(""))
            {
                return "Não existe o produto.";
            }
            TransactionOptions opcoes = new TransactionOptions();
            opcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            opcoes.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, opcoes))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            string sql = "";
                            // Seq, Empresa, Saldo and CustoMedio are not in the set list, so an
                            // edit never changes the key, the company or the stock figures.
                            sql += " update Produtos set ";
                            sql += " Codigo = @Codigo, Nome = @Nome, NomeExtra = @NomeExtra, Unidade = @Unidade, ";
                            sql += " Fornecedor = @Fornecedor, Marca = @Marca, PrazoEntrega = @PrazoEntrega, Peso = @Peso, ";
                            sql += " PesoBruto = @PesoBruto, Volume = @Volume, PrecoVenda1 = @PrecoVenda1, ";
                            sql += " PrecoVenda2 = @PrecoVenda2, PrecoVenda3 = @PrecoVenda3, PrecoVenda4 = @PrecoVenda4, ";
                            sql += " MesmoPreco = @MesmoPreco, Grupo = @Grupo, Subgrupo = @Subgrupo, Familia = @Familia, ";
                            sql += " GrupoImposto = @GrupoImposto, GrupoPreco = @GrupoPreco, NCM = @NCM, ";
                            sql += " NCMReduzida = @NCMReduzida, CSTEntrada = @CSTEntrada, CSTSaida = @CSTSaida, ";
                            sql += " CSTEntradaIPI = @CSTEntradaIPI, CSTSaidaIPI = @CSTSaidaIPI, ";
                            sql += " CSTEntradaPIS = @CSTEntradaPIS, CSTSaidaPIS = @CSTSaidaPIS, ";
                            sql += " CSTEntradaCOFINS = @CSTEntradaCOFINS, CSTSaidaCOFINS = @CSTSaidaCOFINS, ";
                            sql += " CSTICMSCupom = @CSTICMSCupom, CSTPISCupom = @CSTPISCupom, Natureza = @Natureza, ";
                            sql += " Estocavel = @Estocavel, Grade = @Grade, Serie = @Serie, Lote = @Lote, Pecas = @Pecas, ";
                            sql += " Pesavel = @Pesavel, WMS = @WMS, Peps = @Peps, Estatus = @Estatus, Tipo = @Tipo, ";
                            sql += " Texto = @Texto, Fracao = @Fracao, GTIN = @GTIN, ExtIPI = @ExtIPI, Genero = @Genero, ";
                            sql += " IsencaoST = @IsencaoST, OrgaoFiscalizador = @OrgaoFiscalizador, ";
                            sql += " CodServico = @CodServico, CodEnquadramentoIPI = @CodEnquadramentoIPI, ";
                            sql += " DiasValidade = @DiasValidade, QPorEmbalagem = @QPorEmbalagem, ";
                            sql += " NatRecPISCOFINS = @NatRecPISCOFINS, Cest = @Cest, Edicao = @Edicao, ";
                            sql += " Operador = @Operador ";
                            // The same @Codigo value is both assigned and used as the filter, so
                            // the code itself cannot change through this method. Giving a
                            // different code only makes the earlier check report the product as
                            // missing.
                            sql += " where Codigo = @Codigo ";
                            cmd.CommandText = sql;
                            Parametros(cmd, local);
                            cmd.ExecuteNonQuery();
                            // local.Seq is logged as the caller holds it; this method does not
                            // read it back from the table.
                            LogDAL.Incluir(Comum.CodOperador, "Produto", local.Seq, "ALTE", local.Codigo);
                            scope.Complete();
                        }
                        catch (Exception er)
                        {
                            throw new Exception("ProdutoDAL - Falha na alteração de produto. \n" + er.Message);
                        }
                        return "";
                    }
                }
            }
        }

        private static void Parametros(SqlCommand cmd, Produto local)
        {
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@Codigo", local.Codigo));
            cmd.Parameters.Add(new SqlParameter("@Nome", local.Nome));
            cmd.Parameters.Add(new SqlParameter("@NomeExtra", local.NomeExtra));
            cmd.Parameters.Add(new SqlParameter("@Unidade", local.Unidade));
            cmd.Parameters.Add(new SqlParameter("@Fornecedor", local.CodFornecedor));
            cmd.Parameters.Add(new SqlParameter("@Marca", local.CodMarca));
            cmd.Parameters.Add(new SqlParameter("@PrazoEntrega", local.PrazoEntrega));
            cmd.Parameters.Add(new SqlParameter("@Peso", local.Peso));
            cmd.Parameters.Add(new SqlParameter("@PesoBruto", local.PesoBruto));
            cmd.Parameters.Add(new SqlParameter("@Volume", local.Volume));
            cmd.Parameters.Add(new SqlParameter("@PrecoVenda1", local.PrecoVenda1));
            cmd.Parameters.Add(new SqlParameter("@PrecoVenda2", local.PrecoVenda2));
            cmd.Parameters.Add(new SqlParameter("@PrecoVenda3", local.PrecoVenda3));
            cmd.Parameters.Add(new SqlParameter("@PrecoVenda4", local.PrecoVenda4));
            cmd.Parameters.Add(new SqlParameter("@MesmoPreco", local.CodMesmoPreco));
            cmd.Parameters.Add(new SqlParameter("@Grupo", local.Grupo.Codigo));
            cmd.Parameters.Add(new SqlParameter("@Subgrupo", local.Subgrupo.Codigo));
            cmd.Parameters.Add(new SqlParameter("@Familia", local.Familia.Codigo));
            cmd.Parameters.Add(new SqlParameter("@GrupoImposto", local.GrupoImposto.Codigo));
            cmd.Parameters.Add(new SqlParameter("@GrupoPreco", local.GrupoPreco.Codigo));
            cmd.Parameters.Add(new SqlParameter("@NCM", local.NCM.Codigo));
            cmd.Parameters.Add(new SqlParameter("@NCMReduzida", local.NCM.CodigoResumido));
            cmd.Parameters.Add(new SqlParameter("@CSTEntrada", local.CodCSTEntrada));
            cmd.Parameters.Add(new SqlParameter("@CSTSaida", local.CodCSTSaida));
            cmd.Parameters.Add(new SqlParameter("@CSTEntradaIPI", local.CodCSTEntradaIPI));
            cmd.Parameters.Add(new SqlParameter("@CSTSaidaIPI", local.CodCSTSaidaIPI));
            cmd.Parameters.Add(new SqlParameter("@CSTEntradaPIS", local.CodCSTEntradaPIS));
            cmd.Parameters.Add(new SqlParameter("@CSTSaidaPIS", local.CodCSTSaidaPIS));
            cmd.Parameters.Add(new SqlParameter("@CSTEntradaCOFINS", local.CodCSTEntradaCOFINS));
            cmd.Parameters.Add(new SqlParameter("@CSTSaidaCOFINS", local.CodCSTSaidaCOFINS));
            cmd.Parameters.Add(new SqlParameter("@CSTICMSCupom", local.CodCSTICMSCupom));
            cmd.Parameters.Add(new SqlParameter("@CSTPISCupom", local.CodCSTPISCupom));
            cmd.Parameters.Add(new SqlParameter("@Natureza", local.Natureza));
            cmd.Parameters.Add(new SqlParameter("@Estocavel", local.Estocavel));
            cmd.Parameters.Add(new SqlParameter("@Grade", local.Grade));
            cmd.Parameters.Add(new SqlParameter("@Serie", local.Serie));
            cmd.Parameters.Add(new SqlParameter("@Lote", local.Lote));
            cmd.Parameters.Add(new SqlParameter("@Pecas", local.Pecas));
            cmd.Parameters.Add(new SqlParameter("@Pesavel", local.Pesavel));
            cmd.Parameters.Add(new SqlParameter("@WMS", local.WMS));
            cmd.Parameters.Add(new SqlParameter("@Peps", local.Peps));
            // The model property Status feeds the table column Estatus, which is the reverse of
            // the alias used in Campos.
            cmd.Parameters.Add(new SqlParameter("@Estatus", local.Status));
            cmd.Parameters.Add(new SqlParameter("@Tipo", local.Tipo));
            cmd.Parameters.Add(new SqlParameter("@Texto", local.Texto));
            cmd.Parameters.Add(new SqlParameter("@Fracao", local.Fracao));
            cmd.Parameters.Add(new SqlParameter("@GTIN", local.GTIN));
            cmd.Parameters.Add(new SqlParameter("@ExtIPI", local.ExtIPI));
            cmd.Parameters.Add(new SqlParameter("@Genero", local.Genero));
            cmd.Parameters.Add(new SqlParameter("@IsencaoST", local.IsencaoST));
            cmd.Parameters.Add(new SqlParameter("@OrgaoFiscalizador", local.OrgaoFiscalizador));
            cmd.Parameters.Add(new SqlParameter("@CodServico", local.CodServico));
            cmd.Parameters.Add(new SqlParameter("@CodEnquadramentoIPI", local.CodEnquadramentoIPI));
            cmd.Parameters.Add(new SqlParameter("@DiasValidade", local.DiasValidade));
            cmd.Parameters.Add(new SqlParameter("@QPorEmbalagem", local.QPorEmbalagem));
            cmd.Parameters.Add(new SqlParameter("@NatRecPISCOFINS", local.NatRecPISCOFINS));
            cmd.Parameters.Add(new SqlParameter("@Cest", local.CodCest));
            // The edit stamp is a 16-character text built from the local clock down to hundredths
            // of a second. Atualizar writes the same format to ProdutosFiliais.
            cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
            // Prefixing "" sends an empty string when the operator code is null.
            cmd.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));
        }

        /// <summary>
        /// //EXCLUIR///////////////////////////////////////////////////////////////////////////
        /// Deletes the product found by its code, with its codes and branch balances.
        /// </summary>
        public static string Excluir(Produto local)
        {
            // Reads into a fresh Produto, so the caller's object is not changed. The row's Seq is
            // what the deletes use, because local may carry no Seq at all.
            Produto atual = new Produto();
            atual.Codigo = local.Codigo;
            if (!LerCodigo(atual).Equals(""))
            {
                return "Não existe o produto.";
            }
            TransactionOptions opcoes = new TransactionOptions();
            opcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            opcoes.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, opcoes))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            // One @Seq parameter serves all three delete statements, since only
                            // CommandText changes between them.
                            cmd.Parameters.Add(new SqlParameter("@Seq", atual.Seq));
                            // Codes and branch balances are removed before the Produtos row, all
                            // in one scope, so either all three deletes are kept or none are.
                            cmd.CommandText = " delete from Alternativos where SeqProduto = @Seq ";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = " delete from ProdutosFiliais where SeqProduto = @Seq ";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = " delete from Produtos where Seq = @Seq ";
                            cmd.ExecuteNonQuery();
                            LogDAL.Incluir(Comum.CodOperador, "Produto", atual.Seq, "EXCL", atual.Codigo);
                            scope.Complete();
                        }
                        catch (Exception er)
                        {
                            // The message names the product code the caller asked to delete.
                            throw new Exception("ProdutoDAL - Falha na exclusão de produto " + local.Codigo.Trim() + ". \n" + er.Message);
                        }
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Stock update asked by MVDAL.Incluir for each stocked item of a note: entries (Fato E..)
        /// add and exits (Fato S..) take away Quantidade x Proporcao from the product's balance and
        /// from its balance at the note's branch; exclusion or cancellation of the note reverses
        /// it. It runs inside the caller's transaction.
        /// </summary>
        public static string Atualizar(MV nota)
        {
            // Any Fato starting with "E" adds stock and every other Fato subtracts it. For
            // example, an "E" note with Operacao "INCL" gives +1, while an "S" note with Operacao
            // "CANC" gives -(-1) = +1, which restores the stock.
            decimal sinal = nota.Fato.StartsWith("E") ? 1 : -1;
            if (nota.Operacao.Equals("EXCL") || nota.Operacao.Equals("CANC")) sinal = -sinal;

            TransactionOptions opcoes = new TransactionOptions();
            opcoes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            opcoes.Timeout = TimeSpan.FromSeconds(60);
            // Required makes this scope join the caller's transaction. Its Complete alone does not
            // commit anything; the outer scope decides.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, opcoes))
            {
                using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
                {
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cn.Open();
                        try
                        {
                            foreach (NotaItem item in nota.Itens)
                            {
                                Produto produto = new Produto();
                                produto.Seq = item.Produto.Seq;
                                // Ler is given only a Seq, so it takes the by-Seq path on its own
                                // connection. Returning here skips Complete, and disposing an
                                // uncompleted scope aborts the transaction, including the
                                // caller's. Balance changes already made for earlier items are
                                // then not kept.
                                if (!Ler(produto).Equals("")) return "Produto inválido. " + item.Produto.Seq + Environment.NewLine;
                                // Only products whose Estocavel is exactly "S" move stock; any
                                // other value, including "s" or blank, is skipped.
                                if (!produto.Estocavel.Equals("S")) continue;

                                // A Proporcao of zero counts as 1. For example, an exit of 3 items
                                // with Proporcao 12 gives -1 × 3 × 12 = -36, while the same exit
                                // with Proporcao 0 gives -3.
                                decimal quantidade = sinal * item.Quantidade * (item.Proporcao == 0 ? 1 : item.Proporcao);
                                // cmd is reused for every item, so the parameters are cleared and
                                // rebuilt each time to avoid duplicate-name errors.
                                cmd.Parameters.Clear();
                                cmd.Parameters.Add(new SqlParameter("@Seq", produto.Seq));
                                cmd.Parameters.Add(new SqlParameter("@Filial", nota.Filial.Codigo));
                                cmd.Parameters.Add(new SqlParameter("@Quantidade", quantidade));
                                cmd.Parameters.Add(new SqlParameter("@Edicao", DateTime.Now.ToString("yyyyMMddHHmmssff")));
                                cmd.Parameters.Add(new SqlParameter("@Operador", "" + Comum.CodOperador));

                                // The product-wide balance moves for every note, whatever its
                                // branch. The branch row below moves by the same amount.
                                cmd.CommandText = " update Produtos set Saldo = Saldo + @Quantidade where Seq = @Seq ";
                                cmd.ExecuteNonQuery();

                                // Count first, then insert or update. A branch with no row yet
                                // starts at this movement's quantity; for example, a first exit of
                                // 5 creates a row with Saldo -5.
                                cmd.CommandText = " select count(*) from ProdutosFiliais where SeqProduto = @Seq and Filial = @Filial ";
                                if ((int)cmd.ExecuteScalar() == 0)
                                {
                                    cmd.CommandText = " insert into ProdutosFiliais (Empresa, SeqProduto, Filial, Saldo, Edicao, Operador) " +
                                                      " Values ('001', @Seq, @Filial, @Quantidade, @Edicao, @Operador) ";
                                }
                                else
                                {
                                    cmd.CommandText = " update ProdutosFiliais set Saldo = Saldo + @Quantidade, Edicao = @Edicao, Operador = @Operador " +
                                                      " where SeqProduto = @Seq and Filial = @Filial ";
                                }
                                cmd.ExecuteNonQuery();
                            }
                            // Reached only when every item went through. As with Incluir, the
                            // commit waits for the outer scope.
                            scope.Complete();
                        }
                        catch (Exception er)
                        {
                            throw new Exception("ProdutoDAL - Falha na atualização de saldo de produto. \n" + er.Message);
                        }
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Fills Saldos with the product's balance at each branch, in branch order.
        /// </summary>
        public static void AgregarSaldos(Produto local)
        {
            // Clearing first means a repeated call replaces the list instead of appending to it.
            // local.Seq must already be set, for example by Ler. A product without branch rows
            // ends with an empty list.
            local.Saldos.Clear();
            SqlDataReader dr = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cmd = cn.CreateCommand();
                cmd.Connection = cn;
                try
                {
                    // The left join keeps balances whose branch code is missing from Filiais;
                    // coalesce then gives them a blank name instead of null.
                    cmd.CommandText = " select ProdutosFiliais.Filial, coalesce(Filiais.Nome, '') as FilialNome, ProdutosFiliais.Saldo " +
                                      "   from ProdutosFiliais left join Filiais on Filiais.Codigo = ProdutosFiliais.Filial " +
                                      "  where ProdutosFiliais.SeqProduto = @Seq " +
                                      "  order by ProdutosFiliais.Filial ";
                    cmd.Parameters.Add(new SqlParameter("@Seq", local.Seq));
                    dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        ProdutoFilial saldo = new ProdutoFilial();
                        saldo.SeqProduto = local.Seq;
                        saldo.CodFilial = dr["Filial"].ToString().Trim();
                        saldo.FilialNome = dr["FilialNome"].ToString();
                        saldo.Saldo = decimal.Parse(dr["Saldo"].ToString());
                        // Marks each entry as loaded from the table, as opposed to an entry added
                        // in memory.
                        saldo.JaExiste = true;
                        local.Saldos.Add(saldo);
                    }
                }
                catch (Exception er)
                {
                    throw new Exception("ProdutoDAL - Falha na leitura de saldos de produto. \n" + er.Message);
                }
                finally
                {
                    if (dr != null) dr.Close();
                    if (cn != null) cn.Close();
                }
            }
        }

        /// <summary>
        /// Fills Tributacao with the product's tax settings, by priority.
        /// </summary>
        public static void AgregarTributacao(Produto local)
        {
            // Clears and refills by local.Seq in ascending Prioridade. Only Prioridade is parsed;
            // every other value is kept as text without trimming.
            local.Tributacao.Clear();
            SqlDataReader dr = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cmd = cn.CreateCommand();
                cmd.Connection = cn;
                try
                {
                    cmd.CommandText = " select Prioridade, Fato, FormaNegociacao, Filial, TipoNota, Agente, TipoAgente, GrImpAgente, " +
                                      "        UFAgente, CFOP, Natureza, RegiaoFiscalOrigem, RegiaoFiscalDestino, Texto " +
                                      "   from Tributacao where SeqProduto = @Seq order by Prioridade ";
                    cmd.Parameters.Add(new SqlParameter("@Seq", local.Seq));
                    dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        Tributacao t = new Tributacao();
                        t.SeqProduto = local.Seq;
                        t.Prioridade = decimal.Parse(dr["Prioridade"].ToString());
                        t.Fato = dr["Fato"].ToString();
                        // The table column FormaNegociacao is stored in the model's CodTransacao.
                        t.CodTransacao = dr["FormaNegociacao"].ToString();
                        t.CodFilial = dr["Filial"].ToString();
                        t.TipoNota = dr["TipoNota"].ToString();
                        t.Agente = dr["Agente"].ToString();
                        t.TipoAgente = dr["TipoAgente"].ToString();
                        t.GrImpAgente = dr["GrImpAgente"].ToString();
                        t.UFAgente = dr["UFAgente"].ToString();
                        t.CodCFOP = dr["CFOP"].ToString();
                        t.CodNatureza = dr["Natureza"].ToString();
                        t.RegiaoFiscalOrigem = dr["RegiaoFiscalOrigem"].ToString();
                        t.RegiaoFiscalDestino = dr["RegiaoFiscalDestino"].ToString();
                        t.Texto = dr["Texto"].ToString();
                        local.Tributacao.Add(t);
                    }
                }
                catch (Exception er)
                {
                    throw new Exception("ProdutoDAL - Falha na leitura de tributação de produto. \n" + er.Message);
                }
                finally
                {
                    if (dr != null) dr.Close();
                    if (cn != null) cn.Close();
                }
            }
        }

        /// <summary>
        /// Fills Alternativos with every code of the product, the principal one first.
        /// </summary>
        public static void AgregarCodigos(Produto local)
        {
            // Clears and refills by local.Seq. Seq, Codigo and Nome are also copied into every
            // entry, so they should be loaded before this is called.
            local.Alternativos.Clear();
            SqlDataReader dr = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cmd = cn.CreateCommand();
                cmd.Connection = cn;
                try
                {
                    // The case expression ranks Tipo 'PRC' as 0 and everything else as 1. The
                    // principal code row that Incluir writes therefore comes first, and the rest
                    // follow in code order, for example PRC "P100", then "CX12", then "DZ01".
                    cmd.CommandText = " select Codigo, Nome, Unidade, Tipo, TipoProporcao, Proporcao, PrecoBase, ProporcaoPreco, " +
                                      "        Grade1, VaiParaPDV, VaiParaPalm, VaiParaECommerce, GTIN " +
                                      "   from Alternativos where SeqProduto = @Seq " +
                                      "  order by case when Tipo = 'PRC' then 0 else 1 end, Codigo ";
                    cmd.Parameters.Add(new SqlParameter("@Seq", local.Seq));
                    dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        ProdutoAlternativo a = new ProdutoAlternativo();
                        a.SeqProduto = local.Seq;
                        a.CodProduto = local.Codigo;
                        a.ProdutoNome = local.Nome;
                        a.Codigo = dr["Codigo"].ToString().Trim();
                        a.Nome = dr["Nome"].ToString();
                        a.Unidade = dr["Unidade"].ToString().Trim();
                        a.Tipo = dr["Tipo"].ToString().Trim();
                        a.TipoProporcao = dr["TipoProporcao"].ToString().Trim();
                        a.Proporcao = decimal.Parse(dr["Proporcao"].ToString());
                        a.PrecoBase = dr["PrecoBase"].ToString().Trim();
                        a.ProporcaoPreco = decimal.Parse(dr["ProporcaoPreco"].ToString());
                        // Only Grade1 is selected, and it fills Grade; Grade2 and Grade3 are not
                        // read.
                        a.Grade = dr["Grade1"].ToString().Trim();
                        a.VaiParaPDV = dr["VaiParaPDV"].ToString();
                        a.VaiParaPalm = dr["VaiParaPalm"].ToString();
                        a.VaiParaECommerce = dr["VaiParaECommerce"].ToString();
                        a.GTIN = dr["GTIN"].ToString();
                        a.JaExiste = true;
                        local.Alternativos.Add(a);
                    }
                }
                catch (Exception er)
                {
                    throw new Exception("ProdutoDAL - Falha na leitura de códigos de produto. \n" + er.Message);
                }
                finally
                {
                    if (dr != null) dr.Close();
                    if (cn != null) cn.Close();
                }
            }
        }

        #region Consistências

        /// <summary>
        /// Runs every check even after one fails and concatenates their messages, each ending in a
        /// newline. The result lists all bad fields at once and is "" only when everything passes.
        /// Several checks query other tables, so one call makes a number of database round trips.
        /// </summary>
        public static string Consistir(Produto local)
        {
            string retorno = "";
            retorno += ConsistirCodigo(local.Codigo);
            retorno += ConsistirNome(local.Nome);
            retorno += ConsistirNomeExtra(local.NomeExtra);
            retorno += ConsistirUnidade(local.Unidade);
            retorno += ConsistirFornecedor(local.CodFornecedor);
            retorno += ConsistirMarca(local.CodMarca);
            // Decimal fields are passed as their ToString text, so the number checks see the
            // current culture's formatting.
            retorno += ConsistirPrazoEntrega(local.PrazoEntrega.ToString());
            retorno += ConsistirPeso(local.Peso.ToString());
            retorno += ConsistirVolume(local.Volume.ToString());
            retorno += ConsistirPrecoVenda1(local.PrecoVenda1.ToString());
            retorno += ConsistirPrecoVenda2(local.PrecoVenda2.ToString());
            retorno += ConsistirPrecoVenda3(local.PrecoVenda3.ToString());
            retorno += ConsistirPrecoVenda4(local.PrecoVenda4.ToString());
            retorno += ConsistirGrupo(local.Grupo.Codigo);
            // Subgroup is validated together with the product's group, and family with both group
            // and subgroup, so a code valid in another group fails here.
            retorno += ConsistirSubgrupo(local.Grupo.Codigo, local.Subgrupo.Codigo);
            retorno += ConsistirFamilia(local.Grupo.Codigo, local.Subgrupo.Codigo, local.Familia.Codigo);
            retorno += ConsistirGrupoImposto(local.GrupoImposto.Codigo);
            retorno += ConsistirNCM(local.NCM.Codigo);
            retorno += ConsistirNCMReduzida(local.NCM.CodigoResumido);
            retorno += ConsistirCSTEntrada(local.CodCSTEntrada);
            retorno += ConsistirCSTSaida(local.CodCSTSaida);
            retorno += ConsistirNatureza(local.Natureza);
            retorno += ConsistirEstocavel(local.Estocavel);
            retorno += ConsistirStatus(local.Status);
            retorno += ConsistirTexto(local.Texto);
            retorno += ConsistirPesavel(local.Pesavel);
            retorno += ConsistirFracao(local.Fracao.ToString());
            retorno += ConsistirPesoBruto(local.PesoBruto.ToString());
            retorno += ConsistirPecas(local.Pecas);
            retorno += ConsistirGTIN(local.GTIN);
            retorno += ConsistirEXTIPI(local.ExtIPI);
            retorno += ConsistirGenero(local.Genero);
            retorno += ConsistirCSTEntradaIPI(local.CodCSTEntradaIPI);
            retorno += ConsistirCSTSaidaIPI(local.CodCSTSaidaIPI);
            retorno += ConsistirCSTEntradaPIS(local.CodCSTEntradaPIS);
            retorno += ConsistirCSTSaidaPIS(local.CodCSTSaidaPIS);
            retorno += ConsistirCSTEntradaCOFINS(local.CodCSTEntradaCOFINS);
            retorno += ConsistirCSTSaidaCOFINS(local.CodCSTSaidaCOFINS);
            retorno += ConsistirTipo(local.Tipo);
            // The product's own code is passed so that a product naming itself as its same-price
            // product can be rejected.
            retorno += ConsistirMesmoPreco(local.Codigo, local.CodMesmoPreco);
            retorno += ConsistirCodServico(local.CodServico);
            retorno += ConsistirCodEnquadramentoIPI(local.CodEnquadramentoIPI);
            retorno += ConsistirWMS(local.WMS);
            retorno += ConsistirDiasValidade(local.DiasValidade.ToString());
            retorno += ConsistirGrupoPreco(local.GrupoPreco.Codigo);
            retorno += ConsistirQuantPorEmbalagem(local.QPorEmbalagem.ToString());
            retorno += ConsistirNatRecPISCOFINS(local.NatRecPISCOFINS);
            // The CEST is checked against the product's NCM code, not on its own.
            retorno += ConsistirCest(local.CodCest, local.NCM.Codigo);
            retorno += ConsistirOrgaoFiscalizador(local.OrgaoFiscalizador);
            retorno += ConsistirIsencaoST(local.IsencaoST);
            return retorno;
        }

        /// <summary>
        /// A null codigo makes Regex.IsMatch throw ArgumentNullException instead of returning a
        /// message. For example, "AB1" passes, while "ab1", "AB-1" or a 17-character code fail.
        /// </summary>
        public static string ConsistirCodigo(string codigo)
        {
            string retorno = "";
            // 1 to 16 characters, digits or upper-case letters, as the alternative codes.
            if (!System.Text.RegularExpressions.Regex.IsMatch(codigo, "(^[0-9A-Z]{1,16}$)"))
            {
                retorno = "Código inválido. " + codigo + Environment.NewLine;
            }
            return retorno;
        }

        /// <summary>
        /// Like most checks below, it discards the helper's own message and returns this field's
        /// message, followed by the value and a newline. Nome goes through ConsistirAlfa, while
        /// NomeExtra uses ConsistirAlfaBranco.
        /// </summary>
        public static string ConsistirNome(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfa(x, 60).Equals("")) retorno = "Nome inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirNomeExtra(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 60).Equals("")) retorno = "Nome extra inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirUnidade(string x)
        {
            string retorno = "";
            // Accepts the unit when UnidadeDAL.Consistir returns "" for it.
            if (!UnidadeDAL.Consistir(x).Equals("")) retorno = "Unidade inválida. " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// The supplier may be left blank; a code given must be on file.
        /// </summary>
        public static string ConsistirFornecedor(string x)
        {
            string retorno = "";
            // Trim on a null code throws, so a blank supplier must arrive as an empty string, not
            // null.
            if (x.Trim().Equals("")) return retorno;
            if (!CliforDAL.Consistir(x).Equals("")) retorno = "Fornecedor inválido. " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// The brand may be left blank; a code given must be on file.
        /// </summary>
        public static string ConsistirMarca(string x)
        {
            string retorno = "";
            if (x.Trim().Equals("")) return retorno;
            // MarcaDAL.Ler is used only for its return value, which is "" when the brand is found.
            if (!MarcaDAL.Ler(x).Equals("")) retorno = "Marca inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirPrazoEntrega(string x)
        {
            string retorno = "";
            // The decimal reaches this check as text produced by ToString; Peso, PesoBruto,
            // Volume, Fracao and QPorEmbalagem all go through the same helper with their own
            // arguments.
            if (!Servico.Util.ConsistirNum(x, 0, 0, 9999).Equals("")) retorno = "Prazo de entrega inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirPeso(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirNum(x, 4, 0, 999999).Equals("")) retorno = "Peso inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirPesoBruto(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirNum(x, 4, 0, 999999).Equals("")) retorno = "Peso bruto inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirVolume(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirNum(x, 4, 0, 999999).Equals("")) retorno = "Volume inválido. " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// All four sale prices share the same limits and differ only in the message number.
        /// </summary>
        public static string ConsistirPrecoVenda1(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirNum(x, 4, 0, 999999999).Equals("")) retorno = "Preço de venda 1 inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirPrecoVenda2(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirNum(x, 4, 0, 999999999).Equals("")) retorno = "Preço de venda 2 inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirPrecoVenda3(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirNum(x, 4, 0, 999999999).Equals("")) retorno = "Preço de venda 3 inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirPrecoVenda4(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirNum(x, 4, 0, 999999999).Equals("")) retorno = "Preço de venda 4 inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirGrupo(string x)
        {
            string retorno = "";
            // Group existence is decided by ProdutoGrupoDAL.Consistir returning "".
            if (!ProdutoGrupoDAL.Consistir(x).Equals("")) retorno = "Grupo inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirSubgrupo(string grupo, string x)
        {
            string retorno = "";
            if (!ProdutoSubgrupoDAL.Ler(grupo, x).Equals("")) retorno = "Subgrupo inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirFamilia(string grupo, string subgrupo, string x)
        {
            string retorno = "";
            if (!ProdutoFamiliaDAL.Ler(grupo, subgrupo, x).Equals("")) retorno = "Família inválida. " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// GrupoImposto and GrupoPreco are both required lookups: a blank code is passed on as it
        /// is, and the DAL decides.
        /// </summary>
        public static string ConsistirGrupoImposto(string x)
        {
            string retorno = "";
            if (!GrupoImpostoDAL.Ler(x).Equals("")) retorno = "Grupo de impostos inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirGrupoPreco(string x)
        {
            string retorno = "";
            if (!GrupoPrecoDAL.Ler(x).Equals("")) retorno = "Grupo de preços inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirNCM(string x)
        {
            string retorno = "";
            // The full NCM code is checked against NCMDAL; the reduced NCM below is only checked
            // as text.
            if (!NCMDAL.Ler(x).Equals("")) retorno = "NCM inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirNCMReduzida(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 8).Equals("")) retorno = "NCM reduzida inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirCSTEntrada(string x)
        {
            // All eight CST checks go through ConsistirCST, differing only in the tax name, the
            // "E" or "S" side and the message.
            return ConsistirCST("ICMS", "E", x, "CST de entrada de ICMS inválido. ");
        }

        public static string ConsistirCSTSaida(string x)
        {
            return ConsistirCST("ICMS", "S", x, "CST de saída de ICMS inválido. ");
        }

        public static string ConsistirCSTEntradaIPI(string x)
        {
            return ConsistirCST("IPI", "E", x, "CST de entrada de IPI inválido. ");
        }

        public static string ConsistirCSTSaidaIPI(string x)
        {
            return ConsistirCST("IPI", "S", x, "CST de saída de IPI inválido. ");
        }

        public static string ConsistirCSTEntradaPIS(string x)
        {
            return ConsistirCST("PIS", "E", x, "CST de entrada de PIS inválido. ");
        }

        public static string ConsistirCSTSaidaPIS(string x)
        {
            return ConsistirCST("PIS", "S", x, "CST de saída de PIS inválido. ");
        }

        public static string ConsistirCSTEntradaCOFINS(string x)
        {
            return ConsistirCST("COFINS", "E", x, "CST de entrada de COFINS inválido. ");
        }

        public static string ConsistirCSTSaidaCOFINS(string x)
        {
            return ConsistirCST("COFINS", "S", x, "CST de saída de COFINS inválido. ");
        }

        /// <summary>
        /// The CST is valid when CSTDAL.Ler finds it for that tax and side. The caller's message is
        /// followed by the value and a newline.
        /// </summary>
        private static string ConsistirCST(string imposto, string entSai, string x, string mensagem)
        {
            string retorno = "";
            if (!CSTDAL.Ler(imposto, entSai, x).Equals("")) retorno = mensagem + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirNatureza(string x)
        {
            string retorno = "";
            // The accepted values come from Produto.NaturezasValidas; the matching is done by
            // Servico.Util.ConsistirFaixa.
            if (!Servico.Util.ConsistirFaixa(x, Produto.NaturezasValidas).Equals("")) retorno = "Natureza inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirEstocavel(string x)
        {
            return ConsistirSimNao(x, "Estocável inválido. ");
        }

        public static string ConsistirPesavel(string x)
        {
            return ConsistirSimNao(x, "Pesável inválido. ");
        }

        public static string ConsistirPecas(string x)
        {
            return ConsistirSimNao(x, "Controle de peças inválido. ");
        }

        public static string ConsistirWMS(string x)
        {
            return ConsistirSimNao(x, "WMS inválido. ");
        }

        /// <summary>
        /// Shared by Estocavel, Pesavel, Pecas and WMS, whose accepted values are given to
        /// ConsistirFaixa as "S|N".
        /// </summary>
        private static string ConsistirSimNao(string x, string mensagem)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirFaixa(x, "S|N").Equals("")) retorno = mensagem + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirStatus(string x)
        {
            string retorno = "";
            // The accepted values come from Produto.StatussValidos, spelled as declared there.
            if (!Servico.Util.ConsistirFaixa(x, Produto.StatussValidos).Equals("")) retorno = "Status inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirTexto(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 180).Equals("")) retorno = "Texto inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirFracao(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirNum(x, 4, 0, 9999).Equals("")) retorno = "Fração inválida. " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// May be left blank; otherwise 8, 12, 13 or 14 digits.
        /// </summary>
        public static string ConsistirGTIN(string x)
        {
            string retorno = "";
            if (x.Trim().Equals("")) return retorno;
            // The value is trimmed before matching. Eight digits or twelve to fourteen digits
            // pass; eleven digits or any letter fail. Only the digit count is checked here.
            if (!System.Text.RegularExpressions.Regex.IsMatch(x.Trim(), "(^([0-9]{8}|[0-9]{12,14})$)")) retorno = "GTIN inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirEXTIPI(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 3).Equals("")) retorno = "EX TIPI inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirGenero(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 2).Equals("")) retorno = "Gênero inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirTipo(string x)
        {
            string retorno = "";
            // The accepted values come from Produto.TiposValidos.
            if (!Servico.Util.ConsistirFaixa(x, Produto.TiposValidos).Equals("")) retorno = "Tipo inválido. " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// The product whose price this one follows may be left blank; it must be another product
        /// on file.
        /// </summary>
        public static string ConsistirMesmoPreco(string codigo, string x)
        {
            string retorno = "";
            if (x.Trim().Equals("")) return retorno;
            // Example: for product "P100", the value "P100" fails as a self-reference, and "P200"
            // fails unless Consistir(string) finds it in Produtos. Alternative codes are not
            // accepted here.
            if (x.Trim().Equals(codigo.Trim()) || !Consistir(x).Equals("")) retorno = "Produto de mesmo preço inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirCodServico(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 5).Equals("")) retorno = "Código de serviço inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirCodEnquadramentoIPI(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 3).Equals("")) retorno = "Código de enquadramento de IPI inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirDiasValidade(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirNum(x, 0, 0, 99999).Equals("")) retorno = "Dias de validade inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirQuantPorEmbalagem(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirNum(x, 4, 0, 999999).Equals("")) retorno = "Quantidade por embalagem inválida. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirNatRecPISCOFINS(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 3).Equals("")) retorno = "Natureza de receita de PIS/COFINS inválida. " + x + Environment.NewLine;
            return retorno;
        }

        /// <summary>
        /// The CEST may be left blank; one given must be on file for the product's NCM.
        /// </summary>
        public static string ConsistirCest(string x, string ncm)
        {
            string retorno = "";
            if (x.Trim().Equals("")) return retorno;
            // CestDAL.Ler receives both the CEST and the NCM, so a CEST on file for a different
            // NCM is rejected.
            if (!CestDAL.Ler(x, ncm).Equals("")) retorno = "CEST inválido para o NCM. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirOrgaoFiscalizador(string x)
        {
            string retorno = "";
            if (!Servico.Util.ConsistirAlfaBranco(x, 10).Equals("")) retorno = "Órgão fiscalizador inválido. " + x + Environment.NewLine;
            return retorno;
        }

        public static string ConsistirIsencaoST(string x)
        {
            string retorno = "";
            // Unlike the other optional fields there is no blank shortcut here;
            // Servico.Util.ConsistirFaixa alone decides whether a blank value is accepted.
            if (!Servico.Util.ConsistirFaixa(x, Produto.IsencoesValidas).Equals("")) retorno = "Isenção de ST inválida. " + x + Environment.NewLine;
            return retorno;
        }

        #endregion
        #region Métodos do Apanhador

        /// <summary>
        /// These members are instance methods, unlike the rest of the class, so they are used
        /// through a ProdutoDAL object. The listing aliases Estatus as Status and orders rows by
        /// code.
        /// </summary>
        public string GetQuery()
        {
            return " select Codigo, Nome, Unidade, PrecoVenda1, Saldo, Estatus as Status from Produtos order by Codigo ";
        }

        /// <summary>
        /// Fixed value, returned as it is, for whoever uses this class's instance methods.
        /// </summary>
        public int GetLargura()
        {
            return 800;
        }

        public int GetAltura()
        {
            return 600;
        }

        public string GetTelaPermissao()
        {
            // Fixed name returned for the permission check of whoever uses this listing.
            return "fmProdutos";
        }

        public string GetNome()
        {
            return "Produtos";
        }

        #endregion
    }
}
