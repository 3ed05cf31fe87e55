namespace ProxyGeneration
{
	/// <summary>
	/// The SOAP version a proxy is generated for. Automatic takes each port type's first SOAP
	/// binding in the document.
	/// </summary>
	public enum SoapVersion
	{
		eAutomatic,
		eSoap_1_1,
		eSoap_1_2
	}
}
