/*
 * Point helpers: finds the plane nearest a point, and tests whether a point set collapses to a
 * single point within a tolerance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Spatial.Euclidean;

namespace BaseMath
{
    public static class Point3DExtensionMethods
    {
       
        public static Plane? GetClosestPlane(this Point3D _point, IEnumerable<Plane> _planes, Double _eps = Double.MaxValue)
        {
           
            Double MinDistance = Double.MaxValue;
            Plane? Result = null;
            foreach (var plane in _planes)
            {
                
                // Unsigned distance is used and there is no parallel filter, so every plane
                // competes regardless of orientation.
                Double distance = plane.AbsoluteDistanceTo(_point);
                if (distance < MinDistance)
                {
                    MinDistance = distance;
                    Result = plane;
                }
            }
            // An empty _planes leaves MinDistance at MaxValue, so null is returned even with the
            // default _eps.
            if (MinDistance < _eps)
                return Result;
            return null;
        }
        /// <summary>
        /// Returns the first point alone when every point lies within tolerance of it, and null for
        /// a null or empty set or a spread-out one.
        /// </summary>
        public static ICollection<Point3D> GetPoint(ICollection<Point3D> _points, double _tolerance = MathCommon.NearPointTolerance)
        {
            if (_points == null || _points.Count == 0)
                return null;
            Point3D myPoint = _points.FirstOrDefault();
            foreach (Point3D pointI in _points)
            {
                if ((myPoint - pointI).Length > _tolerance)
                    return null;
            }
            return new List<Point3D>() { myPoint};
        }
    }
}
