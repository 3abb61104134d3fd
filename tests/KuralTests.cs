/*
 * Checks that every listing of a community with no saved rows returns null rather than an empty
 * array, across all four business layer classes.
 */
using Ixdetec.Server.ToplulukYonetimi.BusinessLayer;
using CreatechFramework.CommonClasses;
using Xunit;

namespace Ixdetec.Server.ToplulukYonetimi.Tests
{
    public class KuralTests
    {
        [Fact]
        public void BosToplulugunListeleriNullDoner()
        {
            LsSession session = Topluluk.Yeni(out _);
            // Nothing is saved under this session, not even a user, so every listing is empty.
            Assert.Null(new KullaniciYonetimiBL(session).GetKullanicilar(0));
            Assert.Null(new EtkinlikYonetimiBL(session).GetEtkinlikler(0));
            Assert.Null(new HaberYonetimiBL(session).GetHaberler(0));
            Assert.Null(new HaberYonetimiBL(session).GetVitrinHaberler());
            Assert.Null(new IlanYonetimiBL(session).GetIlanlar(0));
            Assert.Null(new IlanYonetimiBL(session).GetVitrinIlanlar());
        }
    }
}
