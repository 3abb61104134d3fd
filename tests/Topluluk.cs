/*
 * Test helpers that reach the database directly, without the business layer.
 */
using CreatechFramework.CommonClasses;
using CreatechFramework.IDatabase;
using System;
using System.Data;

namespace Ixdetec.Server.ToplulukYonetimi.Tests
{
    public static class Topluluk
    {
        public static LsSession Yeni(out int toplulukId)
        {
            toplulukId = Random.Shared.Next(1, int.MaxValue);
            // The new TOPLULUK row's generated ID becomes the session's LS_FIRMA_ID; KULLANICI_ID
            // is a fixed value that the save tests compare against.
            int id = Sorgu("INSERT INTO TOPLULUK (TOPLULUK_ID) VALUES (@DEGER) RETURNING ID", toplulukId);
            return new LsSession { LS_FIRMA_ID = id, KULLANICI_ID = 7 };
        }

        public static int Sorgu(string sql, int deger)
        {
            using (IDataReader reader = new CreatechDatabase().GetDataReader(sql, new CreaParameter("DEGER", deger)))
            {
                reader.Read();
                return Convert.ToInt32(reader[0]);
            }
        }
    }
}
