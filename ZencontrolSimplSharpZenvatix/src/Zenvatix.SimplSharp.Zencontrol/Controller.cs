/*
 * Manages one Zencontrol controller connection. Light and group objects are adopted into an
 * address-keyed table, and their commands, like the controller's own queries, become
 * sequence-numbered TPI requests on a bounded queue that a background loop hands to the request
 * server. Commands that expect a reply are remembered by sequence number, so OnResponse can match
 * a reply to its command and then update the child or raise ProfileNumsReceived or
 * EventMsgsEnabled. Unsolicited multicast events from the static event server are filtered by the
 * normalised MAC and applied to the matching child. Dispose stops the loop and removes the event
 * subscriptions made during construction and adoption.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Crestron.SimplSharp;
using Crestron.SimplSharp.CrestronSockets;
using obvoBex;
using Zenvatix.SimplSharp.Zencontrol.Orphanages;
using Zenvatix.SimplSharp.Zencontrol.TPI;
using Zenvatix.SimplSharp.Zencontrol.TPI.Advanced;

namespace Zenvatix.SimplSharp.Zencontrol
{
    /// <summary>
    /// Main interaction with a Zencontrol system. Maintains the connection
    /// and serves as parent object for any child components (lights or groups)
    /// </summary>
    /// <remarks> Parent ID required (used for forwarding event messages)</remarks>
    public class Controller : IParent, IDisposable
    {
        #region "Private variables"

        /// <summary>
        /// Children keyed by bus address: lights use their own address, and groups use group number
        /// plus GROUP_ADDR_OFFSET (group 3 is key 67), so both kinds share one table without
        /// colliding.
        /// </summary>
        private readonly Dictionary<int, ACommandable> _allChildren = new Dictionary<int, ACommandable>();
        private bool _debugIsOn;
        private CCriticalSection _criticalSection = new CCriticalSection();
        /// <summary>
        /// Holds at most 1000 pending requests. EnqueueRequest drops and logs anything beyond that
        /// instead of blocking the caller.
        /// </summary>
        private CrestronQueue<ARequest> _qRequests = new CrestronQueue<ARequest>(1000);
        private CCriticalSection _enqueueCriticalSection = new CCriticalSection();
        private TpiRequestServer _tpiServer;
        /// <summary>
        /// Wraps from 255 back to 0 because it is a byte, so at most 256 distinct sequence numbers
        /// are in use at any time.
        /// </summary>
        private byte _seqNum;
        private bool _queueRunning;
        private LicenceChecker _zenLicence;
        /// <summary>
        /// Commands awaiting a reply, keyed by the sequence number they were sent with. Entries are
        /// added in SendBasicQuery and removed in OnResponse, always under a lock on this
        /// dictionary because the two run on different threads.
        /// </summary>
        private readonly Dictionary<byte, BasicCommandPayload> _sentCommandsNeedingReply =
            new Dictionary<byte, BasicCommandPayload>();
        /// <summary>
        /// Applied only after _macNotContainsRegex has stripped non-hex characters, so in practice
        /// this checks that exactly twelve hex digits remain.
        /// </summary>
        private readonly string _validMacRegex = "^[A-F0-9]{12}$";
        private readonly Regex _macNotContainsRegex = new Regex("[^A-F0-9]");
        private string _mac;
        private StringDelegate _profileNumsReceived;
        private EmptyDelegate _eventMsgsEnabled;

        #endregion
        #region "Constructor"

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="parentId">ID used to forward event messages to this controller</param>
        /// <param name="macAddress">MAC address of the controller (not critical, but enables validation of multicast events)</param>
        /// <param name="ipAddress">Controller/server's IP address</param>
        /// <param name="port">Controller/server's IP port</param>
        /// <param name="debugIsOn">Optional extra logging</param>
        public Controller(int parentId, string macAddress, string ipAddress, ushort port, bool debugIsOn)
        {
            // Every send, response and event path consults this checker, and with an invalid
            // licence they all silently do nothing.
            _zenLicence = new LicenceChecker("Zencontrol", "UCMZENCONTROL", "LICENCE_KEY_PLACEHOLDER", true, true);

            _debugIsOn = debugIsOn;

            ParentId = parentId.ToString();
            // Registers with the orphanage so that children created with the same parent ID can be
            // handed to Adopt.
            OrphanageHost.Orphanage.Register(this);

            _tpiServer = new TpiRequestServer(ipAddress, port, _debugIsOn);
            // Replies from the request server arrive here and are matched to pending commands by
            // sequence number.
            _tpiServer.ResponseHandler += OnResponse;
            
            //Validate the MAC address (don't care if invalid, just inform user as feedback won't work without it)
            var normalisedMac = macAddress.ToUpper();
            // Uppercasing happens first, so lowercase hex digits survive. Separators such as
            // colons or dashes are removed, and so is any letter past F, so a colon-separated
            // lowercase MAC becomes twelve uppercase digits.
            normalisedMac = _macNotContainsRegex.Replace(normalisedMac, ""); //Remove garbage chars
            // A wrong digit count does not stop construction. _mac stays null, and
            // OnMulticastEvent will then discard events that carry a MAC.
            if (Regex.IsMatch(normalisedMac, _validMacRegex))
            {
                _mac = normalisedMac;
                // Only enqueues the request. It is not sent until QueueHandler starts running a
                // few lines below.
                EnableEventMsgs();
            }
            else
            {
                DebugLog.LogError("Zencontrol/Controller", "Constructor", "Invalid MAC Address ({0}). " +
                                                    "Must only contain Hexadecimal characters. Feedback will not work until this is corrected.",
                    macAddress);
            }

//Configure the static event server (may not be necessary, but doesn't hurt)
            StaticTpiEventServer.Initialise(this.ParentId, _debugIsOn);
            // The static event server is shared. Each controller subscribes and ignores events
            // whose MAC differs from its own.
            StaticTpiEventServer.MulticastEventReceived += new MulticastEventDelegate(OnMulticastEvent);
            // Set before the handler is started so the loop condition is already true when the
            // handler first checks it.
            _queueRunning = true;
            // Runs QueueHandler on a separate thread for the lifetime of the object.
            CrestronInvoke.BeginInvoke(QueueHandler);
        }
        #endregion
        #region "Public properties"

        /// <summary>
        /// If TRUE, extra logging will occur
        /// </summary>
        public bool DebugIsOn
        {
            get { return _debugIsOn; }
            set
            {
                DebugLog.LogInfo("Zencontrol/Controller", "Debug", "Debug set to {0}", value);
                _debugIsOn = value;
                // Passes the flag to the request server and to this controller's entry in the
                // static event server, so logging changes together in all three places.
                if (_tpiServer != null) _tpiServer.DebugIsOn = value;
                StaticTpiEventServer.DebugIsOn(this.ParentId, value);
            }
        }

        /// <summary>
        /// Will raise an event when controller responds with profile numbers, happens after GetProfileNumbers is called
        /// </summary>
        public StringDelegate ProfileNumsReceived
        {
            get { return _profileNumsReceived; }
            set { _profileNumsReceived = value; }
        }

        /// <summary>
        /// Will raise an event after the controller confirms that multicast event messages are enabled
        /// </summary>
        public EmptyDelegate EventMsgsEnabled
        {
            get { return _eventMsgsEnabled; }
            set { _eventMsgsEnabled = value; }
        }

        /// <summary>
        /// Will raise an event after a child (light/group) is adopted
        /// </summary>
        public EmptyDelegate ObjectAdded { get; set; }

        #endregion
        #region "Public methods"

        /// <summary>
        /// Adopt a child controllable (light/group)
        /// </summary>
        public void Adopt(IChild orphan)
        {
            var child = orphan as ACommandable;
            // Dictionary.Add throws on a duplicate address, so a second child with the same
            // address is rejected before anything is subscribed for it.
            _allChildren.Add(child.Address, child);
            // From now on, any command the child raises is routed through SendBasicQuery and the
            // shared queue.
            child.CommandResponder += SendBasicQuery;
            // Asks the controller for the child's current state so that feedback is correct
            // straight after adoption.
            QueryChildState(child.Address);
            DebugLog.LogDebug(DebugIsOn, "Zencontrol/Controller", "Adopt", "Child adopted");
            SafeInvoker.Invoke(this.ObjectAdded);
        }

        /// <summary>
        /// Initiates a request for data on a specified address
        /// </summary>
        /// <param name="address">Light, group or colour address</param>
        private void QueryChildState(byte address)
        {
            //Always check all parameters
            var c = new BasicCommandPayload {Command = ZenCommand.DALI_QUERY_LEVEL, Address = address, NeedsResponse = true};
            // The reply is handled under DALI_QUERY_LEVEL in OnResponse, which passes the first
            // data byte to UpdateArcLevel.
            SendBasicQuery(c);
            // Addresses 0 to 63 are lights and 64 and above are groups, so only lights get the
            // colour query chain.
            if (address < Group.GROUP_ADDR_OFFSET) //Looks like we can't query groups unless we query all their lights
            {
                //Also check colour options
                var q = new BasicCommandPayload
                {
                    Command = ZenCommand.QUERY_DALI_COLOUR_FEATURES,
                    Address = address,
                    NeedsResponse = true
                };
                // The reply to this query triggers a QUERY_DALI_COLOUR request in OnResponse,
                // whose reply in turn updates the child's colour.
                SendBasicQuery(q);
            }
        }

        /// <summary>
        /// Sends a command to the controler to enable event messages
        /// </summary>
        public void EnableEventMsgs()
        {
            var q = new BasicCommandPayload
            {
                Command = ZenCommand.ENABLE_TPI_EVENT_EMIT,
                Address = 1,
                NeedsResponse = true
            };
            // NeedsResponse is set so the confirmation can raise EventMsgsEnabled. Public so it
            // can be resent after the constructor, which only calls it when the MAC is valid.
            SendBasicQuery(q);
        }

        /// <summary>
        /// Get the profile numbers
        /// </summary>
        public void GetProfileNums()
        {
            if (!_zenLicence.IsValid()) return;
            var q = new BasicCommandPayload
            {
                Command = ZenCommand.QUERY_PROFILE_NUMBERS,
                Address = 0,
                NeedsResponse = true
            };
            SendBasicQuery(q);
        }

        /// <summary>
        /// Change the profile
        /// </summary>
        /// <param name="profileNum">New profile number</param>
        public void ChangeProfile(int profileNum)
        {
            // SendBasicQuery repeats this check, so this early return only saves building the
            // payload.
            if (!_zenLicence.IsValid()) return;

            // The profile number is split big-endian across DataMid and DataLo. For example, 300
            // gives DataMid 0x01 and DataLo 0x2C, and any bits above 16 are lost.
            var q = new BasicCommandPayload
            {
                Command = ZenCommand.CHANGE_PROFILE_NUMBER,
                Address = 0,
                DataMid = (byte)(profileNum >> 8),
                DataLo = (byte) (profileNum),
                NeedsResponse = false //Doesn't really, we'll take what we get
            };
            SendBasicQuery(q);
        }


        #endregion
        #region "Queue Handler Wrapper"

        /// <summary>
        /// Obtain a lock, increment the sequence number
        /// </summary>
        /// <returns>New sequence number</returns>
        private byte NextSeqNum()
        {
            byte nextSeqNum;
            try
            {
                // Different callers, including adopted children and the response thread, can
                // request numbers concurrently, so the increment is done under a lock.
                _criticalSection.Enter();

                // Post-increment: the first request gets 0 and the stored value moves on. After
                // 255 the byte wraps to 0.
                nextSeqNum = _seqNum++;

            }
            finally
            {
                _criticalSection.Leave();
            }
            return nextSeqNum;

        }

        /// <summary>
        /// Parse the command and send it (or but it in a queue)
        /// </summary>
        private void SendBasicQuery(ACommandPayload command)
        {
            // Returns before a sequence number is used, so unlicensed calls leave no pending
            // entries.
            if (!_zenLicence.IsValid()) return;

            var sNum = NextSeqNum();

            DebugLog.LogDebug(DebugIsOn, "Zencontrol/Controller", "CreateBasicRequest", "Request {0} received for {1}",
                command.Command, command.Address);
            
            ARequest req = null;
            if (command is BasicCommandPayload)
            {
                var basic = (BasicCommandPayload) command;
                // The indexer assignment replaces any older entry still waiting under the same
                // number after a wrap. Commands without NeedsResponse are never recorded, so their
                // replies are ignored.
                if (basic.NeedsResponse) lock (_sentCommandsNeedingReply) _sentCommandsNeedingReply[sNum] = basic;
                // Only basic payloads can be matched to a reply. The colour request types below
                // are never recorded as pending.
                req = new BasicRequest(sNum, (byte)basic.Command, basic.Address, basic.DataHi, basic.DataMid, basic.DataLo);
            }
            else if (command is DaliRgbwafCommandPayload)
            {
                var rgb = (DaliRgbwafCommandPayload) command;
                req = new DaliColourRequest(sNum, rgb.Address, rgb.ArcLevel, rgb.Red, rgb.Green, rgb.Blue, rgb.White, rgb.Amber, rgb.FreeColour);
            }
            else if (command is DaliColourTempCommandPayload)
            {
                var ct = (DaliColourTempCommandPayload) command;
                req = new DaliColourRequest(sNum, ct.Address, ct.ArcLevel, ct.Kelvin);
            }

            // A payload of any other type produces no request and is silently discarded.
            if (req != null) EnqueueRequest(req);
        }

        /// <summary>
        /// Add a request to the queue. If the queue is already being processed, this doesn't matter.
        /// </summary>
        private void EnqueueRequest(ARequest request)
        {
            try
            {
                _enqueueCriticalSection.Enter();

                DebugLog.LogDebug(DebugIsOn, "Zencontrol/Controller", "EnqueueRequest",
                    "Enqueuing request");
                // Both the full check and the enqueue happen under the lock, so two threads cannot
                // both pass the check for the last free slot.
                if (_qRequests.IsFull) DebugLog.LogWarning("Zencontrol/Controller", "EnqueueRequest",
                    "Unable to add request - QUEUE OVERFLOW!");
                else _qRequests.Enqueue(request);

            }
            finally
            {
                _enqueueCriticalSection.Leave();
            }
        }

        /// <summary>
        /// Handle all requests in the queue (sent to processor via a delegate)
        /// </summary>
        private void QueueHandler(object o)
        {
            DebugLog.LogDebug(DebugIsOn, "Zencontrol/Controller", "QueueHandler", "Starting Queue Handler");
            // The flag is checked only between requests, so after Dispose clears it the loop ends
            // on its next pass.
            while (_queueRunning)
            {
                var r = _qRequests.Dequeue();
                DebugLog.LogDebug(DebugIsOn, "Zencontrol/Controller", "QueueHandler", "Dequeuing request");
                // Requests are dispatched one at a time in queue order, which serialises all
                // traffic to the controller.
                if(_tpiServer != null) _tpiServer.DispatchRequest(r);
            }
        }
        #endregion
        #region "Response Handlers"

        /// <summary>
        /// data[0] selects the colour type, and the remaining bytes are read according to that
        /// type. Other type values leave the child unchanged.
        /// </summary>
        private void UpdateChildState(ACommandable child, byte[] data)
        {
            switch (data[0])
            {
                case (byte)DaliColourType.RGBWAF:
                    //Colour type, red, green, blue, then white, amber and free colour where sent
                    var dataLength = data.Length;
                    var blue = data[3];
                    // White, amber and free colour are optional. For example, a 5-byte payload
                    // sets white and passes null for amber and free colour.
                    byte? white = (dataLength > 4) ? data[4] : (byte?) null;
                    byte? amber = (dataLength > 5) ? data[5] : (byte?) null;
                    byte? freeColour = (dataLength > 6) ? data[6] : (byte?) null;
                    child.UpdateRgbwaf(data[1], data[2], blue, white, amber, freeColour);
                    break;
                case (byte)DaliColourType.TC:
                    // The two bytes form a big-endian Kelvin value, so 0x0F and 0xA0 give 4000.
                    var cTemp = (ushort) ((data[1] << 8) + data[2]);
                    child.UpdateColourTemp(cTemp);
                    break;
            }
        }
        /// <summary>
        /// Called when a controller is a response to a command
        /// </summary>
        /// <param name="seqNum">Sequence number used to match with a command (if applicable)</param>
        /// <param name="data">Response data as number</param>
        private void OnResponse(byte seqNum, byte[] data)
        {
            if (!_zenLicence.IsValid()) return;
            BasicCommandPayload origCommand;
            lock (_sentCommandsNeedingReply)
            {
                // The entry is removed as soon as it is matched, so a repeated reply with the same
                // sequence number is ignored.
                if (_sentCommandsNeedingReply.TryGetValue(seqNum, out origCommand)) _sentCommandsNeedingReply.Remove(seqNum);
            }
            // Replies with no recorded command, such as those to ChangeProfile or to colour
            // requests, end here without effect.
            if (origCommand != null)
            {
                //Response codes from TPI Manual
                switch (origCommand.Command)
                {
                    case ZenCommand.ENABLE_TPI_EVENT_EMIT:
                        DebugLog.LogDebug(DebugIsOn, "Zencontrol/Controller", "OnResponse",
                            "TPI events confirmed as enabled on controller with ParentId {0}", this.ParentId);
                        SafeInvoker.Invoke(this.EventMsgsEnabled);
                        break;
                    case ZenCommand.QUERY_PROFILE_NUMBERS:
                        var listProfileNums = "";
                        // Reads the data as big-endian 16-bit pairs. For example, bytes 0,1,0,5
                        // give "1,5", and an empty reply gives an empty string.
                        for (var i = 0; i < data.Length - 1; i += 2)
                        {
                            int highByte = data[i];
                            int lowByte = data[i + 1];
                            var profileNum = (highByte << 8) + lowByte;
                            listProfileNums += profileNum;
                            if (i < data.Length - 2) listProfileNums += ",";
                        }

                        DebugLog.LogDebug(DebugIsOn, "Zencontrol/Controller", "OnResponse",
                            "Profile numbers are {0} on controller with ParentId {1}",
                            listProfileNums, this.ParentId);
                        SafeInvoker.Invoke(this.ProfileNumsReceived, listProfileNums.Trim());
                        break;
                    case ZenCommand.DALI_QUERY_LEVEL:
                        // The child is looked up by the address stored with the original command,
                        // because the reply itself carries only the level byte.
                        if (_allChildren.TryGetValue(origCommand.Address, out var levelChild)) levelChild.UpdateArcLevel(data[0]);
                        break;
                    case ZenCommand.QUERY_DALI_COLOUR_FEATURES:
                        var colourQuery = new BasicCommandPayload
                        {
                            Command = ZenCommand.QUERY_DALI_COLOUR,
                            Address = origCommand.Address,
                            NeedsResponse = true
                        };
                        // Chains the actual colour query. The features data in this reply is not
                        // inspected before doing so.
                        SendBasicQuery(colourQuery);
                        break;
                    case ZenCommand.QUERY_DALI_COLOUR:
                        // Uses the same decoding as the COLOUR_CHANGED multicast event, so polled
                        // and pushed colour updates reach the child the same way.
                        if (_allChildren.TryGetValue(origCommand.Address, out var c)) UpdateChildState(c, data);

                        break;
                }
            }
        }

        /// <summary>
        /// Handle a multicast event from the controller
        /// </summary>
        private void OnMulticastEvent(MulticastEvent multicastEvent)
        {
            if (!_zenLicence.IsValid())
            {
                DebugLog.LogDebug(DebugIsOn, "Zencontrol/Controller", "OnMulticastEvent",
                    "Not licenced. Event won't be processed.");
                return;
            }

            // Compared against the normalised MAC, so events only match if they also carry
            // uppercase hex without separators.
            if (multicastEvent.ControllerMac != _mac) //Ignore if it's for a different controller
            {
                DebugLog.LogDebug(DebugIsOn, "Zencontrol/Controller", "OnMulticastEvent",
                    "Event received for controller MAC {0}. Controller MAC in this program is {1}. Event won't be processed.",
                    multicastEvent.ControllerMac, _mac);
                return;
            }

            var data = multicastEvent.Data;
            switch (multicastEvent.EventType)
            {
                case TpiEventType.LEVEL_CHANGE_EVENT:
                    //Data[0] = the arc level
                    if (_allChildren.TryGetValue(multicastEvent.Target, out var child))
                    {
                        DebugLog.LogDebug(DebugIsOn, "Zencontrol/Controller", "OnMulticastEvent",
                            "Updating arc level on light at address {0} on controller {1}", multicastEvent.Target,
                            multicastEvent.ControllerMac);
                        child.UpdateArcLevel(data[0]);
                    }
                    else
                        DebugLog.LogDebug(DebugIsOn, "Zencontrol/Controller", "OnMulticastEvent",
                            "Light at address {0} not linked to controller {1} in this program",
                            multicastEvent.Target, _mac);

                    break;
                case TpiEventType.GROUP_LEVEL_CHANGE_EVENT:
                    //Data[0] = the arc level
                    var groupAddress = multicastEvent.Target + Group.GROUP_ADDR_OFFSET;
                    if (_allChildren.TryGetValue(groupAddress, out var groupChild))
                    {
                        DebugLog.LogDebug(DebugIsOn, "Zencontrol/Controller", "OnMulticastEvent",
                            "Updating arc level on group {0} on controller {1}", multicastEvent.Target,
                            multicastEvent.ControllerMac);
                        groupChild.UpdateArcLevel(data[0]);
                    }
                    else
                        DebugLog.LogDebug(DebugIsOn, "Zencontrol/Controller", "OnMulticastEvent",
                            "Group {0} not linked to controller {1} in this program",
                            multicastEvent.Target, _mac);

                    break;
                    // Only light addresses are looked up here, with no group offset applied.
                    case TpiEventType.COLOUR_CHANGED:
                        if (_allChildren.TryGetValue(multicastEvent.Target, out var colourChild))
                        {
                            DebugLog.LogDebug(DebugIsOn, "Zencontrol/Controller", "OnMulticastEvent",
                                "Updating colour on light at address {0} on controller {1}", multicastEvent.Target,
                                multicastEvent.ControllerMac);
                            UpdateChildState(colourChild, data);
                        }
                        else
                            DebugLog.LogDebug(DebugIsOn, "Zencontrol/Controller", "OnMulticastEvent",
                                "Light at address {0} not linked to controller {1} in this program",
                                multicastEvent.Target, _mac);

                        break;                
                default:
                    DebugLog.LogDebug(DebugIsOn, "Zencontrol/Controller", "OnMulticastEvent",
                        "Event type {0} not currently handled", multicastEvent.EventType);
                    break;
            }
        }
        #endregion

        public void Dispose()
        {
            //Disable processing
            if (_criticalSection != null)
            {
                _criticalSection.Dispose();
                _criticalSection = null;
            }
            
            // Clearing the flag lets QueueHandler leave its loop. The queue and critical sections
            // are disposed immediately after rather than waiting for it.
            _queueRunning = false;
            if (_qRequests != null)
            {
                _qRequests.Dispose();
                _qRequests = null;
            }

            if (_enqueueCriticalSection != null)
            {
                _enqueueCriticalSection.Dispose();
                _enqueueCriticalSection = null;
            }

            if (_tpiServer != null)
            {
                // Removing the handler before disposing the server stops late replies from
                // reaching this object.
                _tpiServer.ResponseHandler -= OnResponse;
                _tpiServer.Dispose();
                _tpiServer = null;
            }
            // Removing a newly created delegate works because delegate equality compares target
            // and method, so this removes the handler added in the constructor.
            StaticTpiEventServer.MulticastEventReceived -= new MulticastEventDelegate(OnMulticastEvent);
            if (_allChildren != null)
            {
                // Iterates over a copy of the keys. Children stay in the table, but they stop
                // sending commands through this controller.
                foreach (var childKey in _allChildren.Keys.ToList())
                {
                    if (_allChildren[childKey] == null) continue;

                    var c = _allChildren[childKey];
                    c.CommandResponder -= SendBasicQuery;
                }
            }

            if (_zenLicence != null)
            {
                _zenLicence.Dispose();
                _zenLicence = null;
            }
        }

        #region IParent Members

        /// <summary>
        /// Number of children this parent has
        /// </summary>
        public int ChildCount => _allChildren.Count;

        /// <summary>
        /// Parent ID (to enable event forwarding)
        /// </summary>
        public string ParentId { get; set; }

        #endregion
    }
}
