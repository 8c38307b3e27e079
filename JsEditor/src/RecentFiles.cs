/*
 * Holds RecentFile entries and notifies bound listeners whenever items are added, removed or
 * replaced.
 */
using System.Collections.ObjectModel;

namespace JsEditor
{
    public class RecentFiles : ObservableCollection<RecentFile>
    {
        public RecentFiles() : base()
        {
        }
    }
}
