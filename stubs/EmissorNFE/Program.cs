// Stand-in for EmissorNFE.exe, the external NF-e emitter program that the panel (PainelNfe,
// principal.cs) runs beside itself and which cannot be had here. It signs and sends nothing: it does
// to the files in the panel's folders what the panel reads after it returns, and tells on its
// console what the real program would print or send.
// Calls, as the panel makes them: "<arquivo>#5" transmitir, "<arquivo>#7[?1]" DANFE,
// "<chave>#4%<n>" consulta, "8#8" status do serviço, "<n>#9<e-mail>%" e-mail,
// "<chave>#2%<arquivo>[?1]" cancelamento ("?1" = contingência).
using System;
using System.IO;
using System.Xml;

namespace EmissorNFE
{
    static class Program
    {
        // Copied beside PainelNfe.exe, so its folder is the panel's. The panel names this program
        // "<pasta>\EmissorNFE.exe"; under Mono only the assembly's location, read with
        // MONO_IOMAP, gives that folder back.
        static readonly string pasta = Path.GetDirectoryName(typeof(Program).Assembly.Location);

        static void Main(string[] args)
        {
            string arg = string.Join(" ", args);
            string antes = arg.Substring(0, arg.IndexOf('#'));
            string op = arg.Substring(arg.IndexOf('#') + 1);
            bool contingencia = op.EndsWith("?1");
            string arq;

            switch (op.Substring(0, 1))
            {
                case "5":
                    arq = Acha(Nome(antes), "XML", "XML/assinadas", "XML/Assinadas");
                    string chave = Chave(arq);
                    if (chave.Length == 47)
                    {
                        Move(arq, contingencia ? "XML/Enviadas/contigencia" : "XML/Enviadas");
                        Retorno(arq, "0" + chave.Substring(3, 44));
                    }
                    else
                    {
                        Move(arq, "XML/assinadas");
                        Retorno(arq, chave.PadRight(44).Substring(0, 44) + "Rejeição: chave de acesso inválida#");
                    }
                    break;
                case "7":
                    arq = Acha(Nome(antes), contingencia ? "XML/Enviadas/contigencia" : "XML/Enviadas");
                    XmlDocument doc = new XmlDocument();
                    doc.Load(arq);
                    Console.WriteLine("DANFE NF-e " + doc.GetElementsByTagName("nNF")[0].InnerText + " chave " + Chave(arq).Substring(3)
                        + " destinatário " + doc.GetElementsByTagName("dest")[0]["xNome"].InnerText);
                    break;
                case "4":
                    arq = Acha("NFe" + op.Substring(op.IndexOf('%') + 1) + ".*", "XML/Assinadas/Fila");
                    if (arq != null)
                    {
                        Move(arq, "XML/Enviadas");
                        Retorno(arq, "0" + antes);
                    }
                    Console.WriteLine("Consulta " + antes + (arq != null ? ": autorizada" : ": sem alteração"));
                    break;
                case "8":
                    Console.WriteLine("107 Serviço em Operação");
                    break;
                case "9":
                    Console.WriteLine("E-mail da NF-e " + antes + " para " + op.Substring(1, op.IndexOf('%') - 1) + ": não enviado (substituto)");
                    break;
                case "2":
                    string caminho = op.Substring(op.IndexOf('%') + 1);
                    arq = Acha(Nome(contingencia ? caminho.Substring(0, caminho.Length - 2) : caminho), contingencia ? "XML/Enviadas/contigencia" : "XML/Enviadas");
                    Move(arq, "XML/Enviadas/Canceladas");
                    Retorno(arq, antes + "Cancelamento de NF-e homologado#");
                    break;
            }
        }

        // Mono's Process.Start drops the backslashes of the path the panel passes, so the file is
        // known by its name, the part from the last "NFe" on.
        static string Nome(string caminho)
        {
            return caminho.Substring(caminho.LastIndexOf("NFe"));
        }

        // The first file named so (a name or a pattern) in the first of the folders that holds one.
        static string Acha(string nome, params string[] pastas)
        {
            foreach (string p in pastas)
            {
                if (Directory.Exists(Path.Combine(pasta, p)) && Directory.GetFiles(Path.Combine(pasta, p), nome).Length > 0)
                {
                    return Directory.GetFiles(Path.Combine(pasta, p), nome)[0];
                }
            }
            return null;
        }

        // The Id of infNFe, "NFe" and the 44-digit access key, as the panel's buscachave reads it.
        static string Chave(string arq)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(arq);
            return doc.GetElementsByTagName("infNFe")[0].Attributes[0].Value;
        }

        static void Move(string arq, string destino)
        {
            Directory.CreateDirectory(Path.Combine(pasta, destino));
            if (Path.GetDirectoryName(arq) != Path.GetDirectoryName(Path.Combine(pasta, destino, "x")))
            {
                File.Move(arq, Path.Combine(pasta, destino, Path.GetFileName(arq)));
            }
        }

        // retorno\<n>.ret, n being the file name between "NFe" and the first '.'; the panel shows
        // the key after a leading "0", else the text after the first 44 characters up to '#'.
        static void Retorno(string arq, string linha)
        {
            string nome = Path.GetFileName(arq);
            Directory.CreateDirectory(Path.Combine(pasta, "retorno"));
            File.WriteAllText(Path.Combine(pasta, "retorno", nome.Substring(3, nome.IndexOf('.') - 3) + ".ret"), linha + "\r\n");
        }
    }
}
