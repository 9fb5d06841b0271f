using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using Eto.Forms;
using RhinoWindows.Controls;
using RhinoWindows.Interop;
using Rhino.UI;


namespace RhinoWindows.Forms
{
    /// <summary>
    /// RhinoWindows internal use only.
    /// Contains all the information to run a floating or docked panel within a floating
    /// host window, or a docked panel within the host Rhino window.
    /// </summary>
    internal class PanelData
    {
        /// <summary>
        /// Create an instance of this panel on the specified Rhino document. 
        /// </summary>
        /// <param name="documentSerialNumber">Rhino document serial number</param>
        public PanelInstance FindOrCreate(uint documentSerialNumber)
        {
            // Locate any existing panel for this document   
            var info = Instance(documentSerialNumber, true);
            // An existing entry can hold a null PanelObject after Close or DestroyWindow emptied
            // it, so the entry is reused and only the object is rebuilt.
            if (info?.PanelObject != null)
                return info;            
            // A constructor taking a uint gets the document serial number; any other panel type is
            // built with no arguments.
            var constructorArgs = PanelType.GetConstructor(new []{typeof(uint)}) == null ? new object[0] : new object[] { documentSerialNumber };            
            // Instance was called with createIfNotFound true, so this branch only matters if that
            // call returns null.
            if (info == null)
            {
                info = new PanelInstance();                
                Panels[documentSerialNumber] = info;
            }
            info.PanelObject = Activator.CreateInstance(PanelType, constructorArgs);
            // Windows Forms panels are checked first; the panel needs no host because it already
            // has a window handle.
            info.Window = info.PanelObject as System.Windows.Forms.IWin32Window;
            if(info.Window != null)
            {
                if (info.PanelObject is System.Windows.Forms.Control control)
                {
                    control.KeyDown += (sender, args) =>
                    {
                        if (args.KeyCode == System.Windows.Forms.Keys.F1)
                            F1Pressed(info.PanelObject);
                    };
                }
                // Each supported branch registers the document observer; DestroyWindow and Close
                // remove it again.
                PanelsServices.AddRhinoDocObserver(info.PanelObject, documentSerialNumber);                
                return info;
            }
            // WPF panels are wrapped in an element host, and its visibility changes are passed on
            // to the element.
            var fe = info.PanelObject as FrameworkElement;
            if (fe != null)
            {
                fe.KeyDown += (sender, args) =>
                {
                    if (args.Key == Key.F1)
                        F1Pressed(info.PanelObject);
                };
                info.WpfHost = new WpfElementHost(fe, null);
                info.WpfHost.VisibleChanged += info.WpfVisibilityChanged;
                PanelsServices.AddRhinoDocObserver(info.PanelObject, documentSerialNumber);
                return info;
            }
            // Here Control is the Eto control, since Windows Forms controls were handled above as
            // IWin32Window.
            var etoControl = info.PanelObject as Control;
            if (etoControl != null)
            {
                // The host background takes the panel paint color from the application settings.
                info.EtoHost = new EtoElementHost(etoControl, null)
                {
                    BackColor = Rhino.ApplicationSettings.AppearanceSettings.GetPaintColor(Rhino.ApplicationSettings.PaintColor.PanelBackground)
                };

                info.EtoHost.VisibleChanged += info.EtoVisibilityChanged;
                PanelsServices.AddRhinoDocObserver(info.PanelObject, documentSerialNumber);

                etoControl.KeyDown += (sender, args) =>
                {
                    if (args.Key == Keys.F1)
                        F1Pressed(info.PanelObject);
                };
                return info;
            }
            (info.PanelObject as IDisposable)?.Dispose();
            info.PanelObject = null;            
            throw new Exception("Unsupported data type");
        }

        /// <summary>
        /// F1 opens help only when the panel implements IHelp and returns a help URL that is not
        /// blank.
        /// </summary>
        private static void F1Pressed(object panelObject)
        {
            var helpUrl = (panelObject as IHelp)?.HelpUrl;
            if (!string.IsNullOrWhiteSpace(helpUrl))
                RhinoHelp.Show(helpUrl);
        }

        /// <summary>
        /// Closes a panel created for a specific document
        /// </summary>
        public void Close(uint documentSerialNumber)
        {
            // An unknown serial number is ignored, so Close can be called more than once.
            if (!Panels.TryGetValue(documentSerialNumber, out var dataInfo))
                return;
            dataInfo.Close();
            // The entry is removed after the panel is closed, so the next FindOrCreate builds a
            // new entry.
            Panels.Remove(documentSerialNumber);
        }

        /// <summary>
        /// Get's the panel for the specified document.
        /// </summary>
        /// <param name="documentSerialNumber">Rhino document serial number</param>
        /// <param name="createIfNotFound">True if the panel should be created if one isn't found</param>
        public PanelInstance Instance(uint documentSerialNumber, bool createIfNotFound)
        {
            Panels.TryGetValue(documentSerialNumber, out var info);
            if (info == null && createIfNotFound)
                Panels[documentSerialNumber] = info = new PanelInstance();
            return info;
        }

        /// <summary>
        /// Information about open panels
        /// </summary>
        public readonly Dictionary<uint, PanelInstance> Panels = new Dictionary<uint, PanelInstance>();

        /// <summary>
        /// The type of this panel
        /// </summary>
        public Type PanelType { get; set; }

        /// <summary>
        /// Typically, the assembly guid
        /// </summary>
        public Guid PlugInId { get; set; }
    }
}
