/*
 * Orders strings and file names naturally, so that runs of digits compare by numeric value and
 * "file2" sorts before "file10". NumericComparer adapts StringLogicalComparer to the non-generic
 * IComparer for two strings or two FileInfo names. StringLogicalComparer walks both strings in
 * step and hands each pair of digit runs to CompareNum, which uses ScanNumEnd to find where a run
 * ends and where its leading zeros stop.
 */
using System.Collections;
using System.IO;

namespace VALVIDEX.Framework.Commun.Outils
{
    /// <summary>
    /// Comparateur de nom de fichiers
    /// </summary>
    public class NumericComparer : IComparer
    { 
        #region Methods

        public int Compare(object x, object y)
        {
            if (x is string && y is string)
                return StringLogicalComparer.Compare((string)x, (string)y);
            if (x is FileInfo && y is FileInfo)
                return StringLogicalComparer.Compare(((FileInfo)x).Name, ((FileInfo)y).Name);
            // Any other pair, including a string with a FileInfo or a null, yields -1 whatever the
            // argument order.
            return -1;
        }

        #endregion Methods
    }

    /// <summary>
    /// Méthode statique de comparaison de chaines de caractères
    /// </summary>
    public class StringLogicalComparer
    {
        #region Methods

        public static int Compare(string s1, string s2)
        {
            // Null sorts before everything, and the empty string sorts before any non-empty one.
            if (s1 == null && s2 == null)
                return 0;
            if (s1 == null)
                return -1;
            if (s2 == null)
                return 1;
            if (s1.Equals(string.Empty) && s2.Equals(string.Empty))
                return 0;
            if (s1.Equals(string.Empty))
                return -1;
            if (s2.Equals(string.Empty))
                return 1;

            // The first character alone decides this: a string opening with punctuation or a space
            // sorts before one opening with a letter or digit, so "_b" precedes "a".
            bool vb1 = char.IsLetterOrDigit(s1, 0);
            bool vb2 = char.IsLetterOrDigit(s2, 0);

            if (vb1 && !vb2)
                return 1;
            if (!vb1 & vb2)
                return -1;

            int pos1 = 0, pos2 = 0;
            int result = 0;

            // Both positions advance together, but CompareNum moves each to the last digit of its
            // run, so they drift apart when runs differ in length, as with "007" and "7".
            do
            {
                bool vc1 = char.IsDigit(s1, pos1);
                bool vc2 = char.IsDigit(s2, pos2);
                if (!vc1 && !vc2)
                {
                    bool vl1 = char.IsLetter(s1, pos1);
                    bool vl2 = char.IsLetter(s2, pos2);
                    // Two letters compare case-insensitively and two symbols by character code. A
                    // symbol sorts before a letter, and a digit sorts before any non-digit.
                    if ((vl1 & vl2) || (!vl1 && !vl2))
                    {
                        if ((vl1 & vl2))
                            result = char.ToLower(s1[pos1]).CompareTo(char.ToLower(s2[pos2]));
                        else
                            result = s1[pos1].CompareTo(s2[pos2]);
                        if (result != 0)
                            return result;
                    }
                    else if (!vl1 & vl2)
                        return -1;
                    else if (vl1 && !vl2)
                        return 1;
                }
                else if (vc1 & vc2)
                {
                    result = CompareNum(s1, ref pos1, s2, ref pos2);
                    if (result != 0)
                        return result;
                }
                else if (vc1)
                    return -1;
                else if (vc2)
                    return 1;

                pos1++;
                pos2++;
                // The string that runs out first sorts first. If s2 ends while s1 still has
                // characters, the loop exits and s1 sorts after.
                if (pos1 >= s1.Length && pos2 >= s2.Length)
                    return 0;
                else if (pos1 >= s1.Length)
                    return -1;
            }
            while (pos2 < s2.Length);

            return 1;
        }

        /// <summary>
        /// Comparaison de nombres entiers
        /// </summary>
        private static int CompareNum(string s1, ref int i1, string s2, ref int i2)
        {
            int nzStart1 = i1, nzStart2 = i2;
            int end1 = i1, end2 = i2;
            ScanNumEnd(s1, i1, ref end1, ref nzStart1);
            ScanNumEnd(s2, i2, ref end2, ref nzStart2);
            int start1 = i1; i1 = end1 - 1;
            int start2 = i2; i2 = end2 - 1;
            int nzLength1 = end1 - nzStart1;
            int nzLength2 = end2 - nzStart2;
            // Fewer significant digits means a smaller number: "0009" against "12" gives 1 against
            // 2 and returns -1 without reading any digits.
            if (nzLength1 < nzLength2)
                return -1;
            if (nzLength1 > nzLength2)
                return 1;
            int lenSpace;
            for (int i = nzStart1, j = nzStart2; i <= i1; i++, j++)
            {
                int result = s1[i].CompareTo(s2[j]);
                if (result != 0)
                    return result;
            }
            // Equal values are split by total run length, with more leading zeros first: "007"
            // against "7" gives 3 against 1 and returns -1.
            lenSpace = end1 - start1;
            int lenSpace2 = end2 - start2;
            if (lenSpace == lenSpace2)
                return 0;
            if (lenSpace > lenSpace2)
                return -1;
            return 1;
        }

        /// <summary>
        /// Recherche la fin du nombre et le début de ses chiffres significatifs (après les 0 placés devant).
        /// </summary>
        private static void ScanNumEnd(string s, int start, ref int end, ref int nzStart)
        {
            nzStart = start;
            end = start;
            bool countZeros = true;
            // For "0012x" starting at 0, nzStart ends at 2 and end ends at 4. The break stops
            // IsDigit from reading past the string's end.
            while (char.IsDigit(s, end))
            {
                if (countZeros && s[end].Equals('0'))
                    nzStart++;
                else
                    countZeros = false;
                end++;
                if (end >= s.Length)
                    break;
            }
        }
        #endregion Methods
    }
}
