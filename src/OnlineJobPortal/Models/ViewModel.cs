/*
 * Bundles a User, a Job and an ApplyforJob into one object so they can be passed together.
 */
using System.Web;

namespace OnlineJobPortal.Models
{
    public class ViewModel
    {
        public User User { get; set; }
        public Job Job { get; set; }
        public ApplyforJob ApplyforJob { get; set; }
    }
}
