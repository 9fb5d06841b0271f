using System.Collections.Generic;
using Rhino;
using Rhino.UI;

namespace RhinoWindows.Forms
{
    /// <summary>
    /// RhinoWindows internal use only.
    /// Tells panels that implement IRhinoDocObserver when the document they were created for is
    /// closed.
    /// </summary>
    internal static class PanelsServices
    {
        private static readonly Dictionary<IRhinoDocObserver, uint> Observers = new Dictionary<IRhinoDocObserver, uint>();

        /// <summary>
        /// Keeps the panel, when it is an IRhinoDocObserver, until RemoveRhinoDocObserver.
        /// </summary>
        public static void AddRhinoDocObserver(object panelObject, uint documentSerialNumber)
        {
            if (!(panelObject is IRhinoDocObserver observer))
                return;
            // The host's event is only listened to while an observer is kept.
            if (Observers.Count == 0)
                RhinoDoc.CloseDocument += OnCloseDocument;
            Observers[observer] = documentSerialNumber;
        }

        public static void RemoveRhinoDocObserver(object panelObject)
        {
            if (!(panelObject is IRhinoDocObserver observer) || !Observers.Remove(observer))
                return;
            if (Observers.Count == 0)
                RhinoDoc.CloseDocument -= OnCloseDocument;
        }

        private static void OnCloseDocument(object sender, DocumentEventArgs e)
        {
            // A copy, since an observer may remove itself when it is told.
            foreach (var pair in new List<KeyValuePair<IRhinoDocObserver, uint>>(Observers))
            {
                if (pair.Value == e.DocumentSerialNumber)
                    pair.Key.RhinoDocClosed(e.DocumentSerialNumber);
            }
        }
    }
}
