/*
 * Checks GetLinePoints, which reduces a point list to two distinct points when all of them lie on
 * one line, and null otherwise, with an optional tolerance.
 */
using System.Collections.Generic;
using MathNet.Spatial.Euclidean;
using Xunit;

namespace BaseMath.Tests
{
    public class Line3DExtensionMethodsTests
    {
        [Fact]
        public void GetLinePoints_ReturnsTwoDistinctPointsOfTheLine()
        {
            // The duplicate origin has to be passed over, so the expected pair is the origin plus
            // the first point that differs from it, not the last point.
            var points = new List<Point3D> { new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(1, 2, 3), new Point3D(2, 4, 6) };
            Assert.Equal(new[] { new Point3D(0, 0, 0), new Point3D(1, 2, 3) }, Line3DExtensionMethods.GetLinePoints(points));
        }

        [Fact]
        public void GetLinePoints_ReturnsNullForTooFewCoincidentOrOffLinePoints()
        {
            Assert.Null(Line3DExtensionMethods.GetLinePoints(null));
            Assert.Null(Line3DExtensionMethods.GetLinePoints(new List<Point3D> { new Point3D(1, 1, 1) }));
            Assert.Null(Line3DExtensionMethods.GetLinePoints(new List<Point3D> { new Point3D(1, 1, 1), new Point3D(1, 1, 1) }));
            // The third point lies 0.1 off the x axis that the first two span, so the default
            // tolerance rejects it while a tolerance of 0.2 accepts it.
            var offLine = new List<Point3D> { new Point3D(0, 0, 0), new Point3D(1, 0, 0), new Point3D(2, 0.1, 0) };
            Assert.Null(Line3DExtensionMethods.GetLinePoints(offLine));
            Assert.NotNull(Line3DExtensionMethods.GetLinePoints(offLine, 0.2));
        }
    }
}
