namespace Zenvatix.SimplSharp.Zencontrol
{
    /// <summary>
    /// To be used with commands that set a colour temperature  - don't directly set any unsued properties 
    /// </summary>
    public class DaliColourTempCommandPayload : ADaliCommandPayload
    {
        /// <summary>
        /// ushort caps the value at 65535 Kelvin, and the setter stores it as given, with no range
        /// check.
        /// </summary>
        private ushort _kelvin;

        /// <summary>
        /// The target temperature, in Kelvin.
        /// </summary>
        public ushort Kelvin
        {
            get { return this._kelvin; }
            set { this._kelvin = value; }
        }
    }
}
