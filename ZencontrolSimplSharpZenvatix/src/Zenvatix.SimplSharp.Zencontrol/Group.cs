using obvoBex;
using Zenvatix.SimplSharp.Zencontrol.Orphanages;

namespace Zenvatix.SimplSharp.Zencontrol
{
    /// <summary>
    /// A group of DALI lights
    /// </summary>
    public class Group : ACommandable
    {
        /// <summary>
        /// Offset used to calculate correct DALI address for the group
        /// </summary>
        public const int GROUP_ADDR_OFFSET = 64;

        /// <summary>
        /// Address is derived from the group number in the constructor. Changing GroupNum
        /// afterwards does not change Address.
        /// </summary>
        private byte _groupNum;

        /// <param name="parentId">ID used to forward event messages to this controller</param>
        /// <param name="groupNum">DALI group number</param>
        public Group(int parentId, byte groupNum)
        {
            this.ParentIdRef = parentId.ToString();
            this.GroupNum = groupNum;
            // For example, group 3 gets address 67. The byte cast wraps group numbers above 191.
            this.Address = (byte) (groupNum + Group.GROUP_ADDR_OFFSET);
            // Address must be set before registering, because Controller.Adopt keys the child by
            // it and queries that address.
            OrphanageHost.Orphanage.Register(this);
        }

        /// <summary>
        /// DALI group number
        /// </summary>
        public byte GroupNum
        {
            get { return this._groupNum; }
            set { this._groupNum = value; }
        }
    }
}
