/*
 * Declares .NET views of COM types from a CAD viewer library, so managed code can create its
 * toolbox object, call it and implement its drawing callback interfaces through the COM runtime.
 * The GUID and DispId attributes are what the runtime uses to match each member against the native
 * type library, so those values, not the method names, decide which native member runs. Creating a
 * ToolBox goes through its CoClass to ToolBoxClass, whose extern methods forward to the native
 * object, and TxToolButton values are what ItemClick passes across. The enums and delegates add no
 * behavior of their own.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CADViewLib
{
    /// <summary>
    /// Being IDispatch-only, calls on this interface are resolved through Invoke by DispId, so
    /// member order here does not matter but each DispId must match the native library.
    /// </summary>
    [ComImport, Guid("79AFD297-CA6C-45E6-A119-B9C0A5EE48D3"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ITextEvents
    {
        /// <summary>
        /// InternalCall with MethodCodeType.Runtime means the runtime supplies the body by
        /// forwarding the call to the COM object; there is no managed implementation.
        /// </summary>
        [DispId(201), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnDraw();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(202)]
        void OnBoxPointProc([In] double X, [In] double Y, [In] double Z);
    }

    [ComImport, Guid("BA9DE7AE-595D-4BE5-A93B-8BB927269802"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ILayerEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(201)]
        void OnDraw();
        [DispId(202), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnBoxPointProc([In] double X, [In] double Y, [In] double Z);
    }

    /// <summary>
    /// Members without an explicit value take the previous value plus one, so reordering them
    /// silently changes the integers ItemClick sends.
    /// </summary>
    [Guid("23A62471-0F66-4627-B691-2F538299E4FF")]
    public enum TxToolButton
    {
        tbOpen,
        tbSave,
        tbZoomIn,
        tbZoomOut,
        tbFitToWindow,
        tbColored,
        tbBlack,
        tbBackWhite,
        tbBackBlack,
        tbRotClockwise,
        tbRotateCounterclockwise,
        tbOptions,
        tbRegister,
        tbPrintPreview,
        tbPrint,
        /// <summary>
        /// Trace: tbOpen through tbPrint run 0 to 14, tbLayers restarts at 16 and the following
        /// members count on to tbLayoutToolBox at 25.
        /// </summary>
        tbLayers = 16,
        tbOrbit3D,
        tbBorder,
        tbCopyBMP,
        tbCheckUpdates,
        tbAbout,
        tbProperties,
        tbFloatingLicProps,
        tbToolBox,
        tbLayoutToolBox,
        /// <summary>
        /// Declared last but set to 15, it fills the gap between tbPrint (14) and tbLayers (16), so
        /// no two members share a value.
        /// </summary>
        tbCopyEMF = 15
    }

    /// <summary>
    /// The source-interface string is a null-separated list ending in a double null; the runtime
    /// reads it to find the event interface, which here declares no members.
    /// </summary>
    [ComImport, ComSourceInterfaces("CADViewLib.IToolBoxEvents\0\0"), Guid("CB853643-A7CB-43BE-8C22-A21CB52AF2BC"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class ToolBoxClass : IToolBox, ToolBox, IToolBoxEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(204)]
        public virtual extern void Dock();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(205)]
        public virtual extern void UnDock();
        /// <summary>
        /// The button is sent as its integer enum value, so it must agree with the numbering the
        /// native side expects.
        /// </summary>
        [DispId(210), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ItemClick([In] TxToolButton ToolButton);
    }

    /// <summary>
    /// With no InterfaceType attribute this is treated as dual and called through its vtable, so
    /// Dock, UnDock and ItemClick must stay in this order.
    /// </summary>
    [ComImport, Guid("0E684B88-AEEF-4332-AC7A-28B483A824B1"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IToolBox
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(204)]
        void Dock();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(205)]
        void UnDock();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(210)]
        void ItemClick([In] TxToolButton ToolButton);
    }

    /// <summary>
    /// Sharing IToolBox's GUID and naming ToolBoxClass as CoClass lets "new ToolBox()" create the
    /// native object and hand back this interface.
    /// </summary>
    [ComImport, CoClass(typeof(ToolBoxClass)), Guid("0E684B88-AEEF-4332-AC7A-28B483A824B1")]
    public interface ToolBox : IToolBox, IToolBoxEvents_Event
    {
    }

    /// <summary>
    /// Marked not COM-visible, so it only serves the managed event pattern and is never exposed to
    /// COM.
    /// </summary>
    [ComVisible(false)]
    public interface IToolBoxEvents_Event
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IToolBoxEvents
    {
    }

    /// <summary>
    /// Values run from 0 for acR09 to 9 for acR2010 in declaration order, so inserting a member
    /// shifts every later value.
    /// </summary>
    [Guid("369034C2-5580-487A-B833-4B2CB35B0B20")]
    public enum TAcadVersion
    {
        acR09,
        acR10,
        acR11,
        acR12,
        acR13,
        acR14,
        acR2000,
        acR2004,
        acR2007,
        acR2010
    }

    [ComImport, Guid("AB11B098-59F7-4FE9-A307-CDBA23318ECA"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IVertexEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(201)]
        void OnDraw();
        [DispId(202), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnBoxPointProc([In] double X, [In] double Y, [In] double Z);
    }

    [ComVisible(false)]
    public delegate void IEllipseEvents_OnDrawEventHandler();

    /// <summary>
    /// The entity arrives as an IDispatch pointer, so a handler gets a late-bound object and must
    /// query or cast it to reach typed members.
    /// </summary>
    [ComVisible(false)]
    public delegate void IEllipseEvents_OnIterateEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Entity);

    [ComVisible(false)]
    public delegate void IEllipseEvents_OnBoxPointProcEventHandler([In] double X, [In] double Y, [In] double Z);

    /// <summary>
    /// FHidden only hides the interface from browsing tools; dispatch by DispId works as for the
    /// other event interfaces.
    /// </summary>
    [ComImport, Guid("1AFE817F-EC71-4782-A344-61DB69B425E9"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IGroupEvents
    {
        [DispId(201), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnDraw();
        [DispId(202), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnBoxPointProc([In] double X, [In] double Y, [In] double Z);
        [DispId(203), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnIterate([In, MarshalAs(UnmanagedType.IDispatch)] object AEntity);
    }

    [ComVisible(false)]
    public delegate void IRect3DEvents_ChangedEventHandler();

    [ComImport, Guid("D313D88D-FBEA-4BA5-A763-F9EAD47BA354"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPolylineEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(201)]
        void OnDraw();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(202)]
        void OnBoxPointProc([In] double X, [In] double Y, [In] double Z);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(203)]
        void OnIterate([In, MarshalAs(UnmanagedType.IDispatch)] object AEntity);
    }

    /// <summary>
    /// Unlike the other event interfaces, OnIterate takes DispId 201 and OnDraw 202, so DispIds
    /// cannot be copied between these interfaces.
    /// </summary>
    [ComImport, Guid("5802EFF6-1B88-4A9D-BE6F-97BF36CD6A84"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ILayoutEvents
    {
        [DispId(201), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnIterate([In, MarshalAs(UnmanagedType.IDispatch)] object Entity);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(202)]
        void OnDraw();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(203)]
        void OnBoxPointProc([In] double X, [In] double Y, [In] double Z);
    }

    [ComImport, Guid("104AC043-EEEC-402F-B54E-BD0E97A0695B"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IInsertEvents
    {
        /// <summary>
        /// Same OnDraw and OnBoxPointProc DispIds (201, 202) as the text, layer and vertex event
        /// interfaces, with no OnIterate member.
        /// </summary>
        [DispId(201), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnDraw();
        [DispId(202), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnBoxPointProc([In] double X, [In] double Y, [In] double Z);
    }
}
