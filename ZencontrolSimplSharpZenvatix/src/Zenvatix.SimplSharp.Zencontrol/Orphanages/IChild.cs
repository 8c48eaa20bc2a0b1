using System;
using System.Collections.Generic;

namespace Zenvatix.SimplSharp.Zencontrol.Orphanages
{
    /// <summary>
    /// Implemented by objects that are attached to a parent object.
    /// </summary>
    public interface IChild
    {
        /// <summary>
        /// Identifier of the intended parent; settable so it can be assigned after construction.
        /// </summary>
        string ParentIdRef { get; set; }

        /// <summary>
        /// Parent types this child may be attached to.
        /// </summary>
        IEnumerable<Type> GoodParents { get; }
    }
}
