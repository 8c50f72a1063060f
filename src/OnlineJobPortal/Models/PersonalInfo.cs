/*
 * Entity for a user's personal details: gender, Martial_Status, location, industry, experience
 * level and the path of a profile picture, linked to the owning User.
 */
namespace OnlineJobPortal.Models
{
    using System;
    
    public partial class PersonalInfo
    {
        public int InfoID { get; set; }
        /// <summary>
        /// Spelled UserId, unlike UserID in the other resume entities; queries against PersonalInfo
        /// must use this column name.
        /// </summary>
        public Nullable<int> UserId { get; set; }
        public string Gender { get; set; }
        public string Martial_Status { get; set; }
        public string Country { get; set; }
        public string City { get; set; }
        public string Industry { get; set; }
        public string ExperienceLevel { get; set; }
        public string ProfilePicture { get; set; }
    
        public virtual User User { get; set; }
    }
}
