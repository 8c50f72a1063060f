/*
 * Entity for one user's application to one job, with a Status string; the tests expect Pending
 * when applied and Selected once a company chooses it.
 */
namespace OnlineJobPortal.Models
{
    using System;
    
    public partial class ApplyforJob
    {
        public int ApplyID { get; set; }
        public Nullable<int> JobID { get; set; }
        public Nullable<int> UserID { get; set; }
        public string Status { get; set; }
    
        public virtual Job Job { get; set; }
        public virtual User User { get; set; }
    }
}
