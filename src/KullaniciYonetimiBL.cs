/*
 * Saves users (KULLANICILAR) after resolving their community, and reads one user or a page of
 * users. SaveKullanici reports a missing community as a returned message rather than an exception.
 * Other failures are wrapped by CreateException and rethrown.
 */
using Ixdetec.Server.ToplulukYonetimi.DataClasses;
using Ixdetec.Server.ToplulukYonetimi.IBusinessLayer;
using CreatechFramework.BLBase;
using CreatechFramework.CommonClasses;
using CreatechFramework.IDatabase;
using System;
using System.Linq;
using CreatechFramework.BLBase.ServerToolkit;

namespace Ixdetec.Server.ToplulukYonetimi.BusinessLayer
{
    public class KullaniciYonetimiBL : BusinessLayerBase, IKullaniciYonetimiBL
    {
        #region Constructor
        public KullaniciYonetimiBL(LsSession session) : base(session)
        {
        }

        public KullaniciYonetimiBL(LsSession session, ICreatechDatabase db) : base(session, db)
        {
        }
        #endregion

        public string SaveKullanici(KULLANICILAR _kullanicilar)
        {
            try
            {
                Db.BeginTransaction();
                // The caller's TOPLULUK_ID is resolved to the ID of the matching TOPLULUK row, and
                // that ID becomes the user's LS_FIRMA_ID.
                var reader = Db.GetDataReader("SELECT T.ID FROM TOPLULUK AS T WHERE T.TOPLULUK_ID = @TOPLULUK_ID",
                    new CreaParameter("TOPLULUK_ID", _kullanicilar.TOPLULUK_ID));
                int id = 0;
                if (reader.Read())
                {
                    // A missing row and a DB null both leave id at 0, which is then treated as
                    // "community not found".
                    id = reader["ID"] == DBNull.Value ? 0 : (int)reader["ID"];
                }
                reader.Close();
                Db.CloseConnection();
                // With no community, the transaction is rolled back and a "community not found"
                // message is returned. The user is not saved.
                if (id == 0)
                {
                    Db.RollbackTransaction();
                    return "Topluluk Bulunamadı !!!";
                }
                _kullanicilar.LS_FIRMA_ID = id;
                SaveEntity(_kullanicilar);
                Db.CommitTransaction();
                // Success is signalled by the string "@OK" rather than a boolean, which keeps it
                // distinct from the not-found message.
                return "@OK";
            }
            catch (Exception ex)
            {
                Db.RollbackTransaction();
                throw CreateException(ex, EHataTipi.Hata, "SaveKullanici", true);
            }
        }

        public KULLANICILAR GetKullanici(int kullaniciId)
        {
            try
            {
                KULLANICILAR[] kullanicilar = GetEntities<KULLANICILAR>("ID = @ID",
                    new CreaParameter("ID", kullaniciId));
                return kullanicilar != null && kullanicilar.Length > 0 ? kullanicilar[0] : null;
            }
            catch (Exception ex)
            {
                throw CreateException(ex, EHataTipi.Hata, "GetKullanici", true);
            }
        }

        public KULLANICILAR[] GetKullanicilar(int page)
        {
            try
            {
                KULLANICILAR[] kullanicilar = GetEntities<KULLANICILAR>(null, null);
                if (kullanicilar == null)
                {
                    return null;
                }
                // Users are sorted by ADI before paging, so each page of 10 follows name order.
                // All of this is done in memory.
                return kullanicilar.OrderBy(x => x.ADI).Page(page, 10).ToArray();
            }
            catch (Exception ex)
            {
                throw CreateException(ex, EHataTipi.Hata, "GetKullanicilar", true);
            }
        }
    }
}
