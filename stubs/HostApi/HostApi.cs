// Stand-in for the host application's API. The host is a CAD system that loads this library;
// it is not rebuilt here, and this file holds only the members that the library calls.
using System;
using System.Drawing;

namespace Rhino
{
    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(uint documentSerialNumber)
        {
            DocumentSerialNumber = documentSerialNumber;
        }

        public uint DocumentSerialNumber { get; }
    }

    public static class RhinoDoc
    {
        public static event EventHandler<DocumentEventArgs> CloseDocument;

        /// <summary>
        /// Stands for the host closing the document with this serial number.
        /// </summary>
        public static void Close(uint documentSerialNumber)
        {
            CloseDocument?.Invoke(null, new DocumentEventArgs(documentSerialNumber));
        }
    }
}

namespace Rhino.UI
{
    public interface IHelp
    {
        string HelpUrl { get; }
    }

    public interface IRhinoDocObserver
    {
        void RhinoDocClosed(uint documentSerialNumber);
    }

    public static class RhinoHelp
    {
        /// <summary>
        /// Writes the help URL that the host would open.
        /// </summary>
        public static void Show(string helpUrl)
        {
            Console.WriteLine("Help: " + helpUrl);
        }
    }
}

namespace Rhino.ApplicationSettings
{
    public enum PaintColor
    {
        PanelBackground
    }

    public static class AppearanceSettings
    {
        public static Color GetPaintColor(PaintColor whichColor)
        {
            return SystemColors.Control;
        }
    }
}
