/*
 * Exposes a COM-callable wrapper over NFSePBHUtil.NFSeUtilPBH for late-bound clients, which find
 * it by its ProgId and Guid. Each method passes its arguments to one inner instance created in the
 * constructor, then casts the inner result enum to the local one by numeric value. Dispose
 * releases that instance, so no other method may be called afterwards.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace NFSePBHInterop
{
    /// <summary>
    /// These numbers are cast directly to the inner TipoServico, so each member must have the same
    /// number as the inner member for the same service.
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
    /// <summary>
    /// Inner Retorno codes are cast here by number; an inner code with no matching member still
    /// arrives as that raw number.
    /// </summary>
    public enum Retorno
    {
        Sucesso = 0,
        Falha = 1,
        ErroValidacaoXml = 2,
    }

    /// <summary>
    /// ClassInterfaceType.None means COM clients get no generated class interface and reach the
    /// methods only through INFSeUtilPBH.
    /// </summary>
    [Guid("0C216A19-E1B7-4b05-86D3-4C516BDDC041")]
    [ProgId("NFSeUtilPBH")]
    [ClassInterface(ClassInterfaceType.None)]
    public class NFSeUtilPBH : INFSeUtilPBH
    {
        NFSePBHUtil.NFSeUtilPBH nfseUtil;

        public NFSeUtilPBH()
        {
            nfseUtil = new NFSePBHUtil.NFSeUtilPBH();
        }

        #region ValidarXML

        public string[] ValidarXML(string conteudoXML, string diretorioSchemas, out Retorno codRetorno)
        {
            NFSePBHUtil.NFSeUtilPBH.Retorno codRetornoInterno;
            string[] result = nfseUtil.ValidarXML(conteudoXML, diretorioSchemas, out codRetornoInterno);
            codRetorno = (Retorno)codRetornoInterno;
            return result;
        }
        #endregion

        #region AssinarXML

        public string AssinarXML(string conteudoXML, string tagAssinar, out Retorno codRetorno)
        {
            NFSePBHUtil.NFSeUtilPBH.Retorno codRetornoInterno;
            string result = nfseUtil.AssinarXML(conteudoXML, tagAssinar, out codRetornoInterno);
            codRetorno = (Retorno)codRetornoInterno;
            return result;
        }

        #endregion

        #region EnviarRequisicao

        public string EnviarRequisicao(TipoServico servico, string URLWebServices, string cabecalhoXML, string conteudoXMLAssinado, string proxy_server, string proxy_port, string proxy_user, string proxy_pwd, string proxy_domain, out Retorno codRetorno, X509Certificate2 certificado)
        {
            // The cast keeps the number, so CONSULTA_NFSE (5) becomes the inner value 5.
            NFSePBHUtil.NFSeUtilPBH.TipoServico servicoInterno = (NFSePBHUtil.NFSeUtilPBH.TipoServico)servico;
            NFSePBHUtil.NFSeUtilPBH.Retorno codRetornoInterno;
            string result = nfseUtil.EnviarRequisicao(servicoInterno, URLWebServices, cabecalhoXML, conteudoXMLAssinado, proxy_server, proxy_port, proxy_user, proxy_pwd, proxy_domain, out codRetornoInterno, certificado);
            codRetorno = (Retorno)codRetornoInterno;
            return result;
        }

        #endregion
        public void Dispose()
        {
            // The null check turns a second Dispose into a no-op, but once nfseUtil is null the
            // other methods throw NullReferenceException.
            if (nfseUtil != null)
            {
                nfseUtil.Dispose();
                nfseUtil = null;
            }
        }
    }

    /// <summary>
    /// Dispatch-only, so clients bind by name or by the fixed DispIds below.
    /// </summary>
    [Guid("69C85C8D-DBEB-4d85-83A7-7E5077AD11BA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]

    public interface INFSeUtilPBH
    {
        [DispId(1)]
        string[] ValidarXML(string conteudoXML, string diretorioSchemas, out Retorno codRetorno);
        [DispId(2)]
        string AssinarXML(string conteudoXML, string tagAssinar, out Retorno codRetorno);
        [DispId(3)]
        string EnviarRequisicao(TipoServico servico, string URLWebServices, string cabecalhoXML, string conteudoXMLAssinado, string proxy_server, string proxy_port, string proxy_user, string proxy_pwd, string proxy_domain, out Retorno codRetorno, X509Certificate2 certificado);
        void Dispose();
    }
}
