/*
 * Wraps a COM-created annotation construction window that also acts as an application extension.
 * Name, Startup and Shutdown are extern stubs that the runtime forwards to the native object's
 * IExtension methods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Editor;

namespace ESRI.ArcGIS.Editor
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("672C5745-0DA8-4ADD-8AF6-17C56DAE75EE")]
    public class AnnotationConstructionWindowClass : AnnotationConstructionWindow, IAnnotationConstructionWindow, ESRI.ArcGIS.esriSystem.IExtension
    {
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// initializationData travels as a VARIANT by reference, so the native side can read it and
        /// may replace it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Startup([In] [MarshalAs(UnmanagedType.Struct)] ref object initializationData);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Shutdown();
    }
}
