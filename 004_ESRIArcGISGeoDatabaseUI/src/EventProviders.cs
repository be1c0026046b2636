/*
 * The parts of the event providers that their files leave out: each provider implements the events of
 * its _Event interface with its add_ and remove_ methods, and has the cleanup that its Dispose runs as
 * Finalize: every sink helper still advised is unadvised with its cookie, and the connection point is
 * let go, as after the last remove_ call.
 */
#pragma warning disable 465 // a method named Finalize, as Dispose calls it

namespace ESRI.ArcGIS.GeoDatabaseUI
{
    internal sealed partial class ITableViewEvents_EventProvider
    {
        event ITableViewEvents_OnCellMoveEventHandler ITableViewEvents_Event.OnCellMove { add { add_OnCellMove(value); } remove { remove_OnCellMove(value); } }
        event ITableViewEvents_OnSelectToggleEventHandler ITableViewEvents_Event.OnSelectToggle { add { add_OnSelectToggle(value); } remove { remove_OnSelectToggle(value); } }

        void Finalize()
        {
            lock (this) EventProviderCleanup.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }

    internal sealed partial class IVersionManagerEvents_EventProvider
    {
        event IVersionManagerEvents_OnVersionCreatedEventHandler IVersionManagerEvents_Event.OnVersionCreated { add { add_OnVersionCreated(value); } remove { remove_OnVersionCreated(value); } }
        event IVersionManagerEvents_OnVersionDeletedEventHandler IVersionManagerEvents_Event.OnVersionDeleted { add { add_OnVersionDeleted(value); } remove { remove_OnVersionDeleted(value); } }
        event IVersionManagerEvents_OnVersionRenamedEventHandler IVersionManagerEvents_Event.OnVersionRenamed { add { add_OnVersionRenamed(value); } remove { remove_OnVersionRenamed(value); } }

        void Finalize()
        {
            lock (this) EventProviderCleanup.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers);
        }
    }
}
