/*
 * Declares a COM callback interface with one progress call and two calls for row-level errors and
 * warnings.
 */
using System;

namespace ESRI.ArcGIS.GeoDatabaseUI
{
	/// <summary>
	/// IUnknown-based; the object implementing it is called back through it.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("4FFEA595-65D7-431A-A102-F8377402DC88")]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
	public interface ICalculatorCallback
	{
		/// <summary>
		/// Receives the rows-written count and the previous status, and returns a bool.
		/// </summary>
		bool Status(int rowsWritten, bool lastStatus);
		/// <summary>
		/// Gets the row id, whether an OID exists, the error type, a prompt flag and a BSTR
		/// message, and returns a bool.
		/// </summary>
		bool CalculatorError(int rowID, bool bHasOID, esriCalculatorErrorType errorType, bool bShowPrompt, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string errorMsg);
		/// <summary>
		/// Same inputs as CalculatorError minus the prompt flag, and returns nothing.
		/// </summary>
		void CalculatorWarning(int rowID, bool bHasOID, esriCalculatorErrorType errorType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string errorMsg);
	}
}
