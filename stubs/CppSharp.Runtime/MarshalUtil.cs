// Stand-in for the CppSharp runtime, which the registry does not serve: only the member the
// DearImguiSharp bindings call.
namespace CppSharp.Runtime
{
    public static unsafe class MarshalUtil
    {
        /// <summary>
        /// Copies count elements from native memory into a new array.
        /// </summary>
        public static T[] GetArray<T>(void* array, int count) where T : unmanaged
        {
            var result = new T[count];
            for (var i = 0; i < count; i++)
                result[i] = ((T*) array)[i];
            return result;
        }
    }
}
