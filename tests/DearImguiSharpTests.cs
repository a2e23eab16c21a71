using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DearImguiSharp;

namespace Tests;

public unsafe class DearImguiSharpTests
{
    [Fact]
    public void HandleWrappersHoldThePointerAndNullStaysZero()
    {
        var wraps = new Func<IntPtr, IntPtr>[]
        {
            p => new GLFWwindow((void*) p).__Instance,
            p => new GLFWmonitor((void*) p).__Instance,
            p => new SDL_Window((void*) p).__Instance,
            p => new SDL_Renderer((void*) p).__Instance,
            p => new IDirect3DDevice9((void*) p).__Instance,
            p => new ID3D11Device((void*) p).__Instance,
            p => ((ID3D11Device) (void*) p).__Instance,
            p => new ID3D11DeviceContext((void*) p).__Instance,
            p => new ID3D12Device((void*) p).__Instance,
            p => new ID3D12DescriptorHeap((void*) p).__Instance,
            p => new ID3D12GraphicsCommandList((void*) p).__Instance,
            p => new VkSurfaceKHR_T((void*) p).__Instance,
            p => new VkSwapchainKHR_T((void*) p).__Instance,
            p => new ImGuiDockNodeSettings((void*) p).__Instance,
            p => new ImGuiDockRequest((void*) p).__Instance,
        };
        foreach (var wrap in wraps)
        {
            Assert.Equal((IntPtr) 0x1000, wrap(0x1000));
            Assert.Equal(IntPtr.Zero, wrap(IntPtr.Zero));
        }
    }

    [Fact]
    public void NativeToManagedMapFindsSavedWrappersOnly()
    {
        Assert.Null(GLFWwindow.__GetOrCreateInstance(IntPtr.Zero, saveInstance: true));

        var saved = GLFWwindow.__GetOrCreateInstance(0x2000, saveInstance: true);
        Assert.Same(saved, GLFWwindow.__GetOrCreateInstance(0x2000));

        var unsaved = GLFWwindow.__GetOrCreateInstance(0x3000);
        Assert.NotSame(unsaved, GLFWwindow.__GetOrCreateInstance(0x3000));
        Assert.False(GLFWwindow.__TryGetNativeToManagedMapping(0x3000, out var none));
        Assert.Null(none);

        // A wrapper made from a value owns a copy and is recorded under the copy's address.
        var owned = VkSurfaceKHR_T.__CreateInstance(new VkSurfaceKHR_T.__Internal());
        Assert.True(VkSurfaceKHR_T.__TryGetNativeToManagedMapping(owned.__Instance, out var found));
        Assert.Same(owned, found);
    }

    [Fact]
    public void NativeToManagedMapDoesNotKeepWrappersAlive()
    {
        RecordUnreferenced(0x4000);
        GC.Collect();
        GC.WaitForPendingFinalizers();
        Assert.False(ImGuiDockRequest.__TryGetNativeToManagedMapping(0x4000, out _));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void RecordUnreferenced(IntPtr native)
    {
        ImGuiDockRequest.__GetOrCreateInstance(native, saveInstance: true);
        Assert.True(ImGuiDockRequest.__TryGetNativeToManagedMapping(native, out _));
    }

    [Fact]
    public void DescriptorHandlesReadTheir64BitValue()
    {
        var cpu = new D3D12CPU_DESCRIPTOR_HANDLE.__Internal { ptr = 0x1122334455667788 };
        var gpu = new D3D12GPU_DESCRIPTOR_HANDLE.__Internal { ptr = 0x8877665544332211 };
        var cpuHandle = new D3D12CPU_DESCRIPTOR_HANDLE(&cpu);
        var gpuHandle = D3D12GPU_DESCRIPTOR_HANDLE.__CreateInstance(gpu);
        Assert.Equal(0x1122334455667788UL, ((D3D12CPU_DESCRIPTOR_HANDLE.__Internal*) cpuHandle.__Instance)->ptr);
        Assert.Equal(0x8877665544332211UL, ((D3D12GPU_DESCRIPTOR_HANDLE.__Internal*) gpuHandle.__Instance)->ptr);
    }

    [Fact]
    public void ClearColorViewsShareOneBlockAndCopyNatively()
    {
        var colour = new VkClearColorValue { Float32 = new[] { 1f, 0.5f, 0.25f, -2f } };
        Assert.Equal(BitConverter.SingleToInt32Bits(0.5f), colour.Int32[1]);
        Assert.Equal(BitConverter.SingleToUInt32Bits(-2f), colour.Uint32[3]);

        var copy = new VkClearColorValue(colour);
        Assert.Equal(new[] { 1f, 0.5f, 0.25f, -2f }, copy.Float32);

        copy.Int32 = new[] { -1, 0, 1, 2 };
        Assert.Equal(new[] { uint.MaxValue, 0u, 1u, 2u }, copy.Uint32);
        Assert.Equal(0.5f, colour.Float32[1]);
    }

    [Fact]
    public void ClearColorSettersSkipNullAndNeedFourElements()
    {
        var colour = new VkClearColorValue { Uint32 = new[] { 1u, 2u, 3u, 4u } };
        colour.Uint32 = null;
        Assert.Equal(new[] { 1u, 2u, 3u, 4u }, colour.Uint32);
        Assert.Throws<IndexOutOfRangeException>(() => colour.Float32 = new[] { 1f, 2f });
    }

    [Fact]
    public void ClearValueDepthStencilRoundTripsAndCopiesNatively()
    {
        using var depthStencil = new VkClearDepthStencilValue();
        *(VkClearDepthStencilValue.__Internal*) depthStencil.__Instance = new VkClearDepthStencilValue.__Internal { depth = 0.75f, stencil = 9 };
        var value = new VkClearValue { DepthStencil = depthStencil };

        using var copied = new VkClearValue(value).DepthStencil;
        var read = *(VkClearDepthStencilValue.__Internal*) copied.__Instance;
        Assert.Equal(0.75f, read.depth);
        Assert.Equal(9u, read.stencil);
    }

    [Fact]
    public void ClearValueColourCopiesNativelyAndOverlaysDepthStencil()
    {
        var value = new VkClearValue { Color = new VkClearColorValue { Float32 = new[] { 0.1f, 0.2f, 0.3f, 1f } } };
        Assert.Equal(new[] { 0.1f, 0.2f, 0.3f, 1f }, new VkClearValue(value).Color.Float32);

        using var depthStencil = new VkClearDepthStencilValue();
        *(VkClearDepthStencilValue.__Internal*) depthStencil.__Instance = new VkClearDepthStencilValue.__Internal { depth = 0.5f, stencil = 7 };
        value.DepthStencil = depthStencil;
        var colour = value.Color;
        Assert.Equal(new[] { 0.5f, 0.3f, 1f }, new[] { colour.Float32[0], colour.Float32[2], colour.Float32[3] });
        Assert.Equal(7u, colour.Uint32[1]);
    }

    [Fact]
    public void ClearValueDepthStencilRefusesNull()
    {
        var value = new VkClearValue();
        Assert.Throws<ArgumentNullException>(() => value.DepthStencil = null);
    }

    [Fact]
    public void OwnedValueBlocksCopyAndDisposeOnce()
    {
        using var format = new VkSurfaceFormatKHR();
        *(VkSurfaceFormatKHR.__Internal*) format.__Instance = new VkSurfaceFormatKHR.__Internal
        {
            format = VkFormat.VK_FORMAT_B8G8R8A8_UNORM,
        };
        var copy = new VkSurfaceFormatKHR(format);
        Assert.NotEqual(format.__Instance, copy.__Instance);
        Assert.Equal(VkFormat.VK_FORMAT_B8G8R8A8_UNORM, ((VkSurfaceFormatKHR.__Internal*) copy.__Instance)->format);

        var block = copy.__Instance;
        copy.Dispose();
        Assert.Equal(IntPtr.Zero, copy.__Instance);
        Assert.False(VkSurfaceFormatKHR.__TryGetNativeToManagedMapping(block, out _));
        copy.Dispose();

        using var callbacks = new VkAllocationCallbacks();
        ((VkAllocationCallbacks.__Internal*) callbacks.__Instance)->pfnFree = 0x5000;
        using var callbacksCopy = new VkAllocationCallbacks(callbacks);
        Assert.Equal((IntPtr) 0x5000, ((VkAllocationCallbacks.__Internal*) callbacksCopy.__Instance)->pfnFree);

        using var depthStencil = new VkClearDepthStencilValue();
        ((VkClearDepthStencilValue.__Internal*) depthStencil.__Instance)->stencil = 3;
        using var depthStencilCopy = new VkClearDepthStencilValue(depthStencil);
        Assert.Equal(3u, ((VkClearDepthStencilValue.__Internal*) depthStencilCopy.__Instance)->stencil);
    }

    [Fact]
    public void DisposeNeverFreesMemoryItDoesNotOwn()
    {
        var onStack = new VkSurfaceFormatKHR.__Internal();
        var wrapper = new VkSurfaceFormatKHR(&onStack);
        wrapper.Dispose();
        Assert.Equal(IntPtr.Zero, wrapper.__Instance);
    }
}
