/*
 * xUnit tests for IlanYonetimiBL: each builds ILAN objects with Ilan, saves them in a fresh
 * community and checks which RESIMLER rows each read returns. Together they show that GetIlan
 * returns all rows and GetIlanlar only those with VITRIN 1. They also show that GetVitrinIlanlar
 * returns only vitrin ILAN, each with a single row.
 */
using Ixdetec.Server.ToplulukYonetimi.BusinessLayer;
using Ixdetec.Server.ToplulukYonetimi.DataClasses;
using CreatechFramework.CommonClasses;
using System;
using System.Linq;
using Xunit;

namespace Ixdetec.Server.ToplulukYonetimi.Tests
{
    public class IlanYonetimiBLTests
    {
        /// <summary>
        /// Builds an ILAN with the given VITRIN and one RESIMLER row per extra value; Ilan(0, 0, 1)
        /// gives a non-vitrin ILAN with rows flagged 0 and 1.
        /// </summary>
        private static ILAN Ilan(int vitrin, params int[] resimVitrinleri)
        {
            return new ILAN { VITRIN = vitrin, RESIMLER = resimVitrinleri.Select(v => new ILAN_RESIMLER { VITRIN = v }).ToArray() };
        }

        [Fact]
        public void SaveIlan_IlaniVeResimleriniOturumlaKaydeder()
        {
            LsSession session = Topluluk.Yeni(out _);
            ILAN ilan = Ilan(0, 0);
            Assert.True(new IlanYonetimiBL(session).SaveIlan(ilan));
            ILAN kayit = new IlanYonetimiBL(session).GetIlan(ilan.ID);
            // KULLANICI_ID and TARIH are left unset here, so the save must fill both: the user
            // from the session and TARIH near the current local time.
            Assert.Equal(session.KULLANICI_ID, kayit.KULLANICI_ID);
            Assert.True(DateTime.Now - kayit.TARIH < TimeSpan.FromMinutes(1));
            // The child row's ILAN_ID must be set to the new parent's ID.
            Assert.Equal(ilan.ID, Assert.Single(kayit.RESIMLER).ILAN_ID);
        }

        [Fact]
        public void GetIlan_TumResimleriyleDoner()
        {
            IlanYonetimiBL bl = new IlanYonetimiBL(Topluluk.Yeni(out _));
            ILAN ilan = Ilan(0, 0, 1);
            bl.SaveIlan(ilan);
            // A second ILAN in the same community checks that its rows are not mixed into the
            // first one's.
            bl.SaveIlan(Ilan(0, 1));
            Assert.Equal(ilan.RESIMLER.Select(r => r.ID), bl.GetIlan(ilan.ID).RESIMLER.Select(r => r.ID));
        }

        [Fact]
        public void GetIlanlar_VitrinResimleriyleDoner()
        {
            IlanYonetimiBL bl = new IlanYonetimiBL(Topluluk.Yeni(out _));
            ILAN ilan = Ilan(0, 0, 1);
            bl.SaveIlan(ilan);
            // Only RESIMLER[1], the row flagged VITRIN 1, may come back with the listing.
            Assert.Equal(ilan.RESIMLER[1].ID, Assert.Single(Assert.Single(bl.GetIlanlar(0)).RESIMLER).ID);
        }

        [Fact]
        public void GetVitrinIlanlar_VitrinIlanlariniIlkResmiyleDoner()
        {
            IlanYonetimiBL bl = new IlanYonetimiBL(Topluluk.Yeni(out _));
            // Rows are flagged 1 and 0, so RESIMLER[0] is both the first row and the only one with
            // VITRIN 1.
            ILAN vitrin = Ilan(1, 1, 0);
            // A non-vitrin ILAN, even one with a vitrin row, must not be listed.
            bl.SaveIlan(Ilan(0, 1));
            bl.SaveIlan(vitrin);
            ILAN sonuc = Assert.Single(bl.GetVitrinIlanlar());
            Assert.Equal(vitrin.ID, sonuc.ID);
            Assert.Equal(vitrin.RESIMLER[0].ID, Assert.Single(sonuc.RESIMLER).ID);
        }
    }
}
