// Stand-in for the browser plug-in that hosts SeldeNia (a host program, not rebuilt): it loads
// the app as if from the given address, shows its page as a line of text and takes the user's
// actions as typed lines. Every action and all that follows from it (downloads included) runs on
// the dispatcher before the next line is read.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Com.Mapabc.Maps.Api;
using Com.Mapabc.Maps.Api.BaseTypes;
using SeldeNia;

namespace Host
{
    public class Plugin
    {
        private const string Usage = "actions: press <caption> | type <TextBox> [text] | slide <Slider> <value> | click <lng> <lat>";
        private readonly Application app = new App();
        private readonly Dispatcher dispatcher = Deployment.Current.Dispatcher;

        /// <summary>
        /// Usage: Host http://127.0.0.1:8080/ClientBin/SeldeNia.xap, then one action a line.
        /// </summary>
        public static void Main(string[] args)
        {
            Console.WriteLine(Usage);
            Plugin plugin = new Plugin(new Uri(args[0]));
            string line;
            while ((line = Console.ReadLine()) != null)
                plugin.Do(line);
            plugin.app.Stop();
            plugin.dispatcher.Run();
        }

        public Plugin(Uri source)
        {
            app.Start(source);
            dispatcher.Run();
            ShowPage();
        }

        public T Find<T>(Func<T, bool> match) where T : UIElement
        {
            T found = app.RootVisual.Walk().OfType<T>().FirstOrDefault(match);
            if (found == null)
                throw new ArgumentException("no such " + typeof(T).Name);
            return found;
        }

        public void Do(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string rest = words.Length > 1 ? words[1] : "";
            string[] args = rest.Split(new[] { ' ' }, 2);
            try
            {
                switch (words[0])
                {
                    case "press":
                        Button button = Find<Button>(b => Equals(b.Content, rest));
                        dispatcher.BeginInvoke(button.Press);
                        break;
                    case "type":
                        TextBox box = Find<TextBox>(b => b.Name == args[0]);
                        dispatcher.BeginInvoke(() => box.Text = args.Length > 1 ? args[1] : "");
                        break;
                    case "slide":
                        Slider slider = Find<Slider>(b => b.Name == args[0]);
                        double value = double.Parse(args[1]);
                        dispatcher.BeginInvoke(() => slider.Value = value);
                        break;
                    case "click":
                        MMap map = Find<MMap>(m => true);
                        MLngLat point = new MLngLat(double.Parse(args[0]), double.Parse(args[1]));
                        dispatcher.BeginInvoke(() => map.Click(point));
                        break;
                    default:
                        throw new ArgumentException(Usage);
                }
            }
            catch (Exception ex) when (ex is ArgumentException || ex is FormatException || ex is IndexOutOfRangeException)
            {
                Console.WriteLine(ex.Message);
                return;
            }
            dispatcher.Run();
            ShowPage();
        }

        /// <summary>
        /// The page as one line: captions in brackets, named texts and values as name=value.
        /// </summary>
        private void ShowPage()
        {
            Console.WriteLine("[page] " + string.Join("  ", app.RootVisual.Walk().Select(Show).Where(s => s != null)));
        }

        private static string Show(UIElement e)
        {
            string named = e.Name != null ? e.Name + "=" : "";
            if (e is Button)
                return "[" + ((Button)e).Content + "]";
            if (e is TextBox)
                return named + ((TextBox)e).Text;
            if (e is TextBlock)
                return named + ((TextBlock)e).Text;
            if (e is Slider)
                return named + ((Slider)e).Value;
            return null;
        }
    }
}
