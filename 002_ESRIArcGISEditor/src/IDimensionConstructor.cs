/*
 * Declares a COM interface for building dimension features. ConstructDimension takes a feature, a
 * geometry and a style, and Startup receives the dimension edit extension that Shutdown pairs
 * with. Feedback is started either from a point or from a whole shape, both with a style. It then
 * takes further points one call at a time and is ended by a call with no arguments.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using ESRI.ArcGIS;

using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Editor
{

	/// <summary>
	/// Calls are bound by slot position through IUnknown, so the member order below is part of the
	/// contract.
	/// </summary>
	[ComImport]
	[Guid("3099C3CE-6630-4065-92B0-9009EAAB1303")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IDimensionConstructor
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ConstructDimension([In, MarshalAs(UnmanagedType.Interface)] IDimensionFeature feature, [In, MarshalAs(UnmanagedType.Interface)] IGeometry Geometry, [In, MarshalAs(UnmanagedType.Interface)] IDimensionStyle style);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Startup([In, MarshalAs(UnmanagedType.Interface)] IDimensionEditExtension extension);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Shutdown();
		[MethodImpl(MethodImplOptions.InternalCall)]
		IDisplayFeedback CreateFeedback();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void StartFeedback([In, MarshalAs(UnmanagedType.Interface)] IPoint point, [In, MarshalAs(UnmanagedType.Interface)] IDimensionStyle style);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddFeedbackPoint([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void StopFeedback();
		/// <summary>
		/// This method sits after StopFeedback rather than next to StartFeedback. Moving it up
		/// would shift the slots of AddFeedbackPoint and StopFeedback.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void StartFeedbackFromShape([In, MarshalAs(UnmanagedType.Interface)] IGeometry shape, [In, MarshalAs(UnmanagedType.Interface)] IDimensionStyle style);
	}

}
