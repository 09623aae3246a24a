/*
 * Records a change to a user's role assignment: which user and role, a one-character action code,
 * who performed the change and when. The database computes the timestamp.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entidades.AgendaFacil
{
    public class AspNetUserRolesLog
    {
        [Key]
        [StringLength(128)]
        public string UserId { get; set; }
        [Required]
        [StringLength(128)]
        public string RoleId { get; set; }
        [Required]
        [StringLength(1)]
        public string ActionType { get; set; }
        [Required]
        [StringLength(128)]
        public string ActionUserId { get; set; }
        /// <summary>
        /// Computed means the database supplies this value on insert or update, and any value set
        /// in code is not written.
        /// </summary>
        [Required]
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTime ActionDateTime { get; set; }
    }
}
