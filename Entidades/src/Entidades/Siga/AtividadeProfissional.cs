using System.ComponentModel.DataAnnotations.Schema;

namespace Entidades.Siga
{
    /// <summary>
    /// Professional activity, the specialty of a team professional (TB_ATIVIDADE_PROFISSIONAL).
    /// </summary>
    [Table("TB_ATIVIDADE_PROFISSIONAL")]
    public class AtividadeProfissional
    {
    }
}
