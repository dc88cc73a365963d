using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Servico
{
    /// <summary>
    /// Consistências de campos usadas pelas DALs e telas. Os métodos Consistir* devolvem "" quando o
    /// valor é aceito e uma mensagem quando não; os Is* e ConsistirEmail devolvem bool. Números e
    /// datas são lidos na cultura corrente, a mesma em que os chamadores os escrevem e leem.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// Número na cultura corrente (com ou sem separador de milhar, como as telas o mostram em "N2"),
        /// com no máximo "casas" decimais, entre min e max.
        /// </summary>
        public static string ConsistirNum(string valor, int casas = 0, decimal min = decimal.MinValue, decimal max = decimal.MaxValue)
        {
            decimal numero;
            if (valor == null || !decimal.TryParse(valor.Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out numero))
                return "Número inválido. " + valor + Environment.NewLine;
            if (decimal.Round(numero, casas) != numero)
                return "Número com mais de " + casas + " casas decimais. " + valor + Environment.NewLine;
            if (numero < min || numero > max)
                return "Número fora da faixa de " + min + " a " + max + ". " + valor + Environment.NewLine;
            return "";
        }

        /// <summary>
        /// Valor igual a uma das opções da faixa, separadas por "|" (ex.: "S|N").
        /// </summary>
        public static string ConsistirFaixa(string valor, string faixa)
        {
            return ConsistirFaixa(valor, faixa.Split('|'));
        }

        public static string ConsistirFaixa(string valor, string[] faixa)
        {
            if (Array.IndexOf(faixa, valor) < 0)
                return "Valor fora da faixa (" + string.Join("|", faixa) + "). " + valor + Environment.NewLine;
            return "";
        }

        /// <summary>
        /// Texto obrigatório com até "tamanho" caracteres.
        /// </summary>
        public static string ConsistirAlfa(string valor, int tamanho)
        {
            if (valor == null || valor.Trim().Equals(""))
                return "Campo obrigatório. " + Environment.NewLine;
            return ConsistirAlfaBranco(valor, tamanho);
        }

        /// <summary>
        /// Texto que pode ficar em branco, com até "tamanho" caracteres.
        /// </summary>
        public static string ConsistirAlfaBranco(string valor, int tamanho)
        {
            if (valor != null && valor.Trim().Length > tamanho)
                return "Texto maior que " + tamanho + " caracteres. " + valor + Environment.NewLine;
            return "";
        }

        /// <summary>
        /// Data válida na cultura corrente.
        /// </summary>
        public static string ConsistirData(string data)
        {
            DateTime dt;
            if (data == null || !DateTime.TryParse(data.Trim(), CultureInfo.CurrentCulture, DateTimeStyles.None, out dt))
                return "Data inválida. " + data + Environment.NewLine;
            return "";
        }

        /// <summary>
        /// Data válida de no máximo "diasAntes" dias antes até "diasDepois" dias depois de hoje.
        /// </summary>
        public static string ConsistirData(string data, int diasAntes, int diasDepois)
        {
            string retorno = ConsistirData(data);
            if (!retorno.Equals("")) return retorno;
            double dias = (DateTime.Parse(data.Trim(), CultureInfo.CurrentCulture).Date - DateTime.Today).TotalDays;
            if (dias < -diasAntes || dias > diasDepois)
                return "Data fora do período permitido (" + diasAntes + " dias antes, " + diasDepois + " dias depois de hoje). " + data + Environment.NewLine;
            return "";
        }

        /// <summary>
        /// Tira os espaços das pontas, os caracteres de controle e as aspas, que quebram o texto dos
        /// comandos SQL montados com o valor.
        /// </summary>
        public static string LimparCaracteres(string valor)
        {
            if (valor == null) return "";
            StringBuilder sb = new StringBuilder();
            foreach (char c in valor.Trim())
                if (!char.IsControl(c) && c != '\'' && c != '"') sb.Append(c);
            return sb.ToString();
        }

        /// <summary>
        /// Próximo código de mesmo tamanho: soma um à última posição, com vai-um para a esquerda
        /// (dígitos 0-9, letras A-Z e a-z; outros caracteres ficam). Depois de "999" vem "000": os
        /// chamadores tratam essa volta.
        /// </summary>
        public static string Aproximar(string codigo)
        {
            char[] c = codigo.Trim().ToCharArray();
            for (int i = c.Length - 1; i >= 0; i--)
            {
                char fim = c[i] >= '0' && c[i] <= '9' ? '9' : c[i] >= 'A' && c[i] <= 'Z' ? 'Z' : c[i] >= 'a' && c[i] <= 'z' ? 'z' : ' ';
                if (fim == ' ') continue;
                if (c[i] != fim) { c[i]++; break; }
                c[i] = fim == '9' ? '0' : fim == 'Z' ? 'A' : 'a';
            }
            return new string(c);
        }

        static readonly string[] Estados = { "AC", "AL", "AP", "AM", "BA", "CE", "DF", "ES", "GO", "MA", "MT", "MS", "MG", "PA",
                                             "PB", "PR", "PE", "PI", "RJ", "RN", "RS", "RO", "RR", "SC", "SP", "SE", "TO" };

        public static bool IsEstado(string uf)
        {
            return uf != null && Array.IndexOf(Estados, uf) >= 0;
        }

        public static bool ConsistirEmail(string email)
        {
            return email != null && Regex.IsMatch(email.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        public static bool IsCnpj(string cnpj)
        {
            return DigitosOk(cnpj, 14, new int[] { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 });
        }

        public static bool IsCpf(string cpf)
        {
            return DigitosOk(cpf, 11, new int[] { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 });
        }

        /// <summary>
        /// Sem pontuação, "tamanho" dígitos, não todos iguais, e os dois últimos são os dígitos
        /// verificadores (módulo 11) dos anteriores; "pesos" vale para o segundo, sem o primeiro para o primeiro.
        /// </summary>
        static bool DigitosOk(string valor, int tamanho, int[] pesos)
        {
            string d = Regex.Replace(valor ?? "", @"[\s./-]", "");
            if (!Regex.IsMatch(d, "^[0-9]{" + tamanho + "}$") || d.Replace(d.Substring(0, 1), "").Length == 0) return false;
            for (int dv = tamanho - 2; dv < tamanho; dv++)
            {
                int soma = 0;
                for (int i = 0; i < dv; i++) soma += (d[i] - '0') * pesos[i + tamanho - 1 - dv];
                int resto = soma % 11;
                if (d[dv] - '0' != (resto < 2 ? 0 : 11 - resto)) return false;
            }
            return true;
        }

        /// <summary>
        /// Inscrição estadual: "ISENTO", ou só dígitos (sem pontuação) no tamanho usado pelo estado
        /// (SP rural: "P" e 12 dígitos).
        /// </summary>
        public static bool IsInscricao(string ie, string uf)
        {
            if (ie == null || !IsEstado(uf)) return false;
            string i = Regex.Replace(ie.Trim().ToUpper(), @"[\s./-]", "");
            if (i.Equals("ISENTO")) return true;
            if (uf.Equals("SP") && Regex.IsMatch(i, "^P[0-9]{12}$")) return true;
            string tamanhos;
            switch (uf)
            {
                case "AC": case "DF": case "MG": tamanhos = "13"; break;
                case "BA": tamanhos = "8|9"; break;
                case "MT": case "TO": tamanhos = "9|11"; break;
                case "PE": tamanhos = "9|14"; break;
                case "PR": case "RS": tamanhos = "10"; break;
                case "RJ": tamanhos = "8"; break;
                case "RN": tamanhos = "9|10"; break;
                case "RO": tamanhos = "9|14"; break;
                case "SP": tamanhos = "12"; break;
                default: tamanhos = "9"; break;
            }
            return Regex.IsMatch(i, "^[0-9]+$") && Array.IndexOf(tamanhos.Split('|'), i.Length.ToString()) >= 0;
        }

        /// <summary>
        /// Corta (sem arredondar) o valor em "casas" decimais.
        /// </summary>
        public static decimal Truncar(decimal valor, decimal casas)
        {
            decimal fator = 1;
            for (int i = 0; i < casas; i++) fator *= 10;
            return decimal.Truncate(valor * fator) / fator;
        }
    }
}
