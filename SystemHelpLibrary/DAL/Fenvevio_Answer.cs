/*
 * Replaces the locally stored answer rows for one exam with the rows held in a DataSet.
 * InsertToAnswer first deletes the answers whose problems carry the ExamStrID found in the first
 * row of table 0. It then inserts every row of table 1, one statement per row. Values are put into
 * SQL literals by doubling single quotes, and any exception makes the method return false.
 */
using System;
using System.Data;
using System.Linq;
using SystemHelpLibrary.Common;

namespace SystemHelpLibrary.DAL
{
    public class Fenvevio_Answer
    {
        public bool InsertToAnswer(DataSet ds)
        {
            try
            {
                // Table 0 needs at least one row. If it is empty, the lookup throws and the method
                // returns false before anything is deleted.
                string sql = "delete from Fenvevio_Answer where ProblemID in (select Id from Fenvevio_Problem where ExamStrID='" + SqlValue(ds.Tables[0].Rows[0]["ExamStrID"]) + "')";
                SqliteHelper.ExecuteNonQuery(sql);
                DataTable answers = ds.Tables[1];
                for (int i = 0; i < answers.Rows.Count; i++)
                {
                    DataRow row = answers.Rows[i];
                    // Every column, numeric ones included, is written as a quoted string literal.
                    sql = "insert into Fenvevio_Answer (ID,ProblemID,UpdateTime,OptionTag,OrderNo,IsRight,Content,ProblemTypeId)values('"
                        + SqlValue(row["ID"]) + "','"
                        + SqlValue(row["ProblemID"]) + "','"
                        + SqlValue(row["UpdateTime"]) + "','"
                        + SqlValue(row["OptionTag"]) + "','"
                        + SqlValue(row["OrderNo"]) + "','"
                        + SqlValue(row["IsRight"]) + "','"
                        + SqlValue(row["Content"]) + "','"
                        + SqlValue(row["ProblemTypeId"]) + "')";
                    SqliteHelper.ExecuteNonQuery(sql);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Doubles each quote, so O'Brien becomes O''Brien inside the literal. A DBNull cell turns
        /// into an empty string.
        /// </summary>
        private static string SqlValue(object value)
        {
            return value.ToString().Replace("'", "''");
        }
    }
}
