/*
 * Ends the program: when a WPF Application is running it asks it to shut down through Shutdown,
 * otherwise it ends the process at once with exit code 0.
 */
using System;
using XEP_AddDataCalculator.Abstract.ProcessHelp;
using System.Windows;

namespace XEP_AddDataCalculator.Concrete.ProcessHelp
{
   public class XEP_ProcessKiller : IXEP_ProcessKiller
    {
       #region IXEP_ProcessKiller
       public void Kill()
       {
           if (Application.Current != null)
           {
              Application.Current.Shutdown();
           }
           else
           {
               Environment.Exit(0);
           }
       }
       #endregion
    }
}
