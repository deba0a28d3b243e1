// Stand-in for Revit's API: TaskDialog prints what it shows and takes the user's answers from a queue.
using System;
using System.Collections.Generic;
using System.Text;

namespace Autodesk.Revit.UI
{
   [Flags]
   public enum TaskDialogCommonButtons { None = 0, Ok = 1, Yes = 2, No = 4, Cancel = 8, Retry = 16, Close = 32 }

   public enum TaskDialogResult { None = 0, Ok = 1, Cancel = 2, Retry = 4, Yes = 6, No = 7, Close = 8, CommandLink1 = 1001, CommandLink2 = 1002, CommandLink3 = 1003, CommandLink4 = 1004 }

   public enum TaskDialogCommandLinkId { CommandLink1 = 1001, CommandLink2 = 1002, CommandLink3 = 1003, CommandLink4 = 1004 }

   public class TaskDialog
   {
      private readonly List<string> commandLinks = new List<string>();

      /// <summary>Stand-in only: the text of every dialog shown, oldest first.</summary>
      public static List<string> Shown { get; } = new List<string>();

      /// <summary>Stand-in only: the answers the user gives to dialogs that ask for a choice.
      /// An empty queue answers Cancel.</summary>
      public static Queue<TaskDialogResult> Answers { get; } = new Queue<TaskDialogResult>();

      public TaskDialog(string title) { Title = title; }
      public string Title { get; set; }
      public string MainInstruction { get; set; }
      public string MainContent { get; set; }
      public TaskDialogCommonButtons CommonButtons { get; set; }

      public void AddCommandLink(TaskDialogCommandLinkId id, string mainContent)
      {
         commandLinks.Add((int)id - 1000 + ". " + mainContent);
      }

      public TaskDialogResult Show()
      {
         StringBuilder text = new StringBuilder(Title + ": " + MainInstruction);
         if (!string.IsNullOrEmpty(MainContent))
            text.Append(Environment.NewLine + MainContent);
         foreach (string link in commandLinks)
            text.Append(Environment.NewLine + "  " + link);
         Shown.Add(text.ToString());
         Console.WriteLine("[TaskDialog] " + text);
         // Only a dialog offering more than Ok and Close reads Answers. With both Ok and Close
         // offered this returns Ok, whereas in Revit the user chooses.
         bool asks = commandLinks.Count > 0 || (CommonButtons & ~(TaskDialogCommonButtons.Ok | TaskDialogCommonButtons.Close)) != 0;
         if (!asks)
            return CommonButtons.HasFlag(TaskDialogCommonButtons.Ok) ? TaskDialogResult.Ok : TaskDialogResult.Close;
         // The queued answer is returned even when the dialog offers no such button or link.
         TaskDialogResult answer = Answers.Count > 0 ? Answers.Dequeue() : TaskDialogResult.Cancel;
         Console.WriteLine("[TaskDialog] answer: " + answer);
         return answer;
      }

      public static TaskDialogResult Show(string title, string mainInstruction)
      {
         return new TaskDialog(title) { MainInstruction = mainInstruction }.Show();
      }

      public static TaskDialogResult Show(string title, string mainInstruction, TaskDialogCommonButtons buttons)
      {
         return new TaskDialog(title) { MainInstruction = mainInstruction, CommonButtons = buttons }.Show();
      }
   }
}
