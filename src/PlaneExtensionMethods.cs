/*
 * Plane queries on MathNet.Spatial types: parallel tests, picking the nearest parallel plane or
 * the nearest one ahead, containment tests for planes, lines and points, and building a plane from
 * points. Parallel filtering uses PlaneParallelTolerance on the normals. GetPlanePoints takes two
 * distinct points from Line3DExtensionMethods.GetTwoDifferentPoints, searches for a third point
 * off their line, builds the plane with GetPlane, and then checks every point against it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Spatial.Euclidean;

namespace BaseMath
{
    public static class PlaneExtensionMethods
    {
        /// <summary>
        /// Tolerance on the normals when filtering for parallel planes; it equals
        /// NearPointTolerance.
        /// </summary>
        public const double PlaneParallelTolerance = MathCommon.NearPointTolerance;
        /// <summary>
        /// Finds the plane at the smallest strictly positive signed distance, i.e. the nearest one
        /// on the normal side of the base plane. Planes at zero or negative distance are ignored.
        /// Planes not parallel to the base plane are skipped.
        /// </summary>
        public static bool GetNeighbouringPlane(this Plane _base, IEnumerable<Plane> _planes, out Plane _neighbour)
        {
            double MinDistance = Double.PositiveInfinity;
            bool Result = false;
            // When false is returned, _neighbour is a default Plane, so callers must check the
            // result.
            _neighbour = new Plane();
            foreach (var plane in _planes)
            {
                if (!IsParallel(_base, plane, PlaneParallelTolerance)) continue;
                double distance = _base.SignedDistanceTo(plane);
                if (distance > 0 && distance < MinDistance)
                {
                    _neighbour = plane;
                    MinDistance = distance;
                    Result = true;
                }
            }
            return Result;
        }
        /// <summary>
        /// Unlike GetNeighbouringPlane, distance is unsigned, so parallel planes on either side
        /// compete. With no parallel plane MinDistance stays MaxValue, and MaxValue &lt; MaxValue
        /// fails, so null is returned even with the default _eps.
        /// </summary>
        public static Plane? GetClosestPlane(this Plane _base_plane, IEnumerable<Plane> _planes, double _eps = Double.MaxValue)
        {
            double MinDistance = Double.MaxValue;
            Plane? Result = null;
            foreach (var curr_plane in _planes)
            {
                if (IsParallel(_base_plane, curr_plane, PlaneParallelTolerance))
                {
                    double distance = Math.Abs(_base_plane.SignedDistanceTo(curr_plane));
                    // The strict comparison keeps the first plane on ties.
                    if (distance < MinDistance)
                    {
                        MinDistance = distance;
                        Result = curr_plane;
                    }
                }
            }
            // A found plane is still rejected when it lies at or beyond _eps, e.g. distance 0.7
            // with _eps 0.5 gives null.
            if (MinDistance < _eps)
                return Result;
            return null;
        }
        public static bool IsParallel(this Plane _base_plane, Plane _other_plane, double _tolerance = MathCommon.NearPointTolerance)
        {
            // Only the normals are compared, so planes at any offset pass.
            return _base_plane.Normal.IsParallelTo(_other_plane.Normal, _tolerance);
        }
        public static bool LiesOnPlane(this Plane _base_plane, Plane _plane, double _tolerance = MathCommon.NearPointTolerance)
        {
            if (!IsParallel(_base_plane, _plane, _tolerance)) return false;
            // Being parallel and having the root point within tolerance means the two planes
            // coincide.
            if (Math.Abs(_base_plane.SignedDistanceTo(_plane.RootPoint)) > _tolerance) return false;
            return true;
        }
        public static bool LiesOnPlane(this Plane _base_plane, Line3D _line, double _tolerance = MathCommon.NearPointTolerance)
        {
            // Both endpoints on the plane put the whole line on it, since the plane is flat.
            if (_base_plane.AbsoluteDistanceTo(_line.EndPoint) > _tolerance ||
                _base_plane.AbsoluteDistanceTo(_line.StartPoint) > _tolerance) return false;
            return true;
        }
        public static bool LiesOnPlane(this Plane _base_plane, Point3D _point, double _tolerance = MathCommon.NearPointTolerance)
        {
            if (_base_plane.AbsoluteDistanceTo(_point) > _tolerance) return false;
            return true;
        }
        /// <summary>
        /// Returns three non-collinear points spanning the set, or null for fewer than three
        /// points, all points coincident or collinear, or any point off the plane.
        /// </summary>
        public static ICollection<Point3D> GetPlanePoints(ICollection<Point3D> _points, double _tolerance = MathCommon.NearPointTolerance)
        {
            if (_points == null || _points.Count < 3) return null;
            Point3D? pt0 = null; Point3D? pt1 = null; Point3D? pt2 = null;
            if (!Line3DExtensionMethods.GetTwoDifferentPoints(_points, out pt0, out pt1, _tolerance)) return null;
            if (!pt0.HasValue || !pt1.HasValue) return null;
            var line = new Line3D(pt0.Value, pt1.Value);
            Plane? plane = null;
            foreach (var point in _points)
            {
                var pt = line.ClosestPointTo(point, false);
                // The third point must be away from both chosen points and from the line through
                // them, so the three cannot be collinear.
                if (point.DistanceTo(pt0.Value) > _tolerance && point.DistanceTo(pt1.Value) > _tolerance && point.DistanceTo(pt) > _tolerance)
                {
                    pt2 = point;
                    break;
                }
            }
            if (pt0.HasValue && pt1.HasValue && pt2.HasValue)
                plane = GetPlane(pt0.Value, pt1.Value, pt2.Value, _tolerance);
            // If no third point was found, plane is still null here, so the result is null.
            if (!plane.HasValue) return null;
            foreach (var point in _points)
            {
                if (plane.Value.AbsoluteDistanceTo(point) > _tolerance)
                    return null;
            }
            return new List<Point3D>() { pt0.Value, pt1.Value, pt2.Value };
        }
        /// <summary>
        /// Any two points closer than the tolerance give null, as does any exception from
        /// Plane.FromPoints.
        /// </summary>
        public static Plane? GetPlane(Point3D _a, Point3D _b, Point3D _c, double _tolerance = MathCommon.NearPointTolerance)
        {
            Vector3D vector = _a - _b;
            if (vector.Length < _tolerance)
                return null;
            vector = _a - _c;
            if (vector.Length < _tolerance)
                return null;
            vector = _c - _b;
            if (vector.Length < _tolerance)
                return null;
            try
            {
                // The argument order passed here sets which way the normal points, and signed
                // distances measured from this plane depend on it.
                return Plane.FromPoints(_b, _a, _c);
            }
            catch
            {
                return null;
            }
        }
    }
}
