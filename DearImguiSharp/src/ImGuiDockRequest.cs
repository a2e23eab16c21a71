using System;
using System.Runtime.InteropServices;

namespace DearImguiSharp
{
    public unsafe partial class ImGuiDockRequest
    {
        public IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;
        
        /// <summary>
        /// Weak reference: recording does not keep the wrapper alive, and entries outlive collected
        /// wrappers.
        /// </summary>
        internal static void __RecordNativeToManagedMapping(IntPtr native, ImGuiDockRequest @managed)
        {
            NativeToManagedMap[native] = new WeakReference<ImGuiDockRequest>(@managed);
        }

        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out ImGuiDockRequest @managed)
        {
            @managed = null;
            return NativeToManagedMap.TryGetValue(native, out WeakReference<ImGuiDockRequest> managedRef)
                && managedRef.TryGetTarget(out @managed);
        }

        internal static ImGuiDockRequest __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ImGuiDockRequest((void*) native, skipVTables);
        }

        /// <summary>
        /// Zero gives null; unless saveInstance is set, each call wraps the pointer afresh without
        /// ownership.
        /// </summary>
        internal static ImGuiDockRequest __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static ImGuiDockRequest __CreateInstance(ImGuiDockRequest.__Internal native, bool skipVTables = false)
        {
            return new ImGuiDockRequest(native, skipVTables);
        }

        private static void* __CopyValue(ImGuiDockRequest.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ImGuiDockRequest.__Internal));
            *(ImGuiDockRequest.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Takes ownership of a fresh copy of the value; no Dispose is shown here to free it.
        /// </summary>
        private ImGuiDockRequest(ImGuiDockRequest.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero; memory passed here is not owned.
        /// </summary>
        public ImGuiDockRequest(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, WeakReference<ImGuiDockRequest>> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, WeakReference<ImGuiDockRequest>>();
    }
}
