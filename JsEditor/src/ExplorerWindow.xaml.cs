/*
 * A dockable panel whose tree shows the machine's logical drives; its tree starts empty, and
 * calling LoadPath after construction fills it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DockingLibrary;

namespace JsEditor
{
    /// <summary>
    /// Interaction logic for ExplorerWindow.xaml
    /// </summary>
    public partial class ExplorerWindow : DockableContent    
    {
        public ExplorerWindow()
            : base()
        {
            InitializeComponent();
        }

        public void LoadPath()
        {
            String[] drives = Environment.GetLogicalDrives();
            foreach (String drive in drives)
            {
                // Each drive becomes a top-level item with no children, and nothing is cleared
                // first, so each further call appends the drives again.
                allFiles.Items.Add(new TreeViewItem() { Header = drive });
            }
        }

    }
}
