// Stand-in for SQLite.Net-PCL: the connection and attributes the apps call, handing on to sqlite-net-pcl.
// sqlite-net-pcl knows only its own [PrimaryKey] and [AutoIncrement], so a table whose "Id" carries these
// attributes is created with its implicit-key flags; relationship attributes derive from its [Ignore].
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SQLite.Net.Interop;

namespace SQLite.Net.Interop
{
    /// <summary>The platform's SQLite binding; sqlite-net-pcl brings its own, so nothing is asked of it.</summary>
    public interface ISQLitePlatform
    {
    }
}

namespace SQLite.Net.Attributes
{
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public class PrimaryKeyAttribute : System.Attribute
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Property)]
    public class AutoIncrementAttribute : System.Attribute
    {
    }
}

namespace SQLite.Net
{
    public class SQLiteConnection : global::SQLite.SQLiteConnection
    {
        public SQLiteConnection(ISQLitePlatform platform, string databasePath) : base(databasePath)
        {
        }

        public void CreateTable<T>()
        {
            var key = typeof(T).GetRuntimeProperties().FirstOrDefault(p => p.Name == "Id" && p.IsDefined(typeof(Attributes.PrimaryKeyAttribute)));
            var flags = key == null ? global::SQLite.CreateFlags.None : global::SQLite.CreateFlags.ImplicitPK;
            if (key != null && key.IsDefined(typeof(Attributes.AutoIncrementAttribute)))
                flags |= global::SQLite.CreateFlags.AutoIncPK;
            CreateTable(typeof(T), flags);
        }

        public new List<T> Query<T>(string query, params object[] args) where T : class =>
            Query(GetMapping(typeof(T)), query, args).Cast<T>().ToList();

        public new List<T> Table<T>() where T : class =>
            Query<T>("select * from \"" + GetMapping(typeof(T)).TableName + "\"");
    }
}
