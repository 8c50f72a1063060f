/*
 * Declares per-user access to nine resume sections, from personal info to target job, each keyed
 * by a user id. For every section it offers a list lookup, a single-row lookup, an update and an
 * add. One further call deletes a user's whole resume. ResumeRepository implements it against the
 * entity context.
 */
using System.Collections.Generic;
using System.Web;

namespace OnlineJobPortal.Models
{
    public interface IResumeRepository
    {
        /// <summary>
        /// List lookups return every row of a section whose UserID matches, and an empty list when
        /// none do.
        /// </summary>
        List<PersonalInfo> SearchByInfoID(int userid);
        List<Academic> SearchByAcademicsID(int userid);
        List<Experience> SearchByExperienceID(int userid);
        List<Honour> SearchByHonourID(int userid);
        List<Language> SearchByLanguageID(int userid);
        List<Project> SearchByProjectID(int userid);
        List<Reference> SearchByReferenceID(int userid);
        List<Skill> SearchBySkillsID(int userid);
        List<TargetJob> SearchByTargetJobID(int userid);

        /// <summary>
        /// Single lookups return the first matching row for the user, or null when there is none.
        /// </summary>
        PersonalInfo SearchByInfo(int userid);
        Academic SearchByAcademics(int userid);
        Experience SearchByExperience(int userid);
        Honour SearchByHonour(int userid);
        Language SearchByLanguage(int userid);
        Project SearchByProject(int userid);
        Reference SearchByReference(int userid);
        Skill SearchBySkills(int userid);
        TargetJob SearchByTargetJob(int userid);

        /// <summary>
        /// Removes one row from each of the nine sections for the given user id.
        /// </summary>
        void DeleteResume(int id);

        /// <summary>
        /// Updates find the stored row by the UserID carried in obj and overwrite its fields.
        /// </summary>
        void UpdateInfo(PersonalInfo obj);
        void UpdateAcademic(Academic obj);
        void UpdateExperience(Experience obj);
        void UpdateHonour(Honour obj);
        void UpdateLanguage(Language obj);
        void UpdateProject(Project obj);
        void UpdateReference(Reference obj);
        void UpdateSkills(Skill obj);
        void UpdateTargetJob(TargetJob obj);

        /// <summary>
        /// Adds insert obj as a new row and commit it at once.
        /// </summary>
        void AddInfo(PersonalInfo obj);

        void AddAcademic(Academic obj);

        void AddExperience(Experience obj);

        void AddHonour(Honour obj);

        void AddLanguage(Language obj);

        void AddProject(Project obj);

        void AddReference(Reference obj);

        void AddSkills(Skill obj);

        void AddTargetJob(TargetJob obj);
    }
}
