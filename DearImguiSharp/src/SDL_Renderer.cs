/*
 * Wraps an opaque native object by address and frees its own copy when collected. A wrapper built
 * from an __Internal value gets a fresh 24-byte AllocHGlobal block, is marked as owner and is
 * recorded in NativeToManagedMap. The finalizer later removes that entry and frees the block.
 * Wrappers over a borrowed address, from __CreateInstance(IntPtr) or __GetOrCreateInstance, leave
 * the native memory alone.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DearImguiSharp
{
    public unsafe class SDL_Renderer
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        public unsafe struct __Internal
        {
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Weak references let a saved owning wrapper be collected, which is what allows its
        /// finalizer to run.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<SDL_Renderer>> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<SDL_Renderer>>();

        internal static void __RecordNativeToManagedMapping(IntPtr native, SDL_Renderer @managed)
        {
            NativeToManagedMap[native] = new global::System.WeakReference<SDL_Renderer>(@managed);
        }

        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out SDL_Renderer @managed)
        {
            @managed = default;
            return NativeToManagedMap.TryGetValue(native, out var wr) && wr.TryGetTarget(out @managed);
        }

        internal static global::DearImguiSharp.SDL_Renderer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::DearImguiSharp.SDL_Renderer((void*) native, skipVTables);
        }

        internal static global::DearImguiSharp.SDL_Renderer __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static global::DearImguiSharp.SDL_Renderer __CreateInstance(global::DearImguiSharp.SDL_Renderer.__Internal native, bool skipVTables = false)
        {
            return new global::DearImguiSharp.SDL_Renderer(native, skipVTables);
        }

        private static void* __CopyValue(global::DearImguiSharp.SDL_Renderer.__Internal native)
        {
            // The block allocated here is released by the finalizer with FreeHGlobal, the matching
            // call.
            var ret = Marshal.AllocHGlobal(24);
            *(global::DearImguiSharp.SDL_Renderer.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private SDL_Renderer(global::DearImguiSharp.SDL_Renderer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // The finalizer checks this flag, so it must be set only where __Instance came from
            // __CopyValue.
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        public SDL_Renderer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Runs on the finalizer thread; the concurrent map tolerates removal there while other
        /// threads use it.
        /// </summary>
        ~SDL_Renderer()
        {
            // Only the block copied by the struct-copy constructor is freed; borrowed pointers stay.
            if (!__ownsNativeInstance)
                return;
            // Drops the entry for this address. By now TryGetTarget already fails for it, so
            // removal keeps the map from holding the stale key.
            NativeToManagedMap.TryRemove(__Instance, out _);
            Marshal.FreeHGlobal(__Instance);
        }
    }
}
