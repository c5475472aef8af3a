/*
 * Holds four per-kind orb counts, read by a zero-based kind index.
 */
namespace naichilab
{
    /// <summary>
    /// One count per orb kind.
    /// </summary>
    public class OrbNumber
    {
        public const int KindCount = 4;

        private int[] numbers;

        public OrbNumber(int orb1, int orb2, int orb3, int orb4)
        {
            this.numbers = new int[] { orb1, orb2, orb3, orb4 };
        }

        public int Get(int kind)
        {
            // Index 0 is orb1. A kind outside 0 to 3 throws IndexOutOfRangeException.
            return this.numbers[kind];
        }
    }
}
