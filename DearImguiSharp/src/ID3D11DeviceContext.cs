/*
 * Represents an opaque native object as a managed wrapper whose only state is the address in
 * __Instance and whether it owns that memory. Code can wrap a borrowed address, copy an __Internal
 * value into an owned 24-byte block, fetch a saved wrapper through __GetOrCreateInstance, or
 * convert a void* implicitly. The static NativeToManagedMap holds weak references, so it never
 * keeps a wrapper alive on its own.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DearImguiSharp
{
    public unsafe class ID3D11DeviceContext
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        public unsafe struct __Internal
        {
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only for wrappers built from an __Internal value, whose __Instance points at a
        /// block from Marshal.AllocHGlobal.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<ID3D11DeviceContext>> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<ID3D11DeviceContext>>();

        internal static void __RecordNativeToManagedMapping(IntPtr native, ID3D11DeviceContext @managed)
        {
            // Replaces any earlier entry for the same address, so after two records only the later
            // wrapper is found.
            NativeToManagedMap[native] = new global::System.WeakReference<ID3D11DeviceContext>(@managed);
        }

        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out ID3D11DeviceContext @managed)
        {
            @managed = default;
            return NativeToManagedMap.TryGetValue(native, out var wr) && wr.TryGetTarget(out @managed);
        }

        internal static global::DearImguiSharp.ID3D11DeviceContext __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::DearImguiSharp.ID3D11DeviceContext((void*) native, skipVTables);
        }

        internal static global::DearImguiSharp.ID3D11DeviceContext __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            if (__TryGetNativeToManagedMapping(native, out var result))
                return result;
            // Reached on a miss, meaning there is no entry or the saved wrapper was collected. The
            // new wrapper replaces that stale entry only if saveInstance is set.
            var __result0 = __CreateInstance(native, skipVTables);
            if (saveInstance)
                __RecordNativeToManagedMapping(native, __result0);
            return __result0;
        }

        internal static global::DearImguiSharp.ID3D11DeviceContext __CreateInstance(global::DearImguiSharp.ID3D11DeviceContext.__Internal native, bool skipVTables = false)
        {
            return new global::DearImguiSharp.ID3D11DeviceContext(native, skipVTables);
        }

        private static void* __CopyValue(global::DearImguiSharp.ID3D11DeviceContext.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(24);
            *(global::DearImguiSharp.ID3D11DeviceContext.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private ID3D11DeviceContext(global::DearImguiSharp.ID3D11DeviceContext.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        public ID3D11DeviceContext(void* native, bool skipVTables = false)
        {
            // Leaves __Instance as IntPtr.Zero for a null pointer.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public ID3D11DeviceContext(void* native)
            : this(native, false)
        {
        }

        /// <summary>
        /// Allows passing a raw pointer where this type is expected. The result borrows the pointer
        /// and is not recorded in the map.
        /// </summary>
        public static implicit operator ID3D11DeviceContext(void* b)
        {
            return new global::DearImguiSharp.ID3D11DeviceContext(b);
        }
    }
}
