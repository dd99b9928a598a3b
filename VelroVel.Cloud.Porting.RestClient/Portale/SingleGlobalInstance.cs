/*
 * Holds a machine-wide named mutex for the lifetime of the object. The constructor waits to
 * acquire it and Dispose releases it, so only one holder at a time runs the guarded work.
 */
using System;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;

namespace VelroVel.Cloud.Porting.RestClient.Portale
{
    /// <summary>
    /// Enables mutually exclusive access to a global management.
    /// </summary>
    internal class SingleGlobalInstance : IDisposable
    {
        readonly bool _hasHandle;
        private Mutex _mutex;

        void InitMutex()
        {
            string appGuid =
                Assembly.GetExecutingAssembly().Location.Replace("\\", "");
            // The name comes from the assembly path with backslashes removed, so C:\App\x.dll
            // gives Global\{C:Appx.dll}.
            string mutexId = $"Global\\{{{appGuid}}}";
            _mutex = new Mutex(false, mutexId);

            // Lets processes under any account open and wait on the same mutex.
            var allowEveryoneRule = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), MutexRights.FullControl, AccessControlType.Allow);
            var securitySettings = new MutexSecurity();
            securitySettings.AddAccessRule(allowEveryoneRule);
            _mutex.SetAccessControl(securitySettings);
        }

        public SingleGlobalInstance(int timeOut)
        {
            InitMutex();
            try
            {
                // A negative timeout waits forever. A timeout that expires throws instead of
                // returning.
                _hasHandle = _mutex.WaitOne(timeOut < 0 ? -1 : timeOut, false);
                if (!_hasHandle)
                    throw new TimeoutException(
                      "Timeout waiting for exclusive access on SingleInstance");
            }
            catch (AbandonedMutexException)
            {
                // A mutex left by a holder that ended without releasing it is still acquired by
                // this thread.
                _hasHandle = true;
            }
        }

        public void Dispose()
        {
            if (_mutex == null) return;
            // Releases only a mutex that was actually acquired.
            if (_hasHandle)
                _mutex.ReleaseMutex();
            _mutex.Close();
        }
    }
}
