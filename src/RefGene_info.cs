/*
 * Holds one record of public string, integer and char fields, and supports copying, ordering and
 * equality over them. Sorting uses only txStart. Equality uses name, name2, chrom and exonCount,
 * while the hash uses the first three of those. Records that sort as equal therefore need not be
 * Equal.
 */
using System;
using System.Linq;
using System.Text;

namespace PhenoToGeno_Browser
{
    public class RefGene_info : IComparable
    {
        public string name;
        public string chrom;
        public string exonStarts;
        public string exonEnds;
        public string name2;
        public string cdsStartStat;
        public string cdsEndStat;
        public string exonFrames;
        public string amino;
        public int txStart;
        public int txEnd;
        public int cdsStart;
        public int cdsEnd;
        public int exonCount;
        public int score;
        public int y;
        public char strand;

        /// <summary>
        /// Copies every field, including y. The string fields end up sharing the same immutable
        /// instances.
        /// </summary>
        public RefGene_info Clone()
        {
            RefGene_info copy = new RefGene_info();
            copy.name = name;
            copy.chrom = chrom;
            copy.strand = strand;
            copy.txStart = txStart;
            copy.txEnd = txEnd;
            copy.cdsStart = cdsStart;
            copy.cdsEnd = cdsEnd;
            copy.exonCount = exonCount;
            copy.exonStarts = exonStarts;
            copy.exonEnds = exonEnds;
            copy.score = score;
            copy.name2 = name2;
            copy.cdsStartStat = cdsStartStat;
            copy.cdsEndStat = cdsEndStat;
            copy.exonFrames = exonFrames;
            copy.amino = amino;
            copy.y = y;
            return copy;
        }

        /// <summary>
        /// Orders only by txStart: starts of 100 and 250 give -1, and equal starts give 0 whatever
        /// the other fields hold. A non-RefGene_info argument makes the cast throw.
        /// </summary>
        public int CompareTo(object o)
        {
            RefGene_info other = (RefGene_info)o;
            if (txStart > other.txStart) return 1;
            else if (txStart < other.txStart) return -1;
            else return 0;
        }

        public override bool Equals(object obj)
        {
            // A null or non-RefGene_info argument throws here instead of returning false.
            RefGene_info other = (RefGene_info)obj;
            return other.name == this.name && other.name2==this.name2  && other.chrom==this.chrom && other.exonCount == this.exonCount;
        }

        public override int GetHashCode()
        {
           // exonCount is left out of the hash; records that are equal still hash alike.
           return String.Format("{0}|{1}|{2}",this.name,this.name2,this.chrom).GetHashCode();
        }

        public override string ToString()
        {
           // Appends the fields with no separators and leaves out y. For example, txStart 1 with
           // txEnd 23 reads "123", the same as txStart 12 with txEnd 3.
           StringBuilder sb = new StringBuilder();
            sb.Append(name);
            sb.Append(chrom);
            sb.Append(strand);
            sb.Append(txStart);
            sb.Append(txEnd);
            sb.Append(cdsStart);
            sb.Append(cdsEnd);
            sb.Append(exonCount);
            sb.Append(exonStarts);
            sb.Append(exonEnds);
            sb.Append(score);
            sb.Append(name2);
            sb.Append(cdsStartStat);
            sb.Append(cdsEndStat);
            sb.Append(exonFrames);
            sb.Append(amino);
            return sb.ToString();
        }

    }
}
