// Stands in for the server that loads the business layer: registers a user, then works as that user's session.
using Ixdetec.Server.ToplulukYonetimi.BusinessLayer;
using Ixdetec.Server.ToplulukYonetimi.DataClasses;
using Ixdetec.Server.ToplulukYonetimi.IBusinessLayer;
using CreatechFramework.CommonClasses;
using System;
using System.Linq;

namespace Ixdetec.Server.ToplulukYonetimi.Example
{
    public class Program
    {
        public static void Main(string[] args)
        {
            // args[0] must parse as an int naming an existing community's TOPLULUK_ID, and args[1]
            // becomes ADI; with fewer than two arguments the indexing throws.
            KULLANICILAR kullanici = new KULLANICILAR { TOPLULUK_ID = int.Parse(args[0]), ADI = args[1] };
            // Registration runs under a blank LsSession because the community comes from
            // TOPLULUK_ID; the tests show the stored LS_FIRMA_ID is that community's ID.
            string sonuc = new KullaniciYonetimiBL(new LsSession()).SaveKullanici(kullanici);
            Console.WriteLine(sonuc);
            // Any other result is an error text, for example when no community has that
            // TOPLULUK_ID; it was printed above and nothing else runs.
            if (sonuc != "@OK")
            {
                return;
            }

            // This session is built from the ID and LS_FIRMA_ID that SaveKullanici left in
            // kullanici, so every call below reads and writes that community as this user.
            LsSession session = new LsSession { LS_FIRMA_ID = kullanici.LS_FIRMA_ID, KULLANICI_ID = kullanici.ID };
            IKullaniciYonetimiBL kullaniciBL = new KullaniciYonetimiBL(session);
            IEtkinlikYonetimiBL etkinlikBL = new EtkinlikYonetimiBL(session);
            IHaberYonetimiBL haberBL = new HaberYonetimiBL(session);
            IIlanYonetimiBL ilanBL = new IlanYonetimiBL(session);
            etkinlikBL.SaveEtkinlik(new ETKINLIK());
            // Only the first of the two RESIMLER rows has VITRIN 1, so the vitrin listing below
            // should show that row's ID alone.
            haberBL.SaveHaber(new HABER { VITRIN = 1,
                RESIMLER = new[] { new HABER_RESIMLER { VITRIN = 1 }, new HABER_RESIMLER() } });
            ilanBL.SaveIlan(new ILAN { VITRIN = 1,
                RESIMLER = new[] { new ILAN_RESIMLER { VITRIN = 1 }, new ILAN_RESIMLER() } });

            foreach (KULLANICILAR k in kullaniciBL.GetKullanicilar(0))
            {
                Console.WriteLine("KULLANICI ID=" + k.ID + " ADI=" + k.ADI + " LS_FIRMA_ID=" + k.LS_FIRMA_ID);
            }
            foreach (ETKINLIK e in etkinlikBL.GetEtkinlikler(0))
            {
                Console.WriteLine("ETKINLIK ID=" + e.ID + " LS_FIRMA_ID=" + e.LS_FIRMA_ID);
            }
            // Each loop needs a non-null array; the tests show empty listings come back as null,
            // so the loops rely on the saves above.
            foreach (HABER h in haberBL.GetVitrinHaberler())
            {
                Console.WriteLine("HABER ID=" + h.ID + " KULLANICI_ID=" + h.KULLANICI_ID
                    + " RESIMLER=" + string.Join(",", h.RESIMLER.Select(r => r.ID)));
            }
            foreach (ILAN i in ilanBL.GetVitrinIlanlar())
            {
                Console.WriteLine("ILAN ID=" + i.ID + " KULLANICI_ID=" + i.KULLANICI_ID
                    + " RESIMLER=" + string.Join(",", i.RESIMLER.Select(r => r.ID)));
            }
        }
    }
}
