/*
 * Projections expose read-only descriptive properties and one Transform call taking a destination
 * projection and parallel coordinate arrays.
 */
using System.Collections.Generic;


namespace Proj4CSharp
{
    /// <summary>
    /// An interface for a projection (or identity for lat-long).
    /// </summary>

    public interface IProjection
    {
        string Description { get; }
        string Ellipsoid { get; }
        string InitParameter { get; }
        string Datum { get; }
        List<string> Names { get; }
        bool HasInverse { get; }
        bool IsLatLong { get; }

        /// <summary>
        /// Count and offset select a run of points within the x, y and z arrays.
        /// </summary>
        void Transform(IProjection _dst, long point_count, int point_offset, double[] x, double[] y, double[] z);
        string ToString();
    }
}
