using BaseMath;
using MathNet.Spatial.Euclidean;
using Xunit;

namespace BaseMath.Tests
{
    public class CoordinateSystemExtensionsTests
    {
        [Fact]
        public void Scaling_ScalesXAndYAndKeepsZ()
        {
            Assert.Equal(new Point3D(3, -6, 4), CoordinateSystemExtensions.Scaling(3).Transform(new Point3D(1, -2, 4)));
        }
    }
}
