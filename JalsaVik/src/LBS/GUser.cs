/*
 * Represents a system user: a login name, a password, a real name, a phone number and a reference
 * to a GRole, plus the inherited Id. It only holds data, and no property checks or changes the
 * value it is given.
 */
namespace JalsaVik.LBS
{
    /// <summary>
    /// 用户实体
    /// </summary>
    public class GUser : CommonEntity
    {
        private string _username;

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        private string _password;

        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        private string _useralias;

        /// <summary>
        /// 用户真实姓名
        /// </summary>
        public string UserAlias
        {
            get { return _useralias; }
            set { _useralias = value; }
        }

        private string _phone;
        /// <summary>
        /// 用户联系方式
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
        }
        /// <summary>
        /// Holds a reference to a GRole instance, so a change to that role's fields is seen by
        /// every user that points to the same instance.
        /// </summary>
        private GRole _role;

        /// <summary>
        /// 用户角色
        /// </summary>
        public GRole Role
        {
            get { return _role; }
            set { _role = value; }
        }
    }
}
