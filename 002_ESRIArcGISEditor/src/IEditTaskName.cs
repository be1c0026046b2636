/*
 * Declares a one-member IUnknown-based COM interface whose read-only UniqueName getter returns a
 * BSTR that the marshaller turns into a managed string.
 */
namespace ESRI.ArcGIS.Editor
{
    using ESRI.ArcGIS;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("16B50AFC-51B0-4261-A4F8-1B568FA1D79E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IEditTaskName
    {
        [DispId(0x60020000)]
        string UniqueName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }
}
