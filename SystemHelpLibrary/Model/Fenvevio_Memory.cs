/*
 * Data holder for a memory record that links a user id and a resource id with an add time and a
 * step number. Each property simply reads or writes its private backing field without any checks.
 */
namespace SystemHelpLibrary.Model
{
    public class Fenvevio_Memory
    {
        #region 字段


        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private int _UserId;
        public int UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        private int _ResId;
        public int ResId
        {
            get { return _ResId; }
            set { _ResId = value; }
        }

        /// <summary>
        /// The add time is kept as a string, so no date parsing or validation happens here.
        /// </summary>
        private string _AddTime;
        public string AddTime
        {
            get { return _AddTime; }
            set { _AddTime = value; }
        }

        private int _MemoryStep;
        public int MemoryStep
        {
            get { return _MemoryStep; }
            set { _MemoryStep = value; }
        }
        #endregion

    }
    

}
