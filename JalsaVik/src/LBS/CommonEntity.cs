namespace JalsaVik.LBS
{
    /// <summary>
    /// GIS基础模型实体
    /// </summary>
    public class CommonEntity
    {
        /// <summary>
        /// Id is 0 until assigned; GRole.ToString includes it.
        /// </summary>
        private int _id;

        /// <summary>
        /// 实体Ｉｄ
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
    }
}
