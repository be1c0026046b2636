/*
 * Wraps a COM attribute window that is an IExtension and raises IAttributeWindowEvents. Name,
 * Startup and Shutdown are forwarded to native code, and the four events let managed handlers
 * subscribe to its notifications.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Editor;

namespace ESRI.ArcGIS.Editor
{
    /// <summary>
    /// ComSourceInterfaces names IAttributeWindowEvents as the outgoing interface. The string is a
    /// null-separated list, which is why it ends in nulls.
    /// </summary>
    [ComImport]
    [Guid("9643DCBD-8C99-4D98-BCBE-977AC1D94373")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("ESRI.ArcGIS.Editor.IAttributeWindowEvents\0\0")]
    public class AttributeWindowClass : AttributeWindow, IAttributeWindow, IAttributeWindowEvents_Event, ESRI.ArcGIS.esriSystem.IExtension
    {
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Startup([In] [MarshalAs(UnmanagedType.Struct)] ref object initializationData);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Shutdown();

        /// <summary>
        /// Adding or removing a handler goes through IAttributeWindowEvents_Event, which connects
        /// the handler to the native source interface.
        /// </summary>
        public virtual extern event IAttributeWindowEvents_OnSelectionChangedEventHandler OnSelectionChanged;
        public virtual extern event IAttributeWindowEvents_OnActivateEventHandler OnActivate;
        public virtual extern event IAttributeWindowEvents_OnDeactivateEventHandler OnDeactivate;
        public virtual extern event IAttributeWindowEvents_OnPositionChangedEventHandler OnPositionChanged;
    }
}
