/*
 * Exposes a COM-created angle-and-distance shape constructor to managed code. Every method is an
 * extern stub, so the runtime forwards each call to the native object through the
 * IShapeConstructor vtable and no logic runs here. Initialize hands over the editor, and Activate
 * and Deactivate switch the constructor on and off. Mouse, key, context-menu and redraw events,
 * plus AddPoint and SketchModified, are relayed through the remaining methods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Editor;

namespace ESRI.ArcGIS.Editor
{
    /// <summary>
    /// ComImport with this Guid makes `new` create the native class through COM.
    /// ClassInterfaceType.None exposes no class interface, so the implemented interfaces are the
    /// only COM contract.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("4377DBAB-F2F7-4FBA-994F-15F169C05352")]
    public class AngleDistanceConstructorClass : AngleDistanceConstructor, IShapeConstructor
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In] [MarshalAs(UnmanagedType.Interface)] IEditor pEditor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Activate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Deactivate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnMouseDown([In] int Button, [In] int shift, [In] int X, [In] int Y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnMouseMove([In] int Button, [In] int shift, [In] int X, [In] int Y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnMouseUp([In] int Button, [In] int shift, [In] int X, [In] int Y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnKeyDown([In] int keyState, [In] int shift);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnKeyUp([In] int keyState, [In] int shift);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnContextMenu([In] int X, [In] int Y);

        /// <summary>
        /// hdc is a device-context handle typed as OLE_HANDLE and carried as a 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Refresh([In] [ComAliasName("esriSystem.OLE_HANDLE")] int hdc);

        /// <summary>
        /// Clone and allowUndo are marshaled as COM booleans and passed through unchanged. The
        /// point travels as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddPoint([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point, [In] bool Clone, [In] bool allowUndo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SketchModified();
    }
}
