/*
 * Serves the job pages seen by signed-in users. Every action except Index and ApplyResult first
 * reads Session["email"], and if it is null renders the home Index view instead of its own page.
 * Home reads jobs straight from a JobPortalEntities7 context the controller owns, while the
 * category pages, job details and applying go through the IUserRepository given to the second
 * constructor. Apply builds an ApplyforJob from the request's ID and Session["userid"], marks it
 * Pending and passes it to the repository.
 */
using OnlineJobPortal.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace JobPortal.Controllers
{
    public class UserController : Controller
    {
        /// <summary>
        /// Set only by the interface constructor; the parameterless constructor leaves it unset,
        /// and the category, detail and apply actions all call through it.
        /// </summary>
        private IUserRepository user;
        /// <summary>
        /// Created with the controller, used only by Home, and released in Dispose.
        /// </summary>
        JobPortalEntities7 objEntities = new JobPortalEntities7();

        //Default Constructor
        public UserController()
        {

        }

        //For interface
        public UserController(IUserRepository user)
        {
            this.user = user;
        }
        // GET: User
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Home()
        {
            var SessionCheck = Session["email"];
            //Checking If Session is not null
            if (SessionCheck != null)
            {
                // Loads every job with no filter, for the view to read from ViewBag.jobsData.
                var jobsData = objEntities.Jobs.ToList();
                ViewBag.jobsData = jobsData;
                return View();
            }
            else
            {
                // A full path is needed because this view lives in the Home views folder, not in
                // User's.
                return View("~/Views/Home/Index.cshtml");
            }
        }

        public ActionResult Categories()
        {
            var SessionCheck = Session["email"];
            //Checking If Session is not null
            if (SessionCheck != null)
            {
                
               return View();
            }
            else
            {
                return View("~/Views/Home/Index.cshtml");
            }
        }
        public ActionResult Admin_Jobs()
        {
            var SessionCheck = Session["email"];
            //Checking If Session is not null
            if (SessionCheck != null)
            {
                // Each category action differs only in the literal passed here; how it matches
                // jobs is decided by SearchCategory.
                ViewBag.jobsData = user.SearchCategory("Admin");
                return View();
            }
            else
            {
                return View("~/Views/Home/Index.cshtml");
            }
        }
        public ActionResult Marketing_Jobs()
        {
            var SessionCheck = Session["email"];
            //Checking If Session is not null
            if (SessionCheck != null)
            {
                ViewBag.jobsData = user.SearchCategory("Marketing");
                return View();
            }
            else
            {
                return View("~/Views/Home/Index.cshtml");
            }
        }
        public ActionResult IT_Jobs()
        {
            var SessionCheck = Session["email"];
            //Checking If Session is not null
            if (SessionCheck != null)
            {
                ViewBag.jobsData = user.SearchCategory("IT");
                return View();
            }
            else
            {
                return View("~/Views/Home/Index.cshtml");
            }
        }
        public ActionResult HR_Jobs()
        {
            var SessionCheck = Session["email"];
            //Checking If Session is not null
            if (SessionCheck != null)
            {
                ViewBag.jobsData = user.SearchCategory("HR");
                return View();
            }
            else
            {
                return View("~/Views/Home/Index.cshtml");
            }
        }
        public ActionResult Accounting_Jobs()
        {
            var SessionCheck = Session["email"];
            //Checking If Session is not null
            if (SessionCheck != null)
            {
                ViewBag.jobsData = user.SearchCategory("Accounting");
                return View();
            }
            else
            {
                return View("~/Views/Home/Index.cshtml");
            }
        }

        public ActionResult Job_Detail(int id)
        {
            var SessionCheck = Session["email"];
            //Checking If Session is not null
            if (SessionCheck != null)
            {
                var jobsDetail   =   user.JobDetails(id);
                // The view gets the id alongside the details model; Apply later reads the job id
                // from a request value named "ID".
                ViewBag.ID =  id;
                return View(jobsDetail);
            }
            else
            {
                return View("~/Views/Home/Index.cshtml");
            }
        }

        public ActionResult Apply()
        {
            var SessionCheck = Session["email"];
            //Checking If Session is not null
            if (SessionCheck != null)
            {
                ApplyforJob ap = new ApplyforJob();
                // Convert.ToInt32 turns a missing (null) value into 0, so JobID becomes 0; a
                // non-numeric value throws FormatException.
                ap.JobID = Convert.ToInt32(Request["ID"]);

                // The unboxing cast needs Session["userid"] to hold an int; only "email" is
                // checked above, so login must store both.
                ap.UserID = (int)Session["userid"];
                ap.Status = "Pending";
                user.ApplyForJob(ap);
                // Renders the ApplyResult view directly; the ApplyResult action below serves the
                // same view without the session check.
                return View("ApplyResult");
            }
            else
            {
                return View("~/Views/Home/Index.cshtml");
            }
        }
        public ActionResult ApplyResult()
        {
            return View();
        }

        public ActionResult CV()
        {
            var SessionCheck = Session["email"];
            //Checking If Session is not null
            if (SessionCheck != null)
            {

                return View();
            }
            else
            {
                return View("~/Views/Home/Index.cshtml");
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The context is disposed before the base controller.
            objEntities.Dispose();
            base.Dispose(disposing);
        }
    }
}
