/*
 * Declares a COM dialog interface that takes a workspace modally and exposes a selected version.
 */
using System;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.GeoDatabaseUI
{
	/// <summary>
	/// IUnknown-based, with no OLE Automation flag, unlike the calculator interfaces.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("B647D0BC-6221-4497-80DC-C12A7068C728")]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public interface IChangeVersionDialog
	{
		/// <summary>
		/// The workspace goes in as an input COM interface pointer, and a bool comes back.
		/// </summary>
		bool DoModal([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In()]IWorkspace workspace);

		/// <summary>
		/// Read-only IVersion; apart from the bool from DoModal, it is the interface's only output.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1610678273)]
		IVersion SelectedVersion
		{
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get; }
	}
}
