/*
 * Receives the editor's template, vertex selection and shape constructor notifications from COM
 * and forwards each one to the delegate stored for it. A provider sets exactly one delegate per
 * sink and stores the cookie it uses to unsubscribe. A call arriving for any other event finds a
 * null field and is ignored.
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
	public sealed class IEditEvents5_SinkHelper: IEditEvents5
	{
		public IEditEvents5_OnCurrentTemplateChangedEventHandler m_OnCurrentTemplateChangedDelegate;
		public IEditEvents5_OnTemplatesRemovedEventHandler m_OnTemplatesRemovedDelegate;
		public IEditEvents5_OnTemplatesAddedEventHandler m_OnTemplatesAddedDelegate;
		public IEditEvents5_OnTemplateModifiedEventHandler m_OnTemplateModifiedDelegate;
		public IEditEvents5_OnVertexSelectionChangedEventHandler m_OnVertexSelectionChangedDelegate;
		public IEditEvents5_OnShapeConstructorChangedEventHandler m_OnShapeConstructorChangedDelegate;
		/// <summary>
		/// Set by the provider from the Advise result; it stays zero until then.
		/// </summary>
		public int m_dwCookie;
		/// <summary>
		/// The template argument is passed straight through; the null check guards only the
		/// delegate, not A_1.
		/// </summary>
		public void OnCurrentTemplateChanged(ESRI.ArcGIS.Carto.IEditTemplate A_1)
		{
			if (m_OnCurrentTemplateChangedDelegate != null)
				m_OnCurrentTemplateChangedDelegate(A_1);
		}
		public void OnTemplatesRemoved(ESRI.ArcGIS.esriSystem.IArray A_1)
		{
			if (m_OnTemplatesRemovedDelegate != null)
				m_OnTemplatesRemovedDelegate(A_1);
		}
		public void OnTemplatesAdded(ESRI.ArcGIS.esriSystem.IArray A_1)
		{
			if (m_OnTemplatesAddedDelegate != null)
				m_OnTemplatesAddedDelegate(A_1);
		}
		public void OnTemplateModified(ESRI.ArcGIS.Carto.IEditTemplate A_1)
		{
			if (m_OnTemplateModifiedDelegate != null)
				m_OnTemplateModifiedDelegate(A_1);
		}
		public void OnVertexSelectionChanged()
		{
			if (m_OnVertexSelectionChangedDelegate != null)
				m_OnVertexSelectionChangedDelegate();
		}
		public void OnShapeConstructorChanged()
		{
			if (m_OnShapeConstructorChangedDelegate != null)
				m_OnShapeConstructorChangedDelegate();
		}
		/// <summary>
		/// Internal, so only code in this assembly creates sinks. Every delegate starts null and
		/// the cookie starts at zero.
		/// </summary>
		internal IEditEvents5_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnCurrentTemplateChangedDelegate = null;
			m_OnTemplatesRemovedDelegate = null;
			m_OnTemplatesAddedDelegate = null;
			m_OnTemplateModifiedDelegate = null;
			m_OnVertexSelectionChangedDelegate = null;
			m_OnShapeConstructorChangedDelegate = null;
		}
	}
}
