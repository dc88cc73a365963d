// Part of the SQL Server stand-in (no SQL Server class): rewrites the T-SQL forms the code uses into
// SQLite's, and types the values read as SQL Server would. Rewritten: the Dbo. prefix, N'..',
// getdate(), isnull, convert(char(10), x, 103|102), convert(Date, x), convert(decimal(p,s), x),
// datediff(DAY, a, b), IDENT_CURRENT('T'), STR(x), + joining strings, select top N (also in
// sub-selects and union members), table-qualified columns in an insert's column list and in an
// update's set list, date texts (also yyyyMMdd) compared with a datetime column or convert(Date, x),
// statements of a batch with no ';' between them, table hints (with (updlock, holdlock)), scope_identity() and @@identity, an insert's
// output inserted.X.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    internal static class TSql
    {
        internal class Comando
        {
            public string Texto;
            public List<string> Colunas = new List<string>();   // select-list expressions of the first result
            public HashSet<string> Tabelas = new HashSet<string>();
            public Dictionary<string, string> Esquema;
            public Dictionary<int, List<string>> TiposColunas = new Dictionary<int, List<string>>();
            public HashSet<string> ParametrosData = new HashSet<string>();   // compared with a datetime column
        }

        // A token or a parenthesised group (Tipo 'g', its inside in Filhos).
        class No
        {
            public char Tipo;   // ' ' space, 'w' word, 's' string, 'n' number, 'o' symbol, 'g' group, 'r' raw text
            public string Texto;
            public List<No> Filhos;
            public No(char tipo, string texto) { Tipo = tipo; Texto = texto; }
            public string Min { get { return Texto == null ? "" : Texto.ToLowerInvariant(); } }
            public bool E(string palavra) { return Tipo == 'w' && Min == palavra; }
        }

        static List<No> Ler(string s, ref int i, bool dentro)
        {
            var itens = new List<No>();
            while (i < s.Length)
            {
                char c = s[i];
                int ini = i;
                if (c == ')' && dentro) { i++; return itens; }
                if (c == '(') { i++; var g = new No('g', null); g.Filhos = Ler(s, ref i, true); itens.Add(g); continue; }
                if (char.IsWhiteSpace(c)) { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; itens.Add(new No(' ', " ")); continue; }
                if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\'' && (i == 0 || !char.IsLetterOrDigit(s[i - 1]))))
                {
                    if (c != '\'') { i++; ini = i; }
                    i++;
                    while (i < s.Length) { if (s[i] == '\'') { if (i + 1 < s.Length && s[i + 1] == '\'') i += 2; else { i++; break; } } else i++; }
                    itens.Add(new No('s', s.Substring(ini, i - ini)));
                    continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '@' || c == '[' || c == '#')
                {
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '.' || s[i] == '#' || s[i] == '['))
                    {
                        if (s[i] == '[') { int f = s.IndexOf(']', i); i = f < 0 ? s.Length : f + 1; } else i++;
                    }
                    string w = s.Substring(ini, i - ini);
                    if (w.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) w = w.Substring(4);
                    itens.Add(new No('w', w));
                    continue;
                }
                if (char.IsDigit(c)) { while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++; itens.Add(new No('n', s.Substring(ini, i - ini))); continue; }
                if ((c == '<' || c == '>' || c == '!') && i + 1 < s.Length && (s[i + 1] == '=' || s[i + 1] == '>')) i += 2; else i++;
                itens.Add(new No('o', s.Substring(ini, i - ini)));
            }
            return itens;
        }

        static string Juntar(IEnumerable<No> itens)
        {
            var sb = new StringBuilder();
            foreach (No n in itens)
                if (n.Tipo == 'g') sb.Append('(').Append(Juntar(n.Filhos)).Append(')');
                else sb.Append(n.Texto);
            return sb.ToString();
        }

        static int Proximo(List<No> itens, int i)
        {
            for (i++; i < itens.Count; i++) if (itens[i].Tipo != ' ') return i;
            return -1;
        }

        static int Anterior(List<No> itens, int i)
        {
            for (i--; i >= 0; i--) if (itens[i].Tipo != ' ') return i;
            return -1;
        }

        // Arguments of a call, split at the group's own commas.
        static List<string> Argumentos(No grupo)
        {
            var args = new List<string>();
            var atual = new List<No>();
            foreach (No n in grupo.Filhos)
                if (n.Tipo == 'o' && n.Texto == ",") { args.Add(Juntar(atual).Trim()); atual.Clear(); }
                else atual.Add(n);
            args.Add(Juntar(atual).Trim());
            return args;
        }

        static readonly HashSet<string> Separadores = new HashSet<string> {
            "select", "from", "where", "and", "or", "not", "on", "when", "then", "else", "end", "as", "by", "union",
            "all", "like", "between", "in", "is", "case", "order", "group", "having", "values", "set", "into",
            "join", "left", "right", "inner", "outer", "distinct", "top", "exists", "insert", "update", "delete" };
        static readonly HashSet<string> FuncoesTexto = new HashSet<string> {
            "rtrim", "ltrim", "trim", "upper", "lower", "substring", "substr", "printf", "strftime", "replace" };
        static readonly HashSet<string> FimDeSelect = new HashSet<string> { "union", "insert", "update", "delete" };

        class Contexto { public Dictionary<string, string> Tipos; public Comando Comando; }

        static void Reescrever(List<No> itens, Contexto ctx)
        {
            foreach (No n in itens) if (n.Tipo == 'g') Reescrever(n.Filhos, ctx);

            // insert into T (T.Coluna, ...): the column list without table qualifiers
            for (int i = 0; i < itens.Count; i++)
            {
                if (!itens[i].E("insert")) continue;
                int t = Proximo(itens, i);
                if (t >= 0 && itens[t].E("into")) t = Proximo(itens, t);
                int g = t >= 0 ? Proximo(itens, t) : -1;
                if (g < 0 || itens[g].Tipo != 'g') continue;
                foreach (No c in itens[g].Filhos)
                    if (c.Tipo == 'w' && c.Texto.Contains(".")) c.Texto = c.Texto.Substring(c.Texto.LastIndexOf('.') + 1);
            }

            // a batch with no ';' between its statements (select ... insert into ..., insert ... values
            // (...) select ...), as T-SQL runs it
            for (int i = 0; i < itens.Count; i++)
            {
                int a = Anterior(itens, i);
                bool aposValores = itens[i].E("select") && a >= 0 && itens[a].Tipo == 'g' && Anterior(itens, a) >= 0 && itens[Anterior(itens, a)].E("values");
                if ((itens[i].E("insert") || aposValores) && a >= 0 && itens[a].Texto != ";") itens.Insert(i++, new No('o', ";"));
            }

            // table hints, @@identity and an insert's output inserted.X (SQLite's returning X)
            for (int i = 0; i < itens.Count; i++)
            {
                int j = Proximo(itens, i);
                // Locking hints are removed outright, so nothing holds the update or range lock
                // that SQL Server would hold for with (updlock, holdlock).
                if (itens[i].E("with") && j >= 0 && itens[j].Tipo == 'g' && Juntar(itens[j].Filhos).ToLowerInvariant().Contains("lock"))
                { itens.RemoveRange(i, j - i + 1); i--; }
                else if (itens[i].E("@@identity")) { itens[i].Tipo = 'r'; itens[i].Texto = "last_insert_rowid()"; }
                else if (itens[i].E("output") && j >= 0 && itens[j].Min.StartsWith("inserted."))
                {
                    int v = Proximo(itens, j), g = v >= 0 ? Proximo(itens, v) : -1;
                    if (g < 0 || !itens[v].E("values") || itens[g].Tipo != 'g') continue;
                    itens.Insert(g + 1, new No('r', " returning " + itens[j].Texto.Substring(9)));
                    itens.RemoveRange(i, v - i);
                }
            }

            // update T set T.Coluna = ...: the assigned columns without table qualifiers
            for (int i = 0; i < itens.Count; i++)
            {
                if (!itens[i].E("set")) continue;
                for (int j = i + 1; j < itens.Count && !itens[j].E("where"); j++)
                {
                    int k = Proximo(itens, j);
                    if (itens[j].Tipo == 'w' && itens[j].Texto.Contains(".") && k >= 0 && itens[k].Texto == "=")
                        itens[j].Texto = itens[j].Texto.Substring(itens[j].Texto.LastIndexOf('.') + 1);
                }
            }

            // function calls
            for (int i = 0; i < itens.Count; i++)
            {
                No w = itens[i];
                if (w.Tipo != 'w') continue;
                // SQL Server's isnull gives the type of its first argument, cutting a longer
                // replacement to that length; SQLite's ifnull returns the replacement as it is.
                if (w.Min == "isnull") { w.Texto = "ifnull"; continue; }
                int j = Proximo(itens, i);
                if (j < 0 || itens[j].Tipo != 'g') continue;
                List<string> a = Argumentos(itens[j]);
                string novo = null;
                string tipo = a[0].ToLowerInvariant().Replace(" ", "");
                // SQLite's datetime('now','localtime') is text to the second, with no fraction of
                // a second, unlike getdate.
                if (w.Min == "getdate") novo = "datetime('now','localtime')";
                else if (w.Min == "convert" && a.Count >= 2)
                {
                    // The length in char(n) or varchar(n) is dropped, so nothing is padded or cut
                    // to n as SQL Server does. decimal(p,s) and numeric(p,s) also lose their
                    // precision and scale, so there is no rounding to s places:
                    // convert(decimal(10,2), 1.005) stays 1.005 here, where SQL Server gives 1.01.
                    if (tipo.StartsWith("char") || tipo.StartsWith("varchar") || tipo.StartsWith("nvarchar"))
                        novo = a.Count > 2 && a[2] == "103" ? "strftime('%d/%m/%Y', " + a[1] + ")"
                             : a.Count > 2 && a[2] == "102" ? "strftime('%Y.%m.%d', " + a[1] + ")"
                             : "cast(" + a[1] + " as text)";
                    else if (tipo == "date") novo = "date(" + a[1] + ")";
                    else if (tipo.StartsWith("decimal") || tipo.StartsWith("numeric")) novo = "cast(" + a[1] + " as decimal)";
                    else if (tipo == "int") novo = "cast(" + a[1] + " as integer)";
                }
                else if (w.Min == "datediff" && a.Count == 3 && (tipo == "day" || tipo == "dd"))
                    novo = "cast(julianday(date(" + a[2] + ")) - julianday(date(" + a[1] + ")) as integer)";
                else if (w.Min == "scope_identity") novo = "last_insert_rowid()";
                else if (w.Min == "ident_current" && a.Count == 1)
                    novo = "cast((select max(rowid) from " + a[0].Trim('\'') + ") as decimal)";
                else if (w.Min == "str" && a.Count <= 2)
                    novo = "printf('%" + (a.Count == 2 ? a[1] : "10") + ".0f', " + a[0] + ")";
                // Two of the forms above differ from SQL Server. IDENT_CURRENT gives the largest
                // rowid still in the table, not the last identity generated, so it is lower once
                // the top row is deleted. STR prints the whole number where SQL Server gives
                // asterisks when it does not fit the length: STR(12345, 3) gives '***' there.
                if (novo == null) continue;
                w.Tipo = 'r'; w.Texto = novo;
                itens.RemoveRange(i + 1, j - i);
            }

            // a parameter compared with a datetime column (or a bound of its between) takes a date text as SQL Server would
            for (int i = 0; i < itens.Count; i++)
            {
                if (itens[i].Tipo != 'w' || !itens[i].Texto.StartsWith("@")) continue;
                int j = Proximo(itens, i), a = Anterior(itens, i);
                int x = a >= 0 && itens[a].E("and") ? Anterior(itens, a) : -1;
                if (x >= 0 && itens[x].Tipo == 'w' && Anterior(itens, x) >= 0 && itens[Anterior(itens, x)].E("between")) a = Anterior(itens, x);
                int k = j >= 0 && (itens[j].E("between") || Comparacao(itens[j])) ? Proximo(itens, j) : -1;
                int b = a >= 0 && (Comparacao(itens[a]) || itens[a].E("between")) ? Anterior(itens, a) : -1;
                if ((k >= 0 && itens[k].Tipo == 'w' && TipoColuna(itens[k].Min, ctx) == "data")
                    || (b >= 0 && itens[b].Tipo == 'w' && TipoColuna(itens[b].Min, ctx) == "data"))
                    ctx.Comando.ParametrosData.Add(itens[i].Min);
            }

            // a date text compared with a datetime column ('13/12/2026 09:27:00', as the screens write
            // DateTime.ToString()) is read in the user's culture as well, and given in SQLite's form
            for (int i = 0; i < itens.Count; i++)
            {
                if (itens[i].Tipo != 's') continue;
                int a = Anterior(itens, i);
                int x = a >= 0 && itens[a].E("and") ? Anterior(itens, a) : -1;
                if (x >= 0 && itens[x].Tipo == 's' && Anterior(itens, x) >= 0 && itens[Anterior(itens, x)].E("between")) a = Anterior(itens, x);
                int b = a >= 0 && (Comparacao(itens[a]) || itens[a].E("between")) ? Anterior(itens, a) : -1;
                DateTime d;
                string texto = itens[i].Texto.Substring(1, itens[i].Texto.Length - 2);
                bool dia = b >= 0 && itens[b].Tipo == 'r' && itens[b].Texto.StartsWith("date(");   // convert(date, x) gives yyyy-MM-dd
                // The rewritten text drops any fraction of a second, so '13/12/2026 09:27:00.500'
                // compares as '2026-12-13 09:27:00'.
                if (b >= 0 && (itens[b].Tipo == 'w' && TipoColuna(itens[b].Min, ctx) == "data" || itens[b].Tipo == 'g' && SelecionaData(itens[b].Filhos, ctx) || dia)
                    && (DateTime.TryParse(texto, out d) || DateTime.TryParseExact(texto, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d)))   // or SQL Server's yyyyMMdd
                    itens[i].Texto = "'" + d.ToString(dia ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            }

            // + joining strings
            int inicio = 0;
            for (int i = 0; i <= itens.Count; i++)
            {
                if (i < itens.Count)
                {
                    No n = itens[i];
                    bool sep = (n.Tipo == 'w' && Separadores.Contains(n.Min)) || (n.Tipo == 'o' && n.Texto != "+" && n.Texto != "-" && n.Texto != "*" && n.Texto != "/" && n.Texto != "%");
                    if (!sep) continue;
                }
                Concatenar(itens, inicio, i, ctx);
                inicio = i + 1;
            }

            // select top N
            for (int i = 0; i < itens.Count; i++)
            {
                if (!itens[i].E("select")) continue;
                int t = Proximo(itens, i);
                if (t >= 0 && itens[t].E("distinct")) t = Proximo(itens, t);
                if (t < 0 || !itens[t].E("top")) continue;
                int n = Proximo(itens, t);
                if (n < 0) continue;
                string limite = itens[n].Tipo == 'g' ? Juntar(itens[n].Filhos) : itens[n].Texto;
                itens.RemoveRange(t, n - t + 1);
                int a = Anterior(itens, i);
                bool membro = a >= 0 && (itens[a].E("union") || itens[a].E("all"));
                int fim = i + 1;
                while (fim < itens.Count && !(itens[fim].Tipo == 'o' && itens[fim].Texto == ";")
                       && !(itens[fim].Tipo == 'w' && FimDeSelect.Contains(itens[fim].Min))
                       && !(membro && itens[fim].E("order"))) fim++;
                itens.Insert(fim, new No('r', " limit " + limite + (membro ? ")" : " ")));
                if (membro) itens.Insert(i, new No('r', "select * from ("));
            }
        }

        // A sub-select whose select list reads a datetime column ("(select max(T.Data) from T ...)").
        static bool SelecionaData(List<No> itens, Contexto ctx)
        {
            foreach (No n in itens)
            {
                if (n.E("from")) return false;
                if (n.Tipo == 'w' && TipoColuna(n.Min, ctx) == "data" || n.Tipo == 'g' && SelecionaData(n.Filhos, ctx)) return true;
            }
            return false;
        }

        static bool Comparacao(No n)
        {
            return n.Tipo == 'o' && (n.Texto == "=" || n.Texto == "<" || n.Texto == ">" || n.Texto == "<=" || n.Texto == ">=" || n.Texto == "<>" || n.Texto == "!=");
        }

        static void Concatenar(List<No> itens, int ini, int fim, Contexto ctx)
        {
            bool temMais = false, texto = false;
            int termo = ini;
            for (int i = ini; i <= fim; i++)
            {
                if (i < fim && !(itens[i].Tipo == 'o' && itens[i].Texto == "+")) continue;
                if (i < fim) temMais = true;
                if (!texto) texto = ETexto(itens, termo, i, ctx);
                termo = i + 1;
            }
            // When any term is text, every + of the run becomes ||. So '5' + 3 gives '53' here,
            // where SQL Server converts '5' to int and gives 8, and 'a' + 1 fails there.
            if (temMais && texto)
                for (int i = ini; i < fim; i++) if (itens[i].Tipo == 'o' && itens[i].Texto == "+") itens[i].Texto = "||";
        }

        static bool ETexto(List<No> itens, int ini, int fim, Contexto ctx)
        {
            for (int i = ini; i < fim; i++)
            {
                No n = itens[i];
                if (n.Tipo == 's') return true;
                if (n.Tipo == 'r' && (n.Texto.StartsWith("strftime") || n.Texto.StartsWith("printf") || n.Texto.StartsWith("cast(") && n.Texto.EndsWith("as text)"))) return true;
                if (n.Tipo == 'g' && Juntar(n.Filhos).Contains("||")) return true;
                if (n.Tipo != 'w') continue;
                int j = Proximo(itens, i);
                bool chamada = j >= 0 && j < fim && itens[j].Tipo == 'g';
                if (chamada && FuncoesTexto.Contains(n.Min)) return true;
                if (chamada && n.Min == "cast" && Juntar(itens[j].Filhos).ToLowerInvariant().Contains(" as char")) return true;
                if (!chamada && TipoColuna(n.Min, ctx) == "texto") return true;
            }
            return false;
        }

        // Declared types of the database's columns, by "table.column" and by "column".
        static Dictionary<string, Dictionary<string, string>> esquemas = new Dictionary<string, Dictionary<string, string>>();

        static Dictionary<string, string> Esquema(SqliteConnection c)
        {
            string chave;
            using (SqliteCommand cmd = c.CreateCommand())
            {
                cmd.CommandText = "pragma schema_version";
                chave = c.DataSource + "|" + c.ConnectionString + "|" + cmd.ExecuteScalar();
            }
            lock (esquemas)
            {
                Dictionary<string, string> tipos;
                if (esquemas.TryGetValue(chave, out tipos)) return tipos;
                tipos = new Dictionary<string, string>();
                var tabelas = new List<string>();
                using (SqliteCommand cmd = c.CreateCommand())
                {
                    cmd.CommandText = "select name from sqlite_master where type = 'table'";
                    using (var r = cmd.ExecuteReader()) while (r.Read()) tabelas.Add(r.GetString(0));
                }
                foreach (string t in tabelas)
                    using (SqliteCommand cmd = c.CreateCommand())
                    {
                        cmd.CommandText = "pragma table_info(\"" + t + "\")";
                        using (var r = cmd.ExecuteReader())
                            while (r.Read())
                            {
                                string col = r.GetString(1).ToLowerInvariant(), tipo = Classe(r.GetString(2));
                                tipos[t.ToLowerInvariant() + "." + col] = tipo;
                                tipos["#" + t.ToLowerInvariant()] = "tabela";
                            }
                    }
                esquemas[chave] = tipos;
                return tipos;
            }
        }

        static string Classe(string declarado)
        {
            string d = (declarado ?? "").ToLowerInvariant();
            if (d.Contains("char") || d.Contains("text")) return "texto";
            if (d.StartsWith("decimal") || d.StartsWith("numeric") || d.StartsWith("money")) return "decimal";
            if (d.StartsWith("date") || d.StartsWith("smalldatetime")) return "data";
            if (d.StartsWith("bit")) return "bit";
            if (d.Contains("int")) return "int";
            return "";
        }

        // The type of a column named in the statement; a bare name is looked up in the statement's tables.
        static string TipoColuna(string nome, Contexto ctx)
        {
            string tipo;
            if (ctx.Tipos.TryGetValue(nome, out tipo)) return tipo;
            string coluna = nome.Substring(nome.LastIndexOf('.') + 1);
            foreach (string t in ctx.Comando.Tabelas)
                if (ctx.Tipos.TryGetValue(t + "." + coluna, out tipo)) return tipo;
            return "";
        }

        internal static Comando Reescrever(string texto, SqliteConnection c)
        {
            int i = 0;
            List<No> itens = Ler(texto, ref i, false);
            var ctx = new Contexto { Tipos = Esquema(c), Comando = new Comando() };
            ctx.Comando.Esquema = ctx.Tipos;
            Tabelas(itens, ctx);
            Reescrever(itens, ctx);
            ctx.Comando.Texto = Juntar(itens);
            ListaSelect(itens, ctx.Comando);
            return ctx.Comando;
        }

        static void Tabelas(List<No> itens, Contexto ctx)
        {
            foreach (No n in itens)
                if (n.Tipo == 'g') Tabelas(n.Filhos, ctx);
                else if (n.Tipo == 'w' && ctx.Tipos.ContainsKey("#" + n.Min)) ctx.Comando.Tabelas.Add(n.Min);
        }

        // The select-list expressions of the first statement that gives rows, lowercased.
        static void ListaSelect(List<No> itens, Comando comando)
        {
            bool insercao = false;
            for (int i = 0; i < itens.Count; i++)
            {
                No n = itens[i];
                if (n.Tipo == 'o' && n.Texto == ";") insercao = false;
                if (n.E("insert")) insercao = true;
                if (!n.E("select") || insercao) continue;
                var atual = new List<No>();
                for (i++; i < itens.Count; i++)
                {
                    No m = itens[i];
                    if (m.E("from") || m.E("union") || (m.Tipo == 'o' && m.Texto == ";")) break;
                    if (m.E("distinct")) continue;
                    if (m.Tipo == 'o' && m.Texto == ",") { comando.Colunas.Add(Expressao(atual)); atual.Clear(); }
                    else atual.Add(m);
                }
                comando.Colunas.Add(Expressao(atual));
                return;
            }
        }

        static string Expressao(List<No> itens)
        {
            int a = Anterior(itens, itens.Count);
            int b = a >= 0 ? Anterior(itens, a) : -1;
            if (b >= 0 && itens[b].E("as")) itens = itens.GetRange(0, b);
            return Juntar(itens).Trim().ToLowerInvariant();
        }

        // A value read from SQLite, typed as SQL Server gives it: by the column's declared type, or
        // for an expression by what it is made of (count(*) int; a decimal column or a convert to
        // decimal, decimal; coalesce/max/min of a datetime column, DateTime).
        internal static object Tipar(SqliteDataReader r, int i, Comando comando)
        {
            object v;
            try { v = r.GetValue(i); }
            catch (Exception) { v = r.GetString(i); }
            if (v is DBNull || v == null) return DBNull.Value;
            string declarado = r.GetDataTypeName(i);
            if (!string.IsNullOrEmpty(declarado))
            {
                switch (Classe(declarado))
                {
                    // A long read from any declared type containing int, bigint included, is made
                    // Int32, where SqlClient gives Int64 for bigint. A bigint value beyond Int32's
                    // range makes Convert.ToInt32 throw OverflowException.
                    case "int": return v is long ? (object)Convert.ToInt32(v) : v;
                    case "decimal": return v is decimal ? v : Decimal(v);
                    case "bit": return v is bool ? v : (object)(Convert.ToInt64(v, CultureInfo.InvariantCulture) != 0);
                    case "texto": return v is string ? v : Convert.ToString(v, CultureInfo.InvariantCulture);
                    default: return v;
                }
            }
            string expr = i < comando.Colunas.Count ? comando.Colunas[i] : "";
            List<string> tipos;
            if (!comando.TiposColunas.TryGetValue(i, out tipos))
            {
                int p = 0;
                tipos = comando.TiposColunas[i] = Colunas(Ler(expr, ref p, false), new Contexto { Tipos = comando.Esquema, Comando = comando });
            }
            if (v is long)
            {
                if (expr.StartsWith("count(")) return Convert.ToInt32(v);
                if (expr.Contains("as decimal") || tipos.Contains("decimal")) return Convert.ToDecimal(v);
                long l = (long)v;
                return l >= int.MinValue && l <= int.MaxValue ? (object)(int)l : v;
            }
            // An expression with no declared type that SQLite gives as a real comes back as
            // decimal. So avg over an int column gives 2.5 as a decimal, where SQL Server's avg of
            // int gives the int 2, and float arithmetic gives decimal rather than double.
            if (v is double) return Convert.ToDecimal(v);
            if (v is string && tipos.Count > 0 && tipos[0] == "data"
                && (expr.StartsWith("coalesce(") || expr.StartsWith("ifnull(") || expr.StartsWith("max(") || expr.StartsWith("min(")))
            {
                DateTime d;
                if (DateTime.TryParse((string)v, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
            }
            return v;
        }

        static object Decimal(object v)
        {
            decimal d;
            return decimal.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (object)d : v;
        }

        // Classes of the columns an expression names, in order.
        static List<string> Colunas(List<No> itens, Contexto ctx)
        {
            var tipos = new List<string>();
            for (int i = 0; i < itens.Count; i++)
            {
                No n = itens[i];
                if (n.Tipo == 'g') tipos.AddRange(Colunas(n.Filhos, ctx));
                if (n.Tipo != 'w') continue;
                int j = Proximo(itens, i);
                if (j >= 0 && itens[j].Tipo == 'g') continue;
                string t = TipoColuna(n.Min, ctx);
                if (t != "") tipos.Add(t);
            }
            return tipos;
        }
    }
}
