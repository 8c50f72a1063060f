/*
 * Declares job posting operations: list, create, fetch, change and remove jobs, and list jobs by
 * user id. JobRepository implements it.
 */
using System.Collections.Generic;
using System.Web;

namespace OnlineJobPortal.Models
{
    public interface IJobRepository
    {
        List<Job> Jobslist();

        void SaveJob(Job job);

        Job Find_Job_id(int id);

        void UpdateJob(Job job);

        void DeleteJob(int id);
        List<Job> SearchByID(int id);
    }
}
