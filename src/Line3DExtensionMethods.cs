/*
 * Tests whether a point set is collinear within a tolerance and, if it is, returns two distinct
 * points that define the line. GetTwoDifferentPoints takes the first point and the first later
 * point farther away than the tolerance; GetLinePoints builds a Line3D through them and checks
 * every point's distance to that line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Spatial.Euclidean;

namespace BaseMath
{
    public static class Line3DExtensionMethods
    {
        public static ICollection<Point3D> GetLinePoints(ICollection<Point3D> _points, double _tolerance = MathCommon.NearPointTolerance)
        {
            // Null covers too few points, all points coincident, or any point off the line.
            if (_points == null || _points.Count < 2) return null;
            Point3D? pt0 = null; Point3D? pt1 = null;
            if (!GetTwoDifferentPoints(_points, out pt0, out pt1, _tolerance)) return null;
            Line3D line;
            if (pt0.HasValue && pt1.HasValue)
                line = new Line3D(pt0.Value, pt1.Value);
            else return null;
            foreach (var point in _points)
            {
                // Passing false means the infinite line is used, so points beyond the two chosen
                // ones still count as on it.
                var pt = line.ClosestPointTo(point, false);
                if (point.DistanceTo(pt) > _tolerance)
                {
                    return null;
                }
            }
            return new List<Point3D>() { pt0.Value, pt1.Value };
        }
        internal static bool GetTwoDifferentPoints(ICollection<Point3D> _points, out Point3D? _pt0, out Point3D? _pt1, double _tolerance = MathCommon.NearPointTolerance)
        {
            _pt0 = null;
            _pt1 = null;
            if (_points != null && _points.Count < 2) return false;
            var pt0 = _points.FirstOrDefault();
            Point3D? pt1 = null;
            foreach (Point3D pointI in _points)
            {
                // The first point is at distance 0 from itself, so it is never picked as the
                // second.
                if (pointI.DistanceTo(pt0) > _tolerance)
                {
                    pt1 = pointI;
                    break;
                }
            }
            if (pt1.HasValue)
            {
                _pt0 = pt0;
                _pt1 = pt1;
            }
            // Returns true even when no distinct point is found; both outputs then stay null, so
            // callers check HasValue.
            return true;
        }
    }
}
