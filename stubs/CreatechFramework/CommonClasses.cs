// Stand-in for the CreatechFramework server framework, which can't be had: the session and error kinds that the business layer uses.
namespace CreatechFramework.CommonClasses
{
    public class LsSession
    {
        public int LS_FIRMA_ID { get; set; }
        public int KULLANICI_ID { get; set; }
    }

    public enum EHataTipi
    {
        Hata
    }
}
