/*
 * Maps a user account row holding sign-in data: password hash, security stamp, email and phone
 * confirmation flags, two-factor and lockout settings, and failed-access count. It also holds
 * optional document numbers whose length attributes demand an exact size when a value is given.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Entidades.AgendaFacil
{
    public class AspNetUsers
    {
        [Key]
        [Required]
        [StringLength(128)]
        public string Id { get; set; }
        /// <summary>
        /// Equal minimum and maximum lengths mean a non-null value must have exactly 11 characters.
        /// Null still passes, because StringLength skips null values.
        /// </summary>
        [StringLength(11, MinimumLength = 11)]
        public string Cpf { get; set; }
        [StringLength(14, MinimumLength = 14)]
        public string Cnpj { get; set; }
        [StringLength(15, MinimumLength = 15)]
        public string Cns { get; set; }
        [StringLength(256)]
        public string Email { get; set; }
        [Required]
        public bool EmailConfirmed { get; set; }
        public string PasswordHash { get; set; }
        public string SecurityStamp { get; set; }
        public string PhoneNumber { get; set; }
        [Required]
        public bool PhoneNumberConfirmed { get; set; }
        [Required]
        public bool TwoFactorEnabled { get; set; }
        /// <summary>
        /// This field is non-nullable, so every user carries a lockout date even when never locked
        /// out; if unset it is DateTime.MinValue.
        /// </summary>
        public DateTime LockoutEndDateUtc { get; set; }
        [Required]
        public bool LockoutEnabled { get; set; }
        [Required]
        public int AccessFailedCount { get; set; }
        [Required]
        [StringLength(256)]
        public string UserName { get; set; }
    }
}
