/*
 * Holds one financial installment: whose it is, its due, payment and issue dates, its original,
 * current, paid and adjusted amounts, and its status codes. Related records are kept as code and
 * name string pairs. Branch, party and cash account can also be held as Filial, Clifor and Caixa
 * objects, and the constructor leaves those three null. FilialNome, MVSerie, FormaReajusteNome and
 * CodCaixa are also left unset, so code that needs them must fill them after construction.
 */
using System;

namespace Modelo.Cadastro
{
    public class Financeiro
    {
        public string Operacao { get; set; }
        public string Seq { get; set; }
        public string CodFilial { get; set; }
        public string FilialNome { get; set; }
        public Filial Filial { get; set; }
        public decimal Numero { get; set; }
        public string Parcela { get; set; }
        public string CodClifor { get; set; }
        public string CliforNome { get; set; }
        public Clifor Clifor { get; set; }
        public string CodCarteira { get; set; }
        public string CarteiraNome { get; set; }
        public string CodVendedor { get; set; }
        public string VendedorNome { get; set; }
        public string CodEquipe { get; set; }
        public string EquipeNome { get; set; }
        public string CodEspecie { get; set; }
        public string EspecieNome { get; set; }
        public string CodNatureza { get; set; }
        public string NaturezaNome { get; set; }
        public string SeqMV { get; set; }
        public string MVSerie { get; set; }
        public decimal MVNumero { get; set; }
        public string Situacao { get; set; }
        public string SituacaoNome { get; set; }
        public string Motivo { get; set; }
        public string MotivoNome { get; set; }
        public string Posicao { get; set; }
        public string PosicaoNome { get; set; }
        public DateTime DataVencOriginal { get; set; }
        public DateTime DataVenc { get; set; }
        public DateTime DataPag { get; set; }
        public decimal ValorOriginal { get; set; }
        public decimal Valor { get; set; }
        public decimal VrPago { get; set; }
        public decimal VrCancelado { get; set; }
        public decimal VrDesconto { get; set; }
        public decimal VrAcrescimo { get; set; }
        public decimal VrVariacao { get; set; }
        public decimal Comissao { get; set; }
        public string NumExterno { get; set; }
        public string Documento { get; set; }
        public decimal DescIncondicional { get; set; }
        public decimal TaxaPermanencia { get; set; }
        public decimal DiasPermanencia { get; set; }
        public decimal TaxaAdminist { get; set; }
        public string FlagEmitido { get; set; }   
        public string Tic { get; set; }
        public string Bordero { get; set; }
        public string Transacao { get; set; }
        public string TransacaoReneg { get; set; }
        public string Padrao { get; set; }
        public string Texto { get; set; }
        public string Liberacao { get; set; }
        public string LiberacaoNome { get; set; }
        public string LiberacaoOperador { get; set; }
        public string Autorizacao { get; set; }
        public DateTime DataEmissao { get; set; }
        public string FormaReajuste { get; set; }
        public string FormaReajusteNome { get; set; }
        public string Indice { get; set; }
        public decimal VrIndexado { get; set; }
        public decimal VrDespesas { get; set; }
        public string CodCCusto { get; set; }
        public string CCustoNome { get; set; }
        public decimal PercMulta { get; set; }
        public string FlagIntegracao { get; set; }
        public string CodigoBarra { get; set; }
        public string CodCaixa { get; set; }
        public Caixa Caixa { get; set; }
        public string Bandeira { get; set; }

        public Financeiro()
        {
            // Operacao starts as "INCL". Parcela starts as "001", which is three-digit text, not a
            // number.
            Operacao = "INCL";
            Seq = "";
            CodFilial = Comum.CodFilial;
            Numero = 0;
            Parcela = "001";
            // Client, wallet, seller, team, species and nature each take the same Iniciante value
            // for code and name, so each name mirrors its code until it is looked up.
            CodClifor = Iniciante.Cliente;
            CliforNome = Iniciante.Cliente;
            CodCarteira = Iniciante.Carteira;
            CarteiraNome = Iniciante.Carteira;
            CodVendedor = Iniciante.Vendedor;
            VendedorNome = Iniciante.Vendedor;
            CodEquipe = Iniciante.Equipe;
            EquipeNome = Iniciante.Equipe;
            CodEspecie = Iniciante.Especie;
            EspecieNome = Iniciante.Especie;
            CodNatureza = Iniciante.Natureza;
            NaturezaNome = Iniciante.Natureza;
            SeqMV = "";
            // Situacao and Motivo both start as "A" with the name "Aberto", and Posicao starts as
            // "C" with "Cart Própria". Each code must stay paired with its name when a default
            // changes.
            Situacao = "A";
            SituacaoNome = "Aberto";
            Motivo = "A";
            MotivoNome = "Aberto";
            Posicao = "C";
            PosicaoNome = "Cart Própria";
            // These three dates and DataEmissao below each read DateTime.Now separately. A new
            // title is therefore due, paid and issued at construction time in local time, with
            // possible tick differences between them.
            DataVencOriginal = DateTime.Now;
            DataVenc = DateTime.Now;
            DataPag = DateTime.Now;
            // Every amount, rate and day count starts at zero, so a new title has Valor 0 and
            // nothing paid, cancelled, discounted or added.
            ValorOriginal = 0;
            Valor = 0;
            VrPago = 0;
            VrCancelado = 0;
            VrDesconto = 0;
            VrAcrescimo = 0;
            VrVariacao = 0;
            Comissao = 0;
            NumExterno = "";
            Documento = "";
            DescIncondicional = 0;
            TaxaPermanencia = 0;
            DiasPermanencia = 0;
            TaxaAdminist = 0;
            // FlagEmitido starts as "N", as do Liberacao (named "Não Liberado") and, further down,
            // FlagIntegracao.
            FlagEmitido = "N";
            Tic = "";
            Bordero = "";
            Transacao = "";
            TransacaoReneg = "";
            // Padrao starts as "X", the same default that CaixaLancamento uses.
            Padrao = "X";
            Texto = "";
            Liberacao = "N";
            LiberacaoNome = "Não Liberado";
            LiberacaoOperador = "";
            Autorizacao = "";
            DataEmissao = DateTime.Now;
            // FormaReajuste starts as "NN", but FormaReajusteNome is not set and stays null.
            FormaReajuste = "NN";
            Indice = "";
            VrIndexado = 0;
            VrDespesas = 0;
            FlagIntegracao = "";
            CodCCusto = Iniciante.CCusto;
            CCustoNome = Iniciante.CCusto;
            PercMulta = 0;
            FlagIntegracao = "N";
            CodigoBarra = "";
            Bandeira = "";

        }
    }
}
