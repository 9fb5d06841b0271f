using System.Windows;
using System.Windows.Forms.Integration;

namespace RhinoWindows.Controls
{
    /// <summary>
    /// Hosts a WPF panel in a Windows Forms window.
    /// </summary>
    public class WpfElementHost : ElementHost
    {
        /// <param name="wpfElement">The WPF panel to host</param>
        /// <param name="dataContext">The panel's view model, set as its DataContext when not null</param>
        public WpfElementHost(FrameworkElement wpfElement, object dataContext)
        {
            if (dataContext != null)
                wpfElement.DataContext = dataContext;
            Child = wpfElement;
        }
    }
}
