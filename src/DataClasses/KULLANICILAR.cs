/*
 * KULLANICILAR row: TOPLULUK_ID names the community on save, and LS_FIRMA_ID is filled from it.
 */
namespace Ixdetec.Server.ToplulukYonetimi.DataClasses
{
    public class KULLANICILAR
    {
        public int ID { get; set; }
        public int LS_FIRMA_ID { get; set; }
        public string ADI { get; set; }
        public int TOPLULUK_ID { get; set; }
    }
}
