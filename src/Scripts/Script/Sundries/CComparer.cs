/*
 * Sorts Dress items descending by level, then descending by quality within the same level; equal
 * level and quality return 0. Example: level 5 sorts before level 3.
 */
using System.Collections.Generic;
 
    public class CComparer:IComparer<Dress>
    {
        public int Compare(Dress left, Dress right)
        {
            if (left.level > right.level)
            {
                return -1;
            }
            else if (left.level == right.level)
            {
                if (left.quality > right.quality)
                {
                    return -1;
                }
                return left.quality < right.quality ? 1 : 0;
            }
            else
            {
                return 1;
            }
        }
    }
