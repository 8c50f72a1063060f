/*
 * Declares the contract for persisting a User account through Save.
 */
using System.Web;

namespace OnlineJobPortal.Models
{
    public interface IAccRepository
    {
        void Save(User u);

    }
}
