/*
 * Settings row whose constructor fixes Id at 1. Unless Id is reassigned, every instance shares one
 * primary key, so the table holds a single row.
 */
using SQLite.Net.Attributes;

namespace App3.Models
{
    public class Options
    {

        [PrimaryKey]
        public int Id { get; set; }

        public string UserEmail { get; set; }

        public string Password { get; set; }

        public bool IsRemember { get; set; }

        public bool IsUploadDB { get; set; }

        public int PartDownloadDB { get; set; }

        public bool IsUploadMunicipios { get; set; }

        public bool IsUploadHelps { get; set; }

        public Options()
        {
            Id = 1;
        }
    }
}
