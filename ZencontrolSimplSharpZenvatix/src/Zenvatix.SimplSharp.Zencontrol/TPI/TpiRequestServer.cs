/*
 * Request and reply channel to a controller over unicast UDP. DispatchRequest sends a request's
 * bytes and logs the socket result. OnDataReceived sorts each reply by its first byte. Only answer
 * replies (0xa1) that carry a payload reach ResponseHandler, together with their second byte. OK
 * and no-answer replies are only logged, and error replies are turned into text through the error
 * table and logged. Nothing here pairs a reply with the request that caused it.
 */
using Crestron.SimplSharp.CrestronSockets;
using System;
using System.Collections.Generic;
using obvoBex;
using Zenvatix.SimplSharp.Zencontrol.TPI.Advanced;

namespace Zenvatix.SimplSharp.Zencontrol.TPI
{
	public class TpiRequestServer : ATpiServer
	{
		private ResponseDelegate _responseHandler;

		/// <summary>
		/// Text for each error code in an error reply. A code missing from this table makes the
		/// lookup below throw KeyNotFoundException.
		/// </summary>
		private static Dictionary<ZenErrorCode, string> _errors = new Dictionary<ZenErrorCode, string>
			{
				{ ZenErrorCode.ERROR_CHECKSUM, "The checksum check failed." },
				{ ZenErrorCode.ERROR_SHORT_CIRCUIT, "A short on the DALI line was detected. This prevents DALI commands from being sent by the controller." },
				{ ZenErrorCode.ERROR_RECEIVE_ERROR, "A receive error occurred." },
				{ ZenErrorCode.ERROR_UNKNOWN_CMD, "The command in the request is unrecognised." },
				{ ZenErrorCode.ERROR_PAID_FEATURE, "The command requested relies on a paid feature that hasn’t been purchased or isn’t enabled." },
				{ ZenErrorCode.ERROR_INVALID_ARGS, "Invalid arguments supplied for the given command in the request." },
				{ ZenErrorCode.ERROR_CMD_REFUSED, "The command couldn’t be processed." },
				{ ZenErrorCode.ERROR_QUEUE_FAILURE, "The queue or buffer that’s required to process the command in the request is full or broken." },
				{ ZenErrorCode.ERROR_STREAMING_RESPONSE_UNAVAILABLE, "The command in the request may stream multiple responses back, but this feature isn’t available for some reason." },
				{ ZenErrorCode.ERROR_OTHER_DALI_ERROR, "The DALI related request couldn’t be processed due to an error." },
				{ ZenErrorCode.ERROR_MAX_LIMIT, "There are an insufficient number of the required resource remaining to service the request." },
				{ ZenErrorCode.ERROR_UNEXPECTED_RESULT, "An unexpected result occurred." },
				{ ZenErrorCode.ERROR_UNKNOWN_TARGET, "Device doesn’t exist." }
			};

		public TpiRequestServer(string ipAddress, ushort port, bool debugIsOn) :
			base(ipAddress, port, debugIsOn)
		{
			DebugLog.LogDebug(DebugIsOn, "Zencontrol/TpiRequestServer", "constructor", "Request Server enabled");
		}

		public ResponseDelegate ResponseHandler { get => _responseHandler; set => _responseHandler = value; }

		public void DispatchRequest(ARequest request)
		{
			DebugLog.LogDebug(DebugIsOn, "Zencontrol/TpiRequestServer", "DispatchRequest", "Dispatching {0}", BitConverter.ToString(request.Bytes));

			// The socket result is only logged; a failed send is not reported to the caller.
			SocketErrorCodes err = _server.SendData(request.Bytes, request.Bytes.Length);

			DebugLog.LogDebug(DebugIsOn, "Zencontrol/TpiRequestServer", "DispatchRequest", "Returned code - {0}", err);
		}

		protected override void OnDataReceived(UDPServer server, int bytesReceived)
		{
			try
			{
				if (bytesReceived != 0)
				{
					byte[] data = new byte[bytesReceived];

					Array.Copy(server.IncomingDataBuffer, data, bytesReceived);

					DebugLog.LogDebug(DebugIsOn, "Zencontrol/TpiRequestServer", "OnDataReceived", "Received - {0}", BitConverter.ToString(data));

					// Four is the shortest reply the cases handle: three leading bytes plus one
					// trailing byte that is left out of the payload.
					if (bytesReceived >= 4)
					{
						byte handleByte = data[0];

						// A first byte other than these four matches no case and is ignored
						// without a log entry.
						switch (handleByte)
						{
							case 0xa0:
								DebugLog.LogDebug(DebugIsOn, "Zencontrol/TpiRequestServer", "OnDataReceived", "Response - OK");
								break;
							case 0xa1:
								{
									// The payload is everything except the first three bytes and
									// the last byte. A 7-byte reply gives 3 payload bytes, copied
									// from indexes 3 to 5.
									int dataLength = data.Length - 4;
									DebugLog.LogDebug(DebugIsOn, "Zencontrol/TpiRequestServer", "OnDataReceived", "Response - ANSWER. {0} data bytes received", dataLength);

									if (dataLength > 0)
									{
										byte[] newData = new byte[dataLength];

										Array.Copy(data, 3, newData, 0, dataLength);

										// The handler receives data[1] and the payload. An answer
										// with no payload is logged but not passed on.
										SafeInvoker.Invoke(ResponseHandler, new object[] { data[1], newData });
									}
								}
								break;
							case 0xa2:
								DebugLog.LogDebug(DebugIsOn, "Zencontrol/TpiRequestServer", "OnDataReceived", "Response - NO_ANSWER");
								break;
							case 0xa3:
								{
									int dataLength = data.Length - 4;

									if (dataLength > 0)
									{
										string msg = "";

										byte[] newData = new byte[dataLength];

										Array.Copy(data, 3, newData, 0, dataLength);

										foreach (byte b in newData)
										{
											// Each payload byte is read as one error code.
											ZenErrorCode err = (ZenErrorCode)b;

											// An unknown code throws here, so this log line is
											// skipped and the catch logs "Bad packet" instead.
											msg += " " + err + " - " + _errors[err];
										}

										DebugLog.LogError("Zencontrol/TpiRequestServer", "OnDataReceived", "Response - {0}", msg);
									}
									else
									{
										DebugLog.LogError("Zencontrol/TpiRequestServer", "OnDataReceived", "Response - ERROR");
									}
								}
								break;
						}
					}
					else
					{
						DebugLog.LogWarning("Zencontrol/TpiRequestServer", "OnDataReceived", "Error with request response, less than 4 bytes received.");
					}
				}
				else
				{
					DebugLog.LogWarning("Zencontrol/TpiRequestServer", "OnDataReceived", "Error with request response, 0 bytes received.");
				}
			}
			catch (Exception e)
			{
				DebugLog.LogError("Zencontrol/TpiRequestServer", "OnDataReceived", "Bad packet received {0} - {1}", _server.IPAddressLastMessageReceivedFrom, e.Message);
			}

			// Called after every packet, including rejected ones, so listening continues.
			server.ReceiveDataAsync(OnDataReceived);
		}
	}
}
