/*
 * Declares an empty data-access class: a constructor and no queries.
 */
using System.Data.SQLite; 

namespace SystemHelpLibrary.DAL
{
	/// <summary>
	/// 数据访问类:Fenvevio_Course
	/// </summary>
	public class Fenvevio_Course
	{
		public Fenvevio_Course()
		{}

	}
}
