/*
 * Each call is passed to a new DAL.Fenvevio_Exam instance, and its result is returned unchanged,
 * so the data layer decides what each bool means and which exams are listed.
 */
using System.Collections.Generic;

namespace SystemHelpLibrary.BLL
{
    /// <summary>
    /// 试卷
    /// </summary>
    public class Fenvevio_Exam
    {
        /// <summary>
        /// 插入本地试卷库
        /// </summary>
        public bool InsertExam(Model.Fenvevio_Exam model)
        {
            return new DAL.Fenvevio_Exam().InsertExam(model);
        }

        /// <summary>
        /// 根据标识符更新试卷次数
        /// </summary>
        public bool UpdateTimesByNumber(string Number, int ID)
        {
            return new DAL.Fenvevio_Exam().UpdateTimesByNumber(Number, ID);
        }

        /// <summary>
        /// 根据分类获取试卷列表
        /// </summary>
        public List<Model.Fenvevio_Exam> GetExamModels(int TyleId)
        {
            return new DAL.Fenvevio_Exam().GetExamModels(TyleId);
        }
    }
}
