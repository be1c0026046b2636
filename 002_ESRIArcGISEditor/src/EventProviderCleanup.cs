/*
 * Lets go of an event provider's connection point: every sink helper still advised is unadvised with its
 * cookie (its m_dwCookie), and the connection point is released when it is a COM object. Shared by the
 * event providers of 002 and 004 (linked into both projects).
 */
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace ESRI.ArcGIS
{
    static class EventProviderCleanup
    {
        internal static void Release(ref IConnectionPoint connectionPoint, ref ArrayList sinkHelpers)
        {
            if (connectionPoint == null) return;
            foreach (object sinkHelper in sinkHelpers)
                connectionPoint.Unadvise((int)sinkHelper.GetType().GetField("m_dwCookie").GetValue(sinkHelper));
            if (Marshal.IsComObject(connectionPoint)) Marshal.ReleaseComObject(connectionPoint);
            connectionPoint = null;
            sinkHelpers = null;
        }
    }
}
