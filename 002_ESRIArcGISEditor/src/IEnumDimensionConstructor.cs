/*
 * Mirrors the annotation enumerator's IUnknown layout, but Next yields dimension constructors,
 * after an optional Reset.
 */
namespace ESRI.ArcGIS.Editor
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("56F0A5D1-0367-412B-876A-6FD06D1F058F"), InterfaceType((short) 1), TypeLibType((short) 0x100)]
    public interface IEnumDimensionConstructor
    {
        void Reset();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDimensionConstructor Next();
    }
}
