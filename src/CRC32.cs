/// <summary>
/// The standard CRC-32 (polynomial 0xEDB88320) over bytes, returned as a signed int. Used as the
/// checksum of each data table and, merged pairwise, as the game data hash.
/// </summary>
public static class CRC32
{
    static readonly uint[] m_Table = BuildTable();

    static uint[] BuildTable()
    {
        uint[] table = new uint[256];
        for (uint i = 0; i < 256; ++i)
        {
            uint c = i;
            for (int k = 0; k < 8; ++k)
            {
                c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
            }
            table[i] = c;
        }
        return table;
    }

    static uint Update(uint crc, byte[] bytes)
    {
        for (int i = 0; i < bytes.Length; ++i)
        {
            crc = m_Table[(crc ^ bytes[i]) & 0xFF] ^ (crc >> 8);
        }
        return crc;
    }

    public static int GetCRC32(byte[] bytes)
    {
        return (int)(Update(0xFFFFFFFFu, bytes) ^ 0xFFFFFFFFu);
    }

    /// <summary>
    /// The CRC of the eight little-endian bytes of first then second, so the order matters:
    /// mergeCRC32(a, b) differs from mergeCRC32(b, a).
    /// </summary>
    public static int mergeCRC32(int first, int second)
    {
        byte[] bytes = new byte[8];
        System.BitConverter.TryWriteBytes(new System.Span<byte>(bytes, 0, 4), first);
        System.BitConverter.TryWriteBytes(new System.Span<byte>(bytes, 4, 4), second);
        return GetCRC32(bytes);
    }
}
