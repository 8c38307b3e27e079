/*
 * Describes a role or position, with its own RoleId alongside the inherited Id and a display name,
 * and renders all three as one string.
 */
using JalsaVik.Common;

namespace JalsaVik.LBS
{
    /// <summary>
    /// 角色（职位）列表
    /// </summary>
    public class GRole:CommonEntity
    {
        private int _roleid;

        /// <summary>
        /// RoleId
        /// </summary>
        public int RoleId
        {
            get { return _roleid; }
            set { _roleid = value; }
        }

        private string _rolename;

        /// <summary>
        /// 角色名称
        /// </summary>
        public string RoleName
        {
            get { return _rolename; }
            set { _rolename = value; }
        }

        public override string ToString()
        {
            // Joins Id, RoleId and RoleName with G._ between each value; a null RoleName adds
            // nothing to the result.
            return Id + G._ + RoleId + G._ + RoleName;
        }
    }
}
