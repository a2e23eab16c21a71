using System;
using System.Runtime.InteropServices;

namespace DearImguiSharp
{
    public unsafe partial class VkSwapchainKHR_T
    {
        public IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;
        
        internal static void __RecordNativeToManagedMapping(IntPtr native, VkSwapchainKHR_T @managed)
        {
            // Stored as a weak reference, so the map alone never keeps a wrapper alive.
            NativeToManagedMap[native] = new WeakReference<VkSwapchainKHR_T>(@managed);
        }

        /// <summary>
        /// False both for an unknown pointer and for one whose wrapper was collected; stale entries
        /// stay in the map.
        /// </summary>
        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out VkSwapchainKHR_T @managed)
        {
            @managed = null;
            return NativeToManagedMap.TryGetValue(native, out WeakReference<VkSwapchainKHR_T> managedRef)
                && managedRef.TryGetTarget(out @managed);
        }

        internal static VkSwapchainKHR_T __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new VkSwapchainKHR_T((void*) native, skipVTables);
        }

        /// <summary>
        /// Zero gives null. Unless saveInstance is set, repeated calls with one pointer give
        /// distinct wrappers.
        /// </summary>
        internal static VkSwapchainKHR_T __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static VkSwapchainKHR_T __CreateInstance(VkSwapchainKHR_T.__Internal native, bool skipVTables = false)
        {
            return new VkSwapchainKHR_T(native, skipVTables);
        }

        private static void* __CopyValue(VkSwapchainKHR_T.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(VkSwapchainKHR_T.__Internal));
            *(VkSwapchainKHR_T.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Copies the value into fresh unmanaged memory that this wrapper owns, then records it.
        /// </summary>
        private VkSwapchainKHR_T(VkSwapchainKHR_T.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero; the wrapper does not own memory passed this
        /// way.
        /// </summary>
        public VkSwapchainKHR_T(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, WeakReference<VkSwapchainKHR_T>> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, WeakReference<VkSwapchainKHR_T>>();
    }
}
