/*
 * Records the assembly containing this class once, in the static constructor, and declares a
 * volatile name-to-entry registry whose entries start with only a name and a null assembly.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

static class AssemblyResolver {
	static readonly Assembly s_coreAssembly;

	static volatile Dictionary<string, AssemblyEntry>
	                m_dicAsmRegistry;

	[ThreadStatic]
	private static bool _mIn;

	static AssemblyResolver() {
		s_coreAssembly = typeof(AssemblyResolver).Assembly;
	}

	private sealed class AssemblyEntry {
		private readonly string m_name;
		private volatile Assembly m_assembly;

		internal AssemblyEntry(string name) {
			m_name = name;
		}
	}
}
