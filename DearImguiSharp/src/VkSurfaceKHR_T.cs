using System;
using System.Runtime.InteropServices;

namespace DearImguiSharp
{
    public unsafe partial class VkSurfaceKHR_T
    {
        public IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;
        
        internal static void __RecordNativeToManagedMapping(IntPtr native, VkSurfaceKHR_T @managed)
        {
            // The map holds only a weak reference, so recording an instance never keeps it alive;
            // a later lookup can miss once it has been collected.
            NativeToManagedMap[native] = new WeakReference<VkSurfaceKHR_T>(@managed);
        }

        /// <summary>
        /// Returns false both when the pointer was never recorded and when its wrapper has already
        /// been collected; the entry itself is not removed here.
        /// </summary>
        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out VkSurfaceKHR_T @managed)
        {
            @managed = null;
            return NativeToManagedMap.TryGetValue(native, out WeakReference<VkSurfaceKHR_T> managedRef)
                && managedRef.TryGetTarget(out @managed);
        }

        internal static VkSurfaceKHR_T __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new VkSurfaceKHR_T((void*) native, skipVTables);
        }

        /// <summary>
        /// A zero pointer yields null rather than a wrapper. Without saveInstance a fresh wrapper
        /// is built on every call for the same pointer.
        /// </summary>
        internal static VkSurfaceKHR_T __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static VkSurfaceKHR_T __CreateInstance(VkSurfaceKHR_T.__Internal native, bool skipVTables = false)
        {
            return new VkSurfaceKHR_T(native, skipVTables);
        }

        private static void* __CopyValue(VkSurfaceKHR_T.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(VkSurfaceKHR_T.__Internal));
            *(VkSurfaceKHR_T.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The value is copied into newly allocated unmanaged memory, so this wrapper owns that
        /// block and is recorded in the map.
        /// </summary>
        private VkSurfaceKHR_T(VkSurfaceKHR_T.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero instead of throwing.
        /// </summary>
        public VkSurfaceKHR_T(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, WeakReference<VkSurfaceKHR_T>> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, WeakReference<VkSurfaceKHR_T>>();
    }
}
