/*
 * Receives table-view events from COM and relays each one to the managed delegate stored on it.
 * The event provider makes one helper per subscription and sets one delegate; if the delegate is
 * null, the event is dropped.
 */
namespace ESRI.ArcGIS.GeoDatabaseUI
{
    using ESRI.ArcGIS.Geodatabase;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ITableViewEvents_SinkHelper : ITableViewEvents
    {
        public ITableViewEvents_OnCellMoveEventHandler m_OnCellMoveDelegate;
        public ITableViewEvents_OnSelectToggleEventHandler m_OnSelectToggleDelegate;
        /// <summary>
        /// The cookie returned by Advise. The provider passes it to Unadvise when this helper's
        /// handler is removed.
        /// </summary>
        public int m_dwCookie;

        internal ITableViewEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnCellMoveDelegate = null;
            this.m_OnSelectToggleDelegate = null;
        }

        public void OnCellMove(IRow A_1, int A_2)
        {
            if (this.m_OnCellMoveDelegate != null)
            {
                this.m_OnCellMoveDelegate(A_1, A_2);
            }
        }

        public void OnSelectToggle()
        {
            if (this.m_OnSelectToggleDelegate != null)
            {
                this.m_OnSelectToggleDelegate();
            }
        }
    }
}
