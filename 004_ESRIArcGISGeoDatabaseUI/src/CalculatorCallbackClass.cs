/*
 * Wraps a COM class that receives calculator notices: row-level errors and warnings, and a running
 * count of rows written. Every member is extern, so each call goes straight to the COM object and
 * no managed logic runs here.
 */
namespace ESRI.ArcGIS.GeoDatabaseUI
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("0A8C43B8-79EC-40E2-915A-D01050AFF244"), ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CalculatorCallbackClass : CalculatorCallback, ICalculatorCallback
    {
        /// <summary>
        /// The row id travels with the bHasOID flag, the message is marshaled as a BSTR, and the
        /// bool result is handed back to the caller unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool CalculatorError([In] int rowID, [In] bool bHasOID, [In] esriCalculatorErrorType errorType, [In] bool bShowPrompt, [In, MarshalAs(UnmanagedType.BStr)] string errorMsg);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CalculatorWarning([In] int rowID, [In] bool bHasOID, [In] esriCalculatorErrorType errorType, [In, MarshalAs(UnmanagedType.BStr)] string errorMsg);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Status([In] int rowsWritten, [In] bool lastStatus);
    }
}
