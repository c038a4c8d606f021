/*
 * Mirrors a TOBJ texture header field by field. Sequential layout with Pack = 1 keeps the fields
 * in declared order with no padding. The byte-based enum fields take one byte each, so the struct
 * is exactly 48 bytes: five uints, one ushort, eighteen bytes and two more uints.
 */
using System.Runtime.InteropServices;

namespace ModsStudio2Library.Files.ScsMod;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TOBJHeader
{
    public uint Version;
    public uint UnInt1;
    public uint UnInt2;
    public uint UnInt3;
    public uint UnInt4;
    public ushort UnInt5;
    public byte Bias;
    public byte UnByte1;
    public TOBJTextureTypes Mapping;
    public byte UnByte2;
    public TOBJFilterTypes MagFilter;
    public TOBJFilterTypes MinFilter;
    public TOBJFilterTypes MipFilter;
    public byte UnByte3;
    public TOBJWrapMode WrapModeU;
    public TOBJWrapMode WrapModeV;
    public TOBJWrapMode WrapModeW;
    public byte IsUI;
    public byte UnByte4;
    public byte UnByte5;
    public byte UnByte6;
    public byte UnByte7;
    public byte IsNormal;
    public byte UnByte8;
    public uint PathLen;
    public uint UnInt6;
};
