using System.IO;
using Android.Content;
using Android.Database.Sqlite;

namespace App3.DB
{
    /// <summary>
    /// Opens the quran database. On first open it is built from the asset quran.sql, which holds the
    /// schema and the rows, one statement a line.
    /// </summary>
    public class DBHelper : SQLiteOpenHelper
    {
        readonly Context context;
        readonly string script;

        public DBHelper(Context context) : this(context, "quran") { }

        protected DBHelper(Context context, string name) : base(context, name + ".db", null, 1)
        {
            this.context = context;
            script = name + ".sql";
        }

        public override void OnCreate(SQLiteDatabase db)
        {
            using (StreamReader reader = new StreamReader(context.Assets.Open(script)))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                    db.ExecSQL(line);
            }
        }

        public override void OnUpgrade(SQLiteDatabase db, int oldVersion, int newVersion)
        {
        }
    }

    /// <summary>
    /// Opens the hadist database, built on first open from the asset hadist.sql.
    /// </summary>
    public class DBHelper2 : DBHelper
    {
        public DBHelper2(Context context) : base(context, "hadist") { }
    }
}
