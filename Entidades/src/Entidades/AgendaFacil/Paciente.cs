/*
 * Maps a patient to the paciente table, linked by foreign keys to a user account, an optional
 * team, a required reference UBS and an optional second UBS.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entidades.AgendaFacil
{
    [Table("paciente")]
    public class Paciente
    {
        /// <summary>
        /// Identity means the database assigns this number when the row is inserted.
        /// </summary>
        [Key]
        [Column("cd_paciente")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int CdPaciente { get; set; }
        
        [Column("id_usuario")]
        [StringLength(128)]
        public string CdUsuario { get; set; }

        /// <summary>
        /// ForeignKey points at the CdUsuario property, which stores the id_usuario column. Because
        /// CdUsuario is optional, a patient may exist without an account.
        /// </summary>
        [ForeignKey("CdUsuario")]
        public AspNetUsers Usuario { get; set; }
        
        [Required]
        [Column("cd_autorizador")]
        public string CdAutorizador { get; set; }
        
        [Required]
        [Column("cd_pessoa")]
        public int CdPessoa { get; set; }

        [Column("cd_equipe_esf")]
        public int? CdEquipeEsf { get; set; }

        [ForeignKey("CdEquipeEsf")]
        public EquipeEsf EquipeEsf { get; set; }
        
        [Required]
        [Column("cd_ubs_referencia")]
        public int CdUbsReferencia { get; set; }

        [ForeignKey("CdUbsReferencia")]
        public Ubs UbsReferencia { get; set; }

        /// <summary>
        /// Two properties reference Ubs, so each ForeignKey attribute ties a navigation to its own
        /// key column and keeps the two relations apart.
        /// </summary>
        [Column("cd_ubs_vinculo_profissional")]
        public int? CdUbsVinculoProfissional { get; set; }

        [ForeignKey("CdUbsVinculoProfissional")]
        public Ubs UbsVinculoProfissional { get; set; }
    }
}
