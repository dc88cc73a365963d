using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using emissornfse_u;

namespace NFSePBHUtil
{
    /// <summary>
    /// Funções da NFS-e de Belo Horizonte: validação com schemas, assinatura digital e envio ao web service
    /// </summary>
    public class NFSeUtilPBH : IDisposable
    {
        #region "Enumerators"

        /// <summary>
        /// Enumerador para os possíveis códigos de retorno (os mesmos de AssinaturaXML)
        /// </summary>
        public enum Retorno
        {
            Sucesso = 0,
            Falha = 1,
            ErroValidacaoXml = 2
        }

        /// <summary>
        /// Serviços do web service da NFS-e
        /// </summary>
        public enum TipoServico
        {
            RECEPCAO_PROCESSAMENTO_LOTE_RPS = 0,
            GERACAO_NFSE = 1,
            CONSULTA_SITUACAO_LOTE_RPS = 2,
            CONSULTA_NFSE_POR_RPS = 3,
            CONSULTA_LOTE_RPS = 4,
            CONSULTA_NFSE = 5,
            CANCELAMENTO_NFSE = 6
        }
        #endregion

        /// <summary>
        /// Namespace das operações do web service
        /// </summary>
        private const String NamespaceWS = "http://ws.bhiss.pbh.gov.br";

        /// <summary>
        /// Nome da operação do web service para cada serviço, na ordem de TipoServico
        /// </summary>
        private static readonly String[] Operacoes = { "RecepcionarLoteRps", "GerarNfse", "ConsultarSituacaoLoteRps", "ConsultarNfsePorRps", "ConsultarLoteRps", "ConsultarNfse", "CancelarNfse" };

        AssinaturaXML assinatura = new AssinaturaXML();

        /// <summary>
        /// Valida o XML com os schemas (.xsd) do diretório informado
        /// </summary>
        public String[] ValidarXML(String conteudoXML, String diretorioSchemas, out Retorno codRetorno)
        {
            AssinaturaXML.Retorno codRetornoInterno;
            String[] erros = assinatura.ValidarXML(conteudoXML, diretorioSchemas, out codRetornoInterno);
            codRetorno = (Retorno)codRetornoInterno;
            return erros;
        }

        /// <summary>
        /// Assina a tag informada com o primeiro certificado do repositório pessoal do usuário
        /// </summary>
        public String AssinarXML(String conteudoXML, String tagAssinar, out Retorno codRetorno)
        {
            AssinaturaXML.Retorno codRetornoInterno;
            String xml = assinatura.AssinarXML(conteudoXML, tagAssinar, out codRetornoInterno, null, null);
            codRetorno = (Retorno)codRetornoInterno;
            return xml;
        }

        /// <summary>
        /// Envia o cabeçalho e o XML assinado ao web service (SOAP) para o serviço informado
        /// </summary>
        /// <returns>XML de resposta do web service, ou a mensagem de erro quando codRetorno for Falha</returns>
        public String EnviarRequisicao(TipoServico servico, String URLWebServices, String cabecalhoXML, String conteudoXMLAssinado, String proxy_server, String proxy_port, String proxy_user, String proxy_pwd, String proxy_domain, out Retorno codRetorno, X509Certificate2 certificado)
        {
            try
            {
                String operacao = Operacoes[(int)servico];

                // monta o envelope SOAP com o cabeçalho e os dados da requisição
                StringBuilder envelope = new StringBuilder();
                envelope.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                envelope.Append("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>");
                envelope.AppendFormat("<{0}Request xmlns=\"{1}\">", operacao, NamespaceWS);
                envelope.AppendFormat("<nfseCabecMsg>{0}</nfseCabecMsg>", EscaparXML(cabecalhoXML));
                envelope.AppendFormat("<nfseDadosMsg>{0}</nfseDadosMsg>", EscaparXML(conteudoXMLAssinado));
                envelope.AppendFormat("</{0}Request>", operacao);
                envelope.Append("</soap:Body></soap:Envelope>");
                byte[] dados = Encoding.UTF8.GetBytes(envelope.ToString());

                HttpWebRequest requisicao = (HttpWebRequest)WebRequest.Create(URLWebServices);
                requisicao.Method = "POST";
                requisicao.ContentType = "text/xml; charset=utf-8";
                requisicao.Headers.Add("SOAPAction", "\"" + NamespaceWS + "/" + operacao + "\"");
                if (certificado != null)
                    requisicao.ClientCertificates.Add(certificado);

                if (!String.IsNullOrEmpty(proxy_server))
                {
                    WebProxy proxy = String.IsNullOrEmpty(proxy_port) ? new WebProxy(proxy_server) : new WebProxy(proxy_server, int.Parse(proxy_port));
                    if (!String.IsNullOrEmpty(proxy_user))
                        proxy.Credentials = new NetworkCredential(proxy_user, proxy_pwd, proxy_domain);
                    requisicao.Proxy = proxy;
                }

                requisicao.ContentLength = dados.Length;
                using (Stream saida = requisicao.GetRequestStream())
                    saida.Write(dados, 0, dados.Length);

                String resposta;
                try
                {
                    using (WebResponse retorno = requisicao.GetResponse())
                    using (StreamReader leitor = new StreamReader(retorno.GetResponseStream(), Encoding.UTF8))
                        resposta = leitor.ReadToEnd();
                }
                catch (WebException e)
                {
                    // um SOAP Fault vem com o status 500: devolve a mensagem do serviço
                    if (e.Response == null)
                        throw;
                    using (StreamReader leitor = new StreamReader(e.Response.GetResponseStream(), Encoding.UTF8))
                        resposta = leitor.ReadToEnd();
                    codRetorno = Retorno.Falha;
                    return String.Format("Erro: {0}\n{1}", e.Message, resposta);
                }

                // a resposta do serviço vem no elemento outputXML do envelope
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(resposta);
                XmlNodeList saidas = doc.GetElementsByTagName("outputXML");

                codRetorno = Retorno.Sucesso;
                return saidas.Count > 0 ? saidas[0].InnerText : resposta;
            }
            catch (Exception e)
            {
                codRetorno = Retorno.Falha;
                return String.Format("Erro: {0}", e.Message);
            }
        }

        /// <summary>
        /// Escapa o XML para ir como texto dentro do envelope SOAP
        /// </summary>
        private static String EscaparXML(String conteudo)
        {
            return System.Security.SecurityElement.Escape(conteudo ?? "");
        }

        public void Dispose()
        {
            assinatura = null;
        }
    }
}
