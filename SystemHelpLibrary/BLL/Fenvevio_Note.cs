using SystemHelpLibrary.Model;

namespace SystemHelpLibrary.BLL
{
    /// <summary>
    /// 本地笔记
    /// </summary>
    public class Fenvevio_Note
    {
        /// <summary>
        /// 是否存在笔记
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Exists(string id)
        {
            // Each call builds a fresh DAL object, so this class holds no state between calls and
            // the return value is passed back unchanged.
            return new DAL.Fenvevio_Note().Exists(id);
        }

        /// <summary>
        /// 更新笔记信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool update(SystemHelpLibrary.Model.Fenvevio_Note model)
        {
            return new DAL.Fenvevio_Note().update(model);
        }

        /// <summary>
        /// 插入笔记
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Insert(SystemHelpLibrary.Model.Fenvevio_Note model)
        {
            return new DAL.Fenvevio_Note().Insert(model);
        }

        /// <summary>
        /// 删除笔记
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Delete(string id)
        {
            // The result reflects only what the data layer reports for the given id; nothing here
            // checks the id first.
            return new DAL.Fenvevio_Note().Delete(id);
        }

        /// <summary>
        /// 读取笔记
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Model.Fenvevio_Note GetModel(string id)
        {
            // May return whatever the data layer yields for a missing id; callers should be ready
            // for that.
            return new DAL.Fenvevio_Note().GetModel(id);
        }
    }
}
