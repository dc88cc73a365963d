using System;
using System.IO;
using System.Web;
using System.Xml;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;

namespace emissornfse_u
{
    /// <summary>
    /// Classe com funções de asinatura digital de XMLs em XMLDsig
    /// </summary>
    internal class AssinaturaXML
    {
        #region "Exceptions"
        /// <summary>
        /// Exceção que será lançada para erros na assinatura do XML.
        /// </summary>
        private class AssinaturaDigitalException : Exception
        {
            /// <summary>
            /// Construtor da classe
            /// </summary>
            public AssinaturaDigitalException(Exception ex)
                : base(ex.Message)
            {
            }

            /// <summary>
            /// Construtor da classe
            /// </summary>
            public AssinaturaDigitalException(String mensagem)
                : base(mensagem)
            {
            }
        }

        /// <summary>
        /// Exceção que será lançada para erro no certificado digital do usuario.
        /// </summary>
        private class CertificadoDigitalException : Exception
        {
            /// <summary>
            /// Construtor da classe
            /// </summary>
            public CertificadoDigitalException(Exception ex)
                : base(ex.Message)
            {
            }

            /// <summary>
            /// Construtor da classe
            /// </summary>
            public CertificadoDigitalException(String mensagem)
                : base(mensagem)
            {
            }
        }

        /// <summary>
        /// Exceção que será lançada para erros na validação do XML.
        /// </summary>
        private class ValidacaoXMLException : Exception
        {
            /// <summary>
            /// Construtor da classe
            /// </summary>
            public ValidacaoXMLException(Exception ex)
                : base(ex.Message)
            {
            }

            /// <summary>
            /// Construtor da classe
            /// </summary>
            public ValidacaoXMLException(String mensagem)
                : base(mensagem)
            {
            }
        }
        #endregion

        #region "Enumerators"

        /// <summary>
        /// Enumerador para os possíveis códigos de retorno
        /// </summary>
        public enum Retorno
        {
            /// <summary>
            /// Operação concluída com sucesso
            /// </summary>
            Sucesso,

            /// <summary>
            /// Falha na operação
            /// </summary>
            Falha,

            /// <summary>
            /// Erro na validação do XML
            /// </summary>
            ErroValidacaoXml
        }
        #endregion

        X509Certificate2 certificado;

        /// <summary>
        /// Método para validar o XML com schemas (.xsd)
        /// </summary>
        /// <param name="conteudoXML">XML que será validado os schemas</param>
        /// <param name="diretorioSchemas">Diretorio que possui os arquivos de schemas (.xsd)</param>
        /// <returns>Array de string onde cada posição será um erro retornado na validação do schema</returns>
        public String[] ValidarXML(String conteudoXML, String diretorioSchemas, out Retorno codRetorno)
        {
            // Stays null on success, so callers get null and not an empty array when the XML is
            // valid.
            String[] erros = null;

            try
            {
                ValidadorXml validador = new ValidadorXml(diretorioSchemas);

                if (!validador.ValidarXML(conteudoXML))
                {
                    erros = new String[validador.Erros.Count];
                    int Posicao = 0;
                    foreach (String erro in validador.Erros)
                        erros[Posicao++] = erro;

                    codRetorno = Retorno.ErroValidacaoXml;
                }
                else
                    codRetorno = Retorno.Sucesso; 
            }
            catch (Exception e)
            {
                codRetorno = Retorno.Falha;

                erros = new String[1];
                // A setup or parse failure, such as a missing schema folder or malformed XML,
                // comes back as a single entry, told apart from schema errors by Retorno.Falha.
                erros[0] = String.Format("Mensagem: {0}\nStackTrace: {1}", e.Message, e.StackTrace);
            }

            return erros;
        }

        /// <summary>
        /// Assina a NFe com certificado passado como parâmetro
        /// </summary>
        /// <param name="conteudoXML">String com o XML da NFe para assinar</param>
        /// <param name="tagAssinar">Qual tag será assinada</param>
        /// <returns>String com o XML assinado</returns>
        public String AssinarXML(String conteudoXML, String tagAssinar, out Retorno codRetorno, String listarcertificados, X509Certificate2 certific)
        {
            String xml;
            try
            {
                // An explicit certificate always takes priority over both selection modes.
                if (certific == null)
                {
                    // Only the exact value "S" shows the selection dialog; any other value,
                    // including null, takes the first certificate in the personal store.
                    if (listarcertificados == "S")
                    {
                        certificado = Selecionar();
                    }
                    else
                    {
                        X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                        store.Open(OpenFlags.ReadOnly);
                        X509Certificate2Collection col = store.Certificates;
                        try
                        {
                            // Indexing an empty collection throws, which is how a store with no
                            // certificates is reported; otherwise the first certificate is used
                            // whatever its validity or key usage.
                            certificado = col[0];
                        }
                        catch (Exception e)
                        {
                            codRetorno = Retorno.Falha;
                            xml = String.Format("Erro: Falha ao selecionar o certificado digital.\nMensagem: {0}", e.Message);
                            store.Close();
                            return xml;
                        }
                        store.Close();
                    }
                }
                else
                {
                    certificado = certific;
                }

                xml = new AssinaturaXML().Assinar(conteudoXML, certificado, tagAssinar);

                codRetorno = Retorno.Sucesso;
            }
            catch (AssinaturaDigitalException e)
            {
                codRetorno = Retorno.Falha;
                xml = String.Format("Erro: Falha ao selecionar o certificado digital.\nMensagem: {0}", e.Message);
            }
            catch (Exception e)
            {
                codRetorno = Retorno.Falha;
                xml = String.Format("Erro: {0}", e.Message);
            }

            // On failure the same return value carries an error message instead of XML, so callers
            // must check codRetorno before treating the result as a document.
            return xml;
        }

        /// <summary>
        /// Assina o XML passado
        /// </summary>
        /// <param name="doc">variável XmlDocument com o XML a ser assinado</param>
        /// <param name="certificado">certificado digital a ser utilizado na assinatura</param>
        /// <param name="tag">tag que devera ser assinada</param>
        private void Assinar(XmlDocument doc, X509Certificate2 certificado, string tag)
        {
            // Every element with this tag name is signed in turn, each getting its own Signature
            // block; if none match, the document is returned unchanged.
            XmlNodeList nodes = doc.GetElementsByTagName(tag);
            foreach (XmlElement element in nodes)
            {
                String id = "";

                // verifica se a tag de assinatura possui a propriedade Id, se possuir pega
                // o valor para gerar a URI de assinatura
                if (element.HasAttribute("id"))
                    id = element.Attributes.GetNamedItem("id").Value;
                else if (element.HasAttribute("Id"))
                    id = element.Attributes.GetNamedItem("Id").Value;
                else if (element.HasAttribute("ID"))
                    id = element.Attributes.GetNamedItem("ID").Value;
                else if (element.HasAttribute("iD"))
                    id = element.Attributes.GetNamedItem("iD").Value;
                else
                    throw new Exception("Tag " + tag + " não tem atributo Id");

                // SignedXml is built on the element itself, so the "#id" reference is resolved
                // from that element.
                SignedXml signedXml = new SignedXml(element);
                signedXml.SigningKey = certificado.PrivateKey;

                // referencia a URI de onde foi extraída o id para a assinatura
                Reference reference = new Reference("#" + id);

                // adiciona transformação para assinatura enveloped
                reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());

                // adicionado o metodo de canonicalização c14n com comentários
                signedXml.SignedInfo.CanonicalizationMethod += "#WithComments";
                signedXml.AddReference(reference);

                // pegando as informações da chave para colocar na área de KeyInfo da assinatura
                KeyInfo keyInfo = new KeyInfo();
                keyInfo.AddClause(new KeyInfoX509Data(certificado));
                signedXml.KeyInfo = keyInfo;

                // faz o calculo da assinatura
                signedXml.ComputeSignature();

                // cria o novo nó de assinatura
                XmlElement newSigElement = doc.CreateElement("Signature", "http://www.w3.org/2000/09/xmldsig#");

                // adiciona o id na propriedade da assinatura do Emissor NFS-e
                XmlAttribute attr = doc.CreateAttribute("Id");

                // Colons are not allowed in XML Id values, so "abc:1" becomes "Ass_abc_1".
                attr.Value = "Ass_" + id.Replace(":", "_");
                // GetAttributeNode("xmlns") finds no such attribute on a freshly created element,
                // so InsertAfter receives a null reference node and the Id ends up as the first
                // attribute.
                newSigElement.Attributes.InsertAfter(attr, newSigElement.GetAttributeNode("xmlns"));

                // pega os nós com as informações da assinatura
                XmlElement SignedInfoSer = signedXml.SignedInfo.GetXml();
                // KeyInfo carries the signer certificate so a verifier can check the signature
                // without obtaining the certificate separately.
                XmlElement KeyInfoSer = signedXml.KeyInfo.GetXml();

                // cria o node SignatureValue com o valor da assinatura
                XmlElement signVal = doc.CreateElement("SignatureValue", newSigElement.NamespaceURI);

                // converte o text para base 64 (string)
                String sBase64Safe = Convert.ToBase64String(signedXml.Signature.SignatureValue);

                // adiciona o valor da assinatura no nó SignatureValue
                XmlText texto1 = doc.CreateTextNode(sBase64Safe);
                signVal.AppendChild(texto1);

                // inclui os nós da assinatura no elemento criado da assinatura
                newSigElement.AppendChild(doc.ImportNode(SignedInfoSer, true));
                newSigElement.AppendChild(signVal);
                newSigElement.AppendChild(doc.ImportNode(KeyInfoSer, true));

                // acrescenta o elemento da tag de assinatura no arquivo assinado.
                element.ParentNode.AppendChild(newSigElement);
                
            }
        }

        /// <summary>
        /// Remove a assinatura (Signature) do XML
        /// </summary>
        /// <param name="doc">variável com o conteúdo XML da NFe</param>
        private void RemoverAssinaturas(XmlDocument doc)
        {
            // pega a lista de tags caso o documento possua mais de um
            XmlNodeList nodes = doc.GetElementsByTagName("Signature");

            // The list from GetElementsByTagName is live and shrinks as nodes are removed, so
            // always taking index 0 empties it; a for loop with a rising index would skip every
            // other node.
            while (nodes.Count > 0)
            {
                nodes[0].ParentNode.RemoveChild(nodes[0]);
            }
        }

        /// <summary>
        /// Método para selecionar o certificado (Seleção manual)
        /// </summary>
        private static X509Certificate2 Selecionar()
        {
            return SelecionarPorNome("");
        }


        /// <summary>
        /// Método para selecionar o certificado do repositório selecionando pelo nome passado como parãmetro
        /// </summary>
        /// <param name="Nome">Nome do certificado que deverá ser procurado e selecionado</param>
        /// <returns>Objeto X509Certificate2 selecionado</returns>
        private static X509Certificate2 SelecionarPorNome(String Nome)
        {
            X509Certificate2 certificado = new X509Certificate2();

            try
            {
                X509Store store = new X509Store("MY", StoreLocation.CurrentUser);
                store.Open(OpenFlags.OpenExistingOnly);

                X509Certificate2Collection collection = store.Certificates;
                // Only certificates valid at the current local time are kept, and of those only
                // ones allowed for digital signature.
                collection = collection.Find(X509FindType.FindByTimeValid, DateTime.Now, false);

                X509Certificate2Collection collection1 = collection.Find(X509FindType.FindByKeyUsage, X509KeyUsageFlags.DigitalSignature, false);

                if (Nome == "") // se o nome passado para o argumento do metódo for vazio, mostra a tela para selecionar o certificado
                {
                    X509Certificate2Collection collection2 = X509Certificate2UI.SelectFromCollection(collection1, "Certificado(s) Digital(is) disponível(is)", "Selecione o Certificado Digital para uso no aplicativo", X509SelectionFlag.SingleSelection);
                    // An empty result means the user closed or cancelled the dialog without
                    // choosing.
                    if (collection2.Count == 0)
                    {
                        certificado.Reset();
                        throw new CertificadoDigitalException("Nenhum certificado escolhido");
                    }

                    certificado = collection2[0];
                }
                else //se foi passado o nome do certificado, pesquisa e pega o primeiro da lista
                {                    
                    X509Certificate2Collection collection2 = collection1.Find(X509FindType.FindBySubjectDistinguishedName, Nome, false);
                    if (collection2.Count == 0)
                        throw new CertificadoDigitalException("Nenhum certificado válido foi encontrado com o nome informado: " + Nome);

                    certificado = collection2[0];
                }

                // The store is closed only on success; on an exception it is left open.
                store.Close();
                return certificado;
            }
            catch (Exception ex)
            {
                // Any failure, including the "no certificate" cases above, is rethrown as
                // CertificadoDigitalException, carrying only the message.
                throw new CertificadoDigitalException(ex.Message);
            }
        }

        /// <summary>
        /// Trata uma string para objeto XmlDocument()
        /// </summary>
        /// <param name="strXML">string XML para converter em XmlDocument()</param>
        /// <returns>variavel XmlDocument com o XML da string passada como parametro</returns>
        private static XmlDocument StringToXmlDocument(string strXML)
        {
            //Cria um documento XML
            XmlDocument doc = new XmlDocument();
            // With no resolver, external entities and DTDs are not loaded when the string is
            // parsed.
            doc.XmlResolver = null;

            //Cria um objeto de leitura para processar a string como XML
            StringReader leitor = new StringReader(strXML);

            //Lê o objeto de leitura
            doc.Load(leitor);

            //Retorna o documento criado
            return doc;
        }

        /// <summary>
        /// Converte o objeto XmlDocument() para string XML
        /// </summary>
        /// <param name="XmlDoc">Variável XmlDocument com o XML</param>
        /// <returns>string XML contida em XmlDocument</returns>
        private static string XmlDocumentToString(XmlDocument XmlDoc)
        {
            StringWriter sw = new StringWriter();
            XmlTextWriter xw = new XmlTextWriter(sw);
            // Writes the document as it stands with no indentation, so whitespace inside the
            // signed element keeps the form it had when the signature was computed.
            XmlDoc.WriteTo(xw);
            return sw.ToString();
        }


        #region "Funções de assinatura com recebimento do conteúdo XML em String"

        /// <summary>
        /// Assina o XML passado
        /// </summary>
        /// <param name="conteudoXML">string contendo o XML a ser assinado</param>
        /// <param name="certificado">certificado digital a ser utilizado na assinatura</param>
        /// <param name="tag">tag que devera ser assinada</param>
        /// <returns>String contendo o XML assinado</returns>
        private String Assinar(String conteudoXML, X509Certificate2 certificado, String tag)
        {
            //Declara o documento e carrega o XML
            XmlDocument doc = StringToXmlDocument(conteudoXML);

            Assinar(doc, certificado, tag);

            // converte o documento XML assinado para string e retorna
            return XmlDocumentToString(doc);
        }

        /// <summary>
        /// Remove a assinatura (Signature) do XML
        /// </summary>
        /// <param name="conteudoXML">string do conteúdo XML da NFe</param>
        private String RemoverAssinaturas(String conteudoXML)
        {
            //Declara o documento e carrega o XML
            XmlDocument doc = StringToXmlDocument(conteudoXML);

            RemoverAssinaturas(doc);

            // converte o documento XML para string e retorna
            return XmlDocumentToString(doc);
        }

        #endregion

    }
}
