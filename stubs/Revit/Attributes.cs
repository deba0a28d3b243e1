// Stand-in for Revit's API: the attributes an add-in puts on its application and command classes.
using System;

namespace Autodesk.Revit.Attributes
{
   public enum TransactionMode { Manual, ReadOnly }

   public enum RegenerationOption { Manual }

   [AttributeUsage(AttributeTargets.Class)]
   public class TransactionAttribute : Attribute
   {
      public TransactionAttribute(TransactionMode mode) { Mode = mode; }
      public TransactionMode Mode { get; }
   }

   [AttributeUsage(AttributeTargets.Class)]
   public class RegenerationAttribute : Attribute
   {
      public RegenerationAttribute(RegenerationOption option) { Option = option; }
      public RegenerationOption Option { get; }
   }
}

namespace Autodesk.Revit.Exceptions
{
   /// <summary>Thrown by a pick the user cancels.</summary>
   public class OperationCanceledException : System.OperationCanceledException
   {
      public OperationCanceledException(string message) : base(message) { }
   }

   /// <summary>Thrown when a document is changed outside an open transaction.</summary>
   public class ModificationOutsideTransactionException : InvalidOperationException
   {
      public ModificationOutsideTransactionException(string message) : base(message) { }
   }
}
