/*
 * Drives NFSeUtilPBH as its host would: schema validation of a sample RPS, signing with a
 * certificate from the user's store, and sending to a local web service process. Rps is read once
 * from the output folder. Certificado makes a self-signed certificate with openssl, imports it
 * with certmgr into a store under a temp config folder, and caches it in a static field, so later
 * tests reuse the same store. The sending test starts NFSePBH.exe under Mono on a free loopback
 * port. It sends a lot, queries it by the returned protocol and by RPS, then stops the server and
 * checks the failure path.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using NFSePBHInterop;
using Xunit;

namespace Tests
{
    /// <summary>
    /// NFS-e through the COM-visible wrapper, as the host calls it: validation, signature and sending
    /// to the web service stand-in (stubs/NFSePBH).
    /// </summary>
    public class NFSeTests
    {
        static readonly string Pasta = AppDomain.CurrentDomain.BaseDirectory;
        static readonly string Rps = File.ReadAllText(Path.Combine(Pasta, "nfse", "rps.xml"));
        static X509Certificate2 certificado;

        /// <summary>
        /// A certificate made with openssl, put with its key in the user's store (Mono's certmgr) of
        /// a temp folder, where AssinarXML takes the first certificate from.
        /// </summary>
        static X509Certificate2 Certificado()
        {
            // Later calls return the cached certificate without running the tools again.
            if (certificado != null)
                return certificado;
            string dir = Path.Combine(Path.GetTempPath(), "nfse" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Pointing XDG_CONFIG_HOME at the new folder makes certmgr and AssinarXML share a
            // store that starts empty, so the first certificate is this one.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(dir, "config"));
            // Self-signed RSA certificate valid for two days, with an unencrypted key file.
            Executar(dir, "openssl", "req -x509 -newkey rsa:2048 -nodes -keyout chave.pem -out cert.pem -days 2 -subj /CN=Teste");
            Executar(dir, "openssl", "x509 -in cert.pem -outform der -out cert.cer");
            Executar(dir, "openssl", "pkcs12 -export -legacy -in cert.pem -inkey chave.pem -out cert.pfx -passout pass:senha");
            Executar(dir, "certmgr", "-add -c My cert.cer");
            // The private key is imported after the certificate, so the store entry can sign.
            Executar(dir, "certmgr", "-importKey -c -p senha My cert.pfx");
            return certificado = new X509Certificate2(Path.Combine(dir, "cert.pfx"), "senha");
        }

        static void Executar(string dir, string programa, string argumentos)
        {
            var info = new ProcessStartInfo(programa, argumentos) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process p = Process.Start(info))
            {
                // Both streams are read before WaitForExit, and their text goes into the failure
                // message.
                string saida = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, programa + " " + argumentos + ": " + saida);
            }
        }

        [Fact]
        public void ValidarXML_AceitaODocumentoValidoERecusaOInvalido()
        {
            var nfse = new NFSeUtilPBH();
            string schemas = Path.Combine(Pasta, "nfse", "schemas");
            Retorno codRetorno;

            // A valid RPS gives null and Sucesso.
            Assert.Null(nfse.ValidarXML(Rps, schemas, out codRetorno));
            Assert.Equal(Retorno.Sucesso, codRetorno);

            // A Cnpj of "123" breaks the schema; the first error names the element.
            string[] erros = nfse.ValidarXML(Rps.Replace("<Cnpj>11222333000181</Cnpj>", "<Cnpj>123</Cnpj>"), schemas, out codRetorno);
            Assert.Equal(Retorno.ErroValidacaoXml, codRetorno);
            Assert.Contains("Cnpj", erros[0]);

            // A missing schema folder gives Falha and a single message.
            erros = nfse.ValidarXML(Rps, Path.Combine(Pasta, "naoexiste"), out codRetorno);
            Assert.Equal(Retorno.Falha, codRetorno);
            Assert.Single(erros);
        }

        [Fact]
        public void AssinarXML_AssinaComOCertificadoDoRepositorio()
        {
            X509Certificate2 cert = Certificado();
            var nfse = new NFSeUtilPBH();
            Retorno codRetorno;

            string assinado = nfse.AssinarXML(Rps, "LoteRps", out codRetorno);
            Assert.Equal(Retorno.Sucesso, codRetorno);

            // PreserveWhitespace keeps the document exactly as signed, since changed whitespace
            // would alter the digest.
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(assinado);
            var signedXml = new SignedXml(doc);
            signedXml.LoadXml((XmlElement)doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
            // The second argument checks only the signature, not the chain, which a self-signed
            // certificate would not pass.
            Assert.True(signedXml.CheckSignature(cert, true));

            // the signature covers the lot: a changed value no longer verifies
            doc.LoadXml(assinado.Replace("<NumeroLote>1</NumeroLote>", "<NumeroLote>2</NumeroLote>"));
            signedXml = new SignedXml(doc);
            signedXml.LoadXml((XmlElement)doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
            Assert.False(signedXml.CheckSignature(cert, true));
        }

        [Fact]
        public void AssinarXML_MantemOsAcentos()
        {
            Certificado();
            var nfse = new NFSeUtilPBH();
            Retorno codRetorno;

            string assinado = nfse.AssinarXML(Rps.Replace("Suporte tecnico em informatica", "Suporte técnico em informática"), "LoteRps", out codRetorno);
            Assert.Equal(Retorno.Sucesso, codRetorno);
            // The accented text comes back unescaped and unchanged in the signed output.
            Assert.Contains("<Discriminacao>Suporte técnico em informática</Discriminacao>", assinado);
        }

        [Fact]
        public void EnviarRequisicao_EnviaOLoteEConsultaPeloProtocolo()
        {
            X509Certificate2 cert = Certificado();
            var nfse = new NFSeUtilPBH();
            Retorno codRetorno;
            string assinado = nfse.AssinarXML(Rps, "LoteRps", out codRetorno);
            const string cabecalho = "<cabecalho xmlns=\"http://www.abrasf.org.br/nfse.xsd\" versao=\"1.00\"><versaoDados>1.00</versaoDados></cabecalho>";

            // Port 0 lets the system choose a free port; the listener is stopped so the server can
            // bind it.
            var livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)livre.LocalEndpoint).Port + "/";
            livre.Stop();

            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(Pasta, "NFSePBH.exe") + "\" " + url.Split(':')[2].TrimEnd('/')) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process servidor = Process.Start(info))
            {
                try
                {
                    // Waiting for the server's first line containing "ouvindo" keeps the requests
                    // from racing its startup.
                    Assert.Contains("ouvindo", servidor.StandardOutput.ReadLine());

                    string resposta = nfse.EnviarRequisicao(TipoServico.RECEPCAO_PROCESSAMENTO_LOTE_RPS, url, cabecalho, assinado, "", "", "", "", "", out codRetorno, cert);
                    Assert.Equal(Retorno.Sucesso, codRetorno);
                    var doc = new XmlDocument();
                    doc.LoadXml(resposta);
                    // The protocol from the lot's answer is the key for the status query below.
                    string protocolo = doc.GetElementsByTagName("Protocolo")[0].InnerText;

                    resposta = nfse.EnviarRequisicao(TipoServico.CONSULTA_SITUACAO_LOTE_RPS, url, cabecalho,
                        "<ConsultarSituacaoLoteRpsEnvio xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><Protocolo>" + protocolo + "</Protocolo></ConsultarSituacaoLoteRpsEnvio>", "", "", "", "", "", out codRetorno, cert);
                    Assert.Equal(Retorno.Sucesso, codRetorno);
                    Assert.Contains("<Situacao>4</Situacao>", resposta);

                    resposta = nfse.EnviarRequisicao(TipoServico.CONSULTA_NFSE_POR_RPS, url, cabecalho,
                        "<ConsultarNfseRpsEnvio xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><IdentificacaoRps><Numero>1</Numero><Serie>A</Serie><Tipo>1</Tipo></IdentificacaoRps></ConsultarNfseRpsEnvio>", "", "", "", "", "", out codRetorno, cert);
                    // The query by RPS number 1, series A, type 1 returns the note with the lot's
                    // own text.
                    Assert.Contains("<Discriminacao>Suporte tecnico em informatica</Discriminacao>", resposta);
                }
                finally
                {
                    // The server is killed even when an assert fails, so the port is free and the
                    // next query meets no service.
                    servidor.Kill();
                    servidor.WaitForExit();
                }
            }

            // with the service down the answer is the error and Falha
            string erro = nfse.EnviarRequisicao(TipoServico.CONSULTA_LOTE_RPS, url, cabecalho, "<a/>", "", "", "", "", "", out codRetorno, cert);
            Assert.Equal(Retorno.Falha, codRetorno);
            Assert.StartsWith("Erro:", erro);
        }
    }
}
