/*
 * Process-wide holder for one shared TpiEventServer. The first Initialise call creates it inside a
 * critical section and hooks ProcessMulticastEvent, which passes each event on to all
 * MulticastEventReceived subscribers. Each caller registers a debug flag under its user id, and
 * the server logs debug output while any registered flag is true.
 */
using Crestron.SimplSharp;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Zenvatix.SimplSharp.Zencontrol.TPI.Advanced;
using obvoBex;

namespace Zenvatix.SimplSharp.Zencontrol.TPI
{
    public static class StaticTpiEventServer
    {
        private static TpiEventServer _server;
        private static bool _initialised;
        /// <summary>
        /// Debug flags keyed by user id; the server's DebugIsOn is the OR of all the values.
        /// </summary>
        private static Dictionary<string, bool> _debugDictionary;
        private static CCriticalSection _regCriticalSection;

        private static MulticastEventDelegate _multicastEventReceived;

        static StaticTpiEventServer()
        {
            _initialised = false;
            _server = null;
            _debugDictionary = new Dictionary<string, bool>();
            _regCriticalSection = new CCriticalSection();
        }

        /// <summary>
        /// Synchronized on a static method locks on the type, so this method and the event
        /// add/remove accessors never run at the same time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void DebugIsOn(string userId, bool debugIsOn)
        {
            if (_debugDictionary.ContainsKey(userId))
            {
                _debugDictionary[userId] = debugIsOn;
            }
            else
            {
                _debugDictionary.Add(userId, debugIsOn);
            }

            // Before the server exists the flag is only stored. Initialise calls this method after
            // creating the server, so the combined value is then applied.
            if (_server != null)
            {
                // Example: flags {a: false, b: true} keep debug on; setting b to false turns it
                // off.
                _server.DebugIsOn = _debugDictionary.Values.Any(d => d);
            }
        }

        public static void Initialise(string userId, bool debugIsOn)
        {
            try
            {
                _regCriticalSection.Enter();

                // Only the first caller's debugIsOn reaches the constructor. Later callers change
                // the setting only through the DebugIsOn call below.
                if (!_initialised)
                {
                    _server = new TpiEventServer(debugIsOn);
                    _server.MulticastEventHandler += ProcessMulticastEvent;

                    _initialised = true;
                }
            }
            finally
            {
                _regCriticalSection.Leave();
            }

            // Called after leaving the critical section; this method takes the type lock itself.
            DebugIsOn(userId, debugIsOn);
        }

        public static event MulticastEventDelegate MulticastEventReceived
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _multicastEventReceived += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _multicastEventReceived -= value;
            }
        }

        private static void ProcessMulticastEvent(MulticastEvent multicastEvent)
        {
            // Passes the event as the single argument to the current subscriber list.
            SafeInvoker.Invoke(_multicastEventReceived, new object[] { multicastEvent });
        }
    }
}
