namespace Zenvatix.SimplSharp.Zencontrol
{
    /// <summary>
    /// Opcodes are protocol byte values; members must keep explicit values and must not be
    /// renumbered.
    /// </summary>
    public enum ZenCommand : byte
    {
        ENABLE_TPI_EVENT_EMIT = 0x08,
        QUERY_PROFILE_NUMBERS = 0x0b,
        DALI_COLOUR = 0x0e,
        QUERY_DALI_COLOUR = 0x34,
        QUERY_DALI_COLOUR_FEATURES = 0x35,
        /// <summary>
        /// The DALI level commands run consecutively from 0xa2 to 0xaa.
        /// </summary>
        DALI_ARC_LEVEL = 0xa2,
        DALI_ON_STEP_UP = 0xa3,
        DALI_STEP_DOWN_OFF = 0xa4,
        DALI_UP = 0xa5,
        DALI_DOWN = 0xa6,
        DALI_RECALL_MAX = 0xa7,
        DALI_RECALL_MIN = 0xa8,
        DALI_OFF = 0xa9,
        DALI_QUERY_LEVEL = 0xaa,
        CHANGE_PROFILE_NUMBER = 0xc0,
    }
}
