/*
 * Declares the ICalculator COM interface, whose single call returns an envelope.
 */
using System;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.GeoDatabaseUI
{
	/// <summary>
	/// IUnknown-based and OLE Automation compatible, identified by its fixed GUID.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("28232C3A-D7D8-450C-A1DA-9C1EF5A5A175")]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICalculator
	{
		/// <summary>
		/// Returns an IEnvelope interface pointer and takes no input.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		IEnvelope Calculate();
	}
}
