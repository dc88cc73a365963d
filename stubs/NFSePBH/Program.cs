// Stand-in for the city's NFS-e web service (Belo Horizonte), which cannot be had here.
// A small SOAP-over-HTTP server on 127.0.0.1 (port from the first argument) answering the seven
// operations NFSePBHUtil.NFSeUtilPBH.EnviarRequisicao posts, each from the request's content:
// a received lot is checked (XML signatures), gets a protocol number and its RPS become NFS-e
// kept in memory; the queries and the cancellation answer from what was received.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;

namespace NFSePBH
{
    class Nfse
    {
        public int Numero;
        public String CodigoVerificacao, Cnpj, NumeroRps, SerieRps, TipoRps, ConteudoRps;
        public DateTime DataEmissao;
        public DateTime? Cancelamento;
    }

    class Lote
    {
        public String NumeroLote;
        public List<Nfse> Notas = new List<Nfse>();
        public List<String> Erros = new List<String>();
    }

    class Program
    {
        const String NS = "http://www.abrasf.org.br/nfse.xsd";
        const String NamespaceWS = "http://ws.bhiss.pbh.gov.br";

        /// <summary>
        /// Lots, protocols and NFS-e are kept only in memory. Protocol and NFS-e numbers start
        /// again at 1 on each run. ultimaNfse is one counter shared by every Cnpj.
        /// </summary>
        static Dictionary<String, Lote> lotes = new Dictionary<String, Lote>();
        static List<Nfse> notas = new List<Nfse>();
        static int ultimoProtocolo, ultimaNfse;

        static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            // Plain HTTP on the loopback address only, with the port taken from args[0]. A missing
            // or non-numeric argument throws before listening starts. The city's service is
            // reached over HTTPS.
            listener.Prefixes.Add(String.Format("http://127.0.0.1:{0}/", int.Parse(args[0])));
            listener.Start();
            Console.WriteLine("NFSePBH: ouvindo em http://127.0.0.1:{0}/", args[0]);

            // Requests are served one at a time on this thread. Any exception in reading or
            // answering becomes a status 500 soap:Fault, including an operation that Atender does
            // not know.
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                String operacao = "", resposta;
                int status = 200;
                try
                {
                    XmlDocument envelope = Carregar(new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd());
                    XmlNode pedido = No(envelope, "Body").FirstChild;
                    operacao = pedido.LocalName.Replace("Request", "");
                    XmlDocument dados = Carregar(No(pedido, "nfseDadosMsg").InnerText);
                    resposta = String.Format("<{0}Response xmlns=\"{1}\"><outputXML>{2}</outputXML></{0}Response>",
                        operacao, NamespaceWS, SecurityElement.Escape(Atender(operacao, dados)));
                }
                catch (Exception e)
                {
                    status = 500;
                    resposta = "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + SecurityElement.Escape(e.Message) + "</faultstring></soap:Fault>";
                }
                Console.WriteLine("{0} {1}", operacao, status);

                byte[] saida = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + resposta + "</soap:Body></soap:Envelope>");
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "text/xml; charset=utf-8";
                ctx.Response.ContentLength64 = saida.Length;
                ctx.Response.OutputStream.Write(saida, 0, saida.Length);
                ctx.Response.Close();
            }
        }

        static String Atender(String operacao, XmlDocument dados)
        {
            switch (operacao)
            {
                case "RecepcionarLoteRps":
                    {
                        String protocolo = Receber(dados);
                        return Resposta("EnviarLoteRpsResposta", "<NumeroLote>" + lotes[protocolo].NumeroLote + "</NumeroLote><DataRecebimento>"
                            + Data(DateTime.Now) + "</DataRecebimento><Protocolo>" + protocolo + "</Protocolo>");
                    }
                case "GerarNfse":
                    {
                        Lote lote = lotes[Receber(dados)];
                        return Resposta("GerarNfseResposta", lote.Erros.Count > 0 ? Mensagens(lote.Erros) : ListaNfse(lote.Notas));
                    }
                case "ConsultarSituacaoLoteRps":
                    {
                        Lote lote;
                        if (!lotes.TryGetValue(Valor(dados, "Protocolo"), out lote))
                            return Resposta("ConsultarSituacaoLoteRpsResposta", "<Situacao>1</Situacao>");
                        // o lote é processado ao ser recebido: 3 = processado com erro, 4 = com sucesso
                        return Resposta("ConsultarSituacaoLoteRpsResposta", "<NumeroLote>" + lote.NumeroLote + "</NumeroLote><Situacao>"
                            + (lote.Erros.Count > 0 ? 3 : 4) + "</Situacao>");
                    }
                case "ConsultarLoteRps":
                    {
                        Lote lote;
                        if (!lotes.TryGetValue(Valor(dados, "Protocolo"), out lote))
                            return Resposta("ConsultarLoteRpsResposta", Mensagens(new[] { "Protocolo não encontrado" }));
                        return Resposta("ConsultarLoteRpsResposta", lote.Erros.Count > 0 ? Mensagens(lote.Erros) : ListaNfse(lote.Notas));
                    }
                case "ConsultarNfsePorRps":
                    {
                        Nfse nota = notas.Find(n => n.NumeroRps == Valor(dados, "Numero") && n.SerieRps == Valor(dados, "Serie") && n.TipoRps == Valor(dados, "Tipo"));
                        return Resposta("ConsultarNfseRpsResposta", nota == null ? Mensagens(new[] { "RPS não encontrado" }) : CompNfse(nota));
                    }
                case "ConsultarNfse":
                    {
                        String numero = Valor(dados, "NumeroNfse");
                        // Only the Cnpj and an optional NumeroNfse filter the query. Any other
                        // criteria in the request, such as an emission period or a tomador, are
                        // ignored.
                        List<Nfse> achadas = notas.FindAll(n => n.Cnpj == Valor(dados, "Cnpj") && (numero == null || n.Numero.ToString() == numero));
                        return Resposta("ConsultarNfseResposta", achadas.Count == 0 ? Mensagens(new[] { "Nenhuma NFS-e encontrada" }) : ListaNfse(achadas));
                    }
                case "CancelarNfse":
                    {
                        // The cancellation request is matched on Numero and Cnpj alone. Its
                        // signature and any cancellation code it carries are not checked.
                        Nfse nota = notas.Find(n => n.Numero.ToString() == Valor(dados, "Numero") && n.Cnpj == Valor(dados, "Cnpj"));
                        if (nota == null)
                            return Resposta("CancelarNfseResposta", Mensagens(new[] { "NFS-e não encontrada" }));
                        if (nota.Cancelamento != null)
                            return Resposta("CancelarNfseResposta", Mensagens(new[] { "NFS-e já cancelada" }));
                        nota.Cancelamento = DateTime.Now;
                        return Resposta("CancelarNfseResposta", "<Cancelamento><Confirmacao><DataHoraCancelamento>" + Data(nota.Cancelamento.Value)
                            + "</DataHoraCancelamento></Confirmacao></Cancelamento>");
                    }
            }
            throw new Exception("Operação desconhecida: " + operacao);
        }

        /// <summary>
        /// Recebe um lote: confere as assinaturas e gera uma NFS-e para cada RPS; devolve o protocolo
        /// </summary>
        static String Receber(XmlDocument dados)
        {
            Lote lote = new Lote();
            lote.NumeroLote = Valor(dados, "NumeroLote");

            XmlNodeList assinaturas = dados.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
            if (assinaturas.Count == 0)
                lote.Erros.Add("Lote sem assinatura digital");
            foreach (XmlElement assinatura in assinaturas)
            {
                SignedXml signedXml = new SignedXml(dados);
                signedXml.LoadXml(assinatura);
                // CheckSignature with no key checks each signature against the key in its own
                // KeyInfo. Nothing here looks at the certificate's issuer, validity or holder.
                if (!signedXml.CheckSignature())
                    lote.Erros.Add("Assinatura digital inválida: " + assinatura.GetAttribute("Id"));
            }

            if (lote.Erros.Count == 0)
            {
                foreach (XmlNode rps in Nos(dados, "InfRps"))
                {
                    Nfse nota = new Nfse();
                    nota.Numero = ++ultimaNfse;
                    nota.CodigoVerificacao = Guid.NewGuid().ToString("N").Substring(0, 8);
                    nota.DataEmissao = DateTime.Now;
                    nota.Cnpj = Valor(rps, "Cnpj");
                    nota.NumeroRps = Valor(rps, "Numero");
                    nota.SerieRps = Valor(rps, "Serie");
                    nota.TipoRps = Valor(rps, "Tipo");
                    // o conteúdo do RPS passa à NFS-e; a data de emissão do RPS vira DataEmissaoRps
                    foreach (XmlNode filho in rps.ChildNodes)
                        nota.ConteudoRps += filho.LocalName == "DataEmissao" ? "<DataEmissaoRps>" + filho.InnerText + "</DataEmissaoRps>" : filho.OuterXml;
                    lote.Notas.Add(nota);
                }
                notas.AddRange(lote.Notas);
            }

            String protocolo = (++ultimoProtocolo).ToString();
            lotes[protocolo] = lote;
            return protocolo;
        }

        static String CompNfse(Nfse nota)
        {
            String xml = "<CompNfse><Nfse><InfNfse><Numero>" + nota.Numero + "</Numero><CodigoVerificacao>" + nota.CodigoVerificacao
                + "</CodigoVerificacao><DataEmissao>" + Data(nota.DataEmissao) + "</DataEmissao>" + nota.ConteudoRps + "</InfNfse></Nfse>";
            if (nota.Cancelamento != null)
                xml += "<NfseCancelamento><Confirmacao><DataHoraCancelamento>" + Data(nota.Cancelamento.Value) + "</DataHoraCancelamento></Confirmacao></NfseCancelamento>";
            return xml + "</CompNfse>";
        }

        static String ListaNfse(List<Nfse> lista)
        {
            StringBuilder xml = new StringBuilder("<ListaNfse>");
            foreach (Nfse nota in lista)
                xml.Append(CompNfse(nota));
            return xml.Append("</ListaNfse>").ToString();
        }

        static String Mensagens(IEnumerable<String> erros)
        {
            StringBuilder xml = new StringBuilder("<ListaMensagemRetorno>");
            foreach (String erro in erros)
                xml.Append("<MensagemRetorno><Mensagem>" + SecurityElement.Escape(erro) + "</Mensagem></MensagemRetorno>");
            return xml.Append("</ListaMensagemRetorno>").ToString();
        }

        static String Resposta(String elemento, String conteudo)
        {
            return String.Format("<{0} xmlns=\"{1}\">{2}</{0}>", elemento, NS, conteudo);
        }

        static String Data(DateTime data)
        {
            return data.ToString("yyyy-MM-ddTHH:mm:ss");
        }

        static XmlDocument Carregar(String xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.PreserveWhitespace = true;
            doc.LoadXml(xml);
            return doc;
        }

        static XmlNodeList Nos(XmlNode no, String nome)
        {
            return no.SelectNodes(".//*[local-name()='" + nome + "']");
        }

        static XmlNode No(XmlNode no, String nome)
        {
            return Nos(no, nome)[0];
        }

        /// <summary>
        /// Texto do primeiro elemento com o nome dado, ou null se não houver
        /// </summary>
        static String Valor(XmlNode no, String nome)
        {
            XmlNode achado = No(no, nome);
            return achado == null ? null : achado.InnerText;
        }
    }
}
