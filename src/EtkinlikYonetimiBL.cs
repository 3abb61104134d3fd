/*
 * Reads and saves event (ETKINLIK) records through the BusinessLayerBase entity helpers, scoped by
 * the session passed to the constructor. Each method wraps any failure with CreateException as a
 * Hata-type error tagged with its method name, and rethrows it.
 */
using Ixdetec.Server.ToplulukYonetimi.DataClasses;
using Ixdetec.Server.ToplulukYonetimi.IBusinessLayer;
using CreatechFramework.CommonClasses;
using CreatechFramework.IDatabase;
using System;
using CreatechFramework.BLBase;
using System.Linq;
using CreatechFramework.BLBase.ServerToolkit;

namespace Ixdetec.Server.ToplulukYonetimi.BusinessLayer
{
    public class EtkinlikYonetimiBL: BusinessLayerBase, IEtkinlikYonetimiBL
    {
        #region Constructor
        public EtkinlikYonetimiBL(LsSession session): base(session)
        {            
        }

        public EtkinlikYonetimiBL(LsSession session, ICreatechDatabase db): base(session, db)
        {
        }
        #endregion

        public ETKINLIK[] GetEtkinlikler(int page)
        {
            try
            {
                ETKINLIK[] etkinlikler = GetEntities<ETKINLIK>(null, null);
                if (etkinlikler == null)
                {
                    return null;
                }
                // GetEntities is called with no filter, so every row is loaded and then paged in
                // memory at 10 per page. A null result from GetEntities is passed back as null,
                // not as an empty array.
                return etkinlikler.Page(page, 10).ToArray();
            }
            catch (Exception ex)
            {
                throw CreateException(ex, EHataTipi.Hata, "GetEtkinlikler", true);
            }
        }

        public ETKINLIK GetEtkinlik(int etkinlikId)
        {
            try
            {
                ETKINLIK[] etkinlikler = GetEntities<ETKINLIK>("ID = @ID",
                    new CreaParameter("ID", etkinlikId));
                // Only the first match is returned. A null or empty result gives null, so callers
                // must allow for an unknown ID.
                return etkinlikler != null && etkinlikler.Length > 0 ? etkinlikler[0] : null;
            }
            catch (Exception ex)
            {
                throw CreateException(ex, EHataTipi.Hata, "GetEtkinlik", true);
            }
        }

        public bool SaveEtkinlik(ETKINLIK _etkinlik)
        {
            try
            {
                // The firm ID is always overwritten from the session before saving, so any value
                // the caller set is ignored.
                _etkinlik.LS_FIRMA_ID = LsSession.LS_FIRMA_ID;
                SaveEntity(_etkinlik);
                return true;
            }
            catch (Exception ex)
            {
                throw CreateException(ex, EHataTipi.Hata, "SaveEtkinlik", true);
            }
        }
    }
}
