/*
 * Stands in for an opaque native object: the managed wrapper knows its address and whether it owns
 * the memory, and nothing else. A wrapper over an existing address borrows it, while one built
 * from an __Internal value holds a private 24-byte copy and is recorded in the weak-reference map
 * on creation. __GetOrCreateInstance is the lookup path: it returns null for zero, a live saved
 * wrapper if there is one, and otherwise a new borrowed wrapper.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DearImguiSharp
{
    public unsafe class ID3D12GraphicsCommandList
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        public unsafe struct __Internal
        {
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Holds weak references only, so recording a wrapper here does not stop its collection.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<ID3D12GraphicsCommandList>> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<ID3D12GraphicsCommandList>>();

        internal static void __RecordNativeToManagedMapping(IntPtr native, ID3D12GraphicsCommandList @managed)
        {
            NativeToManagedMap[native] = new global::System.WeakReference<ID3D12GraphicsCommandList>(@managed);
        }

        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out ID3D12GraphicsCommandList @managed)
        {
            @managed = default;
            return NativeToManagedMap.TryGetValue(native, out var wr) && wr.TryGetTarget(out @managed);
        }

        internal static global::DearImguiSharp.ID3D12GraphicsCommandList __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            // Borrows the address with no copy, so the caller keeps responsibility for the native
            // object's lifetime.
            return new global::DearImguiSharp.ID3D12GraphicsCommandList((void*) native, skipVTables);
        }

        internal static global::DearImguiSharp.ID3D12GraphicsCommandList __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static global::DearImguiSharp.ID3D12GraphicsCommandList __CreateInstance(global::DearImguiSharp.ID3D12GraphicsCommandList.__Internal native, bool skipVTables = false)
        {
            return new global::DearImguiSharp.ID3D12GraphicsCommandList(native, skipVTables);
        }

        private static void* __CopyValue(global::DearImguiSharp.ID3D12GraphicsCommandList.__Internal native)
        {
            // Takes 24 bytes to match the declared Size of __Internal; the pointer store then
            // copies the whole value.
            var ret = Marshal.AllocHGlobal(24);
            *(global::DearImguiSharp.ID3D12GraphicsCommandList.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private ID3D12GraphicsCommandList(global::DearImguiSharp.ID3D12GraphicsCommandList.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // Recording here means __GetOrCreateInstance for the copy's address returns this
            // wrapper while it lives.
            __RecordNativeToManagedMapping(__Instance, this);
        }

        public ID3D12GraphicsCommandList(void* native, bool skipVTables = false)
        {
            // IntPtr.Zero stays in __Instance for a null pointer.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
    }
}
