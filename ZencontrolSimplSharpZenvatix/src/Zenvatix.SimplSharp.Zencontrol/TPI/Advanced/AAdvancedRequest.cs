namespace Zenvatix.SimplSharp.Zencontrol.TPI.Advanced
{
    /// <summary>
    /// Each value sets a distinct bit (0x10, 0x20, 0x80), so the values can be combined or tested
    /// with a mask.
    /// </summary>
    public enum DaliColourType : byte
    {
        XY = 0x10,
        TC = 0x20,
        RGBWAF = 0x80,
    }

    /// <summary>
    /// Event codes are protocol byte values and must keep the numbers listed.
    /// </summary>
    public enum TpiEventType : byte
    {
        BUTTON_PRESS_EVENT = 0x00,		/* A button has been pressed */
        BUTTON_HOLD_EVENT = 0x01,		/* A button has been held */
        ABSOLUTE_INPUT_EVENT = 0x02,	/* A sensor report is indicating a new absolute reading event */
        LEVEL_CHANGE_EVENT = 0x03,		/* The lighting control level has changed on a single address */
        GROUP_LEVEL_CHANGE_EVENT = 0x04,/* A group of addresses have changed their control levels */
        SCENE_CHANGE_EVENT = 0x05,		/* The current lighting scene has changed on a group of addresses */
        IS_OCCUPIED = 0x06,				/* The virtual sensor has transitioned to occupied state*/
        IS_UNOCCUPIED = 0x07,			/* The virtual sensor has transitioned to unoccupied state*/
        COLOUR_CHANGED = 0x08,			/* An address has changed its emitted RGBWAF colour value */
        PROFILE_CHANGED = 0x09,			/* The configured Control Gear profile has changed. A configuration load or significant edit has occurred */
    }

    /// <summary>
    /// Base for requests sent with control byte 0x04.
    /// </summary>
    public abstract class AAdvancedRequest : ARequest
    {
        /// <summary>
        /// Shared by every advanced request, so derived classes do not repeat the literal.
        /// </summary>
        protected const byte CONTROL_BYTE = 0x04;
    }
}
