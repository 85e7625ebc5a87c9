using System.Collections.Generic;
using System.Text;

namespace Report
{
    /// <summary>
    /// A range longer than 255 characters is never split, so it becomes a chunk of its own over the
    /// limit.
    /// </summary>
    public static class Helpers
    {
        /// <summary>  
        /// Joins ranges into comma-separated chunks of at most 255 characters.  
        /// </summary>  
        /// <param name="ranges">Input ranges.</param>  
        public static IEnumerable<string> GetChunks(IEnumerable<string> ranges)
        {
            // Room for one full chunk of 255 characters.
            StringBuilder chunk = new StringBuilder(255);
            foreach (string range in ranges)
            {
                if (chunk.Length > 0)
                {
                    // The +1 counts the comma; e.g. a chunk of 250 plus a 5-character range needs
                    // 256, so a new chunk starts.
                    if (chunk.Length + range.Length + 1 > 255)
                    {
                        yield return chunk.ToString();
                        chunk.Clear();
                    }
                    else
                    {
                        chunk.Append(",");
                    }
                }
                chunk.Append(range);
            }
            // Empty input yields no chunks at all.
            if (chunk.Length > 0)
            {
                yield return chunk.ToString();
            }
        }
    }
}
