/*
 * Declares a COM interface that is bound through IUnknown, with three calls. AddSegment takes a
 * geometry, a distance factor and an angular offset and returns a segment. Clone returns another
 * ICourse, and GetDescription takes an editor and returns a string.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using ESRI.ArcGIS;

using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Editor
{

	/// <summary>
	/// Defines the signature to AddSegment, Clone, GetDescription method.
	/// </summary>
	[ComImport]
	[Guid("FC110CCF-4F67-4FA9-9C9E-065D913A3A09")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface ICourse
	{
		/// <summary>
		/// The methods must stay in this order, because an IUnknown-based interface binds each call
		/// by its slot position.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		ISegment AddSegment([In, MarshalAs(UnmanagedType.Interface)] IGeometry geom, [In] double distanceFactor, [In] double angularOffset);
		[MethodImpl(MethodImplOptions.InternalCall)]
		ICourse Clone();
		[MethodImpl(MethodImplOptions.InternalCall)]
		string GetDescription([In, MarshalAs(UnmanagedType.Interface)] IEditor Editor);
	}
}
