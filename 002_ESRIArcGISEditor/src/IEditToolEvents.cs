/*
 * Declares an IUnknown-based COM interface of three callbacks, each taking one IPoint passed in as
 * a COM interface pointer. Their signatures match the three IEditToolEvents_On…EventHandler
 * delegates, and slot order follows declaration order.
 */
namespace ESRI.ArcGIS.Editor
{
    using ESRI.ArcGIS;
    using ESRI.ArcGIS.Geometry;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("20C9BB7A-2035-4454-A17B-A812B6E400B6"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IEditToolEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnBeginMove([MarshalAs(UnmanagedType.Interface), In] IPoint loc);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnMove([MarshalAs(UnmanagedType.Interface), In] IPoint loc);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnFinishMove([MarshalAs(UnmanagedType.Interface), In] IPoint loc);
    }
}
