// Stand-in for the CreatechFramework server framework, which can't be had: its database access, here over PostgreSQL through Npgsql.
using Npgsql;
using System;
using System.Data;

namespace CreatechFramework.IDatabase
{
    public class CreaParameter
    {
        public CreaParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    public interface ICreatechDatabase
    {
        void BeginTransaction();
        void CommitTransaction();
        void RollbackTransaction();
        void CloseConnection();
        IDataReader GetDataReader(string sql, params CreaParameter[] parameters);
    }

    public class CreatechDatabase : ICreatechDatabase
    {
        private readonly NpgsqlConnection baglanti = new NpgsqlConnection(Environment.GetEnvironmentVariable("CREATECH_DB")
            ?? "Host=localhost;Username=postgres;Password=postgres;Database=topluluk");
        private NpgsqlTransaction islem;

        public void BeginTransaction()
        {
            Ac();
            islem = baglanti.BeginTransaction();
        }

        public void CommitTransaction()
        {
            islem.Commit();
            Bitir();
        }

        public void RollbackTransaction()
        {
            if (islem != null)
            {
                islem.Rollback();
                Bitir();
            }
        }

        public void CloseConnection()
        {
            if (islem == null)
            {
                baglanti.Close();
            }
        }

        public IDataReader GetDataReader(string sql, params CreaParameter[] parameters)
        {
            Ac();
            NpgsqlCommand komut = new NpgsqlCommand(sql, baglanti, islem);
            foreach (CreaParameter parametre in parameters ?? new CreaParameter[0])
            {
                komut.Parameters.AddWithValue(parametre.Name, parametre.Value ?? DBNull.Value);
            }
            return komut.ExecuteReader(islem == null ? CommandBehavior.CloseConnection : CommandBehavior.Default);
        }

        private void Ac()
        {
            if (baglanti.State != ConnectionState.Open)
            {
                baglanti.Open();
            }
        }

        private void Bitir()
        {
            islem.Dispose();
            islem = null;
            baglanti.Close();
        }
    }
}
