/*
 * Holds one operator group's six rights on one screen as "S"/"N" flags: all are "N" by default and
 * all are "S" when Comum.OperadorLiberacao is "T".
 */
using System;

namespace Modelo.Cadastro
{
    public class Permissao
    {
        public string CodGrupoOperador {get; set;}
        public string CodTela { get; set; }
        public string Incluir { get; set; }
        public string Alterar { get; set; }
        public string Excluir { get; set; }
        public string Exibir { get; set; }
        public string Pesquisar { get; set; }
        public string Listar { get; set; }

        public Permissao()
        {
            Incluir = "N"; Alterar = "N"; Excluir = "N"; Exibir = "N";
            Pesquisar = "N"; Listar = "N";
            // If Comum.OperadorLiberacao is null, this call throws NullReferenceException.
            if (Comum.OperadorLiberacao.Equals("T")){
                Incluir = "S"; Alterar = "S"; Excluir = "S"; Exibir = "S";
                Pesquisar = "S"; Listar = "S";
            }
        }

     }
}
