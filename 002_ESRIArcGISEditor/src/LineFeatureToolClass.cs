/*
 * Lets .NET code create and call a COM editor tool as if it were a managed class. The ComImport
 * attribute and Guid make `new LineFeatureToolClass()` activate the COM object registered under
 * that class ID. Each extern member has no managed body, so every call is forwarded to that COM
 * object. A host drives the tool through the ITool mouse, key and refresh callbacks and reads its
 * command details through the ICommand properties.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.Editor
{
	/// <summary>
	/// ClassInterfaceType.None generates no class interface, so callers reach these members only
	/// through ITool, ICommand and IShapeConstructorTool, and each signature here must match its
	/// interface.
	/// </summary>
	[ComImport, Guid("AF2DBF8F-280E-44DB-8860-E399D0B30CF1"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class LineFeatureToolClass : LineFeatureTool, ITool, ICommand, IShapeConstructorTool
	{
		#region ITool Members
		public virtual extern int Cursor
		{
			// OLE_HANDLE comes across as a 32-bit int, not an IntPtr, so the cursor handle is held
			// in an int.
			[return: ComAliasName("esriSystem.OLE_HANDLE")]
			get;
		}

		public virtual extern void OnMouseDown([In] int button, [In] int shift, [In] int x, [In] int y);

		public virtual extern void OnMouseMove([In] int button, [In] int shift, [In] int x, [In] int y);

		public virtual extern void OnMouseUp([In] int button, [In] int shift, [In] int x, [In] int y);

		public virtual extern void OnDblClick();

		public virtual extern void OnKeyDown([In] int keyCode, [In] int shift);

		public virtual extern void OnKeyUp([In] int keyCode, [In] int shift);

		public virtual extern bool OnContextMenu([In] int x, [In] int y);

		public virtual extern void Refresh([ComAliasName("esriSystem.OLE_HANDLE"), In] int hdc);

		public virtual extern bool Deactivate();
		#endregion

		#region ICommand Members
		public virtual extern bool Enabled { get; }

		public virtual extern bool Checked { get; }

		public virtual extern string Name
		{
			// BStr marshaling turns the returned COM string into a managed string and frees the
			// native BSTR.
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		public virtual extern string Caption
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		public virtual extern string Tooltip
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		public virtual extern string Message
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		public virtual extern string HelpFile
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		public virtual extern int HelpContextID { get; }

		public virtual extern int Bitmap
		{
			[return: ComAliasName("esriSystem.OLE_HANDLE")]
			get;
		}

		public virtual extern string Category
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Hook is sent as an IDispatch pointer, so the object passed must be reachable through
		/// IDispatch.
		/// </summary>
		public virtual extern void OnCreate([MarshalAs(UnmanagedType.IDispatch), In] object Hook);

		public virtual extern void OnClick();
		#endregion
	}
}
