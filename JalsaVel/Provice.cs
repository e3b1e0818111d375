/*
 * Builds a fixed list of id and name pairs from two parallel string arrays. Each read of Total
 * walks the name array by index, parses the id text at the same index, and returns a new list of
 * ProviceModel items that print as their Name.
 */
using System;
using System.Collections.Generic;

namespace JalsaVel
{
    public class ProviceModel
    {
        public int id;
        public string Name;
        /// <summary>
        /// Formatting an item as text shows only its Name, and gives null if Name was never set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    public class Provice
    {
        public List<ProviceModel> Total
        {
            get
            {
                List<ProviceModel> list = new List<ProviceModel>();
                for (int i = 0; i < strProvice.Length; i++)
                {
                    // Relies on strProvice and strIds having the same length and order; a new list
                    // is built on every get.
                    list.Add(new ProviceModel { id = Convert.ToInt32(strIds[i]), Name = strProvice[i] });
                }
                return list;
            }
        }

        private string[] strProvice = new string[]{"北京","天津","河北","山西","内蒙古","辽宁","吉林","黑龙江","上海","江苏","浙江",
"安徽","福建","江西","山东","河南","湖北","湖南","广东","广西","海南","重庆","四川","贵州","云南","西藏","陕西","甘肃","青海","宁夏","新疆"};
        /// <summary>
        /// Each entry must parse as an integer, or reading Total throws a FormatException.
        /// </summary>
        private string[] strIds = new string[]{"1100","1200","1300","1400","1500","2100","2200","2300","3100","3200","3300",
"3400","3500","3600","3700","4100","4200","4300","4400","4500","4600","5000","5100","5200","5300","5400","6100","6200","6300","6400","6500"};
    }
}
