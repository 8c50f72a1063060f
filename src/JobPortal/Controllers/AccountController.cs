/*
 * Handles account actions: image uploads into the gallery, saving new users, checking whether an
 * email is taken, and logout. Saving users goes through the injected IAccRepository, while gallery
 * rows and the email lookup use a JobPortalEntities7 context the controller creates itself and
 * disposes with the controller. Upload needs Session["email"] to be set, and logout clears the
 * session keys that HomeController.VerifyUser sets.
 */
using OnlineJobPortal.Models;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.IO;


namespace JobPortal.Controllers
{
    public class AccountController : Controller
    {
        /// <summary>
        /// Only the constructor taking IAccRepository assigns this field.
        /// </summary>
        IAccRepository account;
        /// <summary>
        /// Compared against the lowercased extension, so ".JPG" also matches.
        /// </summary>
        static readonly string[] ImageTypes = { ".jpg", ".jpeg", ".png", ".gif" };

        JobPortalEntities7 objEntities = new JobPortalEntities7();

        public AccountController()
        {
           
        }
        public AccountController(IAccRepository account)
        {
            this.account = account;
           
        }

        public ActionResult Signup()
        {
            return View();
        }


        public ActionResult UploadFile()
        {
            return View();
        }
        public ActionResult UploadFile1()
        {
            // Without a logged-in session, the home view is rendered and nothing is saved.
            if (Session["email"] == null)
            {
                return View("~/Views/Home/Index.cshtml");
            }
            for (int i = 0; i < Request.Files.Count; i++)
            {
                HttpPostedFileBase uploadedFile = Request.Files[i];
                // For example, "Photo.PNG" gives ".png"; files with any extension not in
                // ImageTypes are skipped.
                string extension = Path.GetExtension(uploadedFile.FileName).ToLowerInvariant();
                if (!ImageTypes.Contains(extension))
                {
                    continue; //Only pictures are kept
                }
                // A new GUID in "N" format (32 hex digits, no hyphens) plus the extension keeps
                // uploads from overwriting each other, whatever the client named them.
                string fileName = Guid.NewGuid().ToString("N") + extension;
                string path = Path.Combine(Server.MapPath("~/images"), fileName);
                uploadedFile.SaveAs(path); //File will be saved in the images folder
                Gallery gal = new Gallery();
                // Only the bare file name is stored; readers must combine it with the images
                // folder themselves.
                gal.ImagePath = fileName;
                objEntities.Galleries.Add(gal);
            }
            // One SaveChanges after the loop writes all new Gallery rows together; it still runs
            // when no file was accepted.
            objEntities.SaveChanges();
            return View("~/Views/Home/Index.cshtml");
        }
        public ActionResult AddUser(User user)
        {
               
           
            account.Save(user);
           
            return View("~/Views/Home/Index.cshtml");

            

        }

        /// <summary>
        /// The email is read from Request["Email"], not from the u parameter; true means no user
        /// has that email yet.
        /// </summary>
        public JsonResult CheckUserName(User u)
        {
             
            var email = Request["Email"];
            var existing = objEntities.Users.Where(j => j.Email == email).FirstOrDefault();
            if (existing == null)
            {
                return Json(true, JsonRequestBehavior.AllowGet);


            }
            else
            {
                return Json(false, JsonRequestBehavior.AllowGet);


            }



        }


        public ActionResult Logout()
        {
            System.Web.Security.FormsAuthentication.SignOut();
            // Setting email to null makes the session checks in other actions treat the visitor as
            // logged out.
            Session["email"] = null;
            Session["userid"] = null;
            return View("~/Views/Home/Index.cshtml");
        }

        protected override void Dispose(bool disposing)
        {
            objEntities.Dispose();
            base.Dispose(disposing);
        }
    }

    
}
