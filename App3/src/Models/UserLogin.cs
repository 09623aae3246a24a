/*
 * Stores a login row under a non-AutoIncrement Id that the caller supplies.
 */
using SQLite.Net.Attributes;

namespace App3.Models
{
    public class UserLogin
    {

        [PrimaryKey]
        public int Id { get; set; }
        public string Password { get; set; }
        public int SendEvaluations { get; set; }
    }
}
