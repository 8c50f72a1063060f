/*
 * Entity Framework context that exposes one DbSet per portal table, through which the repositories
 * query and save.
 */
namespace OnlineJobPortal.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class JobPortalEntities7 : DbContext
    {
        /// <summary>
        /// Binds to the connection string named JobPortalEntities7 in application config, which
        /// must exist before any query can run.
        /// </summary>
        public JobPortalEntities7()
            : base("name=JobPortalEntities7")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Code First model building is refused here, so the model has to come from the mapping
            // metadata in that connection string; a plain connection string would reach this
            // throw.
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// Each DbSet maps one table. Adding or removing through it only stages a change until
        /// SaveChanges is called on the context.
        /// </summary>
        public DbSet<Academic> Academics { get; set; }
        public DbSet<ApplyforJob> ApplyforJobs { get; set; }
        public DbSet<Category> Categories { get; set; }
        public DbSet<Experience> Experiences { get; set; }
        public DbSet<Gallery> Galleries { get; set; }
        public DbSet<Honour> Honours { get; set; }
        public DbSet<Job> Jobs { get; set; }
        public DbSet<Language> Languages { get; set; }
        public DbSet<PersonalInfo> PersonalInfoes { get; set; }
        public DbSet<Project> Projects { get; set; }
        public DbSet<Reference> References { get; set; }
        public DbSet<Skill> Skills { get; set; }
        public DbSet<Table> Tables { get; set; }
        public DbSet<TargetJob> TargetJobs { get; set; }
        public DbSet<User> Users { get; set; }
    }
}
