/*
 * Helpers that turn a 2×n point array into float arrays and then shift or flip them.
 */
namespace LanraVia.Xy
{
    public static class DiagramExtensions
    {
        /// <summary>
        /// column indexes the first dimension, and Length/2 assumes two rows, so 0 yields all x
        /// values and 1 all y values.
        /// </summary>
        public static float[] GetColumn(this double[,] array, int column)
        {
            int count = array.Length / 2;
            float[] v = new float[count];
            for (int i = 0; i < count; i++)
            {
                v[i] = (float)array[column, i];
            }

            return v;
        }
        /// <summary>
        /// Reflects each value about y/2: with y = 200, 30 becomes 170.
        /// </summary>
        public static void Mirror(this float[] column, float y)
        {
            for (int i = 0; i < column.Length; i++)
            {
                column[i] = y - column[i];
            }
        }

        public static void Offset(this float[] column, float offset)
        {
            for (int i = 0; i < column.Length; i++)
            {
                column[i] = column[i] + offset;
            }
        }
    }
}
