/*
 * Declares managed wrappers for eight creatable COM classes of the editing library: three commands
 * exposed through ICommand, one text annotation constructor, three sketch shape constructors and
 * one traverse adjustment calculator. Each wrapper is marked ComImport with a fixed Guid, so
 * constructing it with new asks COM to create the object registered under that Guid. Every member
 * is an extern InternalCall that the runtime forwards to the COM object's implementation of the
 * listed interface. No fields, state or logic exist on the managed side, so behaviour, validation
 * and any needed call order live entirely in the COM objects.
 */
namespace ESRI.ArcGIS.Editor {
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using ESRI.ArcGIS.Carto;
	using ESRI.ArcGIS.Display;
	using ESRI.ArcGIS.esriSystem;
	using ESRI.ArcGIS.Geometry;
	using ESRI.ArcGIS.SystemUI;
	
	/// <summary>
	/// Edit command to construct a SketchTangentCurveCommand COM object.
	/// </summary>
	[ComImport()]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("E443DE0C-4F6E-45EC-8953-3B29678E1E74")]
	public class SketchTangentCurveCommandClass : SketchTangentCurveCommand, ICommand {
		
		/// <summary>
		/// The wrapper stores nothing, so each read of Enabled calls into the COM object again and
		/// may return a different value from one read to the next.
		/// </summary>
		public virtual extern bool Enabled {
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Like Enabled, Checked is computed by the COM object on every get; there is no setter, so
		/// callers can only observe it.
		/// </summary>
		public virtual extern bool Checked {
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Strings are returned as BSTRs, which the interop marshaler turns into managed String
		/// values and frees, so callers get an ordinary string with no native memory to release.
		/// </summary>
		public virtual extern String Name {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		public virtual extern String Caption {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		public virtual extern String Tooltip {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		public virtual extern String Message {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		public virtual extern String HelpFile {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		/// <summary>
		/// HelpContextID is a plain Int32 passed back unchanged; it pairs with HelpFile, and the
		/// wrapper adds no checks on either.
		/// </summary>
		public virtual extern Int32 HelpContextID {
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Bitmap is a native handle typed as OLE_HANDLE but carried in an Int32; it is a raw
		/// handle value, not a managed image object, so it must be turned into an image by native
		/// means before use.
		/// </summary>
		public virtual extern Int32 Bitmap {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: ComAliasName("esriSystem.OLE_HANDLE")]
			get;
		}
		
		public virtual extern String Category {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		/// <summary>
		/// The hook is marshaled as IDispatch, so whatever object the caller passes reaches the COM
		/// object as an IDispatch pointer; a managed object goes through a COM callable wrapper.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCreate([In()] [MarshalAs(UnmanagedType.IDispatch)] Object Hook);
		
		/// <summary>
		/// OnClick has no arguments and no result; because the signature does not preserve
		/// HRESULTs, a failure code from the COM object surfaces here as a COMException.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnClick();
	}
	
	/// <summary>
	/// Edit command to construct a SketchTraceCommand COM object.
	/// </summary>
	[ComImport()]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("787D771D-AC3E-4CA5-8855-B14F298BE5C5")]
	public class SketchTraceCommandClass : SketchTraceCommand, ICommand {
		
		/// <summary>
		/// Same ICommand members and marshaling as SketchTangentCurveCommandClass; only the Guid,
		/// and so the COM object that new creates, differs.
		/// </summary>
		public virtual extern bool Enabled {
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern bool Checked {
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern String Name {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		public virtual extern String Caption {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		public virtual extern String Tooltip {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		public virtual extern String Message {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		public virtual extern String HelpFile {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		public virtual extern Int32 HelpContextID {
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Int32 Bitmap {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: ComAliasName("esriSystem.OLE_HANDLE")]
			get;
		}
		
		public virtual extern String Category {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCreate([In()] [MarshalAs(UnmanagedType.IDispatch)] Object Hook);
		
		/// <summary>
		/// As with the other commands, a failing HRESULT from OnClick is raised as an exception
		/// rather than returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnClick();
	}
	
	/// <summary>
	/// COM class for straight text annotation constructor
	/// </summary>
	[ComImport()]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("409C3EF3-A1A0-415D-BA0E-AF25D3F2821C")]
	public class StraightAnnoConstructorClass : StraightAnnoConstructor, IAnnotationConstructor, ESRI.ArcGIS.esriSystem.ISupportErrorInfo {
		
		/// <summary>
		/// Startup receives the editor as a COM interface pointer; Shutdown, below, takes no
		/// arguments, so the object must keep whatever it needs from this call itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Startup([In()] [MarshalAs(UnmanagedType.Interface)] IEditor pEditor);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Shutdown();
		
		/// <summary>
		/// CreateFeedback returns an IDisplayFeedback reference made by the COM object; the
		/// marshaler hands it back as a managed interface to that same object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IDisplayFeedback CreateFeedback();
		
		/// <summary>
		/// The point is passed by interface, so the COM object receives a reference to the caller's
		/// point object; whether it keeps or copies it is decided inside the object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StartFeedback([In()] [MarshalAs(UnmanagedType.Interface)] IPoint point);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddFeedbackPoint([In()] [MarshalAs(UnmanagedType.Interface)] IPoint point);
		
		/// <summary>
		/// UpdateFeedback and StopFeedback take no arguments, so they act only on feedback state
		/// held by the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateFeedback();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StopFeedback();
		
		/// <summary>
		/// keyState and shift are Int32 codes passed by value with no translation; their meaning is
		/// set by the COM interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnKeyDown([In()] Int32 keyState, [In()] Int32 shift);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnKeyUp([In()] Int32 keyState, [In()] Int32 shift);
		
		/// <summary>
		/// Both the annotation feature and the sketch geometry arrive as interface references and
		/// the method returns nothing, so any effect it has is made through those objects.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void BeforeStoreAnnotation([In()] [MarshalAs(UnmanagedType.Interface)] IAnnotationFeature annotationFeature, [In()] [MarshalAs(UnmanagedType.Interface)] IGeometry sketchGeometry);
		
		/// <summary>
		/// The interface id is passed by ref, so the COM side gets a pointer to the caller's Guid
		/// variable rather than a copy of its value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InterfaceSupportsErrorInfo([In()] ref Guid riid);
	}
	
	/// <summary>
	/// Constructor class for drawing a straight line
	/// </summary>
	[ComImport()]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("5306FC81-139C-4127-BA73-646FB9780B2D")]
	public class StraightConstructorClass : StraightConstructor, IShapeConstructor {
		
		/// <summary>
		/// Initialize takes the editor as an interface pointer; Activate and Deactivate take no
		/// arguments and act on state kept inside the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([In()] [MarshalAs(UnmanagedType.Interface)] IEditor pEditor);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Activate();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Deactivate();
		
		/// <summary>
		/// Button, shift, X and Y are Int32 values passed straight through; the wrapper does no
		/// conversion between screen and map coordinates.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnMouseDown([In()] Int32 Button, [In()] Int32 shift, [In()] Int32 X, [In()] Int32 Y);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnMouseMove([In()] Int32 Button, [In()] Int32 shift, [In()] Int32 X, [In()] Int32 Y);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnMouseUp([In()] Int32 Button, [In()] Int32 shift, [In()] Int32 X, [In()] Int32 Y);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnKeyDown([In()] Int32 keyState, [In()] Int32 shift);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnKeyUp([In()] Int32 keyState, [In()] Int32 shift);
		
		/// <summary>
		/// OnContextMenu is the only handler that returns a value; the bool comes from the COM
		/// object and its meaning is defined there.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool OnContextMenu([In()] Int32 X, [In()] Int32 Y);
		
		/// <summary>
		/// hdc is a device-context handle passed as an OLE_HANDLE Int32 rather than an IntPtr.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Refresh([In()] [ComAliasName("esriSystem.OLE_HANDLE")] Int32 hdc);
		
		/// <summary>
		/// The point goes by interface reference, with Clone and allowUndo as two bool flags whose
		/// handling is entirely inside the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddPoint([In()] [MarshalAs(UnmanagedType.Interface)] IPoint point, [In()] bool Clone, [In()] bool allowUndo);
		
		/// <summary>
		/// SketchModified takes and returns nothing; it only notifies the object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SketchModified();
	}
	
	/// <summary>
	/// Edit command to construct a StretchProportional COM object.
	/// </summary>
	[ComImport()]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("302D3E0E-827C-4D2A-9244-74EFE1CE2CEE")]
	public class StretchProportionalCommandClass : StretchProportionalCommand, ICommand {
		
		/// <summary>
		/// Same ICommand members and marshaling as the two sketch command wrappers above; the Guid
		/// selects a different COM object.
		/// </summary>
		public virtual extern bool Enabled {
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern bool Checked {
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern String Name {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		public virtual extern String Caption {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		public virtual extern String Tooltip {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		public virtual extern String Message {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		public virtual extern String HelpFile {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		public virtual extern Int32 HelpContextID {
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Int32 Bitmap {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: ComAliasName("esriSystem.OLE_HANDLE")]
			get;
		}
		
		public virtual extern String Category {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		/// <summary>
		/// OnCreate marshals the hook as IDispatch, exactly as in the other command wrappers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCreate([In()] [MarshalAs(UnmanagedType.IDispatch)] Object Hook);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnClick();
	}
	
	/// <summary>
	/// Constructor class for drawing tangent curves
	/// </summary>
	[ComImport()]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("A8B845FD-2EE7-4D9B-80C6-F73982119B5E")]
	public class TangentCurveConstructorClass : TangentCurveConstructor, IShapeConstructor {
		
		/// <summary>
		/// Same IShapeConstructor members and marshaling as StraightConstructorClass; only the
		/// Guid, and so the created COM object, differs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([In()] [MarshalAs(UnmanagedType.Interface)] IEditor pEditor);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Activate();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Deactivate();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnMouseDown([In()] Int32 Button, [In()] Int32 shift, [In()] Int32 X, [In()] Int32 Y);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnMouseMove([In()] Int32 Button, [In()] Int32 shift, [In()] Int32 X, [In()] Int32 Y);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnMouseUp([In()] Int32 Button, [In()] Int32 shift, [In()] Int32 X, [In()] Int32 Y);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnKeyDown([In()] Int32 keyState, [In()] Int32 shift);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnKeyUp([In()] Int32 keyState, [In()] Int32 shift);
		
		/// <summary>
		/// As in StraightConstructorClass, OnContextMenu returns the COM object's bool unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool OnContextMenu([In()] Int32 X, [In()] Int32 Y);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Refresh([In()] [ComAliasName("esriSystem.OLE_HANDLE")] Int32 hdc);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddPoint([In()] [MarshalAs(UnmanagedType.Interface)] IPoint point, [In()] bool Clone, [In()] bool allowUndo);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SketchModified();
	}
	
	/// <summary>
	/// Constructor class for tracing over features.
	/// </summary>
	[ComImport()]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("A14648BE-5209-4665-B333-6B5FE5159633")]
	public class TraceConstructorClass : TraceConstructor, IShapeConstructor {
		
		/// <summary>
		/// Same IShapeConstructor members as the straight and tangent curve constructors; the Guid
		/// picks a different COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([In()] [MarshalAs(UnmanagedType.Interface)] IEditor pEditor);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Activate();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Deactivate();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnMouseDown([In()] Int32 Button, [In()] Int32 shift, [In()] Int32 X, [In()] Int32 Y);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnMouseMove([In()] Int32 Button, [In()] Int32 shift, [In()] Int32 X, [In()] Int32 Y);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnMouseUp([In()] Int32 Button, [In()] Int32 shift, [In()] Int32 X, [In()] Int32 Y);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnKeyDown([In()] Int32 keyState, [In()] Int32 shift);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnKeyUp([In()] Int32 keyState, [In()] Int32 shift);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool OnContextMenu([In()] Int32 X, [In()] Int32 Y);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Refresh([In()] [ComAliasName("esriSystem.OLE_HANDLE")] Int32 hdc);
		
		/// <summary>
		/// AddPoint passes the point and both flags through unchanged, as in the other shape
		/// constructors.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddPoint([In()] [MarshalAs(UnmanagedType.Interface)] IPoint point, [In()] bool Clone, [In()] bool allowUndo);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SketchModified();
	}
	
	/// <summary>
	/// Traverse Adjustment
	/// </summary>
	[ComImport()]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("54DCF6C8-3F84-461B-81BF-5FA178331096")]
	public class TraverseAdjustmentClass : TraverseAdjustment, ITraverseAdjustment {
		
		/// <summary>
		/// CalculateAdjustment passes the polyline and end point as interface references and the
		/// adjustment type as its enum value, and returns the IPolyline reference the COM object
		/// produces.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IPolyline CalculateAdjustment([In()] [MarshalAs(UnmanagedType.Interface)] IPolyline polyline, [In()] [MarshalAs(UnmanagedType.Interface)] IPoint pEnd, [In()] esriAdjustmentType adjustmentType);
		
		/// <summary>
		/// CalculateClosure takes the same polyline and end point but no adjustment type, and
		/// returns an ITraverseClosure reference from the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ITraverseClosure CalculateClosure([In()] [MarshalAs(UnmanagedType.Interface)] IPolyline polyline, [In()] [MarshalAs(UnmanagedType.Interface)] IPoint pEnd);
	}
}
