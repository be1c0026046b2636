/*
 * Declares an IUnknown-based COM interface whose members the runtime forwards to an unmanaged
 * object. It exposes a string name, an Activate call that receives an IEditor and another
 * IEditTask, and three calls without parameters. Slots follow declaration order, so the members
 * must not be reordered.
 */
namespace ESRI.ArcGIS.Editor
{
    using ESRI.ArcGIS;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("6D3A6F62-9115-11D1-8461-0000F875B9C6"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEditTask
    {
        /// <summary>
        /// The name arrives as a BSTR, which the marshaller copies into a managed string and then
        /// frees.
        /// </summary>
        [DispId(0x60020000)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Activate([MarshalAs(UnmanagedType.Interface), In] IEditor Editor, [MarshalAs(UnmanagedType.Interface), In] IEditTask oldTask);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Deactivate();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnFinishSketch();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnDeleteSketch();
    }
}
