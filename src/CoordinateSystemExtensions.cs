/*
 * Helpers for MathNet.Spatial coordinate systems: builds a scaling system at the origin, and tests
 * whether two systems differ in origin or axis direction.
 */
using System;
using MathNet.Spatial.Euclidean;

namespace BaseMath
{
    public static class CoordinateSystemExtensions
    {
        public static CoordinateSystem Scaling(double _scale_coef)
        {
            // Z keeps unit length, so only X and Y are scaled.
            return new CoordinateSystem(new Point3D(0,0,0),new Vector3D(_scale_coef,0,0),
                new Vector3D(0,_scale_coef,0), new Vector3D(0,0,1));
        }
        public static bool IsRotatedOrMovedCS(CoordinateSystem _cs0, CoordinateSystem _cs1)
        {
            // A null on either side counts as unchanged.
            if (_cs0 == null || _cs1 == null) return false;
            // Axes are normalised before comparing, so a change of axis length alone is not
            // reported.
            return _cs0.Origin != _cs1.Origin ||
                   (_cs1.XAxis.Normalize() != _cs0.XAxis.Normalize()) || (_cs1.YAxis.Normalize() != _cs0.YAxis.Normalize()) ||
                   (_cs1.ZAxis.Normalize() != _cs0.ZAxis.Normalize());
        }
    }
}
