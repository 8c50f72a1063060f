/*
 * An MVC controller that lets a logged-in company post, list, edit and delete its jobs and mark
 * applicants as selected. The session keys "email", "userid" and "name" identify the company, and
 * most actions fall back to the home index view when "email" is missing. Job writes go through the
 * injected IJobRepository, while ownership checks and applicant updates query the entity context
 * directly. UpdateJob and DeleteJob1 call OwnsJob first, so an id belonging to another company
 * just redirects to Home with nothing changed.
 */
using System;using System.Collections.Generic;using System.Linq;using System.Web;using System.Web.Mvc;using OnlineJobPortal.Models; namespace JobPortal.Controllers
{
    public class JobController : Controller
    {
        private IJobRepository jobs;
        JobPortalEntities7 objEntities = new JobPortalEntities7();
        public JobController()
        {

        }
        public JobController(IJobRepository jobs)
        {
            this.jobs = jobs;
        }

        public ActionResult Home()
        {
            var email = Session["email"];
            if (email != null)
            {
                return View();
            }
            return View("~/Views/Home/Index.cshtml");
        }
        [HttpGet]
        public ActionResult AddJob()
        {
            var email = Session["email"];
            if (email != null)
            {
                ViewBag.userid = Session["userid"];
                return View();
            }
            return View("~/Views/Home/Index.cshtml");

        }
        [HttpPost]
        public ActionResult SaveJob(Job job)
        {
            if (Session["email"] == null)
            {
                return View("~/Views/Home/Index.cshtml");
            }
            // Company id and name are overwritten from the session, so form values never decide
            // which company owns the new job.
            job.CompanyID = (int)Session["userid"];
            job.CompanyName = Session["name"].ToString();
            jobs.SaveJob(job);
            return RedirectToAction("Home");
        }
        public ActionResult EditJob(int id =0)
        {
            // The id defaults to 0 when absent, and a lookup that finds no job returns 404.
            Job job = jobs.Find_Job_id(id);
            if (job == null)
            {
                return HttpNotFound();
            }
            // The job's current selections are handed to the view separately from the model.
            ViewBag.category = job.JobCategory;
            ViewBag.type = job.JobType;
            ViewBag.shift = job.Shift_Timings;
            ViewBag.qualifi = job.Req_Qualification;
            ViewBag.experi = job.Req_Experience;
            return View(job);
        }
         public ActionResult EditJob1()
         {
             var email = Session["email"] ;
             if (email != null)
             {
                 int ID = (int)Session["userid"];
                 // The job list shown for editing comes from the session's company id, not from a
                 // request value.
                 ViewBag.jobsData = jobs.SearchByID(ID);
                 return View();
             }
             return View("~/Views/Home/Index.cshtml");
         } 
         [HttpPost]
        public ActionResult UpdateJob(Job j)
        {
            if (OwnsJob(j.JobID))
            {
                // The ownership check has passed, and the company id is reapplied from the session
                // before the update.
                j.CompanyID = (int)Session["userid"];
                jobs.UpdateJob(j);
            }
            return RedirectToAction("Home");
        }

        [HttpGet]
        public ActionResult DeleteJob()
        {
            var email = Session["email"]; 
            if (email != null)
            {
                int ID = (int)Session["userid"];
                ViewBag.jobsData = jobs.SearchByID(ID);
                return View();
            }
            return View("~/Views/Home/Index.cshtml");
        }

        public ActionResult DeleteJob1(int id)
        {
            if (OwnsJob(id))
            {
                jobs.DeleteJob(id);
            }
            return RedirectToAction("Home");
        }
        public ActionResult selected()
        {
            if (Session["email"] == null)
            {
                return View("~/Views/Home/Index.cshtml");
            }
            int companyId = (int)Session["userid"];
            // Only applications to this company's jobs are loaded, so ids that belong to other
            // companies' applications never match below.
            List<ApplyforJob> applicants = objEntities.ApplyforJobs.Where(a => a.Job.CompanyID == companyId).ToList();
            // "selectedEmp" holds comma-separated apply ids; "4,9" gives "4" and "9". A missing
            // value becomes one empty string, which matches no id.
            List<String> selected = (Request["selectedEmp"] ?? "").Split(',').ToList<String>();
            foreach (String id in selected)
            {
                foreach (ApplyforJob candidate in applicants)
                {
                    if (id.Equals(candidate.ApplyID.ToString()))
                    {
                        ApplyforJob application = objEntities.ApplyforJobs.Find(candidate.ApplyID);
                        application.Status = "Selected";
                        objEntities.Entry(application).State = System.Data.Entity.EntityState.Modified;
                        // Each match is saved on its own, so earlier selections stay committed if
                        // a later save fails.
                        objEntities.SaveChanges();
                    }
                }
            }
            return View();
        }

        // True when the logged-in company posted the job with this id.
        private bool OwnsJob(int id)
        {
            if (Session["email"] == null)
            {
                return false;
            }
            int companyId = (int)Session["userid"];
            // The id must match a job whose CompanyID equals the session company.
            return objEntities.Jobs.Any(x => x.JobID == id && x.CompanyID == companyId);
        }

        protected override void Dispose(bool disposing)
        {
            // The controller created this context, so it disposes it.
            objEntities.Dispose();
            base.Dispose(disposing);
        }
    }
}
