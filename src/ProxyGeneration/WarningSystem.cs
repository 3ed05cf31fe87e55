using System.Collections.Generic;

namespace ProxyGeneration
{
	/// <summary>
	/// Collects the warnings of the last generation, for the wizard to show or to log.
	/// </summary>
	public static class WarningSystem
	{
		public static readonly List<string> Messages = new List<string>();
	}
}
