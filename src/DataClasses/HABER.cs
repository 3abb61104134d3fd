/*
 * HABER row, owned by LS_FIRMA_ID and KULLANICI_ID, with save time TARIH, a 0/1 VITRIN flag and
 * child RESIMLER rows.
 */
using System;

namespace Ixdetec.Server.ToplulukYonetimi.DataClasses
{
    public class HABER
    {
        public int ID { get; set; }
        public int LS_FIRMA_ID { get; set; }
        public int KULLANICI_ID { get; set; }
        public DateTime TARIH { get; set; }
        public int VITRIN { get; set; }
        /// <summary>
        /// The tests show listings fill this with only VITRIN 1 rows, while GetHaber fills it with
        /// all of them.
        /// </summary>
        public HABER_RESIMLER[] RESIMLER { get; set; }
    }
}
