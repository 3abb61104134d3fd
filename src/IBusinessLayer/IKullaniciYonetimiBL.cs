/*
 * SaveKullanici returns "@OK" or an error text instead of throwing for an unknown community;
 * GetKullanicilar pages ten at a time by ADI.
 */
using Ixdetec.Server.ToplulukYonetimi.DataClasses;

namespace Ixdetec.Server.ToplulukYonetimi.IBusinessLayer
{
    public interface IKullaniciYonetimiBL
    {
        string SaveKullanici(KULLANICILAR _kullanicilar);
        KULLANICILAR GetKullanici(int kullaniciId);
        KULLANICILAR[] GetKullanicilar(int page);
    }
}
