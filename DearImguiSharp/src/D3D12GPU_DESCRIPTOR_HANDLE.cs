/*
 * Gives an 8-byte native value, one 64-bit ptr field, a managed face: the wrapper stores only the
 * address in __Instance and reads nothing through it itself. Wrappers over an existing address
 * borrow it, while wrappers built from an __Internal value own a private unmanaged copy. A
 * per-class map of weak references lets a wrapper saved for an address be found again while it is
 * alive.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DearImguiSharp
{
    public unsafe class D3D12GPU_DESCRIPTOR_HANDLE
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public unsafe struct __Internal
        {
            public ulong ptr;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Being static, this map is shared by every wrapper of this type across threads. Weak
        /// references let saved wrappers be collected, after which lookups for their address miss.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<D3D12GPU_DESCRIPTOR_HANDLE>> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<D3D12GPU_DESCRIPTOR_HANDLE>>();

        internal static void __RecordNativeToManagedMapping(IntPtr native, D3D12GPU_DESCRIPTOR_HANDLE @managed)
        {
            // The indexer overwrites any entry already held for the address, so the latest wrapper
            // recorded wins.
            NativeToManagedMap[native] = new global::System.WeakReference<D3D12GPU_DESCRIPTOR_HANDLE>(@managed);
        }

        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out D3D12GPU_DESCRIPTOR_HANDLE @managed)
        {
            @managed = default;
            return NativeToManagedMap.TryGetValue(native, out var wr) && wr.TryGetTarget(out @managed);
        }

        internal static global::DearImguiSharp.D3D12GPU_DESCRIPTOR_HANDLE __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::DearImguiSharp.D3D12GPU_DESCRIPTOR_HANDLE((void*) native, skipVTables);
        }

        internal static global::DearImguiSharp.D3D12GPU_DESCRIPTOR_HANDLE __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            // A zero address gives null rather than a wrapper around nothing.
            if (native == IntPtr.Zero)
                return null;
            if (__TryGetNativeToManagedMapping(native, out var result))
                return result;
            var __result0 = __CreateInstance(native, skipVTables);
            if (saveInstance)
                __RecordNativeToManagedMapping(native, __result0);
            return __result0;
        }

        internal static global::DearImguiSharp.D3D12GPU_DESCRIPTOR_HANDLE __CreateInstance(global::DearImguiSharp.D3D12GPU_DESCRIPTOR_HANDLE.__Internal native, bool skipVTables = false)
        {
            return new global::DearImguiSharp.D3D12GPU_DESCRIPTOR_HANDLE(native, skipVTables);
        }

        private static void* __CopyValue(global::DearImguiSharp.D3D12GPU_DESCRIPTOR_HANDLE.__Internal native)
        {
            // Allocates exactly the 8 bytes of __Internal and copies the value in by pointer. The
            // returned block belongs to the wrapper that the struct-copy constructor builds.
            var ret = Marshal.AllocHGlobal(8);
            *(global::DearImguiSharp.D3D12GPU_DESCRIPTOR_HANDLE.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D12GPU_DESCRIPTOR_HANDLE(global::DearImguiSharp.D3D12GPU_DESCRIPTOR_HANDLE.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        public D3D12GPU_DESCRIPTOR_HANDLE(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
    }
}
