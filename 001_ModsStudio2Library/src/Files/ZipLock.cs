using System;
using System.IO;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Files
{
    /// <summary>
    /// This class contains all methods needed to lock 
    /// or unlock mods to prevent modification of created mods
    /// </summary>
    public static class ZipLock
    {
        /// <summary>
        /// Locks a mod archive (*.zip) to prevent modification and/or extraction.
        /// It sets encryption headers on all files which results in a more 
        /// binary-like zip archive which can't be opened by using archive managers.
        /// The mod however can be loaded correctly by Euro Truck Simulator 2.
        /// </summary>
        /// <param name="FileName">File name of the archive file (ends with .zip)</param>
        public static void LockMod(string FileName)
        {
            // Failures are only logged, so the archive may be left with some headers flagged and
            // others not.
            try
            {
                // Open Zip file for read and write
                using (FileStream _FileStream = new FileStream(FileName, FileMode.Open, FileAccess.ReadWrite))
                {
                    // Both the reader and the writer wrap the same stream, so every read and write
                    // moves one shared position.
                    using (BinaryWriter _BinaryWriter = new BinaryWriter(_FileStream))
                    {
                        using (BinaryReader _BinaryReader = new BinaryReader(_FileStream))
                        {
                            // Because a zip archive can store multiple files and each file has its own header
                            // we have to check until end of stream is reached. Note that if all entries 
                            // are removed the zip archive is broken and can no longer be loaded
                            while (_FileStream.Position < _FileStream.Length - 4)
                            {
                                // Read the header descriptor which tells us the type of 
                                // header we want to modify (local file entry, central directory entry)
                                ZipFileRecord zipFileRecord = new ZipFileRecord();
                                // A signature that is neither a local nor a central header, such
                                // as the end-of-central-directory record, is skipped with only
                                // these 4 bytes consumed, and scanning goes on from the following
                                // byte.
                                zipFileRecord.frSignature = _BinaryReader.ReadBytes(4);

                                // Modify local file entry
                                if (BitConverter.ToUInt32(zipFileRecord.frSignature, 0) == 0x04034B50)
                                {
                                    zipFileRecord.frVersion = _BinaryReader.ReadUInt16();
                                    zipFileRecord.frFlags = _BinaryReader.ReadUInt16();

                                    //move back to update flags
                                    _BinaryReader.BaseStream.Seek(-2, SeekOrigin.Current);

                                    //set encryption flag
                                    zipFileRecord.frFlags |= (1 << 0);
                                    // The flags are written over their own 2 bytes, which leaves
                                    // the position just after them and keeps the following reads
                                    // aligned.
                                    _BinaryWriter.Write(zipFileRecord.frFlags);

                                    // read needed data from local file header which we need to get next entry
                                    zipFileRecord.frCompression = (COMPTYPE)_BinaryReader.ReadUInt16();
                                    zipFileRecord.frFileTime = _BinaryReader.ReadInt16();
                                    zipFileRecord.frFileDate = _BinaryReader.ReadInt16();
                                    zipFileRecord.frCrc = _BinaryReader.ReadUInt32();
                                    zipFileRecord.frCompressedSize = _BinaryReader.ReadUInt32();
                                    zipFileRecord.frUncompressedSize = _BinaryReader.ReadUInt32();
                                    zipFileRecord.frFileNameLength = _BinaryReader.ReadUInt16();
                                    zipFileRecord.frExtraFieldLength = _BinaryReader.ReadUInt16();
                                    // The name length counts bytes, so the name is read as
                                    // that many bytes and then decoded, which keeps the
                                    // following seek at the right offset.
                                    zipFileRecord.frFileName = System.Text.Encoding.UTF8.GetString(_BinaryReader.ReadBytes(zipFileRecord.frFileNameLength));

                                    // No need to read file comment because it is always null for local file headers

                                    //seek forward to next entry
                                    _BinaryReader.BaseStream.Seek(zipFileRecord.frCompressedSize + zipFileRecord.frExtraFieldLength, SeekOrigin.Current);
                                }
                                // Modify central directory entry
                                else if (BitConverter.ToUInt32(zipFileRecord.frSignature, 0) == 0x02014B50)
                                {
                                    // A central directory header has the same flags position
                                    // relative to the signature as a local header, 4 bytes after
                                    // it.
                                    ZipFileEntry ZipEntry = new ZipFileEntry();
                                    ZipEntry.frVersionMadeBy = _BinaryReader.ReadUInt16();
                                    ZipEntry.frVersion = _BinaryReader.ReadUInt16();
                                    ZipEntry.frFlags = _BinaryReader.ReadUInt16();

                                    //move back to update flags
                                    _BinaryReader.BaseStream.Seek(-2, SeekOrigin.Current);

                                    //set encryption flag
                                    ZipEntry.frFlags |= (1 << 0);
                                    _BinaryWriter.Write(ZipEntry.frFlags);

                                    // read needed data from central header which we need to get next entry
                                    ZipEntry.frCompression = (COMPTYPE)_BinaryReader.ReadUInt16();
                                    ZipEntry.frFileTime = _BinaryReader.ReadInt16();
                                    ZipEntry.frFileDate = _BinaryReader.ReadInt16();
                                    ZipEntry.frCrc = _BinaryReader.ReadUInt32();
                                    ZipEntry.frCompressedSize = _BinaryReader.ReadUInt32();
                                    ZipEntry.frUncompressedSize = _BinaryReader.ReadUInt32();
                                    ZipEntry.frFileNameLength = _BinaryReader.ReadUInt16();
                                    ZipEntry.frExtraFieldLength = _BinaryReader.ReadUInt16();
                                    ZipEntry.deFileCommentLength = _BinaryReader.ReadUInt16();
                                    ZipEntry.deDiskNumberStart = _BinaryReader.ReadUInt16();
                                    ZipEntry.deInternalAttributes = _BinaryReader.ReadUInt16();
                                    ZipEntry.deExternalAttributes = _BinaryReader.ReadUInt32();
                                    ZipEntry.deHeaderOffset = _BinaryReader.ReadUInt32();
                                    ZipEntry.frFileName = System.Text.Encoding.UTF8.GetString(_BinaryReader.ReadBytes(ZipEntry.frFileNameLength));

                                    // Skip extra field and file comment if we are skipping to the next header
                                    _BinaryReader.BaseStream.Seek(ZipEntry.frExtraFieldLength + ZipEntry.deFileCommentLength, SeekOrigin.Current);
                                }
                            }
                        }
                    }
                }
            }

            catch (Exception e)
            {
                // Only the message is logged; the file is otherwise left in whatever state the
                // loop reached.
                LogUtils.Write("Error while locking mod: " + e.Message);
            }
        }

        /// <summary>
        /// Unlocks a mod (sets the encryption header back to original state).
        /// Use this method with caution because it does not check if the 
        /// given file is already unlocked.
        /// </summary>
        /// <param name="FileName">File name of the archive file (ends with .zip)</param>
        public static void UnlockMod(string FileName)
        {
            // Open Zip file for read and write
            using (FileStream _FileStream = new FileStream(FileName, FileMode.Open, FileAccess.ReadWrite))
            {
                using (BinaryWriter _BinaryWriter = new BinaryWriter(_FileStream))
                {
                    using (BinaryReader _BinaryReader = new BinaryReader(_FileStream))
                    {
                        // Because a zip file can store multiple files and each file has its own header
                        // we have to check until end of stream is reached. Note that if all entries 
                        // are removed the zip file is broken and can no longer be loaded
                        while (_FileStream.Position < _FileStream.Length - 4)
                        {
                            // Read the header descriptor which tells us the type of 
                            // header we want to modify (local file entry, central directory entry)
                            ZipFileRecord zipFileRecord = new ZipFileRecord();
                            // Any other signature advances the scan by just 4 bytes.
                            zipFileRecord.frSignature = _BinaryReader.ReadBytes(4);

                            // Modify local file entry
                            if (BitConverter.ToUInt32(zipFileRecord.frSignature, 0) == 0x04034B50)
                            {
                                zipFileRecord.frVersion = _BinaryReader.ReadUInt16();
                                zipFileRecord.frFlags = _BinaryReader.ReadUInt16();

                                //move back to update flags
                                _BinaryReader.BaseStream.Seek(-2, SeekOrigin.Current);

                                //clear encryption flag
                                zipFileRecord.frFlags &= 0xFFFE;
                                // Written at the original flags position after the 2-byte seek
                                // back.
                                _BinaryWriter.Write(zipFileRecord.frFlags);

                                // read needed data from local file header which we need to get next entry
                                zipFileRecord.frCompression = (COMPTYPE)_BinaryReader.ReadUInt16();
                                zipFileRecord.frFileTime = _BinaryReader.ReadInt16();
                                zipFileRecord.frFileDate = _BinaryReader.ReadInt16();
                                zipFileRecord.frCrc = _BinaryReader.ReadUInt32();
                                zipFileRecord.frCompressedSize = _BinaryReader.ReadUInt32();
                                zipFileRecord.frUncompressedSize = _BinaryReader.ReadUInt32();
                                zipFileRecord.frFileNameLength = _BinaryReader.ReadUInt16();
                                zipFileRecord.frExtraFieldLength = _BinaryReader.ReadUInt16();
                                zipFileRecord.frFileName = System.Text.Encoding.UTF8.GetString(_BinaryReader.ReadBytes(zipFileRecord.frFileNameLength));

                                // No need to read file comment because it is always null for local file headers

                                //seek forward to next entry
                                _BinaryReader.BaseStream.Seek(zipFileRecord.frCompressedSize + zipFileRecord.frExtraFieldLength, SeekOrigin.Current);
                            }
                            // Modify central directory entry
                            else if (BitConverter.ToUInt32(zipFileRecord.frSignature, 0) == 0x02014B50)
                            {
                                ZipFileEntry ZipEntry = new ZipFileEntry();
                                ZipEntry.frVersionMadeBy = _BinaryReader.ReadUInt16();
                                ZipEntry.frVersion = _BinaryReader.ReadUInt16();
                                ZipEntry.frFlags = _BinaryReader.ReadUInt16();

                                //move back to update flags
                                _BinaryReader.BaseStream.Seek(-2, SeekOrigin.Current);

                                //clear encryption flag
                                ZipEntry.frFlags &= 0xFFFE;
                                _BinaryWriter.Write(ZipEntry.frFlags);

                                // read needed data from central header which we need to get next entry
                                ZipEntry.frCompression = (COMPTYPE)_BinaryReader.ReadUInt16();
                                ZipEntry.frFileTime = _BinaryReader.ReadInt16();
                                ZipEntry.frFileDate = _BinaryReader.ReadInt16();
                                ZipEntry.frCrc = _BinaryReader.ReadUInt32();
                                ZipEntry.frCompressedSize = _BinaryReader.ReadUInt32();
                                ZipEntry.frUncompressedSize = _BinaryReader.ReadUInt32();
                                ZipEntry.frFileNameLength = _BinaryReader.ReadUInt16();
                                ZipEntry.frExtraFieldLength = _BinaryReader.ReadUInt16();
                                ZipEntry.deFileCommentLength = _BinaryReader.ReadUInt16();
                                ZipEntry.deDiskNumberStart = _BinaryReader.ReadUInt16();
                                ZipEntry.deInternalAttributes = _BinaryReader.ReadUInt16();
                                ZipEntry.deExternalAttributes = _BinaryReader.ReadUInt32();
                                ZipEntry.deHeaderOffset = _BinaryReader.ReadUInt32();
                                ZipEntry.frFileName = System.Text.Encoding.UTF8.GetString(_BinaryReader.ReadBytes(ZipEntry.frFileNameLength));

                                // Skip extra field and file comment if we are skipping to the next header
                                _BinaryReader.BaseStream.Seek(ZipEntry.frExtraFieldLength + ZipEntry.deFileCommentLength, SeekOrigin.Current);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// This class represents a record in a zip file.
    /// </summary>
    public class ZipFileRecord
    {
        public byte[] frSignature;                  // (4 bytes) (0x04034B50)
        public ushort frVersion;                    // (2 bytes)
        public ushort frFlags;                      // (2 bytes)
        public COMPTYPE frCompression;              // (2 bytes)
        public short frFileTime;                    // (2 bytes)
        public short frFileDate;                    // (2 bytes)
        public uint frCrc;                          // (4 bytes)
        public uint frCompressedSize;               // (4 bytes)
        public uint frUncompressedSize;             // (4 bytes)
        public ushort frFileNameLength;             // (2 bytes)
        public ushort frExtraFieldLength;           // (2 bytes)
        public string frFileName;                   // (*bytes)
    }

    /// <summary>
    /// This class represents a file entry in a zip file.
    /// </summary>
    public class ZipFileEntry
    {
        public byte[] frSignature;                  // (4 bytes) (0x02014B50)
        public ushort frVersionMadeBy;              // (2 bytes)
        public ushort frVersion;                    // (2 bytes)
        public ushort frFlags;                      // (2 bytes)
        public COMPTYPE frCompression;              // (2 bytes)
        public short frFileTime;                    // (2 bytes)
        public short frFileDate;                    // (2 bytes)
        public uint frCrc;                          // (4 bytes)
        public uint frCompressedSize;               // (4 bytes)
        public uint frUncompressedSize;             // (4 bytes)
        public ushort frFileNameLength;             // (2 bytes)
        public ushort frExtraFieldLength;           // (2 bytes)  
        public ushort deFileCommentLength;          // (2 bytes)
        public ushort deDiskNumberStart;            // (2 bytes)
        public ushort deInternalAttributes;         // (2 bytes)
        public uint deExternalAttributes;           // (4 bytes)
        public uint deHeaderOffset;                 // (4 bytes)
        public string frFileName;                   // (*bytes)
    }
}
