/*
 * Wraps one SQLite connection to ColegiosDB.db3, in the directory and platform given by the
 * IConfig dependency service, and creates the model tables when constructed. Callers create an
 * instance, use the generic insert, update, delete and query helpers, and then dispose it to close
 * the connection. Several helpers build SQL by joining in table and column names, while the values
 * go in as ? parameters.
 */
using App3.Models;
using SQLite.Net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SQLiteNetExtensions.Extensions;
using Xamarin.Forms;

namespace App3
{
    class DataAccess : IDisposable
    {
        private SQLiteConnection connection;

        public DataAccess()
        {
            var config = DependencyService.Get<IConfig>();
            // The file name is fixed, so every instance opens the same database file.
            connection = new SQLiteConnection(config.Plataforma, Path.Combine(config.DirectorioDB, "ColegiosDB.db3"));

            // CreateTable creates a missing table and leaves an existing one in place, so running
            // this on every construction keeps stored rows.
            connection.CreateTable<Options>();
            connection.CreateTable<User>();
            connection.CreateTable<UserLogin>();

            connection.CreateTable<ReporteJson>();
            connection.CreateTable<EvaluationJson>();
            connection.CreateTable<EvaluacoleJson>();
            connection.CreateTable<Organization>();
            connection.CreateTable<BasesDeDato>();
            connection.CreateTable<Localizacion>();
            connection.CreateTable<Colegio>();
            connection.CreateTable<Municipio>();
            connection.CreateTable<Group>();
        }

        public void Insert<T>(T model)
        {
            connection.Insert(model);
        }

        /// <summary>
        /// SQLite.Net's Insert returns the number of rows added, normally 1, not the new key; the
        /// InsertGetId…Json methods below read the key instead.
        /// </summary>
        public int InsertGetId<T>(T model)
        {
            return connection.Insert(model);
        }

        public void Update<T>(T model)
        {
            connection.Update(model);
        }

        public void Delete<T>(T model) 
        {
            connection.Delete(model);
        }

        /// <summary>
        /// Deletes the rows of table t whose column sid equals pk and whose identificador column is
        /// not null, so t must have that column. A delete yields no rows, so FirstOrDefault returns
        /// null.
        /// </summary>
        public T DeleteAll<T>(string t, string sid, string pk) where T : class
        {
            var query = "delete from " + t + " where " + sid + " = ? and identificador is not null";
            return connection.Query<T>(query, pk).FirstOrDefault();
        }

        /// <summary>
        /// Empties table t; the return value is null for the same reason as in DeleteAll.
        /// </summary>
        public T DeleteAllRows<T>(string t) where T : class
        {
            var query = "delete from " + t + ";";
            return connection.Query<T>(query).FirstOrDefault();
        }

        /// <summary>
        /// With children, SQLiteNetExtensions loads every row and its related objects before the
        /// first one is taken.
        /// </summary>
        public T First<T>(bool WithChildren) where T : class
        {
            if (!WithChildren)
            {
                return connection.Table<T>().FirstOrDefault();
            }
            else
            {
                return connection.GetAllWithChildren<T>().FirstOrDefault();
            }
        }

        public List<T> GetList<T>(bool WithChildren) where T : class
        {            
            if (!WithChildren)
            {                
                return (from i in connection.Table<T>() select i).ToList();
            }
            else
            {                              
                return (from i in connection.GetAllWithChildren<T>() select i).ToList();
            }
        }

        /// <summary>
        /// Compares pk with each object's GetHashCode rather than with a key column, after reading
        /// all rows into memory, so a match depends on how T defines GetHashCode.
        /// </summary>
        public T Find<T>(int pk, bool WithChildren) where T : class
        {            
            if (!WithChildren)
            {                
                return (from i in connection.Table<T>().AsEnumerable() where i.GetHashCode() == pk select i).FirstOrDefault();
            }
            else
            {                
                return (from i in connection.GetAllWithChildren<T>() where i.GetHashCode() == pk select i).FirstOrDefault();
            }
        }

        /// <summary>
        /// First throws InvalidOperationException when no row matches, unlike the
        /// FirstOrDefault-based methods above.
        /// </summary>
        public T FindWhere<T>(string t, string sid, string pk) where T : class
        {
            var query = "select * from " + t + " where " + sid + " = ? ;";
            return connection.Query<T>(query, pk).First();
        }

        public T FindWhere<T>(string pk) where T : class
        {
            return connection.Query<T>("select * from Localizacion where IdCatastral = ?", pk).First();
        }

        public T FindColegioWhere<T>(string pk) where T : class
        {
            return connection.Query<T>("select * from Colegio where codigome = ?", pk).First();            
        }

        /// <summary>
        /// Keeps Localizacion rows that lie strictly inside a box 0.0005 to each side of the point.
        /// For example, with x = 10 a row's GpsX must be between 9.9995 and 10.0005, with both ends
        /// excluded.
        /// </summary>
        public List<T> FindWherePoint<T>(double x, double y) where T : class
        {
            double x1 = x + .0005;
            double y1 = y + .0005;
            double x2 = x - .0005;
            double y2 = y - .0005;          

            return connection.Query<T>("select * from Localizacion where GpsX < ? and GpsX > ? and GpsY < ? and GpsY > ?", x1, x2, y1, y2);            
        }

        public List<T> GetListWhere<T>(string t, string sid, string pk) where T : class
        {            
            var query = "select * from " + t + " where " + sid + " = ?";            
            return connection.Query<T>(query, pk);
        }

        /// <summary>
        /// When Id is an auto-increment key, SQLite.Net writes the new key into model.Id during
        /// Insert, so that key is returned. If no row was inserted, 0 is returned.
        /// </summary>
        public int InsertGetIdEvaluacionJson(EvaluationJson model)
        {
            int result = connection.Insert(model);

            if (result > 0)
            {
                return model.Id;
            }

            return result;
        }

        public int InsertGetIdEvaluacoleJson(EvaluacoleJson model)
        {
            int result = connection.Insert(model);

            if (result > 0)
            {
                return model.Id;
            }

            return result;
        }

        public int InsertGetIdReporteJson(ReporteJson model)
        {
            int result = connection.Insert(model);

            if (result > 0)
            {
                return model.Id;
            }

            return result;
        }
        public int Count<T>(T model)
        {
            return 1;
        }

        /// <summary>
        /// Closes the connection; this instance cannot run queries afterwards.
        /// </summary>
        public void Dispose()
        {
            connection.Dispose();
        }
    }
}
