/*
 * Declares a COM class whose methods are all extern and implemented natively. Managed callers
 * create it through its class GUID and call these methods, and the runtime forwards each call to
 * the native object. It fills dimension features from a geometry and style and drives display
 * feedback from points or an existing shape.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using esriSystem = ESRI.ArcGIS.esriSystem;
using Display = ESRI.ArcGIS.Display;
using Geometry = ESRI.ArcGIS.Geometry;
using Carto = ESRI.ArcGIS.Carto;

namespace ESRI.ArcGIS.Editor
{
    // Summary:
    //     Class Definition CoClass that implements the AlignedConstructor interface.
    [Guid("9407BBE9-449C-46D5-A489-DAE8D27E4696"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
    public class AlignedConstructorClass : AlignedConstructor, IDimensionConstructor, esriSystem.ISupportErrorInfo
    {
        /// <summary>
        /// The dimension feature is filled from the geometry and style on the native side; no
        /// managed code runs for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConstructDimension([MarshalAs(UnmanagedType.Interface), In] Carto.IDimensionFeature feature, [In, MarshalAs(UnmanagedType.Interface)] Geometry.IGeometry Geometry, [MarshalAs(UnmanagedType.Interface), In] Carto.IDimensionStyle style);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Startup([MarshalAs(UnmanagedType.Interface), In] IDimensionEditExtension @extension);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Shutdown();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Display.IDisplayFeedback CreateFeedback();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartFeedback([In, MarshalAs(UnmanagedType.Interface)] Geometry.IPoint point, [MarshalAs(UnmanagedType.Interface), In] Carto.IDimensionStyle style);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddFeedbackPoint([In, MarshalAs(UnmanagedType.Interface)] Geometry.IPoint point);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StopFeedback();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartFeedbackFromShape([In, MarshalAs(UnmanagedType.Interface)] Geometry.IGeometry shape, [MarshalAs(UnmanagedType.Interface), In] Carto.IDimensionStyle style);
        /// <summary>
        /// Declared void with no PreserveSig, so a failing result from the native side arrives as
        /// an exception rather than as a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InterfaceSupportsErrorInfo([In] ref Guid riid);
    }
}
