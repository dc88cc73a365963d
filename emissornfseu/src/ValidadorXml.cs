using System;
using System.IO;
using System.Web;
using System.Xml;
using System.Text;
using System.Collections;
using System.Xml.Schema;

namespace emissornfse_u
{
    /// <summary>
    /// Classe para validar o XML com schemas (.xsd)
    /// Obs.: Os arquivos com extensão .xsd deverão estar no diretório informado no construtor
    /// </summary>
    internal class ValidadorXml
    {
        private IList _listaErros;
        private string _diretorioSchemas;

        private XmlTextReader _reader;
        private XmlReaderSettings _readerSettings;

        /// <summary>
        /// Retorna a lista de erros caso ocorra erro na validação do documento
        /// </summary>
        public IList Erros
        {
            get
            {
                return _listaErros;
            }
        }

        /// <summary>
        /// Construtor da classe
        /// </summary>
        public ValidadorXml(String diretorioSchemas)
        {
            _diretorioSchemas = diretorioSchemas;
            init(); // inicializa as variáveis do objeto
        }

        /// <summary>
        /// Inicializa as variáveis
        /// </summary>
        private void init()
        {
            _listaErros = new ArrayList();

            // Only files ending in .xsd directly in this folder are loaded; subfolders are not
            // searched, and a missing folder throws from GetFiles.
            String[] schemaFileName = Directory.GetFiles(_diretorioSchemas, "*.xsd");
            if (schemaFileName.Length == 0)
                throw new FileNotFoundException(String.Format("Não existe arquivos de schema (.xsd) no diretório '{0}'.", _diretorioSchemas));

            _readerSettings = new XmlReaderSettings();
            _readerSettings.ValidationType = ValidationType.Schema;
            // With a handler attached, schema errors are recorded and reading continues instead of
            // throwing, so every error in the document is collected.
            _readerSettings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(ReaderSettings_ValidationEventHandler); // evento executado quando tiver erro de validação
            
            // carrega todos os schemas no diretório
            foreach (string schema in schemaFileName)
                _readerSettings.Schemas.Add(null, schema);
        }

        /// <summary>
        /// Evento executado quando ocorre erro na validação
        /// </summary>
        void ReaderSettings_ValidationEventHandler(object sender, System.Xml.Schema.ValidationEventArgs args)
        {
            // salva a mensagem na lista
            String msg = String.Format("Linha: {0} - Posição: {1} - {2}", _reader.LineNumber, _reader.LinePosition, args.Message);
            // Messages are stored as formatted strings, for example "Linha: 3 - Posição: 7 - ...",
            // which is why callers read Erros as strings.
            _listaErros.Add(msg);
        }

        /// <summary>
        /// Método que valida a string XML
        /// </summary>
        /// <param name="conteudoXML">String com o XML para ser validado</param>
        /// <returns>Retorna true se a string estiver OK (valida)</returns>
        public bool ValidarXML(string conteudoXML)
        {
            // limpa a listas de erros
            _listaErros.Clear();

            // inicializa os objetos para leitura/validação do documento XML
            StringReader stream = new StringReader(conteudoXML);
            // _reader is kept in a field because the validation handler reads its LineNumber and
            // LinePosition to place each error; it must be assigned before the validating reader
            // starts.
            _reader = new XmlTextReader(stream);
            // A null resolver stops the reader from fetching external entities or DTDs while
            // parsing the input.
            _reader.XmlResolver = null;
            XmlReader reader = XmlReader.Create(_reader, _readerSettings);
            
            // faz a leitura do documento XML e valida
            do
            {
            } while (reader.Read());

            // Only the inner reader is closed; the stream and the wrapping validating reader are
            // not disposed here.
            _reader.Close();

            // Errors are only gathered through the handler, so an empty list after reading to the
            // end means the document passed every loaded schema.
            return (_listaErros.Count == 0); // retorna se o documento contém erros
        }
    }
}
