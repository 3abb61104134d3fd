/*
 * Reads and saves HABER rows with their RESIMLER; the tests show empty listings return null.
 */
using Ixdetec.Server.ToplulukYonetimi.DataClasses;

namespace Ixdetec.Server.ToplulukYonetimi.IBusinessLayer
{
    public interface IHaberYonetimiBL
    {
        HABER[] GetHaberler(int page);
        HABER GetHaber(int haberId);
        /// <summary>
        /// Takes no page, unlike GetHaberler.
        /// </summary>
        HABER[] GetVitrinHaberler();
        bool SaveHaber(HABER _haber);
    }
}
