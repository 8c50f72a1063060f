/*
 * Holds one résumé skill of a user (name, last use, level and experience, all as text), tied to
 * its User through a nullable UserID.
 */
namespace OnlineJobPortal.Models
{
    using System;
    
    public partial class Skill
    {
        public int Skill_ID { get; set; }
        public Nullable<int> UserID { get; set; }
        public string Skill1 { get; set; }
        public string LastUsed { get; set; }
        public string Level { get; set; }
        public string Experience { get; set; }
    
        public virtual User User { get; set; }
    }
}
