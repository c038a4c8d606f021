using System.Buffers.Binary;
using System.Numerics;
using System.Text;

namespace ModsStudio2Library.Utils.CityHash;

/// <summary>
/// CityHash64 in the v1.0.3 variant, the one SCS game files are hashed with (results for 1 to 64
/// bytes differ from later CityHash releases). All arithmetic wraps modulo 2^64.
/// </summary>
public static class CityHash
{
    /// <summary>
    /// Fixed mixing constants; changing any of them changes every hash, and the results then no
    /// longer match the game files.
    /// </summary>
    private const ulong K0 = 0xC3A5C85C97CB3127;
    private const ulong K1 = 0xB492B66FBE98F273;
    private const ulong K2 = 0x9AE16A3B2F90404F;
    private const ulong K3 = 0xC949D7C7509E6557;
    private const ulong KMul = 0x9DDFEA08EB382D69;

    /// <summary>
    /// Hashes the UTF-8 bytes of the text, with no terminating zero.
    /// </summary>
    public static ulong CityHash64(string text) => CityHash64(Encoding.UTF8.GetBytes(text));

    private static ulong CityHash64(ReadOnlySpan<byte> s)
    {
        var n = (ulong)s.Length;
        if (n <= 32)
            return n <= 16 ? HashLen0To16(s) : HashLen17To32(s);
        if (n <= 64)
            return HashLen33To64(s);

        // The last 64 bytes are read before the loop, so the loop only has to cover the whole
        // blocks ahead of them.
        var x = F64(s, s.Length - 40);
        var y = F64(s, s.Length - 16) + F64(s, s.Length - 56);
        var z = H16(F64(s, s.Length - 48) + n, F64(s, s.Length - 24));
        var (v1, v2) = Weak32(s, s.Length - 64, n, z);
        var (w1, w2) = Weak32(s, s.Length - 32, y + K1, x);
        x = x * K1 + F64(s, 0);

        // Bytes covered by the loop, the largest multiple of 64 below n: n=100 gives 64 (one
        // pass), n=128 gives 64, n=129 gives 128 (two passes). Since n > 64 here, it is at least
        // 64, so the do-while always runs.
        var length = (s.Length - 1) & ~63;
        var p = 0;
        do
        {
            // The order of the updates below matters: (v1, v2) uses the new x, (w1, w2) uses the
            // new z and the old w2, and x and z swap last.
            x = Rot(x + y + v1 + F64(s, p + 8), 37) * K1;
            y = Rot(y + v2 + F64(s, p + 48), 42) * K1;
            x ^= w2;
            y += v1 + F64(s, p + 40);
            z = Rot(z + w1, 33) * K1;
            (v1, v2) = Weak32(s, p, v2 * K1, x + w1);
            (w1, w2) = Weak32(s, p + 32, z + w2, y + F64(s, p + 16));
            (z, x) = (x, z);
            p += 64;
            length -= 64;
        } while (length != 0);

        return H16(H16(v1, w1) + ShiftMix(y) * K1 + z, H16(v2, w2) + x);
    }

    private static ulong HashLen0To16(ReadOnlySpan<byte> s)
    {
        var n = (ulong)s.Length;
        if (n > 8)
        {
            var a = F64(s, 0);
            var b = F64(s, s.Length - 8);
            // n is 9 to 16 here, so the rotation is never by zero.
            return H16(a, Rot(b + n, (int)n)) ^ b;
        }

        if (n >= 4)
        {
            ulong a = F32(s, 0);
            return H16(n + (a << 3), F32(s, s.Length - 4));
        }

        if (n > 0)
        {
            ulong a = s[0];
            // Middle byte; for n=1 all three reads hit the same byte.
            ulong b = s[s.Length >> 1];
            ulong c = s[s.Length - 1];
            var y = a + (b << 8);
            var z = n + (c << 2);
            return ShiftMix((y * K2) ^ (z * K3)) * K2;
        }

        return K2;
    }

    private static ulong HashLen17To32(ReadOnlySpan<byte> s)
    {
        var n = (ulong)s.Length;
        var a = F64(s, 0) * K1;
        var b = F64(s, 8);
        var c = F64(s, s.Length - 8) * K2;
        var d = F64(s, s.Length - 16) * K0;
        return H16(Rot(a - b, 43) + Rot(c, 30) + d, a + Rot(b ^ K3, 20) - c + n);
    }

    private static ulong HashLen33To64(ReadOnlySpan<byte> s)
    {
        var n = (ulong)s.Length;
        var z = F64(s, 24);
        var a = F64(s, 0) + (n + F64(s, s.Length - 16)) * K0;
        var b = Rot(a + z, 52);
        var c = Rot(a, 37);
        a += F64(s, 8);
        c += Rot(a, 7);
        a += F64(s, 16);
        var vf = a + z;
        var vs = b + Rot(a, 31) + c;

        a = F64(s, 16) + F64(s, s.Length - 32);
        z = F64(s, s.Length - 8);
        b = Rot(a + z, 52);
        c = Rot(a, 37);
        a += F64(s, s.Length - 24);
        c += Rot(a, 7);
        a += F64(s, s.Length - 16);
        var wf = a + z;
        var ws = b + Rot(a, 31) + c;

        var r = ShiftMix((vf + ws) * K2 + (wf + vs) * K0);
        return ShiftMix(r * K0 + vs) * K2;
    }

    /// <summary>
    /// The 16-byte result of 32 bytes at p and two seeds, as the pair (first, second).
    /// </summary>
    private static (ulong, ulong) Weak32(ReadOnlySpan<byte> s, int p, ulong s1, ulong s2)
    {
        var q0 = F64(s, p);
        var q1 = F64(s, p + 8);
        var q2 = F64(s, p + 16);
        var q3 = F64(s, p + 24);
        var a = s1 + q0;
        var b = Rot(s2 + a + q3, 21);
        var c = a;
        a += q1;
        a += q2;
        b += Rot(a, 44);
        return (a + q3, b + c);
    }

    private static ulong H16(ulong u, ulong v)
    {
        var a = (u ^ v) * KMul;
        a ^= a >> 47;
        var b = (v ^ a) * KMul;
        b ^= b >> 47;
        return b * KMul;
    }

    private static ulong ShiftMix(ulong v) => v ^ (v >> 47);

    /// <summary>
    /// A right rotation; rotating left gives different hashes.
    /// </summary>
    private static ulong Rot(ulong v, int r) => BitOperations.RotateRight(v, r);

    /// <summary>
    /// Little-endian on every platform, so hashes agree across machines.
    /// </summary>
    private static ulong F64(ReadOnlySpan<byte> s, int p) => BinaryPrimitives.ReadUInt64LittleEndian(s.Slice(p));

    private static uint F32(ReadOnlySpan<byte> s, int p) => BinaryPrimitives.ReadUInt32LittleEndian(s.Slice(p));
}
