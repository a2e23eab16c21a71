// Uses each part of the three libraries once; the API's base address is the one argument.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using DearImguiSharp;
using Ougon;
using Refit;
using Riders.Tweakbox.API.Application.Commands;
using Riders.Tweakbox.API.Application.Commands.v1.Browser;
using Riders.Tweakbox.API.Application.Commands.v1.Match;
using Riders.Tweakbox.API.Application.Commands.v1.User;
using Riders.Tweakbox.API.SDK.Interfaces;

UseNativeBindings();

var record = new byte[Marshal.SizeOf<CharacterInMatch>()];
BitConverter.TryWriteBytes(record.AsSpan(0x41C), 9000);
BitConverter.TryWriteBytes(record.AsSpan(0x40C), 12.5f);
BitConverter.TryWriteBytes(record.AsSpan(0x420), 2.5f);
BitConverter.TryWriteBytes(record.AsSpan(0x3D0), (short) -300);
BitConverter.TryWriteBytes(record.AsSpan(0x3D4), (short) 40);
var fighter = MemoryMarshal.Read<CharacterInMatch>(record);
Console.WriteLine($"fighter: health {fighter.health}, stun {fighter.stun}, meter {fighter.meter}, position ({fighter.positionX}, {fighter.positionY})");
Console.WriteLine($"character 15 is {(Characters) 15}");

string token = null;
var http = new HttpClient { BaseAddress = new Uri(args[0]) };
var settings = new RefitSettings { AuthorizationHeaderValueGetter = (_, _) => new ValueTask<string>(token) };
var identity = RestService.For<IIdentityApi>(http, settings);
var matches = RestService.For<IMatchApi>(http, settings);
var browser = RestService.For<IServerBrowserApi>(http, settings);

var name = $"player{Environment.ProcessId}";
await identity.Register(new UserRegistrationRequest { Username = name, Email = $"{name}@example.test", Password = "secret" });
var login = (await identity.Login(new UserLoginRequest { Username = name, Password = "secret" })).Content;
token = (await identity.Refresh(new RefreshTokenRequest { Token = login.Token, RefreshToken = login.RefreshToken })).Content.Token;
var users = (await identity.GetAll(new PaginationQuery { PageNumber = 1, PageSize = 5 })).Content;
var reset = await identity.RequestResetToken(new GetPasswordResetTokenRequest { Email = $"{name}@example.test" });
Console.WriteLine($"{name} logged in and refreshed; page 1 lists {users.Data.Count} user(s); reset token asked: {reset.StatusCode}");

var created = (await matches.Create(new PostMatchRequest { StageNo = 4, PlayerIds = new List<int> { 1, 2 } })).Content;
var updated = (await matches.Update(created.Id, new PostMatchRequest { StageNo = 7, PlayerIds = new List<int> { 1, 2, 3 } })).Content;
var listed = (await matches.GetAll()).Content;
var deleted = (await matches.Delete(created.Id)).Content;
Console.WriteLine($"match {created.Id} created on stage {created.StageNo}, updated {updated}, {listed.Data.Count} listed, deleted {deleted}");

var first = (await browser.CreateOrRefresh(new PostServerRequest { Name = "Example lobby", Port = 7777 })).Content;
var second = (await browser.CreateOrRefresh(new PostServerRequest { Name = "Example lobby, renamed", Port = 7777 })).Content;
var servers = (await browser.GetAll()).Content.Results;
var removed = (await browser.Delete(first.Id, 7777)).Content;
Console.WriteLine($"server posted twice, same id {first.Id == second.Id}; {servers.Count} listing(s), first named '{servers[0].Name}'; deleted {removed}");

static unsafe void UseNativeBindings()
{
    var window = new GLFWwindow((void*) 0x1000);
    ID3D11Device device = (void*) 0x2000;
    Console.WriteLine($"GLFWwindow wraps 0x{window.__Instance:X}, ID3D11Device from void* wraps 0x{device.__Instance:X}");

    var cpu = new D3D12CPU_DESCRIPTOR_HANDLE.__Internal { ptr = 0xABCD0000 + 64 };
    var handle = new D3D12CPU_DESCRIPTOR_HANDLE(&cpu);
    Console.WriteLine($"D3D12 CPU descriptor handle reads 0x{((D3D12CPU_DESCRIPTOR_HANDLE.__Internal*) handle.__Instance)->ptr:X}");

    var colour = new VkClearColorValue { Float32 = new[] { 0.1f, 0.2f, 0.3f, 1f } };
    var colourCopy = new VkClearColorValue(colour);
    Console.WriteLine($"clear colour copy: floats {string.Join(' ', colourCopy.Float32)}, as uints {string.Join(' ', colourCopy.Uint32)}");

    using var depthStencil = new VkClearDepthStencilValue();
    *(VkClearDepthStencilValue.__Internal*) depthStencil.__Instance = new VkClearDepthStencilValue.__Internal { depth = 1f, stencil = 255 };
    var clear = new VkClearValue { Color = colour };
    var copiedColour = new VkClearValue(clear).Color;
    clear.DepthStencil = depthStencil;
    using var copied = new VkClearValue(clear).DepthStencil;
    var read = (VkClearDepthStencilValue.__Internal*) copied.__Instance;
    Console.WriteLine($"clear value copy: colour {string.Join(' ', copiedColour.Float32)}, depth {read->depth}, stencil {read->stencil}");

    var format = new VkSurfaceFormatKHR();
    *(VkSurfaceFormatKHR.__Internal*) format.__Instance = new VkSurfaceFormatKHR.__Internal { format = VkFormat.VK_FORMAT_B8G8R8A8_UNORM };
    var formatCopy = new VkSurfaceFormatKHR(format);
    var copiedFormat = ((VkSurfaceFormatKHR.__Internal*) formatCopy.__Instance)->format;
    format.Dispose();
    formatCopy.Dispose();
    formatCopy.Dispose();
    Console.WriteLine($"surface format copy holds {copiedFormat}; disposed twice, block 0x{formatCopy.__Instance:X}");
}
