using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DearImguiSharp
{
    /// <summary>
    /// A value type holding its 16 bytes inline; copying the struct copies the colour.
    /// </summary>
    public unsafe struct VkClearColorValue
    {
        private __Internal __instance;
        internal __Internal __Instance { get { return __instance; } }

        internal static VkClearColorValue __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new VkClearColorValue((void*) native, skipVTables);
        }

        internal static VkClearColorValue __CreateInstance(VkClearColorValue.__Internal native, bool skipVTables = false)
        {
            return new VkClearColorValue(native, skipVTables);
        }

        private VkClearColorValue(VkClearColorValue.__Internal native, bool skipVTables = false)
        {
            __instance = native;
        }

        private VkClearColorValue(void* native, bool skipVTables = false)
        {
            __instance = *(__Internal*) native;
        }

        /// <summary>
        /// Copies through the native copy constructor with both operands pinned or on the stack for
        /// the call.
        /// </summary>
        public VkClearColorValue(VkClearColorValue _0)
        {
            var __arg0 = _0.__Instance;
            fixed (__Internal* __instancePtr = &__instance)
            {
                __Internal.cctor(new IntPtr(__instancePtr), new IntPtr(&__arg0));
            }
        }

        /// <summary>
        /// The three views share the same 16 bytes, so setting one reinterprets the bits seen by
        /// the others.
        /// </summary>
        public float[] Float32
        {
            get
            {
                fixed (float* __ptr = __instance.float32)
                {
                return CppSharp.Runtime.MarshalUtil.GetArray<float>(__ptr, 4);
                }
            }
            
            set
            {
                fixed (float* __ptr = __instance.float32)
                {
                    // A null array leaves the value unchanged; an array shorter than 4 throws, and
                    // extra elements are ignored.
                    if (value != null)
                    {
                        for (var __i0 = 0; __i0 < 4; __i0++)
                        {
                            __ptr[__i0] = value[__i0];
                        }
                    }
                }
            }
        }

        public int[] Int32
        {
            get
            {
                fixed (int* __ptr = __instance.int32)
                {
                return CppSharp.Runtime.MarshalUtil.GetArray<int>(__ptr, 4);
                }
            }
            
            set
            {
                fixed (int* __ptr = __instance.int32)
                {
                    if (value != null)
                    {
                        for (var __i0 = 0; __i0 < 4; __i0++)
                        {
                            __ptr[__i0] = value[__i0];
                        }
                    }
                }
            }
        }

        public uint[] Uint32
        {
            get
            {
                fixed (uint* __ptr = __instance.uint32)
                {
                return CppSharp.Runtime.MarshalUtil.GetArray<uint>(__ptr, 4);
                }
            }
            
            set
            {
                fixed (uint* __ptr = __instance.uint32)
                {
                    if (value != null)
                    {
                        for (var __i0 = 0; __i0 < 4; __i0++)
                        {
                            __ptr[__i0] = value[__i0];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// All three arrays start at offset 0, overlaying one 16-byte block.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            public fixed float float32[4];
            
            [FieldOffset(0)]
            public fixed int int32[4];
            
            [FieldOffset(0)]
            public fixed uint uint32[4];

            [SuppressUnmanagedCodeSecurity]
            [DllImport("cimgui", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0VkClearColorValue@@QEAA@AEBT0@@Z")]
            public static extern IntPtr cctor(IntPtr __instance, IntPtr _0);
        }
    }
}
