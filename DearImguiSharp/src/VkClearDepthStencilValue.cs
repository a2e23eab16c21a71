using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DearImguiSharp
{
    /// <summary>
    /// Depth then stencil, 8 bytes. Only an instance that allocated its own block frees it on
    /// dispose.
    /// </summary>
    public unsafe class VkClearDepthStencilValue : IDisposable
    {
        public IntPtr __Instance { get; protected set; }
        
        protected bool __ownsNativeInstance;
        
        internal static void __RecordNativeToManagedMapping(IntPtr native, VkClearDepthStencilValue @managed)
        {
            NativeToManagedMap[native] = new WeakReference<VkClearDepthStencilValue>(@managed);
        }

        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out VkClearDepthStencilValue @managed)
        {
            @managed = null;
            return NativeToManagedMap.TryGetValue(native, out WeakReference<VkClearDepthStencilValue> managedRef)
                && managedRef.TryGetTarget(out @managed);
        }

        internal static VkClearDepthStencilValue __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new VkClearDepthStencilValue((void*) native, skipVTables);
        }

        /// <summary>
        /// Zero gives null; without saveInstance each call yields a new wrapper that does not own
        /// the memory.
        /// </summary>
        internal static VkClearDepthStencilValue __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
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

        internal static VkClearDepthStencilValue __CreateInstance(VkClearDepthStencilValue.__Internal native, bool skipVTables = false)
        {
            return new VkClearDepthStencilValue(native, skipVTables);
        }

        private static void* __CopyValue(VkClearDepthStencilValue.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(VkClearDepthStencilValue.__Internal));
            *(VkClearDepthStencilValue.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Used by VkClearValue.DepthStencil: each read copies into a new owned block, so changes
        /// to it do not flow back.
        /// </summary>
        private VkClearDepthStencilValue(VkClearDepthStencilValue.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        /// <summary>
        /// Non-owning; Dispose will not free memory passed in here.
        /// </summary>
        public VkClearDepthStencilValue(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// Allocated memory is not zeroed, so depth and stencil are undefined until written.
        /// </summary>
        public VkClearDepthStencilValue()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(VkClearDepthStencilValue.__Internal));
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        /// <summary>
        /// Raw byte copy of 8 bytes from _0, which must be non-null and not disposed.
        /// </summary>
        public VkClearDepthStencilValue(VkClearDepthStencilValue _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(VkClearDepthStencilValue.__Internal));
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
            *((VkClearDepthStencilValue.__Internal*) __Instance) = *((VkClearDepthStencilValue.__Internal*) _0.__Instance);
        }

        ~VkClearDepthStencilValue()
        {
            Dispose(false, __ownsNativeInstance);
        }

        public void Dispose()
        {
            Dispose(disposing: true, callNativeDtor: __ownsNativeInstance);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Idempotent via the zero check. The map entry goes first so no lookup returns freed
        /// memory.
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

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, WeakReference<VkClearDepthStencilValue>> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, WeakReference<VkClearDepthStencilValue>>();
        
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct __Internal
        {
            public float depth;
            
            public uint stencil;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("cimgui", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0VkClearDepthStencilValue@@QEAA@AEBU0@@Z")]
            public static extern IntPtr cctor(IntPtr __instance, IntPtr _0);
        }
    }
}
