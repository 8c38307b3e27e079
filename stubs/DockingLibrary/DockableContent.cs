// Stand-in for DockingLibrary, the outside docking library that NuGet does not serve: only
// DockableContent, a plain WPF content control that holds a panel's content.
using System.Windows.Controls;

namespace DockingLibrary
{
    public class DockableContent : ContentControl
    {
    }
}
