/*
 * Declares a COM interface whose single GetValue call takes a string, marshalled as a BSTR,
 * together with a spatial reference, and returns a double.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Editor
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("26384D1E-5ABC-42C9-A3B8-87C915FEEFB5")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IDistanceConverter
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetValue([In, MarshalAs(UnmanagedType.BStr)] string val, [In, MarshalAs(UnmanagedType.Interface)] ISpatialReference pUnits);
	}
}
