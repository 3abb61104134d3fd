/*
 * Reads and saves ETKINLIK rows of the session's community; the tests show empty listings return
 * null.
 */
using Ixdetec.Server.ToplulukYonetimi.DataClasses;

namespace Ixdetec.Server.ToplulukYonetimi.IBusinessLayer
{
    public interface IEtkinlikYonetimiBL
    {
        /// <summary>
        /// page counts from zero.
        /// </summary>
        ETKINLIK[] GetEtkinlikler(int page);
        ETKINLIK GetEtkinlik(int etkinlikId);
        bool SaveEtkinlik(ETKINLIK _etkinlik);
    }
}
