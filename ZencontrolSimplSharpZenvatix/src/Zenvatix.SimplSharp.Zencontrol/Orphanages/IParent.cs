namespace Zenvatix.SimplSharp.Zencontrol.Orphanages
{
    public interface IParent
    {
        string ParentId { get; }

        int ChildCount { get; }

        /// <summary>
        /// Takes the given child under this parent.
        /// </summary>
        void Adopt(IChild orphan);
    }

}
