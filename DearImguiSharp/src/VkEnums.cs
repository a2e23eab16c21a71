namespace DearImguiSharp
{
    /// <summary>
    /// The first field of VkSurfaceFormatKHR, 4 bytes; values are Vulkan's.
    /// </summary>
    public enum VkFormat
    {
        VK_FORMAT_B8G8R8A8_UNORM = 44,
    }

    /// <summary>
    /// The second field of VkSurfaceFormatKHR, 4 bytes; values are Vulkan's.
    /// </summary>
    public enum VkColorSpaceKHR
    {
    }
}
