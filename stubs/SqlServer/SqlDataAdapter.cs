// Stand-in for System.Data.SqlClient.SqlDataAdapter and SqlCommandBuilder: Fill runs the select
// through SqlCommand and loads its rows, typed as SqlDataReader gives them, into a DataSet table.
namespace System.Data.SqlClient
{
    public class SqlDataAdapter
    {
        SqlCommand comando = new SqlCommand();

        public SqlCommand SelectCommand { get { return comando; } }

        public SqlDataAdapter(string selectCommandText, SqlConnection selectConnection)
        {
            comando.CommandText = selectCommandText;
            comando.Connection = selectConnection;
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            SqlConnection conexao = comando.Connection;
            bool abriu = conexao.Sqlite == null;
            if (abriu) conexao.Open();
            try
            {
                DataTable tabela = dataSet.Tables.Contains(srcTable) ? dataSet.Tables[srcTable] : dataSet.Tables.Add(srcTable);
                int linhas = 0;
                using (SqlDataReader dr = comando.ExecuteReader())
                {
                    var valores = new System.Collections.Generic.List<object[]>();
                    while (dr.Read())
                    {
                        object[] v = new object[dr.FieldCount];
                        for (int i = 0; i < v.Length; i++) v[i] = dr[i];
                        valores.Add(v);
                    }
                    string[] nomes = new string[dr.FieldCount];
                    for (int i = 0; i < nomes.Length; i++)
                    {
                        nomes[i] = dr.GetName(i);
                        if (tabela.Columns.Contains(nomes[i])) continue;
                        Type tipo = typeof(string);
                        // Each column's type comes from its first non-null value, or string if
                        // every value is null. SqlClient takes the type from the result's schema.
                        foreach (object[] v in valores) if (!(v[i] is DBNull)) { tipo = v[i].GetType(); break; }
                        tabela.Columns.Add(nomes[i], tipo);
                    }
                    foreach (object[] v in valores)
                    {
                        DataRow row = tabela.NewRow();
                        for (int i = 0; i < v.Length; i++) row[nomes[i]] = v[i];
                        tabela.Rows.Add(row);
                        linhas++;
                    }
                }
                return linhas;
            }
            finally { if (abriu) conexao.Close(); }
        }
    }

    public class SqlCommandBuilder
    {
        /// <summary>
        /// Builds no insert, update or delete commands, and this adapter has no Update.
        /// </summary>
        public SqlCommandBuilder(SqlDataAdapter adapter) { }
    }
}
