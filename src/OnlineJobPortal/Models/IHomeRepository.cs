/*
 * Declares a check of an email and password pair that answers true or false.
 */
using System;
using System.Web;

namespace OnlineJobPortal.Models
{
    public interface IHomeRepository
    {
        Boolean VerifyUser(String Email, String Password);
    }
}
