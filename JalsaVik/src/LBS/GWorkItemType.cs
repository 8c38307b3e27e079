/*
 * Entity that holds a task name and task type as strings, built on CommonEntity.
 */
namespace JalsaVik.LBS
{
    public class GWorkItemType : CommonEntity
    {
        public GWorkItemType()
        {

        }

        /// <summary>
        /// 任务名称
        /// </summary>
        public string TaskName { get; set; }

        /// <summary>
        /// 任务类型
        /// </summary>
        public string TaskType { get; set; }
    }
}
