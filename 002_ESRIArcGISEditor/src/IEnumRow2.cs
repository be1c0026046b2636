namespace ESRI.ArcGIS.Editor
{
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Geodatabase;
    using System;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType((short) 1), TypeLibType((short) 0x100), Guid("F3E26F0C-45B8-4C5B-AC83-B32226A894B6")]
    public interface IEnumRow2 : IEnumRow
    {
        /// <summary>
        /// Count, Next and Reset are redeclared with new in the base order, so they take the first
        /// slots of this interface's layout ahead of the two added getters.
        /// </summary>
        [DispId(0x60020000)]
        new int Count { get; }
        [return: MarshalAs(UnmanagedType.Interface)]
        new IRow Next();
        new void Reset();
        [return: MarshalAs(UnmanagedType.Interface)]
        IFeatureLayer get_FeatureLayer();
        [return: MarshalAs(UnmanagedType.Interface)]
        IStandaloneTable get_StandaloneTable();
    }
}
