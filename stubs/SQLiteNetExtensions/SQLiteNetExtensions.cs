// Stand-in for SQLiteNetExtensions: relationship attributes (kept out of the tables, as sqlite-net-pcl's
// [Ignore]) and GetAllWithChildren, which returns the rows as stored: none of the apps' tables declares
// the [ForeignKey] that would link a child to load.
using System;
using System.Collections.Generic;
using SQLite.Net;

namespace SQLiteNetExtensions.Attributes
{
    public enum CascadeOperation
    {
        None = 0,
        All = 1
    }

    public abstract class RelationshipAttribute : global::SQLite.IgnoreAttribute
    {
        public CascadeOperation CascadeOperations { get; set; }
    }

    public class OneToOneAttribute : RelationshipAttribute
    {
    }

    public class OneToManyAttribute : RelationshipAttribute
    {
    }

    public class ManyToOneAttribute : RelationshipAttribute
    {
        public ManyToOneAttribute(string foreignKey = null) => ForeignKey = foreignKey;

        public string ForeignKey { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ForeignKeyAttribute : Attribute
    {
        public ForeignKeyAttribute(Type foreignType) => ForeignType = foreignType;

        public Type ForeignType { get; }
    }
}

namespace SQLiteNetExtensions.Extensions
{
    public static class ReadOperations
    {
        public static List<T> GetAllWithChildren<T>(this SQLiteConnection connection) where T : class =>
            connection.Table<T>();
    }
}
