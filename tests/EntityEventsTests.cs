/*
 * Checks that EntityEvents.Fire routes each DispId to the sink method that carries it, for two
 * sink types whose interfaces bind the same three DispIds to different methods.
 */
using System.Collections.Generic;
using CADViewLib;
using Stubs;
using Xunit;

public class EntityEventsTests
{
    class LayoutSink : ILayoutEvents
    {
        public readonly List<string> Events = new List<string>();
        public void OnIterate(object Entity) => Events.Add("OnIterate " + Entity);
        public void OnDraw() => Events.Add("OnDraw");
        public void OnBoxPointProc(double X, double Y, double Z) => Events.Add($"OnBoxPointProc {X} {Y} {Z}");
    }

    /// <summary>
    /// The same DispIds reach different handlers here than in LayoutSink, so passing both proves
    /// Fire follows the attribute rather than the method name or order.
    /// </summary>
    class GroupSink : IGroupEvents
    {
        public readonly List<string> Events = new List<string>();
        public void OnDraw() => Events.Add("OnDraw");
        public void OnBoxPointProc(double X, double Y, double Z) => Events.Add($"OnBoxPointProc {X} {Y} {Z}");
        public void OnIterate(object AEntity) => Events.Add("OnIterate " + AEntity);
    }

    [Fact]
    public void EventsReachTheHandlerThatCarriesTheirDispId()
    {
        var layout = new LayoutSink();
        EntityEvents.Fire(layout, 201, "line");
        EntityEvents.Fire(layout, 202);
        EntityEvents.Fire(layout, 203, 1.0, 2.0, 3.0);
        // Whole doubles format without a decimal point, so 1.0 is logged as "1".
        Assert.Equal(new[] { "OnIterate line", "OnDraw", "OnBoxPointProc 1 2 3" }, layout.Events);

        var group = new GroupSink();
        EntityEvents.Fire(group, 201);
        EntityEvents.Fire(group, 202, 1.0, 2.0, 3.0);
        EntityEvents.Fire(group, 203, "arc");
        Assert.Equal(new[] { "OnDraw", "OnBoxPointProc 1 2 3", "OnIterate arc" }, group.Events);
    }
}
