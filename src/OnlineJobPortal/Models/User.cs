/*
 * Holds one portal account: sign-up fields checked by MVC data annotations, plus collections of
 * the rows linked to the user (résumé sections, job applications and jobs). Entity Framework fills
 * these collections through the virtual navigation properties.
 */
namespace OnlineJobPortal.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Web.Mvc;

    public partial class User
    {
        /// <summary>
        /// Starts every navigation collection as an empty HashSet, so a newly built User can take
        /// child rows without null checks.
        /// </summary>
        public User()
        {
            this.Academics = new HashSet<Academic>();
            this.ApplyforJobs = new HashSet<ApplyforJob>();
            this.Experiences = new HashSet<Experience>();
            this.Honours = new HashSet<Honour>();
            this.Jobs = new HashSet<Job>();
            this.Languages = new HashSet<Language>();
            this.PersonalInfoes = new HashSet<PersonalInfo>();
            this.Projects = new HashSet<Project>();
            this.References = new HashSet<Reference>();
            this.Skills = new HashSet<Skill>();
            this.TargetJobs = new HashSet<TargetJob>();
        }
        [Required(ErrorMessage = "Name Required")]
        public string Name { get; set; }
        [EmailAddress(ErrorMessage = "Invalid Email")]
        [Required(ErrorMessage = "Email Required")]
        [DataType(DataType.EmailAddress)]
        [Remote("CheckUserName", "Account")]
        public string Email { get; set; }
        [Required(ErrorMessage = "Password Required")]
        public string Password { get; set; }
        /// <summary>
        /// MVC validation compares this value with Password and shows the message when the two
        /// strings differ.
        /// </summary>
        [System.Web.Mvc.Compare("Password", ErrorMessage = "Password and Confirm Password donot match")]
        public string Confirm_Password { get; set; }
        public string Address { get; set; }
        
        /// <summary>
        /// Stored as text, so every digit, a leading zero included, is kept as typed.
        /// </summary>
        [DataType(dataType: DataType.PhoneNumber)]
        public string PhoneNo { get; set; }
        public string Country { get; set; }
        /// <summary>
        /// With no ErrorMessage given, an empty Type fails validation with the framework's default
        /// message.
        /// </summary>
        [Required]
        public string Type { get; set; }

        public string Images { get; set; }
        public int UserId { get; set; }

        public virtual ICollection<Academic> Academics { get; set; }
        public virtual ICollection<ApplyforJob> ApplyforJobs { get; set; }
        public virtual ICollection<Experience> Experiences { get; set; }
        public virtual ICollection<Honour> Honours { get; set; }
        public virtual ICollection<Job> Jobs { get; set; }
        public virtual ICollection<Language> Languages { get; set; }
        public virtual ICollection<PersonalInfo> PersonalInfoes { get; set; }
        public virtual ICollection<Project> Projects { get; set; }
        public virtual ICollection<Reference> References { get; set; }
        public virtual ICollection<Skill> Skills { get; set; }
        public virtual ICollection<TargetJob> TargetJobs { get; set; }
    }
}
