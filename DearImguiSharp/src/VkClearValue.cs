using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DearImguiSharp
{
    public unsafe struct VkClearValue
    {
        private __Internal __instance;
        internal __Internal __Instance { get { return __instance; } }

        internal static VkClearValue __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new VkClearValue((void*) native, skipVTables);
        }

        internal static VkClearValue __CreateInstance(VkClearValue.__Internal native, bool skipVTables = false)
        {
            return new VkClearValue(native, skipVTables);
        }

        private VkClearValue(VkClearValue.__Internal native, bool skipVTables = false)
        {
            this = default(VkClearValue);
            __instance = native;
        }

        private VkClearValue(void* native, bool skipVTables = false)
        {
            this = default(VkClearValue);
            __instance = *(__Internal*) native;
        }

        public VkClearValue(VkClearValue _0)
        {
            this = default(VkClearValue);
            var __arg0 = _0.__Instance;
            fixed (__Internal* __instancePtr = &__instance)
            {
                __Internal.cctor(new IntPtr(__instancePtr), new IntPtr(&__arg0));
            }
        }

        public VkClearColorValue Color
        {
            get
            {
                return VkClearColorValue.__CreateInstance(__instance.color);
            }
            
            set
            {
                __instance.color = value.__Instance;
            }
        }

        /// <summary>
        /// The getter returns a copy in newly allocated memory; mutating it does not change this
        /// value, so write back through the setter.
        /// </summary>
        public VkClearDepthStencilValue DepthStencil
        {
            get
            {
                return VkClearDepthStencilValue.__CreateInstance(__instance.depthStencil);
            }
            
            set
            {
                // A null value throws because its bytes are copied by value.
                if (value is null)
                    throw new System.ArgumentNullException("value", "Cannot be null because it is passed by value.");
                __instance.depthStencil = *(VkClearDepthStencilValue.__Internal*) value.__Instance;
            }
        }

        /// <summary>
        /// Colour and depth-stencil overlay the same 16 bytes; writing depthStencil touches only
        /// the first 8.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            public global::DearImguiSharp.VkClearColorValue.__Internal color;
            
            [FieldOffset(0)]
            public global::DearImguiSharp.VkClearDepthStencilValue.__Internal depthStencil;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("cimgui", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0VkClearValue@@QEAA@AEBT0@@Z")]
            public static extern IntPtr cctor(IntPtr __instance, IntPtr _0);
        }
    }
}
