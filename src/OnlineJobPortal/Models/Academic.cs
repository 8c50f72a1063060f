/*
 * Entity for one academic record of a user, holding the degree level and location, linked to its
 * owning User through the nullable UserID key.
 */
namespace OnlineJobPortal.Models
{
    using System;
    
    public partial class Academic
    {
        public int AcademicID { get; set; }
        public Nullable<int> UserID { get; set; }
        public string Degree_Level { get; set; }
        public string Province { get; set; }
        public string Country { get; set; }
        public string City { get; set; }
    
        public virtual User User { get; set; }
    }
}
