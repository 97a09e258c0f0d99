/*
 * Holds the default distance tolerance shared by the geometry helpers.
 */
namespace BaseMath
{
    public static class MathCommon
    {
        public const double NearPointTolerance = 1E-15;
    }
}
