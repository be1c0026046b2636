namespace ESRI.ArcGIS.Editor
{
    using ESRI.ArcGIS.Geodatabase;
    using System;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType((short) 1), Guid("FDBBEE91-1689-4B49-B29F-287602E70BBC"), TypeLibType((short) 0x100)]
    public interface IFieldMap
    {
        /// <summary>
        /// Both class properties have a get and a set, and each object crosses the boundary as an
        /// interface pointer.
        /// </summary>
        [DispId(0x60020000)]
        IObjectClass SourceClass { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x60020002)]
        IObjectClass TargetClass { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        void SetFieldMap([In, MarshalAs(UnmanagedType.Interface)] IField pSourceField, [In, MarshalAs(UnmanagedType.Interface)] IField pTargetField);
        void DeleteFieldMap([In] bool sourceLayer, [In, MarshalAs(UnmanagedType.Interface)] IField pField);
        [DispId(0x60020006)]
        IEnumFieldMap FieldMap { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [return: MarshalAs(UnmanagedType.Interface)]
        IField GetSourceField([In, MarshalAs(UnmanagedType.Interface)] IField pTargetField);
        [return: MarshalAs(UnmanagedType.Interface)]
        IField GetTargetField([In, MarshalAs(UnmanagedType.Interface)] IField pSourceField);
        [DispId(0x60020009)]
        bool IsEmpty { get; }
    }
}
