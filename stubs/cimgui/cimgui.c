/* Stand-in for the native cimgui library (a Windows build that can't be had here): the two copy
 * constructors the DearImguiSharp bindings call. Each copies 16 bytes from its second argument
 * into its first and returns the first. The names are placeholders of the same length ('?' and
 * '@' written as 'X'); build.sh renames them to the MSVC names after linking. */
typedef unsigned long long u64;

static void *copy16(void *instance, const void *other)
{
    ((u64 *) instance)[0] = ((const u64 *) other)[0];
    ((u64 *) instance)[1] = ((const u64 *) other)[1];
    return instance;
}

void *XX0VkClearColorValueXXQEAAXAEBT0XXZ(void *instance, const void *other)
{
    return copy16(instance, other);
}

void *XX0VkClearValueXXQEAAXAEBT0XXZ(void *instance, const void *other)
{
    return copy16(instance, other);
}
