// Stand-in for the Silverlight runtime (not on these machines, not served): the application, its
// start and its unhandled exceptions, with only what SeldeNia uses. The host stand-in
// (stubs/Host) plays the plug-in that calls Start and Stop.
using System;

namespace System.Windows
{
    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex)
        {
            ExceptionObject = ex;
        }

        public Exception ExceptionObject { get; private set; }
        public bool Handled { get; set; }
    }

    /// <summary>
    /// Where the app was loaded from.
    /// </summary>
    public class AppHost
    {
        public Uri Source { get; set; }
    }

    public class Application
    {
        private UIElement rootVisual;

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public AppHost Host { get; } = new AppHost();

        public event StartupEventHandler Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>
        /// The page shown; its elements are told they are loaded once the handler that set it is done.
        /// </summary>
        public UIElement RootVisual
        {
            get { return rootVisual; }
            set
            {
                rootVisual = value;
                Deployment.Current.Dispatcher.BeginInvoke(value.RaiseLoaded);
            }
        }

        /// <summary>
        /// What the plug-in does when it has loaded the app from source.
        /// </summary>
        public void Start(Uri source)
        {
            Host.Source = source;
            Deployment.Current.Dispatcher.BeginInvoke(() => Startup?.Invoke(this, new StartupEventArgs()));
        }

        /// <summary>
        /// What the plug-in does when its page closes.
        /// </summary>
        public void Stop()
        {
            Deployment.Current.Dispatcher.BeginInvoke(() => Exit?.Invoke(this, EventArgs.Empty));
        }

        /// <summary>
        /// Hands an exception that escaped a handler to UnhandledException; true when a handler
        /// marked it handled.
        /// </summary>
        internal bool Report(Exception ex)
        {
            var args = new ApplicationUnhandledExceptionEventArgs(ex);
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }
    }
}
