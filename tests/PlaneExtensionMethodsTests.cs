/*
 * Checks the plane helpers against a floor at z = 0 with normal +z, planes built at fixed heights,
 * and one tilted plane whose normal leans toward x. The cases cover the neighbour on the normal
 * side, the closest parallel plane with an optional distance bound, parallel and coplanar checks
 * for planes, lines and points, and building a plane from a point list. Each assertion pins down
 * one expected result for a case such as no match, null input or a tolerance passed in.
 */
using System.Collections.Generic;
using MathNet.Spatial.Euclidean;
using Xunit;

namespace BaseMath.Tests
{
    public class PlaneExtensionMethodsTests
    {
        private static readonly Plane Floor = new Plane(new Point3D(0, 0, 0), UnitVector3D.ZAxis);
        /// <summary>
        /// The normal (1,0,1) normalized is not parallel to z, so the parallel-only searches are
        /// expected to skip this plane.
        /// </summary>
        private static readonly Plane Tilted = new Plane(new Point3D(0, 0, 0.1), new Vector3D(1, 0, 1).Normalize());

        /// <summary>
        /// Every plane from this helper shares the floor's normal, so the planes differ only in
        /// height.
        /// </summary>
        private static Plane AtHeight(double _z)
        {
            return new Plane(new Point3D(0, 0, _z), UnitVector3D.ZAxis);
        }

        [Fact]
        public void GetNeighbouringPlane_FindsTheNearestPlaneOnTheNormalSide()
        {
            // The plane below (-0.5), the coplanar one (0) and the tilted one are expected to be
            // skipped; of 3 and 2 on the normal side, 2 is nearer.
            Assert.True(Floor.GetNeighbouringPlane(new[] { AtHeight(-0.5), Tilted, AtHeight(3), AtHeight(2), AtHeight(0) }, out Plane neighbour));
            Assert.Equal(AtHeight(2), neighbour);
        }

        [Fact]
        public void GetNeighbouringPlane_ReturnsFalseWithoutAPlaneOnTheNormalSide()
        {
            // A plane at the floor's own height is not counted as a neighbour, so false is
            // expected.
            Assert.False(Floor.GetNeighbouringPlane(new[] { AtHeight(-1), AtHeight(0) }, out _));
        }

        [Fact]
        public void GetClosestPlane_ReturnsTheNearestParallelPlane()
        {
            // AtHeight(-1) is 1 away and AtHeight(3) is 3 away, so the plane below wins: unlike
            // the neighbour search, this one ignores which side the normal points to.
            Assert.Equal(AtHeight(-1), Floor.GetClosestPlane(new[] { Tilted, AtHeight(3), AtHeight(-1) }));
        }

        [Fact]
        public void GetClosestPlane_ReturnsNullWithoutAParallelPlaneOrBeyondEps()
        {
            Assert.Null(Floor.GetClosestPlane(new[] { Tilted }));
            // The nearest plane is exactly 1 away, so eps 1 is expected to give null and 1.5 to
            // return it; a distance equal to eps is not accepted.
            Assert.Null(Floor.GetClosestPlane(new[] { AtHeight(3), AtHeight(-1) }, 1));
            Assert.Equal(AtHeight(-1), Floor.GetClosestPlane(new[] { AtHeight(3), AtHeight(-1) }, 1.5));
        }

        [Fact]
        public void IsParallel_AcceptsSameAndOppositeNormalsOnly()
        {
            Assert.True(Floor.IsParallel(AtHeight(4)));
            // The flipped normal still counts as parallel, so the direction of the normal is
            // ignored.
            Assert.True(Floor.IsParallel(new Plane(new Point3D(0, 0, 4), UnitVector3D.ZAxis.Negate())));
            Assert.False(Floor.IsParallel(new Plane(new Point3D(0, 0, 0), UnitVector3D.XAxis)));
        }

        [Fact]
        public void LiesOnPlane_TellsWhetherAPlaneALineOrAPointLiesOnThePlane()
        {
            Assert.True(Floor.LiesOnPlane(new Plane(new Point3D(3, 4, 0), UnitVector3D.ZAxis)));
            Assert.False(Floor.LiesOnPlane(AtHeight(0.5)));
            Assert.False(Floor.LiesOnPlane(new Plane(new Point3D(0, 0, 0), UnitVector3D.XAxis)));
            Assert.True(Floor.LiesOnPlane(new Line3D(new Point3D(0, 0, 0), new Point3D(1, 2, 0))));
            Assert.False(Floor.LiesOnPlane(new Line3D(new Point3D(0, 0, 0), new Point3D(1, 2, 1))));
            Assert.True(Floor.LiesOnPlane(new Point3D(5, -2, 0)));
            Assert.False(Floor.LiesOnPlane(new Point3D(5, -2, 0.1)));
        }

        [Fact]
        public void LiesOnPlane_LetsTheCallersToleranceDecideForPlanes()
        {
            // The normal leans by about 1e-4 and the origin sits 1e-7 above the floor; the
            // caller's 1e-6 accepts this plane while the default tolerance rejects it.
            var nearlyFloor = new Plane(new Point3D(0, 0, 1e-7), new Vector3D(1e-4, 0, 1).Normalize());
            Assert.True(Floor.LiesOnPlane(nearlyFloor, 1e-6));
            Assert.False(Floor.LiesOnPlane(nearlyFloor));
        }

        [Fact]
        public void GetPlanePoints_ReturnsThreePointsDefiningThePlane()
        {
            // (2,0,1) is collinear with the first two points and must be passed over, so the
            // expected result is those two plus the first point off their line, (0,1,1).
            var points = new List<Point3D> { new Point3D(0, 0, 1), new Point3D(1, 0, 1), new Point3D(2, 0, 1), new Point3D(0, 1, 1), new Point3D(1, 1, 1) };
            Assert.Equal(new[] { new Point3D(0, 0, 1), new Point3D(1, 0, 1), new Point3D(0, 1, 1) }, PlaneExtensionMethods.GetPlanePoints(points));
        }

        [Fact]
        public void GetPlanePoints_ReturnsNullForTooFewCoincidentCollinearOrOffPlanePoints()
        {
            Assert.Null(PlaneExtensionMethods.GetPlanePoints(null));
            Assert.Null(PlaneExtensionMethods.GetPlanePoints(new List<Point3D> { new Point3D(0, 0, 0), new Point3D(1, 0, 0) }));
            Assert.Null(PlaneExtensionMethods.GetPlanePoints(new List<Point3D> { new Point3D(1, 1, 1), new Point3D(1, 1, 1), new Point3D(1, 1, 1) }));
            Assert.Null(PlaneExtensionMethods.GetPlanePoints(new List<Point3D> { new Point3D(0, 0, 0), new Point3D(1, 0, 0), new Point3D(2, 0, 0) }));
            // The fourth point sits 0.1 above the plane through the first three, so only the
            // looser tolerance of 0.2 accepts the list.
            var offPlane = new List<Point3D> { new Point3D(0, 0, 0), new Point3D(1, 0, 0), new Point3D(0, 1, 0), new Point3D(1, 1, 0.1) };
            Assert.Null(PlaneExtensionMethods.GetPlanePoints(offPlane));
            Assert.NotNull(PlaneExtensionMethods.GetPlanePoints(offPlane, 0.2));
        }

        [Fact]
        public void GetPlane_ReturnsThePlaneThroughThreePoints()
        {
            Plane? plane = PlaneExtensionMethods.GetPlane(new Point3D(0, 0, 1), new Point3D(1, 0, 1), new Point3D(0, 1, 1));
            // The normal must match z and the distance to the origin must be 1, both to about 15
            // decimal places.
            Assert.True(plane.Value.Normal.IsParallelTo(UnitVector3D.ZAxis, 1e-15));
            Assert.Equal(1, plane.Value.AbsoluteDistanceTo(new Point3D(0, 0, 0)), 15);
        }

        [Fact]
        public void GetPlane_ReturnsNullForCoincidentOrCollinearPoints()
        {
            Assert.Null(PlaneExtensionMethods.GetPlane(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(0, 1, 0)));
            Assert.Null(PlaneExtensionMethods.GetPlane(new Point3D(0, 0, 0), new Point3D(1, 0, 0), new Point3D(2, 0, 0)));
        }
    }
}
