/*
 * Holds one delivery method as stored: a name and description, a mode in istype, an amount in
 * delitype, a rate in shuilv, paired kg and money fields, and a city. Strings start empty, and the
 * kg fields are float while the money fields are double. The AddDeliverType tests store modes 1, 2
 * and 3 and leave city empty in mode 3.
 */
namespace EvreTix.Model
{
    /// <summary>
    /// 送货方式
    /// </summary>
    public class M_Delivier
    {
        public int id { get; set; }
        public string deliname { get; set; } = "";
        public string deliinfo { get; set; } = "";
        public double delitype { get; set; }
        public double shuilv { get; set; }
        public int istype { get; set; }
        public int selectto { get; set; }
        public int isuse { get; set; }
        public double citymoney { get; set; }
        public float citykg { get; set; }
        public float bigcitykg { get; set; }
        public double bigcitymoney { get; set; }
        public double maxcity { get; set; }
        public double outmoney { get; set; }
        public float outkg { get; set; }
        public float bigoutkg { get; set; }
        public double bigoutmoney { get; set; }
        public double maxout { get; set; }
        public string city { get; set; } = "";
    }
}
