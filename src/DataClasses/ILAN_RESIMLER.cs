/*
 * Child row of an ILAN, linked by ILAN_ID, with its own 0/1 VITRIN flag.
 */
namespace Ixdetec.Server.ToplulukYonetimi.DataClasses
{
    public class ILAN_RESIMLER
    {
        public int ID { get; set; }
        public int LS_FIRMA_ID { get; set; }
        public int ILAN_ID { get; set; }
        public int VITRIN { get; set; }
    }
}
