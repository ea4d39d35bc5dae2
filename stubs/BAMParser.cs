// Stand-in for .NET Bio's BAM reader (Bio.IO.BAM), which NuGet does not serve. It holds only the
// members the browser calls: it reads a BAM file's BGZF blocks, its header's reference names and
// each alignment record, with no index file.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Bio.IO.SAM
{
    /// <summary>
    /// The FLAG bits of an alignment record, as the SAM format numbers them.
    /// </summary>
    [Flags]
    public enum SAMFlags
    {
        Paired = 0x1,
        ProperPair = 0x2,
        Unmapped = 0x4,
        MateUnmapped = 0x8,
        Reverse = 0x10,
        MateReverse = 0x20,
        FirstInPair = 0x40,
        SecondInPair = 0x80,
        Secondary = 0x100,
        QCFail = 0x200,
        Duplicate = 0x400,
        Supplementary = 0x800
    }

    public class SAMAlignedSequence
    {
        public SAMFlags Flag;
        public string RName;
        /// <summary>
        /// 1-based leftmost mapped position, as in SAM text; MPos likewise for the mate.
        /// </summary>
        public int Pos;
        public int MPos;
        public string QName;
        public int MapQ;
        public int ISize;
        public string CIGAR;
        /// <summary>
        /// Each entry here holds the read's bases as ASCII letters, one per byte; in .NET Bio an
        /// aligned sequence's Sequences list holds ISequence objects instead.
        /// </summary>
        public List<byte[]> Sequences = new List<byte[]>();
    }

    public class SequenceAlignmentMap
    {
        public List<SAMAlignedSequence> QuerySequences = new List<SAMAlignedSequence>();
    }
}

namespace Bio.IO.BAM
{
    using Bio.IO.SAM;

    public class BAMParser
    {
        /// <summary>
        /// Reads every record of the file and keeps those on reference name whose aligned span
        /// overlaps start .. end (1-based, inclusive).
        /// </summary>
        internal SequenceAlignmentMap Parse(string file, string name, int start, int end)
        {
            SequenceAlignmentMap map = new SequenceAlignmentMap();
            using (BinaryReader reader = new BinaryReader(new BgzfStream(File.OpenRead(file))))
            {
                if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "BAM\u0001")
                    throw new InvalidDataException(file + " is not a BAM file");
                // The header text is read past and kept nowhere, so the returned map carries query
                // sequences only; .NET Bio's SequenceAlignmentMap also holds the parsed header, in
                // its Header property.
                reader.ReadBytes(reader.ReadInt32());
                string[] names = new string[reader.ReadInt32()];
                for (int i = 0; i < names.Length; i++)
                {
                    names[i] = Encoding.ASCII.GetString(reader.ReadBytes(reader.ReadInt32())).TrimEnd('\0');
                    reader.ReadInt32();
                }

                byte[] size;
                while ((size = reader.ReadBytes(4)).Length == 4)
                {
                    BinaryReader record = new BinaryReader(new MemoryStream(reader.ReadBytes(BitConverter.ToInt32(size, 0))));
                    int refID = record.ReadInt32();
                    int pos = record.ReadInt32();
                    int l_read_name = record.ReadByte();
                    int mapq = record.ReadByte();
                    record.ReadUInt16();
                    int n_cigar_op = record.ReadUInt16();
                    int flag = record.ReadUInt16();
                    int l_seq = record.ReadInt32();
                    int next_refID = record.ReadInt32();
                    int next_pos = record.ReadInt32();
                    int tlen = record.ReadInt32();
                    if (refID < 0 || names[refID] != name)
                        continue;

                    string qname = Encoding.ASCII.GetString(record.ReadBytes(l_read_name)).TrimEnd('\0');
                    StringBuilder cigar = new StringBuilder();
                    int ref_length = 0;
                    for (int i = 0; i < n_cigar_op; i++)
                    {
                        uint op = record.ReadUInt32();
                        char kind = "MIDNSHP=X"[(int)(op & 0xf)];
                        cigar.Append(op >> 4).Append(kind);
                        if ("MDN=X".IndexOf(kind) >= 0)
                            ref_length += (int)(op >> 4);
                    }
                    if (pos + 1 > end || pos + ref_length < start)
                        continue;

                    byte[] packed = record.ReadBytes((l_seq + 1) / 2);
                    byte[] bases = new byte[l_seq];
                    for (int i = 0; i < l_seq; i++)
                        bases[i] = (byte)"=ACMGRSVTWYHKDBN"[(packed[i / 2] >> (i % 2 == 0 ? 4 : 0)) & 0xf];

                    SAMAlignedSequence read = new SAMAlignedSequence();
                    read.Flag = (SAMFlags)flag;
                    read.RName = name;
                    read.Pos = pos + 1;
                    read.MPos = next_pos + 1;
                    read.QName = qname;
                    read.MapQ = mapq;
                    read.ISize = tlen;
                    read.CIGAR = n_cigar_op == 0 ? "*" : cigar.ToString();
                    read.Sequences.Add(bases);
                    map.QuerySequences.Add(read);
                }
            }
            return map;
        }
    }

    public static class BAMParserExtensions
    {
        public static SequenceAlignmentMap ParseRange(this BAMParser parser, string file, string name, int start, int end)
        {
            return parser.Parse(file, name, start, end);
        }
    }

    /// <summary>
    /// Reads a BGZF file as one stream: each block is a gzip member whose extra field gives its
    /// size, inflated in turn.
    /// </summary>
    class BgzfStream : Stream
    {
        Stream file;
        byte[] block = new byte[0];
        int offset;

        public BgzfStream(Stream file)
        {
            this.file = file;
        }

        public override int Read(byte[] buffer, int index, int count)
        {
            while (offset == block.Length)
            {
                byte[] header = new byte[18];
                if (file.Read(header, 0, 18) < 18)
                    return 0;
                // BSIZE, the block size less one, ends the 6-byte BC subfield at bytes 16 and 17.
                int bsize = BitConverter.ToUInt16(header, 16) + 1;
                byte[] data = new byte[bsize - 18];
                file.Read(data, 0, data.Length);
                int isize = BitConverter.ToInt32(data, data.Length - 4);
                block = new byte[isize];
                using (DeflateStream inflate = new DeflateStream(new MemoryStream(data, 0, data.Length - 8), CompressionMode.Decompress))
                {
                    int read = 0, n;
                    while (read < isize && (n = inflate.Read(block, read, isize - read)) > 0)
                        read += n;
                }
                offset = 0;
            }
            int copy = Math.Min(count, block.Length - offset);
            Array.Copy(block, offset, buffer, index, copy);
            offset += copy;
            return copy;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                file.Dispose();
            base.Dispose(disposing);
        }

        public override bool CanRead { get { return true; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return false; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override void Flush() { }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
        public override void Write(byte[] buffer, int index, int count) { throw new NotSupportedException(); }
    }
}
