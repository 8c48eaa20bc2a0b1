namespace Zenvatix.SimplSharp.Zencontrol
{
    /// <summary>
    /// To be used with commands that set a colour (RGB) - don't directly set any unused properties 
    /// </summary>
    public class DaliRgbwafCommandPayload : ADaliCommandPayload
    {
        /// <summary>
        /// Each channel field starts at 0, so a channel that is never set is carried as 0 rather
        /// than being absent.
        /// </summary>
        private byte _red;
        private byte _green;
        private byte _blue;
        private byte _white;
        private byte _amber;
        private byte _freeColour;

        /// <summary>
        /// 0-255
        /// </summary>
        public byte Red
        {
            get { return this._red; }
            // The byte type already holds every channel to 0-255, so none of these setters clamp
            // or check.
            set { this._red = value; }
        }

        /// <summary>
        /// 0-255
        /// </summary>
        public byte Green
        {
            get { return this._green; }
            set { this._green = value; }
        }

        /// <summary>
        /// 0-255
        /// </summary>
        public byte Blue
        {
            get { return this._blue; }
            set { this._blue = value; }
        }

        /// <summary>
        /// 0-255
        /// </summary>
        public byte White
        {
            get { return this._white; }
            set { this._white = value; }
        }

        /// <summary>
        /// 0-255
        /// </summary>
        public byte Amber
        {
            get { return this._amber; }
            set { this._amber = value; }
        }

        /// <summary>
        /// 0-255
        /// </summary>
        public byte FreeColour
        {
            get { return this._freeColour; }
            set { this._freeColour = value; }
        }
    }
}
