/*
 * Implements job posting storage over the entity context, with one context per repository instance
 * held in entityObj. Reads build lists with ToList. Each write stages its change and commits it
 * with SaveChanges in the same call, so callers never have to save.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace OnlineJobPortal.Models
{
    public class JobRepository : IJobRepository
    {
        /// <summary>
        /// Entities loaded through this context stay tracked, so the property edits in UpdateJob
        /// are picked up by SaveChanges.
        /// </summary>
        JobPortalEntities7 entityObj = new JobPortalEntities7();

        public List<Job> Jobslist()
        {
            var jobLists = entityObj.Jobs.ToList();
            return jobLists;
        }


        public void SaveJob(Job job)
        {
            var postlists = entityObj.Jobs;
            postlists.Add(job);
            entityObj.SaveChanges();
        }

        public Job Find_Job_id(int id)
        {
            // Returns null rather than throwing when no job has this id.
            var post = entityObj.Jobs.FirstOrDefault(x => x.JobID == id);

            return post;
        }
        public void UpdateJob(Job job)
        {
            // The job must already exist: FirstOrDefault returns null for an unknown JobID, and
            // the first assignment then throws. UserID and JobID are not copied, so the stored job
            // keeps its owner and key.
            Job post = entityObj.Jobs.FirstOrDefault(x => x.JobID == job.JobID);
            post.Title = job.Title;
            post.PositionName = job.PositionName;
            post.Salary = job.Salary;
            post.JobCategory = job.JobCategory;
            post.Location = job.Location;
            post.ExperienceLavel = job.ExperienceLavel;
            post.Description = job.Description;
            post.JobType = job.JobType;
            post.Deadline = job.Deadline;
            entityObj.SaveChanges();
        }

        public void DeleteJob(int id)
        {
            // An unknown id gives null here, which Remove rejects before SaveChanges runs.
            Job job = entityObj.Jobs.FirstOrDefault(x => x.JobID == id);
            entityObj.Jobs.Remove(job);
            entityObj.SaveChanges();
        }

        public List<Job> SearchByID(int id)
        {
            // Returns every job whose UserID equals id, or an empty list when there is none.
            var joball = entityObj.Jobs.Where(j => j.UserID == id).ToList();
            return joball;
        }
    }
}
