/*
 * Exercises the COM event providers declared on the interop _Event interfaces without any COM
 * server. Source acts as both the connection point container and the connection point, and
 * Provider builds, around it, the provider type that ComEventInterfaceAttribute names. Adding a
 * handler must advise one sink per handler, and removing it must unadvise that sink. Calling a
 * sink's method directly must raise only its own handler.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.GeoDatabaseUI;
using Xunit;

/// <summary>
/// The event-provider path of the interop declarations, with a managed connection point as the event source.
/// </summary>
public class EventProviderTests
{
    /// <summary>
    /// FindConnectionPoint records the IID it is asked for and returns this same object. Advise
    /// hands out cookies 1, 2, 3 and stores each sink under its cookie, and Unadvise removes by
    /// cookie, so Sinks holds exactly the sinks currently advised. The other members throw, which
    /// fails the test if the provider calls them.
    /// </summary>
    class Source : IConnectionPointContainer, IConnectionPoint
    {
        public readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
        public Guid Asked;
        int _next = 1;

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) { Asked = riid; ppCP = this; }
        public void Advise(object pUnkSink, out int pdwCookie) { pdwCookie = _next++; Sinks.Add(pdwCookie, pUnkSink); }
        public void Unadvise(int dwCookie) { Sinks.Remove(dwCookie); }
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
        public void GetConnectionInterface(out Guid pIID) { throw new NotSupportedException(); }
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotSupportedException(); }
        public void EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }
    }

    // the provider that the runtime joins to an _Event interface, on the source
    static T Provider<T>(Source source)
    {
        // The provider type comes from the attribute on the _Event interface and is created with
        // the source as its constructor argument.
        Type provider = ((ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(ComEventInterfaceAttribute))).EventProvider;
        return (T)Activator.CreateInstance(provider, source);
    }

    [Fact]
    public void EditorProviderAddingAHandlerAdvisesASinkThatRaisesItAndRemovingUnadvises()
    {
        Source source = new Source();
        ISelectionEvents_Event events = Provider<ISelectionEvents_Event>(source);
        int first = 0, second = 0;
        ISelectionEvents_SelectionChangedEventHandler h1 = () => first++, h2 = () => second++;

        events.SelectionChanged += h1;
        events.SelectionChanged += h2;
        // The connection point was looked up with this fixed GUID.
        Assert.Equal(new Guid("07e11311-d615-11d1-a21b-080009b6f22b"), source.Asked);
        // Each sink raises only the handler it was advised for, so each counter rises once.
        foreach (object sink in source.Sinks.Values) ((ISelectionEvents)sink).SelectionChanged();
        Assert.Equal((1, 1), (first, second));

        // Removing h1 unadvises only its own sink; the other sink still raises h2.
        events.SelectionChanged -= h1;
        Assert.Single(source.Sinks);
        foreach (object sink in source.Sinks.Values) ((ISelectionEvents)sink).SelectionChanged();
        Assert.Equal((1, 2), (first, second));

        ((IDisposable)events).Dispose();
        // Disposing the provider has unadvised every sink still held.
        Assert.Empty(source.Sinks);
    }

    [Fact]
    public void GeoDatabaseUIProviderAddingAHandlerAdvisesASinkThatRaisesItAndRemovingUnadvises()
    {
        Source source = new Source();
        IVersionManagerEvents_Event events = Provider<IVersionManagerEvents_Event>(source);
        IVersion created = null, seen = null;
        IVersionManagerEvents_OnVersionCreatedEventHandler handler = v => created = v, other = v => seen = v;

        events.OnVersionCreated += handler;
        events.OnVersionCreated += other;
        // Any IVersion serves here; the assertions only check that the same object reaches the
        // handlers.
        IVersion version = new Version();
        foreach (object sink in source.Sinks.Values) ((IVersionManagerEvents)sink).OnVersionCreated(version);
        Assert.Same(version, created);

        // the last removal also releases the connection point, which only a COM object allows
        events.OnVersionCreated -= handler;
        Assert.Single(source.Sinks);
        created = null;
        foreach (object sink in source.Sinks.Values) ((IVersionManagerEvents)sink).OnVersionCreated(version);
        // Only the remaining sink's handler ran, and it received the same version.
        Assert.Equal((null, version), (created, seen));
    }

    class Version : IVersion
    {
    }
}
