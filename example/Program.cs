/*
 * Docks a tool box, clicks each button named on the command line, undocks it, then fires three
 * layout events at a sink that prints them.
 */
using System;
using CADViewLib;
using Stubs;

class Program
{
    class Line
    {
        public override string ToString() => "Line (0, 0) to (10, 5)";
    }

    class LayoutSink : ILayoutEvents
    {
        public void OnIterate(object Entity) => Console.WriteLine("Layout OnIterate: " + Entity);
        public void OnDraw() => Console.WriteLine("Layout OnDraw");
        public void OnBoxPointProc(double X, double Y, double Z) => Console.WriteLine($"Layout OnBoxPointProc: {X}, {Y}, {Z}");
    }

    static void Main(string[] args)
    {
        ToolBox toolBox = new ToolBox();
        toolBox.Dock();
        // Enum.Parse throws on a name that is not a TxToolButton member, so UnDock is then never
        // reached.
        foreach (string name in args)
            toolBox.ItemClick((TxToolButton)Enum.Parse(typeof(TxToolButton), name));
        toolBox.UnDock();

        var sink = new LayoutSink();
        EntityEvents.Fire(sink, 201, new Line());
        EntityEvents.Fire(sink, 202);
        EntityEvents.Fire(sink, 203, 10.0, 5.0, 0.0);
    }
}
