using System.Windows;
using System.Windows.Forms.Integration;

namespace RhinoWindows.Controls
{
    /// <summary>
    /// Hosts an Eto panel, through its WPF element, in a Windows Forms window.
    /// </summary>
    public class EtoElementHost : ElementHost
    {
        /// <param name="etoControl">The Eto panel to host</param>
        /// <param name="dataContext">The panel's view model, set as its DataContext when not null</param>
        public EtoElementHost(Eto.Forms.Control etoControl, object dataContext)
        {
            if (dataContext != null)
                etoControl.DataContext = dataContext;
            etoControl.AttachNative();
            Child = etoControl.ControlObject as UIElement;
        }
    }
}
