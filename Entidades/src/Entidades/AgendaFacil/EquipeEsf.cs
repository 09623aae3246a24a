/*
 * Maps a team to the equipe_esf table, tied to one UBS through CdUbs. The Ubs object and the
 * team's professionals are NotMapped, so persistence ignores them and they stay empty unless other
 * code fills them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entidades.AgendaFacil
{
    [Table("equipe_esf")]
    public class EquipeEsf
    {
        [Column("cd_equipe_esf")]
        [Key]
        public int CdEquipeEsf { get; set; }

        [Column("nm_equipe_esf")]
        [Required]
        [DisplayName("Nome da Equipe")]
        [StringLength(256)]
        public string NmEquipeEsf { get; set; }
        
        [Required]
        [Column("cd_ubs")]
        public int CdUbs { get; set; }
        
        [NotMapped]
        [DisplayName("UBS")]
        public Ubs Ubs { get; set; }

        [NotMapped]
        public List<ProfissionalEsf> ListaProfissionalEsf { get; set; }
    }
}
