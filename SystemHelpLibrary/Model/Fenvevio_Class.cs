/*
 * Holds one record as plain public fields with no properties, validation or methods, so callers
 * set and read every field directly.
 */
using System;

namespace SystemHelpLibrary.Model
{
    public class Fenvevio_Class
    {
        public int ClassId;
        public string ClassName;
        public int UpClass;
        public string ClassIdStr;
        public string ClassInfo;
        public string ClassIntro;
        public string Keyword;
        public int OrderNo;
        public string ClassType;
        public int IfMod;
        public string Sign;
        public string SN;
    }
}
