/*
 * Wraps a creatable COM annotation constructor whose members all run in native code through
 * InternalCall. Through IAnnotationConstructor it starts up with an IEditor and shuts down,
 * creates a display feedback, and drives that feedback with a start point, added points, updates
 * and a stop. It also receives key events and gets a call with the annotation feature and sketch
 * geometry before storing. ISupportErrorInfo lets COM callers ask whether an interface reports
 * extended error information.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS;
using esriSystem = ESRI.ArcGIS.esriSystem;
using esriSystemUI = ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Editor
{
	[ComImport]
	[Guid("64B6CC7A-E099-4717-B176-D688D0B023C4")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class CurvedAnnoConstructorClass : CurvedAnnoConstructor, IAnnotationConstructor, esriSystem.ISupportErrorInfo
	{
		#region IAnnotationConstructor Members

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Startup([In] [MarshalAs(UnmanagedType.Interface)] IEditor pEditor);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Shutdown();

		/// <summary>
		/// The feedback is returned as an IDisplayFeedback interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IDisplayFeedback CreateFeedback();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StartFeedback([In] [MarshalAs(UnmanagedType.Interface)] IPoint point);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddFeedbackPoint([In] [MarshalAs(UnmanagedType.Interface)] IPoint point);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateFeedback();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StopFeedback();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnKeyDown([In] int keyState, [In] int shift);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnKeyUp([In] int keyState, [In] int shift);

		/// <summary>
		/// Both arguments arrive as COM interface pointers marked [In].
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void BeforeStoreAnnotation([In] [MarshalAs(UnmanagedType.Interface)] IAnnotationFeature annotationFeature, [In] [MarshalAs(UnmanagedType.Interface)] IGeometry sketchGeometry);

		#endregion

		#region ISupportErrorInfo Members

		/// <summary>
		/// The riid argument is passed by reference, so the COM side receives a pointer to the
		/// caller's Guid rather than a copy of it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InterfaceSupportsErrorInfo([In] ref Guid riid);

		#endregion
	}
}
