/*
 * Ties a task to the user it is assigned to and one target point, with a planned start time, a
 * deadline, the actual finish time, a type, a numeric reason code and a list of work items. Unlike
 * the other entities here, it does not derive from CommonEntity, so it has no Id.
 */
using System;
using System.Collections.Generic;
namespace JalsaVik.LBS
{
    /// <summary>
    /// 任务实体
    /// </summary>
    public class GTask
    {
        private GUser _user;
        /// <summary>
        /// 任务分配给用户
        /// </summary>
        public GUser User
        {
            get { return _user; }
            set { _user=value; }
        }

        private GMark _mark;
        /// <summary>
        /// 任务分配有一个坐标点
        /// </summary>
        public GMark Mark
        {
            get { return _mark; }
            set { _mark = value; }
        }

        private DateTime _start;
        /// <summary>
        /// 任务开始到达的时间
        /// </summary>
        public DateTime StartDate
        {
            get { return _start; }
            set { _start=value; }
        }

        private DateTime _end;
        /// <summary>
        /// 任务最后完成的时间
        /// </summary>
        public DateTime EndDate
        {
            get { return _end; }
            set { _end=value; }
        }

        /// <summary>
        /// Like the other dates, this is DateTime.MinValue until it is assigned.
        /// </summary>
        private DateTime _finished;
        /// <summary>
        /// 任务实际完成的时间
        /// </summary>
        public DateTime FinishedDate
        {
            get { return _finished; }
            set { _finished=value; }
        }

        private GTaskType _tasktype;
        /// <summary>
        /// 任务类型
        /// </summary>
        public GTaskType TaskType
        {
            get { return _tasktype; }
            set { _tasktype=value; }
        }

        /// <summary>
        /// A plain int; this class does not define what each code means.
        /// </summary>
        private int _reason;
        /// <summary>
        /// 任务产生的原因（比如盗窃、打架、日常、消防等）
        /// </summary>
        public int Reason
        {
            get { return _reason; }
            set { _reason=value; }
        }

        /// <summary>
        /// Never initialised here, so WorkItem is null until a list is assigned, and callers must
        /// check for that before adding items.
        /// </summary>
        private List<GWorkItem> _workitem;

        /// <summary>
        /// 任务大纲
        /// </summary>
        public List<GWorkItem> WorkItem
        {
            get { return _workitem; }
            set { _workitem = value; }
        }
    }
}
