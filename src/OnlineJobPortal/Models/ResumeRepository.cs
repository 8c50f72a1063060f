/*
 * Stores and reads a user's résumé sections (personal info, academics, experience, honours,
 * languages, projects, references, skills and target jobs), each in its own table keyed by a user
 * id column, all through one Entity Framework context held by the repository. Searches come in two
 * forms: a list of every row a user owns, or a single row or null. Update methods mark a passed
 * entity as modified and save it. Add methods insert. DeleteResume clears a user's rows from all
 * nine tables, saving after each row it removes.
 */
namespace OnlineJobPortal.Models
{
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;
    using System.Web;

    public class ResumeRepository : IResumeRepository
    {
        /// <summary>
        /// The one context every method reads and writes through, created with the repository.
        /// Entities loaded by a search stay tracked here, so changing one and passing it back to an
        /// Update method saves it in this same context.
        /// </summary>
        private JobPortalEntities7 entityObj = new JobPortalEntities7();
        //---------------------------All search methods---------------------
        public List<PersonalInfo> SearchByInfoID( int userid)
        {
            // The filter runs inside the database query, so only this user's rows are loaded. A
            // user with no rows gets an empty list, not null. The other ID-suffixed searches below
            // follow the same pattern on their own tables.
            return entityObj.PersonalInfoes.Where(j => j.UserId == userid).ToList();
        }
        public List<Academic> SearchByAcademicsID(int userid)
        {
            // A row whose nullable UserID is null never equals userid, so ownerless rows are not
            // included.
            return entityObj.Academics.Where(j => j.UserID == userid).ToList();
        }
        public List<Experience> SearchByExperienceID(int userid)
        {
            return entityObj.Experiences.Where(j => j.UserID == userid).ToList();
        }
        public List<Honour> SearchByHonourID(int userid)
        {
            return entityObj.Honours.Where(j => j.UserID == userid).ToList();
        }
        public List<Language> SearchByLanguageID(int userid)
        {
            return entityObj.Languages.Where(j => j.UserID == userid).ToList();
        }
        public List<Project> SearchByProjectID(int userid)
        {
            return entityObj.Projects.Where(j => j.UserID == userid).ToList();
        }
        public List<Reference> SearchByReferenceID(int userid)
        {
            return entityObj.References.Where(j => j.UserID == userid).ToList();
        }
        public List<Skill> SearchBySkillsID(int userid)
        {
            return entityObj.Skills.Where(j => j.UserID == userid).ToList();
        }
        public List<TargetJob> SearchByTargetJobID(int userid)
        {
            return entityObj.TargetJobs.Where(j => j.UserID == userid).ToList();
        }
        // all delete by id methods
        public void DeleteResume(int id)
        {
            // Loads the whole PersonalInfo table into memory. For each row owned by id, it queries
            // the database again for the first remaining row of that user, removes it and saves.
            // For example, with three matching rows the loop runs three deletes, and each one
            // takes whichever matching row is still present, not necessarily the item in hand.
            // Every section below repeats this pattern on its own table.
            List<PersonalInfo> obj = entityObj.PersonalInfoes.ToList();
            foreach (PersonalInfo item in obj)
            {
                if (item.UserId == id)
                {
                    PersonalInfo info = entityObj.PersonalInfoes.First(x => x.UserId == id);
                    entityObj.PersonalInfoes.Remove(info);
                    // Saving after each removal means a failure part way through leaves earlier
                    // deletions committed, including sections that were already cleared.
                    entityObj.SaveChanges();
                }
            }
            List<Academic> obj1 = entityObj.Academics.ToList();
            foreach (Academic item in obj1)
            {

                // UserID is nullable here, and a null UserID never equals id, so rows without an
                // owner are never deleted by this method.
                if (item.UserID == id && item.UserID != null)
                {
                    Academic acad = entityObj.Academics.First(x => x.UserID == id);
                    entityObj.Academics.Remove(acad);
                    entityObj.SaveChanges();
                }
            }
            List<Experience> obj2 = entityObj.Experiences.ToList();
            foreach (Experience item in obj2)
            {
                if (item.UserID == id && item.UserID != null)
                {
                    Experience exp = entityObj.Experiences.First(x => x.UserID == id);
                    entityObj.Experiences.Remove(exp);
                    entityObj.SaveChanges();
                }
            }
            List<Honour> obj3 = entityObj.Honours.ToList();
            foreach (Honour item in obj3)
            {
                if (item.UserID == id && item.UserID != null)
                {
                    Honour hon = entityObj.Honours.First(x => x.UserID == id);
                    entityObj.Honours.Remove(hon);
                    entityObj.SaveChanges();
                }
            }
            List<Language> obj4 = entityObj.Languages.ToList();
            foreach (Language item in obj4)
            {
                if (item.UserID == id && item.UserID != null)
                {
                    Language lang = entityObj.Languages.First(x => x.UserID == id);
                    entityObj.Languages.Remove(lang);
                    entityObj.SaveChanges();
                }
            }
            List<Reference> obj6 = entityObj.References.ToList();
            foreach (Reference item in obj6)
            {
                if (item.UserID == id && item.UserID != null)
                {
                    Reference refer = entityObj.References.First(x => x.UserID == id);
                    entityObj.References.Remove(refer);
                    entityObj.SaveChanges();
                }
            }
            List<Skill> obj7 = entityObj.Skills.ToList();
            foreach (Skill item in obj7)
            {
                if (item.UserID == id && item.UserID != null)
                {
                    Skill skill = entityObj.Skills.First(x => x.UserID == id);
                    entityObj.Skills.Remove(skill);
                    entityObj.SaveChanges();
                }
            }
            List<TargetJob> obj8 = entityObj.TargetJobs.ToList();
            foreach (TargetJob item in obj8)
            {
                if (item.UserID == id && item.UserID != null)
                {
                    TargetJob target = entityObj.TargetJobs.First(x => x.UserID == id);
                    entityObj.TargetJobs.Remove(target);
                    entityObj.SaveChanges();
                }
            }
            // Projects are handled last. By this point every other section of the user has already
            // been removed and saved.
            List<Project> obj9 = entityObj.Projects.ToList();
            foreach (Project item in obj9)
            {
                if (item.UserID == id && item.UserID != null)
                {
                    Project proj = entityObj.Projects.First(x => x.UserID == id);
                    entityObj.Projects.Remove(proj);
                    entityObj.SaveChanges();
                }
            }
        }
        //---------------Search Via UserID--------------

        public PersonalInfo SearchByInfo(int userid)
        {
            // Loads the entire PersonalInfo table. As soon as any row belongs to userid, it runs a
            // second query for the first matching row and returns that row. When a user has
            // several rows, the one returned depends on the order the query yields. The single-row
            // searches below repeat this pattern for their own tables.
            List<PersonalInfo> obj = entityObj.PersonalInfoes.ToList();
            foreach (PersonalInfo item in obj)
            {
                if (item.UserId == userid)
                {
                    PersonalInfo info = entityObj.PersonalInfoes.First(x => x.UserId == userid);
                    return info;
                }
            }
            // Reached only when no loaded row matched, so callers must check for null before using
            // the result.
            return null;

        }
        public Academic SearchByAcademics(int userid)
        {
            List<Academic> obj = entityObj.Academics.ToList();
            foreach (Academic item in obj)
            {
                // A null UserID never matches, so rows without an owner are skipped rather than
                // returned.
                if (item.UserID == userid && item.UserID != null)
                {
                    Academic acad = entityObj.Academics.First(x => x.UserID == userid);
                    return acad;
                }
            }
            return null;
        }
        public Experience SearchByExperience(int userid)
        {
            List<Experience> obj = entityObj.Experiences.ToList();
            foreach (Experience item in obj)
            {
                if (item.UserID == userid && item.UserID != null)
                {
                    Experience exp = entityObj.Experiences.First(x => x.UserID == userid);
                    return exp;
                }
            }
            return null;
        }
        public Honour SearchByHonour(int userid)
        {

            List<Honour> obj = entityObj.Honours.ToList();
            foreach (Honour item in obj)
            {
                if (item.UserID == userid && item.UserID != null)
                {
                    Honour hon = entityObj.Honours.First(x => x.UserID == userid);
                    return hon;
                }
            }
            return null;
        }
        public Language SearchByLanguage(int userid)
        {
            List<Language> obj = entityObj.Languages.ToList();
            foreach (Language item in obj)
            {
                if (item.UserID == userid && item.UserID != null)
                {
                    Language lang = entityObj.Languages.First(x => x.UserID == userid);
                    return lang;
                }
            }
            return null;
        }
        public Project SearchByProject(int userid)
        {
            List<Project> obj = entityObj.Projects.ToList();
            foreach (Project item in obj)
            {
                if (item.UserID == userid && item.UserID != null)
                {
                    Project proj = entityObj.Projects.First(x => x.UserID == userid);
                    return proj;
                }
            }
            return null;
        }
        public Reference SearchByReference(int userid)
        {
            List<Reference> obj = entityObj.References.ToList();
            foreach (Reference item in obj)
            {
                if (item.UserID == userid && item.UserID != null)
                {
                    Reference refer = entityObj.References.First(x => x.UserID == userid);
                    return refer;
                }
            }
            return null;
        }
        public Skill SearchBySkills(int userid)
        {
            List<Skill> obj = entityObj.Skills.ToList();
            foreach (Skill item in obj)
            {
                if (item.UserID == userid && item.UserID != null)
                {
                    Skill skill = entityObj.Skills.First(x => x.UserID == userid);
                    return skill;
                }
            }
            return null;
        }
        public TargetJob SearchByTargetJob(int userid)
        {
            List<TargetJob> obj =entityObj.TargetJobs.ToList();
            foreach (TargetJob item in obj)
            {
                if (item.UserID == userid && item.UserID != null)
                {
                    TargetJob targeti =entityObj.TargetJobs.First(x => x.UserID == userid);
                    return targeti;
                }
            }
            return null;
        }
        
        //---------------------Update records(save methods)---------------
        public void UpdateInfo(PersonalInfo obj)
        {
            // Setting the state to Modified attaches obj if the context isn't tracking it and
            // flags all of its properties. SaveChanges then writes every column from obj,
            // including null ones, so obj must carry the key of an existing row. Because searches
            // leave rows tracked in this context, passing a second instance with the same key as
            // an already loaded row can make the attach throw.
            entityObj.Entry(obj).State = EntityState.Modified;
            entityObj.SaveChanges();
        }
        public void UpdateAcademic(Academic obj)
        {
            entityObj.Entry(obj).State = EntityState.Modified;
            entityObj.SaveChanges();
        }
        public void UpdateExperience(Experience obj)
        {
            entityObj.Entry(obj).State = EntityState.Modified;
            entityObj.SaveChanges();
        }
        public void UpdateHonour(Honour obj)
        {
            entityObj.Entry(obj).State = EntityState.Modified;
            entityObj.SaveChanges();
        }
        public void UpdateLanguage(Language obj)
        {
            entityObj.Entry(obj).State = EntityState.Modified;
            entityObj.SaveChanges();
        }
        public void UpdateProject(Project obj)
        {
            entityObj.Entry(obj).State = EntityState.Modified;
            entityObj.SaveChanges();
        }
        public void UpdateReference(Reference obj)
        {
            entityObj.Entry(obj).State = EntityState.Modified;
            entityObj.SaveChanges();
        }
        public void UpdateSkills(Skill obj)
        {
            entityObj.Entry(obj).State = EntityState.Modified;
            entityObj.SaveChanges();
        }
        public void UpdateTargetJob(TargetJob obj)
        {
            entityObj.Entry(obj).State = EntityState.Modified;
            entityObj.SaveChanges();
        }
        //----------------------Add methods to insert new record----------
        public void AddInfo(PersonalInfo obj)
        {
            // Add marks obj as new, and SaveChanges inserts it right away. Each add method saves
            // on its own, so a résumé built from several sections is written in several separate
            // saves.
            entityObj.PersonalInfoes.Add(obj);
            entityObj.SaveChanges();
        }
        public void AddAcademic(Academic obj)
        {
            entityObj.Academics.Add(obj);
            entityObj.SaveChanges();
        }
        public void AddExperience(Experience obj)
        {
            entityObj.Experiences.Add(obj);
            entityObj.SaveChanges();
        }
        public void AddHonour(Honour obj)
        {
            entityObj.Honours.Add(obj);
            entityObj.SaveChanges();
        }
        public void AddLanguage(Language obj)
        {
            entityObj.Languages.Add(obj);
            entityObj.SaveChanges();
        }
        public void AddProject(Project obj)
        {
            entityObj.Projects.Add(obj);
            entityObj.SaveChanges();
        }
        public void AddReference(Reference obj)
        {
            entityObj.References.Add(obj);
            entityObj.SaveChanges();
        }
        public void AddSkills(Skill obj)
        {
            entityObj.Skills.Add(obj);
            entityObj.SaveChanges();
        }
        public void AddTargetJob(TargetJob obj)
        {
            entityObj.TargetJobs.Add(obj);
            // None of these methods catch errors, so any failure from SaveChanges reaches the
            // caller.
            entityObj.SaveChanges();
        }
    }
}
