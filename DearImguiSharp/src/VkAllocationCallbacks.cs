using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DearImguiSharp
{
    /// <summary>
    /// Six pointer-sized fields, 48 bytes on a 64-bit process. Only memory this wrapper allocated
    /// itself is freed on dispose.
    /// </summary>
    public unsafe class VkAllocationCallbacks : IDisposable
    {
        public IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;
        
        internal static void __RecordNativeToManagedMapping(IntPtr native, VkAllocationCallbacks @managed)
        {
            NativeToManagedMap[native] = new WeakReference<VkAllocationCallbacks>(@managed);
        }

        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out VkAllocationCallbacks @managed)
        {
            @managed = null;
            return NativeToManagedMap.TryGetValue(native, out WeakReference<VkAllocationCallbacks> managedRef)
                && managedRef.TryGetTarget(out @managed);
        }

        internal static VkAllocationCallbacks __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new VkAllocationCallbacks((void*) native, skipVTables);
        }

        /// <summary>
        /// Zero gives null; without saveInstance each call creates a new non-owning wrapper.
        /// </summary>
        internal static VkAllocationCallbacks __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            if (__TryGetNativeToManagedMapping(native, out var managed))
                return managed;
            var result = __CreateInstance(native, skipVTables);
            if (saveInstance)
                __RecordNativeToManagedMapping(native, result);
            return result;
        }

        internal static VkAllocationCallbacks __CreateInstance(VkAllocationCallbacks.__Internal native, bool skipVTables = false)
        {
            return new VkAllocationCallbacks(native, skipVTables);
        }

        private static void* __CopyValue(VkAllocationCallbacks.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(VkAllocationCallbacks.__Internal));
            *(VkAllocationCallbacks.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private VkAllocationCallbacks(VkAllocationCallbacks.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        /// <summary>
        /// Wraps caller memory without taking ownership, so Dispose will not free it.
        /// </summary>
        public VkAllocationCallbacks(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// The allocated block is not zeroed, so every field holds whatever the memory contained
        /// until set.
        /// </summary>
        public VkAllocationCallbacks()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(VkAllocationCallbacks.__Internal));
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        /// <summary>
        /// Copies the source's 48 bytes by raw assignment rather than through the native copy
        /// constructor; _0 must not be null or disposed.
        /// </summary>
        public VkAllocationCallbacks(VkAllocationCallbacks _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(VkAllocationCallbacks.__Internal));
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
            *((VkAllocationCallbacks.__Internal*) __Instance) = *((VkAllocationCallbacks.__Internal*) _0.__Instance);
        }

        ~VkAllocationCallbacks()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The zero check makes a second Dispose, or the finalizer after Dispose, a no-op. The
        /// entry is removed before freeing so no lookup can return a wrapper over freed memory.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            NativeToManagedMap.TryRemove(__Instance, out _);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, WeakReference<VkAllocationCallbacks>> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, WeakReference<VkAllocationCallbacks>>();
        
        [StructLayout(LayoutKind.Sequential, Size = 48)]
        public struct __Internal
        {
            public IntPtr pUserData;
            
            public IntPtr pfnAllocation;
            
            public IntPtr pfnReallocation;
            
            public IntPtr pfnFree;
            
            public IntPtr pfnInternalAllocation;
            
            public IntPtr pfnInternalFree;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("cimgui", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0VkAllocationCallbacks@@QEAA@AEBU0@@Z")]
            public static extern IntPtr cctor(IntPtr __instance, IntPtr _0);
        }
    }
}
