/*
 * Wraps an opaque native object by address. Besides the borrow, copy and cache paths, it has a
 * one-argument constructor and an implicit conversion from void*. The conversion lets any raw
 * pointer be passed where this type is expected; each use builds a new borrowing wrapper and
 * neither consults nor updates NativeToManagedMap. Here, __GetOrCreateInstance with saveInstance
 * and the struct-copy constructor are the paths that record a wrapper in the map.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DearImguiSharp
{
    public unsafe class ID3D11Device
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        public unsafe struct __Internal
        {
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<ID3D11Device>> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<ID3D11Device>>();

        internal static void __RecordNativeToManagedMapping(IntPtr native, ID3D11Device @managed)
        {
            NativeToManagedMap[native] = new global::System.WeakReference<ID3D11Device>(@managed);
        }

        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out ID3D11Device @managed)
        {
            @managed = default;
            return NativeToManagedMap.TryGetValue(native, out var wr) && wr.TryGetTarget(out @managed);
        }

        internal static global::DearImguiSharp.ID3D11Device __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::DearImguiSharp.ID3D11Device((void*) native, skipVTables);
        }

        internal static global::DearImguiSharp.ID3D11Device __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            // Zero maps to null here, unlike the implicit conversion, which wraps a null pointer
            // in a wrapper whose __Instance is IntPtr.Zero.
            if (native == IntPtr.Zero)
                return null;
            if (__TryGetNativeToManagedMapping(native, out var result))
                return result;
            var __result0 = __CreateInstance(native, skipVTables);
            if (saveInstance)
                __RecordNativeToManagedMapping(native, __result0);
            return __result0;
        }

        internal static global::DearImguiSharp.ID3D11Device __CreateInstance(global::DearImguiSharp.ID3D11Device.__Internal native, bool skipVTables = false)
        {
            return new global::DearImguiSharp.ID3D11Device(native, skipVTables);
        }

        private static void* __CopyValue(global::DearImguiSharp.ID3D11Device.__Internal native)
        {
            // The 24-byte block is sized from the declared Size of __Internal, not from any field,
            // since the struct declares none.
            var ret = Marshal.AllocHGlobal(24);
            *(global::DearImguiSharp.ID3D11Device.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private ID3D11Device(global::DearImguiSharp.ID3D11Device.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        public ID3D11Device(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Overload resolution picks this constructor for one-argument calls such as the implicit
        /// conversion, and it forwards false to the two-argument one.
        /// </summary>
        public ID3D11Device(void* native)
            : this(native, false)
        {
        }

        public static implicit operator ID3D11Device(void* b)
        {
            // Returns a new non-null wrapper for every conversion, so two conversions of the same
            // pointer give different objects.
            return new global::DearImguiSharp.ID3D11Device(b);
        }
    }
}
