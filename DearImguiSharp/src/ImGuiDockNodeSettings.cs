using System;
using System.Runtime.InteropServices;

namespace DearImguiSharp
{
    public unsafe partial class ImGuiDockNodeSettings
    {
        public IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;
        
        /// <summary>
        /// Weakly held, so the map never keeps a wrapper alive by itself.
        /// </summary>
        internal static void __RecordNativeToManagedMapping(IntPtr native, ImGuiDockNodeSettings @managed)
        {
            NativeToManagedMap[native] = new WeakReference<ImGuiDockNodeSettings>(@managed);
        }

        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out ImGuiDockNodeSettings @managed)
        {
            @managed = null;
            return NativeToManagedMap.TryGetValue(native, out WeakReference<ImGuiDockNodeSettings> managedRef)
                && managedRef.TryGetTarget(out @managed);
        }

        internal static ImGuiDockNodeSettings __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ImGuiDockNodeSettings((void*) native, skipVTables);
        }

        /// <summary>
        /// Zero gives null; without saveInstance the same pointer yields distinct wrappers on each
        /// call.
        /// </summary>
        internal static ImGuiDockNodeSettings __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static ImGuiDockNodeSettings __CreateInstance(ImGuiDockNodeSettings.__Internal native, bool skipVTables = false)
        {
            return new ImGuiDockNodeSettings(native, skipVTables);
        }

        private static void* __CopyValue(ImGuiDockNodeSettings.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ImGuiDockNodeSettings.__Internal));
            *(ImGuiDockNodeSettings.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Copies the value into unmanaged memory marked as owned and records the mapping.
        /// </summary>
        private ImGuiDockNodeSettings(ImGuiDockNodeSettings.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        /// <summary>
        /// Non-owning wrapper; a null pointer leaves __Instance at zero rather than throwing.
        /// </summary>
        public ImGuiDockNodeSettings(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, WeakReference<ImGuiDockNodeSettings>> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, WeakReference<ImGuiDockNodeSettings>>();
    }
}
