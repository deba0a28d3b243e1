// Stand-in for Revit's API: parameters, their definitions and the type ids of groups and specs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Autodesk.Revit.DB
{
   public class ForgeTypeId : IEquatable<ForgeTypeId>
   {
      public ForgeTypeId() : this("") { }
      public ForgeTypeId(string typeId) { TypeId = typeId ?? ""; }
      public string TypeId { get; }
      public bool Equals(ForgeTypeId other) => !(other is null) && other.TypeId == TypeId;
      public override bool Equals(object obj) => Equals(obj as ForgeTypeId);
      public override int GetHashCode() => TypeId.GetHashCode();
      public override string ToString() => TypeId;
      public static bool operator ==(ForgeTypeId a, ForgeTypeId b) => a is null ? b is null : a.Equals(b);
      public static bool operator !=(ForgeTypeId a, ForgeTypeId b) => !(a == b);
   }

   public static class GroupTypeId
   {
      public static ForgeTypeId Data { get; } = new ForgeTypeId("autodesk.parameter.group:data");
      public static ForgeTypeId IdentityData { get; } = new ForgeTypeId("autodesk.parameter.group:identityData");
      public static ForgeTypeId Dimensions { get; } = new ForgeTypeId("autodesk.parameter.group:geometry");
   }

   public static class SpecTypeId
   {
      public static class Boolean
      {
         public static ForgeTypeId YesNo { get; } = new ForgeTypeId("autodesk.spec:bool");
      }
   }

   public enum StorageType { None = 0, Integer = 1, Double = 2, String = 3, ElementId = 4 }

   public class Definition
   {
      private readonly ForgeTypeId group, dataType;

      internal Definition(string name, ForgeTypeId group, ForgeTypeId dataType)
      {
         Name = name;
         this.group = group ?? new ForgeTypeId("");
         this.dataType = dataType ?? new ForgeTypeId("");
      }

      public string Name { get; }
      public ForgeTypeId GetGroupTypeId() => group;
      public ForgeTypeId GetDataType() => dataType;
   }

   public class Parameter
   {
      private object value;

      /// <summary>
      /// Stand-in only: a parameter to add to an element with Element.AddParameter. A null group
      /// puts it in no group, a built-in parameter gives it Revit's label as its name.
      /// </summary>
      public Parameter(string name, StorageType storageType, object value = null, ForgeTypeId group = null,
         BuiltInParameter builtInParameter = BuiltInParameter.INVALID, ForgeTypeId dataType = null, bool isReadOnly = false)
      {
         Definition = new Definition(builtInParameter == BuiltInParameter.INVALID ? name : LabelUtils.GetLabelFor(builtInParameter), group, dataType);
         StorageType = storageType;
         BuiltInParameter = builtInParameter;
         IsReadOnly = isReadOnly;
         // Every parameter that is not built in counts as shared here, unlike Revit, where project
         // and family parameters need not be shared.
         IsShared = builtInParameter == BuiltInParameter.INVALID;
         this.value = value;
      }

      public Definition Definition { get; }
      public StorageType StorageType { get; }
      public bool IsReadOnly { get; }
      public bool IsShared { get; }
      public bool HasValue => value != null;
      public Element Element { get; internal set; }
      /// <summary>Stand-in only: the built-in parameter this one is, or INVALID.</summary>
      public BuiltInParameter BuiltInParameter { get; }

      public string AsString() => StorageType == StorageType.String ? (string)value : null;
      public double AsDouble() => StorageType == StorageType.Double && value != null ? (double)value : 0;
      public int AsInteger() => StorageType == StorageType.Integer && value != null ? (int)value : 0;
      public ElementId AsElementId() => StorageType == StorageType.ElementId ? (ElementId)value ?? ElementId.InvalidElementId : null;

      /// <summary>
      /// Numbers come out raw in the current culture, with no unit conversion or unit symbol,
      /// unlike Revit, which formats them in the document's display units, as in 150 mm.
      /// </summary>
      public string AsValueString()
      {
         switch (StorageType)
         {
            case StorageType.Double: return HasValue ? AsDouble().ToString(CultureInfo.CurrentCulture) : null;
            case StorageType.Integer: return HasValue ? AsInteger().ToString(CultureInfo.CurrentCulture) : null;
            case StorageType.ElementId: return HasValue ? AsElementId().ToString() : null;
            default: return AsString();
         }
      }

      public bool Set(string text) => Store(StorageType.String, text);
      public bool Set(double number) => Store(StorageType.Double, number);
      public bool Set(int number) => Store(StorageType.Integer, number);
      public bool Set(ElementId id) => Store(StorageType.ElementId, id);

      /// <summary>Stand-in only: the same parameter with its value, for another element.</summary>
      internal Parameter Copy() => new Parameter(Definition.Name, StorageType, value, Definition.GetGroupTypeId(), BuiltInParameter, Definition.GetDataType(), IsReadOnly);

      private bool Store(StorageType type, object newValue)
      {
         if (type != StorageType)
            return false;
         if (IsReadOnly)
            throw new InvalidOperationException("The parameter " + Definition.Name + " is read-only.");
         object old = value;
         Element?.Document?.Changed(() => value = old);
         value = newValue;
         return true;
      }
   }

   public class ParameterSet : IEnumerable
   {
      private readonly List<Parameter> parameters;
      internal ParameterSet(IEnumerable<Parameter> parameters) { this.parameters = new List<Parameter>(parameters); }
      public IEnumerator GetEnumerator() => parameters.GetEnumerator();
   }
}
