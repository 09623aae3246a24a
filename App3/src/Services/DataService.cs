/*
 * Gives the rest of the app one place to read and write a local store through DataAccess, with
 * methods for users, login records, reports, organizations, server databases, groups,
 * municipalities, options, locations, schools and two families of evaluations. Each method opens
 * its own DataAccess in a using block, does its read or write, and disposes it before returning,
 * so no state is kept between calls and callers need no setup order. Reads mostly hand back what
 * DataAccess returns, either one entity or a list. Most writes catch exceptions and report the
 * outcome through a Response carrying IsSuccess, Message and sometimes Result. Several bulk
 * methods clear a table row by row and then insert the new set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App3.Models;
using Xamarin.Forms.Maps;

namespace App3.Services
{
    /// <summary>
    /// Declares no fields, so nothing is shared between calls, and the using blocks ensure no
    /// DataAccess outlives the call that created it.
    /// </summary>
    public class DataService
    {

        #region User

        /// <summary>
        /// Returns the first stored User whose Email and Password both equal the arguments, or null
        /// when none matches, because FirstOrDefault returns null on no match. The whole User list
        /// is loaded and then filtered in memory by LINQ, not by a query against the store.
        /// </summary>
        public User Login(string email, string password)
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.GetList<User>(true).FirstOrDefault(u => u.Email == email && u.Password == password);
            }
        }

        /// <summary>
        /// Returns whatever First&lt;User&gt;(true) yields, with no email or password filter, so
        /// which user comes back and what happens on an empty table are decided by DataAccess.
        /// </summary>
        public User GetUser()
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.First<User>(true);
            }
        }

        /// <summary>
        /// Reads the full User list with the false flag, while Login and GetUser pass true.
        /// </summary>
        public List<User> GetUsers()
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.GetList<User>(false);
            }
        }

        /// <summary>
        /// Writes the changed user through Update and, on success, returns the same argument as
        /// Result. Any exception from opening the store or updating becomes IsSuccess false with
        /// the exception's message.
        /// </summary>
        public Response UpdateUser(User user)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    dataAccess.Update<User>(user);
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Usuario actualizado Ok",
                    Result = user,
                };
            }
            catch (Exception ex)
            {
                // Result stays unset on failure, so callers must check IsSuccess before reading
                // Result.
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }

        /// <summary>
        /// Adds one User without touching existing rows and returns the argument as Result;
        /// failures take the same catch path as UpdateUser.
        /// </summary>
        public Response InsertUser(User user)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    dataAccess.Insert<User>(user);
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Usuario insertado Ok",
                    Result = user,
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }

        /// <summary>
        /// Replaces the whole User table with the given list. Every row GetList returns is deleted
        /// one at a time, then each new user is inserted in list order. An empty list leaves the
        /// table empty and still reports success, and no Result is set either way.
        /// </summary>
        public Response InsertUsers(List<User> users)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    // GetList returns a List, so the rows are read in full before the loop, and
                    // deleting inside the loop does not change what is being enumerated.
                    foreach (var item in dataAccess.GetList<User>(false))
                    {
                        dataAccess.Delete<User>(item);
                    }

                    // If an insert throws part way, the deletes and earlier inserts already done
                    // on this DataAccess are not reversed here; the catch only turns the exception
                    // into a failed Response. A null list throws here, after the table has already
                    // been cleared.
                    foreach (var user in users)
                    {
                        dataAccess.Insert<User>(user);
                    }
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Usuarios insertado Ok",
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }

        #endregion

        #region UserLogin

        /// <summary>
        /// Returns every stored UserLogin row, read with the false flag.
        /// </summary>
        public List<UserLogin> GetUsersLogin()
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.GetList<UserLogin>(false);
            }
        }

        /// <summary>
        /// Appends one UserLogin row and returns it as Result; an exception becomes IsSuccess false
        /// carrying its message.
        /// </summary>
        public Response InsertUserLogin(UserLogin userLogin)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    dataAccess.Insert<UserLogin>(userLogin);
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Usuario insertado Ok",
                    Result = userLogin,
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }

        #endregion

        #region Report

        /// <summary>
        /// Returns one Reporte from First with the true flag, the same call shape used by GetUser,
        /// GetOrganization and the other single-item getters.
        /// </summary>
        public Reporte GetReport()
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.First<Reporte>(true);
            }
        }

        /// <summary>
        /// Returns every Reporte row, read with the false flag.
        /// </summary>
        public List<Reporte> GetReports()
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.GetList<Reporte>(false);
            }
        }

        /// <summary>
        /// Reads the ReporteJson table; GetLocalReportsJson makes the identical
        /// GetList&lt;ReporteJson&gt;(false) call.
        /// </summary>
        public List<ReporteJson> GetReportsLocal()
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.GetList<ReporteJson>(false);
            }
        }

        /// <summary>
        /// Inserts a ReporteJson and returns the argument as Result, while InsertLocalReporte
        /// inserts the same type but returns the new id instead.
        /// </summary>
        public Response InsertReportLocal(ReporteJson reporteLocal)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    dataAccess.Insert<ReporteJson>(reporteLocal);
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Reporte insertado Ok",
                    Result = reporteLocal,
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }

        /// <summary>
        /// Appends one Reporte and echoes it as Result; failures return the exception message with
        /// IsSuccess false.
        /// </summary>
        public Response InsertReport(Reporte reporte)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    dataAccess.Insert<Reporte>(reporte);
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Reporte insertado Ok",
                    Result = reporte,
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }

        /// <summary>
        /// Updates a stored Reporte through Update and echoes it as Result on success.
        /// </summary>
        public Response UpdateReport(Reporte reporte)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    dataAccess.Update<Reporte>(reporte);
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Reporte actualizado Ok",
                    Result = reporte,
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }
        #endregion

        #region ReportLocal

        /// <summary>
        /// Performs the same operation as UpdateLocalReport, since both call
        /// Update&lt;ReporteJson&gt;; they differ only in the Message text.
        /// </summary>
        public Response UpdateReportLocal(ReporteJson reporteLocal)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    dataAccess.Update<ReporteJson>(reporteLocal);
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Reporte actualizado Ok",
                    Result = reporteLocal,
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }
        #endregion

        #region Organization

        /// <summary>
        /// Returns one Organization from First with the true flag.
        /// </summary>
        public Organization GetOrganization()
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.First<Organization>(true);
            }
        }

        /// <summary>
        /// Returns every Organization row, read with the false flag.
        /// </summary>
        public List<Organization> GetOrganizations()
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.GetList<Organization>(false);
            }
        }

        /// <summary>
        /// Replaces all Organization rows with the given list by deleting first and inserting
        /// after. There is no catch, so DataAccess exceptions reach the caller. A null list throws
        /// in the second loop after the table has already been cleared.
        /// </summary>
        public void SaveOrganizations(List<Organization> organizations)
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                foreach (var item in dataAccess.GetList<Organization>(false))
                {
                    dataAccess.Delete<Organization>(item);
                }

                foreach (var organization in organizations)
                {
                    dataAccess.Insert<Organization>(organization);
                }
            }
        }

        /// <summary>
        /// Appends one Organization and returns it as Result, reporting failures through Response
        /// instead of throwing.
        /// </summary>
        public Response InsertOrganization(Organization organization)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    dataAccess.Insert<Organization>(organization);
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Organización insertada Ok",
                    Result = organization,
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }
        #endregion

        #region BaseDatosServidor
        /// <summary>
        /// Returns every BasesDeDato row, read with the false flag.
        /// </summary>
        public List<BasesDeDato> GetBasesDeDatos()
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.GetList<BasesDeDato>(false);
            }
        }

        /// <summary>
        /// Looks up one BasesDeDato by id through Find with the false flag; what comes back when no
        /// row has that id depends on DataAccess.
        /// </summary>
        public BasesDeDato GetBaseDeDatoById(int id)
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.Find<BasesDeDato>(id, false);
            }
        }

        /// <summary>
        /// Replaces the BasesDeDato table with the given list: the existing rows are deleted first,
        /// then each item is inserted. Exceptions propagate because there is no catch.
        /// </summary>
        public void SaveBasesDeDatos(List<BasesDeDato> basesdedatos)
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                foreach (var item in dataAccess.GetList<BasesDeDato>(false))
                {
                    dataAccess.Delete<BasesDeDato>(item);
                }

                foreach (var basededato in basesdedatos)
                {
                    dataAccess.Insert<BasesDeDato>(basededato);
                }
            }
        }

        /// <summary>
        /// Resets one stored BasesDeDato. The row stored under the argument's Id is deleted, then
        /// the argument is inserted again with Downloaded set to 0. There is no catch, so any
        /// failure throws to the caller.
        /// </summary>
        public void CleanBaseDeDato(BasesDeDato basededato)
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                // The row is read back from the store, and that stored instance is the one passed
                // to Delete, not the caller's object.
                BasesDeDato repetido = dataAccess.Find<BasesDeDato>(basededato.Id, false);
                dataAccess.Delete(repetido);
                // Downloaded is reset on the argument before it is inserted, so the new row
                // carries 0 whatever value the caller had set.
                basededato.Downloaded = 0;
                dataAccess.Insert<BasesDeDato>(basededato);
            }
        }

        /// <summary>
        /// Works as an upsert keyed on Id. Every stored row whose Id equals the argument's is
        /// deleted, then the argument is inserted once. With no match it is a plain insert.
        /// </summary>
        public Response UpdateBasesDeDato(BasesDeDato basesdedato)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {

                    // The loop scans the whole table instead of making one Find by Id, so it
                    // removes every row with that Id, duplicates included.
                    foreach (var item in dataAccess.GetList<BasesDeDato>(false))
                    {
                        if (item.Id == basesdedato.Id)
                        {
                            dataAccess.Delete<BasesDeDato>(item);
                        }
                    }
                    // The insert runs whether or not the loop deleted anything.
                    dataAccess.Insert<BasesDeDato>(basesdedato);
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Opciones almacenadas Ok",
                    Result = basesdedato,
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }
        #endregion

        #region Groups
        /// <summary>
        /// Returns one Group from First with the true flag.
        /// </summary>
        public Group GetGroup()
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.First<Group>(true);
            }
        }

        /// <summary>
        /// Returns every Group row, read with the false flag.
        /// </summary>
        public List<Group> GetGroups()
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.GetList<Group>(false);
            }
        }

        /// <summary>
        /// Replaces the Group table with the given list by deleting first and then inserting. There
        /// is no catch, so exceptions reach the caller.
        /// </summary>
        public void SaveGroups(List<Group> groups)
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                foreach (var item in dataAccess.GetList<Group>(false))
                {
                    dataAccess.Delete<Group>(item);
                }

                foreach (var group in groups)
                {
                    dataAccess.Insert<Group>(group);
                }
            }
        }

        /// <summary>
        /// Appends one Group and echoes it as Result, or returns the exception message with
        /// IsSuccess false.
        /// </summary>
        public Response InsertGroup(Group group)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    dataAccess.Insert<Group>(group);
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Grupo insertado Ok",
                    Result = group,
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }
        #endregion


        #region Municipio
        /// <summary>
        /// Returns one Municipio from First with the true flag.
        /// </summary>
        public Municipio GetMunicipio()
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.First<Municipio>(true);
            }
        }

        /// <summary>
        /// Returns every Municipio row, read with the false flag.
        /// </summary>
        public List<Municipio> GetMunicipios()
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.GetList<Municipio>(false);
            }
        }

        /// <summary>
        /// Finds a Municipio by matching the id column of the municipio table against the argument.
        /// The id is passed as text, so a caller holding a number converts it first, for example 15
        /// becomes "15".
        /// </summary>
        public Municipio SearchMunicipioById(string id)
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.FindWhere<Municipio>("municipio", "id", id);
            }
        }

        /// <summary>
        /// Same lookup as SearchMunicipioById but against the nombre column; how exactly names must
        /// match is decided inside FindWhere.
        /// </summary>
        public Municipio SearchMunicipioByName(string name)
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.FindWhere<Municipio>("municipio", "nombre", name);
            }
        }

        /// <summary>
        /// Despite its Insert name this replaces the table: every stored Municipio is deleted
        /// before the new list is added. With no catch, failures throw, and rows deleted before an
        /// exception stay deleted.
        /// </summary>
        public void InsertMunicipios(List<Municipio> municipios)
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                foreach (var item in dataAccess.GetList<Municipio>(false))
                {
                    dataAccess.Delete<Municipio>(item);
                }

                foreach (var municipio in municipios)
                {
                    dataAccess.Insert<Municipio>(municipio);
                }
            }
        }

        /// <summary>
        /// Appends a single Municipio without clearing the table, unlike InsertMunicipios, and
        /// echoes it as Result.
        /// </summary>
        public Response InsertMunicipio(Municipio municipio)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    dataAccess.Insert<Municipio>(municipio);
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Organización insertada Ok",
                    Result = municipio,
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }
        #endregion

        #region Options

        /// <summary>
        /// Returns all Options rows. While InsertOptions is the only writer, this list holds zero
        /// or one item.
        /// </summary>
        public List<Options> GetOptions()
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.GetList<Options>(false);
            }
        }
        
        /// <summary>
        /// Keeps options as the single Options row. All existing rows are deleted, then this one is
        /// inserted, so repeated calls overwrite instead of adding up.
        /// </summary>
        public Response InsertOptions(Options options)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    foreach (var item in dataAccess.GetList<Options>(false))
                    {
                        dataAccess.Delete<Options>(item);
                    }

                    dataAccess.Insert<Options>(options);
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Opciones almacenadas Ok",
                    Result = options,
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }
        #endregion

        #region Localizacion

        /// <summary>
        /// Returns one Localizacion from First with the true flag.
        /// </summary>
        public Localizacion GetLocalizacion()
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.First<Localizacion>(true);
            }
        }

        /// <summary>
        /// Looks up a Localizacion by the id_catastral string through the one-argument FindWhere
        /// overload, not the table, column and value form used for Municipio and the JSON
        /// evaluations.
        /// </summary>
        public Localizacion SearchLocalizacion(string id_catastral)
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.FindWhere<Localizacion>(id_catastral);
            }
        }

        /// <summary>
        /// Passes the map Position's Latitude and Longitude, in degrees, to FindWherePoint. Which
        /// rows count as matching that point is decided inside DataAccess.
        /// </summary>
        public List<Localizacion> GetLocalizacionsFromPoint(Position centerPoint)
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.FindWherePoint<Localizacion>(centerPoint.Latitude, centerPoint.Longitude);
            }
        }

        /// <summary>
        /// Returns every Localizacion row, read with the false flag.
        /// </summary>
        public List<Localizacion> GetLocalizacions()
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.GetList<Localizacion>(false);
            }
        }

        /// <summary>
        /// Appends each location in list order without clearing the table, so replacing the set
        /// means calling DeleteLocalizations first. On success Result is the input list. An
        /// exception part way leaves the earlier inserts in place.
        /// </summary>
        public Response InsertLocalizations(List<Localizacion> localizacions)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    foreach (var localizacion in localizacions)
                    {
                        dataAccess.Insert<Localizacion>(localizacion);
                    }
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Localizaciones almacenadas Ok",
                    Result = localizacions,
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }

        /// <summary>
        /// Clears the location table with one DeleteAllRows call naming "localizacion", rather than
        /// the row-by-row Delete loops used for users, groups and evaluations.
        /// </summary>
        public Response DeleteLocalizations()
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    dataAccess.DeleteAllRows<Localizacion>("localizacion");
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Localizaciones eliminadas Ok",
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }
        #endregion

        #region Colegio
        /// <summary>
        /// Returns one Colegio from First with the true flag.
        /// </summary>
        public Colegio GetColegio()
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.First<Colegio>(true);
            }
        }
        /// <summary>
        /// Looks up a school by its codigome value through the dedicated FindColegioWhere method,
        /// not the general FindWhere overloads.
        /// </summary>
        public Colegio SearchColegio(string codigome)
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.FindColegioWhere<Colegio>(codigome);
            }
        }

        /// <summary>
        /// Same point lookup as GetLocalizacionsFromPoint, applied to Colegio rows; the matching
        /// rule is decided in FindWherePoint.
        /// </summary>
        public List<Colegio> GetColegiosFromPoint(Position centerPoint)
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.FindWherePoint<Colegio>(centerPoint.Latitude, centerPoint.Longitude);
            }
        }

        /// <summary>
        /// Returns every Colegio row, read with the false flag.
        /// </summary>
        public List<Colegio> GetColegios()
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.GetList<Colegio>(false);
            }
        }

        /// <summary>
        /// Appends each Colegio without clearing the table, so replacing the set means calling
        /// DeleteColegios first. On success Result is the input list.
        /// </summary>
        public Response InsertColegios(List<Colegio> Colegios)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    foreach (var Colegio in Colegios)
                    {
                        dataAccess.Insert<Colegio>(Colegio);
                    }
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Colegios almacenadas Ok",
                    Result = Colegios,
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }


        /// <summary>
        /// Empties the school table with a single DeleteAllRows call that names the table
        /// "Colegio".
        /// </summary>
        public Response DeleteColegios()
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    dataAccess.DeleteAllRows<Colegio>("Colegio");
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Colegios eliminados Ok",
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }



        #endregion

        #region Evaluation

        /// <summary>
        /// Despite the plural name, this returns one Evaluation from First with the true flag, not
        /// a list.
        /// </summary>
        public Evaluation GetEvaluations()
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.First<Evaluation>(true);
            }
        }


        /// <summary>
        /// Appends each Evaluation in order without clearing the table. On success Result echoes
        /// the input list.
        /// </summary>
        public Response InsertEvaluations(List<Evaluation> evaluations)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    foreach (var evaluation in evaluations)
                    {
                        dataAccess.Insert<Evaluation>(evaluation);
                    }
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Evaluaciones almacenadas Ok",
                    Result = evaluations,
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }

        /// <summary>
        /// Reads the full Evaluation list, then deletes it one row at a time. An empty table
        /// performs no deletes and still reports success.
        /// </summary>
        public Response DeleteEvaluations()
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    foreach (var item in dataAccess.GetList<Evaluation>(false))
                    {
                        dataAccess.Delete<Evaluation>(item);
                    }
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Evaluaciones eliminadas Ok",
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }
        #endregion

        #region EvaluationJson

        /// <summary>
        /// Returns the EvaluationJson rows whose IdUser column equals the user id, passed as text,
        /// so userId 42 is matched as "42".
        /// </summary>
        public List<EvaluationJson> GetEvaluationsJson(int userId)
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.GetListWhere<EvaluationJson>("EvaluationJson" , "IdUser",userId.ToString());
            }
        }

        /// <summary>
        /// Fetches one EvaluationJson whose Id column matches the id as text; id 7 is looked up as
        /// "7". The trailing extra semicolon is an empty statement.
        /// </summary>
        public EvaluationJson GetLocalEvaluationJson(int id)
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.FindWhere<EvaluationJson>("EvaluationJson", "Id" , id.ToString()); ;
            }
        }

        /// <summary>
        /// Deletes only the EvaluationJson rows whose IdUser equals idUser, leaving other users'
        /// rows in place. Here the id is already a string, unlike the int that GetEvaluationsJson
        /// takes, so callers convert before calling.
        /// </summary>
        public Response DeleteEvaluationsJson(string idUser)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    dataAccess.DeleteAll<EvaluationJson>("EvaluationJson","IdUser",idUser);
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Evaluaciones json almacenadas Ok",
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }

        /// <summary>
        /// Appends each EvaluationJson without clearing the table first. On success Result is the
        /// input list.
        /// </summary>
        public Response InsertEvaluationsJson(List<EvaluationJson> EvaluationsJson)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    foreach (var evaluationJson in EvaluationsJson)
                    {
                        dataAccess.Insert<EvaluationJson>(evaluationJson);
                    }
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Evaluaciones json almacenadas Ok",
                    Result = EvaluationsJson,
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }

        /// <summary>
        /// Inserts one EvaluationJson through InsertGetIdEvaluacionJson. Result holds the id that
        /// call returns, boxed as an int, not the object, so callers read it with a cast such as
        /// (int)response.Result.
        /// </summary>
        public Response InsertLocalEvaluation(EvaluationJson evaluationJson)
        {
            try
            {
                // The success Response is built only after the insert call returns, so Result
                // carries whatever id that call produced; on an exception no id is reported at
                // all.
                int id = 0;

                using (DataAccess dataAccess = new DataAccess())
                {
                    id = dataAccess.InsertGetIdEvaluacionJson(evaluationJson);
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Evaluación local json insertado Ok",
                    Result = id
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }

        /// <summary>
        /// Writes an edited EvaluationJson back through Update and echoes it as Result; failures
        /// come back with the exception message.
        /// </summary>
        public Response UpdateLocalEvaluation(EvaluationJson evaluationJson)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    dataAccess.Update<EvaluationJson>(evaluationJson);
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Evaluación local json actualizado Ok",
                    Result = evaluationJson
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }
        #endregion

        #region Evaluacoles

        /// <summary>
        /// Returns one Evaluacole from First with the true flag, not a list.
        /// </summary>
        public Evaluacole GetEvaluacoles()
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.First<Evaluacole>(true);
            }
        }

        /// <summary>
        /// Appends each Evaluacole in order without clearing the table. Its success message is the
        /// same text InsertEvaluations uses, so the Result list is what shows which kind was
        /// stored.
        /// </summary>
        public Response InsertEvaluacoles(List<Evaluacole> evaluacoles)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    foreach (var evaluation in evaluacoles)
                    {
                        dataAccess.Insert<Evaluacole>(evaluation);
                    }
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Evaluaciones almacenadas Ok",
                    Result = evaluacoles,
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }

        /// <summary>
        /// Reads every Evaluacole and deletes each one individually; an empty table still reports
        /// success.
        /// </summary>
        public Response DeleteEvaluacoles()
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    foreach (var item in dataAccess.GetList<Evaluacole>(false))
                    {
                        dataAccess.Delete<Evaluacole>(item);
                    }
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Evaluaciones de colegios eliminadas Ok",
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }
        #endregion

        #region EvaluacoleJson

        /// <summary>
        /// Returns the EvaluacoleJson rows whose IdUser column equals the user id as text,
        /// mirroring GetEvaluationsJson.
        /// </summary>
        public List<EvaluacoleJson> GetEvaluacolesJson(int userId)
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.GetListWhere<EvaluacoleJson>("EvaluacoleJson", "IdUser", userId.ToString());
            }
        }

        /// <summary>
        /// Fetches one EvaluacoleJson by matching its Id column to the id converted to text, for
        /// example 3 becomes "3".
        /// </summary>
        public EvaluacoleJson GetLocalEvaluacoleJson(int id)
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.FindWhere<EvaluacoleJson>("EvaluacoleJson", "Id", id.ToString()); ;
            }
        }

        /// <summary>
        /// Deletes just the EvaluacoleJson rows belonging to idUser through DeleteAll, leaving
        /// other users' rows stored.
        /// </summary>
        public Response DeleteEvaluacolesJson(string idUser)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    dataAccess.DeleteAll<EvaluacoleJson>("EvaluacoleJson", "IdUser", idUser);
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Evaluaciones json almacenadas Ok",
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }

        /// <summary>
        /// Appends each EvaluacoleJson without clearing the table first. On success Result echoes
        /// the input list.
        /// </summary>
        public Response InsertEvaluacolesJson(List<EvaluacoleJson> EvaluacolesJson)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    foreach (var evaluacoleJson in EvaluacolesJson)
                    {
                        dataAccess.Insert<EvaluacoleJson>(evaluacoleJson);
                    }
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Evaluaciones json almacenadas Ok",
                    Result = EvaluacolesJson,
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }

        /// <summary>
        /// Inserts through InsertGetIdEvaluacoleJson and returns the new id as a boxed int in
        /// Result, the same contract as InsertLocalEvaluation.
        /// </summary>
        public Response InsertLocalEvaluacole(EvaluacoleJson evaluacoleJson)
        {
            try
            {
                int id = 0;

                using (DataAccess dataAccess = new DataAccess())
                {
                    id = dataAccess.InsertGetIdEvaluacoleJson(evaluacoleJson);
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Evaluación local json insertado Ok",
                    Result = id
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }

        /// <summary>
        /// Updates a stored EvaluacoleJson and echoes the argument as Result on success.
        /// </summary>
        public Response UpdateLocalEvaluacole(EvaluacoleJson evaluacoleJson)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    dataAccess.Update<EvaluacoleJson>(evaluacoleJson);
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Evaluación local json actualizado Ok",
                    Result = evaluacoleJson
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }
        #endregion

        #region ReporteJson
        /// <summary>
        /// Inserts a ReporteJson through InsertGetIdReporteJson and returns the new id as a boxed
        /// int Result. InsertReportLocal inserts the same type but returns the object.
        /// </summary>
        public Response InsertLocalReporte(ReporteJson reporteJson)
        {
            try
            {
                int id = 0;

                using (DataAccess dataAccess = new DataAccess())
                {
                    id = dataAccess.InsertGetIdReporteJson(reporteJson);
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Reporte local json insertado Ok",
                    Result = id
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }

        /// <summary>
        /// Updates a ReporteJson with the same Update call as UpdateReportLocal, differing only in
        /// the success message.
        /// </summary>
        public Response UpdateLocalReport(ReporteJson reporteJson)
        {
            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    dataAccess.Update<ReporteJson>(reporteJson);
                }

                return new Response
                {
                    IsSuccess = true,
                    Message = "Reporte local json actualizado Ok",
                    Result = reporteJson
                };
            }
            catch (Exception ex)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = ex.Message,
                };
            }
        }

        /// <summary>
        /// Returns every ReporteJson row, exactly as GetReportsLocal does.
        /// </summary>
        public List<ReporteJson> GetLocalReportsJson()
        {
            using (DataAccess dataAccess = new DataAccess())
            {
                return dataAccess.GetList<ReporteJson>(false);
            }
        }
        #endregion
    }
}
