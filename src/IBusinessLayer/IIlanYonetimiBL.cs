/*
 * Reads and saves ILAN rows with their RESIMLER; the tests show empty listings return null.
 */
using Ixdetec.Server.ToplulukYonetimi.DataClasses;

namespace Ixdetec.Server.ToplulukYonetimi.IBusinessLayer
{
    public interface IIlanYonetimiBL
    {
        ILAN[] GetIlanlar(int page);
        ILAN GetIlan(int ilanId);
        /// <summary>
        /// Takes no page, unlike GetIlanlar.
        /// </summary>
        ILAN[] GetVitrinIlanlar();
        bool SaveIlan(ILAN _ilan);
    }
}
