/*
 * Declares a COM interface with one call, DoModal. It takes a feature class, a style to copy and a
 * parent window handle passed as an int under the OLE_HANDLE alias, and it returns a dimension
 * style.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Editor
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("58DFE9F1-1DC0-438D-A6C1-5F0DDD1A9D10")]
	public interface IDimensionStyleDialog
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		IDimensionStyle DoModal([In, MarshalAs(UnmanagedType.Interface)] IFeatureClass FeatureClass, [In, MarshalAs(UnmanagedType.Interface)] IDimensionStyle copyStyle, [In, ComAliasName("esriSystem.OLE_HANDLE")] int hWndParent);
	}
}
