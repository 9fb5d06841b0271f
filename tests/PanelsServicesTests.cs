/*
 * Checks that a panel added to PanelsServices is told only when its own document closes, and hears
 * nothing after it is removed.
 */
using System.Collections.Generic;
using Rhino;
using Rhino.UI;
using RhinoWindows.Forms;
using Xunit;

namespace RhinoWindows.Tests
{
    public class PanelsServicesTests
    {
        private class ObserverPanel : IRhinoDocObserver
        {
            public readonly List<uint> Closed = new List<uint>();

            public void RhinoDocClosed(uint documentSerialNumber) => Closed.Add(documentSerialNumber);
        }

        [Fact]
        public void ObserverHearsOnlyItsOwnDocumentUntilRemoved()
        {
            var panel = new ObserverPanel();
            PanelsServices.AddRhinoDocObserver(panel, 1);
            // Document 2 closes first and must be ignored, since the panel was added for serial 1.
            RhinoDoc.Close(2);
            RhinoDoc.Close(1);
            PanelsServices.RemoveRhinoDocObserver(panel);
            // After removal this close of 1 must not reach the panel, so Closed holds only the
            // earlier 1.
            RhinoDoc.Close(1);
            Assert.Equal(new uint[] { 1 }, panel.Closed);
        }
    }
}
