/*
 * A generic list that adds opt-in locking on top of List. When IsThreadSafe is set, the Safe
 * methods take one private lock object around their list operations; otherwise they call the List
 * members directly. Base List members called directly bypass that lock. SafeAction lets a caller
 * run several steps under the lock as one unit.
 */
using TorreRix.Engine.Core.ExtensionMethods;
using System;
using System.Collections.Generic;

namespace TorreRix.Engine.Core
{
    public class FlowList<T> : List<T>
    {
        #region Private Members
        /// <summary>
        /// Off by default, so a new list does not lock until IsThreadSafe is set.
        /// </summary>
        private FlowBoolean _ThreadSafe = false;
        private readonly object Key = new object();
        #endregion

        #region Constructors
        public FlowList() : base()
        {

        }

        public FlowList(IEnumerable<T> collection) : base(collection)
        {

        }

        public FlowList(int capacity) : base(capacity)
        {

        }
        #endregion

        #region Properties
        public FlowBoolean IsThreadSafe
        {
            get { return _ThreadSafe; }
            set { _ThreadSafe = value; }
        }
        #endregion

        /// <summary>
        /// Passes the list to the callback, holding the lock in thread-safe mode, so a sequence of
        /// reads and writes inside it cannot interleave with other locking calls. Safe methods
        /// called inside the callback re-enter the same lock, which Monitor allows on the owning
        /// thread.
        /// </summary>
        public void SafeAction(Action<FlowList<T>> callback)
        {
            if (IsThreadSafe)
            {
                lock (Key)
                {
                    callback(this);
                }
            }
            else
            {
                callback(this);
            }
        }

        /// <summary>
        /// Only in thread-safe mode is the copy taken under the lock and marked thread-safe itself.
        /// </summary>
        public FlowList<T> SafeCopy()
        {
            if (!IsThreadSafe)
            {
                return new FlowList<T>(this);
            }

            lock (Key)
            {
                return new FlowList<T>(this) { IsThreadSafe = true };
            }
        }

        /// <summary>
        /// Out-of-range indexes, negative or at least Count, give false and default(T) instead of
        /// throwing. For a list of 3 items, index 2 succeeds and index 3 fails.
        /// </summary>
        public FlowBoolean SafeTryGetByIndex(int index, out T result)
        {
            if (IsThreadSafe)
            {
                lock (Key)
                {
                    if (index < Count && index >= 0)
                    {
                        result = this[index];
                        return true;
                    }
                    else
                    {
                        result = default(T);
                        return false;
                    }
                }
            }

            if (index < Count && index >= 0)
            {
                result = this[index];
                return true;
            }
            else
            {
                result = default(T);
                return false;
            }
        }

        public void SafeTruncateAfter(int index)
        {
            if(IsThreadSafe)
            {
                lock (Key)
                {
                    this.TruncateAfter(index);
                }
            }
            else
            {
                this.TruncateAfter(index);
            }
        }

        /// <summary>
        /// Unlike SafeTryGetByIndex, this does no range check, so an invalid index throws
        /// ArgumentOutOfRangeException from the List indexer.
        /// </summary>
        public T SafeGetByIndex(int index)
        {
            if (IsThreadSafe)
            {
                lock (Key)
                {
                    return this[index];
                }
            }

            return this[index];
        }

        public FlowBoolean SafeClear()
        {
            if (IsThreadSafe)
            {
                lock (Key)
                {
                    Clear();
                }
            }
            else
            {
                Clear();
            }

            return true;
        }
        
        public FlowBoolean SafeRemove(T item)
        {
            if (!IsThreadSafe)
            {
                return Remove(item);
            }

            lock (Key)
            {
                return Remove(item);
            }
        }
        
        /// <summary>
        /// Always reports true; adding has no failure case here.
        /// </summary>
        public FlowBoolean SafeAdd(T item)
        {
            if (IsThreadSafe)
            {
                lock (Key)
                {
                    Add(item);
                }
            }
            else
            {
                Add(item);
            }

            return true;
        }
        
        public FlowBoolean SafeAddRange(IEnumerable<T> collection)
        {
            if (IsThreadSafe)
            {
                lock (Key)
                {
                    AddRange(collection);
                }
            }
            else
            {
                AddRange(collection);
            }

            return true;
        }

        /// <summary>
        /// Contains and Add share one lock, so two locking callers cannot both add equal items.
        /// Contains uses the default equality of T and scans the whole list.
        /// </summary>
        public FlowBoolean SafeAddIfDoesntExists(T item)
        {
            if (IsThreadSafe)
            {
                lock (Key)
                {
                    if (Contains(item))
                    {
                        return false;
                    }

                    Add(item);

                    return true;
                }
            }

            if (Contains(item))
            {
                return false;
            }

            Add(item);

            return true;
        }

        /// <summary>
        /// Goes through SafeCount, so it takes the lock in thread-safe mode.
        /// </summary>
        public FlowBoolean IsEmpty()
        {
            return SafeCount() <= 0;
        }

        public int SafeCount()
        {
            if (!IsThreadSafe)
            {
                return Count;
            }

            lock (Key)
            {
                return Count;
            }
        }
    }
}
