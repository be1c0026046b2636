/*
 * Forwards begin, move and finish notifications from an editing tool to stored delegates, passing
 * the point argument through unchanged. Each delegate is null until assigned, and a call with no
 * delegate does nothing. m_dwCookie holds the advise cookie for whoever registers the sink.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.Editor
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IEditToolEvents_SinkHelper: IEditToolEvents
	{
		public IEditToolEvents_OnBeginMoveEventHandler m_OnBeginMoveDelegate;
		public IEditToolEvents_OnMoveEventHandler m_OnMoveDelegate;
		public IEditToolEvents_OnFinishMoveEventHandler m_OnFinishMoveDelegate;
		public int m_dwCookie;
		public void OnBeginMove(ESRI.ArcGIS.Geometry.IPoint A_1)
		{
			if (m_OnBeginMoveDelegate != null)
				m_OnBeginMoveDelegate(A_1);
		}
		public void OnMove(ESRI.ArcGIS.Geometry.IPoint A_1)
		{
			if (m_OnMoveDelegate != null)
				m_OnMoveDelegate(A_1);
		}
		public void OnFinishMove(ESRI.ArcGIS.Geometry.IPoint A_1)
		{
			if (m_OnFinishMoveDelegate != null)
				m_OnFinishMoveDelegate(A_1);
		}
		/// <summary>
		/// Only code in this assembly can create a sink; every field starts at zero or null.
		/// </summary>
		internal IEditToolEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnBeginMoveDelegate = null;
			m_OnMoveDelegate = null;
			m_OnFinishMoveDelegate = null;
		}
	}
}
