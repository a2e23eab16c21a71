using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DearImguiSharp
{
    /// <summary>
    /// Format and colour space, 8 bytes; frees only memory it allocated itself.
    /// </summary>
    public unsafe class VkSurfaceFormatKHR : IDisposable
    {
        public IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;
        
        internal static void __RecordNativeToManagedMapping(IntPtr native, VkSurfaceFormatKHR @managed)
        {
            NativeToManagedMap[native] = new WeakReference<VkSurfaceFormatKHR>(@managed);
        }

        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out VkSurfaceFormatKHR @managed)
        {
            @managed = null;
            return NativeToManagedMap.TryGetValue(native, out WeakReference<VkSurfaceFormatKHR> managedRef)
                && managedRef.TryGetTarget(out @managed);
        }

        internal static VkSurfaceFormatKHR __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new VkSurfaceFormatKHR((void*) native, skipVTables);
        }

        /// <summary>
        /// Zero gives null; without saveInstance a new non-owning wrapper is made per call.
        /// </summary>
        internal static VkSurfaceFormatKHR __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static VkSurfaceFormatKHR __CreateInstance(VkSurfaceFormatKHR.__Internal native, bool skipVTables = false)
        {
            return new VkSurfaceFormatKHR(native, skipVTables);
        }

        private static void* __CopyValue(VkSurfaceFormatKHR.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(VkSurfaceFormatKHR.__Internal));
            *(VkSurfaceFormatKHR.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Copies the value into an owned unmanaged block and records it in the map.
        /// </summary>
        private VkSurfaceFormatKHR(VkSurfaceFormatKHR.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        /// <summary>
        /// Non-owning: memory passed here is not freed by Dispose.
        /// </summary>
        public VkSurfaceFormatKHR(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// The new block is not zeroed, so both fields are undefined until set.
        /// </summary>
        public VkSurfaceFormatKHR()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(VkSurfaceFormatKHR.__Internal));
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        /// <summary>
        /// Raw copy of the 8 bytes from _0; _0 must be non-null and still hold memory.
        /// </summary>
        public VkSurfaceFormatKHR(VkSurfaceFormatKHR _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(VkSurfaceFormatKHR.__Internal));
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
            *((VkSurfaceFormatKHR.__Internal*) __Instance) = *((VkSurfaceFormatKHR.__Internal*) _0.__Instance);
        }

        ~VkSurfaceFormatKHR()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Repeat calls return early. The entry is removed before freeing so lookups never see
        /// freed memory.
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

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, WeakReference<VkSurfaceFormatKHR>> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, WeakReference<VkSurfaceFormatKHR>>();
        
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            public global::DearImguiSharp.VkFormat format;
            
            public global::DearImguiSharp.VkColorSpaceKHR colorSpace;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("cimgui", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0VkSurfaceFormatKHR@@QEAA@AEBU0@@Z")]
            public static extern IntPtr cctor(IntPtr __instance, IntPtr _0);
        }
    }
}
