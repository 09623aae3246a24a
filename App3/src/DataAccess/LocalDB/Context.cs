using System.IO;
using App.Common.EFCore;
using App3.DataAccess.LocalDB.Account;
using App3.DataAccess.LocalDB.EntityModels;
using Microsoft.EntityFrameworkCore;
using Xamarin.Essentials;

namespace App3.DataAccess.LocalDB
{
    /// <summary>
    /// The app's local SQLite database, {AppDataDirectory}/data.db; its schema comes from the migrations. No
    /// connection is pooled, since sign-out deletes the file and migrates a new one.
    /// </summary>
    public class Context : BaseContext
    {
        public DbSet<Account.Account> Accounts { get; set; }
        public DbSet<Prescription> Prescriptions { get; set; }
        public DbSet<DrugSearch> DrugSearches { get; set; }
        public DbSet<PharmacyData> Pharmacies { get; set; }
        public DbSet<CardData> CardCache { get; set; }
        public DbSet<PricingCacheItem> PriceCache { get; set; }
        public DbSet<GeofenceDetail> GeofenceDetails { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseSqlite("Data Source=" + Path.Combine(FileSystem.AppDataDirectory, "data.db") + ";Pooling=False");
        }
    }
}
