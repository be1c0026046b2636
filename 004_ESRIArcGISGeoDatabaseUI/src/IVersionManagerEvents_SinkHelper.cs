/*
 * Receives version create, delete and rename notices from COM and passes the version object to the
 * matching managed delegate. The event provider makes one helper per subscription and fills only
 * one of the three delegate fields. Each helper therefore answers one event and silently drops the
 * other two.
 */
namespace ESRI.ArcGIS.GeoDatabaseUI
{
    using ESRI.ArcGIS.Geodatabase;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IVersionManagerEvents_SinkHelper : IVersionManagerEvents
    {
        public IVersionManagerEvents_OnVersionCreatedEventHandler m_OnVersionCreatedDelegate;
        public IVersionManagerEvents_OnVersionDeletedEventHandler m_OnVersionDeletedDelegate;
        public IVersionManagerEvents_OnVersionRenamedEventHandler m_OnVersionRenamedDelegate;
        /// <summary>
        /// The cookie from the connection point's Advise call, kept so the provider can Unadvise
        /// exactly this helper.
        /// </summary>
        public int m_dwCookie;

        internal IVersionManagerEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnVersionRenamedDelegate = null;
            this.m_OnVersionDeletedDelegate = null;
            this.m_OnVersionCreatedDelegate = null;
        }

        public void OnVersionCreated(IVersion A_1)
        {
            if (this.m_OnVersionCreatedDelegate != null)
            {
                this.m_OnVersionCreatedDelegate(A_1);
            }
        }

        public void OnVersionDeleted(IVersion A_1)
        {
            if (this.m_OnVersionDeletedDelegate != null)
            {
                this.m_OnVersionDeletedDelegate(A_1);
            }
        }

        public void OnVersionRenamed(IVersion A_1)
        {
            if (this.m_OnVersionRenamedDelegate != null)
            {
                this.m_OnVersionRenamedDelegate(A_1);
            }
        }
    }
}
