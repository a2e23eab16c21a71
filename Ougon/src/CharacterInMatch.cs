/*
 * Reads a character's in-match values from fixed byte offsets within a larger memory record.
 */
using System.Runtime.InteropServices;

namespace Ougon;

/// <summary>
/// The offsets, not the declaration order, decide where each field sits.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public struct CharacterInMatch
{
    [FieldOffset(0x41C)]
    public int health;

    [FieldOffset(0x40C)]
    public float stun;

    [FieldOffset(0x420)]
    public float meter;

    // Position
    [FieldOffset(0x3D0)]
    public short positionX;

    // Position
    [FieldOffset(0x3D4)]
    public short positionY;
}
