/*
 * Runs a signed-in user's résumé as a chain of section pages: personal info, academics,
 * experiences, projects, languages, skills, references, honours and target job. Each section has a
 * display action and an Update action. The display action loads that user's existing record from
 * the injected repository. The Update action saves the bound model and redirects to the next
 * section; the last one goes to the full résumé view. Every action except ResumeinPDF first checks
 * Session["email"] and renders the home index view when it is absent. The user id always comes
 * from Session["userid"], and posted ids are only compared against it, never used in its place.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using OnlineJobPortal.Models;

namespace OnlineJobPortal.Controllers
{
    public class ResumeController : Controller
    {
        /// <summary>
        /// Set only by the constructor that takes a repository, and every lookup, insert, update
        /// and delete in this controller goes through it.
        /// </summary>
        IResumeRepository resume;
        /// <summary>
        /// Extensions accepted for profile pictures, all lower case. UpdateInfo lowercases the
        /// uploaded file's extension before comparing, so "photo.JPG" matches ".jpg".
        /// </summary>
        static readonly string[] ImageTypes = { ".jpg", ".jpeg", ".png", ".gif" };

        /// <summary>
        /// Created with each controller instance and released in Dispose.
        /// </summary>
        JobPortalEntities7 objEntities = new JobPortalEntities7();
        public ResumeController()
        {

        }

        /// <summary>
        /// Receives the repository that all section reads and writes use.
        /// </summary>
        public ResumeController(IResumeRepository resume)
        {
            this.resume = resume;
        }
        public ActionResult ResumeManagement()
        {
            // Session["email"] marks a signed-in user; the same check guards each action below.
            dynamic email = Session["email"];

            if (email != null)
            {
                return View();

            }
            // Users who are not signed in get the home index view rendered directly rather than a
            // redirect, so the URL stays on this action.
            return View("~/Views/Home/Index.cshtml");
        }

        public ActionResult EditResume()
        {
            dynamic email = Session["email"];

            if (email != null)
            {

                return View();
            }
            return View("~/Views/Home/Index.cshtml");
        }


        public ActionResult ViewResume()
        {
            dynamic email = Session["email"];

            if (email != null)
            {
                // The cast unboxes the session value; if "email" is set but "userid" is missing,
                // casting null to int throws.
                int userid = (int)Session["userid"];

                // Nine per-section lookups by user id, each placed under its own ViewBag key for
                // the view.
                ViewBag.InfoData = resume.SearchByInfoID(userid);
                ViewBag.AcdmyData = resume.SearchByAcademicsID(userid);
                ViewBag.Experiences = resume.SearchByExperienceID(userid);
                ViewBag.Honours = resume.SearchByHonourID(userid);
                ViewBag.lang = resume.SearchByLanguageID(userid);
                ViewBag.Projects = resume.SearchByProjectID(userid);
                ViewBag.References = resume.SearchByReferenceID(userid);
                ViewBag.Skills = resume.SearchBySkillsID(userid);
                ViewBag.TargetJob = resume.SearchByTargetJobID(userid);
                // Gives the view the session user's id alongside the section data.
                ViewBag.ID = userid;
                return View();
            }

            return View("~/Views/Home/Index.cshtml");
        }


        //Delete Resume

        public ActionResult DeleteResume()
        {
            // Loads the same nine sections as ViewResume before showing the delete page.
            dynamic email = Session["email"];

            if (email != null)
            {

                int userid = (int)Session["userid"];

                ViewBag.InfoData = resume.SearchByInfoID(userid);
                ViewBag.AcdmyData = resume.SearchByAcademicsID(userid);
                ViewBag.Experiences = resume.SearchByExperienceID(userid);
                ViewBag.Honours = resume.SearchByHonourID(userid);
                ViewBag.lang = resume.SearchByLanguageID(userid);
                ViewBag.Projects = resume.SearchByProjectID(userid);
                ViewBag.References = resume.SearchByReferenceID(userid);
                ViewBag.Skills = resume.SearchBySkillsID(userid);
                ViewBag.TargetJob = resume.SearchByTargetJobID(userid);

                ViewBag.ID = userid;


                return View();
            }

            return View("~/Views/Home/Index.cshtml");
        }


        /// <summary>
        /// Reachable only by POST with a valid anti-forgery token.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete1(int id)
        {
            dynamic email = Session["email"];

            if (email != null)
            {
                int userid = (int)Session["userid"];

                // Deletes only when the posted id equals the session user's id. For example,
                // session id 7 with posted id 9 deletes nothing, yet still redirects as if it had
                // succeeded.
                if (id == userid)
                {
                    resume.DeleteResume(id);
                }
                return RedirectToAction("ResumeManagement");
            }

            return View("~/Views/Home/Index.cshtml");
        }


        //Personal info Operations
        public ActionResult PersonalInformation()
        {
            dynamic email = Session["email"];

            if (email != null)
            {

                int userid = (int)Session["userid"];

                // Cleared first so each ViewBag key is explicitly null when the user has no saved
                // record.
                ViewBag.gender = null;
                ViewBag.martial = null;
                ViewBag.country = null;
                ViewBag.city = null;
                ViewBag.industry = null;
                ViewBag.ExperienceLevel = null;
                // With no saved record the view is rendered without a model, giving an empty form.
                PersonalInfo info = resume.SearchByInfo(userid);
                if (info != null)
                {
                    ViewBag.gender = info.Gender;
                    ViewBag.martial = info.Martial_Status;
                    ViewBag.country = info.Country;
                    ViewBag.city = info.City;
                    ViewBag.industry = info.Industry;
                    ViewBag.ExperienceLevel = info.ExperienceLevel;
                    return View(info);
                }
                return View();

            }
            return View("~/Views/Home/Index.cshtml");
        }

        public ActionResult UpdateInfo(PersonalInfo pInfo)
        {
            dynamic email = Session["email"];
            if (email != null)
            {
                int userId = (int)Session["userid"];


                // Checks every uploaded file. A file passes only if it is non-null, has content
                // and has an extension in ImageTypes; a file with no extension gives "" and is
                // skipped.
                for (int i = 0; i < Request.Files.Count; i++)
                {
                    if (Request.Files[i] != null && Request.Files[i].ContentLength > 0
                        && ImageTypes.Contains(Path.GetExtension(Request.Files[i].FileName).ToLowerInvariant()))
                    {

                        var file = Request.Files[i];
                        // The picture is named after the user id plus the lowercased extension.
                        // User 42 uploading "Me.PNG" saves "42.png" in ~/Gallery, overwriting any
                        // earlier file of that name. If several files pass, the last one saved
                        // becomes ProfilePicture.
                        var fileName = userId + Path.GetExtension(file.FileName).ToLowerInvariant();
                        var path = Path.Combine(Server.MapPath("~/Gallery"), fileName);
                        file.SaveAs(path);
                        pInfo.ProfilePicture = fileName;

                    }
                }
                // Update only when the bound UserId already equals the session id. Any other
                // value, such as an empty new form, is replaced with the session id and the record
                // is added. For example, a posted 0 with session 42 calls AddInfo with UserId 42.
                if (pInfo.UserId == userId)
                {
                    resume.UpdateInfo(pInfo);
                }
                else
                {
                    pInfo.UserId = userId;
                    resume.AddInfo(pInfo);

                }
                // Next step in the résumé chain.
                return RedirectToAction("Academics");
            }
            return View("~/Views/Home/Index.cshtml");
        }


        //Academics Operations
        public ActionResult Academics()
        {
            dynamic email = Session["email"];

            if (email != null)
            {

                int userid = (int)Session["userid"];

                ViewBag.Degree_Level = null;
                ViewBag.Province = null;
                ViewBag.Country = null;
                ViewBag.City = null;
                // Returns the user's single academic record, or null when none is saved yet.
                Academic info = resume.SearchByAcademics(userid);
                if (info != null)
                {
                    ViewBag.Degree_Level = info.Degree_Level;
                    ViewBag.Province = info.Province;
                    ViewBag.Country = info.Country;
                    ViewBag.City = info.City;

                    return View(info);
                }
                return View();

            }
            return View("~/Views/Home/Index.cshtml");
        }

        public ActionResult UpdateAcademics(Academic acdmy)
        {
            dynamic email = Session["email"];
            if (email != null)
            {
                int userId = (int)Session["userid"];

                // Same rule as UpdateInfo: a matching id updates, and any other id is overwritten
                // with the session id and inserted.
                if (acdmy.UserID == userId)
                {
                    resume.UpdateAcademic(acdmy);
                }
                else
                {
                    acdmy.UserID = userId;
                    resume.AddAcademic(acdmy);

                }
                // After academics the chain continues to experiences.
                return RedirectToAction("Experiences");
            }
            return View("~/Views/Home/Index.cshtml");
        }

        //Experiences Operator
        public ActionResult Experiences()
        {
            dynamic email = Session["email"];

            if (email != null)
            {

                int userid = (int)Session["userid"];

                ViewBag.Province = null;
                ViewBag.Country = null;
                ViewBag.City = null;
                // A null result renders the empty form with all three location keys left null.
                Experience exp = resume.SearchByExperience(userid);
                if (exp != null)
                {
                    ViewBag.Province = exp.Province;
                    ViewBag.Country = exp.Country;
                    ViewBag.City = exp.City;

                    return View(exp);
                }
                return View();

            }
            return View("~/Views/Home/Index.cshtml");
        }

        public ActionResult UpdateExperience(Experience exp)
        {
            dynamic email = Session["email"];
            if (email != null)
            {
                int userId = (int)Session["userid"];

                // A mismatched or missing UserID is replaced by the session id before inserting,
                // so the new row always belongs to the signed-in user.
                if (exp.UserID == userId)
                {
                    resume.UpdateExperience(exp);
                }
                else
                {
                    exp.UserID = userId;
                    resume.AddExperience(exp);

                }
                // After experiences the chain continues to projects.
                return RedirectToAction("Projects");
            }
            return View("~/Views/Home/Index.cshtml");
        }

        //Projects Operation
        public ActionResult Projects()
        {
            dynamic email = Session["email"];

            if (email != null)
            {

                int userid = (int)Session["userid"];

                ViewBag.Province = null;
                ViewBag.Country = null;
                ViewBag.City = null;
                ViewBag.ProjectType = null;
                // The record's ProjectType and location fields are copied to ViewBag only when a
                // record exists.
                Project info = resume.SearchByProject(userid);
                if (info != null)
                {
                    ViewBag.Province = info.Province;
                    ViewBag.Country = info.Country;
                    ViewBag.City = info.City;
                    ViewBag.ProjectType = info.ProjectType;
                    return View(info);
                }
                return View();

            }
            return View("~/Views/Home/Index.cshtml");
        }

        public ActionResult UpdateProject(Project project)
        {
            dynamic email = Session["email"];
            if (email != null)
            {
                int userId = (int)Session["userid"];

                // A matching id updates the existing project; otherwise the session id is assigned
                // and a new project is added.
                if (project.UserID == userId)
                {
                    resume.UpdateProject(project);
                }
                else
                {
                    project.UserID = userId;
                    resume.AddProject(project);

                }
                // After projects the chain continues to languages.
                return RedirectToAction("Languages");
            }
            return View("~/Views/Home/Index.cshtml");
        }

        //Languages Operations
        public ActionResult Languages()
        {
            dynamic email = Session["email"];

            if (email != null)
            {


                int userid = (int)Session["userid"];
                ViewBag.Language1 = null;
                ViewBag.ProficiencyLevel = null;
                // Language1 and ProficiencyLevel are copied to ViewBag only when the user already
                // has a language record.
                Language lang = resume.SearchByLanguage(userid);
                if (lang != null)
                {
                    ViewBag.Language1 = lang.Language1;
                    ViewBag.ProficiencyLevel = lang.ProficiencyLevel;
                    return View(lang);
                }
                return View();

            }
            return View("~/Views/Home/Index.cshtml");
        }

        public ActionResult UpdateLanguage(Language lang)
        {
            dynamic email = Session["email"];
            if (email != null)
            {
                int userId = (int)Session["userid"];

                // A matching id updates; any other id is replaced by the session id and the
                // language is added.
                if (lang.UserID == userId)
                {
                    resume.UpdateLanguage(lang);
                }
                else
                {
                    lang.UserID = userId;
                    resume.AddLanguage(lang);

                }
                // After languages the chain continues to skills.
                return RedirectToAction("Skills");
            }
            return View("~/Views/Home/Index.cshtml");
        }


        //SKills Operations
        public ActionResult Skills()
        {
            dynamic email = Session["email"];

            if (email != null)
            {

                int userid = (int)Session["userid"];
                ViewBag.LastUsed = null;
                ViewBag.Level = null;
                ViewBag.Experience = null;
                // LastUsed, Level and Experience are copied to ViewBag only when a skill record
                // exists.
                Skill info = resume.SearchBySkills(userid);
                if (info != null)
                {
                    ViewBag.LastUsed = info.LastUsed;
                    ViewBag.Level = info.Level;
                    ViewBag.Experience = info.Experience;
                    return View(info);
                }
                return View();

            }
            return View("~/Views/Home/Index.cshtml");
        }

        public ActionResult UpdateSkill(Skill skill)
        {
            dynamic email = Session["email"];
            if (email != null)
            {
                int userId = (int)Session["userid"];

                // A matching id updates; any other id is replaced by the session id and the skill
                // is added.
                if (skill.UserID == userId)
                {
                    resume.UpdateSkills(skill);
                }
                else
                {
                    skill.UserID = userId;
                    resume.AddSkills(skill);

                }
                // After skills the chain continues to references.
                return RedirectToAction("References");
            }
            return View("~/Views/Home/Index.cshtml");
        }

        //References Operations
        public ActionResult References()
        {
            dynamic email = Session["email"];

            if (email != null)
            {
                int userid = (int)Session["userid"];

                ViewBag.Country = null;
                ViewBag.City = null;
                ViewBag.Province = null;
                ViewBag.ReferenceType = null;
                // The reference's location and ReferenceType are copied to ViewBag only when a
                // record exists.
                Reference info = resume.SearchByReference(userid);
                if (info != null)
                {
                    ViewBag.Country = info.Country;
                    ViewBag.City = info.City;
                    ViewBag.Province = info.Province;
                    ViewBag.ReferenceType = info.ReferenceType;
                    return View(info);
                }
                return View();

            }
            return View("~/Views/Home/Index.cshtml");
        }

        public ActionResult UpdateReference(Reference refer)
        {
            dynamic email = Session["email"];
            if (email != null)
            {
                int userId = (int)Session["userid"];

                // A matching id updates; any other id is replaced by the session id and the
                // reference is added.
                if (refer.UserID == userId)
                {
                    resume.UpdateReference(refer);
                }
                else
                {
                    refer.UserID = userId;
                    resume.AddReference(refer);

                }
                // After references the chain continues to honours.
                return RedirectToAction("Honours");
            }
            return View("~/Views/Home/Index.cshtml");
        }


        //Honours Operations

        public ActionResult Honours()
        {
            dynamic email = Session["email"];

            if (email != null)
            {
                int userid = (int)Session["userid"];
                ViewBag.Country = null;
                ViewBag.City = null;
                ViewBag.Province = null;
                ViewBag.Type = null;
                // The honour's location and Type are copied to ViewBag only when a record exists.
                Honour info = resume.SearchByHonour(userid);
                if (info != null)
                {
                    ViewBag.Country = info.Country;
                    ViewBag.City = info.City;
                    ViewBag.Province = info.Province;
                    ViewBag.Type = info.Type;
                    return View(info);
                }
                return View();

            }
            return View("~/Views/Home/Index.cshtml");
        }

        public ActionResult UpdateHonour(Honour honour)
        {
            dynamic email = Session["email"];
            if (email != null)
            {
                int userId = (int)Session["userid"];

                // A matching id updates; any other id is replaced by the session id and the honour
                // is added.
                if (honour.UserID == userId)
                {
                    resume.UpdateHonour(honour);
                }
                else
                {
                    honour.UserID = userId;
                    resume.AddHonour(honour);

                }
                // After honours the chain continues to the target job section.
                return RedirectToAction("TargetJobs");
            }
            return View("~/Views/Home/Index.cshtml");
        }


        //Target Job Operations
        public ActionResult TargetJobs()
        {
            dynamic email = Session["email"];

            if (email != null)
            {
                int userid = (int)Session["userid"];
                // Unlike the other sections, no ViewBag values are set here; only the model, when
                // one exists, reaches the view.
                TargetJob info = resume.SearchByTargetJob(userid);
                if (info != null)
                {
                    return View(info);
                }
                return View();
            }
            return View("~/Views/Home/Index.cshtml");
        }

        public ActionResult UpdateTargetJob(TargetJob tjob)
        {
            dynamic email = Session["email"];
            if (email != null)
            {
                int userId = (int)Session["userid"];

                // A matching id updates; any other id is replaced by the session id and the target
                // job is added.
                if (tjob.UserID == userId)
                {
                    resume.UpdateTargetJob(tjob);
                }
                else
                {
                    tjob.UserID = userId;
                    resume.AddTargetJob(tjob);

                }
                // Ends the chain on the assembled résumé, which reloads all nine sections.
                return RedirectToAction("ViewResume");
            }
            return View("~/Views/Home/Index.cshtml");
        }


        public ActionResult ResumeinPDF()
        {
           
            // Has no session check and passes no model or ViewBag data to its view.
            return View();
        }

        protected override void Dispose(bool disposing)
        {
            // The entity context is disposed whatever the value of disposing, then the base
            // controller disposes its own resources.
            objEntities.Dispose();
            base.Dispose(disposing);
        }



    }
}
