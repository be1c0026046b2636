/*
 * Walks pairs of fields as a COM enumerator, returning a source field together with the target
 * field it maps to.
 */
namespace ESRI.ArcGIS.Editor
{
    using ESRI.ArcGIS.Geodatabase;
    using System;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType((short) 1), TypeLibType((short) 0x100), Guid("07009C64-183B-4AA9-801F-AD8665449C79")]
    public interface IEnumFieldMap
    {
        /// <summary>
        /// One call fills both out parameters, so a source field and its target arrive as a single
        /// pair.
        /// </summary>
        void Next([MarshalAs(UnmanagedType.Interface)] out IField ppSourceField, [MarshalAs(UnmanagedType.Interface)] out IField ppTargetField);
        void Reset();
    }
}
