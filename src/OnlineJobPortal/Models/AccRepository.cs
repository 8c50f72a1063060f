using System.Web;

namespace OnlineJobPortal.Models
{
    public class AccRepository : IAccRepository
    {
        //To save the data into database
        public  void Save(User u)
        {
            // The collection initializer adds the user to the context, so SaveChanges inserts it
            // as a new row.
            using (var objentity = new JobPortalEntities7
            {
                //assign user information to the end entity object
                Users = { u }
            })
            {
                objentity.SaveChanges();
            }
        }
    }
}
