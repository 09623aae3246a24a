// Stand-in for Android.Database and Android.Database.Sqlite over Microsoft.Data.Sqlite: an open helper that creates
// or upgrades by version, raw queries with string arguments, and cursors over the rows read.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Microsoft.Data.Sqlite;

namespace Android.Database
{
    public interface ICursor
    {
        int Count { get; }
        bool MoveToFirst();
        bool MoveToNext();
        string GetString(int columnIndex);
        int GetInt(int columnIndex);
        int GetColumnIndex(string columnName);
        void Close();
    }

    sealed class Cursor : Java.Lang.Object, ICursor
    {
        readonly List<object[]> _rows = new List<object[]>();
        readonly string[] _columns;
        int _position = -1;

        internal Cursor(DbDataReader reader)
        {
            _columns = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray();
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                _rows.Add(row);
            }
        }

        public int Count => _rows.Count;
        public bool MoveToFirst() => Move(0);
        public bool MoveToNext() => Move(_position + 1);
        bool Move(int position) { _position = Math.Min(position, _rows.Count); return _position < _rows.Count; }
        object Value(int column) => _rows[_position][column] is DBNull ? null : _rows[_position][column];
        public string GetString(int columnIndex) => Convert.ToString(Value(columnIndex), CultureInfo.InvariantCulture);
        public int GetInt(int columnIndex) => Convert.ToInt32(Value(columnIndex), CultureInfo.InvariantCulture);
        public int GetColumnIndex(string columnName) => Array.IndexOf(_columns, columnName);
        /// <summary>
        /// Does nothing, because every row was already copied when the cursor was built.
        /// </summary>
        public void Close() { }
    }
}

namespace Android.Database.Sqlite
{
    public sealed class SQLiteDatabase : Java.Lang.Object
    {
        readonly SqliteConnection _connection;
        internal SQLiteDatabase(SqliteConnection connection) => _connection = connection;

        public interface ICursorFactory { }

        public ICursor RawQuery(string sql, string[] selectionArgs)
        {
            using var command = Command(sql, selectionArgs);
            using var reader = command.ExecuteReader();
            return new Cursor(reader);
        }

        public void ExecSQL(string sql)
        {
            using var command = Command(sql, null);
            command.ExecuteNonQuery();
        }

        internal int Version
        {
            get { using var c = Command("PRAGMA user_version", null); return Convert.ToInt32(c.ExecuteScalar()); }
            set => ExecSQL("PRAGMA user_version = " + value);
        }

        /// <summary>Each ? outside a quoted literal takes the next argument, as a string.</summary>
        SqliteCommand Command(string sql, string[] args)
        {
            var text = new StringBuilder();
            bool quoted = false;
            int n = 0;
            foreach (var c in sql)
            {
                if (c == '\'') quoted = !quoted;
                if (c == '?' && !quoted) text.Append("@p").Append(n++); else text.Append(c);
            }
            var command = _connection.CreateCommand();
            command.CommandText = text.ToString();
            for (int i = 0; i < n; i++) command.Parameters.AddWithValue("@p" + i, args[i]);
            return command;
        }
    }

    public abstract class SQLiteOpenHelper : Java.Lang.Object
    {
        readonly string _name;
        readonly int _version;
        SQLiteDatabase _database;

        protected SQLiteOpenHelper(Context context, string name, SQLiteDatabase.ICursorFactory factory, int version) { _name = name; _version = version; }

        /// <summary>The database, created on first open (OnCreate) or upgraded (OnUpgrade) to this helper's version.</summary>
        public SQLiteDatabase WritableDatabase
        {
            get
            {
                if (_database != null) return _database;
                var db = ActivityThread.Current.Database(_name);
                int version = db.Version;
                if (version == 0) OnCreate(db);
                else if (version < _version) OnUpgrade(db, version, _version);
                // A stored version above this helper's is written over here with no call, where
                // Android's default OnDowngrade throws; create and upgrade also run outside any
                // transaction here.
                db.Version = _version;
                return _database = db;
            }
        }

        public abstract void OnCreate(SQLiteDatabase db);
        public abstract void OnUpgrade(SQLiteDatabase db, int oldVersion, int newVersion);
    }
}
