using System;
namespace SystemHelpLibrary.Model
{
	/// <summary>
	/// 考试类型对应考试表
	/// </summary>
	[Serializable]
	public  class Fenvevio_Match
	{
		/// <summary>
		/// Holds one row of Fenvevio_Match as public fields.
		/// </summary>
		public Fenvevio_Match()
		{}
		#region Model
		public int Id;
		public string ExamNumber;
		public int ProblemTypeId;
		public string MatchExamNumber;
		#endregion Model

	}
}
