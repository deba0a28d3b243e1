// Stand-in for the licence runtime (Sp.Agent and Slps.Engine). It stands for a licence server that
// can't be had here, so it always refuses: every protected method call throws NotLicensedException.
using System;
using System.Collections.Generic;

namespace Sp.Agent.Execution
{
   public class NotLicensedException : Exception
   {
      public NotLicensedException(string message) : base(message) { }
   }
}

namespace Sp.Agent
{
   public static class SpAgent
   {
      public static AgentConfiguration Configuration { get; } = new AgentConfiguration();
      public static DistributedLicensing Distributed { get; } = new DistributedLicensing();
   }

   public class AgentConfiguration
   {
      /// <summary>There are no licence stores to prepare: this does nothing.</summary>
      public void VerifyStoresInitialized() { }
   }

   public class DistributedLicensing
   {
      /// <summary>No licence server answers, so no licence is ever acquired.</summary>
      public void Acquire(Func<ISet<string>[], IEnumerable<string>> selectFeatures) { }
   }
}

namespace Slps.Engine.Execution.Internal
{
   public static class ExecutionServices
   {
      /// <summary>Refuses every feature, as no licence is held.</summary>
      public static object ExecuteMethod(object instance, string featureId, string productId, object[] arguments, object state, object context)
      {
         throw new Sp.Agent.Execution.NotLicensedException("No licence for feature " + featureId + ".");
      }
   }
}
