/*
 * Reads, validates and writes a production recipe (engenharia) keyed by an alternative product
 * code. The recipe lives in the SQL Server tables ProtoProdutos (header), ProtoFases (phases),
 * ProtoInsumos (inputs per phase), ProtoOperacoes (operations per phase) and ProtoRede (phase
 * precedence). Ler(ProdEngenharia) fills a model object from those tables level by level over one
 * connection, while Ler(string) only counts header rows to answer whether a recipe exists. Incluir
 * and Alterar first run Consistir and an existence check, and Excluir only the existence check;
 * each then opens a ReadCommitted TransactionScope, writes or deletes the header and calls
 * Atualizar, whose scope joins theirs, to rewrite the child rows. The Consistir family returns an
 * empty string for valid input and otherwise concatenated message lines, and GetInsumos scales a
 * recipe's stock inputs to a requested quantity.
 */
namespace Persistencia.Producao
{
    using Modelo.Producao;
    using System;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using System.Transactions;
    using Servico;
    using Persistencia.Cadastro;
    using Modelo.Cadastro;

    /// <summary>   A Produção proto/engenharia dal. </summary>

    public class ProdEngenhariaDAL
    {
        /// <summary>
        /// Static, so one reference is shared by every caller and thread; Ler(ProdEngenharia)
        /// overwrites it with the object it has just filled, after its connection is closed.
        /// </summary>
        private static ProdEngenharia global = new ProdEngenharia();

        /// <summary>   Lêr. </summary>
        ///
        /// <exception cref="Exception">    Thrown when an exception error condition occurs. </exception>
        ///
        /// <param name="local">   The engenharia to be read. </param>
        ///
        /// <returns>   A string. </returns>

        public static string Ler(ProdEngenharia local)
        {
            // Result contract shared with Ler(string): empty when the recipe was found, "Não
            // Existe" otherwise.
            string val = "";
            string sSql = "";
            // Counter for inputs whose Ordem is blank; it runs across all phases of this read, so
            // generated orders keep rising from one phase to the next.
            int seqOperacao = 0;

            // Declared outside the try so the finally block can close whichever reader is open
            // when an exception is thrown.
            SqlDataReader rs = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                // The connection is opened before the try, so a failure to open reaches the caller
                // unwrapped by the catch below.
                cn.Open();
                // One command object is reused for every query below; its text and parameters are
                // replaced before each execution.
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;

                try
                {
                    // Inner joins mean the header is found only when its Alternativo exists in
                    // Alternativos and that alternative's SeqProduto exists in Produtos; top 1
                    // limits the header to one row.
                    sSql += " select top 1 ";
                    sSql += " ProtoProdutos.Alternativo, ";
                    sSql += " ProtoProdutos.SeqProduto, ";
                    sSql += " ProtoProdutos.Batelada,  ";
                    sSql += " ProtoProdutos.Quantitativo, ";
                    sSql += " Alternativos.Nome, ";
                    sSql += " Alternativos.Unidade, ";
                    sSql += " Alternativos.Proporcao, ";
                    sSql += " Produtos.CustoMedio ";
                    sSql += " from ProtoProdutos, Produtos, Alternativos ";
                    sSql += " where ProtoProdutos.Alternativo = @Codigo ";
                    sSql += "   and Alternativos.Codigo       = ProtoProdutos.Alternativo ";
                    sSql += "   and Produtos.Seq              = Alternativos.SeqProduto ";
                    cm.CommandText = sSql;
                    // The code travels as a parameter, so it reaches SQL Server as data and not as
                    // part of the statement text.
                    cm.Parameters.Add(new SqlParameter("@Codigo", local.CodAlternativo));

                    rs = cm.ExecuteReader();
                    // Cleared before reading so that, when no header row comes back,
                    // CodAlternativo stays empty and the check at the end reports "Não Existe";
                    // the network query further down then runs with an empty code.
                    local.CodAlternativo = "";
                    // The loop body replaces rs with later readers; when control returns to this
                    // while, rs points to the last phase or operation reader, already read to its
                    // end, so Read returns false and the header is processed at most once.
                    while (rs.Read())
                    {
                        // Codes are stored trimmed, so later Equals comparisons on these strings
                        // see no padding.
                        local.CodAlternativo = rs["Alternativo"].ToString().Trim();
                        local.UnidadeAlternativo = rs["Unidade"].ToString().Trim();
                        local.SeqProduto = rs["SeqProduto"].ToString().Trim();
                        // A NULL here or in the other parsed columns becomes an empty string,
                        // which decimal.Parse rejects, so the whole read fails through the catch
                        // below.
                        local.Batelada = decimal.Parse(rs["Batelada"].ToString());
                        local.Quantitativo = decimal.Parse(rs["Quantitativo"].ToString());
                        local.Proporcao = decimal.Parse(rs["Proporcao"].ToString());
                        local.NomeAlternativo = rs["Nome"].ToString().Trim();
                        local.CustoMedio = decimal.Parse(rs["CustoMedio"].ToString());

                        // Phase query: the same inner joins mean a phase is loaded only when its
                        // CodigoProduto matches an alternative with an existing product, so a
                        // phase with a NULL CodigoProduto is not returned.
                        sSql = "";
                        sSql += " select ";
                        sSql += " ProtoFases.Seq, ";
                        sSql += " ProtoFases.Codigo, ";
                        sSql += " coalesce(ProtoFases.Nome, ' ') as Nome,";
                        sSql += " coalesce(ProtoFases.Descricao, ' ') as Descricao, ";
                        // A phase without a cost centre takes the first code SQL Server returns
                        // from CCustos; no order by is given, so the chosen row is whatever the
                        // server yields first.
                        sSql += " coalesce(ProtoFases.CCusto, (select top 1 Codigo from CCustos)) as CCusto,  ";
                        sSql += " coalesce(ProtoFases.Destino, 'E') as Destino,  ";
                        // Destino codes E and P are mapped to display names in SQL; any other
                        // stored code is shown as the code itself.
                        sSql += " case ";
                        sSql += "   when ProtoFases.Destino = 'E' then 'Estoque' ";
                        sSql += "   when ProtoFases.Destino = 'P' then 'Própria OS' ";
                        sSql += " else ProtoFases.Destino ";
                        sSql += " end as DestinoNome, ";
                        // A NULL TipoGuia comes back as a single space, which Trim below turns
                        // into an empty ModeloRelatorio; Atualizar writes an empty ModeloRelatorio
                        // back as NULL, so the value round-trips.
                        sSql += " coalesce(ProtoFases.TipoGuia, ' ') as CodRelatorio,  ";
                        sSql += " coalesce(ProtoFases.CodigoProduto, ' ') as CodProduto,  ";
                        sSql += " coalesce(ProtoFases.SeqProduto, ' ') as SeqProduto,  ";
                        sSql += " ProtoFases.Quantidade, ";
                        sSql += " ProtoFases.FatorAjuste, ";
                        sSql += " coalesce(ProtoFases.CodigoProduto, '') as CodProdutoGerado,  ";
                        sSql += " Alternativos.Nome as NomeProdutoGerado, ";
                        sSql += " Alternativos.Unidade as UnidadeProdutoGerado, ";
                        sSql += " Alternativos.Proporcao, ";
                        sSql += " Produtos.CustoMedio, ";
                        sSql += " Produtos.Seq as SeqProduto ";
                        sSql += " from ProtoFases, Alternativos, Produtos ";
                        sSql += " where ProtoFases.Alternativo = @Codigo ";
                        sSql += "   and Alternativos.Codigo    = ProtoFases.CodigoProduto ";
                        sSql += "   and Produtos.Seq           = Alternativos.SeqProduto ";
                        sSql += " order by ProtoFases.Codigo ";
                        cm.CommandText = sSql;
                        // Parameters are cleared before each reuse so only the ones named in the
                        // new text are sent.
                        cm.Parameters.Clear();
                        cm.Parameters.Add(new SqlParameter("@Codigo", local.CodAlternativo));

                        // The previous reader is closed before ExecuteReader runs again on the
                        // same connection, because SqlClient allows one open reader per connection
                        // unless multiple active result sets are enabled.
                        rs.Close();
                        rs = cm.ExecuteReader();
                        while (rs.Read())
                        {
                            // Each phase row builds one ProdEngenhariaFase; its Insumos and
                            // Operacoes lists are filled in the loop below.
                            ProdEngenhariaFase fase = new ProdEngenhariaFase();
                            fase.Seq = rs["Seq"].ToString().Trim();
                            fase.CodigoFase = rs["Codigo"].ToString().Trim();
                            fase.Nome = rs["Nome"].ToString().Trim();
                            fase.Descricao = rs["Descricao"].ToString().Trim();
                            fase.CodCCusto = rs["CCusto"].ToString().Trim();
                            fase.Destino = rs["Destino"].ToString().Trim();
                            fase.DestinoNome = rs["DestinoNome"].ToString().Trim();
                            fase.ModeloRelatorio = rs["CodRelatorio"].ToString().Trim();
                            fase.Quantidade = decimal.Parse(rs["Quantidade"].ToString());
                            fase.FatorAjuste = decimal.Parse(rs["FatorAjuste"].ToString());
                            fase.CodProdutoGerado = rs["CodProdutoGerado"].ToString().Trim();
                            fase.NomeProdutoGerado = rs["NomeProdutoGerado"].ToString().Trim();
                            fase.UnidadeProdutoGerado = rs["UnidadeProdutoGerado"].ToString().Trim();
                            fase.SeqProdutoGerado = rs["SeqProduto"].ToString().Trim();
                            fase.Proporcao = decimal.Parse(rs["Proporcao"].ToString().Trim());
                            fase.CustoMedio = decimal.Parse(rs["CustoMedio"].ToString());
                            // Phases are appended to whatever local.Fases already holds; this
                            // method does not clear the list, Inicializar does.
                            local.Fases.Add(fase);
                        }

                        // Inputs and operations are loaded per phase only after every phase row
                        // has been read, because the phase reader has to be closed before another
                        // query can run on this connection.
                        foreach (ProdEngenhariaFase fase in local.Fases)
                        {
                            sSql = "";
                            sSql += " select ";
                            // ProtoInsumos.SeqGuia holds the phase's Seq, which is what links each
                            // input to its phase.
                            sSql += " ProtoInsumos.SeqGuia as SeqFase, ";
                            sSql += " ProtoInsumos.SeqProduto, ";
                            sSql += " coalesce(ProtoInsumos.Quantidade, 0) as Quantidade, ";
                            sSql += " coalesce(ProtoInsumos.CCusto, (select top 1 Codigo from CCustos)) as CCusto,  ";
                            sSql += " coalesce(ProtoInsumos.FlagQVariavel, 'V') as FlagQVariavel,  ";
                            sSql += " case ";
                            sSql += "   when ProtoInsumos.FlagQVariavel = 'V' then 'Variavel' ";
                            sSql += "   when ProtoInsumos.FlagQVariavel = 'F' then 'Fixa' ";
                            sSql += " else ProtoInsumos.FlagQVariavel ";
                            sSql += " end as FlagQVariavelNome, ";
                            sSql += " coalesce(ProtoInsumos.Origem, 'E') as Origem,  ";
                            sSql += " case ";
                            sSql += "   when ProtoInsumos.Origem = 'E' then 'Estoque' ";
                            sSql += "   when ProtoInsumos.Origem = 'P' then 'Própria OS' ";
                            sSql += " else ProtoInsumos.Origem ";
                            sSql += " end as OrigemNome, ";
                            // Ordem is read as text; a NULL becomes empty and is given a generated
                            // number below.
                            sSql += " coalesce(ProtoInsumos.Ordem, '') as Ordem,";
                            sSql += " ProtoInsumos.IndicePerda, ";
                            sSql += " ProtoInsumos.Alternativo,  ";
                            sSql += " Alternativos.Nome as NomeAlternativo, ";
                            sSql += " Alternativos.Proporcao as Proporcao, ";
                            sSql += " Produtos.CustoMedio ";
                            sSql += " from ProtoInsumos, Alternativos, Produtos ";
                            sSql += " where ProtoInsumos.SeqGuia = @Fase ";
                            sSql += "   and Alternativos.Codigo  = ProtoInsumos.Alternativo ";
                            sSql += "   and Produtos.Seq         = Alternativos.SeqProduto ";
                            // NULL or empty orders sort ahead of the others, so within a phase
                            // they are the first to be numbered.
                            sSql += "   order by ProtoInsumos.Ordem, ProtoInsumos.Alternativo ";
                            cm.CommandText = sSql;
                            cm.Parameters.Clear();
                            cm.Parameters.Add(new SqlParameter("@Fase", fase.Seq));

                            rs.Close();
                            rs = cm.ExecuteReader();
                            while (rs.Read())
                            {
                                ProdEngenhariaInsumo insumo = new ProdEngenhariaInsumo();
                                insumo.Ordem = rs["Ordem"].ToString().Trim();
                                insumo.SeqProdutoConsumido = rs["SeqProduto"].ToString().Trim();
                                // A NULL quantity arrives as 0 from the coalesce, so this parse
                                // does not fail on it; IndicePerda has no such default.
                                insumo.Quantidade = decimal.Parse(rs["Quantidade"].ToString());
                                insumo.CodCCusto = rs["CCusto"].ToString().Trim();
                                insumo.FlagQVariavel = rs["FlagQVariavel"].ToString().Trim();
                                insumo.FlagQVariavelNome = rs["FlagQVariavelNome"].ToString().Trim();
                                insumo.Origem = rs["Origem"].ToString().Trim();
                                insumo.OrigemNome = rs["OrigemNome"].ToString().Trim();
                                insumo.PercPerda = decimal.Parse(rs["IndicePerda"].ToString());
                                insumo.CodProdutoConsumido = rs["Alternativo"].ToString().Trim();
                                insumo.NomeProdutoConsumido = rs["NomeAlternativo"].ToString().Trim();
                                insumo.Proporcao = decimal.Parse(rs["Proporcao"].ToString());
                                insumo.CustoMedio = decimal.Parse(rs["CustoMedio"].ToString());
                                // Numbering example: the first blank Ordem of the read becomes
                                // seqOperacao 1 times 10, formatted "0010", the next "0020", and
                                // so on, leaving gaps of ten between generated orders.
                                if (insumo.Ordem.Equals(""))
                                {
                                    seqOperacao++;
                                    insumo.Ordem = (seqOperacao * 10).ToString("0000");
                                }
                                // A non-empty result from Util.ConsistirFaixa is treated as out of
                                // range, so any flag other than V or F is normalised to variable,
                                // matching the 'V' the query already supplies for NULL.
                                if (!Util.ConsistirFaixa(insumo.FlagQVariavel, "V|F").Equals(""))
                                {
                                    insumo.FlagQVariavel = "V";
                                    insumo.FlagQVariavelNome = "Variável";
                                }
                                if (insumo.Origem.Equals("I")) // Antigo para gerar insótipo em vez de normal
                                {
                                    insumo.Origem = "P";
                                    insumo.OrigemNome = "Própria OS";
                                }
                                // Runs after the I-to-P mapping, so only codes outside P and E at
                                // this point fall back to stock; a NULL was already given 'E' by
                                // the query.
                                if (!Util.ConsistirFaixa(insumo.Origem, "P|E").Equals(""))
                                {
                                    insumo.Origem = "E";
                                    insumo.OrigemNome = "Estoque";
                                }
                                fase.Insumos.Add(insumo);
                            }

                            // Operations are read without an order by, so their order in
                            // fase.Operacoes is whatever the server returns.
                            sSql = "";
                            sSql += " select ";
                            sSql += " ProtoOperacoes.Codigo, ";
                            sSql += " ProtoOperacoes.SeqGuia as SeqFase, ";
                            sSql += " coalesce(ProtoOperacoes.Minutos, 0) as Minutos, ";
                            sSql += " coalesce(ProtoOperacoes.Descricao, ' ') as Descricao  ";
                            sSql += " from ProtoOperacoes ";
                            sSql += " where ProtoOperacoes.SeqGuia = @Fase ";
                            cm.CommandText = sSql;
                            cm.Parameters.Clear();
                            cm.Parameters.Add(new SqlParameter("@Fase", fase.Seq));

                            rs.Close();
                            rs = cm.ExecuteReader();
                            while (rs.Read())
                            {
                                ProdEngenhariaOperacao operacao = new ProdEngenhariaOperacao();
                                operacao.Minutos = decimal.Parse(rs["Minutos"].ToString());
                                operacao.Codigo = rs["Codigo"].ToString().Trim();
                                operacao.Descricao = rs["Descricao"].ToString().Trim();
                                fase.Operacoes.Add(operacao);
                            }
                        }
                    }

                    // The network query runs after the header loop on the same connection, once
                    // the last reader has been closed; it is reached even when no header row was
                    // found.
                    sSql = "";
                    sSql += " select ";
                    sSql += " ProtoRede.Alternativo, ";
                    sSql += " ProtoRede.Fase, ";
                    sSql += " P1.Nome, ";
                    sSql += " A1.Codigo, ";
                    sSql += " A1.Nome as NomeAlternativo, ";
                    sSql += " ProtoRede.FaseAnterior, ";
                    sSql += " P2.Nome as NomeAnterior, ";
                    sSql += " A2.Codigo as CodigoAnterior, ";
                    sSql += " A2.Nome as NomeAlternativoAnterior ";
                    // ProtoFases is joined twice, as P1 for the phase and P2 for its predecessor,
                    // both inside the same recipe; a link is dropped when either phase code has no
                    // matching phase.
                    sSql += " from ProtoRede, ProtoFases P1, ProtoFases P2, Alternativos A1, Alternativos A2 ";
                    sSql += " where ProtoRede.Alternativo = @CodigoRede ";
                    sSql += "   and P1.Alternativo = ProtoRede.Alternativo ";
                    sSql += "   and P1.Codigo = ProtoRede.Fase ";
                    sSql += "   and P2.Alternativo = ProtoRede.Alternativo ";
                    sSql += "   and P2.Codigo = ProtoRede.FaseAnterior ";
                    // A1 and A2 join on the phases' Alternativo, which equals the recipe code, so
                    // both alternative codes and names read here are those of the recipe itself.
                    sSql += "   and A1.Codigo = P1.Alternativo ";
                    sSql += "   and A2.Codigo = P2.Alternativo ";
                    cm.CommandText = sSql;
                    cm.Parameters.Clear();
                    cm.Parameters.Add(new SqlParameter("@CodigoRede", local.CodAlternativo));

                    rs.Close();
                    rs = cm.ExecuteReader();
                    while (rs.Read())
                    {
                        ProdEngenhariaRede rede = new ProdEngenhariaRede();
                        rede.CodFase = rs["Fase"].ToString().Trim();
                        rede.FaseNome = rs["Nome"].ToString().Trim();
                        rede.FaseCodAlternativo = rs["Codigo"].ToString().Trim();
                        rede.FaseNomeAlternativo = rs["NomeAlternativo"].ToString().Trim();
                        rede.CodFaseAnterior = rs["FaseAnterior"].ToString().Trim();
                        rede.FaseNomeAnterior = rs["NomeAnterior"].ToString().Trim();
                        rede.FaseCodAlternativoAnterior = rs["CodigoAnterior"].ToString().Trim();
                        rede.FaseNomeAlternativoAnterior = rs["NomeAlternativoAnterior"].ToString().Trim();
                        // As with phases, network rows are added to the existing list without
                        // clearing it.
                        local.Redes.Add(rede);
                    }

                    // CodAlternativo is empty here only when the header query returned nothing.
                    if (local.CodAlternativo.Equals("")) 
                    {
                        val = "Não Existe";
                    }
                }
                catch (Exception objException)
                {
                    // Any failure, including a parse error, is rethrown as a plain Exception
                    // carrying the original message text after this prefix.
                    throw new System.Exception("ProdProtoDAL - Falha na leitura de engenharia de produção. \n" + objException.Message);
                }
                finally
                {
                    if (rs != null)
                    {
                        rs.Close(); // Feito adicionalmente porque alguma coisa pode ter dado errado antes de fechar.
                    }
                    if (cn != null)
                    {
                        cn.Close(); // Feito obrigatoriamente para fechar a conexão após exceção.
                    }
                }
            }
            // Runs only on success, because an exception leaves the method through the throw
            // above.
            global = local;
            return val;
        }

        /// <summary>   Lêr. Verifica apenas se a engenharia existe. </summary>
        ///
        /// <param name="x">   The código do alternativo. </param>
        ///
        /// <returns>   Empty when it exists. </returns>

        public static string Ler(string x)
        {
            // Returns empty when at least one ProtoProdutos row has this Alternativo and "Não
            // Existe" when none does; callers test the result with Equals("").
            string val = "";
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;

                try
                {
                    // Checks only ProtoProdutos, while Ler(ProdEngenharia) also requires matching
                    // Alternativos and Produtos rows, so a header can count as existing here and
                    // still be reported missing there.
                    cm.CommandText = "select count(*) from ProtoProdutos where Alternativo = @Codigo ";
                    cm.Parameters.Clear();
                    cm.Parameters.Add(new SqlParameter("@Codigo", x));
                    // count(*) comes back from ExecuteScalar as a boxed int, so the direct cast
                    // holds.
                    int existe = (int)cm.ExecuteScalar();
                    if (existe == 0)
                    {
                        val = "Não Existe";
                    }
                }
                catch (Exception objException)
                {
                    throw new System.Exception("ProdProtoDAL - Falha na leitura rápida de engenharia de produção. \n" + objException.Message);
                }
                finally
                {
                    if (cn != null)
                    {
                        cn.Close(); // Feito obrigatoriamente para fechar a conexão após exceção.  
                    }
                }
                return val;
            }
        }

        /// <summary>   Inserir. </summary>
        ///
        /// <exception cref="Exception">    Thrown when an exception error condition occurs. </exception>
        ///
        /// <param name="local">   The local to insert. </param>

        public static string Incluir(ProdEngenharia local)
        {
            // Validation runs before any database write; a non-empty result aborts with all its
            // message lines joined.
            string msg = Consistir(local);
            if (!msg.Equals(""))
            {
                throw new System.Exception("ProdEngenhariaDAL - Erros detectados.\n" + msg);
            }

            // Ler returns empty when the header exists, so empty means a duplicate and the insert
            // is refused; this check runs before the transaction below is opened.
            if (Ler(local.CodAlternativo).Equals(""))
            {
                throw new System.Exception("ProdEngenhariaDAL - Já existe a engenharia.");
            }

            // ReadCommitted with a 60 second timeout; Alterar, Atualizar and Excluir build the
            // same options.
            TransactionOptions TransOptions = new TransactionOptions();
            TransOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            TransOptions.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope TS = new TransactionScope(System.Transactions.TransactionScopeOption.Required, TransOptions))
            {

            // The connection is opened inside the scope, so by default it enlists in the ambient
            // transaction.
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                using (SqlCommand cm = cn.CreateCommand())
                {
                    // Opened before the try, so a failure to open escapes without the inclusion
                    // prefix.
                    cn.Open();
                    try
                    {
                        string sSql = "";
                        sSql += " insert into ProtoProdutos ";
                        sSql += " (ProtoProdutos.Empresa, ";
                        sSql += " ProtoProdutos.Alternativo, ";
                        sSql += " ProtoProdutos.SeqProduto, ";
                        sSql += " ProtoProdutos.Batelada,  ";
                        sSql += " ProtoProdutos.Quantitativo, ";
                        sSql += " ProtoProdutos.Edicao, ";
                        sSql += " ProtoProdutos.Operador ";
                        sSql += ") ";
                        sSql += " values ( ";
                        // Empresa is written as the literal '001' here and in every other insert
                        // of this class.
                        sSql += " '001', ";
                        sSql += " @Alternativo, ";
                        sSql += " @SeqProduto, ";
                        sSql += " @Batelada, ";
                        sSql += " @Quantitativo, ";
                        // Edicao is stamped from the local clock as sixteen digits, year down to
                        // hundredths of a second, embedded in the SQL text rather than passed as a
                        // parameter.
                        sSql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                        sSql += " @Operador ";
                        sSql += " ) ";
                        cm.CommandText = sSql;

                        cm.Parameters.Add(new SqlParameter("@Alternativo", local.CodAlternativo));
                        cm.Parameters.Add(new SqlParameter("@SeqProduto", local.SeqProduto));
                        cm.Parameters.Add(new SqlParameter("@Batelada", local.Batelada));
                        cm.Parameters.Add(new SqlParameter("@Quantitativo", local.Quantitativo));
                        // Operador comes from Comum.CodOperador, the same value that is logged
                        // below.
                        cm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                        cm.ExecuteNonQuery();
                        cm.Parameters.Clear();

                        // Atualizar with "INCL" skips its delete block and only inserts phases,
                        // inputs, operations and network rows; its TransactionScope uses Required
                        // and so joins this one, meaning its Complete does not commit until
                        // TS.Complete here.
                        Atualizar(local, "INCL");

                        // Logged with action "INCL" and the recipe code as both key and detail,
                        // before Complete is called.
                        LogDAL.Incluir
                            (Comum.CodOperador
                            , "Produção Proto"
                            , local.CodAlternativo
                            , "INCL"
                            , local.CodAlternativo);

                        // Complete is the last step; if anything before it throws, the scope is
                        // disposed without it and every insert above, Atualizar's included, is
                        // rolled back.
                        TS.Complete();
                    }
                    catch (Exception objException)
                    {
                        throw new System.Exception("ProdProtoDAL - Falha na inclusão de engenharia de produção. \n" + objException.Message);
                    }
                    // msg is empty here, since a non-empty validation result would have thrown at
                    // the start.
                    return msg;
                }
            }
            }
        }

        /// <summary>   Alterar. </summary>
        ///
        /// <exception cref="Exception">    Thrown when an exception error condition occurs. </exception>
        ///
        /// <param name="local">   The engenharia. </param>
        ///
        /// <returns>   . </returns>

        public static string Alterar(ProdEngenharia local)
        {
            string msg = Consistir(local);
            if (!msg.Equals(""))
            {
                throw new System.Exception("ProdEngenhariaDAL - Erros detectados.\n" + msg);
            }

            // Here a non-empty Ler result means the header is missing, the reverse of the test in
            // Incluir.
            if (!Ler(local.CodAlternativo).Equals(""))
            {
                throw new System.Exception("ProdEngenhariaDAL - Não existe a engenharia.");
            }

            TransactionOptions TransOptions = new TransactionOptions();
            TransOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            TransOptions.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope TS = new TransactionScope(System.Transactions.TransactionScopeOption.Required, TransOptions))
            {

            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cn.Open();
                    try
                    {
                        string sSql = "";
                        // Only header fields are updated; Alternativo is the key of the row and is
                        // left as is.
                        sSql += " update ProtoProdutos set ";
                        sSql += " ProtoProdutos.SeqProduto = @SeqProduto, ";
                        sSql += " ProtoProdutos.Batelada = @Batelada,  ";
                        sSql += " ProtoProdutos.Quantitativo = @Quantitativo, ";
                        // Edicao and Operador are refreshed on every update, from the clock and
                        // Comum.CodOperador.
                        sSql += " Edicao = '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "', ";
                        sSql += " Operador = @Operador ";
                        sSql += " where Alternativo = @CodAlternativo ";
                        cm.CommandText = sSql;
                        cm.Connection = cn;
                        cm.Parameters.Clear();

                        cm.Parameters.Add(new SqlParameter("@CodAlternativo", local.CodAlternativo));
                        cm.Parameters.Add(new SqlParameter("@SeqProduto", local.SeqProduto));
                        cm.Parameters.Add(new SqlParameter("@Batelada", local.Batelada));
                        cm.Parameters.Add(new SqlParameter("@Quantitativo", local.Quantitativo));
                        cm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                        cm.ExecuteNonQuery();

                        // Atualizar with "ALTE" deletes all network, input, operation and phase
                        // rows of this recipe and reinserts them from the object, inside this
                        // transaction.
                        msg += Atualizar(local, "ALTE");

                        LogDAL.Incluir
                            (Comum.CodOperador
                            , "Produção Proto"
                            , local.CodAlternativo
                            , "ALTE"
                            , local.CodAlternativo);

                        TS.Complete();
                    }
                    catch (Exception objException)
                    {
                        throw new System.Exception("ProdProtoDAL - Falha na alteração de engenharia de produção. \n" + objException.Message);
                    }
                    // Returns the validation result, empty at this point, followed by whatever
                    // Atualizar returned.
                    return msg;
                }
            }
            }
        }

        /// <summary>
        /// Rewrites the child rows of a recipe; crud selects the path: "INCL" only inserts, "EXCL"
        /// only deletes, and any other value, such as "ALTE", deletes and then inserts. Incluir,
        /// Alterar and Excluir call it from inside their own scopes; called alone, its scope is the
        /// root transaction and commits at its TS.Complete.
        /// </summary>
        public static string Atualizar(ProdEngenharia engenharia, string crud)
        {
            string sSql;
            string msg = "";

            TransactionOptions TransOptions = new TransactionOptions();
            TransOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            TransOptions.Timeout = TimeSpan.FromSeconds(60);
            // With Required, this scope joins a transaction already running on the thread and
            // otherwise starts its own with these options.
            using (TransactionScope TS = new TransactionScope(System.Transactions.TransactionScopeOption.Required, TransOptions))
            {

            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cn.Open();
                    try
                    {
                        // Any crud other than "INCL" takes the delete path.
                        if (!crud.Equals("INCL"))
                        {
                            #region Excluir Insumos e Rede e fazer os inserts (Alterar)
                            cm.Parameters.Clear();
                            cm.CommandText = " delete from ProtoRede where Alternativo = @Cod ";
                            cm.Parameters.Add(new SqlParameter("@Cod", engenharia.CodAlternativo));
                            cm.ExecuteNonQuery();

                            // Each delete removes the rows of the whole recipe, so the three run
                            // once, also when the recipe is changed to have no phases left.
                            {
                                cm.Parameters.Clear();
                                // Inputs and operations are found through a subquery on
                                // ProtoFases, so they are deleted before the phases; once the
                                // phase rows are gone the subquery would match nothing and those
                                // rows would remain.
                                cm.CommandText = " delete from ProtoInsumos where SeqGuia in (select ProtoFases.Seq from ProtoFases where  ProtoFases.Alternativo = @Cod) ";
                                cm.Parameters.Add(new SqlParameter("@Cod", engenharia.CodAlternativo));
                                cm.ExecuteNonQuery();
                                cm.Parameters.Clear();
                                cm.CommandText = " delete from ProtoOperacoes where SeqGuia in (select ProtoFases.Seq from ProtoFases where ProtoFases.Alternativo = @Cod) ";
                                cm.Parameters.Add(new SqlParameter("@Cod", engenharia.CodAlternativo));
                                cm.ExecuteNonQuery();
                                cm.Parameters.Clear();
                                cm.CommandText = " delete from ProtoFases where Alternativo = @Cod ";
                                cm.Parameters.Add(new SqlParameter("@Cod", engenharia.CodAlternativo));
                                cm.ExecuteNonQuery();
                            }
                            // For "EXCL" the scope is completed here and the method returns before
                            // the insert loop; Excluir then deletes the header.
                            if (crud.Equals("EXCL"))
                            {
                                TS.Complete();
                                return msg;
                            }
                            #endregion
                        }

                        sSql = "";
                        // Phases are inserted in list order, each followed by its own inputs and
                        // operations, so every child row gets the Seq of a phase row already
                        // written.
                        foreach (ProdEngenhariaFase fase in engenharia.Fases)
                        {
                            // Only phases without a Seq get a new one; phases read by Ler keep
                            // theirs across the delete and reinsert.
                            if (fase.Seq.Equals(""))
                            {
                                // updlock and holdlock keep locks on the scanned range until the
                                // transaction ends, so a concurrent writer taking the same locks
                                // waits before reading MAX; the filter keeps the scan to Seq
                                // values sorting below '0z', and no matching row yields
                                // '000000000001'. Util.Aproximar then derives the new Seq from
                                // that value.
                                sSql = "select coalesce (MAX(Seq), '000000000001') as Seq from ProtoFases with (updlock, holdlock) where ProtoFases.Seq < '0z' ";
                                cm.CommandText = sSql;
                                // The new Seq is written back into the phase object, so the
                                // caller's model holds it after the call even if the transaction
                                // is later rolled back.
                                fase.Seq = Util.Aproximar(cm.ExecuteScalar().ToString());
                            }

                            sSql = "";
                            sSql += " insert into ProtoFases ( ";
                            sSql += " ProtoFases.Seq, ";
                            sSql += " ProtoFases.Empresa, ";
                            sSql += " ProtoFases.Codigo, ";
                            sSql += " ProtoFases.Nome, ";
                            sSql += " ProtoFases.Descricao, ";
                            sSql += " ProtoFases.CCusto, ";
                            sSql += " ProtoFases.Edicao, ";
                            sSql += " ProtoFases.Operador, ";
                            sSql += " ProtoFases.Destino, ";
                            sSql += " ProtoFases.TipoGuia, ";
                            sSql += " ProtoFases.CodigoProduto, ";
                            sSql += " ProtoFases.SeqProduto, ";
                            sSql += " ProtoFases.Quantidade, ";
                            sSql += " ProtoFases.FatorAjuste, ";
                            sSql += " ProtoFases.Alternativo ";
                            sSql += ") ";
                            sSql += " values ( ";
                            sSql += " @Seq, ";
                            sSql += " '001', ";
                            sSql += " @Codigo, ";
                            sSql += " @Nome, ";
                            sSql += " @Descricao, ";
                            sSql += " @CCusto, ";
                            // Each insert embeds its own clock reading, so rows written in one
                            // call can carry different Edicao values.
                            sSql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "' ,";
                            sSql += " @Operador, ";
                            sSql += " @Destino, ";
                            sSql += " @TipoGuia, ";
                            sSql += " @CodigoProduto, ";
                            sSql += " @SeqProduto, ";
                            sSql += " @Quantidade, ";
                            sSql += " @FatorAjuste, ";
                            sSql += " @Alternativo ";
                            sSql += " ) ";
                            cm.Parameters.Clear();
                            cm.CommandText = sSql;
                            cm.Parameters.Add(new SqlParameter("@Seq", fase.Seq));
                            cm.Parameters.Add(new SqlParameter("@Codigo", fase.CodigoFase));
                            cm.Parameters.Add(new SqlParameter("@Nome", fase.Nome));
                            cm.Parameters.Add(new SqlParameter("@Descricao", fase.Descricao));
                            cm.Parameters.Add(new SqlParameter("@CCusto", fase.CodCCusto));
                            cm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                            cm.Parameters.Add(new SqlParameter("@Destino", fase.Destino));
                            // CodigoProduto and SeqProduto record the product the phase generates;
                            // the phase query in Ler joins on CodigoProduto.
                            cm.Parameters.Add(new SqlParameter("@CodigoProduto", fase.CodProdutoGerado));
                            cm.Parameters.Add(new SqlParameter("@SeqProduto", fase.SeqProdutoGerado));
                            cm.Parameters.Add(new SqlParameter("@Quantidade", fase.Quantidade));
                            cm.Parameters.Add(new SqlParameter("@FatorAjuste", fase.FatorAjuste));
                            cm.Parameters.Add(new SqlParameter("@Alternativo", engenharia.CodAlternativo));
                            // An empty ModeloRelatorio is stored as NULL, which Ler maps back to
                            // an empty string.
                            if (fase.ModeloRelatorio.Equals(""))
                            {
                                cm.Parameters.Add(new SqlParameter("@TipoGuia", DBNull.Value));
                            }
                            else
                            {
                                cm.Parameters.Add(new SqlParameter("@TipoGuia", fase.ModeloRelatorio));
                            }
                            cm.ExecuteNonQuery();

                            // Inputs are linked by fase.Seq, which at this point is either the
                            // loaded key or the one just generated.
                            foreach (ProdEngenhariaInsumo insumo in fase.Insumos)
                            {
                                sSql = "";
                                sSql += " insert into ProtoInsumos ( ";
                                sSql += " ProtoInsumos.SeqGuia, ";
                                sSql += " ProtoInsumos.SeqProduto, ";
                                sSql += " ProtoInsumos.Quantidade, ";
                                sSql += " ProtoInsumos.Empresa, ";
                                sSql += " ProtoInsumos.CCusto, ";
                                sSql += " ProtoInsumos.FlagQVariavel, ";
                                sSql += " ProtoInsumos.Edicao, ";
                                sSql += " ProtoInsumos.Operador, ";
                                sSql += " ProtoInsumos.Origem, ";
                                sSql += " ProtoInsumos.Ordem, ";
                                sSql += " ProtoInsumos.IndicePerda, ";
                                sSql += " ProtoInsumos.Alternativo ";
                                sSql += ") ";
                                sSql += " values ( ";
                                sSql += " @SeqGuia, ";
                                sSql += " @Seqproduto, ";
                                sSql += " @Quantidade, ";
                                sSql += " '001', ";
                                sSql += " @CCusto, ";
                                sSql += " @FlagQVariavel, ";
                                sSql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "',";
                                sSql += " @Operador, ";
                                sSql += " @Origem, ";
                                sSql += " @Ordem, ";
                                sSql += " @IndicePerda, ";
                                sSql += " @Alternativo ";
                                sSql += " ) ";
                                cm.Parameters.Clear();
                                cm.CommandText = sSql;
                                // The phase link is fase.Seq, read back in Ler through
                                // ProtoInsumos.SeqGuia.
                                cm.Parameters.Add(new SqlParameter("@SeqGuia", fase.Seq));
                                cm.Parameters.Add(new SqlParameter("@SeqProduto", insumo.SeqProdutoConsumido));
                                cm.Parameters.Add(new SqlParameter("@Quantidade", insumo.Quantidade));
                                cm.Parameters.Add(new SqlParameter("@CCusto", insumo.CodCCusto));
                                cm.Parameters.Add(new SqlParameter("@FlagQVariavel", insumo.FlagQVariavel));
                                cm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                                cm.Parameters.Add(new SqlParameter("@Origem", insumo.Origem));
                                cm.Parameters.Add(new SqlParameter("@Ordem", insumo.Ordem));
                                cm.Parameters.Add(new SqlParameter("@IndicePerda", insumo.PercPerda));
                                // The input's alternative code goes to ProtoInsumos.Alternativo,
                                // the column Ler joins on to fetch its name and average cost.
                                cm.Parameters.Add(new SqlParameter("@Alternativo", insumo.CodProdutoConsumido));
                                cm.ExecuteNonQuery();
                            }
                            // Operations are written per phase with the same SeqGuia link;
                            // FlagTempoVariavel is taken from the operation object, and the
                            // operation query in Ler does not read that column.
                            foreach (ProdEngenhariaOperacao operacao in fase.Operacoes)
                            {
                                sSql = "";
                                sSql += " insert into ProtoOperacoes ( ";
                                sSql += " ProtoOperacoes.SeqGuia, ";
                                sSql += " ProtoOperacoes.Codigo, ";
                                sSql += " ProtoOperacoes.Minutos, ";
                                sSql += " ProtoOperacoes.Descricao, ";
                                sSql += " ProtoOperacoes.FlagTempoVariavel, ";
                                sSql += " ProtoInsumos.Edicao, ";
                                sSql += " ProtoInsumos.Operador ";
                                sSql += ") ";
                                sSql += " values ( ";
                                sSql += " @SeqGuia, ";
                                sSql += " @Codigo, ";
                                sSql += " @Minutos, ";
                                sSql += " @Descricao, ";
                                sSql += " @FlagTempoVariavel, ";
                                sSql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "',";
                                sSql += " @Operador ";
                                sSql += " ) ";
                                cm.Parameters.Clear();
                                cm.CommandText = sSql;
                                cm.Parameters.Add(new SqlParameter("@SeqGuia", fase.Seq));
                                cm.Parameters.Add(new SqlParameter("@Codigo", operacao.Codigo));
                                cm.Parameters.Add(new SqlParameter("@Minutos", operacao.Minutos));
                                cm.Parameters.Add(new SqlParameter("@Descricao", operacao.Descricao));
                                cm.Parameters.Add(new SqlParameter("@FlagTempoVariavel", operacao.FlagTempoVariavel));
                                cm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                                cm.ExecuteNonQuery();
                            }
                        }
                        // Network rows are written after all phases, keyed by the recipe code and
                        // the two phase codes rather than by Seq.
                        foreach (ProdEngenhariaRede rede in engenharia.Redes)
                        {
                            sSql = "";
                            sSql += " insert into ProtoRede ( ";
                            sSql += " ProtoRede.Empresa, ";
                            sSql += " ProtoRede.Alternativo, ";
                            sSql += " ProtoRede.Fase, ";
                            sSql += " ProtoRede.FaseAnterior, ";
                            sSql += " ProtoRede.Edicao, ";
                            sSql += " ProtoRede.Operador ";
                            sSql += ") ";
                            sSql += " values ( ";
                            sSql += " '001', ";
                            sSql += " @Alternativo, ";
                            sSql += " @Fase, ";
                            sSql += " @FaseAnterior, ";
                            sSql += " '" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "',";
                            sSql += " @Operador ";
                            sSql += " ) ";
                            cm.Parameters.Clear();
                            cm.CommandText = sSql;
                            // The recipe code comes from the engenharia, not from the rede object,
                            // so every link written belongs to the recipe being saved.
                            cm.Parameters.Add(new SqlParameter("@Alternativo", engenharia.CodAlternativo));
                            cm.Parameters.Add(new SqlParameter("@Fase", rede.CodFase));
                            cm.Parameters.Add(new SqlParameter("@FaseAnterior", rede.CodFaseAnterior));
                            cm.Parameters.Add(new SqlParameter("@Operador", Comum.CodOperador));
                        
                            cm.ExecuteNonQuery();
                        }
                        // Reached on the "INCL" and update paths; inside a caller's scope this
                        // only votes to commit.
                        TS.Complete();
                    }
                    catch (Exception objException)
                    {
                        // The rethrown text carries msg ahead of the original message.
                        throw new System.Exception("ProdProtoDAL - Falha na atualização de fase de engenharia de produção. " + msg + "\n" + objException.Message);
                    }
                }
            }
            }
            return msg;
        }

        /// <summary>   Excluir. </summary>
        ///
        /// <exception cref="Exception">    Thrown when an exception error condition occurs. </exception>
        ///
        /// <param name="local">   The engenharia. </param>
        ///
        /// <returns>   . </returns>

        public static string Excluir(ProdEngenharia local)
        {
            string msg = "";

            // Ler(ProdEngenharia) reloads the object from the database before deleting, adding the
            // stored phases and network rows to those it already holds; a non-empty result means
            // no header was found.
            if (!Ler(local).Equals(""))
            {
                throw new System.Exception("ProdEngenhariaDAL - Não existe a engenharia.");
            }

            TransactionOptions TransOptions = new TransactionOptions();
            TransOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            TransOptions.Timeout = TimeSpan.FromSeconds(60);
            using (TransactionScope TS = new TransactionScope(System.Transactions.TransactionScopeOption.Required, TransOptions))
            {

            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cn.Open();
                    try
                    {
                        // Atualizar with "EXCL" deletes the network, inputs, operations and phases
                        // of the recipe and completes its joined scope; the header row is removed
                        // only after that.
                        Atualizar(local, "EXCL");

                        // cm has no parameters yet, since the child deletes ran on Atualizar's own
                        // command.
                        cm.CommandText = " delete from ProtoProdutos where Alternativo = @CodigoExc ";
                        cm.Parameters.Add(new SqlParameter("@CodigoExc", local.CodAlternativo));
                        cm.ExecuteNonQuery();

                        LogDAL.Incluir
                            (Comum.CodOperador
                            , "Produção proto"
                            , local.CodAlternativo
                            , "EXCL"
                            , local.CodAlternativo);

                        // Without this call the child deletes done by Atualizar are rolled back
                        // too, because they share this transaction.
                        TS.Complete();
                    }
                    catch (Exception objException)
                    {
                        throw new System.Exception("ProdProtoDAL - Falha na exclusão de engenharia de produção. \n" + objException.Message);
                    }
                    return msg;
                }
            }
            }
        }

        #region Consistir

        /// <summary>   Consistir. </summary>
        ///
        /// <exception cref="Exception">                            Thrown when an exception error condition occurs. </exception>
        ///
        /// <param name="engenharia">   The engenharia. </param>
        ///
        /// <returns>   . </returns>

        public static string Consistir(ProdEngenharia engenharia)
        {
            // Each check returns empty for valid input or one message line ending in a newline, so
            // the concatenation is empty only when every check passed.
            string msg = "";
            try
            {
                // Header checks: the alternative code through ProdutoDAL, the product sequence,
                // and batch and quantity as numbers turned into text with decimal.ToString.
                msg += ConsistirAlternativo(engenharia.CodAlternativo);
                msg += ConsistirSeqProduto(engenharia.SeqProduto);
                msg += ConsistirBatelada(engenharia.Batelada.ToString());
                msg += ConsistirQuantidade(engenharia.Quantitativo.ToString());
                // Per phase the produced product is checked by its alternative code; the
                // single-phase overload below also checks SeqProdutoGerado and duplicate inputs,
                // which this loop does not.
                foreach (ProdEngenhariaFase fase in engenharia.Fases)
                {
                    msg += ConsistirCodigoFase(fase.CodigoFase);
                    msg += ConsistirFaseNome(fase.Nome);
                    msg += ConsistirFaseDescricao(fase.Descricao);
                    msg += ConsistirCCusto(fase.CodCCusto);
                    msg += ConsistirDestino(fase.Destino);
                    msg += ConsistirCodRelatorio(fase.ModeloRelatorio);
                    msg += ConsistirAlternativo(fase.CodProdutoGerado);
                    msg += ConsistirQuantidade(fase.Quantidade.ToString());
                    msg += ConsistirFatorAjuste(fase.FatorAjuste.ToString());

                    foreach (ProdEngenhariaInsumo insumo in fase.Insumos)
                    {
                        msg += ConsistirSeqProduto(insumo.SeqProdutoConsumido);
                        msg += ConsistirQuantidade(insumo.Quantidade.ToString());
                        msg += ConsistirCCusto(insumo.CodCCusto);
                        msg += ConsistirFlagQVariavel(insumo.FlagQVariavel);
                        msg += ConsistirOrigem(insumo.Origem);
                        msg += ConsistirOrdem(insumo.Ordem);
                        msg += ConsistirIndicePerda(insumo.PercPerda.ToString());
                        msg += ConsistirAlternativo(insumo.CodProdutoConsumido);
                    }
                    foreach (ProdEngenhariaOperacao operacao in fase.Operacoes)
                    {
                        msg += ConsistirCodigoOperacao(operacao.Codigo);
                        msg += ConsistirMinutos(operacao.Minutos.ToString());
                        msg += ConsistirDescricaoOperacao(operacao.Descricao);
                    }
                }
                // Each network link must name two phases present in this recipe and must not point
                // a phase at itself.
                foreach (ProdEngenhariaRede rede in engenharia.Redes)
                {
                    msg += ConsistirFase(engenharia, rede.CodFase);
                    msg += ConsistirFase(engenharia, rede.CodFaseAnterior);
                    msg += ConsistirFaseFase(rede.CodFase, rede.CodFaseAnterior);
                }
                // Balance is checked once for the whole recipe, after all per-item checks.
                msg += ConsistirBalanceamento(engenharia);
                return msg;
            }
            catch (Exception objException)
            {
                // Exceptions from any check are rethrown with this prefix and the original
                // message.
                throw new System.Exception("ProdProtoDAL - Falha na consistência de engenharia de produção. \n" + objException.Message);
            }
        }

        /// <summary>
        /// Validates one phase with its inputs and operations; beyond the per-phase checks of
        /// Consistir(ProdEngenharia) it adds ConsistirSeqProduto on SeqProdutoGerado and
        /// ConsistirInsumoDuplo.
        /// </summary>
        public static string Consistir(ProdEngenhariaFase fase)
        {
            string msg = "";
            try
            {
                msg += ConsistirCodigoFase(fase.CodigoFase);
                msg += ConsistirFaseNome(fase.Nome);
                msg += ConsistirFaseDescricao(fase.Descricao);
                msg += ConsistirCCusto(fase.CodCCusto);
                msg += ConsistirDestino(fase.Destino);
                msg += ConsistirCodRelatorio(fase.ModeloRelatorio);
                msg += ConsistirSeqProduto(fase.SeqProdutoGerado);
                msg += ConsistirQuantidade(fase.Quantidade.ToString());
                msg += ConsistirFatorAjuste(fase.FatorAjuste.ToString());
                msg += ConsistirAlternativo(fase.CodProdutoGerado);
                msg += ConsistirInsumoDuplo(fase);
                
                foreach (ProdEngenhariaInsumo insumo in fase.Insumos)
                {
                    msg += ConsistirSeqProduto(insumo.SeqProdutoConsumido);
                    msg += ConsistirQuantidade(insumo.Quantidade.ToString());
                    msg += ConsistirCCusto(insumo.CodCCusto);
                    msg += ConsistirFlagQVariavel(insumo.FlagQVariavel);
                    msg += ConsistirOrigem(insumo.Origem);
                    msg += ConsistirOrdem(insumo.Ordem);
                    msg += ConsistirIndicePerda(insumo.PercPerda.ToString());
                    msg += ConsistirAlternativo(insumo.CodProdutoConsumido);
                }
                foreach (ProdEngenhariaOperacao operacao in fase.Operacoes)
                {
                    msg += ConsistirCodigoOperacao(operacao.Codigo);
                    msg += ConsistirMinutos(operacao.Minutos.ToString());
                    msg += ConsistirDescricaoOperacao(operacao.Descricao);
                }
                return msg;
            }
            catch (Exception objException)
            {
                throw new System.Exception("ProdProtoDAL - Falha na consistência de fase de engenharia de produção. \n" + objException.Message);
            }
        }

        /// <summary>
        /// Checks one input with the same field rules as the full validation, without the balance
        /// or duplicate checks.
        /// </summary>
        public static string Consistir(ProdEngenharia proto, ProdEngenhariaInsumo insumo)
        {
            string msg = "";
            msg += ConsistirSeqProduto(insumo.SeqProdutoConsumido);
            msg += ConsistirQuantidade(insumo.Quantidade.ToString());
            msg += ConsistirCCusto(insumo.CodCCusto);
            msg += ConsistirFlagQVariavel(insumo.FlagQVariavel);
            msg += ConsistirOrigem(insumo.Origem);
            msg += ConsistirOrdem(insumo.Ordem);
            msg += ConsistirIndicePerda(insumo.PercPerda.ToString());
            msg += ConsistirAlternativo(insumo.CodProdutoConsumido);
            return msg;
        }

        /// <summary>
        /// Checks one operation with the same rules as the full validation.
        /// </summary>
        public static string Consistir(ProdEngenharia proto, ProdEngenhariaOperacao operacao)
        {
            string msg = "";
            msg += ConsistirCodigoOperacao(operacao.Codigo);
            msg += ConsistirMinutos(operacao.Minutos.ToString());
            msg += ConsistirDescricaoOperacao(operacao.Descricao);
            return msg;
        }

        /// <summary>
        /// Checks one network link against the phases already in local, so the phases have to be in
        /// local before their link is checked.
        /// </summary>
        public static string Consistir(ProdEngenharia local, ProdEngenhariaRede rede)
        {
            string msg = "";
            msg += ConsistirFase(local, rede.CodFase);
            msg += ConsistirFase(local, rede.CodFaseAnterior);
            msg += ConsistirFaseFase(rede.CodFase, rede.CodFaseAnterior);
            return msg;
        }

        /// <summary>
        /// ProdutoDAL.Consistir decides whether the code is a valid product; only whether its
        /// result is empty is used, and its text is replaced by this message.
        /// </summary>
        public static string ConsistirAlternativo(string x)
        {
            string msg = "";
            if (!ProdutoDAL.Consistir(x).Equals(""))
                msg = "Código de Produto inválido.  " + x + Environment.NewLine;
            return msg;
        }

        public static string ConsistirSeqProduto(string x)
        {
            string msg = "";
            if (!ProdutoDAL.ConsistirSeq(x).Equals(""))
                msg = "Sequencial de Produto inválido.  " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Util.ConsistirNum gets the same last two arguments as in ConsistirQuantidade but 0
        /// instead of 4 as second argument; any text it returns is replaced by "Batelada" and the
        /// value.
        /// </summary>
        public static string ConsistirBatelada(string x)
        {
            string msg = Util.ConsistirNum(x, 0, 0, 9999999);
            if (!msg.Equals(""))
                msg = "Batelada " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Shared by header, phase and input quantities.
        /// </summary>
        public static string ConsistirQuantidade(string x)
        {
            string msg = Util.ConsistirNum(x, 4, 0, 9999999);
            if (!msg.Equals("")) { msg = "Quantidade inválida " + x + Environment.NewLine; }
            return msg;
        }

        /// <summary>
        /// The code first goes through Util.LimparCaracteres, and the cleaned value is what is
        /// tested and shown in the message.
        /// </summary>
        public static string ConsistirCodigoFase(string x)
        {
            string msg = "";
            x = Util.LimparCaracteres(x);
            // Rejected when empty or a single space, longer than 20 characters, or sorting after
            // "z" under the current culture's comparison; for example "F10" passes, while "zz"
            // fails because it sorts after "z".
            if ((x.Equals("") || x.Equals(" ") || x.Length > 20 || x.Length < 1) || x.CompareTo("z") > 0)
            {
                msg = "Erro Código de Fase. " + x + Environment.NewLine;
            }
            return msg;
        }

        /// <summary>
        /// Names are checked by Util.ConsistirAlfa with 60, descriptions below with 240 and
        /// operation descriptions with 1600.
        /// </summary>
        public static string ConsistirFaseNome(string x)
        {
            string msg = "";
            if (!Util.ConsistirAlfa(x, 60).Equals(""))
                msg = "Nome inválido. " + x.Trim() + Environment.NewLine;
            return msg;
        }

        public static string ConsistirFaseDescricao(string x)
        {
            string msg = "";
            if (!Util.ConsistirAlfa(x, 240).Equals(""))
                msg = "Descrição inválida. " + x.Trim() + Environment.NewLine;
            return msg;
        }

         /// <summary>
         /// Cost centre validity is delegated to CCustoDAL.Consistir.
         /// </summary>
         public static string ConsistirCCusto(string x)
        {
            string msg = "";
            if (!CCustoDAL.Consistir(x).Equals(""))
                msg = "Centro de Custo inválido.  " + x + Environment.NewLine;
            return msg;
        }

        public static string ConsistirOrigem(string x)
        {
            string msg = "";
            if (!Util.ConsistirFaixa(x, "E|P").Equals(""))
                msg = "Origem inválida.  " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Destino accepts the same codes as Origem, E or P, the two that Ler maps to display
        /// names.
        /// </summary>
        public static string ConsistirDestino(string x)
        {
            string msg = "";
            if (!Util.ConsistirFaixa(x, "E|P").Equals(""))
                msg = "Origem ou Destino inválido.  " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// 16 is passed to Util.ConsistirAlfaBranco; the message shows the trimmed code.
        /// </summary>
        public static string ConsistirCodRelatorio(string x)
        {
            string msg = "";
            if (!Util.ConsistirAlfaBranco(x, 16).Equals(""))
                msg = "Código de realatório inválido. " + x.Trim() + Environment.NewLine;
            return msg;
        }

        public static string ConsistirFatorAjuste(string x)
        {
            string msg = Util.ConsistirNum(x, 4, 0, 9999999);
            if (!msg.Equals(""))
                msg = "Fator de Ajuste Inválido " + x + Environment.NewLine;
            return msg;
        }

        public static string ConsistirFlagQVariavel(string x)
        {
            string msg = "";
            if (!Util.ConsistirFaixa(x, "V|F").Equals(""))
                msg = "Indicador de quantidade fixa ou variável inválido.  " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// The loss index is checked with 999 as last argument, while ConsistirPercPerda below uses
        /// 100.
        /// </summary>
        public static string ConsistirIndicePerda(string x)
        {
            string msg = Util.ConsistirNum(x, 4, 0, 999);
            if (!msg.Equals(""))
                msg = " Índice de Perda Inválido " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Same rule as ConsistirCodigoFase but with a maximum of 12 characters.
        /// </summary>
        public static string ConsistirCodigoOperacao(string x)
        {
            string msg = "";
            x = Util.LimparCaracteres(x);
            if ((x.Equals("") || x.Equals(" ") || x.Length > 12 || x.Length < 1) || x.CompareTo("z") > 0)
            {
                msg = "Erro Código de Operação. " + x + Environment.NewLine;
            }
            return msg;
        }

        /// <summary>
        /// Minutes are checked with 99999 as last argument to Util.ConsistirNum.
        /// </summary>
        public static string ConsistirMinutos(string x)
        {
            string msg = Util.ConsistirNum(x, 4, 0, 99999);
            if (!msg.Equals(""))
                msg = " Minutos Inválidos " + x + Environment.NewLine;
            return msg;
        }

        public static string ConsistirDescricaoOperacao(string x)
        {
            string msg = "";
            if (!Util.ConsistirAlfa(x, 1600).Equals(""))
                msg = "Descrição da Operação inválida. " + x.Trim() + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Linear, exact, case-sensitive search of local.Fases by CodigoFase; nothing is trimmed,
        /// so "F1 " does not match "F1".
        /// </summary>
        public static string ConsistirFase(ProdEngenharia local, string x)
        {
            string msg = "";
            bool achou = false;
            foreach (ProdEngenhariaFase fase in local.Fases) // São várias fases
            {
                if (fase.CodigoFase.Equals(x))
                {
                    achou = true;
                    break;
                }
            }
            if (!achou)
                msg = "Fase inválida. " + x.Trim() + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Blocks a link from a phase to itself; for example CodFase "F1" with CodFaseAnterior "F1"
        /// is rejected.
        /// </summary>
        public static string ConsistirFaseFase(string x, string y)
        {
            string msg = "";
            if (x.Equals(y))
                msg = "Fases da rede não podem ser iguais. " + x.Trim() + Environment.NewLine;
            return msg;
        }

        public static string ConsistirOrdem(string x)
        {
            string msg = "";
            if (!Util.ConsistirAlfaBranco(x, 6).Equals(""))
                msg = "Ordem inválida. " + x.Trim() + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Compares each input with every input of the phase, itself included, so a count of one is
        /// the input matching itself and a count above one means another input shares its Ordem or
        /// its product code. Example: orders "0010", "0020", "0010" give a count of two for the
        /// first input; the phase is reported once however many duplicates it has.
        /// </summary>
        public static string ConsistirInsumoDuplo(ProdEngenhariaFase fase)
        {
            string msg = "";
            bool dupla = false;
            
            foreach (ProdEngenhariaInsumo insumo in fase.Insumos) // São vários insumos numa fase...
            {
                // Counters restart for each outer input.
                int ordem = 0;
                int produto = 0;
                foreach (ProdEngenhariaInsumo inter in fase.Insumos) // Percorre todos para verificar se existe em todos...
                {
                    if (inter.Ordem.Equals(insumo.Ordem))
                    {
                        ordem++;
                        if (ordem > 1)
                            dupla = true;
                    }
                    // The product test is separate from the order test, so either kind of repeat
                    // marks the phase.
                    if (inter.CodProdutoConsumido.Equals(insumo.CodProdutoConsumido))
                    {
                        produto++;
                        if (produto > 1)
                            dupla = true;
                    }
                }
            }
            if (dupla)
                msg = "Duplicidade de insumos numa fase. " + fase.CodigoFase.Trim() + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Numeric check with 8 as second argument, then a separate rule that the value be above
        /// zero; decimal.Parse is reached only when ConsistirNum accepted the text, so it does not
        /// fail on bad input.
        /// </summary>
        public static string ConsistirInsumoQuantidade(string x)
        {
            string msg = Util.ConsistirNum(x, 8, 0, 9999999);
            if (!msg.Equals(""))
            {
                msg = "Quantidade de Insumo inválida " + x + Environment.NewLine;
            }
            else
            {
                if (decimal.Parse(x) <= 0)
                {
                    msg = "Quantidade de Insumo inválida: Não pode ser zero. " + x + Environment.NewLine;
                }
            }
            return msg;
        }

        /// <summary>
        /// Percentage checked with 100 as last argument.
        /// </summary>
        public static string ConsistirPercPerda(string x)
        {
            string msg = Util.ConsistirNum(x, 4, 0, 100);
            if (!msg.Equals(""))
                msg = " Percentual de Perda Inválido " + x + Environment.NewLine;
            return msg;
        }

        /// <summary>
        /// Checks that products made and used inside the same order balance. First pass: for each
        /// phase whose output goes to 'P', all 'P' phases producing that product are summed and
        /// compared with all 'P' inputs consuming it, each scaled by its consuming phase's
        /// FatorAjuste. Second pass works from the input side, so a 'P' input that no phase
        /// produces shows production zero. Differences up to 0.0001 are tolerated.
        /// </summary>
        public static string ConsistirBalanceamento(ProdEngenharia proto)
        {
            string msg = "";
            foreach (ProdEngenhariaFase fase in proto.Fases) // Percorre todas as fases
            {
                if (!fase.Destino.Equals("P"))
                    continue; // Desconsidera insumos

                decimal producao = 0;
                decimal consumo = 0;
                foreach (ProdEngenhariaFase faseInter in proto.Fases)
                {
                    // The current phase is included in its own sum, so with two phases producing
                    // the same product each reports the same total and a mismatch is listed once
                    // per such phase.
                    if (faseInter.CodProdutoGerado.Equals(fase.CodProdutoGerado))
                    {
                        if (faseInter.Destino.Equals("P"))
                        {
                            producao += faseInter.Quantidade;
                        }
                    }
                }

                foreach (ProdEngenhariaFase faseInter in proto.Fases)
                {
                    foreach (ProdEngenhariaInsumo proeUsado in faseInter.Insumos)
                    {
                        if (proeUsado.CodProdutoConsumido.Equals(fase.CodProdutoGerado))
                        {
                            if (proeUsado.Origem.Equals("P"))
                            {
                                // Example: phase A produces X with Quantidade 10 and Destino P;
                                // phase B uses X with Quantidade 4, Origem P and FatorAjuste 2.5,
                                // giving consumption 10 and no message. With FatorAjuste 2
                                // consumption is 8 and the line reads "Produto X produz 10 e a
                                // fórmula consome 8".
                                consumo += proeUsado.Quantidade * faseInter.FatorAjuste;
                            }
                        }
                    }
                }
                // The absolute difference is compared with 0.0001 so tiny decimal residues do not
                // count as imbalance.
                if (Math.Abs(producao - consumo) > 0.0001M)
                {
                    msg += "Produto " + fase.CodProdutoGerado.Trim() + " produz " + producao.ToString() + " e a fórmula consome " + consumo.ToString() + Environment.NewLine;
                }
            }

            foreach (ProdEngenhariaFase fase in proto.Fases) // Percorre todas as fases ...
            {
                foreach (ProdEngenhariaInsumo proeUsado in fase.Insumos) // e todos os insumos de cada fase
                {
                    if (!proeUsado.Origem.Equals("P"))// Somente os auto-calculáveis
                        continue; 

                    // Here the sums start from the input: all 'P' inputs of the same product,
                    // scaled by their phase's FatorAjuste, against all 'P' phases producing it.
                    // Example: a 'P' input of Y with no phase producing Y gives a positive
                    // consumption and production 0, and is reported.
                    decimal producao = 0;
                    decimal consumo = 0;
                    foreach (ProdEngenhariaFase faseInter in proto.Fases)
                    {
                        foreach (ProdEngenhariaInsumo proeInterUsado in faseInter.Insumos)
                        {
                            if (proeInterUsado.CodProdutoConsumido.Equals(proeUsado.CodProdutoConsumido))
                            {
                                if (proeInterUsado.Origem.Equals("P"))
                                {
                                    consumo += proeInterUsado.Quantidade * faseInter.FatorAjuste;
                                }
                            }
                        }
                    }
                    foreach (ProdEngenhariaFase faseInter in proto.Fases)
                    {
                        if (faseInter.CodProdutoGerado.Equals(proeUsado.CodProdutoConsumido))
                        {
                            if (faseInter.Destino.Equals("P"))
                            {
                                producao += faseInter.Quantidade;
                            }
                        }
                    }
                    if (Math.Abs(producao - consumo) > 0.0001M)
                    {
                        msg += "Produto " + proeUsado.CodProdutoConsumido.Trim() + " consome " + consumo.ToString() + " e a fórmula produz " + producao.ToString() + Environment.NewLine;
                    }
                }
            }
            // The heading is added only when a line was found, keeping the empty-means-valid
            // contract.
            if (!msg.Equals(""))
                msg = "Fórmula Desbalanceada. " + Environment.NewLine + msg + Environment.NewLine;
            return msg;
        }

        #endregion

        /// <summary>
        /// Resets a model to an empty recipe: blank codes, zero batch, quantity and cost, Proporcao
        /// 1, unit from Iniciante.Unidade, and empty phase and network lists; Ler(ProdEngenharia)
        /// adds to those lists without clearing them.
        /// </summary>
        public static void Inicializar(ProdEngenharia local)
        {
            local.CodAlternativo = "";
            local.NomeAlternativo = "";
            local.UnidadeAlternativo = Iniciante.Unidade;
            local.SeqProduto = "";
            local.Batelada = 0;
            local.Quantitativo = 0;
            local.CustoMedio = 0;
            local.Proporcao = 1;
            local.Fases.Clear();
            local.Redes.Clear();
        }

        /// <summary>
        /// Lists the stock inputs of a recipe, scaled to a requested quantity of output.
        /// </summary>
        public static IList<ProdEngenhariaInsumo> GetInsumos(string codProduto, decimal quantidade)
        {
            // Zero or negative requests are treated as one unit.
            if (quantidade <= 0)
                quantidade = 1;

            // Rows come in server order, since the query has no order by.
            IList<ProdEngenhariaInsumo> insumos = new List<ProdEngenhariaInsumo>();
            string sSql = "";
            // Declared outside the try so the finally can close it.
            SqlDataReader rs = null;
            using (SqlConnection cn = new SqlConnection(Parametro.Conexao))
            {
                cn.Open();
                SqlCommand cm = cn.CreateCommand();
                cm.Connection = cn;

                try
                {
                    // Only inputs with Origem 'E' are returned, so inputs supplied by the order
                    // itself and those with a NULL origin are left out, although Ler treats a NULL
                    // origin as 'E'; name and fraction come from Produtos by the input's
                    // SeqProduto.
                    sSql += " select ";
                    sSql += " ProtoInsumos.Alternativo,  ";
                    sSql += " Produtos.Nome as NomeAlternativo, ";
                    sSql += " Produtos.Fracao as Fracao, ";
                    sSql += " ProtoProdutos.Quantitativo, ";
                    sSql += " ProtoInsumos.SeqProduto, ";
                    sSql += " coalesce(ProtoInsumos.Quantidade, 0) as Quantidade, ";
                    sSql += " coalesce(ProtoInsumos.FlagQVariavel, 'V') as FlagQVariavel  ";
                    sSql += " from ProtoProdutos, Produtos, ProtoFases, ProtoInsumos ";
                    sSql += " where ProtoProdutos.Alternativo = @Codigo ";
                    sSql += "   and ProtoFases.Alternativo    = ProtoProdutos.Alternativo ";
                    sSql += "   and ProtoInsumos.SeqGuia      = ProtoFases.Seq ";
                    sSql += "   and ProtoInsumos.Origem       = 'E' ";
                    sSql += "   and Produtos.Seq              = ProtoInsumos.SeqProduto ";
                    cm.CommandText = sSql;
                    cm.Parameters.Add(new SqlParameter("@Codigo", codProduto));

                    rs = cm.ExecuteReader();
                    while (rs.Read())
                    {
                        // Quantitativo is the recipe's base quantity from the header, repeated on
                        // every row.
                        decimal qBase = decimal.Parse(rs["Quantitativo"].ToString());

                        ProdEngenhariaInsumo insumo = new ProdEngenhariaInsumo();
                        insumo.CodProdutoConsumido = rs["Alternativo"].ToString().Trim();
                        insumo.NomeProdutoConsumido = rs["NomeAlternativo"].ToString().Trim();
                        insumo.SeqProdutoConsumido = rs["SeqProduto"].ToString().Trim();

                        insumo.Quantidade = decimal.Parse(rs["Quantidade"].ToString());
                        insumo.FlagQVariavel = rs["FlagQVariavel"].ToString().Trim();
                        // Fracao is the consumed product's own value from Produtos, used below to
                        // truncate the quantity.
                        insumo.Fracao = decimal.Parse(rs["Fracao"].ToString());
                       
                        // Only 'V' inputs scale; any other flag keeps the stored quantity. A base
                        // of zero skips the scaling instead of dividing by zero.
                        if (insumo.FlagQVariavel.Equals("V"))
                        {
                            // Example: a stored 3 with base 100 and a request of 250 gives 3 × 250
                            // / 100 = 7.5.
                            if (qBase != 0) insumo.Quantidade = insumo.Quantidade * quantidade / qBase;
                        }
                        // qDB keeps the value before truncation so the next line can tell whether
                        // Util.Truncar changed it.
                        decimal qDB = insumo.Quantidade;
                         insumo.Quantidade = Util.Truncar(insumo.Quantidade, insumo.Fracao);
                       // With Fracao zero a changed value is raised by one, so a cut-off remainder
                       // rounds up; if Truncar turned 7.5 into 7, the result becomes 8.
                       if (insumo.Fracao == 0) if (insumo.Quantidade != qDB) insumo.Quantidade++;
                        
                        insumos.Add(insumo);
                    }
                }
                catch (Exception objException)
                {
                    throw new System.Exception("ProdProtoDAL - Falha na busca de insumos de engenharia de produção. \n" + objException.Message);
                }
                finally
                {
                    if (rs != null)
                    {
                        rs.Close(); // Feito adicionalmente porque alguma coisa pode ter dado errado antes de fechar.
                    }
                    if (cn != null)
                    {
                        cn.Close(); // Feito obrigatoriamente para fechar a conexão após exceção.
                    }
                }
                // Returned after the finally block has closed the reader and connection; an empty
                // list means no stock inputs matched.
                return insumos;
            }
        }

    }
}
