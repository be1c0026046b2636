/*
 * Declares a COM event interface with a single callback, BeforeDrawSketch, which receives the
 * display as an IDisplay interface. A matching delegate hidden from COM is provided for managed
 * handlers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Editor
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("C922EA53-634F-4042-9BBE-D1A485E7D265")]
	public interface IEditEvents3
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void BeforeDrawSketch([In, MarshalAs(UnmanagedType.Interface)] IDisplay pDpy);
	}

	[ComVisible(false)]
	public delegate void IEditEvents3_BeforeDrawSketchEventHandler([In, MarshalAs(UnmanagedType.Interface)] IDisplay pDpy);
}
