/*
 * Defines task types as an enum with fixed values 0 to 3.
 */
namespace JalsaVik.LBS
{
    public enum GTaskType
    {
        Open = 0,
        Close = 1,
        Cancel = 2,
        Reject = 3,
    }
}
