using System;
using CADViewLib;

class Program
{
    static void Main(string[] args)
    {
        ToolBox toolBox = new ToolBox();
        toolBox.Dock();
        foreach (string name in args)
            toolBox.ItemClick((TxToolButton)Enum.Parse(typeof(TxToolButton), name));
        toolBox.UnDock();
    }
}
