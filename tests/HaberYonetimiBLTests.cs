/*
 * xUnit tests for HaberYonetimiBL: each builds HABER objects with Haber, saves them in a fresh
 * community and checks which RESIMLER rows each read returns. Together they show that GetHaber
 * returns all rows and GetHaberler only those with VITRIN 1. They also show that GetVitrinHaberler
 * returns only vitrin HABER, each with its first VITRIN 1 row.
 */
using Ixdetec.Server.ToplulukYonetimi.BusinessLayer;
using Ixdetec.Server.ToplulukYonetimi.DataClasses;
using CreatechFramework.CommonClasses;
using System;
using System.Linq;
using Xunit;

namespace Ixdetec.Server.ToplulukYonetimi.Tests
{
    public class HaberYonetimiBLTests
    {
        /// <summary>
        /// Builds a HABER with the given VITRIN and one RESIMLER row per extra value; Haber(0, 0,
        /// 1) gives a non-vitrin HABER with rows flagged 0 and 1.
        /// </summary>
        private static HABER Haber(int vitrin, params int[] resimVitrinleri)
        {
            return new HABER { VITRIN = vitrin, RESIMLER = resimVitrinleri.Select(v => new HABER_RESIMLER { VITRIN = v }).ToArray() };
        }

        [Fact]
        public void SaveHaber_HaberiVeResimleriniOturumlaKaydeder()
        {
            LsSession session = Topluluk.Yeni(out _);
            HABER haber = Haber(0, 0);
            Assert.True(new HaberYonetimiBL(session).SaveHaber(haber));
            HABER kayit = new HaberYonetimiBL(session).GetHaber(haber.ID);
            // KULLANICI_ID and TARIH are left unset here, so the save must fill both: the user
            // from the session and TARIH near the current local time.
            Assert.Equal(session.KULLANICI_ID, kayit.KULLANICI_ID);
            Assert.True(DateTime.Now - kayit.TARIH < TimeSpan.FromMinutes(1));
            // The child row's HABER_ID must be set to the new parent's ID.
            Assert.Equal(haber.ID, Assert.Single(kayit.RESIMLER).HABER_ID);
        }

        [Fact]
        public void GetHaber_TumResimleriyleDoner()
        {
            HaberYonetimiBL bl = new HaberYonetimiBL(Topluluk.Yeni(out _));
            HABER haber = Haber(0, 0, 1);
            bl.SaveHaber(haber);
            // A second HABER in the same community checks that its rows are not mixed into the
            // first one's.
            bl.SaveHaber(Haber(0, 1));
            Assert.Equal(haber.RESIMLER.Select(r => r.ID), bl.GetHaber(haber.ID).RESIMLER.Select(r => r.ID));
        }

        [Fact]
        public void GetHaberler_VitrinResimleriyleDoner()
        {
            HaberYonetimiBL bl = new HaberYonetimiBL(Topluluk.Yeni(out _));
            HABER haber = Haber(0, 0, 1);
            bl.SaveHaber(haber);
            // Only RESIMLER[1], the row flagged VITRIN 1, may come back with the listing.
            Assert.Equal(haber.RESIMLER[1].ID, Assert.Single(Assert.Single(bl.GetHaberler(0)).RESIMLER).ID);
        }

        [Fact]
        public void GetVitrinHaberler_VitrinHaberleriniIlkVitrinResmiyleDoner()
        {
            HaberYonetimiBL bl = new HaberYonetimiBL(Topluluk.Yeni(out _));
            HABER vitrin = Haber(1, 0, 1, 1);
            // A non-vitrin HABER, even one with a vitrin row, must not be listed.
            bl.SaveHaber(Haber(0, 1));
            bl.SaveHaber(vitrin);
            HABER sonuc = Assert.Single(bl.GetVitrinHaberler());
            Assert.Equal(vitrin.ID, sonuc.ID);
            // Of rows flagged 0, 1, 1, only the first with VITRIN 1, RESIMLER[1], is expected.
            Assert.Equal(vitrin.RESIMLER[1].ID, Assert.Single(sonuc.RESIMLER).ID);
        }
    }
}
