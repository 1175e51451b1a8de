/*
 * Round-trips values through Packet: one instance is written, and its bytes are read by a second
 * in the same order. A short buffer must make a read throw.
 */
using System.Collections;
using Xunit;

public class PacketTests
{
    [Fact]
    public void WireStructsReadBackWhatWasWritten()
    {
        vectorBuyCoinData coins = new vectorBuyCoinData();
        coins.Add(new SBuyCoinData { coin = 120, gold = -5, isCrit = true });
        coins.Add(new SBuyCoinData { coin = 7, gold = 3 });
        Packet os = new Packet();
        vectorBuyCoinData.Write(os, coins);
        os.WriteString("név");
        os.WriteLong(-1234567890123L);

        // Reads must follow the write order: vector, then string, then long.
        Packet ins = new Packet(os.GetBytes());
        vectorBuyCoinData back;
        vectorBuyCoinData.Read(ins, out back);
        Assert.Equal(2, back.Count);
        SBuyCoinData first = (SBuyCoinData)back[0];
        Assert.Equal(new object[] { 120, -5, true }, new object[] { first.coin, first.gold, first.isCrit });
        Assert.False(((SBuyCoinData)back[1]).isCrit);
        Assert.Equal("név", ins.ReadString());
        Assert.Equal(-1234567890123L, ins.ReadLong());
    }

    [Fact]
    public void ReadingPastTheEndFails()
    {
        Packet os = new Packet();
        os.WriteInt(3);
        // Only one int is written, so the vector read runs out of bytes; ThrowsAny accepts any
        // exception type.
        Packet ins = new Packet(os.GetBytes());
        vectorBuyCoinData back;
        Assert.ThrowsAny<System.Exception>(() => vectorBuyCoinData.Read(ins, out back));
    }

    [Fact]
    public void PatchWritesTheBodyLengthAtTheFrameStart()
    {
        Packet pak = new Packet();
        pak.WriteInt(0);
        pak.WriteShort(0);
        pak.WriteInt(42);
        pak.WriteString("ab");
        // The used size is 16: a 6-byte header (int and short), int 42, and "ab" as a 4-byte
        // length plus 2 bytes. So 16 - 6 = 10 is patched into offset 0.
        pak.Patch(pak.get_used_size() - 6, 0);
        Packet ins = new Packet(pak.GetBytes());
        Assert.Equal(4 + 4 + 2, ins.ReadInt());
        Assert.Equal(0, ins.ReadShort());
        Assert.Equal(42, ins.ReadInt());
    }
}
