using System;
using System.IO;
using App3.DataAccess.LocalDB;
using App.Common.EFCore;
using App3.Helpers;
using App3.Interfaces;
using Microsoft.EntityFrameworkCore;
using Xamarin.Essentials;

namespace App3.Services
{
    /// <summary>
    /// Hands out the app's EF Core context and manages the local SQLite file.
    /// </summary>
    public class LocalDB : ILocalDB, IContextLocator
    {
        /// <summary>
        /// Applies any pending migrations so the local database schema matches the current model,
        /// keeping the existing data in the database.
        /// </summary>
        public static void MigrateDB()
        {
            try
            {
                // Disposed straight after migrating; failures are logged and never rethrown, so
                // startup continues even if the schema is out of date.
                using (var context = new Context())
                {
                    context.Database.Migrate();
                }
            }
            catch (Exception ex)
            {
                Auditor.LogError(ex);
            }
        }

        public BaseContext GetContext()
        {
            return Context;
        }

        /// <summary>
        /// Creates a new context on every access, so the caller owns it and must dispose it.
        /// </summary>
        public BaseContext Context => new Context();

        public void ClearAll()
        {
            // Delete local database
            var dbPath = Path.Combine(FileSystem.AppDataDirectory, "data.db");
            // Every open context must be closed first, or the delete can fail because the file is
            // still in use. Nothing is thrown when the file is missing.
            File.Delete(dbPath);

            // re-run migrations
            MigrateDB();
        }
    }
}
