using obvoBex;
using Zenvatix.SimplSharp.Zencontrol.Orphanages;

namespace Zenvatix.SimplSharp.Zencontrol
{
    /// <summary>
    /// A light connected to a Zencontrol system
    /// </summary>
    public class Light : ACommandable
    {
        private bool _debugIsOn;

        /// <param name="parentId">ID used to forward event messages to this controller</param>
        /// <param name="address">DALI address of the light</param>
        public Light(int parentId, byte address)
        {
            this.ParentIdRef = parentId.ToString();
            this.Address = address;
            // Address must be set before registering, because Controller.Adopt keys the child by
            // it and queries that address.
            OrphanageHost.Orphanage.Register(this);
        }

        /// <summary>
        /// Debug flag for this light
        /// </summary>
        public bool DebugIsOn
        {
            get { return this._debugIsOn; }
            set { this._debugIsOn = value; }
        }
    }
}
