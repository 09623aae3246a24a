/*
 * Maps a named system parameter whose value is stored as text of up to 4000 characters. Each
 * parameter belongs to a parameter type through CdTipoParametroSistema.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entidades.AgendaFacil
{
    [Table("parametro_sistema")]
    public class ParametroSistema
    {
        [Column("cd_parametro_sistema")]
        [Key]
        public int CdParametroSistema { get; set; }

        /// <summary>
        /// Holds the key of the linked TipoParametroSistema, despite the "Código" display label.
        /// </summary>
        [DisplayName("Código")]
        [Required(ErrorMessage = "Não deixe o campo Código em branco.")]
        [Column("cd_tipo_parametro_sistema")]
        public int CdTipoParametroSistema { get; set; }

        /// <summary>
        /// There is no ForeignKey attribute here, so the link rests on CdTipoParametroSistema
        /// having the same name as the type's key.
        /// </summary>
        [DisplayName("Tipo")]
        public TipoParametroSistema TipoParametroSistema { get; set; }


        [Column("nm_parametro_sistema")]
        [StringLength(120)]
        [DisplayName("Nome")]
        [Required(ErrorMessage = "Não deixe o campo Nome em branco.")]
        public string NmParametroSistema { get; set; }

        [Column("vl_parametro_sistema")]
        [StringLength(4000)]
        [DisplayName("Valor")]
        [Required(ErrorMessage = "Não deixe o campo Valor em branco.")]
        public string VlParametroSistema { get; set; }
    }
}
