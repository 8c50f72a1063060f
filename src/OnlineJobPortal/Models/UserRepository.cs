/*
 * Serves job seekers: it lists jobs in a named category, loads one job by id and records
 * applications, all through one entity context owned by the repository instance. Reads run at once
 * through ToList or First, and ApplyForJob commits straight away.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace OnlineJobPortal.Models
{
    public class UserRepository : IUserRepository
    {
        JobPortalEntities7 entityObj = new JobPortalEntities7();

        public List<Job> SearchCategory(string category_name)
        {
            // Only ten category names are accepted, compared with case-sensitive ordinal string
            // Equals, and every branch runs the same JobCategory filter. A name outside the set,
            // such as "admin" or "Sales", returns null rather than an empty list, and a null name
            // throws at this Equals call.
            if (category_name.Equals("Admin"))
            {
                // An accepted category with no jobs yields an empty list, not null.
                var category_list = entityObj.Jobs.Where(j => j.JobCategory == category_name).ToList();
                return category_list;
            }
            else if (category_name.Equals("Marketing"))
            {
                var category_list = entityObj.Jobs.Where(j => j.JobCategory == category_name).ToList();
                return category_list;
            }
            else if (category_name.Equals("Engineering"))
            {
                var category_list = entityObj.Jobs.Where(j => j.JobCategory == category_name).ToList();
                return category_list;
            }
            else if (category_name.Equals("IT"))
            {
                var category_list = entityObj.Jobs.Where(j => j.JobCategory == category_name).ToList();
                return category_list;
            }
            else if (category_name.Equals("HR"))
            {
                var category_list = entityObj.Jobs.Where(j => j.JobCategory == category_name).ToList();
                return category_list;
            }
            else if (category_name.Equals("Hardware"))
            {
                var category_list = entityObj.Jobs.Where(j => j.JobCategory == category_name).ToList();
                return category_list;
            }
            else if (category_name.Equals("Accounting"))
            {
                var category_list = entityObj.Jobs.Where(j => j.JobCategory == category_name).ToList();
                return category_list;
            }
            else if (category_name.Equals("Banking"))
            {
                var category_list = entityObj.Jobs.Where(j => j.JobCategory == category_name).ToList();
                return category_list;
            }
            else if (category_name.Equals("Finance"))
            {
                var category_list = entityObj.Jobs.Where(j => j.JobCategory == category_name).ToList();
                return category_list;
            }
            else if (category_name.Equals("Telecom"))
            {
                var category_list = entityObj.Jobs.Where(j => j.JobCategory == category_name).ToList();
                return category_list;
            }

            // Reached only for names outside the ten accepted ones, so callers must handle null.
            return null;
        }

        public Job JobDetails(int jobID)
        {
            // First throws InvalidOperationException when no job has this id, unlike Find_Job_id
            // in JobRepository, which returns null.
            var job = entityObj.Jobs.First(x => x.JobID == jobID);
            return job;
        }

        public void ApplyForJob(ApplyforJob apply)
        {
            var applyforJobs = entityObj.ApplyforJobs;
            // Stages the application, and SaveChanges inserts it immediately.
            applyforJobs.Add(apply);
            entityObj.SaveChanges();

        }
    }
}
