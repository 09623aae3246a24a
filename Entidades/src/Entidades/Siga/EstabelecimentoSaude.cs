using System.ComponentModel.DataAnnotations.Schema;

namespace Entidades.Siga
{
    /// <summary>
    /// Health establishment (TB_ESTABELECIMENTO_SAUDE); the app shows its trade name.
    /// </summary>
    [Table("TB_ESTABELECIMENTO_SAUDE")]
    public class EstabelecimentoSaude
    {
        [Column("NM_FANTS")]
        public string NmFants { get; set; }
    }
}
