/*
 * Child row of a HABER, linked by HABER_ID, with its own 0/1 VITRIN flag.
 */
namespace Ixdetec.Server.ToplulukYonetimi.DataClasses
{
    public class HABER_RESIMLER
    {
        public int ID { get; set; }
        public int LS_FIRMA_ID { get; set; }
        public int HABER_ID { get; set; }
        public int VITRIN { get; set; }
    }
}
