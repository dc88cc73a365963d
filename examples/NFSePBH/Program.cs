// Example of the COM host's part: creates the NFSeUtilPBH wrapper, validates the sample lot of RPS
// against the small schema, signs it (certificate of the user's store) and sends it to the web
// service, then queries the lot by the protocol received.
// Arguments: web service URL, client certificate file (.pfx) and its password.
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using NFSePBHInterop;

namespace NFSeExemplo
{
    class Program
    {
        const String Cabecalho = "<cabecalho xmlns=\"http://www.abrasf.org.br/nfse.xsd\" versao=\"1.00\"><versaoDados>1.00</versaoDados></cabecalho>";

        static int Main(string[] args)
        {
            String pasta = AppDomain.CurrentDomain.BaseDirectory;
            String xml = File.ReadAllText(Path.Combine(pasta, "rps.xml"));
            X509Certificate2 certificado = new X509Certificate2(args[1], args[2]);
            Retorno codRetorno;

            NFSeUtilPBH nfse = new NFSeUtilPBH();

            String[] erros = nfse.ValidarXML(xml, Path.Combine(pasta, "schemas"), out codRetorno);
            Console.WriteLine("ValidarXML: {0}", codRetorno);
            foreach (String erro in erros ?? new String[0])
                Console.WriteLine("  " + erro);

            String assinado = nfse.AssinarXML(xml, "LoteRps", out codRetorno);
            Console.WriteLine("AssinarXML: {0}\n{1}", codRetorno, assinado);

            String resposta = nfse.EnviarRequisicao(TipoServico.RECEPCAO_PROCESSAMENTO_LOTE_RPS, args[0], Cabecalho, assinado, "", "", "", "", "", out codRetorno, certificado);
            Console.WriteLine("EnviarRequisicao (lote): {0}\n{1}", codRetorno, resposta);

            String protocolo = Regex.Match(resposta, "<Protocolo>(.*?)</Protocolo>").Groups[1].Value;
            String consulta = "<ConsultarLoteRpsEnvio xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><Prestador><Cnpj>11222333000181</Cnpj><InscricaoMunicipal>0123456</InscricaoMunicipal></Prestador><Protocolo>" + protocolo + "</Protocolo></ConsultarLoteRpsEnvio>";
            resposta = nfse.EnviarRequisicao(TipoServico.CONSULTA_LOTE_RPS, args[0], Cabecalho, consulta, "", "", "", "", "", out codRetorno, certificado);
            Console.WriteLine("EnviarRequisicao (consulta do lote {0}): {1}\n{2}", protocolo, codRetorno, resposta);

            nfse.Dispose();
            return codRetorno == Retorno.Sucesso ? 0 : 1;
        }
    }
}
