/*
 * Declares a COM enumerator of annotation constructors, called through IUnknown vtable slots
 * rather than through IDispatch.
 */
namespace ESRI.ArcGIS.Editor
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType((short) 1), Guid("555F0C28-D598-4E22-8FD0-94D17518C0B3"), TypeLibType((short) 0x100)]
    public interface IEnumAnnotationConstructor
    {
        /// <summary>
        /// Members map to vtable slots in declaration order, so Reset must stay ahead of Next.
        /// </summary>
        void Reset();
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnnotationConstructor Next();
    }
}
