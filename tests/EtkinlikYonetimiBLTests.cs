/*
 * xUnit tests for EtkinlikYonetimiBL against the database. Each test makes a fresh community
 * through Topluluk.Yeni, so whatever it reads back can only be what it saved itself. Saves are
 * checked through the ID that SaveEtkinlik writes back into the passed ETKINLIK.
 */
using Ixdetec.Server.ToplulukYonetimi.BusinessLayer;
using Ixdetec.Server.ToplulukYonetimi.DataClasses;
using CreatechFramework.CommonClasses;
using System.Linq;
using Xunit;

namespace Ixdetec.Server.ToplulukYonetimi.Tests
{
    public class EtkinlikYonetimiBLTests
    {
        [Fact]
        public void SaveEtkinlik_EtkinligiOturumunToplulugunaKaydeder()
        {
            LsSession session = Topluluk.Yeni(out _);
            ETKINLIK etkinlik = new ETKINLIK();
            Assert.True(new EtkinlikYonetimiBL(session).SaveEtkinlik(etkinlik));
            // Reads the row straight from the table, so this check does not depend on the business
            // layer's own reads.
            Assert.Equal(session.LS_FIRMA_ID,
                Topluluk.Sorgu("SELECT LS_FIRMA_ID FROM ETKINLIK WHERE ID = @DEGER", etkinlik.ID));
        }

        [Fact]
        public void GetEtkinlik_EtkinligiDoner()
        {
            EtkinlikYonetimiBL bl = new EtkinlikYonetimiBL(Topluluk.Yeni(out _));
            ETKINLIK etkinlik = new ETKINLIK();
            bl.SaveEtkinlik(etkinlik);
            Assert.Equal(etkinlik.ID, bl.GetEtkinlik(etkinlik.ID).ID);
        }

        [Fact]
        public void GetEtkinlikler_ToplulugunEtkinlikleriniDoner()
        {
            EtkinlikYonetimiBL bl = new EtkinlikYonetimiBL(Topluluk.Yeni(out _));
            ETKINLIK[] etkinlikler = { new ETKINLIK(), new ETKINLIK() };
            bl.SaveEtkinlik(etkinlikler[0]);
            bl.SaveEtkinlik(etkinlikler[1]);
            // Expects both rows on page 0, in the order they were saved.
            Assert.Equal(etkinlikler.Select(e => e.ID), bl.GetEtkinlikler(0).Select(e => e.ID));
        }

        [Fact]
        public void GetEtkinlik_OlmayanIdIcinNullDoner()
        {
            // Relies on -1 never being a stored ID.
            Assert.Null(new EtkinlikYonetimiBL(Topluluk.Yeni(out _)).GetEtkinlik(-1));
        }
    }
}
