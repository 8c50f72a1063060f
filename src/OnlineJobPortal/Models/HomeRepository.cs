using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace OnlineJobPortal.Models
{
    public class HomeRepository:IHomeRepository
    {
        public bool VerifyUser(string Email,string Password)//Verify user information
        {
            using (var objentity = new JobPortalEntities7())
            {

            //Create user object and assign it all the database information
            List<User> userData = objentity.Users.ToList();
           
                // Every user row is loaded and compared in memory, and string.Equals is ordinal
                // and case-sensitive for both email and password.
                foreach(User  user in userData)
                {
                    //Check whether email and password match the data
                    if (user.Email.Equals(Email) && user.Password.Equals(Password))
                    {
                    //Correct password provided
                    return true;
                    }
                }
            //User not found or password did not match
            return false;
            }

        }
    }
}
