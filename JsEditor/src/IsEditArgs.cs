using System;

namespace JsEditor
{
    /// <summary>
    /// Event args of EditEventDelegate: the document's new edited state.
    /// </summary>
    public class IsEditArgs : EventArgs
    {
        public IsEditArgs(bool isEdit)
        {
            IsEdit = isEdit;
        }

        public bool IsEdit { get; private set; }
    }
}
