/*
 * Resamples a row-major grayscale buffer of doubles to a new width and height by bilinear
 * interpolation and returns a new array. Each output row is computed on its own Parallel.For
 * iteration and writes only its own slice of output, so rows need no locking. Sample positions map
 * pixel centres to pixel centres, and neighbour indices are clamped to the input edges. The input
 * is not validated, so its length must be at least inputWidth * inputHeight.
 */
using System;
using System.Threading.Tasks;

namespace BaseMath
{
    public class BilinearInterpolation
    {
        public BilinearInterpolation()
        {

        }
        public double[] RescaleGrayscale(double[] input, int inputWidth, int inputHeight, int outputWidth, int outputHeight)
        {
            double[] output = new double[outputWidth * outputHeight];

            // Scale factors map an output index back to input space; for 4 -> 8 pixels xF = 0.5,
            // so x = 3 lands at (3 + 0.5) * 0.5 - 0.5 = 1.25.
            double xF = (double)inputWidth / outputWidth;
            double yF = (double)inputHeight / outputHeight;
            // Last valid indices; the newer neighbour is held at these so reads never run past a
            // row or column end.
            int xMax = inputWidth - 1;
            int yMax = inputHeight - 1;

            Parallel.For(0, outputHeight, y =>
            {
                // The +0.5 and -0.5 map pixel centres to pixel centres; for y = 0 in an upscale this
                // gives a negative yPos, which is clamped to row 0 below.
                double yPos = (y + 0.5) * yF - 0.5;
                int yOlder = (int)Math.Floor(yPos);
                int yNewer;
                if (yOlder < 0)
                {
                    // yNewerWeight stays negative here, yet the result is still row 0 exactly: the
                    // weights sum to 1 and both apply to the same row, e.g. yPos = -0.25 gives
                    // 1.25*r0 - 0.25*r0.
                    yNewer = yOlder = 0;
                }
                else
                {
                    // On the last row both neighbours coincide, so the weights collapse to that
                    // row; yOlder never passes yMax, because yPos is at most inputHeight - 0.5 -
                    // 0.5*yF.
                    yNewer = yOlder == yMax ? yOlder : yOlder + 1;
                }
                double yNewerWeight = yPos - yOlder;
                double yOlderWeight = 1d - yNewerWeight;

                int offset = outputWidth * y;
                // Row offsets are fixed for the whole output row, so only the x neighbours change
                // in the inner loop.
                int olderRowOffset = inputWidth * yOlder;
                int newerRowOffset = inputWidth * yNewer;

                for (int x = 0; x < outputWidth; x++)
                {
                    double xPos = (x + 0.5) * xF - 0.5;
                    int xOlder = (int)Math.Floor(xPos);
                    int xNewer;
                    if (xOlder < 0)
                    {
                        xNewer = xOlder = 0;
                    }
                    else
                    {
                        xNewer = xOlder == xMax ? xOlder : xOlder + 1;
                    }
                    double xNewerWeight = xPos - xOlder;
                    double xOlderWeight = 1d - xNewerWeight;

                    // Blends the two neighbours along x on each input row, then blends those two
                    // results along y.
                    output[offset + x] = (yOlderWeight * (xOlderWeight * input[olderRowOffset + xOlder] + xNewerWeight * input[olderRowOffset + xNewer]) + 
                        yNewerWeight * (xOlderWeight * input[newerRowOffset + xOlder] + xNewerWeight * input[newerRowOffset + xNewer]));
                }
            });
            return output;
        }
    }
}
