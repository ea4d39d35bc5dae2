using System;
using System.Collections.Generic;

namespace PhenoToGeno_Browser
{
    /// <summary>
    /// One read as ref_seek loads it. Pos is 0-based; Sequence is '&lt;' + aligned bases + '&gt;',
    /// with Sequence[i] at view coordinate Pos + i and RefEndPos the coordinate of the '&gt;'.
    /// Insertions are kept apart in Insert_seq at offsets Insert_pos from Pos.
    /// </summary>
    public class Sequence_info
    {
        public string Chr;
        public int Pos;
        public int MPos;
        public string QName;
        public int MapQ;
        public int ISize;
        public char[] Sequence;
        public List<string> Insert_seq;
        public List<int> Insert_pos;
        public int RefEndPos;
        public int x;
        public int y;

        /// <summary>
        /// ref_seek gives every read its own Sequence and insertion lists, so a shallow copy is
        /// independent of the scratch record it is taken from.
        /// </summary>
        public Sequence_info Clone()
        {
            return (Sequence_info)MemberwiseClone();
        }

        /// <summary>
        /// A read loaded again by an overlapping window is equal to its first copy: same name,
        /// place, mate place and aligned text. Its row y may differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            Sequence_info other = obj as Sequence_info;
            return other != null && other.QName == QName && other.Chr == Chr && other.Pos == Pos && other.MPos == MPos && new string(other.Sequence) == new string(Sequence);
        }

        public override int GetHashCode()
        {
            return String.Format("{0}|{1}|{2}", QName, Chr, Pos).GetHashCode();
        }
    }
}
