using Zenvatix.SimplSharp.Zencontrol.Orphanages;

namespace obvoBex
{
    internal static class OrphanageHost
    {
        /// <summary>
        /// Created once when the type is initialised and shared by every caller in the assembly.
        /// </summary>
        public static Orphanage Orphanage = new Orphanage();
    }
}
