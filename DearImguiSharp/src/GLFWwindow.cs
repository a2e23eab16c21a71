/*
 * Pairs an opaque native object with a managed wrapper holding its address. The empty __Internal
 * only fixes a 24-byte size, which is used when a value is copied. Borrowed wrappers point at
 * caller memory, while wrappers made from an __Internal value point at a fresh block they own and
 * are registered in NativeToManagedMap at once. Lookups by address go through
 * __GetOrCreateInstance, which reuses a live saved wrapper before creating one.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DearImguiSharp
{
    public unsafe class GLFWwindow
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        public unsafe struct __Internal
        {
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Keyed by native address. ConcurrentDictionary lets lookups and records from several
        /// threads proceed without extra locking.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<GLFWwindow>> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<GLFWwindow>>();

        internal static void __RecordNativeToManagedMapping(IntPtr native, GLFWwindow @managed)
        {
            NativeToManagedMap[native] = new global::System.WeakReference<GLFWwindow>(@managed);
        }

        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out GLFWwindow @managed)
        {
            @managed = default;
            // Preset to default so the out parameter is assigned even when the key lookup fails
            // and TryGetTarget is never called.
            return NativeToManagedMap.TryGetValue(native, out var wr) && wr.TryGetTarget(out @managed);
        }

        internal static global::DearImguiSharp.GLFWwindow __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::DearImguiSharp.GLFWwindow((void*) native, skipVTables);
        }

        internal static global::DearImguiSharp.GLFWwindow __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            // A live saved wrapper is returned even if saveInstance is false on this call.
            if (__TryGetNativeToManagedMapping(native, out var result))
                return result;
            var __result0 = __CreateInstance(native, skipVTables);
            if (saveInstance)
                __RecordNativeToManagedMapping(native, __result0);
            return __result0;
        }

        internal static global::DearImguiSharp.GLFWwindow __CreateInstance(global::DearImguiSharp.GLFWwindow.__Internal native, bool skipVTables = false)
        {
            return new global::DearImguiSharp.GLFWwindow(native, skipVTables);
        }

        private static void* __CopyValue(global::DearImguiSharp.GLFWwindow.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(24);
            *(global::DearImguiSharp.GLFWwindow.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private GLFWwindow(global::DearImguiSharp.GLFWwindow.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        public GLFWwindow(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
    }
}
