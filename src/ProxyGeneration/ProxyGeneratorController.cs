/*
 * Reading a WSDL 1.1 description and turning the chosen operations into three files.
 * LoadServiceDescription has to succeed first, because it sets the description, the compiled
 * schema set and the URI that every other method reads. BuildProxyForWebService walks the selected
 * operations. It picks one binding per run of operations with the same port type through
 * FindBinding and writes a tab-indented outline: one class per port type, one function per
 * operation. The values come from GetValues and MapValue. It then builds the client config from
 * the bindings it used and writes a short log. Warnings collect in the static
 * WarningSystem.Messages, which is cleared at the start of each generation, and read or write
 * failures are rethrown as TDWSException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web.Services.Description;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

namespace ProxyGeneration
{
	/// <summary>
	/// Reads a WSDL 1.1 service description, lists its operations and generates the proxy,
	/// config and log files for the operations that the wizard selects.
	/// </summary>
	public class ProxyGeneratorController
	{
		/// <summary>
		/// Set from the stream at each load; read by every method that lists, maps or writes.
		/// </summary>
		private ServiceDescription m_description = null;
		private XmlSchemaSet m_schemas = null;
		private Uri m_uri = null;

		/// <summary>
		/// Any failure while fetching, parsing or compiling is rethrown as TDWSException with the
		/// original exception kept as its cause.
		/// </summary>
		public void LoadServiceDescription(Uri uri, XmlUrlResolver resolver)
		{
			try
			{
				// The resolver carries the credentials that the wizard asked the user for
				using (Stream stream = (Stream)resolver.GetEntity(uri, null, typeof(Stream)))
				{
					this.m_description = ServiceDescription.Read(stream);
				}
				// Element parts are looked up in the description's own schemas
				this.m_schemas = new XmlSchemaSet();
				// Only the schemas embedded in the description's types section are added.
				foreach (XmlSchema schema in this.m_description.Types.Schemas)
				{
					this.m_schemas.Add(schema);
				}
				// Compiling fills GlobalElements, GlobalTypes and ElementSchemaType, which
				// GetValues reads; without it those lookups would find nothing.
				this.m_schemas.Compile();
				// Set last, so it changes only once the description and its schemas have loaded;
				// it appears in the proxy header and the log.
				this.m_uri = uri;
			}
			catch (Exception ex)
			{
				throw new TDWSException("The service description at '" + uri + "' could not be read", ex);
			}
		}

		/// <summary>
		/// Operations are listed in document order, port type by port type, and each one starts
		/// with ShouldGenerate false.
		/// </summary>
		public List<GlobalOperation> GetAllOperations()
		{
			List<GlobalOperation> ops = new List<GlobalOperation>();
			foreach (PortType portType in this.m_description.PortTypes)
			{
				foreach (Operation operation in portType.Operations)
				{
					ops.Add(new GlobalOperation(portType, operation));
				}
			}
			return ops;
		}

		public void BuildProxyForWebService(List<GlobalOperation> ops, string proxyPath, string logPath, string configPath, SoapVersion soapVersion)
		{
			WarningSystem.Messages.Clear();
			// The config file name follows the last slash or backslash, so "out\shop.config" gives
			// "shop.config". With neither, LastIndexOfAny returns -1 and the whole path is kept.
			string configName = configPath.Substring(configPath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
			// The header uses the first service's name, or the description's name when it declares
			// no service.
			string serviceName = (this.m_description.Services.Count > 0) ? this.m_description.Services[0].Name : this.m_description.Name;
			StringBuilder proxy = new StringBuilder();
			proxy.AppendLine("Application Description: Proxy for " + serviceName + ", generated from " + this.m_uri);
			proxy.AppendLine("\tGlobal Declarations");
			proxy.AppendLine("\t\tClass Definitions");
			StringBuilder log = new StringBuilder();
			log.AppendLine(DateTime.Now.ToString());
			log.AppendLine("WSDL: " + this.m_uri);
			List<Binding> bindings = new List<Binding>();
			Binding binding = null;
			string versionName = null;
			// The operations come grouped by port type, so a new port type starts a new class
			foreach (GlobalOperation op in ops)
			{
				// If nothing is selected, the proxy has only its header, the config has empty
				// bindings and client elements, and the log has no Generated line.
				if (!op.ShouldGenerate)
				{
					continue;
				}
				if (binding == null || binding.Type.Name != op.PortType.Name)
				{
					// Throws TDWSException when the port type has no SOAP binding at all; in that
					// case no file is written.
					binding = FindBinding(op.PortType, soapVersion);
					bindings.Add(binding);
					// The version name comes from the binding actually found, so after a fallback
					// it shows the version used, not the one asked for.
					versionName = VersionName(VersionOf(binding));
					proxy.AppendLine("\t\t\tFunctional Class: " + op.PortType.Name);
					proxy.AppendLine("\t\t\t\tDescription: " + versionName + " proxy; endpoints in " + configName);
					proxy.AppendLine("\t\t\t\tFunctions");
				}
				proxy.AppendLine("\t\t\t\t\tFunction: " + op.Operation.Name);
				proxy.AppendLine("\t\t\t\t\t\tDescription: SOAP action " + SoapAction(binding, op.Operation.Name));
				proxy.AppendLine("\t\t\t\t\t\tReturns");
				// A one-way operation has no output message, so this list is empty and nothing
				// follows Returns. Otherwise only the first value's type is written, with a colon
				// and no name.
				List<KeyValuePair<string, string>> outputs = GetValues(op.Operation, op.Operation.Messages.Output);
				if (outputs.Count > 0)
				{
					proxy.AppendLine("\t\t\t\t\t\t\t" + outputs[0].Value + ":");
				}
				proxy.AppendLine("\t\t\t\t\t\tParameters");
				foreach (KeyValuePair<string, string> input in GetValues(op.Operation, op.Operation.Messages.Input))
				{
					// Each parameter is written as type then name, for example "String: sku".
					proxy.AppendLine("\t\t\t\t\t\t\t" + input.Value + ": " + input.Key);
				}
				log.AppendLine("Generated: " + op.PortType.Name + ", " + op.Operation.Name + ", " + versionName);
			}
			log.AppendLine("Proxy: " + proxyPath);
			log.AppendLine("Config: " + configPath);
			// The proxy is written before the config and the log, so if its write fails, neither
			// of the other two is written.
			WriteFile(proxyPath, proxy.ToString());
			WriteFile(configPath, BuildConfig(bindings).ToString());
			WriteFile(logPath, log.ToString());
		}

		/// <summary>
		/// The client configuration: each binding used, and an endpoint for each service port
		/// that uses one of them.
		/// </summary>
		private XElement BuildConfig(List<Binding> bindings)
		{
			// SOAP 1.1 bindings go under basicHttpBinding as empty binding elements. SOAP 1.2
			// bindings go under customBinding with Soap12 text encoding and HTTP transport.
			XElement bindingsElement = new XElement("bindings");
			XElement client = new XElement("client");
			foreach (Binding binding in bindings)
			{
				string kind = "basicHttpBinding";
				XElement bindingElement = new XElement("binding", new XAttribute("name", binding.Name));
				if (VersionOf(binding) == SoapVersion.eSoap_1_2)
				{
					kind = "customBinding";
					bindingElement.Add(new XElement("textMessageEncoding", new XAttribute("messageVersion", "Soap12")),
						new XElement("httpTransport"));
				}
				// Each group element is created on first use, so each kind appears once however
				// many bindings share it.
				if (bindingsElement.Element(kind) == null)
				{
					bindingsElement.Add(new XElement(kind));
				}
				bindingsElement.Element(kind).Add(bindingElement);
				// An endpoint is added for every port of every service that uses this binding.
				foreach (Service service in this.m_description.Services)
				{
					foreach (Port port in service.Ports)
					{
						// Matched by local name only; namespaces are not compared.
						if (port.Binding.Name == binding.Name)
						{
							// Soap12AddressBinding derives from SoapAddressBinding, so this finds
							// the address of either version; with none, the address is empty.
							SoapAddressBinding address = (SoapAddressBinding)port.Extensions.Find(typeof(SoapAddressBinding));
							client.Add(new XElement("endpoint",
								new XAttribute("address", (address == null) ? string.Empty : address.Location),
								new XAttribute("binding", kind),
								new XAttribute("bindingConfiguration", binding.Name),
								new XAttribute("contract", binding.Type.Name),
								new XAttribute("name", port.Name)));
						}
					}
				}
			}
			return new XElement("configuration", new XElement("system.serviceModel", bindingsElement, client));
		}

		/// <summary>
		/// The port type's binding of the asked-for SOAP version, else its first SOAP binding
		/// with a warning.
		/// </summary>
		private Binding FindBinding(PortType portType, SoapVersion soapVersion)
		{
			// Bindings are matched to the port type by local name.
			Binding first = null;
			foreach (Binding binding in this.m_description.Bindings)
			{
				// Soap12Binding derives from SoapBinding, so this finds either version
				if (binding.Type.Name != portType.Name || binding.Extensions.Find(typeof(SoapBinding)) == null)
				{
					continue;
				}
				// eAutomatic returns the first SOAP binding of the port type. An explicit version
				// returns the first binding of that version, or else falls back to the first SOAP
				// binding seen.
				if (soapVersion == SoapVersion.eAutomatic || VersionOf(binding) == soapVersion)
				{
					return binding;
				}
				if (first == null)
				{
					first = binding;
				}
			}
			if (first == null)
			{
				throw new TDWSException("Port type '" + portType.Name + "' has no SOAP binding");
			}
			// For example: "Port type 'AdminPort' has no SOAP 1.1 binding; SOAP 1.2 is used
			// instead".
			WarningSystem.Messages.Add("Port type '" + portType.Name + "' has no " + VersionName(soapVersion) +
				" binding; " + VersionName(VersionOf(first)) + " is used instead");
			return first;
		}

		private static SoapVersion VersionOf(Binding binding)
		{
			// A binding with a soap12 binding extension is 1.2; any other is treated as 1.1.
			return (binding.Extensions.Find(typeof(Soap12Binding)) != null) ? SoapVersion.eSoap_1_2 : SoapVersion.eSoap_1_1;
		}

		private static string VersionName(SoapVersion soapVersion)
		{
			return (soapVersion == SoapVersion.eSoap_1_2) ? "SOAP 1.2" : "SOAP 1.1";
		}

		/// <summary>
		/// Returns an empty string when the binding has no operation of that name or that operation
		/// has no soap:operation. Soap12OperationBinding derives from SoapOperationBinding, so
		/// either version is found.
		/// </summary>
		private static string SoapAction(Binding binding, string operationName)
		{
			foreach (OperationBinding operationBinding in binding.Operations)
			{
				if (operationBinding.Name == operationName)
				{
					SoapOperationBinding soapOperation = (SoapOperationBinding)operationBinding.Extensions.Find(typeof(SoapOperationBinding));
					return (soapOperation == null) ? string.Empty : soapOperation.SoapAction;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// The values of a message, as name and type: one per part, or one per child element of
		/// a part whose element is a sequence (document/literal wrapped).
		/// </summary>
		private List<KeyValuePair<string, string>> GetValues(Operation operation, OperationMessage message)
		{
			List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
			if (message == null)
			{
				return values;
			}
			// The message is looked up by the local name of its reference.
			foreach (MessagePart part in this.m_description.Messages[message.Message.Name].Parts)
			{
				if (part.Element.IsEmpty)
				{
					// Rpc-style type parts try a built-in simple type first, then a global type
					// from the schemas. When neither is found, the type is null and MapValue falls
					// back to String with a warning.
					XmlSchemaType type = XmlSchemaType.GetBuiltInSimpleType(part.Type) ?? (XmlSchemaType)this.m_schemas.GlobalTypes[part.Type];
					values.Add(MapValue(operation, part.Name, type, part.Type));
					continue;
				}
				XmlSchemaElement element = (XmlSchemaElement)this.m_schemas.GlobalElements[part.Element];
				XmlSchemaComplexType complexType = (element == null) ? null : element.ElementSchemaType as XmlSchemaComplexType;
				XmlSchemaSequence sequence = (complexType == null) ? null : complexType.Particle as XmlSchemaSequence;
				// An element that is missing, or whose type is not a complex type with a sequence,
				// becomes one value named after the part.
				if (sequence == null)
				{
					values.Add(MapValue(operation, part.Name, (element == null) ? null : element.ElementSchemaType, part.Element));
					continue;
				}
				// Sequence items that are not elements are skipped. A child's name is its local
				// name, and its warning shows SchemaTypeName.
				foreach (XmlSchemaObject item in sequence.Items)
				{
					XmlSchemaElement child = item as XmlSchemaElement;
					if (child != null)
					{
						values.Add(MapValue(operation, child.QualifiedName.Name, child.ElementSchemaType, child.SchemaTypeName));
					}
				}
			}
			return values;
		}

		private static KeyValuePair<string, string> MapValue(Operation operation, string name, XmlSchemaType type, XmlQualifiedName typeName)
		{
			// A null type maps to None and so to the default branch. A restricted simple type
			// reports the code of its built-in base, so a restriction of string still maps to
			// String.
			switch ((type == null) ? XmlTypeCode.None : type.TypeCode)
			{
				case XmlTypeCode.String:
				case XmlTypeCode.NormalizedString:
				case XmlTypeCode.Token:
				case XmlTypeCode.Language:
				case XmlTypeCode.NmToken:
				case XmlTypeCode.Name:
				case XmlTypeCode.NCName:
				case XmlTypeCode.Id:
				case XmlTypeCode.Idref:
				case XmlTypeCode.Entity:
				case XmlTypeCode.AnyUri:
					return new KeyValuePair<string, string>(name, "String");
				case XmlTypeCode.Decimal:
				case XmlTypeCode.Float:
				case XmlTypeCode.Double:
				case XmlTypeCode.Integer:
				case XmlTypeCode.NonPositiveInteger:
				case XmlTypeCode.NegativeInteger:
				case XmlTypeCode.Long:
				case XmlTypeCode.Int:
				case XmlTypeCode.Short:
				case XmlTypeCode.Byte:
				case XmlTypeCode.NonNegativeInteger:
				case XmlTypeCode.UnsignedLong:
				case XmlTypeCode.UnsignedInt:
				case XmlTypeCode.UnsignedShort:
				case XmlTypeCode.UnsignedByte:
				case XmlTypeCode.PositiveInteger:
					return new KeyValuePair<string, string>(name, "Number");
				case XmlTypeCode.Boolean:
					return new KeyValuePair<string, string>(name, "Boolean");
				case XmlTypeCode.DateTime:
				case XmlTypeCode.Date:
				case XmlTypeCode.Time:
					return new KeyValuePair<string, string>(name, "Date/Time");
				case XmlTypeCode.Base64Binary:
				case XmlTypeCode.HexBinary:
					return new KeyValuePair<string, string>(name, "Long String");
				default:
					WarningSystem.Messages.Add("Operation '" + operation.Name + "': value '" + name + "' of type '" +
						typeName + "' is generated as String");
					return new KeyValuePair<string, string>(name, "String");
			}
		}

		private static void WriteFile(string path, string text)
		{
			try
			{
				// An existing file is overwritten; a missing folder or any other I/O error is
				// wrapped with the path.
				File.WriteAllText(path, text);
			}
			catch (Exception ex)
			{
				throw new TDWSException("The file '" + path + "' could not be written", ex);
			}
		}
	}
}
