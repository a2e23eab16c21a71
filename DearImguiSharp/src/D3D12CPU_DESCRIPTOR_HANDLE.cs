/*
 * Keeps an 8-byte native value with a single 64-bit ptr field behind a managed wrapper whose
 * __Instance holds its address. A wrapper either borrows an existing address or, when built from
 * an __Internal value, copies it into a new unmanaged block and marks itself as the owner.
 * NativeToManagedMap lets __GetOrCreateInstance hand back a wrapper already saved for an address
 * instead of making another.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DearImguiSharp
{
    public unsafe class D3D12CPU_DESCRIPTOR_HANDLE
    {
        /// <summary>
        /// Size = 8 must stay equal to the 8 bytes __CopyValue allocates, since the copy writes a
        /// whole __Internal into that block.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public unsafe struct __Internal
        {
            public ulong ptr;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<D3D12CPU_DESCRIPTOR_HANDLE>> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<D3D12CPU_DESCRIPTOR_HANDLE>>();

        internal static void __RecordNativeToManagedMapping(IntPtr native, D3D12CPU_DESCRIPTOR_HANDLE @managed)
        {
            NativeToManagedMap[native] = new global::System.WeakReference<D3D12CPU_DESCRIPTOR_HANDLE>(@managed);
        }

        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out D3D12CPU_DESCRIPTOR_HANDLE @managed)
        {
            @managed = default;
            // The out value is preset because && may skip TryGetTarget. An unknown address and a
            // collected wrapper both return false with null.
            return NativeToManagedMap.TryGetValue(native, out var wr) && wr.TryGetTarget(out @managed);
        }

        internal static global::DearImguiSharp.D3D12CPU_DESCRIPTOR_HANDLE __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::DearImguiSharp.D3D12CPU_DESCRIPTOR_HANDLE((void*) native, skipVTables);
        }

        internal static global::DearImguiSharp.D3D12CPU_DESCRIPTOR_HANDLE __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            if (__TryGetNativeToManagedMapping(native, out var result))
                return result;
            var __result0 = __CreateInstance(native, skipVTables);
            // A miss is cached only when saveInstance is true, so two calls for one address
            // without it give two separate wrappers.
            if (saveInstance)
                __RecordNativeToManagedMapping(native, __result0);
            return __result0;
        }

        internal static global::DearImguiSharp.D3D12CPU_DESCRIPTOR_HANDLE __CreateInstance(global::DearImguiSharp.D3D12CPU_DESCRIPTOR_HANDLE.__Internal native, bool skipVTables = false)
        {
            return new global::DearImguiSharp.D3D12CPU_DESCRIPTOR_HANDLE(native, skipVTables);
        }

        private static void* __CopyValue(global::DearImguiSharp.D3D12CPU_DESCRIPTOR_HANDLE.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(8);
            *(global::DearImguiSharp.D3D12CPU_DESCRIPTOR_HANDLE.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private D3D12CPU_DESCRIPTOR_HANDLE(global::DearImguiSharp.D3D12CPU_DESCRIPTOR_HANDLE.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // This runs after the chained constructor has set __Instance to the copied block, so
            // the map key is the new block's address, not any address of the caller's value.
            __RecordNativeToManagedMapping(__Instance, this);
        }

        public D3D12CPU_DESCRIPTOR_HANDLE(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
    }
}
