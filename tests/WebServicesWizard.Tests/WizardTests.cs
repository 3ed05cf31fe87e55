/*
 * xUnit tests that create the wizard in this process, find controls by name with Get, and press
 * buttons with PerformClick, pumping messages with Application.DoEvents. Each test works in a
 * fresh temp folder holding a copy of shop.wsdl, which lies beside the test assembly. Parallel
 * runs are disabled because the forms and the static warning list are shared by the whole process.
 * Dialogs that block, such as the login prompt and the wizard shown by Main, are answered by
 * WinForms timers that fire inside their modal loop. Unattended runs start a separate mono process
 * and pass or fail on whether it exits within a time limit.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WebServicesWizard.Tests
{
	/// <summary>
	/// Drives the wizard as a user does, through the designer's control names. Run under Xvfb
	/// with no argument, or the wizard switches to unattended mode.
	/// </summary>
	public class WizardTests
	{
		private static readonly string NL = Environment.NewLine;
		/// <summary>
		/// Only ever copied or read, never written.
		/// </summary>
		private static readonly string SampleFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "shop.wsdl");

		[Fact]
		public void StartShowsStepOneAndTypingAUrlEnablesNext()
		{
			using (frmWizard wizard = Open())
			{
				Assert.True(Get<Panel>(wizard, "panelUrl").Visible);
				Assert.False(Get<Panel>(wizard, "panelOps").Visible || Get<Panel>(wizard, "panelFiles").Visible || Get<Panel>(wizard, "panelResults").Visible);
				Assert.False(Get<Button>(wizard, "btnNext").Enabled);
				Get<TextBox>(wizard, "txtURL").Text = "http://localhost/shop.wsdl";
				Assert.True(Get<Button>(wizard, "btnNext").Enabled);
			}
		}

		[Fact]
		public void WizardListsOperationsAndGeneratesTheSelectedOne()
		{
			string folder = NewFolder();
			using (frmWizard wizard = Open())
			{
				LoadWsdl(wizard, Sample(folder));
				DataGridView grid = Get<DataGridView>(wizard, "dgOperations");
				// Each row is port type, operation and message flow, in document order.
				Assert.Equal(new[] { "ShopPort GetPrice RequestResponse", "ShopPort Ship OneWay", "AdminPort Ping RequestResponse" },
					new[] { Row(grid, 0), Row(grid, 1), Row(grid, 2) });
				// Sorted by operation, descending: Ship, Ping, GetPrice
				grid.Sort(grid.Columns[1], ListSortDirection.Descending);
				grid.ClearSelection();
				// After the sort, row 2 is GetPrice, the only operation selected.
				grid.Rows[2].Selected = true;
				// With SOAP 1.2 requested, ShopPort uses its 1.2 binding, so the config names the
				// shop12 endpoint and never shop11.
				Generate(wizard, folder, "rb12");
				Assert.Contains("successfully", Get<Label>(wizard, "txtResults").Text);
			}
			string proxy = File.ReadAllText(Path.Combine(folder, "shop.apl"));
			// GetPrice returns a Number and takes sku and quantity from its wrapped sequence.
			Assert.Contains("Function: GetPrice" + NL + "\t\t\t\t\t\tDescription: SOAP action urn:example:shop/GetPrice" + NL + "\t\t\t\t\t\tReturns" + NL +
				"\t\t\t\t\t\t\tNumber:" + NL + "\t\t\t\t\t\tParameters" + NL + "\t\t\t\t\t\t\tString: sku" + NL + "\t\t\t\t\t\t\tNumber: quantity", proxy);
			Assert.DoesNotContain("Ship", proxy);
			Assert.DoesNotContain("AdminPort", proxy);
			string config = File.ReadAllText(Path.Combine(folder, "shop.config"));
			Assert.Contains("<endpoint address=\"http://localhost/shop12\" binding=\"customBinding\" bindingConfiguration=\"ShopSoap12\" contract=\"ShopPort\" name=\"ShopSoap12Port\" />", config);
			Assert.DoesNotContain("shop11", config);
		}

		[Fact]
		public void GenerationRulesForVersionsTypesAndParts()
		{
			string folder = NewFolder();
			using (frmWizard wizard = Open())
			{
				LoadWsdl(wizard, Sample(folder));
				Get<Button>(wizard, "btnSelectAll").PerformClick();
				// SOAP 1.1 with every row selected: ShopPort has a 1.1 binding, but AdminPort has
				// only 1.2, which triggers the fallback.
				Generate(wizard, folder, "rb11");
				ListBox messages = Get<ListBox>(wizard, "lstMessages");
				// The SOAP version falls back per port type, and an unmapped type becomes String
				Assert.Contains("Port type 'AdminPort' has no SOAP 1.1 binding; SOAP 1.2 is used instead", messages.Items.Cast<string>());
				Assert.Contains("Operation 'Ship': value 'delay' of type 'http://www.w3.org/2001/XMLSchema:duration' is generated as String", messages.Items.Cast<string>());
			}
			string proxy = File.ReadAllText(Path.Combine(folder, "shop.apl"));
			Assert.Contains("Functional Class: ShopPort" + NL + "\t\t\t\tDescription: SOAP 1.1 proxy; endpoints in shop.config", proxy);
			Assert.Contains("Functional Class: AdminPort" + NL + "\t\t\t\tDescription: SOAP 1.2 proxy; endpoints in shop.config", proxy);
			// A one-way operation returns nothing; rpc parts are values of their own, and a part
			// whose element is no sequence is one value named after the part
			Assert.Contains("Function: Ship" + NL + "\t\t\t\t\t\tDescription: SOAP action urn:example:shop/Ship" + NL + "\t\t\t\t\t\tReturns" + NL + "\t\t\t\t\t\tParameters" + NL +
				"\t\t\t\t\t\t\tDate/Time: shipped" + NL + "\t\t\t\t\t\t\tString: delay" + NL + "\t\t\t\t\t\t\tString: note" + NL, proxy);
			Assert.Contains("Returns" + NL + "\t\t\t\t\t\t\tLong String:" + NL + "\t\t\t\t\t\tParameters" + NL + "\t\t\t\t\t\t\tBoolean: alive", proxy);
			string config = File.ReadAllText(Path.Combine(folder, "shop.config"));
			// The spacing is the XElement default of two spaces per nesting level.
			Assert.Contains("<basicHttpBinding>" + NL + "        <binding name=\"ShopSoap11\" />", config);
			Assert.Contains("<binding name=\"AdminSoap12\">" + NL + "          <textMessageEncoding messageVersion=\"Soap12\" />", config);
			Assert.Contains("address=\"http://localhost/admin\"", config);
			Assert.DoesNotContain("shop12", config);
		}

		[Fact]
		public void GenerationIntoAMissingFolderReportsTheErrorAndCtrlTShowsItsCause()
		{
			string folder = NewFolder();
			string missing = Path.Combine(folder, "missing");
			using (frmWizard wizard = Open())
			{
				LoadWsdl(wizard, Sample(folder));
				// The folder does not exist, so the proxy write fails first and the error names
				// shop.apl.
				Generate(wizard, missing, "rb12");
				ListBox messages = Get<ListBox>(wizard, "lstMessages");
				Assert.Contains("unsuccessful", Get<Label>(wizard, "txtResults").Text);
				Assert.Equal("Error: The file '" + missing + "\\shop.apl' could not be written", messages.Items[0]);
				// Sends character 20, Ctrl+T, to the form's OnKeyPress by reflection. The list
				// then shows the message without its prefix, plus a second line for its cause,
				// which names the missing folder.
				typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wizard, new object[] { new KeyPressEventArgs((char)20) });
				Assert.Equal(2, messages.Items.Count);
				Assert.Equal("The file '" + missing + "\\shop.apl' could not be written", messages.Items[0]);
				Assert.Contains("missing", (string)messages.Items[1]);
			}
		}

		[Fact]
		public void UnattendedRunWritesTheThreeFilesBesideTheWsdlOrShowsItsError()
		{
			string wsdl = Sample(NewFolder());
			// Allows up to 60 seconds for the whole run.
			Assert.True(RunUnattended(wsdl, 60000));
			string folder = Path.GetDirectoryName(wsdl);
			Assert.Contains("Function: Ping", File.ReadAllText(Path.Combine(folder, "shop.apl")));
			Assert.Contains("name=\"AdminSoap12Port\"", File.ReadAllText(Path.Combine(folder, "shop.config")));
			string[] log = File.ReadAllLines(Path.Combine(folder, "shop.log"));
			// With SOAP 1.2 asked, the log ends with the last Generated line, the Proxy and Config
			// lines, and then the only warning.
			Assert.Equal("Generated: AdminPort, Ping, SOAP 1.2", log[log.Length - 4]);
			Assert.Equal("Operation 'Ship': value 'delay' of type 'http://www.w3.org/2001/XMLSchema:duration' is generated as String", log[log.Length - 1]);
			// A failed load or generation waits in a message box for the user, and runs once
			Assert.False(RunUnattended(Path.Combine(folder, "missing.wsdl"), 5000));
			string noBinding = Path.Combine(NewFolder(), "shop.wsdl");
			File.WriteAllText(noBinding, File.ReadAllText(SampleFile).Replace("type=\"tns:AdminPort\"", "type=\"tns:NoPort\""));
			// The only binding for AdminPort now points at an unknown port type, so generation
			// fails on Ping.
			Assert.False(RunUnattended(noBinding, 5000));
			// The failed run leaves a log holding only the warning gathered before the failure,
			// from Ship.
			Assert.Equal(new[] { log[log.Length - 1] }, File.ReadAllLines(Path.ChangeExtension(noBinding, ".log")));
		}

		[Fact]
		public void BasicAuthenticationAsksForTheLoginAndCancelLoadsWithout()
		{
			// Binding to port 0 gets a free port, which is released at once for the HttpListener.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			string credentials = null;
			byte[] wsdl = File.ReadAllBytes(SampleFile);
			// Requests without a Basic header get a 401 with a challenge; others get their
			// credentials recorded and the WSDL returned. The loop ends when Stop makes GetContext
			// throw.
			Thread server = new Thread(() =>
			{
				try
				{
					while (true)
					{
						HttpListenerContext context = listener.GetContext();
						string header = context.Request.Headers["Authorization"];
						if (header == null || !header.StartsWith("Basic "))
						{
							context.Response.StatusCode = 401;
							context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"wsdl\"");
							context.Response.Close();
							continue;
						}
						credentials = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6)));
						context.Response.OutputStream.Write(wsdl, 0, wsdl.Length);
						context.Response.Close();
					}
				}
				catch (HttpListenerException)
				{
				}
			});
			// A background thread cannot keep the test process alive.
			server.IsBackground = true;
			server.Start();
			try
			{
				string url = "http://127.0.0.1:" + port + "/shop.wsdl";
				using (frmWizard wizard = Open())
				{
					LoadWithBasicLogin(wizard, url, "btnOK");
					Assert.True(Get<Panel>(wizard, "panelOps").Visible);
					Assert.Equal(3, Get<DataGridView>(wizard, "dgOperations").Rows.Count);
					// The decoded pair is the one the timer typed into the dialog.
					Assert.Equal("alice:s3cret", credentials);
				}
				credentials = null;
				using (frmWizard wizard = Open())
				{
					// Cancel leaves the request unauthenticated, so it gets a 401 and the wizard
					// moves to its results page with an error.
					LoadWithBasicLogin(wizard, url, "btnCancel");
					Assert.True(Get<Panel>(wizard, "panelResults").Visible);
					Assert.Equal("An error occurred in the Wizard form's method 'LoadOperations'", Get<Label>(wizard, "txtResults").Text);
					Assert.Null(credentials);
				}
			}
			finally
			{
				listener.Stop();
			}
		}

		[Fact]
		public void ThemeArgumentColoursTheWizardOnStepOne()
		{
			Assert.Equal(ColorTranslator.FromHtml("#c0d3eb").ToArgb(), RunMainWith("16"));
			Assert.Equal(Color.FromArgb(191, 219, 255).ToArgb(), RunMainWith("99"));
		}

		/// <summary>
		/// Runs Program.Main as the start does, and returns the colour of the wizard it shows
		/// on step 1.
		/// </summary>
		private static int RunMainWith(string argument)
		{
			// Main blocks in its message loop until the wizard closes. After 300 ms the timer
			// reads the colour only if step 1 is showing, then closes the form so Main returns.
			// Otherwise the colour stays 0.
			int colour = 0;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 300;
			timer.Tick += (sender, e) =>
			{
				timer.Stop();
				// The wizard that Main showed is taken as the last open form.
				Form wizard = Application.OpenForms[Application.OpenForms.Count - 1];
				if (Get<Panel>(wizard, "panelUrl").Visible && !Get<Panel>(wizard, "panelResults").Visible)
				{
					colour = wizard.BackColor.ToArgb();
				}
				wizard.Close();
			};
			timer.Start();
			MethodInfo main = typeof(frmWizard).Assembly.GetType("WebServicesWizard.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
			main.Invoke(null, new object[] { new string[] { argument } });
			timer.Dispose();
			return colour;
		}

		/// <summary>
		/// Starts the wizard unattended on the description with SOAP 1.2, and tells whether it
		/// exited within the time; one still running then is stopped.
		/// </summary>
		private static bool RunUnattended(string wsdl, int milliseconds)
		{
			// The arguments are the description's path and SOAP1.2. MONO_IOMAP=all lets Mono
			// accept paths whose case or separators differ from the file system.
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(frmWizard).Assembly.Location + "\" \"" + wsdl + "\" SOAP1.2");
			start.UseShellExecute = false;
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (Process process = Process.Start(start))
			{
				bool exited = process.WaitForExit(milliseconds);
				if (!exited)
				{
					// A run still waiting, for example in a message box, is killed so it does not
					// outlive the test.
					process.Kill();
				}
				return exited;
			}
		}

		private static void LoadWithBasicLogin(frmWizard wizard, string url, string answer)
		{
			Get<CheckBox>(wizard, "cbAuthenticate").Checked = true;
			Get<RadioButton>(wizard, "rbAuthenticateBasic").Checked = true;
			Get<TextBox>(wizard, "txtURL").Text = url;
			// While Next blocks inside the login dialog's modal loop, this timer polls every 200
			// ms, fills the first dialog it finds and presses the given button.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 200;
			timer.Tick += (sender, e) =>
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form is dlgLogin)
					{
						timer.Stop();
						Get<TextBox>(form, "txtUserID").Text = "alice";
						Get<TextBox>(form, "txtPassword").Text = "s3cret";
						Get<Button>(form, answer).PerformClick();
						return;
					}
				}
			};
			timer.Start();
			Get<Button>(wizard, "btnNext").PerformClick();
			timer.Dispose();
			// Lets the wizard finish handling the load before the test checks it.
			Application.DoEvents();
		}

		private static frmWizard Open()
		{
			frmWizard wizard = new frmWizard();
			wizard.Show();
			// Handles the show and load messages so control states match what a user would see.
			Application.DoEvents();
			return wizard;
		}

		private static void LoadWsdl(frmWizard wizard, string url)
		{
			Get<TextBox>(wizard, "txtURL").Text = url;
			Get<Button>(wizard, "btnNext").PerformClick();
			Application.DoEvents();
		}

		/// <summary>
		/// From the operations page: Next, the files page filled in, a SOAP version, Generate.
		/// </summary>
		private static void Generate(frmWizard wizard, string folder, string soapVersion)
		{
			// The first Next leaves the operations page, so the rows selected at that moment are
			// the ones generated; the second Next, on the files page, starts generation.
			Get<Button>(wizard, "btnNext").PerformClick();
			Get<TextBox>(wizard, "txtFolder").Text = folder;
			Get<TextBox>(wizard, "txtProxy").Text = "shop.apl";
			Get<TextBox>(wizard, "txtConfig").Text = "shop.config";
			Get<TextBox>(wizard, "txtLog").Text = "shop.log";
			Get<RadioButton>(wizard, soapVersion).Checked = true;
			Get<Button>(wizard, "btnNext").PerformClick();
			Application.DoEvents();
		}

		private static string Row(DataGridView grid, int index)
		{
			DataGridViewRow row = grid.Rows[index];
			return row.Cells[0].Value + " " + row.Cells[1].Value + " " + row.Cells[2].Value;
		}

		private static T Get<T>(Form form, string name) where T : Control
		{
			// Searches nested controls too. A name that is not found throws
			// IndexOutOfRangeException and fails the test.
			return (T)form.Controls.Find(name, true)[0];
		}

		private static string NewFolder()
		{
			// A new GUID folder each time, so runs never share files.
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		private static string Sample(string folder)
		{
			string path = Path.Combine(folder, "shop.wsdl");
			// File.Copy throws if the file exists, so each folder is given one copy.
			File.Copy(SampleFile, path);
			return path;
		}
	}
}
