// Test helper (not a test): a new database for a test, made as the README says. The program's own
// classes then reach it through the SQL Server stand-in (stubs/SqlServer).
using System;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace Tests
{
    public static class BancoTeste
    {
        /// <summary>
        /// Makes a new folder under the temp dir the ERP_DADOS folder, runs Persistencia/sql/*.sql
        /// (the area files, then dados.sql) into its catalog ERP.db, points Parametro.Conexao and
        /// Comum.Conexao at it and logs in the operator of dados.sql (ADM, group ADM).
        /// Returns the path of the database file.
        /// </summary>
        public static string Novo()
        {
            string pasta = Path.Combine(Path.GetTempPath(), "erp-teste-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            Environment.SetEnvironmentVariable("ERP_DADOS", pasta);
            string arquivo = Path.Combine(pasta, "ERP.db");
            string sql = Path.Combine(Raiz(), "Persistencia", "sql");
            var arquivos = Directory.GetFiles(sql, "*.sql").OrderBy(f => Path.GetFileName(f) == "dados.sql" ? 1 : 0).ThenBy(f => f, StringComparer.Ordinal);
            using (var c = new SqliteConnection("Data Source=" + arquivo))
            {
                c.Open();
                foreach (string f in arquivos)
                    using (var cmd = c.CreateCommand()) { cmd.CommandText = File.ReadAllText(f); cmd.ExecuteNonQuery(); }
            }
            string conexao = @"Data Source=.\SQLEXPRESS;Initial Catalog=ERP;Integrated Security=True";
            Modelo.Cadastro.Parametro.Conexao = conexao;
            Modelo.Cadastro.Comum.Conexao = conexao;
            Modelo.Cadastro.Comum.CodOperador = "ADM";
            Modelo.Cadastro.Comum.OperadorGrupo = "ADM";
            return arquivo;
        }

        /// <summary>Runs one statement on the test database; ? marks take the values in order.</summary>
        public static int Executar(string sql, params object[] valores)
        {
            using (var c = Abrir())
            using (var cmd = Comando(c, sql, valores)) return cmd.ExecuteNonQuery();
        }

        /// <summary>The first column of the first row (raw SQLite value), or null.</summary>
        public static object Valor(string sql, params object[] valores)
        {
            using (var c = Abrir())
            using (var cmd = Comando(c, sql, valores)) return cmd.ExecuteScalar();
        }

        static SqliteConnection Abrir()
        {
            var c = new SqliteConnection("Data Source=" + Path.Combine(Environment.GetEnvironmentVariable("ERP_DADOS"), "ERP.db"));
            c.Open();
            return c;
        }

        static SqliteCommand Comando(SqliteConnection c, string sql, object[] valores)
        {
            var cmd = c.CreateCommand();
            cmd.CommandText = sql;
            foreach (object v in valores) cmd.Parameters.Add(new SqliteParameter { Value = v ?? DBNull.Value });
            return cmd;
        }

        static string Raiz()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (d != null && !Directory.Exists(Path.Combine(d, "Persistencia", "sql"))) d = Path.GetDirectoryName(d.TrimEnd(Path.DirectorySeparatorChar));
            if (d == null) throw new DirectoryNotFoundException("Persistencia/sql not found above " + AppDomain.CurrentDomain.BaseDirectory);
            return d;
        }
    }
}
