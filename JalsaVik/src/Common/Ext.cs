/*
 * Runs delegates so that any exception is written to the debug output and not passed on, then runs
 * an optional final action either way.
 */
using System;
using System.Diagnostics;

public interface IExt
{
    void Execute(Action action);
    TResult Execute<TResult>(Func<TResult> action, Action finalAction);
}

namespace JalsaVik.Common
{
    public class Ext : IExt
    {
        public void Execute(Action action)
        {
            // Wraps the void action as a Func that returns null, so both overloads share the
            // generic method. A null final action is skipped.
            Execute<object>(() => { action(); return null; }, null);
        }

        public void Execute(Action action, Action finalAction)
        {
            Execute<object>(() => { action(); return null; }, finalAction);
        }

        public TResult Execute<TResult>(Func<TResult> action, Action finalAction)
        {
            // If action throws, the caller gets default(TResult), such as 0 for int or null for a
            // reference type. A failure then looks the same as a call that returned that value.
            TResult result = default(TResult);
            try
            {
                result = action();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
            finally
            {
                if (finalAction != null)
                {
                    finalAction();
                }
            }

            return result;
        }
    }
}
