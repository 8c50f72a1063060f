/*
 * Handles login, job search and pages that need a logged-in session. VerifyUser checks credentials
 * through the injected IHomeRepository, stores the email, user id and name in the session, and
 * routes by the stored user's Type. Search1, Categories and Gallery read Session["email"] and
 * redirect to Index when it is missing. The job, user and gallery queries use the controller's own
 * JobPortalEntities7 context, which is disposed with the controller.
 */
using OnlineJobPortal.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace JobPortal.Controllers
{
    public class HomeController : Controller
    {
        IHomeRepository home;
        JobPortalEntities7 objEntities = new JobPortalEntities7();
        public HomeController()
        {
         
        }
        public HomeController(IHomeRepository h)
        {
            home = h;
        }
        public ActionResult Index()
        {
            
            return View();
        }

        public ActionResult VerifyUser(User user)
        {
            
            // The stored row is fetched before the password check; its id, name and Type are used
            // only once the check passes.
            var storedUser = objEntities.Users.FirstOrDefault(u => u.Email == user.Email);
            bool isValid = home.VerifyUser(user.Email, user.Password);
            if (isValid == true)
            {
                Session.Add("email", user.Email);
                Session.Add("userid", storedUser.UserId);
                Session.Add("name", storedUser.Name);
            }
            
            // A "User" is redirected to the User controller's Home action and a "Company" gets the
            // Job Home view. A failed check re-renders Index, and so does a valid login with any
            // other Type, though the session keys set above stay in place.
            if (isValid == true && storedUser.Type.Equals("User"))
                 return RedirectToAction("Home", "User");
            else if (isValid == true && storedUser.Type.Equals("Company"))
                return View("~/Views/Job/Home.cshtml");
            else
                return View("Index");

        }

        public JsonResult Search(string search)
        {
            // Makes the query return plain Job entities rather than generated proxy types, so Json
            // serializes the objects themselves.
            objEntities.Configuration.ProxyCreationEnabled = false;
            // Substring match, so a search for "dev" matches "Web Developer".
            var jobs = objEntities.Jobs.Where(j => j.JobName.Contains(search));
            var list = jobs.ToList();
            // The list is copied into an array of the same length, so the JSON holds the same jobs
            // in the same order.
            var array = new Job[list.Count()];
            int i = 0;
            foreach (var job in list)
            {
                array[i] = job;
                i = i + 1;
            }
            return Json(array, JsonRequestBehavior.AllowGet);
        }
        public ActionResult Search1()
        {
            var email= Session["email"];
            if (email!=null)
            {
                // The term comes from the request values (query string or form), not from a
                // parameter.
                string search = Request["search"];
                var jobs = objEntities.Jobs.Where(j => j.JobName.Contains(search));
                ViewBag.jobsData = jobs.ToList();
                
                // The cast holds because ToList produced a List<Job>; an empty result shows the
                // NoSearch view.
                if (((List<Job>)ViewBag.jobsData).Count != 0)
                    return View("ViewAll");
                else
                    return View("NoSearch");


            }
            else
            {
                return RedirectToAction("Index", "Home");
            }
        }

        public ActionResult AboutUs()
        {
            return View();
        }
        public ActionResult Categories()
        {
            var  email = Session["email"];
            if (email != null)
            {
                ViewBag.email = email;
               ViewBag.userid = Session["userid"];
                return View();
            }
            else
            {
                return RedirectToAction("Index", "Home");
            }
           
        }
        public ActionResult ContactUs()
        {
            return View();
        }
        public ActionResult TopJobs()
        {
            return View();
        }
        public ActionResult Gallery()
        {
            var email = Session["email"];
            if (email != null)
            {
                // Loads every gallery row; ImagePath holds the file names that
                // AccountController.UploadFile1 saved.
                ViewBag.images = objEntities.Galleries.ToList();
                return View();
            }
             
            else
            {
                return RedirectToAction("Index", "Home");
            }

            

        }

        protected override void Dispose(bool disposing)
        {
            objEntities.Dispose();
            base.Dispose(disposing);
        }
    }
}
