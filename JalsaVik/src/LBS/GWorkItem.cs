namespace JalsaVik.LBS
{
    public class GWorkItem : CommonEntity
    {
        /// <summary>
        /// State is a plain int rather than an enum, so any integer value is accepted.
        /// </summary>
        public GWorkItem()
        {

        }

        /// <summary>
        /// 标记人ID
        /// </summary>
        public int UserMarkId { get; set; }

        /// <summary>
        /// 任务类型ID
        /// </summary>
        public int TaskTypeId { get; set; }

        /// <summary>
        /// 任务状态
        /// </summary>
        public int State { get; set; }
    }
}
