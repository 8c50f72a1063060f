/*
 * Reads and writes Jobs through one JobPortalEntities7 context kept for the repository's lifetime,
 * and each write calls SaveChanges at once.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace OnlineJobPortal.Models
{
    public class JobRepository : IJobRepository
    {
        private JobPortalEntities7 entityObj = new JobPortalEntities7();

        public List<Job> Jobslist()
        {
            return entityObj.Jobs.ToList();
        }
        public void SaveJob(Job job)
        {
            entityObj.Jobs.Add(job);
            entityObj.SaveChanges();
        }

        public Job Find_Job_id(int id)
        {
            return entityObj.Jobs.Find(id);
        }

        public List<Job> SearchByID(int id)
        {
            // Returns an empty list when no job has this CompanyID.
            var jobs = entityObj.Jobs.Where(j=>j.CompanyID==id);
            return jobs.ToList();
        }

        public void UpdateJob(Job job)
        {
            // Marking the entity Modified makes SaveChanges write all of its columns.
            entityObj.Entry(job).State =System.Data.Entity.EntityState.Modified;
            entityObj.SaveChanges();
        }

        public void DeleteJob(int id)
        {
            // Find returns null when the id does not exist.
            var jobToDelete = entityObj.Jobs.Find(id);
            entityObj.Jobs.Remove(jobToDelete);
            entityObj.SaveChanges();
        }
    }
}
