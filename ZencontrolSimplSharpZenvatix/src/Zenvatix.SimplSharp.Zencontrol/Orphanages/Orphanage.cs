/*
 * Matches child objects to parent objects by comparing each child's ParentIdRef with a parent's
 * ParentId. A child whose parent is not yet registered is held as an orphan until such a parent
 * arrives. Registering a parent adopts every waiting orphan that refers to it. Registering a child
 * is adopted at once if the parent exists, otherwise it is queued. Two critical sections guard the
 * two lists, and both registration paths take the parent lock before the child lock. The Copy
 * methods return snapshots taken under the matching lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Crestron.SimplSharp;

namespace Zenvatix.SimplSharp.Zencontrol.Orphanages
{
	public class Orphanage
	{
		#region Fields

		/// <summary>
		/// Kept in registration order; lookups use Find, so with two parents sharing a ParentId the
		/// earlier one always wins.
		/// </summary>
		private List<IParent> _parents = new List<IParent>();
		/// <summary>
		/// Holds only unmatched children; a child leaves this list when a parent adopts it, and a
		/// child adopted on registration never enters it.
		/// </summary>
		private List<IChild> _children = new List<IChild>();

		private CCriticalSection _parentCS = new CCriticalSection();
		private CCriticalSection _childCS = new CCriticalSection();

		#endregion

		#region Ctor

		public Orphanage()
		{

		}

		#endregion

		#region Public Properties

		public int ParentCount
		{
			get
			{
				try
				{
					this._parentCS.Enter();
					return this._parents.Count;
				}
				finally
				{
					this._parentCS.Leave();
				}
			}
		}

		public int OrphanCount
		{
			get
			{
				try
				{
					this._childCS.Enter();
					return this._children.Count;
				}
				finally
				{
					this._childCS.Leave();
				}
			}
		}

		#endregion

		#region Public Methods

		public IParent GetParentById(string parentId)
		{
			try
			{
				this._parentCS.Enter();

				return this._parents.Find(f => f.ParentId == parentId);
			}
			finally
			{
				this._parentCS.Leave();
			}
		}

		#endregion

		#region Internal Methods

		internal IEnumerable<IParent> CopyParents()
		{
			try
			{
				this._parentCS.Enter();

				return new List<IParent>(_parents);
			}
			finally
			{
				this._parentCS.Leave();
			}
		}

		internal IEnumerable<IChild> CopyOrphans()
		{
			try
			{
				this._childCS.Enter();

				return new List<IChild>(_children);
			}
			finally
			{
				this._childCS.Leave();
			}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// An object implementing both interfaces is registered as a parent first, then as a child.
		/// A null argument matches neither check and then throws NullReferenceException at
		/// thing.GetType().
		/// </summary>
		public void Register(object thing)
		{
			bool recognised = false;

			if (thing is IParent)
			{
				recognised = true;

				this.Register(thing as IParent);
			}

			if (thing is IChild)
			{
				recognised = true;

				this.Register(thing as IChild);
			}

			if (!recognised)
			{
				throw new ArgumentException(string.Format("The orphange can't accept {0}", thing.GetType().Name));
			}
		}

		#endregion

		#region Private Methods

		private void Register(IParent parent)
		{
			try
			{
				this._parentCS.Enter();

				// Contains relies on Equals, so a different instance with the same ParentId is
				// accepted as a second parent.
				if (this._parents.Contains(parent))
				{
					throw new ArgumentException("The parent has already been registered");
				}

				this._parents.Add(parent);

				// The parent lock is still held here, so a child registering at the same time
				// waits and then finds this parent instead of being queued.
				this.ProcessOrphansForNewParent(parent);
			}
			finally
			{
				this._parentCS.Leave();
			}
		}

		private void ProcessOrphansForNewParent(IParent parent)
		{
			try
			{
				this._childCS.Enter();

				IChild orphan;
				//	List must be re-examined from start for each found orphan to prevent modifying list while enumerating it.
				do
				{
					// Each search restarts from the front after an adoption. If Register throws,
					// the orphan stays queued and the exception leaves the loop with the parent
					// already added.
					orphan = this._children.Find(f => f.ParentIdRef == parent.ParentId);
					if (orphan != null)
					{
						this.Register(parent, orphan);

						this._children.Remove(orphan);
					}

				} while (orphan != null);


			}
			finally
			{
				this._childCS.Leave();
			}			
		}

		private void Register(IChild child)
		{
			try
			{
				this._parentCS.Enter();

				IParent parent = this._parents.Find(f => f.ParentId == child.ParentIdRef);

				if (parent != null)
				{
					Register(parent, child);
				}
				else
				{
					try
					{
						this._childCS.Enter();

						// The duplicate check covers only queued orphans, not children that were
						// already adopted.
						if (!this._children.Contains(child))
						{
							this._children.Add(child);
						}
						else
						{
							throw new ArgumentException("The child has already been registered");
						}
					}
					finally
					{
						this._childCS.Leave();
					}
				}
			}
			finally
			{
				this._parentCS.Leave();
			}
		}

		private void Register(IParent parent, IChild child)
		{
			// Matching is on exact runtime type, so an instance of a subclass of a listed type is
			// refused and the method throws.
			foreach (Type goodParentType in child.GoodParents)
			{
				if (parent.GetType() == goodParentType)
				{
					parent.Adopt(child);
					return;
				}
			}

			throw new ArgumentException(string.Format("Orphan {0} won't accept parent {1}", child.GetType().Name, parent.GetType().Name));
		}

		#endregion

	}
}
