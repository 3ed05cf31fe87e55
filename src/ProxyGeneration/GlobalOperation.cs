using System.Web.Services.Description;

namespace ProxyGeneration
{
	/// <summary>
	/// One operation of one port type, as listed in the wizard's grid.
	/// </summary>
	public class GlobalOperation
	{
		internal PortType PortType;
		internal Operation Operation;
		/// <summary>
		/// Set by the wizard for each selected row; only these operations are generated.
		/// </summary>
		public bool ShouldGenerate = false;

		public GlobalOperation(PortType portType, Operation operation)
		{
			this.PortType = portType;
			this.Operation = operation;
		}

		/// <summary>
		/// Port type, operation and message exchange pattern, separated by tabs.
		/// </summary>
		public override string ToString()
		{
			return this.PortType.Name + "\t" + this.Operation.Name + "\t" + this.Operation.Messages.Flow;
		}
	}
}
