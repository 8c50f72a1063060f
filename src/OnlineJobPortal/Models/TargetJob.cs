/*
 * Holds a job title a user is aiming for, tied to the User through a nullable UserID.
 */
namespace OnlineJobPortal.Models
{
    using System;
    
    public partial class TargetJob
    {
        public int TargetJobID { get; set; }
        public Nullable<int> UserID { get; set; }
        public string JobTitle { get; set; }
    
        public virtual User User { get; set; }
    }
}
