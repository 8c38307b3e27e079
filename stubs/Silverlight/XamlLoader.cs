// Stand-in for the Silverlight runtime's XAML loading (not on these machines, not served): what
// the InitializeComponent that Silverlight.targets writes calls for each element it creates.
using System.Globalization;
using System.Reflection;

namespace System.Windows.Markup
{
    public static class XamlLoader
    {
        /// <summary>
        /// An attribute that names an event hooks the root's method of that name to it; one that
        /// names a property sets it from the text. Others (layout, brushes) have no model here.
        /// </summary>
        public static void Set(object root, object target, string member, string value)
        {
            EventInfo ev = target.GetType().GetEvent(member);
            PropertyInfo property = target.GetType().GetProperty(member);
            if (ev != null)
                ev.AddEventHandler(target, Delegate.CreateDelegate(ev.EventHandlerType, root, value));
            else if (property != null)
                property.SetValue(target, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
        }

        public static void Add(UIElement parent, UIElement child)
        {
            parent.Add(child);
        }
    }
}
