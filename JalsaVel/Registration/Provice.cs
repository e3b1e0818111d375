/*
 * Supplies a fixed list of province names with numeric ids, held as two parallel string arrays
 * that the constructor fills.
 */
using System;
using System.Collections.Generic;

namespace JalsaVel
{
    /// <summary>
    /// 获取省
    /// </summary>
    public class Provice
    {
        private string[] strProvice;//省的名称
        private string[] strIds;//省的Id
        public List<ProviceModel> Total
        {
            get
            {
                //把省添加到数组中去；
                List<ProviceModel> listProvice = new List<ProviceModel>();
                // Builds a fresh list on every read and pairs entries by index; for example, 安徽 at
                // index 0 gets id 3.
                for (int i = 0; i < this.strProvice.Length; i++)
                {
                    // Convert.ToInt32 parses the id text here, so ids are stored as strings but
                    // exposed as int.
                    listProvice.Add(new ProviceModel { id = Convert.ToInt32(this.strIds[i]), Name = this.strProvice[i] });
                }
                return listProvice;

            }
        }
        public Provice()
        {
            strProvice = new string[] { "安徽", "澳门", "福建", "广东", "广西", "贵州", "海南", "河北", "河南", "黑龙江", "湖北", "湖南", "吉林", "江苏", "江西", "辽宁", "内蒙古", "宁夏", "青海", "山东", "山西", "陕西", "上海", "四川", "台湾", "天津", "西藏", "香港", "新疆", "云南", "浙江", "重庆", "北京" };
            strIds = new string[] { "3", "94", "15", "19", "106", "24", "110", "4", "23", "17", "32", "34", "9", "11", "20", "16", "116", "111", "108", "22", "27", "1", "35", "114", "107", "0", "26", "109", "118", "30", "92", "2" };
        }
    }
}
