/*
 * Gives an opaque native object a managed handle holding only its address, with an implicit
 * conversion so a void* can be passed wherever this type is taken. Borrowed wrappers come from the
 * pointer constructors, the conversion and __CreateInstance(IntPtr). Owned wrappers come from
 * copying an __Internal value into a new 24-byte block. __GetOrCreateInstance reuses a live
 * wrapper saved in NativeToManagedMap and otherwise builds a borrowed one.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DearImguiSharp
{
    public unsafe class ID3D12Device
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        public unsafe struct __Internal
        {
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<ID3D12Device>> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<ID3D12Device>>();

        internal static void __RecordNativeToManagedMapping(IntPtr native, ID3D12Device @managed)
        {
            NativeToManagedMap[native] = new global::System.WeakReference<ID3D12Device>(@managed);
        }

        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out ID3D12Device @managed)
        {
            @managed = default;
            // TryGetTarget fails once the garbage collector has reclaimed the wrapper, so a saved
            // entry is no guarantee of a hit.
            return NativeToManagedMap.TryGetValue(native, out var wr) && wr.TryGetTarget(out @managed);
        }

        internal static global::DearImguiSharp.ID3D12Device __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::DearImguiSharp.ID3D12Device((void*) native, skipVTables);
        }

        internal static global::DearImguiSharp.ID3D12Device __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            if (__TryGetNativeToManagedMapping(native, out var result))
                return result;
            var __result0 = __CreateInstance(native, skipVTables);
            // Without saveInstance the new wrapper is returned but not cached, and the next call
            // for the same address builds another.
            if (saveInstance)
                __RecordNativeToManagedMapping(native, __result0);
            return __result0;
        }

        internal static global::DearImguiSharp.ID3D12Device __CreateInstance(global::DearImguiSharp.ID3D12Device.__Internal native, bool skipVTables = false)
        {
            return new global::DearImguiSharp.ID3D12Device(native, skipVTables);
        }

        private static void* __CopyValue(global::DearImguiSharp.ID3D12Device.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(24);
            *(global::DearImguiSharp.ID3D12Device.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private ID3D12Device(global::DearImguiSharp.ID3D12Device.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // The chained constructor has already stored the copy's address. Marking ownership and
            // recording it complete the owned-wrapper setup.
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        public ID3D12Device(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Matches one-argument calls ahead of the optional-parameter constructor and passes false
        /// for skipVTables.
        /// </summary>
        public ID3D12Device(void* native)
            : this(native, false)
        {
        }

        public static implicit operator ID3D12Device(void* b)
        {
            // A null pointer converts to a wrapper with __Instance at IntPtr.Zero, not to null.
            return new global::DearImguiSharp.ID3D12Device(b);
        }
    }
}
