/*
 * Pairs a GUser with a GLocation reading, giving a user's position an Id of its own through
 * CommonEntity; both references are null until assigned.
 */
using JalsaVik.LBS.Location;

namespace JalsaVik.LBS
{
    public class GUserLocation:CommonEntity
    {
        private GUser _user;
        /// <summary>
        /// 系统用户信息
        /// </summary>
        public GUser User
        {
            get { return _user; }
            set { _user = value; }
        }

        private GLocation _location;

        /// <summary>
        /// 用户的位置信息
        /// </summary>
        public GLocation Location
        {
            get { return _location; }
            set { _location=value; }
        }
    }
}
