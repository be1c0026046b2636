/*
 * Gives .NET code typed access to unmanaged COM objects for edit layers, edit locations, selection
 * caching, the edit sketch and sketch extensions. The Guid attribute binds each interface to its
 * IID, and each interface is IUnknown-based, so calls go through vtable slots in declaration order
 * and not through IDispatch. The methods have no bodies: the runtime forwards each call to the COM
 * object, turns a failing HRESULT into an exception and hands back the trailing out value as the
 * return. Callers get an interface by casting a runtime-callable wrapper, which queries the object
 * for that IID.
 */
namespace ESRI.ArcGIS.Editor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// After the IUnknown methods the slots run SetCurrentLayer, then IsEditable. Reordering,
    /// inserting or removing a member here would shift every later slot and send calls to the wrong
    /// native function.
    /// </summary>
    [Guid("6CD39A83-B457-11D1-8470-0000F875B9C6"), ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEditLayers
    {
        /// <summary>
        /// The layer is marshalled as an interface pointer, so a null reference arrives as a null
        /// pointer; subtype goes by value as a 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCurrentLayer([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IFeatureLayer layer, [In] int subtype);
        /// <summary>
        /// In COM interop a bool return is marshalled as a VARIANT_BOOL out value and converted
        /// back to true or false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsEditable([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IFeatureLayer layer);
    }

    /// <summary>
    /// Its one property takes two slots, the getter before the setter, so the accessors must stay
    /// in that order.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("021D7FFF-9018-454A-9827-CFA428531DE6"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEditLocation
    {
        [DispId(0x60020000)]
        ESRI.ArcGIS.Geometry.IPoint Location { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }

    /// <summary>
    /// Slots run Initialize, then HitTest; Initialize takes the editor and a pixel size as a 32-bit
    /// int.
    /// </summary>
    [Guid("6B998EAF-871B-11D3-9F4F-00C04F6BC979"), TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IEditSelectionCache
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize([In, MarshalAs(UnmanagedType.Interface)] IEditor Editor, [In] int sizePixels);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool HitTest([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint loc);
    }

    /// <summary>
    /// This interface has its own IID and does not derive from IEditSelectionCache, so a wrapper
    /// must be cast to it separately. Its slot order is the reverse of the first cache: HitTest
    /// comes before Initialize.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("5B4165C1-F521-11D3-8278-0080C7E20671"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IEditSelectionCache2
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool HitTest([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint loc);
        /// <summary>
        /// Same as the first cache's Initialize but with a third bool, blockTopoFeatures, passed by
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize([In, MarshalAs(UnmanagedType.Interface)] IEditor Editor, [In] int sizePixels, [In] bool blockTopoFeatures);
    }

    /// <summary>
    /// Keeps the slot order of IEditSelectionCache2 and adds a fourth bool, annoOnly, to
    /// Initialize, so the three cache interfaces can't stand in for one another.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("C92EEB31-31EC-4220-B030-F55FE7D2E6EE"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEditSelectionCache3
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool HitTest([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint loc);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize([In, MarshalAs(UnmanagedType.Interface)] IEditor Editor, [In] int sizePixels, [In] bool blockTopoFeatures, [In] bool annoOnly);
    }

    /// <summary>
    /// Five void methods in fixed slot order; a failure in any of them surfaces as an exception,
    /// not as a return value.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("6D3A6F67-9115-11D1-8461-0000F875B9C6")]
    public interface IEditSketch
    {
        /// <summary>
        /// The point is marshalled as an interface pointer and allowUndo as a bool by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddPoint([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point, [In] bool allowUndo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshSketch();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FinishSketch();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FinishSketchPart();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ModifySketch();
    }

    /// <summary>
    /// Deriving from IEditSketch in C# does not put the base members into this interface's vtable,
    /// so every base method is declared again here in this interface's own slot order. LastPoint
    /// sits between FinishSketchPart and ModifySketch, so these slots don't match IEditSketch's
    /// layout.
    /// </summary>
    [Guid("F8CF41AC-6F8A-4892-B0F7-2E0668B8CBA0"), TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IEditSketch2 : IEditSketch
    {
        /// <summary>
        /// Part, Segment and Vertex are read-only 32-bit ints, each taking one getter slot.
        /// </summary>
        [DispId(0x60020000)]
        int Part { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020001)]
        int Segment { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020002)]
        int Vertex { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// GeometryType and Geometry each have a getter and a setter, which take two consecutive
        /// slots, get first.
        /// </summary>
        [DispId(0x60020003)]
        ESRI.ArcGIS.Geometry.esriGeometryType GeometryType { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x60020005)]
        ESRI.ArcGIS.Geometry.IGeometry Geometry { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddPoint([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point, [In] bool allowUndo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshSketch();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FinishSketch();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FinishSketchPart();
        /// <summary>
        /// Read-only, so it takes a single slot between FinishSketchPart and ModifySketch.
        /// </summary>
        [DispId(0x6002000B)]
        ESRI.ArcGIS.Geometry.IPoint LastPoint { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ModifySketch();
        /// <summary>
        /// VertexAdded, VertexDeleted and VertexMoved each take one point as an interface pointer
        /// and return nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void VertexAdded([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void VertexDeleted([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void VertexMoved([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);
    }

    /// <summary>
    /// Repeats every IEditSketch2 member in the same order and interleaves its new members with
    /// them. ZAware, CurrentZ and EditSketchExtension come after ModifySketch and before the three
    /// vertex methods, and the rest follow those, so new members can't simply be appended in a
    /// different place.
    /// </summary>
    [Guid("560640D2-81CB-4070-B73A-5F9E4D52DF00"), ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEditSketch3 : IEditSketch2
    {
        [DispId(0x60020000)]
        int Part { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020001)]
        int Segment { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020002)]
        int Vertex { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020003)]
        ESRI.ArcGIS.Geometry.esriGeometryType GeometryType { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x60020005)]
        ESRI.ArcGIS.Geometry.IGeometry Geometry { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddPoint([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point, [In] bool allowUndo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshSketch();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FinishSketch();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FinishSketchPart();
        [DispId(0x6002000B)]
        ESRI.ArcGIS.Geometry.IPoint LastPoint { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ModifySketch();
        /// <summary>
        /// ZAware and CurrentZ are read-write, so each takes a getter slot then a setter slot.
        /// </summary>
        [DispId(0x60030000)]
        bool ZAware { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x60030002)]
        double CurrentZ { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Typed as IEditSketchExtension, not IEditSketchExtension2, because the two are unrelated
        /// interfaces. An object set here is marshalled as an interface pointer.
        /// </summary>
        [DispId(0x60030004)]
        IEditSketchExtension EditSketchExtension { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void VertexAdded([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void VertexDeleted([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void VertexMoved([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);
        /// <summary>
        /// MAware is read-write; PartComplete after it is read-only.
        /// </summary>
        [DispId(0x60030009)]
        bool MAware { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x6003000B)]
        bool PartComplete { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Vertex selection is addressed by a pair of 32-bit ints, part first, then vertex within
        /// that part; IsVertexSelected, SelectVertex and UnselectVertex share that argument order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsVertexSelected([In] int Part, [In] int Vertex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearSelectedVertices();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SelectVertex([In] int Part, [In] int Vertex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnselectVertex([In] int Part, [In] int Vertex);
        /// <summary>
        /// Takes a symbol as an interface pointer plus two bools by value; ClearWYSIWYGSketchSymbol
        /// after it takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetWYSIWYGSketchSymbol([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.ISymbol symbol, [In] bool isWYSIWYG, [In] bool respectsRefScale);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearWYSIWYGSketchSymbol();
    }

    /// <summary>
    /// Applies and Activate both receive the editor as an interface pointer, and Deactivate takes
    /// none, so an implementation must keep any editor it needs after Activate.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("CDFF8835-DEC8-433F-8EF7-5B754165D168"), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IEditSketchExtension
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Applies([In, MarshalAs(UnmanagedType.Interface)] IEditor Editor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Activate([In, MarshalAs(UnmanagedType.Interface)] IEditor Editor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Deactivate();
        /// <summary>
        /// Receives both the feature and a separate geometry, each marshalled as an interface
        /// pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BeforeStoreFeature([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeature feature, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry Geometry);
        /// <summary>
        /// The returned interface pointer becomes a managed reference, and a null pointer comes
        /// back as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ESRI.ArcGIS.Geometry.IGeometry CreateSketchGeometry([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeature feature);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ESRI.ArcGIS.Display.IDisplayFeedback CreateFeedback();
        /// <summary>
        /// StartFeedback takes a point, StopFeedback returns a geometry, and StartFeedbackFromShape
        /// takes a geometry; their slots follow CreateFeedback in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StartFeedback([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ESRI.ArcGIS.Geometry.IGeometry StopFeedback();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StartFeedbackFromShape([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry shape);
    }

    /// <summary>
    /// This interface has its own IID and does not derive from IEditSketchExtension. Its first four
    /// slots match that interface, but the properties inserted after BeforeStoreFeature move
    /// CreateSketchGeometry and the feedback methods to later slots. An object implementing only
    /// one of the two can't be cast to the other.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("26CA7BB7-17F5-42D6-8AEC-D8A231B7F92E")]
    public interface IEditSketchExtension2
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Applies([In, MarshalAs(UnmanagedType.Interface)] IEditor Editor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Activate([In, MarshalAs(UnmanagedType.Interface)] IEditor Editor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Deactivate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BeforeStoreFeature([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeature feature, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry Geometry);
        /// <summary>
        /// CanInsertVertices, CanDeleteVertices and CanMoveVertices are read-only bools, one getter
        /// slot each.
        /// </summary>
        [DispId(0x60020004)]
        bool CanInsertVertices { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020005)]
        bool CanDeleteVertices { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020006)]
        bool CanMoveVertices { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Read-only geometry type enum, placed before CreateSketchGeometry.
        /// </summary>
        [DispId(0x60020007)]
        ESRI.ArcGIS.Geometry.esriGeometryType SketchGeometryType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ESRI.ArcGIS.Geometry.IGeometry CreateSketchGeometry([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeature feature);
        /// <summary>
        /// HasFeedback is read-only and sits between CreateSketchGeometry and CreateFeedback in
        /// slot order.
        /// </summary>
        [DispId(0x60020009)]
        bool HasFeedback { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        ESRI.ArcGIS.Display.IDisplayFeedback CreateFeedback();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StartFeedback([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        ESRI.ArcGIS.Geometry.IGeometry StopFeedback();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StartFeedbackFromShape([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry shape);
        /// <summary>
        /// The pre-sketch methods follow StartFeedbackFromShape: CreatePreSketchFeedback returns a
        /// feedback object, StartPreSketchFeedback takes a point, and StopPreSketchFeedback takes
        /// nothing and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        ESRI.ArcGIS.Display.IDisplayFeedback CreatePreSketchFeedback();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StartPreSketchFeedback([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StopPreSketchFeedback();
        /// <summary>
        /// OnKeyDown and OnKeyUp each take two 32-bit ints by value, key state then shift, and
        /// occupy the last two slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnKeyDown([In] int keyState, [In] int shift);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnKeyUp([In] int keyState, [In] int shift);
    }
}
