using System;
using System.Runtime.InteropServices;
using Ougon;

namespace Tests;

public class OugonTests
{
    [Fact]
    public void FighterRecordBytesReadAsCharacterInMatch()
    {
        var record = new byte[Marshal.SizeOf<CharacterInMatch>()];
        BitConverter.TryWriteBytes(record.AsSpan(0x41C), 8500);
        BitConverter.TryWriteBytes(record.AsSpan(0x40C), 42.5f);
        BitConverter.TryWriteBytes(record.AsSpan(0x420), 3.25f);
        BitConverter.TryWriteBytes(record.AsSpan(0x3D0), (short) -120);
        BitConverter.TryWriteBytes(record.AsSpan(0x3D4), (short) 64);

        var fighter = MemoryMarshal.Read<CharacterInMatch>(record);

        Assert.Equal(8500, fighter.health);
        Assert.Equal(42.5f, fighter.stun);
        Assert.Equal(3.25f, fighter.meter);
        Assert.Equal(-120, fighter.positionX);
        Assert.Equal(64, fighter.positionY);
    }

    [Fact]
    public void CharacterIdsName()
    {
        Assert.Equal("Willard", ((Characters) 6).ToString());
        Assert.Equal("Virgilia", ((Characters) 8).ToString());
        Assert.Equal("Rosa", ((Characters) 12).ToString());
        Assert.Equal("Ronove", ((Characters) 15).ToString());
    }
}
