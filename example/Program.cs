/*
 * Top-level statements build small hand-made inputs for the BaseMath image and geometry helpers
 * and write each result to the console through string interpolation. The only values shared
 * between statements are standard, floor and the planes list, which later lines reuse, so any
 * reordering must keep them declared before their first use.
 */
using System;
using System.Collections.Generic;
using BaseMath;
using MathNet.Spatial.Euclidean;

// Calls each public method of BaseMath once on small input and prints what comes back.
var image = new BilinearInterpolation().RescaleGrayscale(new double[] { 0, 10 }, 2, 1, 4, 1);
// The input is one row of two pixels, 0 and 10, widened to four; the rescaling test expects 0,
// 2.5, 7.5, 10 for this same call.
Console.WriteLine($"RescaleGrayscale 2x1 -> 4x1: {string.Join(", ", image)}");

// standard sits at the origin with the three unit axes as its x, y and z vectors.
var standard = new CoordinateSystem(new Point3D(0, 0, 0), new Vector3D(1, 0, 0), new Vector3D(0, 1, 0), new Vector3D(0, 0, 1));
var scaling = CoordinateSystemExtensions.Scaling(2);
Console.WriteLine($"Scaling(2) maps (1,1,1) to {scaling.Transform(new Point3D(1, 1, 1))}");
// moved keeps the axes of standard and only shifts the origin one unit along x, so it differs by a
// move and not a turn.
var moved = new CoordinateSystem(new Point3D(1, 0, 0), new Vector3D(1, 0, 0), new Vector3D(0, 1, 0), new Vector3D(0, 0, 1));
Console.WriteLine($"IsRotatedOrMovedCS(standard, moved): {CoordinateSystemExtensions.IsRotatedOrMovedCS(standard, moved)}");

// All three points lie on the line through the origin with direction (1,1,1).
var linePoints = new List<Point3D> { new Point3D(0, 0, 0), new Point3D(1, 1, 1), new Point3D(2, 2, 2) };
Console.WriteLine($"GetLinePoints: {string.Join(" ", Line3DExtensionMethods.GetLinePoints(linePoints))}");

var floor = new Plane(new Point3D(0, 0, 0), UnitVector3D.ZAxis);
// All three planes share the floor's normal, at heights -1, 3 and 2; index 1 is the plane at z = 3
// used by the IsParallel check below.
var planes = new List<Plane> { new Plane(new Point3D(0, 0, -1), UnitVector3D.ZAxis), new Plane(new Point3D(0, 0, 3), UnitVector3D.ZAxis),
    new Plane(new Point3D(0, 0, 2), UnitVector3D.ZAxis) };
// The bool result is dropped and only the out plane is printed; the tests expect the nearest plane
// on the normal side, which here is z = 2.
floor.GetNeighbouringPlane(planes, out Plane neighbour);
Console.WriteLine($"GetNeighbouringPlane: {neighbour}");
Console.WriteLine($"Plane GetClosestPlane: {floor.GetClosestPlane(planes)}");
Console.WriteLine($"IsParallel to the plane at z = 3: {floor.IsParallel(planes[1])}");
Console.WriteLine($"LiesOnPlane plane / line / point: {floor.LiesOnPlane(new Plane(new Point3D(5, 5, 0), UnitVector3D.ZAxis))}"
    + $" / {floor.LiesOnPlane(new Line3D(new Point3D(0, 0, 0), new Point3D(1, 2, 0)))} / {floor.LiesOnPlane(new Point3D(1, 1, 1))}");

var planePoints = new List<Point3D> { new Point3D(0, 0, 1), new Point3D(1, 0, 1), new Point3D(0, 1, 1), new Point3D(1, 1, 1) };
Console.WriteLine($"GetPlanePoints: {string.Join(" ", PlaneExtensionMethods.GetPlanePoints(planePoints))}");
Console.WriteLine($"GetPlane: {PlaneExtensionMethods.GetPlane(new Point3D(0, 0, 1), new Point3D(1, 0, 1), new Point3D(0, 1, 1))}");
// The point at z = 2.4 is 0.4 from the plane at z = 2, 0.6 from z = 3 and 3.4 from z = -1.
Console.WriteLine($"Point3D GetClosestPlane: {new Point3D(0, 0, 2.4).GetClosestPlane(planes)}");
// Both points are identical, so GetPoint should collapse them to one.
var samePoints = new List<Point3D> { new Point3D(1, 2, 3), new Point3D(1, 2, 3) };
Console.WriteLine($"GetPoint: {string.Join(" ", Point3DExtensionMethods.GetPoint(samePoints))}");
