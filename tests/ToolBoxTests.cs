/*
 * Drives a ToolBox through docking, four clicks and undocking, reading the docked flag and last
 * button after each step, and checks the numbering of the TAcadVersion values.
 */
using System;
using System.Runtime.InteropServices;
using CADViewLib;
using Xunit;

public class ToolBoxTests
{
    [DllImport("ole32.dll")]
    static extern int ToolBoxState(IntPtr unknown, out int lastButton);

    /// <summary>
    /// Passes the object's IUnknown pointer to ToolBoxState and releases it in finally, so the
    /// reference GetIUnknownForObject added is dropped even if the call throws; a nonzero result
    /// means docked.
    /// </summary>
    static (bool Docked, int LastButton) State(ToolBox toolBox)
    {
        IntPtr unknown = Marshal.GetIUnknownForObject(toolBox);
        try
        {
            int docked = ToolBoxState(unknown, out int lastButton);
            return (docked != 0, lastButton);
        }
        finally
        {
            Marshal.Release(unknown);
        }
    }

    [Fact]
    public void DockClickAndUnDockReachTheComponent()
    {
        ToolBox toolBox = new ToolBox();
        toolBox.Dock();
        Assert.Equal((true, -1), State(toolBox));
        var clicks = new[] { (TxToolButton.tbPrint, 14), (TxToolButton.tbCopyEMF, 15), (TxToolButton.tbLayers, 16), (TxToolButton.tbLayoutToolBox, 25) };
        foreach (var (button, number) in clicks)
        {
            toolBox.ItemClick(button);
            Assert.Equal((true, number), State(toolBox));
        }
        toolBox.UnDock();
        // Undocking clears the docked flag but leaves the last button at 25.
        Assert.Equal((false, 25), State(toolBox));
    }

    [Fact]
    public void AcadVersionsAreNumberedInDeclaredOrder()
    {
        var versions = new[] { TAcadVersion.acR09, TAcadVersion.acR10, TAcadVersion.acR11, TAcadVersion.acR12, TAcadVersion.acR13,
            TAcadVersion.acR14, TAcadVersion.acR2000, TAcadVersion.acR2004, TAcadVersion.acR2007, TAcadVersion.acR2010 };
        for (int number = 0; number < versions.Length; number++)
            Assert.Equal(number, (int)versions[number]);
    }
}
