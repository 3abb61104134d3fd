/*
 * Plain ETKINLIK row: its ID and the LS_FIRMA_ID that ties it to a community.
 */
namespace Ixdetec.Server.ToplulukYonetimi.DataClasses
{
    public class ETKINLIK
    {
        public int ID { get; set; }
        public int LS_FIRMA_ID { get; set; }
    }
}
