/*
 * Pairs an account's Seq with a referential account's Seq, both starting as empty strings.
 */
namespace Modelo.Contabil {

    public class ContContaReferencial {
        public string SeqConta { get; set; }
        public string SeqContaReferencial { get; set; }
        public ContContaReferencial() { 
            SeqConta = "";
            SeqContaReferencial = "";
        }
    }
}
