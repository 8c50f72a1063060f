/*
 * Pairs an integer image id with the path stored for that image.
 */
namespace OnlineJobPortal.Models
{
    public partial class Table
    {
        public int ImageID { get; set; }
        public string ImagePath { get; set; }
    }
}
