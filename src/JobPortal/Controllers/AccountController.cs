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
        IAccRepository account;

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
            Gallery gal = new Gallery();
            for (int i = 0; i < Request.Files.Count; i++)
            {
                HttpPostedFileBase uploadedFile = Request.Files[i];
                string fileName = Path.GetFileName(uploadedFile.FileName);
                string path = Path.Combine(Server.MapPath("~/images"), fileName);
                uploadedFile.SaveAs(path); //File will be saved in the images folder
                gal.ImagePath = uploadedFile.FileName;
            }
            objEntities.Galleries.Add(gal);
            objEntities.SaveChanges();
            return View("~/Views/Home/Index.cshtml");
        }
        public ActionResult AddUser(User user)
        {
               
           
            account.Save(user);
           
            return View("~/Views/Home/Index.cshtml");

            

        }

        public JsonResult CheckUserName(User u)
        {
             
            var email = Request["Email"];
            var x = objEntities.Users.Where(j => j.Email == email).FirstOrDefault();
            if (x == null)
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
            Session["email"] = null;
            Session["userid"] = null;
            return View("~/Views/Home/Index.cshtml");
        }
    }

    
}
