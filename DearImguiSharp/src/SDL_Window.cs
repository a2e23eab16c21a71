/*
 * Wraps an opaque native object by address. The finalizer releases the 24-byte block that the
 * struct-copy constructor allocated and leaves borrowed addresses untouched. __GetOrCreateInstance
 * looks up NativeToManagedMap, returns a live saved wrapper if found, and otherwise wraps the
 * address, recording it only on request. The struct-copy constructor always records its wrapper,
 * and the finalizer removes that record before freeing.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DearImguiSharp
{
    public unsafe class SDL_Window
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        public unsafe struct __Internal
        {
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Decides whether the finalizer frees __Instance; it is set only in the struct-copy
        /// constructor.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<SDL_Window>> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::System.WeakReference<SDL_Window>>();

        internal static void __RecordNativeToManagedMapping(IntPtr native, SDL_Window @managed)
        {
            NativeToManagedMap[native] = new global::System.WeakReference<SDL_Window>(@managed);
        }

        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out SDL_Window @managed)
        {
            @managed = default;
            // Preset because the short-circuit may leave TryGetTarget unrun.
            return NativeToManagedMap.TryGetValue(native, out var wr) && wr.TryGetTarget(out @managed);
        }

        internal static global::DearImguiSharp.SDL_Window __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::DearImguiSharp.SDL_Window((void*) native, skipVTables);
        }

        internal static global::DearImguiSharp.SDL_Window __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            if (__TryGetNativeToManagedMapping(native, out var result))
                return result;
            var __result0 = __CreateInstance(native, skipVTables);
            // Recording a borrowed wrapper does not make it an owner; its finalizer still returns
            // early.
            if (saveInstance)
                __RecordNativeToManagedMapping(native, __result0);
            return __result0;
        }

        internal static global::DearImguiSharp.SDL_Window __CreateInstance(global::DearImguiSharp.SDL_Window.__Internal native, bool skipVTables = false)
        {
            return new global::DearImguiSharp.SDL_Window(native, skipVTables);
        }

        private static void* __CopyValue(global::DearImguiSharp.SDL_Window.__Internal native)
        {
            // Allocates the block the finalizer frees; its size equals the declared Size of
            // __Internal, 24.
            var ret = Marshal.AllocHGlobal(24);
            *(global::DearImguiSharp.SDL_Window.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private SDL_Window(global::DearImguiSharp.SDL_Window.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        public SDL_Window(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at IntPtr.Zero and ownership false, so the
            // finalizer does nothing.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        ~SDL_Window()
        {
            // Only the block copied by the struct-copy constructor is freed; borrowed pointers stay.
            if (!__ownsNativeInstance)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            // FreeHGlobal pairs with the AllocHGlobal in __CopyValue; after it, later allocations
            // may reuse the address.
            Marshal.FreeHGlobal(__Instance);
        }
    }
}
