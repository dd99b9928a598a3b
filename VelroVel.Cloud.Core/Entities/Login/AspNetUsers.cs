/*
 * User account row with email, phone, password hash, lockout and two-factor fields, plus
 * superuser, enable and password-recovery fields; it holds the user's claims, logins and roles as
 * collections.
 */
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Login
{
    public class AspNetUsers
    {
        /// <summary>
        /// Starts each collection as an empty HashSet so items can be added to a new user without a
        /// null check; a setter can still replace a collection later.
        /// </summary>
        public AspNetUsers()
        {
            AspNetUserClaims = new HashSet<AspNetUserClaims>();
            AspNetUserLogins = new HashSet<AspNetUserLogins>();
            AspNetRoles = new HashSet<AspNetRoles>();
        }

        public string Id { get; set; }
        public string Email { get; set; }
        public bool EmailConfirmed { get; set; }
        public string PasswordHash { get; set; }
        public string SecurityStamp { get; set; }
        public string PhoneNumber { get; set; }
        public bool PhoneNumberConfirmed { get; set; }
        public bool TwoFactorEnabled { get; set; }
        /// <summary>
        /// Lockout end is nullable and named as UTC; the type itself does not enforce the time
        /// zone.
        /// </summary>
        public DateTime? LockoutEndDateUtc { get; set; }
        public bool LockoutEnabled { get; set; }
        public int AccessFailedCount { get; set; }
        public string UserName { get; set; }
        public bool IsSuperUser { get; set; }
        /// <summary>
        /// IsEnabled is nullable, so it has an unset state besides true and false.
        /// </summary>
        public bool? IsEnabled { get; set; }
        public string RecoverPasswordShortCode { get; set; }
        public string RecoverPasswordLongCode { get; set; }

        public virtual ICollection<AspNetUserClaims> AspNetUserClaims { get; set; }
        public virtual ICollection<AspNetUserLogins> AspNetUserLogins { get; set; }
        public virtual ICollection<AspNetRoles> AspNetRoles { get; set; }
    }
}
