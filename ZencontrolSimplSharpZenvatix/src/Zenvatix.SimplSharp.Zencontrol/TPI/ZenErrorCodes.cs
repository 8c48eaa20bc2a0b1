namespace Zenvatix.SimplSharp.Zencontrol.TPI
{
	/// <summary>
	/// Zen32 error codes
	/// </summary>
	public enum ZenErrorCode : byte
	{
		/// <summary>
		/// 0x01 to 0x04 are link and framing faults; codes from 0xB0 up report a command-level
		/// outcome.
		/// </summary>
		ERROR_CHECKSUM = 0x01,			/* Command checksum incorrect */
		ERROR_SHORT_CIRCUIT = 0x02,		/* UART repeated TX & RX short circuit error.Made an attempt to transmit while RX asserted */
		ERROR_RECEIVE_ERROR = 0x03,		/* UART receive or framing error */
		ERROR_UNKNOWN_CMD = 0x04,		/* Unknown command. Command structure valid (checksum OK and length >= 2) but command code not recognised */
		/// <summary>
		/// Codes jump from 0x04 to 0xB0, so casting a received byte in that gap gives an unnamed
		/// enum value.
		/// </summary>
		ERROR_PAID_FEATURE = 0xB0,		/* Command requires a paid feature not licensed for use (UAVIL_PAID) */
		ERROR_INVALID_ARGS = 0xB1,		/* Command arguments not valid */
		ERROR_CMD_REFUSED = 0xB2,		/* Command refused in the current state or mode */
		ERROR_QUEUE_FAILURE = 0xB3,		/* A queue exceeded maximum size. Commands being sent faster than they can be processed */
		ERROR_STREAMING_RESPONSE_UNAVAILABLE = 0xB4, /* Unable to generate streaming response event */
		ERROR_OTHER_DALI_ERROR = 0xB5,	/* Hardware generated DALI error condition, such as no ballasts responding */
		ERROR_MAX_LIMIT = 0xB6,			/* A feature reached a maximum limit, eg. max variable timer */
		ERROR_UNEXPECTED_RESULT = 0xB7, /* Command concluded but the response had an unexpected result */
        ERROR_UNKNOWN_TARGET = 0xB8,	/* The arguments specify a target address that does not exist or has never been seen */
	}
}
