/*
 * Entity for one work-experience record of a user, holding only its location, tied to its owner by
 * the nullable UserID.
 */
namespace OnlineJobPortal.Models
{
    using System;
    
    public partial class Experience
    {
        public int ExperienceID { get; set; }
        public Nullable<int> UserID { get; set; }
        public string Province { get; set; }
        public string Country { get; set; }
        public string City { get; set; }
    
        public virtual User User { get; set; }
    }
}
