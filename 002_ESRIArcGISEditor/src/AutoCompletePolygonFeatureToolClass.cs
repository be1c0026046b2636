/*
 * Declares a managed wrapper for a creatable COM tool class whose members have no managed bodies.
 * Each extern member marked InternalCall is routed by the runtime to the matching member of the
 * COM object behind ITool, ICommand and IShapeConstructorTool. Host code calls new, and the
 * runtime activates the COM class named by the Guid attribute. The property getters and the mouse,
 * key, refresh and lifecycle calls then cross straight into native code. Strings come back as
 * BSTRs, and handle-valued results come back as plain ints.
 */
namespace ESRI.ArcGIS.Editor
{
	using ESRI.ArcGIS.SystemUI;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// ComImport with the Guid makes new create the COM object by this class ID. With
	/// ClassInterfaceType.None no class interface is generated, so COM clients reach these members
	/// only through the listed interfaces.
	/// </summary>
	[Guid("6F5FC612-D1EF-4D32-A2E1-18A1CB22331C")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class AutoCompletePolygonFeatureToolClass : AutoCompletePolygonFeatureTool, ITool, ICommand, IShapeConstructorTool
	{
		//
		// Public Properties
		//

		public virtual extern int Cursor
		{
			// The int carries the OLE_HANDLE alias, so the value is a native handle stored in 32
			// bits rather than a count or an index; only native code can use it.
			[return: ComAliasName("esriSystem.OLE_HANDLE")]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern bool Enabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern bool Checked
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern string Name
		{
			// BStr marshalling turns the returned COM string into a managed string, and the
			// runtime frees the native copy after the call.
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern string Caption
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern string Tooltip
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern string Message
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern string HelpFile
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern int HelpContextID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern int Bitmap
		{
			[return: ComAliasName("esriSystem.OLE_HANDLE")]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern string Category
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		//
		// Public methods
		//

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnMouseDown([In] int button, [In] int shift, [In] int x, [In] int y);

		/// <summary>
		/// The mouse handlers pass button, shift and the x, y coordinates as by-value ints and
		/// return nothing, so any result is visible only through the COM object's later state.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnMouseMove([In] int button, [In] int shift, [In] int x, [In] int y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnMouseUp([In] int button, [In] int shift, [In] int x, [In] int y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnDblClick();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnKeyDown([In] int keyCode, [In] int shift);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnKeyUp([In] int keyCode, [In] int shift);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool OnContextMenu([In] int x, [In] int y);

		/// <summary>
		/// hdc is a handle carried as an int under the OLE_HANDLE alias and is passed in only.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Refresh([In][ComAliasName("esriSystem.OLE_HANDLE")] int hdc);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Deactivate();

		/// <summary>
		/// Hook is marshalled as an IDispatch pointer, so any managed object passed here must be
		/// exposable to COM through IDispatch.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCreate([In][MarshalAs(UnmanagedType.IDispatch)] object Hook);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnClick();
	}
}
