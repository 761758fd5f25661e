// Stand-in for the CAD viewer component's side of entity events: the component calls a caller's
// sink through IDispatch::Invoke by DispId, which only Windows' COM runtime does. This runs the
// member of the sink's interfaces that carries the DispId, as that call would.
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Stubs
{
    public static class EntityEvents
    {
        const int DISP_E_MEMBERNOTFOUND = unchecked((int)0x80020003);

        public static void Fire(object sink, int dispId, params object[] args)
        {
            foreach (Type type in sink.GetType().GetInterfaces())
                foreach (MethodInfo method in type.GetMethods())
                {
                    DispIdAttribute id = (DispIdAttribute)Attribute.GetCustomAttribute(method, typeof(DispIdAttribute));
                    if (id != null && id.Value == dispId)
                    {
                        method.Invoke(sink, args);
                        return;
                    }
                }
            throw new COMException("No member has DispId " + dispId, DISP_E_MEMBERNOTFOUND);
        }
    }
}
