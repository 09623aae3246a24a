using Entidades.Siga;

namespace App3.Models
{
    /// <summary>
    /// The signed-in user: the access token, the citizen record, the age and the reference UBS.
    /// </summary>
    public class UsuarioAutenticado
    {
        public string Token { get; set; }

        public Pessoa Pessoa { get; set; }

        public int Idade { get; set; }

        public EstabelecimentoSaude EstabelecimentoSaude { get; set; }
    }
}
