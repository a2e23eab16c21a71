using System.Runtime.InteropServices;

namespace DearImguiSharp
{
    public unsafe partial class VkSwapchainKHR_T
    {
        /// <summary>
        /// An opaque native type: no fields are known.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public unsafe struct __Internal
        {
        }
    }
}
