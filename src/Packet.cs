/*
 * Serializes protocol values into one byte array and reads them back from it. Writes append at
 * m_Used through Grow, which enlarges the array when needed; reads advance m_ReadPos through Take,
 * which stops at m_Used. A packet is either built by writes and handed on through GetBytes, or
 * wrapped around received bytes and read; the two cursors move independently.
 */
using System;
using System.Text;

/// <summary>
/// A growable byte buffer written and read in sequence. Numbers are little-endian; a string is an
/// int byte count followed by its UTF-8 bytes (a null string is written as empty); a nested packet
/// is an int byte count followed by its used bytes.
/// </summary>
public class Packet
{
    /// <summary>
    /// Capacity only; it is usually longer than the bytes written.
    /// </summary>
    private byte[] m_Buffer;
    /// <summary>
    /// Bytes written so far; GetBytes, WritePacket and Take treat this, not the array length, as
    /// the end.
    /// </summary>
    private int m_Used;
    /// <summary>
    /// Next byte to read; nothing rewinds it.
    /// </summary>
    private int m_ReadPos;

    public Packet()
    {
        m_Buffer = new byte[64];
    }

    public Packet(byte[] data)
    {
        // The array is kept rather than copied, and reading starts at offset 0.
        m_Buffer = data;
        m_Used = data.Length;
    }

    public int get_used_size()
    {
        return m_Used;
    }

    public byte[] GetBytes()
    {
        byte[] bytes = new byte[m_Used];
        Buffer.BlockCopy(m_Buffer, 0, bytes, 0, m_Used);
        return bytes;
    }

    /// <summary>Overwrites the int at offset, as the senders do for the length at offset 0.</summary>
    public void Patch(int value, int offset)
    {
        // Not bounded by m_Used: offset + 4 must lie inside the array or the Span constructor
        // throws.
        BitConverter.TryWriteBytes(new Span<byte>(m_Buffer, offset, 4), value);
    }

    private Span<byte> Grow(int count)
    {
        if (m_Used + count > m_Buffer.Length)
        {
            // Doubles, or jumps straight to the needed size: 64 bytes with 60 used and 8 requested
            // becomes 128; a 300-byte string at 10 used becomes 310.
            Array.Resize(ref m_Buffer, Math.Max(m_Buffer.Length * 2, m_Used + count));
        }
        Span<byte> span = new Span<byte>(m_Buffer, m_Used, count);
        m_Used += count;
        return span;
    }

    private ReadOnlySpan<byte> Take(int count)
    {
        if (m_ReadPos + count > m_Used)
        {
            throw new IndexOutOfRangeException("Packet read past its end");
        }
        ReadOnlySpan<byte> span = new ReadOnlySpan<byte>(m_Buffer, m_ReadPos, count);
        m_ReadPos += count;
        return span;
    }

    public void WriteInt8(sbyte v) { Grow(1)[0] = (byte)v; }
    public void WriteByte(byte v) { Grow(1)[0] = v; }
    public void WriteBool(bool v) { Grow(1)[0] = (byte)(v ? 1 : 0); }
    public void WriteShort(short v) { BitConverter.TryWriteBytes(Grow(2), v); }
    public void WriteInt(int v) { BitConverter.TryWriteBytes(Grow(4), v); }
    public void WriteUint(uint v) { BitConverter.TryWriteBytes(Grow(4), v); }
    public void WriteLong(long v) { BitConverter.TryWriteBytes(Grow(8), v); }
    public void WriteUint64(ulong v) { BitConverter.TryWriteBytes(Grow(8), v); }
    public void WriteFloat(float v) { BitConverter.TryWriteBytes(Grow(4), v); }

    public void WriteString(string v)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(v ?? string.Empty);
        WriteInt(bytes.Length);
        // The prefix counts bytes, so "é" writes a count of 2 followed by two bytes.
        bytes.CopyTo(Grow(bytes.Length));
    }

    public void WritePacket(Packet v)
    {
        int size = v == null ? 0 : v.m_Used;
        WriteInt(size);
        if (size > 0)
        {
            new ReadOnlySpan<byte>(v.m_Buffer, 0, size).CopyTo(Grow(size));
        }
    }

    public sbyte ReadInt8() { return (sbyte)Take(1)[0]; }
    public byte ReadByte() { return Take(1)[0]; }
    public bool ReadBool() { return Take(1)[0] != 0; }
    public short ReadShort() { return BitConverter.ToInt16(Take(2)); }
    public int ReadInt() { return BitConverter.ToInt32(Take(4)); }
    public uint ReadUint() { return BitConverter.ToUInt32(Take(4)); }
    public long ReadLong() { return BitConverter.ToInt64(Take(8)); }
    public ulong ReadUint64() { return BitConverter.ToUInt64(Take(8)); }
    public float ReadFloat() { return BitConverter.ToSingle(Take(4)); }

    public string ReadString()
    {
        int count = ReadInt();
        // A count of 0 yields an empty string; a negative count passes the check in Take but fails
        // in the span constructor.
        return Encoding.UTF8.GetString(Take(count));
    }

    public Packet ReadPacket()
    {
        int count = ReadInt();
        // ToArray copies, so the nested packet does not share this buffer.
        return new Packet(Take(count).ToArray());
    }
}
