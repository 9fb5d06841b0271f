using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using RhinoWindows.Controls;
using RhinoWindows.Interop;

namespace RhinoWindows.Forms
{
    /// <summary>
    /// RhinoWindows internal use only.
    /// Information about a panel for a specific document.
    /// EtoHost, WpfHost or Window will be populated.
    /// PanelObject will need to be cast to the specified type.
    /// </summary>
    internal class PanelInstance
    {        
        /// <summary>
        /// Only populated if the panel is a Forms.UserControl
        /// </summary>
        public IWin32Window Window { get; set; }

        /// <summary>
        /// Only populated if the panel derives from WPF
        /// </summary>
        public WpfElementHost WpfHost { get; set; }

        /// <summary>
        /// Only populated if the panel derives from Eto
        /// </summary>
        public EtoElementHost EtoHost { get; set; }

        public object PanelObject { get; set; }

        /// <summary>
        /// The actual host that houses the panel. Otherwise null.
        /// </summary>
        public IWin32Window Host => Window ?? (IWin32Window) WpfHost ?? EtoHost;

        /// <summary>
        /// Close the window, destroy the Window and dispose of the panel.
        /// </summary>
        /// <remarks>Only one of these should be called, not both.</remarks>
        public void DestroyWindow()
        {
            PanelsServices.RemoveRhinoDocObserver(PanelObject);
            // The teardown runs through the Eto application's Invoke, and the document observer is
            // removed before it.
            Eto.Forms.Application.Instance.Invoke(() =>
            {
                DestroyElementHost(WpfHost);
                DestroyElementHost(EtoHost);

                // The native window is destroyed only while its handle is still a valid window.
                if (Window != null && UnsafeNativeMethods.IsWindow(Window.Handle))
                    UnsafeNativeMethods.DestroyWindow(Window.Handle);

                (PanelObject as IDisposable)?.Dispose();
                // All references are cleared last, so a later FindOrCreate on this entry builds a
                // new panel.
                Empty();

            });
        }

        private void DestroyElementHost(ElementHost host)
        {
            if (host == null)
                return;
            // Both handlers are detached, so this works for either host type, and disposing cannot
            // fire them again.
            host.VisibleChanged -= EtoVisibilityChanged;
            host.VisibleChanged -= WpfVisibilityChanged;
            host.Visible = false;
            // The host is taken out of its parent before disposal so the parent keeps no reference
            // to a disposed control.
            host.Parent = null;
            host.Dispose();
        }

        /// <summary>
        /// Close down the docked or floating panel.
        /// </summary>
        public void Close()
        {
            // Close disposes the panel but leaves the hosts and native window in place, unlike
            // DestroyWindow.
            PanelsServices.RemoveRhinoDocObserver(PanelObject);
            if (WpfHost != null)
                WpfHost.VisibleChanged -= WpfVisibilityChanged;
            if (EtoHost != null)
                EtoHost.VisibleChanged -= EtoVisibilityChanged;
            (PanelObject as IDisposable)?.Dispose();
            Empty();
        }

        private void Empty()
        {
            PanelObject = null;
            Window = null;
            WpfHost = null;
            EtoHost = null;
        }

        public void WpfVisibilityChanged(object sender, EventArgs e)
        {
            if (WpfHost == null)
                return;
            if (!(PanelObject is FrameworkElement fe))
                return;
            // A hidden host sets the element to Hidden, not Collapsed, so its layout space is
            // kept.
            fe.Visibility = !WpfHost.Visible ? Visibility.Hidden : Visibility.Visible;
        }

        public void EtoVisibilityChanged(object sender, EventArgs e)
        {
            // Both guards keep a late event after Empty from doing anything.
            if (EtoHost == null)
                return;

            if (!(PanelObject is Eto.Forms.Control control))
                return;
            control.Visible = EtoHost.Visible;
        }
    }
}
