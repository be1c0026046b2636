/*
 * Makes a COM dimension constructor available to .NET. Creating LinearConstructorClass starts the
 * COM object registered under the Guid, and every extern member passes the call on through
 * IDimensionConstructor or ISupportErrorInfo.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Editor
{
	[ComImport, Guid("AD2D0FD2-DEF7-4017-A158-27804B0C9A74"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
	public class LinearConstructorClass : LinearConstructor, IDimensionConstructor, ISupportErrorInfo
	{
		#region IDimensionConstructor Members
		/// <summary>
		/// Each argument is marshaled as a COM interface pointer, so a managed object must
		/// implement the matching COM interface to be passed in.
		/// </summary>
		public virtual extern void ConstructDimension([MarshalAs(UnmanagedType.Interface), In] IDimensionFeature feature, [MarshalAs(UnmanagedType.Interface), In] IGeometry Geometry, [MarshalAs(UnmanagedType.Interface), In] IDimensionStyle style);

		public virtual extern void Startup([MarshalAs(UnmanagedType.Interface), In] IDimensionEditExtension extension);

		public virtual extern void Shutdown();

		/// <summary>
		/// The feedback object comes back as a COM interface pointer inside a runtime callable
		/// wrapper.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IDisplayFeedback CreateFeedback();

		public virtual extern void StartFeedback([MarshalAs(UnmanagedType.Interface), In] IPoint point, [MarshalAs(UnmanagedType.Interface), In] IDimensionStyle style);

		public virtual extern void AddFeedbackPoint([MarshalAs(UnmanagedType.Interface), In] IPoint point);

		public virtual extern void StopFeedback();

		public virtual extern void StartFeedbackFromShape([MarshalAs(UnmanagedType.Interface), In] IGeometry shape, [MarshalAs(UnmanagedType.Interface), In] IDimensionStyle style);
		#endregion

		#region ISupportErrorInfo Members

		/// <summary>
		/// riid goes by reference as a GUID pointer; without PreserveSig, a failing HRESULT is
		/// raised as a COMException.
		/// </summary>
		public virtual extern void InterfaceSupportsErrorInfo([In] ref Guid riid);

		#endregion

	}
}
