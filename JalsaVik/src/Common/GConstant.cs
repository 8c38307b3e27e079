/*
 * Holds shared string names for operations, prefixed OP_, such as location and role actions, and
 * for parameter keys, prefixed PM_. The fields are static but not readonly, so any code can
 * reassign them.
 */
namespace JalsaVik.Common
{
    public class GConstant
    {
        #region Messages
        public static string OP_OPTION = "option";
        public static string OP_GET_LOCATION = "getlocation";
        public static string OP_SET_LOCATION = "setlocation";
        public static string OP_LOCATION_CLEAR = "clear";

        public static string OP_GET_ROLE = "getrole";
        public static string OP_SET_ROLE = "setrole";
        public static string OP_EDIT_ROLE = "editrole";
        public static string OP_DEL_ROLE = "delrole";

        public static string OP_SET_USER = "setuser";

        public static string PM_Params = "params";

        public static string PM_User_Id = "userid";
        #endregion
    }
}
