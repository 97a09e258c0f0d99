/*
 * Checks RescaleGrayscale on row-major grayscale arrays, comparing whole output arrays, with the
 * helper building a fresh BilinearInterpolation for each call.
 */
using Xunit;

namespace BaseMath.Tests
{
    public class BilinearInterpolationTests
    {
        private static double[] Rescale(double[] _input, int _inputWidth, int _inputHeight, int _outputWidth, int _outputHeight)
        {
            return new BilinearInterpolation().RescaleGrayscale(_input, _inputWidth, _inputHeight, _outputWidth, _outputHeight);
        }

        [Fact]
        public void RescaleGrayscale_MapsPixelCentresToPixelCentres()
        {
            Assert.Equal(new double[] { 0, 10, 20, 30 }, Rescale(new double[] { 0, 10, 20, 30 }, 4, 1, 4, 1));
            // Output pixel 1 has its centre at input position 0.25 between the two input centres,
            // so 0 + 0.25 × 10 = 2.5; the edge pixels are expected to hold 0 and 10.
            Assert.Equal(new double[] { 0, 2.5, 7.5, 10 }, Rescale(new double[] { 0, 10 }, 2, 1, 4, 1));
            Assert.Equal(new double[] { 0.5, 2.5, 4.5, 6.5 }, Rescale(new double[] { 0, 1, 2, 3, 4, 5, 6, 7 }, 8, 1, 4, 1));
            Assert.Equal(new double[] { 0, 2.5, 7.5, 10, 5, 7.5, 12.5, 15, 15, 17.5, 22.5, 25, 20, 22.5, 27.5, 30 },
                Rescale(new double[] { 0, 10, 20, 30 }, 2, 2, 4, 4));
        }
    }
}
