/*
 * Holds one answer record as public fields that mirror the table columns DAL.Fenvevio_Record reads
 * and writes. AddTime is kept as text, not as a date.
 */
using System;
namespace SystemHelpLibrary.Model{
    [Serializable] public  class Fenvevio_Record{
        public Fenvevio_Record() {}

        #region Model
        public int ID;
        public int UserId;
        public int ResId;
        public string AddTime;
        public int Totals;
        public int ClassId;
        public int Status;
        public string Answer;
        public bool IfRight;
        public int SessionId;
        public string ExamId;
        public int Wrongs;
        public int KnowId;
        #endregion Model
    }
}
