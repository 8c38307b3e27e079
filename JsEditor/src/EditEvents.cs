/*
 * Declares the handler signature for edit events, which passes the sender and an IsEditArgs.
 */
namespace JsEditor
{
    public delegate void EditEventDelegate(object sender, IsEditArgs args);
}
