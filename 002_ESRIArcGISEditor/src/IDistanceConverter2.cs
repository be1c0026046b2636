/*
 * Extends IDistanceConverter with GetValueForLinearUnit, which takes the same BSTR string but a
 * linear unit in place of a spatial reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Editor
{

	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("05907BD0-C396-457D-9582-874AC2C0A5CB")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IDistanceConverter2 : IDistanceConverter
	{
		/// <summary>
		/// GetValue is declared again because, for an IUnknown-based interface, the runtime lays
		/// out slots only from the members declared here. Base methods must therefore come first,
		/// in the base's order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetValue([In, MarshalAs(UnmanagedType.BStr)] string val, [In, MarshalAs(UnmanagedType.Interface)] ISpatialReference pUnits);
		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetValueForLinearUnit([In, MarshalAs(UnmanagedType.BStr)] string val, [In, MarshalAs(UnmanagedType.Interface)] ILinearUnit pUnit);
	}
}
