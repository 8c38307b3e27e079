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
            // Only collects the logical drive roots; the result is not yet added to the allFiles
            // tree, so the panel stays empty.
            String[] drives = Environment.GetLogicalDrives();
        }

    }
}
