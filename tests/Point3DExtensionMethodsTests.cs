/*
 * Checks the point helpers: choosing the plane closest to a point, with an optional distance
 * bound, and collapsing a list of points to one when they all coincide. The shared Planes list
 * holds two planes normal to z, at heights 5 and -1, and one plane normal to x at x = 2.
 */
using System.Collections.Generic;
using MathNet.Spatial.Euclidean;
using Xunit;

namespace BaseMath.Tests
{
    public class Point3DExtensionMethodsTests
    {
        private static readonly List<Plane> Planes = new List<Plane>
        {
            new Plane(new Point3D(0, 0, 5), UnitVector3D.ZAxis),
            new Plane(new Point3D(2, 0, 0), UnitVector3D.XAxis),
            new Plane(new Point3D(0, 0, -1), UnitVector3D.ZAxis),
        };

        [Fact]
        public void GetClosestPlane_ReturnsThePlaneNearestThePoint()
        {
            // (1.5,0,0) is 0.5 from the plane at x = 2, 1 from z = -1 and 5 from z = 5, so index 1
            // is expected.
            Assert.Equal(Planes[1], new Point3D(1.5, 0, 0).GetClosestPlane(Planes));
        }

        [Fact]
        public void GetClosestPlane_ReturnsNullWithoutPlanesOrBeyondEps()
        {
            Assert.Null(new Point3D(1.5, 0, 0).GetClosestPlane(new List<Plane>()));
            // The best distance is exactly 0.5, so eps 0.5 is expected to give null and 0.6 to
            // return the plane; a distance equal to eps is not accepted.
            Assert.Null(new Point3D(1.5, 0, 0).GetClosestPlane(Planes, 0.5));
            Assert.Equal(Planes[1], new Point3D(1.5, 0, 0).GetClosestPlane(Planes, 0.6));
        }

        [Fact]
        public void GetPoint_ReturnsThePointAllCoincideIn()
        {
            var points = new List<Point3D> { new Point3D(1, 2, 3), new Point3D(1, 2, 3) };
            // The expected result is an array holding one point, not a single Point3D.
            Assert.Equal(new[] { new Point3D(1, 2, 3) }, Point3DExtensionMethods.GetPoint(points));
        }

        [Fact]
        public void GetPoint_ReturnsNullForNoPointsOrAPointApart()
        {
            Assert.Null(Point3DExtensionMethods.GetPoint(null));
            Assert.Null(Point3DExtensionMethods.GetPoint(new List<Point3D>()));
            // The two points differ by 0.01 in z, which the default tolerance rejects and a
            // tolerance of 0.1 accepts.
            var points = new List<Point3D> { new Point3D(1, 2, 3), new Point3D(1, 2, 3.01) };
            Assert.Null(Point3DExtensionMethods.GetPoint(points));
            Assert.NotNull(Point3DExtensionMethods.GetPoint(points, 0.1));
        }
    }
}
