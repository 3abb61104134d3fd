/*
 * xUnit tests for KullaniciYonetimiBL. Registration runs under a blank LsSession, and the tests
 * check three things. The user lands in the community its TOPLULUK_ID names and takes that
 * community's ID as LS_FIRMA_ID. An unknown TOPLULUK_ID saves nothing. Listings come in pages
 * ordered by ADI.
 */
using Ixdetec.Server.ToplulukYonetimi.BusinessLayer;
using Ixdetec.Server.ToplulukYonetimi.DataClasses;
using CreatechFramework.CommonClasses;
using System;
using System.Linq;
using Xunit;

namespace Ixdetec.Server.ToplulukYonetimi.Tests
{
    public class KullaniciYonetimiBLTests
    {
        [Fact]
        public void SaveKullanici_KullaniciyiToplulugunaKaydeder()
        {
            LsSession session = Topluluk.Yeni(out int toplulukId);
            KULLANICILAR kullanici = new KULLANICILAR { ADI = "Ayşe", TOPLULUK_ID = toplulukId };
            // The blank session carries no LS_FIRMA_ID, so the value checked below can only come
            // from the community looked up by TOPLULUK_ID.
            Assert.Equal("@OK", new KullaniciYonetimiBL(new LsSession()).SaveKullanici(kullanici));
            Assert.Equal(session.LS_FIRMA_ID,
                Topluluk.Sorgu("SELECT LS_FIRMA_ID FROM KULLANICILAR WHERE ID = @DEGER", kullanici.ID));
        }

        [Fact]
        public void SaveKullanici_BilinmeyenToplulukIcinKaydetmez()
        {
            // Topluluk.Yeni only draws positive values, so a negative TOPLULUK_ID matches no
            // community the tests make.
            int toplulukId = -Random.Shared.Next(1, int.MaxValue);
            KULLANICILAR kullanici = new KULLANICILAR { ADI = "Ali", TOPLULUK_ID = toplulukId };
            Assert.Equal("Topluluk Bulunamadı !!!", new KullaniciYonetimiBL(new LsSession()).SaveKullanici(kullanici));
            // Counts rows by TOPLULUK_ID, so a row saved under any LS_FIRMA_ID would still be
            // found.
            Assert.Equal(0, Topluluk.Sorgu("SELECT COUNT(*) FROM KULLANICILAR WHERE TOPLULUK_ID = @DEGER", toplulukId));
        }

        [Fact]
        public void GetKullanici_KullaniciyiDoner()
        {
            LsSession session = Topluluk.Yeni(out int toplulukId);
            KULLANICILAR kullanici = new KULLANICILAR { ADI = "Ayşe", TOPLULUK_ID = toplulukId };
            new KullaniciYonetimiBL(new LsSession()).SaveKullanici(kullanici);
            Assert.Equal("Ayşe", new KullaniciYonetimiBL(session).GetKullanici(kullanici.ID).ADI);
        }

        [Fact]
        public void GetKullanicilar_AdinaGoreOnarOnarDoner()
        {
            LsSession session = Topluluk.Yeni(out int toplulukId);
            KullaniciYonetimiBL bl = new KullaniciYonetimiBL(session);
            // Saves K11 down to K01, so ID order would put K11 first; the asserts below pass only
            // if listings are sorted by ADI. The two-digit names keep text order equal to number
            // order, since K02 sorts before K10.
            for (int i = 11; i > 0; i--)
            {
                bl.SaveKullanici(new KULLANICILAR { ADI = "K" + i.ToString("00"), TOPLULUK_ID = toplulukId });
            }
            Assert.Equal(Enumerable.Range(1, 10).Select(i => "K" + i.ToString("00")), bl.GetKullanicilar(0).Select(k => k.ADI));
            // Page 0 holds ten users and page 1 the eleventh, so pages are ten long and numbered
            // from zero.
            Assert.Equal("K11", Assert.Single(bl.GetKullanicilar(1)).ADI);
        }
    }
}
