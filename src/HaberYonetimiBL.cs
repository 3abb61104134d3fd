/*
 * Loads news (HABER) items with their attached images (HABER_RESIMLER), and saves a news item
 * together with its images. The readers fetch the news rows first, then run one image query per
 * news item and store the result in RESIMLER. The save path opens a transaction on Db and stamps
 * the item from the session. It then saves the item and saves each image with the saved item's ID.
 * It commits at the end, or rolls back on any exception.
 */
using Ixdetec.Server.ToplulukYonetimi.DataClasses;
using Ixdetec.Server.ToplulukYonetimi.IBusinessLayer;
using CreatechFramework.BLBase;
using CreatechFramework.CommonClasses;
using CreatechFramework.IDatabase;
using System;
using System.Collections.Generic;
using System.Linq;
using CreatechFramework.BLBase.ServerToolkit;

namespace Ixdetec.Server.ToplulukYonetimi.BusinessLayer
{
    public class HaberYonetimiBL: BusinessLayerBase, IHaberYonetimiBL 
    {
        #region Constructor
        public HaberYonetimiBL(LsSession session): base(session)
        {            
        }

        public HaberYonetimiBL(LsSession session, ICreatechDatabase db): base(session, db)
        {
        }
        #endregion

        public HABER[] GetHaberler(int page)
        {
            try
            {
                HABER[] haberler = GetEntities<HABER>(null, null);
                if (haberler == null)
                {
                    return null;
                }
                // All news rows are loaded and then paged in memory at 10 per page. Images are
                // queried only for the rows on the chosen page, so each page costs one extra query
                // per item.
                List<HABER> haber = haberler.Page(page, 10).ToList();
                if (haber != null && haber.Count > 0)
                {
                    for (int i = 0; i < haber.Count; i++)
                    {
                        // The list view attaches only images marked VITRIN = 1. GetHaber, by
                        // contrast, attaches every image.
                        HABER_RESIMLER[] resimler = GetEntities<HABER_RESIMLER>("HABER_ID = @HABER_ID AND VITRIN = 1",
                            new CreaParameter("HABER_ID", haber[i].ID));

                        haber[i].RESIMLER = resimler;
                    }
                }
                return haber.ToArray();
            }
            catch (Exception ex)
            {
                throw CreateException(ex, EHataTipi.Hata, "GetHaberler", true);
            }
        }

        public HABER GetHaber(int haberId)
        {
            try
            {
                HABER[] haberler = GetEntities<HABER>("ID = @ID",
                    new CreaParameter("ID", haberId));

                if (haberler!= null && haberler.Length > 0)
                {
                    for (int i = 0; i < haberler.Length; i++)
                    {
                        HABER_RESIMLER[] resimler = GetEntities<HABER_RESIMLER>("HABER_ID = @HABER_ID",
                            new CreaParameter("HABER_ID", haberler[i].ID));

                        haberler[i].RESIMLER = resimler;
                    }
                }
                // Returns the first match. A null or empty lookup gives null.
                return haberler != null && haberler.Length > 0 ? haberler[0] : null;
            }
            catch (Exception ex)
            {
                throw CreateException(ex, EHataTipi.Hata, "GetHaberler", true);
            }
        }

        public HABER[] GetVitrinHaberler()
        {
            try
            {
                // Only news rows with VITRIN = 1 are returned. Each keeps at most one showcase
                // image: the first one the image query returns, or an empty array when that query
                // gives null.
                HABER[] haberler = GetEntities<HABER>("VITRIN = 1",null);
                if (haberler != null)
                {
                    for (int i = 0; i < haberler.Length; i++)
                    {
                        HABER_RESIMLER[] resimler = GetEntities<HABER_RESIMLER>("HABER_ID = @HABER_ID AND VITRIN = 1",
                            new CreaParameter("HABER_ID", haberler[i].ID));
                        List<HABER_RESIMLER> resimlers = new List<HABER_RESIMLER>();
                        if (resimler != null)
                        {
                            resimlers.Add(resimler[0]);
                        }
                        haberler[i].RESIMLER = resimlers.ToArray();
                    }
                }
                return haberler;
            }
            catch (Exception ex)
            {
                throw CreateException(ex, EHataTipi.Hata, "GetVitrinHaberler", true);
            }
        }

        public bool SaveHaber(HABER _haber)
        {
            try
            {                
                Db.BeginTransaction();
                // KULLANICI_ID, LS_FIRMA_ID and TARIH are always set on the server from the
                // session and the clock, replacing whatever the caller sent.
                _haber.KULLANICI_ID = LsSession.KULLANICI_ID;
                _haber.LS_FIRMA_ID = LsSession.LS_FIRMA_ID;
                _haber.TARIH = DateTime.Now;
                // The saved entity returned here supplies the ID that links each image row, so
                // this save must come before the image loop.
                HABER kaydedilen = SaveEntity(_haber);
                if (_haber.RESIMLER != null)
                {
                    for (int i = 0; i < _haber.RESIMLER.Length; i++)
                    {
                        _haber.RESIMLER[i].HABER_ID = kaydedilen.ID;
                        _haber.RESIMLER[i].LS_FIRMA_ID = LsSession.LS_FIRMA_ID;
                        SaveEntity(_haber.RESIMLER[i]);
                    }
                }
                Db.CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
                // Rolling back here undoes the news row and any images already saved. For example,
                // a failure on the third image leaves none of them stored.
                Db.RollbackTransaction();
                throw CreateException(ex, EHataTipi.Hata, "SaveHaber", true);
            }
        }
    }
}
