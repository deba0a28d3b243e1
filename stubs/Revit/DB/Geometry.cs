// Stand-in for Revit's API: points, curves, solids and the geometry of elements.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
   public class XYZ
   {
      public static readonly XYZ Zero = new XYZ(0, 0, 0);

      public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }
      public double X { get; }
      public double Y { get; }
      public double Z { get; }

      public double GetLength() => Math.Sqrt(X * X + Y * Y + Z * Z);
      public double DistanceTo(XYZ other) => (this - other).GetLength();
      public double DotProduct(XYZ other) => X * other.X + Y * other.Y + Z * other.Z;
      public XYZ Normalize() { double l = GetLength(); return new XYZ(X / l, Y / l, Z / l); }
      public bool IsAlmostEqualTo(XYZ other) => DistanceTo(other) < 1e-9;

      public static XYZ operator +(XYZ a, XYZ b) => new XYZ(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
      public static XYZ operator -(XYZ a, XYZ b) => new XYZ(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
      public static XYZ operator *(XYZ a, double f) => new XYZ(a.X * f, a.Y * f, a.Z * f);
      public static XYZ operator /(XYZ a, double f) => new XYZ(a.X / f, a.Y / f, a.Z / f);
      public override string ToString() => "(" + X + ", " + Y + ", " + Z + ")";
   }

   public abstract class GeometryObject
   {
   }

   public abstract class Curve : GeometryObject
   {
      public abstract XYZ GetEndPoint(int index);
      public abstract double Length { get; }
      public abstract double Distance(XYZ point);
   }

   public class Line : Curve
   {
      private readonly XYZ start, end;

      private Line(XYZ start, XYZ end) { this.start = start; this.end = end; }

      public static Line CreateBound(XYZ start, XYZ end)
      {
         // Only points closer than 1e-9 are refused here, unlike Revit, which refuses any line
         // shorter than the application's short curve tolerance.
         if (start.IsAlmostEqualTo(end))
            throw new ArgumentException("The end points are too close.");
         return new Line(start, end);
      }

      public override XYZ GetEndPoint(int index) => index == 0 ? start : index == 1 ? end : throw new ArgumentOutOfRangeException(nameof(index));
      public override double Length => start.DistanceTo(end);
      public XYZ Direction => (end - start).Normalize();

      /// <summary>The distance from the point to the nearest point of the bounded line.</summary>
      public override double Distance(XYZ point)
      {
         double t = Math.Max(0, Math.Min(Length, (point - start).DotProduct(Direction)));
         return point.DistanceTo(start + Direction * t);
      }
   }

   public class Transform
   {
      /// <summary>Stand-in only: a move by the given vector.</summary>
      public static Transform CreateTranslation(XYZ vector) => new Transform { Origin = vector };
      public XYZ Origin { get; private set; } = XYZ.Zero;
      public XYZ OfPoint(XYZ point) => point + Origin;
   }

   /// <summary>Stand-in: a box-shaped solid between two corners.</summary>
   public class Solid : GeometryObject
   {
      private readonly XYZ min, max;

      /// <summary>Stand-in only: the box between the corners min and max.</summary>
      public Solid(XYZ min, XYZ max) { this.min = min; this.max = max; }

      public double Volume => (max.X - min.X) * (max.Y - min.Y) * (max.Z - min.Z);
      public XYZ ComputeCentroid() => (min + max) / 2;
      internal Solid Moved(Transform transform) => new Solid(transform.OfPoint(min), transform.OfPoint(max));
   }

   public class GeometryElement : GeometryObject, IEnumerable<GeometryObject>
   {
      private readonly List<GeometryObject> objects;
      internal GeometryElement(IEnumerable<GeometryObject> objects) { this.objects = new List<GeometryObject>(objects); }
      public IEnumerator<GeometryObject> GetEnumerator() => objects.GetEnumerator();
      IEnumerator IEnumerable.GetEnumerator() => objects.GetEnumerator();
   }

   public class GeometryInstance : GeometryObject
   {
      private readonly List<GeometryObject> symbolGeometry;

      /// <summary>Stand-in only: the geometry of a symbol placed with a transform.</summary>
      public GeometryInstance(IEnumerable<GeometryObject> symbolGeometry, Transform transform)
      {
         this.symbolGeometry = new List<GeometryObject>(symbolGeometry);
         Transform = transform;
      }

      public Transform Transform { get; }

      public GeometryElement GetInstanceGeometry()
      {
         List<GeometryObject> moved = new List<GeometryObject>();
         foreach (GeometryObject o in symbolGeometry)
            moved.Add(o is Solid s ? s.Moved(Transform) : o);
         return new GeometryElement(moved);
      }
   }

   public class Plane : GeometryObject
   {
   }

   public class Options
   {
   }

   public class BoundingBoxXYZ
   {
      public XYZ Min { get; set; }
      public XYZ Max { get; set; }
   }
}
