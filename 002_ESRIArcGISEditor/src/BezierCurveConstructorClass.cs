/*
 * Wraps a creatable COM shape constructor whose extern members forward to native code through
 * IShapeConstructor. The object is given an IEditor in Initialize and then receives Activate,
 * mouse and key events, Refresh, AddPoint and SketchModified, and Deactivate. The wrapper enforces
 * no order among these calls, and each call goes straight to the COM object.
 */
namespace ESRI.ArcGIS.Editor
{
	using ESRI.ArcGIS.Geometry;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[Guid("1CC88C81-411D-445B-B121-BFD3EAFAF293")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class BezierCurveConstructorClass : BezierCurveConstructor, IShapeConstructor
	{
		//
		// Public methods
		//

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([In][MarshalAs(UnmanagedType.Interface)] IEditor pEditor);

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

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Refresh([In][ComAliasName("esriSystem.OLE_HANDLE")] int hdc);

		/// <summary>
		/// point crosses as a COM interface pointer. Clone and allowUndo are by-value flags passed
		/// in only, so how they change the sketch is decided entirely inside the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddPoint([In][MarshalAs(UnmanagedType.Interface)] IPoint point, [In] bool Clone, [In] bool allowUndo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SketchModified();
	}
}
