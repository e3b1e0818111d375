/*
 * Plain data record held as public fields, with no logic.
 */
using System;

namespace SystemHelpLibrary.Model
{
    public class Fenvevio_Note
    {
        public int ID;
        public int UserId;
        public int ResId;
        public string AddTime;
        public string Notes;
    }
}
