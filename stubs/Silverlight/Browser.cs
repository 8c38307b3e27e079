// Stand-in for the Silverlight runtime's bridge to the browser page (not on these machines, not
// served): script handed to the page is shown on the console.
namespace System.Windows.Browser
{
    public class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.WriteLine("[Eval] " + code);
            return null;
        }
    }

    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }
}

// SeldeNia's files name these namespaces in using directives and use nothing in them; a
// namespace needs a type to exist.
namespace System.Windows.Ink
{
    internal class Unused
    {
    }
}

namespace System.Windows.Media.Animation
{
    internal class Unused
    {
    }
}
