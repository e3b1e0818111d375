/*
 * Passes each local favourite operation straight to a new DAL.Fenvevio_Collection object and
 * returns its result unchanged. These are the existence check by id, the full table read, insert,
 * update, delete and the single-record read. No checks or caching happen at this layer.
 */
namespace SystemHelpLibrary.BLL
{
    /// <summary>
    /// 本地收藏
    /// </summary>
    public class Fenvevio_Collection
    {
        /// <summary>
        /// 查看本地是否已经存在收藏
        /// </summary>
        /// <param name="id">收藏ID</param>
        public bool Exists(string id)
        {
            return new DAL.Fenvevio_Collection().Exists(id);
        }

        /// <summary>
        /// 取本地收藏
        /// </summary>
        public System.Data.DataTable GetDataTable()
        {
            // Returns the DAL table as it is; this layer adds no filtering or ordering.
            return new DAL.Fenvevio_Collection().GetDataTable();
        }

        /// <summary>
        /// 更新本地收藏信息
        /// </summary>
        public bool update(Model.Fenvevio_Collection model)
        {
            return new DAL.Fenvevio_Collection().update(model);
        }

        /// <summary>
        /// 插入收藏
        /// </summary>
        /// <param name="model">插入收藏</param>
        public bool Insert(Model.Fenvevio_Collection  model)
        {
        return new DAL.Fenvevio_Collection() .Insert(model);
        }

        /// <summary>
        /// 删除收藏
        /// </summary>
        public bool Delete(string id)
        {
            return new DAL.Fenvevio_Collection().Delete(id);
        }
        /// <summary>
        /// 取一条收藏信息
        /// </summary>
        public SystemHelpLibrary.Model.Fenvevio_Collection GetModel(string id)
        {
            return new DAL.Fenvevio_Collection().GetModel(id);
        }
    }
}
