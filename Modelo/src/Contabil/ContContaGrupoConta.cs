/*
 * Links a group code to one plan and one account, and each instance creates its own new plan and
 * account objects.
 */
namespace Modelo.Contabil {

    public class ContContaGrupoConta {
        public string Codigo { get; set; }
        public ContPlano Plano { get; set; }
        public ContConta Conta { get; set; }
         
        public ContContaGrupoConta(){
            Codigo = "";
            Plano = new ContPlano();
            Conta = new ContConta();
        }
    }
}
