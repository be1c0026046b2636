/*
 * Connects managed handlers to two further COM edit-event interfaces. For sketch drawing, the
 * provider lazily finds the connection point through a weakly held container. Each add advises a
 * new sink helper, which calls its stored delegate when the source invokes BeforeDrawSketch.
 * Removal unadvises the first helper whose delegate equals the handler, and it releases the
 * connection once no helpers remain. The second sink helper receives the ground-to-grid and
 * correction setting changes, and each callback forwards its value to the delegate stored for it.
 */
namespace ESRI.ArcGIS.Editor {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FHidden hides the type from type-library browsers. ClassInterfaceType.None means COM sees
    /// only the interfaces the class implements, which is what the connection point calls on.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class IEditEvents3_SinkHelper : IEditEvents3 {
        
        /// <summary>
        /// Set by the provider once Advise succeeds; while it is null, calls from the source are
        /// ignored.
        /// </summary>
        public IEditEvents3_BeforeDrawSketchEventHandler m_BeforeDrawSketchDelegate;
        /// <summary>
        /// The cookie from Advise, which the provider passes back to Unadvise to detach this
        /// helper.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Forwards the display object unchanged to the stored delegate; any exception the handler
        /// throws propagates back to the COM caller.
        /// </summary>
        public void BeforeDrawSketch(ESRI.ArcGIS.Display.IDisplay A_1) {
            if (m_BeforeDrawSketchDelegate != null) {
                m_BeforeDrawSketchDelegate(A_1);
                return;
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as the providers, can create helpers; both
        /// fields start empty until the provider fills them.
        /// </summary>
        internal IEditEvents3_SinkHelper() {
            m_dwCookie = 0;
            m_BeforeDrawSketchDelegate = null;
        }
    }

    internal sealed partial class IEditEvents3_EventProvider : IEditEvents3_Event, System.IDisposable {
        
        /// <summary>
        /// Same roles as in the sketch-free provider: a weak container reference, a helper list,
        /// and a connection point that is null while nothing is subscribed.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Resolves the connection point for the interface ID given by the 16-byte array, through
        /// the container that must still be alive, and starts an empty helper list.
        /// </summary>
        private void Init() {
            Guid riid;
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint;
            pConnectionPoint = null;
            riid = new Guid(new Byte[] {83, 234, 34, 201, 79, 99, 66, 64, 155, 190, 209, 164, 133, 231, 210, 101});
            System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pContainer;
            pContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target));
            pContainer.FindConnectionPoint(ref riid, out pConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pConnectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Each call advises a separate helper, so adding the same handler twice makes it run twice
        /// per sketch draw.
        /// </summary>
        public void add_BeforeDrawSketch(IEditEvents3_BeforeDrawSketchEventHandler A_1) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                IEditEvents3_SinkHelper pEventSinkHelper;
                pEventSinkHelper = new IEditEvents3_SinkHelper();
                int dwCookie;
                dwCookie = 0;
                m_ConnectionPoint.Advise(pEventSinkHelper, out dwCookie);
                pEventSinkHelper.m_dwCookie = dwCookie;
                pEventSinkHelper.m_BeforeDrawSketchDelegate = A_1;
                m_aEventSinkHelpers.Add(pEventSinkHelper);
            }
        }
        
        /// <summary>
        /// Finds the first helper with an equal delegate, removes it from the list, and unadvises
        /// its cookie. Handlers never added are ignored.
        /// </summary>
        public void remove_BeforeDrawSketch(IEditEvents3_BeforeDrawSketchEventHandler A_1) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count;
                    count = m_aEventSinkHelpers.Count;
                    int index;
                    for (index = 0; index < count; index = (index + 1)) {
                        IEditEvents3_SinkHelper pEventSinkHelper;
                        pEventSinkHelper = ((IEditEvents3_SinkHelper)(m_aEventSinkHelpers[index]));
                        if ((pEventSinkHelper.m_BeforeDrawSketchDelegate != null)) {
                            if (pEventSinkHelper.m_BeforeDrawSketchDelegate.Equals(A_1)) {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                // With two helpers the count is 2, so one stays connected. With a
                                // single helper the count is 1, and the connection point is
                                // released and both fields are nulled, so the next add runs Init
                                // again.
                                if ((count > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The argument must implement IConnectionPointContainer, or the cast throws; it is held
        /// only weakly.
        /// </summary>
        public IEditEvents3_EventProvider(object A_1) {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(A_1)), false);
        }
        /// <summary>
        /// Performs the Finalize cleanup now and suppresses the later finalizer call.
        /// </summary>
        public void Dispose() {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// One helper type covers all three ground-to-grid notifications. Each callback checks only its
    /// own delegate field, so a helper with one field set ignores the other two callbacks.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class IEditEvents4_SinkHelper : IEditEvents4 {
        
        public IEditEvents4_OnUseGroundToGridChangedEventHandler m_OnUseGroundToGridChangedDelegate;
        public IEditEvents4_OnAngularCorrectionOffsetChangedEventHandler m_OnAngularCorrectionOffsetChangedDelegate;
        public IEditEvents4_OnDistanceCorrectionFactorChangedEventHandler m_OnDistanceCorrectionFactorChangedDelegate;
        /// <summary>
        /// Cookie used to unadvise this helper.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Passes the new ground-to-grid flag to its handler, or does nothing when no handler is
        /// set.
        /// </summary>
        public void OnUseGroundToGridChanged(bool A_1) {
            if (m_OnUseGroundToGridChangedDelegate != null) {
                m_OnUseGroundToGridChangedDelegate(A_1);
                return;
            }
        }
        
        /// <summary>
        /// Forwards the changed angular correction offset as received, with no conversion.
        /// </summary>
        public void OnAngularCorrectionOffsetChanged(double A_1) {
            if (m_OnAngularCorrectionOffsetChangedDelegate != null) {
                m_OnAngularCorrectionOffsetChangedDelegate(A_1);
                return;
            }
        }
        
        /// <summary>
        /// Forwards the new distance correction factor unchanged to its handler, if one is set.
        /// </summary>
        public void OnDistanceCorrectionFactorChanged(double A_1) {
            if (m_OnDistanceCorrectionFactorChangedDelegate != null) {
                m_OnDistanceCorrectionFactorChangedDelegate(A_1);
                return;
            }
        }

        /// <summary>
        /// All three delegate fields start null, so callbacks are ignored until a delegate is
        /// assigned.
        /// </summary>
        internal IEditEvents4_SinkHelper() {
            m_dwCookie = 0;
            m_OnUseGroundToGridChangedDelegate = null;
            m_OnAngularCorrectionOffsetChangedDelegate = null;
            m_OnDistanceCorrectionFactorChangedDelegate = null;
        }
    }
}
