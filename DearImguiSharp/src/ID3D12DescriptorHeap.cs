/*
 * Wraps an opaque native object whose size alone, 24 bytes, is declared through an empty
 * __Internal. Wrappers are made around a borrowed address or around an owned copy of an __Internal
 * value. __GetOrCreateInstance consults the weak-reference cache before making one and records it
 * only when asked. No member here reads or writes through __Instance after construction; the
 * wrapper just carries the address.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DearImguiSharp
{
    public unsafe class ID3D12DescriptorHeap
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        public unsafe struct __Internal
        {
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// There is one map per wrapper type, so the same address can have separate entries for
        /// different types.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<ID3D12DescriptorHeap>> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<ID3D12DescriptorHeap>>();

        internal static void __RecordNativeToManagedMapping(IntPtr native, ID3D12DescriptorHeap @managed)
        {
            NativeToManagedMap[native] = new global::System.WeakReference<ID3D12DescriptorHeap>(@managed);
        }

        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out ID3D12DescriptorHeap @managed)
        {
            @managed = default;
            // Example: a wrapper saved for an address and later collected leaves its entry behind,
            // and this returns false with null for that address.
            return NativeToManagedMap.TryGetValue(native, out var wr) && wr.TryGetTarget(out @managed);
        }

        internal static global::DearImguiSharp.ID3D12DescriptorHeap __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::DearImguiSharp.ID3D12DescriptorHeap((void*) native, skipVTables);
        }

        internal static global::DearImguiSharp.ID3D12DescriptorHeap __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        /// <summary>
        /// Unlike the IntPtr overload, this one copies the value, and the result owns the copy and
        /// is already in the map.
        /// </summary>
        internal static global::DearImguiSharp.ID3D12DescriptorHeap __CreateInstance(global::DearImguiSharp.ID3D12DescriptorHeap.__Internal native, bool skipVTables = false)
        {
            return new global::DearImguiSharp.ID3D12DescriptorHeap(native, skipVTables);
        }

        private static void* __CopyValue(global::DearImguiSharp.ID3D12DescriptorHeap.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(24);
            *(global::DearImguiSharp.ID3D12DescriptorHeap.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private ID3D12DescriptorHeap(global::DearImguiSharp.ID3D12DescriptorHeap.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Set after the chained constructor, which cannot tell an owned block from a borrowed
            // one.
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        public ID3D12DescriptorHeap(void* native, bool skipVTables = false)
        {
            // A null pointer yields a wrapper with IntPtr.Zero in __Instance.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
    }
}
