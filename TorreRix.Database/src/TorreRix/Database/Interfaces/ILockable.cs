/*
 * Paired Lock and Unlock operations for guarding an object's state across calls.
 */
namespace TorreRix.Database.Interfaces
{
	public interface ILockable
	{
		void Lock();
		void Unlock();
	}
}
