/*
 * Loads classified ads (ILAN) with their images (ILAN_RESIMLER), and saves an ad with its images
 * in one transaction. The readers fetch ad rows, then run one image query per ad and assign the
 * result to RESIMLER. SaveIlan stamps the ad from the session and the current time, then saves it.
 * It links each image to the saved ad's ID and firm, and commits, or rolls back if any step
 * throws.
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
    public class IlanYonetimiBL: BusinessLayerBase, IIlanYonetimiBL 
    {
        #region Constructor
        public IlanYonetimiBL(LsSession session): base(session)
        {            
        }

        public IlanYonetimiBL(LsSession session, ICreatechDatabase db): base(session, db)
        {
        }
        #endregion

        public ILAN[] GetIlanlar(int page)
        {
            try
            {
                ILAN[] ilanlar = GetEntities<ILAN>(null, null);
                if (ilanlar == null)
                {
                    return null;
                }
                // Paging is done in memory on the full ad list, at 10 per page. Only ads on that
                // page get an image query, and it is limited to VITRIN = 1 images.
                List<ILAN> ilan = ilanlar.Page(page, 10).ToList();
                if (ilan != null && ilan.Count > 0)
                {
                    for (int i = 0; i < ilan.Count; i++)
                    {
                        ILAN_RESIMLER[] resimler = GetEntities<ILAN_RESIMLER>("ILAN_ID = @ILAN_ID AND VITRIN = 1",
                            new CreaParameter("ILAN_ID", ilan[i].ID));

                        ilan[i].RESIMLER = resimler;
                    }
                }
                return ilan.ToArray();
            }
            catch (Exception ex)
            {
                throw CreateException(ex, EHataTipi.Hata, "GetIlanlar", true);
            }
        }

        public ILAN GetIlan(int ilanId)
        {
            try
            {
                ILAN[] ilanlar = GetEntities<ILAN>("ID = @ID",
                    new CreaParameter("ID", ilanId));

                if (ilanlar != null && ilanlar.Length > 0)
                {
                    for (int i = 0; i < ilanlar.Length; i++)
                    {
                        // The single-ad view attaches all images, with no VITRIN filter.
                        ILAN_RESIMLER[] resimler = GetEntities<ILAN_RESIMLER>("ILAN_ID = @ILAN_ID",
                            new CreaParameter("ILAN_ID", ilanlar[i].ID));

                        ilanlar[i].RESIMLER = resimler;
                    }
                }
                // Returns the first matching ad, or null when the lookup gives null or nothing.
                return ilanlar != null && ilanlar.Length > 0 ? ilanlar[0] : null;
            }
            catch (Exception ex)
            {
                throw CreateException(ex, EHataTipi.Hata, "GetIlanlar", true);
            }
        }

        public ILAN[] GetVitrinIlanlar()
        {
            try
            {
                // Showcase ads are chosen by VITRIN = 1, but their image query has no VITRIN
                // filter. Each ad therefore keeps the first of all its images, or none when the
                // query returns null.
                ILAN[] ilanlar = GetEntities<ILAN>("VITRIN = 1", null);
                if (ilanlar != null)
                {
                    for (int i = 0; i < ilanlar.Length; i++)
                    {
                        ILAN_RESIMLER[] resimler = GetEntities<ILAN_RESIMLER>("ILAN_ID = @ILAN_ID",
                            new CreaParameter("ILAN_ID", ilanlar[i].ID));
                        List<ILAN_RESIMLER> resimlers = new List<ILAN_RESIMLER>();
                        if (resimler != null)
                        {
                            resimlers.Add(resimler[0]);
                        }
                        ilanlar[i].RESIMLER = resimlers.ToArray();
                    }
                }
                return ilanlar;
            }
            catch (Exception ex)
            {
                throw CreateException(ex, EHataTipi.Hata, "GetVitrinIlanlar", true);
            }
        }
        
        public bool SaveIlan(ILAN _ilan)
        {
            try
            {               
                Db.BeginTransaction();
                // User, date and firm come from the session and the clock, so caller-supplied
                // values for these fields are replaced.
                _ilan.KULLANICI_ID = LsSession.KULLANICI_ID;
                _ilan.TARIH = DateTime.Now;
                _ilan.LS_FIRMA_ID = LsSession.LS_FIRMA_ID;
                ILAN kaydedilen = SaveEntity(_ilan);
                if (_ilan.RESIMLER != null)
                {
                    for (int i = 0; i < _ilan.RESIMLER.Length; i++)
                    {
                        // Each image takes its ILAN_ID from the saved ad, so the ad must be saved
                        // before its images.
                        _ilan.RESIMLER[i].ILAN_ID = kaydedilen.ID;
                        _ilan.RESIMLER[i].LS_FIRMA_ID = LsSession.LS_FIRMA_ID;
                        SaveEntity(_ilan.RESIMLER[i]);
                    }
                }
                Db.CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {               
                // Rollback discards the ad and every image saved so far in this call.
                Db.RollbackTransaction();
                throw CreateException(ex, EHataTipi.Hata, "SaveIlan", true);
            }
        }
    }
}
