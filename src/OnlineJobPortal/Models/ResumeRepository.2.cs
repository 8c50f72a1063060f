/*
 * Stores a user's resume as nine separate section tables, each row tied to a user through UserID,
 * using one entity context per repository instance. Lookups come in two forms: a list of every
 * matching row, or only the first row, which is null if none match. Updates and the resume delete
 * find rows by UserID alone, so when a user has several rows in a section, only one of them is
 * ever touched. Each add and update commits on its own, so a resume written section by section is
 * saved as nine separate transactions.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace OnlineJobPortal.Models
{
    public class ResumeRepository : IResumeRepository
    {
        /// <summary>
        /// Shared by every method. Entities it loads stay tracked, so the Update methods only need
        /// to set properties before calling SaveChanges.
        /// </summary>
        JobPortalEntities7 entityObj = new JobPortalEntities7();

        public List<PersonalInfo> SearchByInfoID(int userid)
        {
            // ToList runs the query at once; an unknown user yields an empty list, never null.
            var idlist = entityObj.PersonalInfoes.Where(t => t.UserID == userid).ToList();
            return idlist;
        }

        public List<Academic> SearchByAcademicsID(int userid)
        {
            var idlist = entityObj.Academics.Where(t => t.UserID == userid).ToList();
            return idlist;
        }

        public List<Experience> SearchByExperienceID(int userid)
        {
            var idlist = entityObj.Experiences.Where(t => t.UserID == userid).ToList();
            return idlist;
        }

        public List<Honour> SearchByHonourID(int userid)
        {
            var idlist = entityObj.Honours.Where(t => t.UserID == userid).ToList();
            return idlist;
        }

        public List<Language> SearchByLanguageID(int userid)
        {
            var idlist = entityObj.Languages.Where(t => t.UserID == userid).ToList();
            return idlist;
        }

        public List<Project> SearchByProjectID(int userid)
        {
            var idlist = entityObj.Projects.Where(t => t.UserID == userid).ToList();
            return idlist;
        }

        public List<Reference> SearchByReferenceID(int userid)
        {
            var idlist = entityObj.References.Where(t => t.UserID == userid).ToList();
            return idlist;
        }

        public List<Skill> SearchBySkillsID(int userid)
        {
            var idlist = entityObj.Skills.Where(t => t.UserID == userid).ToList();
            return idlist;
        }

        public List<TargetJob> SearchByTargetJobID(int userid)
        {
            var idlist = entityObj.TargetJobs.Where(t => t.UserID == userid).ToList();
            return idlist;
        }

        public PersonalInfo SearchByInfo(int userid)
        {
            // FirstOrDefault has no ordering here, so when the user has several rows, the database
            // decides which one comes back.
            var idlist = entityObj.PersonalInfoes.FirstOrDefault(t => t.UserID == userid);
            return idlist;
        }

        public Academic SearchByAcademics(int userid)
        {
            // Returns null when the user has no academic row, so callers must check before reading
            // fields.
            var idlist = entityObj.Academics.FirstOrDefault(t => t.UserID == userid);
            return idlist;
        }

        public Experience SearchByExperience(int userid)
        {
            var idlist = entityObj.Experiences.FirstOrDefault(t => t.UserID == userid);
            return idlist;
        }

        public Honour SearchByHonour(int userid)
        {
            var idlist = entityObj.Honours.FirstOrDefault(t => t.UserID == userid);
            return idlist;
        }

        public Language SearchByLanguage(int userid)
        {
            var idlist = entityObj.Languages.FirstOrDefault(t => t.UserID == userid);
            return idlist;
        }

        public Project SearchByProject(int userid)
        {
            var idlist = entityObj.Projects.FirstOrDefault(t => t.UserID == userid);
            return idlist;
        }

        public Reference SearchByReference(int userid)
        {
            var idlist = entityObj.References.FirstOrDefault(t => t.UserID == userid);
            return idlist;
        }

        public Skill SearchBySkills(int userid)
        {
            var idlist = entityObj.Skills.FirstOrDefault(t => t.UserID == userid);
            return idlist;
        }

        public TargetJob SearchByTargetJob(int userid)
        {
            var idlist = entityObj.TargetJobs.FirstOrDefault(t => t.UserID == userid);
            return idlist;
        }

        public void DeleteResume(int id)
        {
            // Takes the first row of each section for the user and stages its removal. Nothing
            // reaches the database until the single SaveChanges at the end, so the nine removals
            // commit together.
            PersonalInfo info = entityObj.PersonalInfoes.FirstOrDefault(x => x.UserID == id);
            // If the user has no row in a section, FirstOrDefault gives null and Remove fails on
            // it. That stops the method before SaveChanges, and removals already staged stay
            // pending in entityObj until the next SaveChanges on it.
            entityObj.PersonalInfoes.Remove(info);
            Academic academic = entityObj.Academics.FirstOrDefault(x => x.UserID == id);
            entityObj.Academics.Remove(academic);
            Experience experience = entityObj.Experiences.FirstOrDefault(x => x.UserID == id);
            entityObj.Experiences.Remove(experience);
            Honour honour = entityObj.Honours.FirstOrDefault(x => x.UserID == id);
            entityObj.Honours.Remove(honour);
            Language language = entityObj.Languages.FirstOrDefault(x => x.UserID == id);
            entityObj.Languages.Remove(language);
            Project project = entityObj.Projects.FirstOrDefault(x => x.UserID == id);
            entityObj.Projects.Remove(project);
            Reference reference = entityObj.References.FirstOrDefault(x => x.UserID == id);
            entityObj.References.Remove(reference);
            Skill skill = entityObj.Skills.FirstOrDefault(x => x.UserID == id);
            entityObj.Skills.Remove(skill);
            TargetJob job = entityObj.TargetJobs.FirstOrDefault(x => x.UserID == id);
            entityObj.TargetJobs.Remove(job);
            // One commit covers all nine removals. Rows beyond the first in any section remain
            // stored.
            entityObj.SaveChanges();
        }

        public void UpdateInfo(PersonalInfo obj)
        {
            // The personal info row must exist; a null match makes the next assignment throw. Only
            // the listed fields are copied, so the row's key and UserID keep their stored values.
            PersonalInfo info = entityObj.PersonalInfoes.FirstOrDefault(x => x.UserID == obj.UserID);
            info.Name = obj.Name;
            info.Email = obj.Email;
            info.PhoneNo = obj.PhoneNo;
            info.Address = obj.Address;
            info.Gender = obj.Gender;
            info.Nationality = obj.Nationality;
            info.DateOfBirth = obj.DateOfBirth;
            info.ReligiousBelief = obj.ReligiousBelief;
            info.Img = obj.Img;
            entityObj.SaveChanges();
        }

        public void UpdateAcademic(Academic obj)
        {
            // Every listed field for the three education stages (SSC, HSC, BSc) is overwritten
            // with obj's value, empty or not, so obj must carry the full record and not just the
            // changed parts.
            Academic ac = entityObj.Academics.FirstOrDefault(x => x.UserID == obj.UserID);
            ac.StartDateSSC = obj.StartDateSSC;
            ac.EndDateSSC = obj.EndDateSSC;
            ac.StartDateHSC = obj.StartDateHSC;
            ac.EndDateHSC = obj.EndDateHSC;
            ac.StartDateBSc = obj.StartDateBSc;
            ac.EndDateBSc = obj.EndDateBSc;
            ac.InstituteNameSSC = obj.InstituteNameSSC;
            ac.InstituteNameHSC = obj.InstituteNameHSC;
            ac.InstituteNameBSC = obj.InstituteNameBSC;
            ac.SSc_GPA = obj.SSc_GPA;
            ac.HSC_GPA = obj.HSC_GPA;
            ac.CGPA_bSc = obj.CGPA_bSc;
            entityObj.SaveChanges();
        }

        public void UpdateExperience(Experience obj)
        {
            // Only the row matched by UserID can be edited this way. Other experience rows for the
            // same user cannot be reached through this method.
            Experience ex = entityObj.Experiences.FirstOrDefault(x => x.UserID == obj.UserID);
            ex.CompanyName = obj.CompanyName;
            ex.Position = obj.Position;
            ex.JobDescription = obj.JobDescription;
            ex.MonthlySalary = obj.MonthlySalary;
            ex.Duration = obj.Duration;
            ex.Location = obj.Location;
            entityObj.SaveChanges();
        }

        public void UpdateHonour(Honour obj)
        {
            // Same rule as the other updates: a user with no honour row gives null here, and the
            // first assignment then throws.
            Honour hon = entityObj.Honours.FirstOrDefault(x => x.UserID == obj.UserID);
            hon.Title = obj.Title;
            hon.AwardBy = obj.AwardBy;
            hon.Dateofreceiving = obj.Dateofreceiving;
            hon.CertificateLink = obj.CertificateLink;
            entityObj.SaveChanges();
        }

        public void UpdateLanguage(Language obj)
        {
            // Both language fields are replaced together, so passing only one of them clears the
            // other to whatever obj holds.
            Language lang = entityObj.Languages.FirstOrDefault(x => x.UserID == obj.UserID);
            lang.NativeLanguage = obj.NativeLanguage;
            lang.ForeignLanguage = obj.ForeignLanguage;
            entityObj.SaveChanges();
        }

        public void UpdateProject(Project obj)
        {
            Project pro = entityObj.Projects.FirstOrDefault(x => x.UserID == obj.UserID);
            pro.Title = obj.Title;
            pro.Category = obj.Category;
            pro.ProjectLink = obj.ProjectLink;
            pro.Detail = obj.Detail;
            pro.CreatorName = obj.CreatorName;
            entityObj.SaveChanges();
        }

        public void UpdateReference(Reference obj)
        {
            // UserID is assigned as well, but it already equals obj.UserID because that was the
            // match key, so the value does not change.
            Reference refr = entityObj.References.FirstOrDefault(x => x.UserID == obj.UserID);
            refr.Name = obj.Name;
            refr.Designation = obj.Designation;
            refr.Company = obj.Company;
            refr.Phone = obj.Phone;
            refr.UserID = obj.UserID;
            entityObj.SaveChanges();
        }

        public void UpdateSkills(Skill obj)
        {
            // Only Skills1 is copied; any other columns of the stored Skill row keep their values.
            Skill sk = entityObj.Skills.FirstOrDefault(x => x.UserID == obj.UserID);
            sk.Skills1 = obj.Skills1;
            entityObj.SaveChanges();
        }

        public void UpdateTargetJob(TargetJob obj)
        {
            // Matched by UserID like the other sections; three target job fields are replaced.
            TargetJob tj = entityObj.TargetJobs.FirstOrDefault(x => x.UserID == obj.UserID);
            tj.WorkingSector = obj.WorkingSector;
            tj.YearofExperience = obj.YearofExperience;
            tj.Industry = obj.Industry;
            entityObj.SaveChanges();
        }

        public void AddInfo(PersonalInfo obj)
        {
            // Add stages obj as a new row, and SaveChanges inserts it at once. A second call for
            // the same user adds another row instead of replacing the first, so the single
            // lookups, the updates and the delete may then pick either row.
            var sinfo = entityObj.PersonalInfoes;
            sinfo.Add(obj);
            entityObj.SaveChanges();
        }

        public void AddAcademic(Academic obj)
        {
            // Commits on its own. A failure here does not undo sections that earlier Add calls
            // already saved.
            var acd = entityObj.Academics;
            acd.Add(obj);
            entityObj.SaveChanges();
        }

        public void AddExperience(Experience obj)
        {
            var exp = entityObj.Experiences;
            exp.Add(obj);
            entityObj.SaveChanges();
        }

        public void AddHonour(Honour obj)
        {
            var hon = entityObj.Honours;
            hon.Add(obj);
            entityObj.SaveChanges();
        }

        public void AddLanguage(Language obj)
        {
            var lang = entityObj.Languages;
            lang.Add(obj);
            entityObj.SaveChanges();
        }

        public void AddProject(Project obj)
        {
            var pro = entityObj.Projects;
            pro.Add(obj);
            entityObj.SaveChanges();
        }

        public void AddReference(Reference obj)
        {
            var refe = entityObj.References;
            refe.Add(obj);
            entityObj.SaveChanges();
        }

        public void AddSkills(Skill obj)
        {
            var skil = entityObj.Skills;
            skil.Add(obj);
            entityObj.SaveChanges();
        }

        public void AddTargetJob(TargetJob obj)
        {
            var tj = entityObj.TargetJobs;
            tj.Add(obj);
            // The last of the nine adds; a complete resume needs each of them called once for the
            // user.
            entityObj.SaveChanges();
        }
    }
}
