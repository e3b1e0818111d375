/*
 * Holds one collection row: its ID, user, resource and add time as text.
 */
namespace SystemHelpLibrary.Model
{
	/// <summary>
	/// 实体类Jft_Collection
	/// </summary>
    public class Fenvevio_Collection
	{
        public int ID { get; set; }
        public int UserId { get; set; }
        public int ResId { get; set; }
        public string AddTime { get; set; }
	}
}
