/*
 * Wraps an opaque native object by address and lets a raw void* convert to the wrapper implicitly.
 * The conversion and the pointer constructors borrow the given address. The struct-copy
 * constructor allocates a 24-byte block, copies an __Internal value into it and marks the wrapper
 * as owner. NativeToManagedMap maps addresses to weak references; __GetOrCreateInstance reads it
 * before creating a wrapper and writes it only when saveInstance is true.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DearImguiSharp
{
    public unsafe class IDirect3DDevice9
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        public unsafe struct __Internal
        {
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Shared by all threads; each single read or write on the ConcurrentDictionary is atomic.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<IDirect3DDevice9>> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<IDirect3DDevice9>>();

        internal static void __RecordNativeToManagedMapping(IntPtr native, IDirect3DDevice9 @managed)
        {
            NativeToManagedMap[native] = new global::System.WeakReference<IDirect3DDevice9>(@managed);
        }

        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out IDirect3DDevice9 @managed)
        {
            @managed = default;
            // An unknown address and a collected wrapper are reported the same way: false and
            // null.
            return NativeToManagedMap.TryGetValue(native, out var wr) && wr.TryGetTarget(out @managed);
        }

        internal static global::DearImguiSharp.IDirect3DDevice9 __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::DearImguiSharp.IDirect3DDevice9((void*) native, skipVTables);
        }

        internal static global::DearImguiSharp.IDirect3DDevice9 __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            // Returns the saved wrapper unchanged; skipVTables from this call has no effect on it.
            if (__TryGetNativeToManagedMapping(native, out var result))
                return result;
            var __result0 = __CreateInstance(native, skipVTables);
            if (saveInstance)
                __RecordNativeToManagedMapping(native, __result0);
            return __result0;
        }

        internal static global::DearImguiSharp.IDirect3DDevice9 __CreateInstance(global::DearImguiSharp.IDirect3DDevice9.__Internal native, bool skipVTables = false)
        {
            return new global::DearImguiSharp.IDirect3DDevice9(native, skipVTables);
        }

        private static void* __CopyValue(global::DearImguiSharp.IDirect3DDevice9.__Internal native)
        {
            // The size of 24 comes from the declaration of __Internal; keep the two equal when
            // editing either.
            var ret = Marshal.AllocHGlobal(24);
            *(global::DearImguiSharp.IDirect3DDevice9.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private IDirect3DDevice9(global::DearImguiSharp.IDirect3DDevice9.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        public IDirect3DDevice9(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Chosen for one-argument calls, including the implicit conversion, and forwards false.
        /// </summary>
        public IDirect3DDevice9(void* native)
            : this(native, false)
        {
        }

        /// <summary>
        /// Every conversion builds a fresh borrowing wrapper and bypasses NativeToManagedMap
        /// entirely.
        /// </summary>
        public static implicit operator IDirect3DDevice9(void* b)
        {
            return new global::DearImguiSharp.IDirect3DDevice9(b);
        }
    }
}
