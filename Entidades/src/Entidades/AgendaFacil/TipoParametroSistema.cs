/*
 * Maps a parameter type, made of a key and a required name of up to 60 characters. System
 * parameters point to it through CdTipoParametroSistema.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entidades.AgendaFacil
{
    [Table("tipo_parametro_sistema")]
    public class TipoParametroSistema
    {
        [Column("cd_tipo_parametro_sistema")]
        [Key]
        public int CdTipoParametroSistema { get; set; }

        [DisplayName("Tipo")]
        [StringLength(60)]
        [Required]
        [Column("nm_tipo_parametro_sistema")]
        public string NmTipoParametroSistema { get; set; }
    }
}
