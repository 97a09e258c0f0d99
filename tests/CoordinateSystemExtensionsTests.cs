/*
 * Checks two static helpers for CoordinateSystem: the transform returned by Scaling, and the test
 * that tells whether a second system is turned or shifted against a first.
 */
using MathNet.Spatial.Euclidean;
using Xunit;

namespace BaseMath.Tests
{
    public class CoordinateSystemExtensionsTests
    {
        [Fact]
        public void Scaling_ScalesXAndYAndKeepsZ()
        {
            // With factor 3, (1,-2,4) is expected to become (3,-6,4), so x and y are scaled while
            // z passes through unchanged.
            Assert.Equal(new Point3D(3, -6, 4), CoordinateSystemExtensions.Scaling(3).Transform(new Point3D(1, -2, 4)));
        }

        [Fact]
        public void IsRotatedOrMovedCS_TellsATurnOrAMoveFromTheSameSystem()
        {
            Point3D origin = new Point3D(0, 0, 0);
            Vector3D x = new Vector3D(1, 0, 0), y = new Vector3D(0, 1, 0), z = new Vector3D(0, 0, 1);
            CoordinateSystem cs0 = new CoordinateSystem(origin, x, y, z);
            // Axes x, z, -y are a quarter turn about x; the next cases shift the origin along x,
            // then along z, and then turn the axes about z.
            Assert.True(CoordinateSystemExtensions.IsRotatedOrMovedCS(cs0, new CoordinateSystem(origin, x, z, -y)));
            Assert.True(CoordinateSystemExtensions.IsRotatedOrMovedCS(cs0, new CoordinateSystem(new Point3D(1, 0, 0), x, y, z)));
            Assert.True(CoordinateSystemExtensions.IsRotatedOrMovedCS(cs0, new CoordinateSystem(new Point3D(0, 0, 2), x, y, z)));
            Assert.True(CoordinateSystemExtensions.IsRotatedOrMovedCS(cs0, new CoordinateSystem(origin, y, -x, z)));
            // Only an identical system, or a null on either side, is expected to give false rather
            // than throw.
            Assert.False(CoordinateSystemExtensions.IsRotatedOrMovedCS(cs0, new CoordinateSystem(origin, x, y, z)));
            Assert.False(CoordinateSystemExtensions.IsRotatedOrMovedCS(cs0, null));
            Assert.False(CoordinateSystemExtensions.IsRotatedOrMovedCS(null, cs0));
        }
    }
}
