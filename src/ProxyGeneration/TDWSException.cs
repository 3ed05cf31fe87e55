using System;

namespace ProxyGeneration
{
	/// <summary>
	/// Raised when a service description can't be read or a proxy can't be generated. The
	/// original exception, if any, is kept as InnerException.
	/// </summary>
	public class TDWSException : Exception
	{
		public TDWSException(string message)
			: base(message)
		{
		}

		public TDWSException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
