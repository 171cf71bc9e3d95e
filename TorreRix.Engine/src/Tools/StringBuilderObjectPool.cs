/*
 * Reuses StringBuilder instances through a concurrent bag. Get takes one and clears it, or creates
 * one with the configured default capacity. Return adds a builder back unless the pool is above
 * its configured size. StringBuilderPool exposes one shared instance.
 */
namespace TorreRix.Engine.Tools
{
	using System.Collections.Concurrent;
	using System.Text;

	public class StringBuilderObjectPool
	{
		private readonly ConcurrentBag<StringBuilder> pool = new ConcurrentBag<StringBuilder>();

		public StringBuilder Get()
		{
			if (this.pool.TryTake(out StringBuilder sb))
			{
				return sb.Clear();
			}
			else
			{
				return new StringBuilder(WorkflowConfiguration.StringBuilderDefaultCapacity);
			}
		}

		/// <summary>
		/// Count on a concurrent bag is only a snapshot under concurrent use.
		/// </summary>
		public int UnsafePoolSize => this.pool.Count;

		public void Return(StringBuilder sb)
		{
			if (sb == null)
			{
				return;
			}

			// The check is greater-than, so with a limit of 8 a pool holding 8 still accepts a
			// ninth builder.
			if (this.pool.Count > WorkflowConfiguration.StringBuilderPoolSize)
			{
				return;
			}

			this.pool.Add(sb);
		}
	}

	public sealed class StringBuilderPool
	{
		private static readonly StringBuilderObjectPool Pool = new StringBuilderObjectPool();

		public static StringBuilderObjectPool Shared => Pool;
	}
}
