/*
 * Counts the lines of a sequence into a local total and skips the loop when the sequence is null.
 */
using System.Collections.Generic;

namespace LanraVia.Cyterix
{
    public class HelperVecQmz
    {
        public static void DebugPrint(IEnumerable<Line> lines)
        {
            if (lines != null)
            {
                int tot = 0;
                foreach (Line line in lines)
                {
                    tot++;
                }
            }
        }
    }
}
