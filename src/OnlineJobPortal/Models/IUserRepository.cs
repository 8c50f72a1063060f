/*
 * Declares job seeker operations: browsing jobs by category, reading one job, and recording an
 * application.
 */
using System.Collections.Generic;
using System.Web;

namespace OnlineJobPortal.Models
{
    public interface IUserRepository
    {
        List<Job> SearchCategory(string category_name);

        Job JobDetails(int jobID);
        void ApplyForJob(ApplyforJob apply);
    }
}
