using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using PainelNfe;
using Xunit;

namespace Tests
{
    // The NF-e panel (PainelNfe) lists each file with the status of the folder that holds it; its
    // window needs a display, so the listing rule is checked on the folders after the emitter has run
    // as the panel starts it, and the file is read back through the panel's own buscacliente.
    public class PainelNfeTests
    {
        [Fact]
        public void TransmitirPassaANotaDaFilaParaEnviadasComORetorno()
        {
            string pasta = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(pasta, "XML"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EmissorNFE.exe"), Path.Combine(pasta, "EmissorNFE.exe"));
            string chave = "31240111222333000181550010000001011000000011";
            File.WriteAllText(Path.Combine(pasta, "XML", "NFe000101.XML"), "<NFe><infNFe Id=\"NFe" + chave + "\"><ide><cUF>31</cUF><cNF>1</cNF>"
                + "<natOp>Venda</natOp><indPag>0</indPag><mod>55</mod><serie>1</serie><nNF>101</nNF></ide>"
                + "<dest><CNPJ>44555666000199</CNPJ><xNome>Cliente Um</xNome></dest></infNFe></NFe>");

            // As btnenviar_Click runs it for a Fila row.
            Process pr = new Process();
            pr.StartInfo.FileName = pasta + "\\EmissorNFE.exe";
            pr.StartInfo.Arguments = pasta + "\\XML\\NFe000101.XML" + "#" + "5";
            pr.Start();
            pr.WaitForExit();

            Assert.False(File.Exists(Path.Combine(pasta, "XML", "NFe000101.XML")));
            principal painel = (principal)FormatterServices.GetUninitializedObject(typeof(principal));
            object cliente = typeof(principal).GetMethod("buscacliente", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(painel, new object[] { "NFe000101.XML", pasta + "\\XML\\Enviadas" });
            Assert.Equal("Cliente Um", cliente);
            Assert.Equal("101/1", typeof(principal).GetField("numnf", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(painel));
            Assert.Equal("0" + chave, File.ReadAllLines(Path.Combine(pasta, "retorno", "000101.ret"))[0]);
            Directory.Delete(pasta, true);
        }
    }
}
