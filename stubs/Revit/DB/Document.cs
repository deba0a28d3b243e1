// Stand-in for Revit's API: an in-memory document with transactions that can be rolled back.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Exceptions;

namespace Autodesk.Revit.DB
{
   public class Document
   {
      private readonly SortedDictionary<long, Element> elements = new SortedDictionary<long, Element>();
      private readonly List<Action> undo = new List<Action>();
      private long nextId = 100000;
      internal Transaction OpenTransaction;

      /// <summary>Stand-in only: an empty document.</summary>
      public Document(string title = "Project1")
      {
         Title = title;
         Create = new Creation.Document(this);
      }

      public string Title { get; }
      public Creation.Document Create { get; }
      /// <summary>Stand-in only: the names of the committed transactions, oldest first.</summary>
      public List<string> CommittedTransactions { get; } = new List<string>();
      /// <summary>Stand-in only: how often Regenerate ran.</summary>
      public int Regenerations { get; private set; }

      /// <summary>Stand-in only: puts an element into the document outside any transaction.</summary>
      public T Add<T>(T element) where T : Element
      {
         element.Document = this;
         element.Id = new ElementId(nextId++);
         elements[element.Id.Value] = element;
         return element;
      }

      /// <summary>Stand-in only: every element, in the order of their ids.</summary>
      public IEnumerable<Element> Elements => elements.Values;

      public Element GetElement(ElementId id) => id != null && elements.TryGetValue(id.Value, out Element e) ? e : null;
      public Element GetElement(Reference reference) => GetElement(reference?.ElementId);

      public Architecture.Room GetRoomAtPoint(XYZ point) => At<Architecture.Room>(point);
      public Mechanical.Space GetSpaceAtPoint(XYZ point) => At<Mechanical.Space>(point);
      /// <summary>
      /// The phase is ignored here, so a space from any phase can be returned, unlike Revit, which
      /// looks only in the given phase.
      /// </summary>
      public Mechanical.Space GetSpaceAtPoint(XYZ point, Phase phase) => At<Mechanical.Space>(point);

      /// <summary>The first room or space whose bounding box holds the point.</summary>
      private T At<T>(XYZ point) where T : SpatialElement
      {
         // Only the bounding box is tested, unlike Revit, which tests the room's or space's own
         // volume; where boxes overlap, the element with the lowest id wins because the elements
         // are kept in id order.
         return elements.Values.OfType<T>().FirstOrDefault(e => e.BoundingBox != null
            && point.X >= e.BoundingBox.Min.X && point.X <= e.BoundingBox.Max.X
            && point.Y >= e.BoundingBox.Min.Y && point.Y <= e.BoundingBox.Max.Y
            && point.Z >= e.BoundingBox.Min.Z && point.Z <= e.BoundingBox.Max.Z);
      }

      /// <summary>
      /// Only this one element is removed and only its id is returned, unlike Revit, which also
      /// deletes the elements that depend on it and returns all of their ids.
      /// </summary>
      public ICollection<ElementId> Delete(ElementId id)
      {
         Element element = GetElement(id) ?? throw new ArgumentException("The element " + id + " is not in the document.");
         Changed(() => elements[id.Value] = element);
         elements.Remove(id.Value);
         return new List<ElementId> { id };
      }

      public ICollection<ElementId> Delete(ICollection<ElementId> ids)
      {
         return ids.SelectMany(Delete).ToList();
      }

      public void Regenerate()
      {
         Changed(() => { });
         Regenerations++;
      }

      /// <summary>Adds an element made by the API; only inside a transaction.</summary>
      internal T Created<T>(T element) where T : Element
      {
         Changed(() => elements.Remove(element.Id.Value));
         return Add(element);
      }

      /// <summary>Records how to undo a change; refuses any change outside a transaction.</summary>
      internal void Changed(Action undoChange)
      {
         if (OpenTransaction == null)
            throw new ModificationOutsideTransactionException("The document is changed outside a transaction.");
         undo.Add(undoChange);
      }

      internal void EndTransaction(bool commit)
      {
         if (commit)
            CommittedTransactions.Add(OpenTransaction.GetName());
         else
            for (int i = undo.Count - 1; i >= 0; i--)
               undo[i]();
         undo.Clear();
         OpenTransaction = null;
      }
   }

   public enum TransactionStatus { Uninitialized, Started, Committed, RolledBack, Error }

   public class Transaction : IDisposable
   {
      private readonly Document document;
      private readonly string name;

      public Transaction(Document document, string name) { this.document = document; this.name = name; }

      public string GetName() => name;
      private TransactionStatus status = TransactionStatus.Uninitialized;

      public TransactionStatus Start()
      {
         if (document.OpenTransaction != null)
            throw new InvalidOperationException("Another transaction is open.");
         document.OpenTransaction = this;
         return status = TransactionStatus.Started;
      }

      public TransactionStatus Commit()
      {
         if (status != TransactionStatus.Started)
            throw new InvalidOperationException("The transaction has not been started.");
         document.EndTransaction(true);
         return status = TransactionStatus.Committed;
      }

      public TransactionStatus RollBack()
      {
         if (status != TransactionStatus.Started)
            throw new InvalidOperationException("The transaction has not been started.");
         document.EndTransaction(false);
         return status = TransactionStatus.RolledBack;
      }

      /// <summary>A transaction still open when disposed is rolled back, as in Revit.</summary>
      public void Dispose()
      {
         if (status == TransactionStatus.Started)
            RollBack();
      }
   }

   public class Reference
   {
      public Reference(Element element) { ElementId = element.Id; }
      public ElementId ElementId { get; }
   }
}

namespace Autodesk.Revit.DB.Structure
{
   public enum StructuralType { NonStructural, Beam, Brace, Column, Footing, UnknownFraming }
}

namespace Autodesk.Revit.Creation
{
   using Autodesk.Revit.DB;
   using Autodesk.Revit.DB.Structure;

   public class Document
   {
      private readonly DB.Document document;
      internal Document(DB.Document document) { this.document = document; }

      public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, StructuralType structuralType)
      {
         if (!symbol.IsActive)
            throw new System.ArgumentException("The symbol " + symbol.Name + " is not active.");
         FamilyInstance instance = new FamilyInstance
         {
            Name = symbol.Name,
            TypeId = symbol.Id,
            Category = symbol.Category,
            Location = new LocationPoint(location),
         };
         foreach (Parameter parameter in symbol.InstanceParameters)
            instance.AddParameter(parameter.Copy());
         return document.Created(instance);
      }
   }
}
