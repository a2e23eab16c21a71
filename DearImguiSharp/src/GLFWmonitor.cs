/*
 * Wraps a native object that managed code treats as opaque: __Internal has no fields and only
 * reserves 24 bytes, so a wrapper carries nothing but the address in __Instance. Instances come
 * either from a borrowed address, via __CreateInstance(IntPtr) or __GetOrCreateInstance, or from
 * an __Internal value copied into an owned 24-byte block. __GetOrCreateInstance checks the
 * weak-reference cache first and records new wrappers only on request.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DearImguiSharp
{
    public unsafe class GLFWmonitor
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        public unsafe struct __Internal
        {
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<GLFWmonitor>> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<GLFWmonitor>>();

        internal static void __RecordNativeToManagedMapping(IntPtr native, GLFWmonitor @managed)
        {
            NativeToManagedMap[native] = new global::System.WeakReference<GLFWmonitor>(@managed);
        }

        /// <summary>
        /// Returns false both when the address was never recorded and when its wrapper has already
        /// been collected.
        /// </summary>
        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out GLFWmonitor @managed)
        {
            @managed = default;
            return NativeToManagedMap.TryGetValue(native, out var wr) && wr.TryGetTarget(out @managed);
        }

        internal static global::DearImguiSharp.GLFWmonitor __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            // The address is wrapped as given, with no copy and no ownership, so the native object
            // must outlive the wrapper.
            return new global::DearImguiSharp.GLFWmonitor((void*) native, skipVTables);
        }

        internal static global::DearImguiSharp.GLFWmonitor __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            if (__TryGetNativeToManagedMapping(native, out var result))
                return result;
            var __result0 = __CreateInstance(native, skipVTables);
            if (saveInstance)
                __RecordNativeToManagedMapping(native, __result0);
            return __result0;
        }

        internal static global::DearImguiSharp.GLFWmonitor __CreateInstance(global::DearImguiSharp.GLFWmonitor.__Internal native, bool skipVTables = false)
        {
            return new global::DearImguiSharp.GLFWmonitor(native, skipVTables);
        }

        private static void* __CopyValue(global::DearImguiSharp.GLFWmonitor.__Internal native)
        {
            // 24 matches the Size on __Internal; the struct assignment copies that many bytes into
            // the new block.
            var ret = Marshal.AllocHGlobal(24);
            *(global::DearImguiSharp.GLFWmonitor.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private GLFWmonitor(global::DearImguiSharp.GLFWmonitor.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Only this path sets the ownership flag. Wrappers made from an address keep it false.
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        public GLFWmonitor(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at IntPtr.Zero instead of throwing.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
    }
}
