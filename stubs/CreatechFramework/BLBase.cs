// Stand-in for the CreatechFramework server framework, which can't be had: the base of the business layer classes,
// which reads and saves entities in the table named as their class, within the session's LS_FIRMA_ID.
using CreatechFramework.CommonClasses;
using CreatechFramework.IDatabase;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace CreatechFramework.BLBase
{
    public abstract class BusinessLayerBase
    {
        protected BusinessLayerBase(LsSession session) : this(session, new CreatechDatabase())
        {
        }

        protected BusinessLayerBase(LsSession session, ICreatechDatabase db)
        {
            LsSession = session;
            Db = db;
        }

        public LsSession LsSession { get; private set; }
        public ICreatechDatabase Db { get; private set; }

        protected T[] GetEntities<T>(string where, params CreaParameter[] parameters) where T : new()
        {
            List<CreaParameter> parametreler = new List<CreaParameter>(parameters ?? new CreaParameter[0]);
            parametreler.Add(new CreaParameter("LS_FIRMA_ID", LsSession.LS_FIRMA_ID));
            string sql = "SELECT * FROM " + typeof(T).Name + " WHERE LS_FIRMA_ID = @LS_FIRMA_ID"
                + (where == null ? "" : " AND (" + where + ")") + " ORDER BY ID";
            List<T> entities = new List<T>();
            using (IDataReader reader = Db.GetDataReader(sql, parametreler.ToArray()))
            {
                while (reader.Read())
                {
                    T entity = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        PropertyInfo alan = typeof(T).GetProperty(reader.GetName(i),
                            BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                        if (alan != null && reader[i] != DBNull.Value)
                        {
                            alan.SetValue(entity, reader[i]);
                        }
                    }
                    entities.Add(entity);
                }
            }
            return entities.Count == 0 ? null : entities.ToArray();
        }

        protected T SaveEntity<T>(T entity)
        {
            PropertyInfo id = typeof(T).GetProperty("ID");
            PropertyInfo[] alanlar = typeof(T).GetProperties()
                .Where(p => p.Name != "ID" && (p.PropertyType.IsValueType || p.PropertyType == typeof(string))).ToArray();
            int idDegeri = (int)id.GetValue(entity);
            List<CreaParameter> parametreler = alanlar.Select(p => new CreaParameter(p.Name, p.GetValue(entity))).ToList();
            parametreler.Add(new CreaParameter("ID", idDegeri));
            string sql = idDegeri == 0
                ? "INSERT INTO " + typeof(T).Name + " (" + string.Join(", ", alanlar.Select(p => p.Name))
                    + ") VALUES (" + string.Join(", ", alanlar.Select(p => "@" + p.Name)) + ") RETURNING ID"
                : "UPDATE " + typeof(T).Name + " SET " + string.Join(", ", alanlar.Select(p => p.Name + " = @" + p.Name))
                    + " WHERE ID = @ID";
            using (IDataReader reader = Db.GetDataReader(sql, parametreler.ToArray()))
            {
                if (reader.Read())
                {
                    id.SetValue(entity, reader[0]);
                }
            }
            return entity;
        }

        protected Exception CreateException(Exception ex, EHataTipi hataTipi, string metod, bool secenek)
        {
            return new Exception(metod + " (" + hataTipi + "): " + ex.Message, ex);
        }
    }
}

namespace CreatechFramework.BLBase.ServerToolkit
{
    public static class ServerToolkitExtensions
    {
        public static IEnumerable<T> Page<T>(this IEnumerable<T> source, int page, int size)
        {
            return source.Skip(page * size).Take(size);
        }
    }
}
