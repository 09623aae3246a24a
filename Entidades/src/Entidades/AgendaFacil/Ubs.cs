/*
 * Maps a UBS whose key is set by the application, since DatabaseGenerated None stops the database
 * from generating it. Two required flags mark in_agenda_facil and in_esf, and the linked
 * establishment details are NotMapped.
 */
using Entidades.Siga;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entidades.AgendaFacil
{
    [Table("ubs")]
    public class Ubs
    {
        [Column("cd_ubs")]
        [DisplayName("Código")]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Key]
        public int CdUbs { get; set; }

        [Required]
        [DisplayName("Agenda Fácil")]
        [Column("in_agenda_facil")]
        public bool InAgendaFacil { get; set; }

        [Required]
        [DisplayName("ESF")]
        [Column("in_esf")]
        public bool InEsf { get; set; }

        [NotMapped]
        public EstabelecimentoSaude EstabelecimentoSaude { get; set; }
    }
}
