/*
 * Declares a COM interface with one modal call that returns an envelope.
 */
using System;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.GeoDatabaseUI
{
	/// <summary>
	/// IUnknown-based, OLE Automation compatible interface with a fixed GUID.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("309194D6-CCEB-11D2-9F24-00C04F6BC886")]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICalculatorUI
	{
		/// <summary>
		/// The parent window handle goes in as an int under the OLE_HANDLE alias, and the result
		/// comes back as an IEnvelope interface pointer.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		IEnvelope DoModal([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.ComAliasName("esriSystem.OLE_HANDLE")]int parentWindow);
	}
}
