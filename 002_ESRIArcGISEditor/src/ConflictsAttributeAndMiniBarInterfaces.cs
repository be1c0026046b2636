/*
 * Declares managed bindings to native COM interfaces for conflict symbols and the conflicts
 * window, attribute transfer, attribute window events, annotation construction and the
 * construction mini bar, plus one creatable COM class and four delegates. Every interface is
 * ComImport and IUnknown-based, so calls bind to vtable slots in declaration order, not by name,
 * and member order must match the native layout. Derived interfaces repeat their base members with
 * new because interop lays out only the members an interface declares itself.
 * HorizontalAnnoConstructorClass hands each call to the native object through extern InternalCall
 * methods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace ESRI.ArcGIS.Editor
{

	// **************************************
	// Interface UID: {121A14E1-96B0-11D2-8526-0000F875B9C6}
	[
		ComImport, 
		TypeLibType(TypeLibTypeFlags.FOleAutomation),
		Guid("121A14E1-96B0-11D2-8526-0000F875B9C6"),
		InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
	]
	public interface IConflictDisplay
	{
		/// <summary>
		/// Each symbol accessor takes an esriVersion argument, so it is declared as a get_/set_
		/// method pair rather than a C# property, which cannot take a parameter; the getter and
		/// setter still occupy adjacent vtable slots in this order.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ESRI.ArcGIS.Display.IMarkerSymbol get_MarkerSymbol([In] esriVersion vers);
		void set_MarkerSymbol([In] esriVersion vers, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IMarkerSymbol symbol);
		[return: MarshalAs(UnmanagedType.Interface)]
		ESRI.ArcGIS.Display.ILineSymbol get_LineSymbol([In] esriVersion vers);
		void set_LineSymbol([In] esriVersion vers, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.ILineSymbol symbol);
		[return: MarshalAs(UnmanagedType.Interface)]
		ESRI.ArcGIS.Display.IFillSymbol get_FillSymbol([In] esriVersion vers);
		void set_FillSymbol([In] esriVersion vers, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IFillSymbol symbol);
	}

	// **************************************
	// Interface UID: {121A14E0-96B0-11D2-8526-0000F875B9C6}
	[
		ComImport, 
		TypeLibType(TypeLibTypeFlags.FOleAutomation),
		Guid("121A14E0-96B0-11D2-8526-0000F875B9C6"),
		InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
	]
	public interface IConflictsWindow
	{
		/// <summary>
		/// Slot order here is HasConflicts, get_IDs, Reset, FindTable; moving a line shifts every
		/// later call onto the wrong native method.
		/// </summary>
		bool HasConflicts();
		[return: MarshalAs(UnmanagedType.Interface)]
		ESRI.ArcGIS.Geodatabase.IEnumIDs get_IDs([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IConflictClass conflictClass);
		void Reset();
		[return: MarshalAs(UnmanagedType.Interface)]
		ESRI.ArcGIS.Geodatabase.ITable FindTable([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IConflictClass conflictClass, [In] esriVersion vers);
	}

	// **************************************
	// Interface UID: {4F0B9F27-487F-47E1-BCD9-1FC13AAE594A}
	[
		ComImport, 
		Guid("4F0B9F27-487F-47E1-BCD9-1FC13AAE594A"),
		InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
		TypeLibType(TypeLibTypeFlags.FOleAutomation)
	]
	public interface IAttributeTransfer
	{
		/// <summary>
		/// The name is passed by reference as a BStr, so the caller's string variable can come back
		/// replaced after the call.
		/// </summary>
		void Name([In, MarshalAs(UnmanagedType.BStr)] ref string pName);
		/// <summary>
		/// Set-only property: interop offers no getter, so a field map assigned here cannot be read
		/// back through this interface. The DispId is one above Name's numbering base because
		/// FieldMap is the second slot.
		/// </summary>
		[DispId(1610678273)]
		IFieldMap FieldMap{[param: In, MarshalAs(UnmanagedType.Interface)] set;}
		void DeleteFieldMap([In, MarshalAs(UnmanagedType.Interface)] IFieldMap pFieldMap);
		[return: MarshalAs(UnmanagedType.Interface)]
		IFieldMap FindFieldMap([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObjectClass pSourceTable, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObjectClass pTargetTable);
		/// <summary>
		/// Success is reported through the out flag rather than a return value, so a caller must
		/// check pSuccessful after the call even when no exception is raised.
		/// </summary>
		void Transfer([In, MarshalAs(UnmanagedType.Interface)] IFieldMap pFieldMap, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IRow pSourceRow, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IRow pTargetRow, out bool pSuccessful);
	}

	// **************************************
	// Interface UID: {8CBF9342-FA22-4AB4-AD58-6D7D3CD7C5C5}
	[
		ComImport, 
		Guid("8CBF9342-FA22-4AB4-AD58-6D7D3CD7C5C5"),
		InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
		TypeLibType(TypeLibTypeFlags.FOleAutomation)
	]
	public interface IAttributeTransferDefaultSettings
	{
		/// <summary>
		/// DispIds count vtable slots: SourceName's getter and setter take the first two slots, so
		/// TargetName, the third slot, gets 1610678274 rather than 1610678273.
		/// </summary>
		[DispId(1610678272)]
		string SourceName{[return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set;}
		[DispId(1610678274)]
		string TargetName{[return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set;}
	}

	// **************************************
	// Interface UID: {AF97D767-9C26-400D-A176-37D67B6D3BD2}
	[ComImport]
	[Guid("AF97D767-9C26-400D-A176-37D67B6D3BD2")]
	[TypeLibType(TypeLibTypeFlags.FHidden|TypeLibTypeFlags.FOleAutomation)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAttributeWindowEvents
	{
		/// <summary>
		/// All four callbacks take no arguments, matching the four parameterless delegates at the
		/// end of the namespace.
		/// </summary>
		void OnSelectionChanged();
		void OnActivate();
		void OnDeactivate();
		void OnPositionChanged();
	}

	// **************************************
	// Interface UID: {E7DF3443-4572-4056-B075-BF69E77A0FA6}
	[
		ComImport, 
		Guid("E7DF3443-4572-4056-B075-BF69E77A0FA6"),
		TypeLibType(TypeLibTypeFlags.FOleAutomation),
		InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
	]
	public interface IAnnotationConstructor
	{
		/// <summary>
		/// Startup receives the editor before any feedback calls are made on it, and Shutdown pairs
		/// with it; the feedback methods follow as create, start, add point, update, stop.
		/// </summary>
		void Startup([In, MarshalAs(UnmanagedType.Interface)] IEditor pEditor);
		void Shutdown();
		[return: MarshalAs(UnmanagedType.Interface)]
		ESRI.ArcGIS.Display.IDisplayFeedback CreateFeedback();
		void StartFeedback([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);
		void AddFeedbackPoint([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);
		void UpdateFeedback();
		void StopFeedback();
		void OnKeyDown([In] int keyState, [In] int shift);
		void OnKeyUp([In] int keyState, [In] int shift);
		void BeforeStoreAnnotation([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IAnnotationFeature annotationFeature, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry sketchGeometry);
	}
	/// <summary>
	/// FCanCreate lets managed code create the native object with new, which COM resolves through
	/// the class Guid. ClassInterface None means no extra class interface is generated, so callers
	/// reach the object only through the listed interfaces.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("22FD5F9D-A22F-4BDC-AC4E-129FB0575212")]
	public class HorizontalAnnoConstructorClass : HorizontalAnnoConstructor, IAnnotationConstructor, ESRI.ArcGIS.esriSystem.ISupportErrorInfo
	{
		/// <summary>
		/// InternalCall with extern means no managed body exists; the runtime forwards the call to
		/// the matching slot on the wrapped COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Startup([In, MarshalAs(UnmanagedType.Interface)] IEditor pEditor);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Shutdown();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ESRI.ArcGIS.Display.IDisplayFeedback CreateFeedback();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StartFeedback([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddFeedbackPoint([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateFeedback();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StopFeedback();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnKeyDown([In] int keyState, [In] int shift);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnKeyUp([In] int keyState, [In] int shift);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void BeforeStoreAnnotation([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IAnnotationFeature annotationFeature, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry sketchGeometry);
		/// <summary>
		/// The interface id is passed by reference because the native signature takes a pointer to
		/// a GUID.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InterfaceSupportsErrorInfo([In] ref System.Guid riid);
	}

	// **************************************
	// Interface UID: {903F0C5B-B203-48D9-A136-797934CAE895}
	// **************************************
	[
		ComImport, 
		InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
		Guid("903F0C5B-B203-48D9-A136-797934CAE895"), 
		TypeLibType(TypeLibTypeFlags.FOleAutomation)
	]
	public interface IConflictsWindow2 : IConflictsWindow
	{
		/// <summary>
		/// Visible comes first here, so its getter and setter take the first two slots ahead of
		/// HasConflicts, even though HasConflicts leads in IConflictsWindow; this interface's own
		/// order, not the base order, defines its vtable.
		/// </summary>
		[DispId(1610678272)]
		bool Visible{get; [param: In] set;}
		new bool HasConflicts();
		[DispId(1610678275)]
		int CurrentRow{get;}
		[DispId(1610678276)]
		ESRI.ArcGIS.Geodatabase.IConflictClass CurrentClass{[return: MarshalAs(UnmanagedType.Interface)] get;}
		[DispId(1610678277)]
		int ClassCount{get;}
		/// <summary>
		/// IndexerName gives the indexer the name Class for COM and other languages, while C# code
		/// still reads it as this[index].
		/// </summary>
		[DispId(1610678278)]
		[IndexerName("Class")]
		ESRI.ArcGIS.Geodatabase.IConflictClass this[[In] int index]{[return: MarshalAs(UnmanagedType.Interface)] get;}
		[return: MarshalAs(UnmanagedType.Interface)]
		new ESRI.ArcGIS.Geodatabase.IEnumIDs get_IDs([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IConflictClass conflictClass);
		new void Reset();
		[return: MarshalAs(UnmanagedType.Interface)]
		new ESRI.ArcGIS.Geodatabase.ITable FindTable([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IConflictClass conflictClass, [In] esriVersion vers);
		void RemoveClass([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IConflictClass conflictClass);
	}

	// **************************************
	// Interface UID: {E6AED5EA-FA73-48DD-9535-AF890862A404}
	// **************************************
	[
		ComImport, 
		Guid("E6AED5EA-FA73-48DD-9535-AF890862A404"),
		TypeLibType(TypeLibTypeFlags.FOleAutomation),
		InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
	]
	public interface IConflictsWindow3 : IConflictsWindow2
	{
		/// <summary>
		/// Redeclares every IConflictsWindow2 member in the same order with the same DispIds and
		/// adds none, so code holding either interface calls the same slots; only the Guid differs,
		/// which makes the object answer QueryInterface for this id separately.
		/// </summary>
		[DispId(1610678272)]
		new bool Visible{get; [param: In] set;}
		new bool HasConflicts();
		[DispId(1610678275)]
		new int CurrentRow{get;}
		[DispId(1610678276)]
		new ESRI.ArcGIS.Geodatabase.IConflictClass CurrentClass{[return: MarshalAs(UnmanagedType.Interface)] get;}
		[DispId(1610678277)]
		new int ClassCount{get;}
		[DispId(1610678278)]
		[IndexerName("Class")]
		new ESRI.ArcGIS.Geodatabase.IConflictClass this[[In] int index]{[return: MarshalAs(UnmanagedType.Interface)] get;}
		[return: MarshalAs(UnmanagedType.Interface)]
		new ESRI.ArcGIS.Geodatabase.IEnumIDs get_IDs([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IConflictClass conflictClass);
		new void Reset();
		[return: MarshalAs(UnmanagedType.Interface)]
		new ESRI.ArcGIS.Geodatabase.ITable FindTable([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IConflictClass conflictClass, [In] esriVersion vers);
		new void RemoveClass([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IConflictClass conflictClass);
	}

	// **************************************
	// Interface UID: {5C3E4DA8-DCA5-4F6F-A659-F81C7A824D8C}
	// **************************************
	[
		ComImport, 
		InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
		TypeLibType(TypeLibTypeFlags.FOleAutomation),
		Guid("5C3E4DA8-DCA5-4F6F-A659-F81C7A824D8C")
	]
	public interface IConstructionMiniBar
	{
		/// <summary>
		/// Show and UpdateTransparency take integer x and y locations; ProcessKeyDown takes the
		/// same keyState and shift pair as the annotation constructor's key handlers.
		/// </summary>
		void Show([In] int xLoc, [In] int yLoc);
		void Hide();
		void UpdateTransparency([In] int xLoc, [In] int yLoc);
		void ProcessKeyDown([In] int keyState, [In] int shift);
	}


	// **************************************
	// Interface UID: {283251F5-AE90-40FC-BB41-F988C10BBADA}
	// **************************************
	[
		ComImport, 
		Guid("283251F5-AE90-40FC-BB41-F988C10BBADA"),
		TypeLibType(TypeLibTypeFlags.FOleAutomation),
		InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
	]
	public interface IConstructionMiniBar2 : IConstructionMiniBar
	{
		new void Show([In] int xLoc, [In] int yLoc);
		new void Hide();
		/// <summary>
		/// IsVisible sits in the third slot, after Show and Hide, which is why its DispId is
		/// 1610678274.
		/// </summary>
		[DispId(1610678274)]
		bool IsVisible{get;}
		new void UpdateTransparency([In] int xLoc, [In] int yLoc);
		new void ProcessKeyDown([In] int keyState, [In] int shift);
		/// <summary>
		/// Set-only: Active can be switched but not read through this interface. Its DispId
		/// 1610678277 follows ProcessKeyDown's slot at 1610678276.
		/// </summary>
		[DispId(1610678277)]
		bool Active{[param: In] set;}
		/// <summary>
		/// ShowEx adds a toolbar location to the Show arguments and is appended last, so the slots
		/// inherited from IConstructionMiniBar keep their positions.
		/// </summary>
		void ShowEx([In] int xLoc, [In] int yLoc, [In] esriConstructionToolbarLocation Location);
	}

	/// <summary>
	/// ComVisible(false) keeps these delegates out of the COM type view; each one matches a
	/// parameterless IAttributeWindowEvents method by name.
	/// </summary>
	[ComVisible(false)]
	public delegate void IAttributeWindowEvents_OnActivateEventHandler();
	[ComVisible(false)]
	public delegate void IAttributeWindowEvents_OnDeactivateEventHandler();
	[ComVisible(false)]
	public delegate void IAttributeWindowEvents_OnPositionChangedEventHandler();
	[ComVisible(false)]
	public delegate void IAttributeWindowEvents_OnSelectionChangedEventHandler();
}
