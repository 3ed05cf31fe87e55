using Microsoft.Win32;
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.IO;

using System.Xml;

using ProxyGeneration;
using System.Data;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net;

namespace WebServicesWizard
{
	public class frmWizard : Form
	{
		// Member Variables used to track the data objects and state of the user interface
		private ProxyGeneratorController m_controller = null;
		/// <summary>
		/// Drives whether Next on the files page runs generation again and whether it reads
		/// Generate. It is cleared only just before generation runs.
		/// </summary>
		private bool m_changesHaveBeenMade = false;
		/// <summary>
		/// Set while code fills controls, so the change handlers do not count those fills as user
		/// edits. Always reset it in a finally block, or later user edits stop being tracked.
		/// </summary>
		private bool m_changeMadeProgrammatically = false;
		private List<GlobalOperation> m_lstGlobalOps = null;
		private string m_defaultFolder = Environment.CurrentDirectory;
		private string m_defaultFileName = string.Empty;
		/// <summary>
		/// Holds row positions, not operations. They only match when the same description is loaded
		/// again in the same order.
		/// </summary>
		private List<int> m_selectedOpIndexes = null;
		private TDWSException lastException = null;
		private bool m_IsRunningFromCommandLine = false;

		public frmWizard()
		{
		
			InitializeComponent();
			
		}

		private void frmWizard_Load(object sender, EventArgs e)
		{
			try
			{
				// Argument 0 is the executable path. A numeric first argument is the theme that
				// Program applies; any other extra argument switches to unattended mode.
				if (Environment.GetCommandLineArgs().Length > 1 && !int.TryParse(Environment.GetCommandLineArgs()[1], out _)) 
				{
					// Hiding the form from the taskbar recreates its window, which raises Load
					// again; the run starts only the first time.
					if (!m_IsRunningFromCommandLine)
					{
						m_IsRunningFromCommandLine = true;
						// Run once the form is shown: under Mono a form closed inside its Load event
						// keeps receiving paint messages and the process never exits.
						this.BeginInvoke(new MethodInvoker(this.RunFromCommandLine));
					}
				}
				else
				{

					// Display the UI wizard already created in Visual Studio.NET
					// Size the form to be just big enough for the URL and browse controls
					// which is all that we display initially
					this.Size = new System.Drawing.Size(this.panelUrl.Width + 30,
						this.panelUrl.Height + 100);
					// Panels are spread out at design time. They are hidden and moved onto the URL
					// panel's position so only one page shows at a time.
					this.panelOps.Visible = false;
					this.panelFiles.Visible = false;
					this.panelResults.Visible = false;
					// Since the panelOps was set visible at design time
					// Use the size of the URL panel to make it match
					this.panelOps.Top = this.panelUrl.Top;
					this.panelFiles.Left = this.panelUrl.Left;
					this.panelResults.Top = this.panelUrl.Top;
					this.panelResults.Left = this.panelUrl.Left;
					// Done sizing - now center the form
					this.CenterToScreen();
				}
			}
			catch (Exception exc)
			{
				ReportError("frmWizard_Load", exc);
			}
		}

		private void frmWizard_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (this.panelResults.Visible)
			{
				// Ctrl-T arrives in KeyPress as character 20. The form gets it before the focused
				// control because KeyPreview is set.
				if (e.KeyChar == (char)20)	// Ctrl-T
				{
					ExpandMessages();
				}
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void txtURL_TextChanged(object sender, EventArgs e)
		{
			try
			{
				// The URL text has no guard for programmatic changes, so setting it from Browse or
				// the command line also marks changes.
				if (this.txtURL.Text.Length > 0)
				{
					this.btnNext.Enabled = true;
					m_changesHaveBeenMade = true;
				}
				else
				{
					this.btnNext.Enabled = false;
				}
			}
			catch (Exception exc)
			{
				ReportError("txtUrl_TextChanged", exc);
			}
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			try
			{
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.Filter = "Service Description Files (*.wsdl)|*.wsdl";
				dlg.Title = "Select a Service Description File";
				dlg.InitialDirectory = m_defaultFolder;
				DialogResult result = dlg.ShowDialog(this);
				if (result == DialogResult.OK)
				{
					string fileName = dlg.FileName;
					this.txtURL.Text = fileName;
					FileInfo fileInfo = new FileInfo(fileName);
					// The name is cut at the first dot, so "svc.v2.wsdl" gives "svc". A name with
					// no dot leaves the previous default in place.
					if (fileInfo.Name.IndexOf(".") > -1)
					{
						m_defaultFileName = fileInfo.Name.Substring(0, fileInfo.Name.IndexOf("."));
					}
					m_defaultFolder = fileInfo.DirectoryName;
				}
			}
			catch (Exception exc)
			{
				ReportError("btnBrowse_Click", exc);
			}
		}

		private void dgOperations_SelectionChanged(object sender, EventArgs e)
		{
			try
			{
				// Next stays disabled until at least one operation is selected.
				if (this.dgOperations.SelectedRows.Count > 0)
				{
					this.btnNext.Enabled = true;
					// Only track changes to operations selections if the change is made by the user
					if (!m_changeMadeProgrammatically)
					{
						m_changesHaveBeenMade = true;
					}
				}
				else
				{
					this.btnNext.Enabled = false;
				}
			}
			catch (Exception exc)
			{
				ReportError("dgOperations_SelectionChanged", exc);
			}
		}

		private void btnSelectAll_Click(object sender, EventArgs e)
		{
			try
			{

				foreach (DataGridViewRow row in this.dgOperations.Rows)
				{
					row.Selected = true;
				}
			}
			catch (Exception exc)
			{
				ReportError("btnSelectAll_Click", exc);
			}
		}

		private void btnUnselectAll_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.dgOperations.SelectedRows.Count > 0)
				{
					foreach (DataGridViewRow row in this.dgOperations.SelectedRows)
					{
						row.Selected = false;
					}
				}
			}
			catch (Exception exc)
			{
				ReportError("btnUnselectAll_Click", exc);
			}
		}

		private void btnPrevious_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.panelUrl.Visible)
				{
					this.btnPrevious.Enabled = false;
				}
				else if (this.panelOps.Visible)
				{
					this.panelOps.Visible = false;
					this.panelUrl.Visible = true;
					this.Text = "Web Services Wizard - Step 1 of 4";
					this.btnNext.Enabled = (this.txtURL.Text != string.Empty);
					this.btnPrevious.Enabled = false;
					// The selection is saved only when nothing has changed. After a URL edit the
					// row indexes could point to a different list of operations.
					if (!m_changesHaveBeenMade)
					{
						// Save off the list of selected operations in case the user moves back and chooses not to change it
						m_selectedOpIndexes = new List<int>();
						foreach (DataGridViewRow row in this.dgOperations.SelectedRows)
						{
							m_selectedOpIndexes.Add(row.Index);
						}
					}
				}
				else if (this.panelFiles.Visible)
				{
					this.panelFiles.Visible = false;
					this.panelOps.Visible = true;
					this.Text = "Web Services Wizard - Step 2 of 4";
					// Generate is offered only on the files page, so stepping back restores Next.
					this.btnNext.Text = "&Next";
				}
				else if (this.panelResults.Visible)
				{
					this.panelResults.Visible = false;
					this.panelFiles.Visible = true;
					this.Text = "Web Services Wizard - Step 3 of 4";
					// This only refills boxes that are empty, so edits made before stepping back
					// are kept.
					UpdateFileInfo();
					if (m_changesHaveBeenMade)
					{
						this.btnNext.Text = "Ge&nerate";
					}
					else
					{
						this.btnNext.Text = "&Next";
					}
				}
				else
				{
					// It is unlikely that we will ever get to this point, but just in case - 
					// something is wrong, and the back button will reset to the first page
					this.panelUrl.Visible = true;
					this.Text = "Web Services Wizard - Step 1 of 4";
					this.btnNext.Text = "&Next";
					this.btnPrevious.Enabled = false;
				}
			}
			catch (Exception exc)
			{
				ReportError("btnPrevious_Click", exc);
			}
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			try
			{
				// Move from page to page based on which page is currently visible
				if (panelUrl.Visible)
				{
					// When you hit next from the page where the user chooses a WSDL,
					// go load the available operations from the WSDL
					if (LoadOperations())
					{
						// If the operations can be loaded, hide the URL page
						// and display the ops page
						this.panelUrl.Visible = false;
						this.panelOps.Visible = true;
						this.Text = "Web Services Wizard - Step 2 of 4";
						this.btnPrevious.Enabled = true;
						// When you first get to the ops page, clear out the files
						// page and results page
						ClearOldInfo();
						if (!m_changesHaveBeenMade)
						{
							// If there are no changes, reselect the ops previously selected by the user
							ReSelectOperations();
						}
					}
				}
				else if (this.panelOps.Visible)
				{
					panelOps.Visible = false;
					panelFiles.Visible = true;
					this.Text = "Web Services Wizard - Step 3 of 4";
					UpdateFileInfo();
					if (m_changesHaveBeenMade)
					{
						// If any files have been changed, the next button changes to the 'Generate' button
						this.btnNext.Text = "Ge&nerate";
					}
				}
				else if (panelFiles.Visible)
				{
					// The flag is cleared before generating, so returning to this page shows Next.
					// Without further edits, Next then re-shows the old results instead of
					// regenerating.
					if (m_changesHaveBeenMade)
					{
						m_changesHaveBeenMade = false;
						KickoffGeneration();
					}
					panelFiles.Visible = false;
					panelResults.Visible = true;
					this.Text = "Web Services Wizard - Step 4 of 4";
					// By the time we get to the results page, allow the user to just click done
					this.btnNext.Text = "Do&ne";
					// Once on the results page, the only way forward is Done, which closes the
					// form.
					this.btnCancel.Visible = false;
					this.btnPrevious.Visible = false;
				}
				else if (panelResults.Visible)
				{
					this.Close();
				}
				else
				{
					// It is unlikely that we will ever get to this point, but just in case - 
					// something is wrong, so reset to the first page
					this.panelUrl.Visible = true;
					this.Text = "Web Services Wizard - Step 1 of 4";
				}
			}
			catch (Exception exc)
			{
				ReportError("btnNext_Click", exc);
			}
		}

		private void btnBrowseForPath_Click(object sender, EventArgs e)
		{
			try
			{
				// Default folder path and file names should have been set when the file information form was loaded
				FolderBrowserDialog dlg = new FolderBrowserDialog();
				dlg.SelectedPath = m_defaultFolder;
				dlg.Description = "Select a folder for the output files: ";
				dlg.ShowNewFolderButton = true;
				DialogResult result = dlg.ShowDialog(this);
				if (result == DialogResult.OK)
				{
					this.txtFolder.Text = dlg.SelectedPath;
					m_defaultFolder = dlg.SelectedPath;
				}
			}
			catch (Exception exc)
			{
				ReportError("btnBrowseForPath_Click", exc);
			}
		}

		private void txtFolder_TextChanged(object sender, EventArgs e)
		{
			if (!m_changeMadeProgrammatically)
			{
				CheckPanelFilesInput();
			}
		}

		private void txtProxy_TextChanged(object sender, EventArgs e)
		{
			if (!m_changeMadeProgrammatically)
			{
				CheckPanelFilesInput();
			}
		}

		private void txtConfig_TextChanged(object sender, EventArgs e)
		{
			if (!m_changeMadeProgrammatically)
			{
				CheckPanelFilesInput();
			}
		}

		private void txtLog_TextChanged(object sender, EventArgs e)
		{
			if (!m_changeMadeProgrammatically)
			{
				CheckPanelFilesInput();
			}
		}

		private void rbAutomatic_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!m_changeMadeProgrammatically)
			{
				CheckPanelFilesInput();
			}
		}

		private void rb11_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!m_changeMadeProgrammatically)
			{
				CheckPanelFilesInput();
			}
		}

		private void rb12_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!m_changeMadeProgrammatically)
			{
				CheckPanelFilesInput();
			}
		}

		private void cbAuthenticate_CheckedChanged(object sender, EventArgs e)
		{
			// Authentication options are only available when authentication is requested
			this.panelAuthenticate.Enabled = this.cbAuthenticate.Checked;
			// Toggling the box either way resets the choice to NTLM.
			this.rbAuthenticateNTLM.Checked = true;
		}

		private void ReSelectOperations()
		{
			try
			{
				// Use a try/catch block - if an old selection doesn't exist, catch the error and forget about it
				if (m_selectedOpIndexes != null)
				{
					m_changeMadeProgrammatically = true;
					foreach (int index in m_selectedOpIndexes)
					{
						// Saved indexes past the end of the new grid are skipped. Any other
						// failure is swallowed below.
						if (index < this.dgOperations.Rows.Count)
						{
							this.dgOperations.Rows[index].Selected = true;
						}
					}
				}
			}
			catch
			{
			}
			finally
			{
				m_changeMadeProgrammatically = false;
			}

		}

		private void CheckPanelFilesInput()
		{
			// Ensures next button changes to generate button as soon as user starts changing params
			m_changesHaveBeenMade = true;
			if (this.panelFiles.Visible)
			{
				btnNext.Text = "Ge&nerate";
				// All four boxes must be non-empty before generation can be started.
				if (txtFolder.Text != string.Empty 
					&& txtProxy.Text != string.Empty 
					&& txtConfig.Text != string.Empty 
					&& txtLog.Text != string.Empty)
				{
					this.btnNext.Enabled = true;
				}
				else
				{
					this.btnNext.Enabled = false;
				}
			}
		}

		private void KickoffGeneration()
		{
			try
			{
				this.lastException = null;
				// First clear out the list of messages
				lstMessages.DataSource = null;
				lstMessages.Items.Clear();
				// Build the operations that need to be generated
				foreach (DataGridViewRow row in this.dgOperations.SelectedRows)
				{
					// The table is filled from this list in order, one row per operation. Sorting
					// the grid reorders its rows, so the table row bound to the grid row gives the index.
					m_lstGlobalOps[((DataTable)this.dgOperations.DataSource).Rows.IndexOf(((DataRowView)row.DataBoundItem).Row)].ShouldGenerate = true;
				}

				// Folder and file are joined with a backslash, e.g. "C:\out" and "svc.apl" give
				// "C:\out\svc.apl".
				string proxyPath = txtFolder.Text + "\\" + txtProxy.Text;
				string logPath = txtFolder.Text + "\\" + txtLog.Text;
				string configPath = txtFolder.Text + "\\" + txtConfig.Text;
				// The Automatic option is hidden in the designer and SOAP 1.2 is checked by
				// default. This value is only used if neither visible option is checked.
				SoapVersion soapVersion = SoapVersion.eAutomatic;
				// Determine SOAP version
				if (rb11.Checked)
				{
					soapVersion = SoapVersion.eSoap_1_1;
				}
				else if (rb12.Checked)
				{
					soapVersion = SoapVersion.eSoap_1_2;
				}
				// run the generator
				try
				{
					this.m_controller.BuildProxyForWebService(m_lstGlobalOps, proxyPath, logPath, configPath, soapVersion);
					txtResults.Text = "The wizard has successfully generated the proxy and config files!";
					// If there are any messages after generation, let the user know
					if (WarningSystem.Messages.Count > 0)
					{
						this.lstMessages.Visible = true;
						this.lblResults.Top = 15;
						this.txtResults.Top = 15;
					}
					else
					{
						this.lstMessages.Visible = false;
						this.lblResults.Top = 45;
						this.txtResults.Top = 45;
					}
				}
				catch (TDWSException ex)
				{
					this.lastException = ex;
					txtResults.Text = "The wizard was unsuccessful - see Messages below.";
					lstMessages.Items.Add("Error: " + ex.Message);
					this.lstMessages.Visible = true;
					this.lblResults.Top = 15;
					this.txtResults.Top = 15;
				}
				// Now determine where the messages from the generation should go - to the file or to the display
				if (WarningSystem.Messages.Count > 0)
				{
					if (m_IsRunningFromCommandLine)
					{
						StreamWriter logFile = new StreamWriter(logPath, true);
						foreach (string message in WarningSystem.Messages)
						{

							logFile.WriteLine(message);
						}
						logFile.Close();
					}
					else
					{
						foreach (string message in WarningSystem.Messages)
						{
							lstMessages.Items.Add(message);
						}
					}
				}
			}
			catch (Exception exc)
			{
				ReportError("KickoffGeneration", exc);
			}
		}

		private void ClearOldInfo()
		{
			try
			{
				m_changeMadeProgrammatically = true;
				txtFolder.Text = string.Empty;
				txtProxy.Text = string.Empty;
				txtConfig.Text = string.Empty;
				txtLog.Text = string.Empty;
				lstMessages.DataSource = null;
				lstMessages.Items.Clear();
				lstMessages.Visible = false;
			}
			catch (Exception exc)
			{
				ReportError("ClearOldInfo", exc);
			}
			finally
			{
				m_changeMadeProgrammatically = false;
			}
		}

		private void UpdateFileInfo()
		{
			try
			{
				m_changeMadeProgrammatically = true;
				if (txtFolder.Text == string.Empty)
				{
					txtFolder.Text = m_defaultFolder;
				}

				if (txtProxy.Text == string.Empty)
				{
					txtProxy.Text = m_defaultFileName + ".apl";
				}
				if (txtConfig.Text == string.Empty)
				{
					txtConfig.Text = m_defaultFileName + ".config";
				}
				if (txtLog.Text == string.Empty)
				{
					txtLog.Text = m_defaultFileName + ".log";
				}

			}
			catch (Exception exc)
			{
				ReportError("UpdateFileInfo", exc);
			}
			finally
			{
				m_changeMadeProgrammatically = false;
			}
		}

		private bool LoadOperations()
		{

			bool returnVal = false;
			Uri uri = null;

			// Text that is not a valid absolute URI or path throws here, outside the try. The
			// caller's handler then reports it.
			uri = new Uri(this.txtURL.Text);
			// Unattended runs accept only local file paths.
			if ((m_IsRunningFromCommandLine) && (!uri.IsFile))
			{
				System.Windows.Forms.MessageBox.Show(
					"Getting a .wsdl file from a URL is not currently supported." + Environment.NewLine +
					"Save the .wsdl to a file on your computer and try again.",
					"Team Developer Web Services");
				return false;
			}
			try
			{
				// If the authenticate box is checked, get the active credentials and supply them to the XmlResolver,
				// otherwise use the default XmlResolver.
				XmlUrlResolver xmlResolver = new XmlUrlResolver();
				this.Cursor = Cursors.WaitCursor;
				// The grid is emptied first, so a failed load leaves no stale operations.
				dgOperations.DataSource = null;

				m_controller = new ProxyGeneratorController();

				// If the user wants to authenticate, and the .wsdl is from a URL...
				if (this.cbAuthenticate.Checked && !uri.IsFile && uri.IsAbsoluteUri)
				{
					// If they authenticate via NTLM, the Credentials property of the XmlResolver
					// can be set to System.Net.CredentialCache.DefaultCredentials.
					ICredentials creds = null;
					if (this.rbAuthenticateNTLM.Checked)
					{
						creds = System.Net.CredentialCache.DefaultCredentials;
					}
					// If they authenticate via BASIC or DIGEST, use the UI to get a userid/password.
					else
					{
						dlgLogin login = new dlgLogin();
						// If the login is cancelled, no credentials are set and the load goes
						// ahead with the resolver's defaults.
						if (login.ShowDialog(this) != DialogResult.Cancel)
						{
							CredentialCache cc = new CredentialCache();
							string userID = login.userID;
							string password = login.password;
							string absoluteUri = uri.AbsoluteUri;
							Uri cacheUri = new Uri(absoluteUri.Substring(0, absoluteUri.IndexOf(uri.AbsolutePath)));
							if (this.rbAuthenticateBasic.Checked)
							{
								cc.Add(cacheUri, "Basic", new System.Net.NetworkCredential(userID, password));
							}
							else
							{
								cc.Add(cacheUri, "Digest", new System.Net.NetworkCredential(userID, password));
							}
							creds = cc;
						}
					}
					// Once the credentials are figured out, supply them to the XmlResolver
					if (creds != null)
					{
						xmlResolver.Credentials = creds;
					}
				}
				m_controller.LoadServiceDescription(uri, xmlResolver);
				// For local files the default name comes from the Browse dialog or the command
				// line instead.
				if (!uri.IsFile)
				{
					m_defaultFileName = GetWebServiceNameFromUrl(uri.AbsoluteUri);
				}
				m_lstGlobalOps = m_controller.GetAllOperations();
				PopulateDataGridView();
				returnVal = true;
			}
			catch (Exception exc)
			{
				ReportError("LoadOperations", exc);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}

			return returnVal;
		}

		// Requests the WSDL from the given URI, applying the selected authentication
		private Stream GetWSDLStream(string requestUri, ref bool userCancelled)
		{
			HttpWebRequest request;
			HttpWebResponse response;
			Stream wsdlStream = null;
			CredentialCache credCache = new CredentialCache();
			requestUri = requestUri.Replace("\\", "/");
			try
			{
				ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(ValidateServerCertificate);
				request = (HttpWebRequest)WebRequest.Create(requestUri);
				request.Method = "GET";
				if (this.cbAuthenticate.Checked)
				{
					if (this.rbAuthenticateNTLM.Checked)
					{
						request.Credentials = CredentialCache.DefaultCredentials;
					}
					else
					{
						string userID = "";
						string password = "";
						dlgLogin login = new dlgLogin();
						if (login.ShowDialog(this) == DialogResult.Cancel)
						{
							userCancelled = true;
							return null;
						}
						userID = login.userID;
						password = login.password;
						if (this.rbAuthenticateBasic.Checked)
						{
							credCache.Add(new Uri(requestUri), "Basic", new NetworkCredential(userID, password));
						}
						else
						{
							credCache.Add(new Uri(requestUri), "Digest", new NetworkCredential(userID, password));
						}
						request.Credentials = credCache;
					}
				}
				response = (HttpWebResponse)request.GetResponse();
				wsdlStream = response.GetResponseStream();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return wsdlStream;
		}

		// Validates that an SSL is accepted
		public static bool ValidateServerCertificate(
			object sender,
			X509Certificate certificate,
			X509Chain chain,
			SslPolicyErrors sslPolicyErrors)
		{
			if (sslPolicyErrors == SslPolicyErrors.None)
				return true;

			// Allow SSL connection to be made, if the user wants to.
			if (MessageBox.Show("The server provided a certificate which is not fully trusted. Do you wish to accept it anyway?", "SSL Certificate Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
				return true;
			return false;
		}

		private void PopulateDataGridView()
		{
			try
			{
				// This code turns a list of global operations, which is a useful way to store
				// the data internally, into a data grid view (a UI control that will display
				// a row of data for each member of the list).

				// First, put the data into a data table
				DataTable table = new DataTable();
				table.Columns.Add("Port Type");
				table.Columns.Add("Operation");
				table.Columns.Add("MEP");
				string[] arrParts;
				foreach (GlobalOperation op in m_lstGlobalOps)
				{
					// The global operation string has tabs between the operation
					// name and the mep (message exchange pattern) type
					// Split on "\t" and put each part into its own grid column
					arrParts = op.ToString().Split(new string[] { "\t" }, StringSplitOptions.None);
					// Add the new row to the table
					table.Rows.Add(arrParts[0],
						arrParts[1],
						arrParts[2]);
				}

				// Now that the table is ready, put it in the grid
				this.dgOperations.DataSource = table;

				// Columns all autosize based on the data, but now is the time to resize
				// them such that the widest column will only take up 50% of the grid
				this.dgOperations.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
				int col1Width = this.dgOperations.Columns[0].Width;
				int col2Width = this.dgOperations.Columns[1].Width;
				int col3Width = this.dgOperations.Columns[2].Width;

				this.dgOperations.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
				// Take into account the VScrollBar if it is there
				// It shouldn't take up space in the columns
				int VScrollWidth = 3;
				foreach (Control control in this.dgOperations.Controls)
				{
					if (control is VScrollBar)
					{
						if (!control.Enabled)
						{
							break;
						}
						VScrollWidth += control.Width;
						break;
					}
				}
				// Not too many columns, just divide by 3
				if (col1Width + col2Width + col3Width < (this.dgOperations.Width - VScrollWidth))
				{
					// Spare width is shared equally using integer division. For example, grid 441,
					// columns 100+150+60 and allowance 3 give (441-313)/3 = 42, so widths become
					// 142, 192 and 102.
					int fillerWidth = (this.dgOperations.Width - (col1Width + col2Width + col3Width + VScrollWidth)) / 3;
					this.dgOperations.Columns[0].Width = col1Width + fillerWidth;
					this.dgOperations.Columns[1].Width = col2Width + fillerWidth;
					this.dgOperations.Columns[2].Width = col3Width + fillerWidth;
				}
				else
				{
					// When content is wider than the grid, natural widths are kept and the grid
					// scrolls sideways.
					this.dgOperations.Columns[0].Width = col1Width;
					this.dgOperations.Columns[1].Width = col2Width;
					this.dgOperations.Columns[2].Width = col3Width;
				}

				// Also make the datagrid view read-only
				// No need to re-organize the grid, shouldn't be any editing
				this.dgOperations.ReadOnly = true;
				this.dgOperations.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				this.dgOperations.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				this.dgOperations.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				this.dgOperations.Refresh();
			}
			catch (Exception exc)
			{
				ReportError("PopulateDataGridView", exc);
			}
		}

		private bool GetFilePathFromUser(ref string fileName,
			ref string folderPath, string title, string filter)
		{
			try
			{
				SaveFileDialog dlg = new SaveFileDialog();
				dlg.OverwritePrompt = false;
				// Set appropriate filter and filename
				// Filters are set to provide a suggestion as to what type of files
				// are appropriate
				dlg.Filter = filter;
				dlg.Title = title;
				dlg.InitialDirectory = folderPath;
				dlg.FileName = fileName;
				// Open dialog and allow folder creation
				DialogResult result = dlg.ShowDialog(this);
				if (result == DialogResult.OK)
				{
					// User could still have changed their mind by hitting
					// Ok without choosing a file
					string fileToUse = dlg.FileName;
					FileInfo fileInfo = new FileInfo(fileToUse);
					fileName = fileInfo.Name;
					folderPath = fileInfo.DirectoryName;
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception exc)
			{
				ReportError("GetFilePathFromUser", exc);
				return false;
			}
		}

		private string GetWebServiceNameFromUrl(string strUrl)
		{
			try
			{
				string pathDelimiter = String.Empty;

				// Observe if the absolute path is separated by a forward slash or backslash
				if (strUrl.IndexOf("/") > -1)
				{
					pathDelimiter = "/";
				}
				else if (strUrl.IndexOf("\\") > -1)
				{
					pathDelimiter = "\\";
				}

				// Take out everything but the filename with extension 
				while (strUrl.IndexOf(pathDelimiter) > -1)
				{
					strUrl = strUrl.Substring(strUrl.IndexOf(pathDelimiter) + 1);
				}
				// Take away the extension if there is one
				if (strUrl.IndexOf(".") > -1)
				{
					strUrl = strUrl.Substring(0, strUrl.IndexOf("."));
				}
				// Take away any file parameters that might be there (i.e. the ?wsdl parameter)
				if (strUrl.IndexOf("?") > -1)
				{
					strUrl = strUrl.Substring(0, strUrl.IndexOf("?"));
				}
				return strUrl;
			}
			catch (Exception exc)
			{
				ReportError("GetWebServiceNameFromUrl", exc);
				return string.Empty;
			}
		}

		/// <summary>
		/// Any error jumps to the results page. Since that page is then visible, Next closes the
		/// form.
		/// </summary>
		private void ReportError(string sMethod, Exception ex)
		{
			try
			{
				// Don't want the user to see any UI but the message panel and the close button
				panelUrl.Visible = false;
				panelOps.Visible = false;
				panelFiles.Visible = false;
				panelResults.Visible = true;
				this.btnNext.Text = "Close";
				this.btnNext.Enabled = true;
				// Previous stays enabled so the user can return to the files page from the error.
				this.btnPrevious.Enabled = true;

				// Too many of the user's errors ended up in the log file,
				// so the wizard needs to notify the users of the error.
				this.txtResults.Text = "An error occurred in the Wizard form's method '" + sMethod + "'";
				this.lstMessages.Items.Add(ex.Message);
				this.lstMessages.Visible = true;
				this.lblResults.Top = 15;
				this.txtResults.Top = 15;
				// An unattended run's form is invisible, so the error is shown in a message box too.
				if (m_IsRunningFromCommandLine)
				{
					MessageBox.Show(this.txtResults.Text + ": " + ex.Message);
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show("Error occurred in method 'ReportError': " + exc.Message);
			}
		}

		/// <summary>
		/// Replaces the list with the chain of exception messages, outermost first. Only a
		/// generation exception is stored, so for other errors Ctrl-T does nothing.
		/// </summary>
		private void ExpandMessages()
		{
			if (this.lastException != null)
			{
				this.lstMessages.Items.Clear();
				Exception currEx = this.lastException;
				while (currEx != null)
				{
					this.lstMessages.Items.Add(currEx.Message);
					currEx = currEx.InnerException;
				}
			}
		}

		private void RunFromCommandLine()
		{
			try
			{
				// Invisible form so we can move on to the "real" part of the wizard
				this.Opacity = 0;
				this.ShowInTaskbar = false;
				this.txtURL.Text = Environment.GetCommandLineArgs()[1];
				// Determine soap version from args
				if (Environment.GetCommandLineArgs().Length > 2)
				{
					// The second argument is case-insensitive. An unknown value picks Automatic,
					// and without it the designer default of SOAP 1.2 stays.
					switch (Environment.GetCommandLineArgs()[2].ToUpper(System.Globalization.CultureInfo.InvariantCulture))
					{
						case "SOAP1.1":
							this.rb11.Checked = true;
							break;
						case "SOAP1.2":
							this.rb12.Checked = true;
							break;
						default:
							this.rbAutomatic.Checked = true;
							break;
					}
				}

				if (LoadOperations())
				{
					// Every operation is selected, so all of them are generated.
					this.dgOperations.SelectAll();
				}
				else
				{
					// The error has been shown, and there is nothing to generate.
					this.Close();
					return;
				}

				// Derive the default output folder and file name from the .wsdl path
				FileInfo info = new FileInfo(txtURL.Text);

				if (info.Name.IndexOf(".") > -1)
				{
					this.m_defaultFileName = info.Name.Substring(0, info.Name.IndexOf("."));
				}
				this.m_defaultFolder = info.DirectoryName;

				// The file boxes start empty here, so all four receive defaults built from the
				// name above.
				UpdateFileInfo();

				// Because unattended mode is set, generation messages are written to the log file
				// instead of the screen.
				KickoffGeneration();
				// The results page is invisible, so a failed generation is shown in a message box.
				if (this.lastException != null)
				{
					MessageBox.Show("The wizard was unsuccessful: " + this.lastException.Message);
				}

				// Done: close the wizard
				this.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show("An error occurred while running the application from the command line:" +
					ex.Message + Environment.NewLine +
					"Please check your arguments and try again." + Environment.NewLine + "First arg should be full path of .wsdl file; second optional arg should be the SOAP version, e.g., 'SOAP1.1'",
					"Team Developer Web Services");
				this.Close();
			}
		}

		private void SetRegistryKey(string path)
		{
			try
			{
				RegistryKey HKCU = Registry.CurrentUser;
				RegistryKey TSoft = HKCU.OpenSubKey("Software", true);
				RegistryKey TPath = TSoft.OpenSubKey(@"Vallara\SQLWindows 5.1\WebServices", true);
				if (TPath == null)
					TPath = TSoft.CreateSubKey(@"Vallara\SQLWindows 5.1\WebServices");
				TPath.SetValue("LastImport", path, RegistryValueKind.String);
				TPath.Close();
				TSoft.Close();
				HKCU.Close();
			}
			catch
			{
			}
		}
        #region Windows Code

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		private Label label1;
		private TextBox txtURL;
		private Button btnBrowse;
		private Button btnNext;
		private Button btnSelectAll;
		private Button btnUnselectAll;
		private TextBox txtLog;
		private TextBox txtConfig;
		private TextBox txtProxy;
		private Label label5;
		private Label label4;
		private Label label6;
		private Panel panelUrl;
		private Panel panelOps;
		private Panel panelFiles;
		private Panel panelResults;
		private Button btnPrevious;
		private Label label7;
		private Label label2;
		private Label label3;
		private Label lblResults;
		private TextBox txtFolder;
		private Button btnBrowseForPath;
		private GroupBox groupBox1;
		private ListBox lstMessages;
		private Label txtResults;
		private DataGridView dgOperations;
		private GroupBox groupBox2;
		private RadioButton rb12;
		private RadioButton rb11;
		private RadioButton rbAutomatic;
		private Button btnCancel;
		private CheckBox cbAuthenticate;
		private Panel panelAuthenticate;
		private RadioButton rbAuthenticateDigest;
		private RadioButton rbAuthenticateBasic;
		private RadioButton rbAuthenticateNTLM;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWizard));
			this.label1 = new System.Windows.Forms.Label();
			this.txtURL = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnSelectAll = new System.Windows.Forms.Button();
			this.btnUnselectAll = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.txtLog = new System.Windows.Forms.TextBox();
			this.txtConfig = new System.Windows.Forms.TextBox();
			this.txtProxy = new System.Windows.Forms.TextBox();
			this.panelUrl = new System.Windows.Forms.Panel();
			this.panelAuthenticate = new System.Windows.Forms.Panel();
			this.rbAuthenticateDigest = new System.Windows.Forms.RadioButton();
			this.rbAuthenticateBasic = new System.Windows.Forms.RadioButton();
			this.rbAuthenticateNTLM = new System.Windows.Forms.RadioButton();
			this.cbAuthenticate = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.panelOps = new System.Windows.Forms.Panel();
			this.dgOperations = new System.Windows.Forms.DataGridView();
			this.label2 = new System.Windows.Forms.Label();
			this.panelFiles = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rb12 = new System.Windows.Forms.RadioButton();
			this.rb11 = new System.Windows.Forms.RadioButton();
			this.rbAutomatic = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnBrowseForPath = new System.Windows.Forms.Button();
			this.txtFolder = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.panelResults = new System.Windows.Forms.Panel();
			this.txtResults = new System.Windows.Forms.Label();
			this.lstMessages = new System.Windows.Forms.ListBox();
			this.lblResults = new System.Windows.Forms.Label();
			this.btnPrevious = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.panelUrl.SuspendLayout();
			this.panelAuthenticate.SuspendLayout();
			this.panelOps.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgOperations)).BeginInit();
			this.panelFiles.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panelResults.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 88);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Please enter the URL of a WSDL file:";
			// 
			// txtURL
			// 
			this.txtURL.Location = new System.Drawing.Point(19, 104);
			this.txtURL.Name = "txtURL";
			this.txtURL.Size = new System.Drawing.Size(443, 20);
			this.txtURL.TabIndex = 1;
			this.txtURL.TextChanged += new System.EventHandler(this.txtURL_TextChanged);
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(387, 130);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(75, 23);
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "&Browse...";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// btnNext
			// 
			this.btnNext.Enabled = false;
			this.btnNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnNext.Location = new System.Drawing.Point(396, 324);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(75, 31);
			this.btnNext.TabIndex = 6;
			this.btnNext.Text = "&Next";
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Location = new System.Drawing.Point(311, 9);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Size = new System.Drawing.Size(71, 23);
			this.btnSelectAll.TabIndex = 8;
			this.btnSelectAll.Text = "Select &All";
			this.btnSelectAll.UseVisualStyleBackColor = true;
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// btnUnselectAll
			// 
			this.btnUnselectAll.Location = new System.Drawing.Point(388, 9);
			this.btnUnselectAll.Name = "btnUnselectAll";
			this.btnUnselectAll.Size = new System.Drawing.Size(71, 23);
			this.btnUnselectAll.TabIndex = 9;
			this.btnUnselectAll.Text = "&Unselect All";
			this.btnUnselectAll.UseVisualStyleBackColor = true;
			this.btnUnselectAll.Click += new System.EventHandler(this.btnUnselectAll_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(13, 95);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(47, 13);
			this.label6.TabIndex = 5;
			this.label6.Text = "Log File:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(13, 57);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(59, 13);
			this.label5.TabIndex = 4;
			this.label5.Text = "Config File:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(13, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "Generated Code:";
			// 
			// txtLog
			// 
			this.txtLog.Location = new System.Drawing.Point(16, 108);
			this.txtLog.Name = "txtLog";
			this.txtLog.Size = new System.Drawing.Size(246, 20);
			this.txtLog.TabIndex = 2;
			this.txtLog.TextChanged += new System.EventHandler(this.txtLog_TextChanged);
			// 
			// txtConfig
			// 
			this.txtConfig.Location = new System.Drawing.Point(16, 70);
			this.txtConfig.Name = "txtConfig";
			this.txtConfig.Size = new System.Drawing.Size(246, 20);
			this.txtConfig.TabIndex = 1;
			this.txtConfig.TextChanged += new System.EventHandler(this.txtConfig_TextChanged);
			// 
			// txtProxy
			// 
			this.txtProxy.Location = new System.Drawing.Point(16, 32);
			this.txtProxy.Name = "txtProxy";
			this.txtProxy.Size = new System.Drawing.Size(246, 20);
			this.txtProxy.TabIndex = 0;
			this.txtProxy.TextChanged += new System.EventHandler(this.txtProxy_TextChanged);
			// 
			// panelUrl
			// 
			this.panelUrl.Controls.Add(this.panelAuthenticate);
			this.panelUrl.Controls.Add(this.cbAuthenticate);
			this.panelUrl.Controls.Add(this.label7);
			this.panelUrl.Controls.Add(this.label1);
			this.panelUrl.Controls.Add(this.txtURL);
			this.panelUrl.Controls.Add(this.btnBrowse);
			this.panelUrl.Location = new System.Drawing.Point(9, 11);
			this.panelUrl.Name = "panelUrl";
			this.panelUrl.Size = new System.Drawing.Size(477, 309);
			this.panelUrl.TabIndex = 16;
			// 
			// panelAuthenticate
			// 
			this.panelAuthenticate.Controls.Add(this.rbAuthenticateDigest);
			this.panelAuthenticate.Controls.Add(this.rbAuthenticateBasic);
			this.panelAuthenticate.Controls.Add(this.rbAuthenticateNTLM);
			this.panelAuthenticate.Enabled = false;
			this.panelAuthenticate.Location = new System.Drawing.Point(82, 207);
			this.panelAuthenticate.Margin = new System.Windows.Forms.Padding(2);
			this.panelAuthenticate.Name = "panelAuthenticate";
			this.panelAuthenticate.Size = new System.Drawing.Size(115, 67);
			this.panelAuthenticate.TabIndex = 5;
			// 
			// rbAuthenticateDigest
			// 
			this.rbAuthenticateDigest.AutoSize = true;
			this.rbAuthenticateDigest.Location = new System.Drawing.Point(14, 46);
			this.rbAuthenticateDigest.Margin = new System.Windows.Forms.Padding(2);
			this.rbAuthenticateDigest.Name = "rbAuthenticateDigest";
			this.rbAuthenticateDigest.Size = new System.Drawing.Size(87, 17);
			this.rbAuthenticateDigest.TabIndex = 0;
			this.rbAuthenticateDigest.TabStop = true;
			this.rbAuthenticateDigest.Text = "HTTP Digest";
			this.rbAuthenticateDigest.UseVisualStyleBackColor = true;
			// 
			// rbAuthenticateBasic
			// 
			this.rbAuthenticateBasic.AutoSize = true;
			this.rbAuthenticateBasic.Location = new System.Drawing.Point(14, 24);
			this.rbAuthenticateBasic.Margin = new System.Windows.Forms.Padding(2);
			this.rbAuthenticateBasic.Name = "rbAuthenticateBasic";
			this.rbAuthenticateBasic.Size = new System.Drawing.Size(83, 17);
			this.rbAuthenticateBasic.TabIndex = 0;
			this.rbAuthenticateBasic.TabStop = true;
			this.rbAuthenticateBasic.Text = "HTTP Basic";
			this.rbAuthenticateBasic.UseVisualStyleBackColor = true;
			// 
			// rbAuthenticateNTLM
			// 
			this.rbAuthenticateNTLM.AutoSize = true;
			this.rbAuthenticateNTLM.Location = new System.Drawing.Point(14, 2);
			this.rbAuthenticateNTLM.Margin = new System.Windows.Forms.Padding(2);
			this.rbAuthenticateNTLM.Name = "rbAuthenticateNTLM";
			this.rbAuthenticateNTLM.Size = new System.Drawing.Size(55, 17);
			this.rbAuthenticateNTLM.TabIndex = 0;
			this.rbAuthenticateNTLM.TabStop = true;
			this.rbAuthenticateNTLM.Text = "NTLM";
			this.rbAuthenticateNTLM.UseVisualStyleBackColor = true;
			// 
			// cbAuthenticate
			// 
			this.cbAuthenticate.AutoSize = true;
			this.cbAuthenticate.Location = new System.Drawing.Point(56, 188);
			this.cbAuthenticate.Margin = new System.Windows.Forms.Padding(2);
			this.cbAuthenticate.Name = "cbAuthenticate";
			this.cbAuthenticate.Size = new System.Drawing.Size(236, 17);
			this.cbAuthenticate.TabIndex = 4;
			this.cbAuthenticate.Text = "WSDL on server that requires authentication";
			this.cbAuthenticate.UseVisualStyleBackColor = true;
			this.cbAuthenticate.CheckedChanged += new System.EventHandler(this.cbAuthenticate_CheckedChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(191, 140);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(180, 13);
			this.label7.TabIndex = 3;
			this.label7.Text = "Or Browse for a file from your system:";
			// 
			// panelOps
			// 
			this.panelOps.Controls.Add(this.dgOperations);
			this.panelOps.Controls.Add(this.label2);
			this.panelOps.Controls.Add(this.btnUnselectAll);
			this.panelOps.Controls.Add(this.btnSelectAll);
			this.panelOps.Location = new System.Drawing.Point(12, 361);
			this.panelOps.Name = "panelOps";
			this.panelOps.Size = new System.Drawing.Size(477, 309);
			this.panelOps.TabIndex = 17;
			// 
			// dgOperations
			// 
			this.dgOperations.AllowUserToAddRows = false;
			this.dgOperations.AllowUserToDeleteRows = false;
			this.dgOperations.AllowUserToResizeRows = false;
			this.dgOperations.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.dgOperations.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgOperations.Location = new System.Drawing.Point(17, 38);
			this.dgOperations.Name = "dgOperations";
			this.dgOperations.RowHeadersVisible = false;
			this.dgOperations.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgOperations.Size = new System.Drawing.Size(441, 263);
			this.dgOperations.TabIndex = 10;
			this.dgOperations.SelectionChanged += new System.EventHandler(this.dgOperations_SelectionChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(17, 17);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(213, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Please select from the available Operations:";
			// 
			// panelFiles
			// 
			this.panelFiles.Controls.Add(this.groupBox2);
			this.panelFiles.Controls.Add(this.groupBox1);
			this.panelFiles.Controls.Add(this.btnBrowseForPath);
			this.panelFiles.Controls.Add(this.txtFolder);
			this.panelFiles.Controls.Add(this.label3);
			this.panelFiles.Location = new System.Drawing.Point(503, 11);
			this.panelFiles.Name = "panelFiles";
			this.panelFiles.Size = new System.Drawing.Size(477, 309);
			this.panelFiles.TabIndex = 18;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.rb12);
			this.groupBox2.Controls.Add(this.rb11);
			this.groupBox2.Controls.Add(this.rbAutomatic);
			this.groupBox2.Location = new System.Drawing.Point(99, 242);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(278, 43);
			this.groupBox2.TabIndex = 20;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "SOAP Version";
			// 
			// rb12
			// 
			this.rb12.AutoSize = true;
			this.rb12.Checked = true;
			this.rb12.Location = new System.Drawing.Point(167, 20);
			this.rb12.Name = "rb12";
			this.rb12.Size = new System.Drawing.Size(69, 17);
			this.rb12.TabIndex = 2;
			this.rb12.TabStop = true;
			this.rb12.Text = "SOAP1.2";
			this.rb12.UseVisualStyleBackColor = true;
			this.rb12.CheckedChanged += new System.EventHandler(this.rb12_CheckedChanged);
			// 
			// rb11
			// 
			this.rb11.AutoSize = true;
			this.rb11.Location = new System.Drawing.Point(62, 19);
			this.rb11.Name = "rb11";
			this.rb11.Size = new System.Drawing.Size(69, 17);
			this.rb11.TabIndex = 1;
			this.rb11.Text = "SOAP1.1";
			this.rb11.UseVisualStyleBackColor = true;
			this.rb11.CheckedChanged += new System.EventHandler(this.rb11_CheckedChanged);
			// 
			// rbAutomatic
			// 
			this.rbAutomatic.AutoSize = true;
			this.rbAutomatic.Location = new System.Drawing.Point(24, 19);
			this.rbAutomatic.Name = "rbAutomatic";
			this.rbAutomatic.Size = new System.Drawing.Size(72, 17);
			this.rbAutomatic.TabIndex = 0;
			this.rbAutomatic.Text = "Auto&matic";
			this.rbAutomatic.UseVisualStyleBackColor = true;
			this.rbAutomatic.Visible = false;
			this.rbAutomatic.CheckedChanged += new System.EventHandler(this.rbAutomatic_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtLog);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.txtConfig);
			this.groupBox1.Controls.Add(this.txtProxy);
			this.groupBox1.Location = new System.Drawing.Point(99, 71);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(278, 138);
			this.groupBox1.TabIndex = 19;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Output Files";
			// 
			// btnBrowseForPath
			// 
			this.btnBrowseForPath.Location = new System.Drawing.Point(397, 46);
			this.btnBrowseForPath.Name = "btnBrowseForPath";
			this.btnBrowseForPath.Size = new System.Drawing.Size(65, 26);
			this.btnBrowseForPath.TabIndex = 18;
			this.btnBrowseForPath.Text = "Browse...";
			this.btnBrowseForPath.UseVisualStyleBackColor = true;
			this.btnBrowseForPath.Click += new System.EventHandler(this.btnBrowseForPath_Click);
			// 
			// txtFolder
			// 
			this.txtFolder.Location = new System.Drawing.Point(15, 24);
			this.txtFolder.Name = "txtFolder";
			this.txtFolder.Size = new System.Drawing.Size(446, 20);
			this.txtFolder.TabIndex = 17;
			this.txtFolder.TextChanged += new System.EventHandler(this.txtFolder_TextChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(189, 13);
			this.label3.TabIndex = 16;
			this.label3.Text = "Please enter a path for the output files:";
			// 
			// panelResults
			// 
			this.panelResults.Controls.Add(this.txtResults);
			this.panelResults.Controls.Add(this.lstMessages);
			this.panelResults.Controls.Add(this.lblResults);
			this.panelResults.Location = new System.Drawing.Point(503, 361);
			this.panelResults.Name = "panelResults";
			this.panelResults.Size = new System.Drawing.Size(477, 309);
			this.panelResults.TabIndex = 18;
			// 
			// txtResults
			// 
			this.txtResults.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtResults.Location = new System.Drawing.Point(67, 11);
			this.txtResults.Name = "txtResults";
			this.txtResults.Size = new System.Drawing.Size(388, 23);
			this.txtResults.TabIndex = 14;
			this.txtResults.Text = "label8";
			// 
			// lstMessages
			// 
			this.lstMessages.FormattingEnabled = true;
			this.lstMessages.HorizontalScrollbar = true;
			this.lstMessages.Location = new System.Drawing.Point(22, 42);
			this.lstMessages.Name = "lstMessages";
			this.lstMessages.Size = new System.Drawing.Size(436, 251);
			this.lstMessages.TabIndex = 13;
			this.lstMessages.Visible = false;
			// 
			// lblResults
			// 
			this.lblResults.AutoSize = true;
			this.lblResults.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblResults.Location = new System.Drawing.Point(17, 15);
			this.lblResults.Name = "lblResults";
			this.lblResults.Size = new System.Drawing.Size(51, 15);
			this.lblResults.TabIndex = 11;
			this.lblResults.Text = "Results:";
			// 
			// btnPrevious
			// 
			this.btnPrevious.Enabled = false;
			this.btnPrevious.Location = new System.Drawing.Point(315, 324);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(75, 31);
			this.btnPrevious.TabIndex = 18;
			this.btnPrevious.Text = "&Previous";
			this.btnPrevious.UseVisualStyleBackColor = true;
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(28, 324);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 31);
			this.btnCancel.TabIndex = 19;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmWizard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
			this.ClientSize = new System.Drawing.Size(987, 702);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.panelFiles);
			this.Controls.Add(this.panelResults);
			this.Controls.Add(this.btnPrevious);
			this.Controls.Add(this.panelOps);
			this.Controls.Add(this.panelUrl);
			this.Controls.Add(this.btnNext);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmWizard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Web Service Wizard - Step 1 of 4";
			this.Load += new System.EventHandler(this.frmWizard_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmWizard_KeyPress);
			this.panelUrl.ResumeLayout(false);
			this.panelUrl.PerformLayout();
			this.panelAuthenticate.ResumeLayout(false);
			this.panelAuthenticate.PerformLayout();
			this.panelOps.ResumeLayout(false);
			this.panelOps.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgOperations)).EndInit();
			this.panelFiles.ResumeLayout(false);
			this.panelFiles.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panelResults.ResumeLayout(false);
			this.panelResults.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
        #endregion
    }
}
