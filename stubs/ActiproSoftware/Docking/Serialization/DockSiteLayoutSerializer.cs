// Stand-in for the commercial control library: saves and restores the tool window layout of a DockSite.
using System;
using System.Windows;
using System.Windows.Data;
using System.Xml;
using System.Xml.Linq;

namespace ActiproSoftware.Windows.Controls.Docking.Serialization
{
    /// <summary>
    /// Writes the state of a site's named tool windows to a small XML string and applies such a
    /// string back, e.g.
    /// <c>&lt;DockSiteLayout&gt;&lt;ToolWindow Name="Chart" State="Docked" IsOpen="true" Title="Chart" /&gt;&lt;/DockSiteLayout&gt;</c>.
    /// </summary>
    public class DockSiteLayoutSerializer
    {
        private const string RootName = "DockSiteLayout";
        private const string WindowName = "ToolWindow";

        /// <summary>What <see cref="SaveToString"/> writes; defaults to <see cref="DockSiteSerializationBehavior.ToolWindowsOnly"/>.</summary>
        public DockSiteSerializationBehavior SerializationBehavior { get; set; }

        /// <summary>Returns the layout of the site's named tool windows.</summary>
        public string SaveToString(DockSite dockSite)
        {
            if (dockSite == null)
            {
                throw new ArgumentNullException(nameof(dockSite));
            }
            XElement root = new XElement(RootName);
            foreach (ToolWindow window in dockSite.ToolWindows)
            {
                if (string.IsNullOrEmpty(window.Name))
                {
                    continue;
                }
                XElement element = new XElement(WindowName,
                    new XAttribute("Name", window.Name),
                    new XAttribute("State", window.State),
                    new XAttribute("IsOpen", window.Visibility != Visibility.Collapsed));
                if (SerializationBehavior == DockSiteSerializationBehavior.ToolWindowsOnly && window.Title != null)
                {
                    element.Add(new XAttribute("Title", window.Title));
                }
                root.Add(element);
            }
            return root.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Applies a string from <see cref="SaveToString"/> to the tool windows of the same names; a
        /// title that is bound to data is left to its binding.
        /// Unknown names and values are skipped; a null, empty or unreadable string changes nothing.
        /// </summary>
        public void LoadFromString(string layout, DockSite dockSite)
        {
            if (dockSite == null)
            {
                throw new ArgumentNullException(nameof(dockSite));
            }
            if (string.IsNullOrWhiteSpace(layout))
            {
                return;
            }
            XElement root;
            try
            {
                root = XElement.Parse(layout);
            }
            catch (XmlException)
            {
                return;
            }
            if (root.Name != RootName)
            {
                return;
            }
            foreach (XElement element in root.Elements(WindowName))
            {
                ToolWindow window = Find(dockSite, (string)element.Attribute("Name"));
                if (window == null)
                {
                    continue;
                }
                if (Enum.TryParse((string)element.Attribute("State"), false, out DockingWindowState state)
                    && Enum.IsDefined(state))
                {
                    window.State = state;
                }
                if (bool.TryParse((string)element.Attribute("IsOpen"), out bool open))
                {
                    if (!open)
                    {
                        window.Visibility = Visibility.Collapsed;
                    }
                    else if (window.Visibility == Visibility.Collapsed)
                    {
                        window.Visibility = Visibility.Visible;
                    }
                }
                // A title bound to data keeps its binding's value.
                XAttribute title = element.Attribute("Title");
                if (title != null && BindingOperations.GetBindingExpressionBase(window, DockingWindow.TitleProperty) == null)
                {
                    window.SetCurrentValue(DockingWindow.TitleProperty, title.Value);
                }
            }
        }

        private static ToolWindow Find(DockSite dockSite, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            foreach (ToolWindow window in dockSite.ToolWindows)
            {
                if (window.Name == name)
                {
                    return window;
                }
            }
            return null;
        }
    }
}
