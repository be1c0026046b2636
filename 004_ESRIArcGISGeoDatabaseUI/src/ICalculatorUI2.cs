/*
 * Declares a COM interface that takes a table, selection, filter, callback and field name through
 * write-only properties, plus a modal call that returns an envelope. Each property has only a
 * setter, so the interface gives no way to read back what was assigned.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.GeoDatabaseUI
{
	/// <summary>
	/// IUnknown-based, OLE Automation compatible; its DispIds run in sequence, one per member in
	/// declaration order.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("504996E3-9ABE-4A42-847D-39D641B7FD41")]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICalculatorUI2
	{
		/// <summary>
		/// Write-only ITable, marshaled as an input COM interface pointer.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1610678272)]
		ITable Table
		{
			[param: System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set; }
	
		/// <summary>
		/// Write-only ISelectionSet; as with every property here, a caller needing the value later
		/// must keep its own reference.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1610678273)]
		ISelectionSet SelectionSet
		{
			[param: System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set; }
	
		/// <summary>
		/// Write-only IQueryFilter passed as an interface pointer.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1610678274)]
		IQueryFilter QueryFilter
		{
			[param: System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set; }
	
		/// <summary>
		/// Write-only ITableDataCallback passed as an interface pointer.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1610678275)]
		ITableDataCallback Callback
		{
			[param: System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set; }
	
		/// <summary>
		/// The field name crosses as a BSTR and is also write-only.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1610678276)]
		string Field
		{
			[param: System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set; }
	
		/// <summary>
		/// Same signature as ICalculatorUI.DoModal: a parent window handle as an int in, an
		/// IEnvelope out.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		IEnvelope DoModal([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.ComAliasName("esriSystem.OLE_HANDLE")]int parentWindow);
	}
}
