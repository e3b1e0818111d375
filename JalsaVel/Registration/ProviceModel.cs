namespace JalsaVel
{
    /// <summary>
    /// One province for registration; the id is the value the form keeps, and the name is what a
    /// list control shows.
    /// </summary>
    public class ProviceModel
    {
      
        /// <summary>
        /// 省Id
        /// </summary>
        public int id;
        /// <summary>
        /// 省名称
        /// </summary>
        public string Name;
        /// <summary>
        /// Returns Name so that a ComboBox or ListBox shows the province name without setting
        /// DisplayMember.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

}
