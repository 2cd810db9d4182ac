/*
 * Shows a movable, scalable server picker: LoadServers records the caller's context and filters,
 * refreshing the room server list over the API for callers 1 and 2, then fills the type combo box.
 * Text edits and type changes both go through SearchByText into LoadDataServersExept, which
 * rebuilds the grid from listUsedServers, putting the currently connected server first in green
 * when it passes the filters. Clicking a row hands its server code to the form that matches `from`
 * and hides the picker. The top panel's mouse handlers let the user drag the box around inside
 * mainForm.
 */
using QuavoVia.Components;
using QuavoVia.EntityModels;
using QuavoVia.Extended;
using QuavoVia.Libraries;
using QuavoVia.Properties;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
	public partial class BoxSelectServer : UserControl
	{
		/// <summary>
		/// Full list supplied by LoadServers; LoadDataServersExept filters it into the grid on
		/// every search and shows nothing while it is null or empty.
		/// </summary>
		private List<ServerEntity> listUsedServers;

		private MainForm mainForm;

		private static readonly Logger logger = LogManager.GetLogger("PN-ROOM");

		/// <summary>
		/// Dragging and StartPoint are set on mouse down over the top panel, read on mouse move and
		/// cleared on mouse up.
		/// </summary>
		private bool Dragging = false;

		private Point StartPoint = new Point(0, 0);

		/// <summary>
		/// True while LoadServers runs, including across its await, so combo box selection changes
		/// made during loading do not start a search.
		/// </summary>
		private bool isLoading = false;

		/// <summary>
		/// Server code to leave out of the grid; an empty string means none is left out.
		/// </summary>
		private string exeptServerCode = "";

		private string protocolFilter = "none";

		/// <summary>
		/// Caller context: 1 and 2 refresh LogInInfor.listServersForRoom and require the connected
		/// server to be in it, 2 and 3 choose where a clicked code is sent, and 3 sets the type
		/// filter to "all".
		/// </summary>
		private int from = 1;

		private int dynamicIP = -1;

		private bool isCheckExistsVPN = false;

		/// <summary>
		/// The steps depend on this order: mainForm must be assigned before the scaling methods
		/// call its GetCurrentScale, and the grid columns must exist before LoadLangText renames
		/// them.
		/// </summary>
		public BoxSelectServer(MainForm _mainForm)
		{
			InitializeComponent();
			mainForm = _mainForm;
			ResizeScaleCustomComponents();
			InitializeGridView();
			LoadLangText();
		}

		/// <summary>
		/// Scales the designer's sizes by mainForm's current scale; at a scale of 1.5 the search
		/// box becomes 204 by 42 and the control 450 by 337.
		/// </summary>
		private void ResizeScaleCustomComponents()
		{
			txb_search.WithLefImage = (int)(12f * mainForm.GetCurrentScale());
			txb_search.MyFont = new Font("Segoe UI", 10f * mainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);
			cb_type_server.MyFont = new Font("Segoe UI", 10f * mainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);
			txb_search.Size = new Size((int)(136f * mainForm.GetCurrentScale()), (int)(28f * mainForm.GetCurrentScale()));
			txb_search.Location = new Point((int)(19f * mainForm.GetCurrentScale()), (int)(57f * mainForm.GetCurrentScale()));
			cb_type_server.Location = new Point((int)(162f * mainForm.GetCurrentScale()), (int)(57f * mainForm.GetCurrentScale()));
			cb_type_server.Size = new Size((int)(124f * mainForm.GetCurrentScale()), (int)(28f * mainForm.GetCurrentScale()));
			base.Size = new Size((int)(300f * mainForm.GetCurrentScale()), (int)(225f * mainForm.GetCurrentScale()));
		}

		/// <summary>
		/// Creates three columns; each of the last two takes a third of the width and column 0
		/// takes the remainder, so at scale 1.25 the width is 333 and every column is 111.
		/// </summary>
		private void InitializeGridView()
		{
			grv_servers.Location = new Point((int)(19f * mainForm.GetCurrentScale()), (int)(95f * mainForm.GetCurrentScale()));
			grv_servers.Size = new Size((int)(267f * mainForm.GetCurrentScale()), (int)(118f * mainForm.GetCurrentScale()));
			grv_servers.ColumnCount = 3;
			grv_servers.Columns[0].Name = Utils.lg("region_name");
			grv_servers.Columns[1].Name = Utils.lg("server_code");
			grv_servers.Columns[1].Width = grv_servers.Width / 3;
			grv_servers.Columns[2].Name = Utils.lg("ip_address");
			grv_servers.Columns[2].Width = grv_servers.Width / 3;
			grv_servers.Columns[0].Width = grv_servers.Width - (grv_servers.Columns[1].Width + grv_servers.Columns[2].Width);
		}

		/// <summary>
		/// Lower-cases the trimmed text and removes the localized placeholder, so a box that shows
		/// only its placeholder returns an empty query.
		/// </summary>
		private string GetTextSearch()
		{
			string text = txb_search.Texts.Trim().ToLower();
			text = text.Replace(Utils.lg("p_holder_search").Trim().ToLower(), "");
			if (text == "")
			{
				text = string.Empty;
			}
			return text;
		}

		/// <summary>
		/// Marshals to the UI thread when needed; showing also brings the box in front of its
		/// siblings.
		/// </summary>
		public void ShowHide(bool _visible)
		{
			if (InvokeRequired)
			{
				Invoke((MethodInvoker)delegate
				{
					if (_visible)
					{
						BringToFront();
						Show();
					}
					else
					{
						Hide();
					}
				});
			}
			else if (_visible)
			{
				BringToFront();
				Show();
			}
			else
			{
				Hide();
			}
		}

		public void LoadLangText()
		{
			SetLblText(lbl_title, Utils.lg("msg_title_change_server"));
			grv_servers.Columns[0].Name = Utils.lg("region_name");
			grv_servers.Columns[1].Name = Utils.lg("server_code");
			grv_servers.Columns[2].Name = Utils.lg("ip_address");
		}

		/// <summary>
		/// Clears and rebuilds the grid, so every call reflects the current search text, type and
		/// protocol filter.
		/// </summary>
		public void LoadDataServersExept(string txtSearch)
		{
			try
			{
				if (grv_servers == null)
				{
					return;
				}
				// With no type selected, every server type is allowed.
				string text = "all";
				if (cb_type_server.SelectedItem != null)
				{
					ComboBoxItem comboBoxItem = cb_type_server.SelectedItem;
					text = comboBoxItem.Value;
				}
				grv_servers.Rows.Clear();
				if (listUsedServers != null && listUsedServers.Count > 0)
				{
					// Stays empty unless the connected server is added, then holds its code and is
					// passed to every later filter call.
					string text2 = string.Empty;
					// The connected server is a candidate only when the connection is live, did
					// not go through a room, has a server object, and is not the excluded code.
					if (mainForm.boxConnection.connectionInfosUsing != null && mainForm.boxConnection.connectionInfosUsing.isConnected && !mainForm.boxConnection.connectionInfosUsing.connectViaRoom && mainForm.boxConnection.connectionInfosUsing.serverObj != null && (exeptServerCode == "" || (exeptServerCode != "" && mainForm.boxConnection.connectionInfosUsing.serverObj.serverCode != exeptServerCode)))
					{
						bool flag = true;
						if (from == 1 || from == 2)
						{
							flag = EntityModels.Models.CheckExistsServerByCode(LogInInfor.listServersForRoom, mainForm.boxConnection.connectionInfosUsing.serverObj.serverCode);
						}
						if (flag && Utils.ValidFilterSever(mainForm.boxConnection.connectionInfosUsing.serverObj, txtSearch, protocolFilter, text2, dynamicIP, isCheckExistsVPN))
						{
							// The connected server is listed only when its VPN protocol equals the
							// current protocol filter; it goes into row 0, which was empty after
							// the clear, and is coloured green.
							if (protocolFilter.Equals(mainForm.boxConnection.connectionInfosUsing.vpnProtocol))
							{
								text2 = mainForm.boxConnection.connectionInfosUsing.serverObj.serverCode;
								string[] values = new string[3]
								{
									mainForm.boxConnection.connectionInfosUsing.serverObj.regionName,
									mainForm.boxConnection.connectionInfosUsing.serverObj.serverCode,
									mainForm.boxConnection.connectionInfosUsing.serverObj.ipAddressServer
								};
								grv_servers.Rows.Add(values);
								grv_servers.Rows[0].Cells[0].Style.ForeColor = Color.FromArgb(0, 196, 140);
								grv_servers.Rows[0].Cells[1].Style.ForeColor = Color.FromArgb(0, 196, 140);
								grv_servers.Rows[0].Cells[2].Style.ForeColor = Color.FromArgb(0, 196, 140);
							}
						}
					}
					foreach (ServerEntity item in listUsedServers)
					{
						// Skips a server whose non-null type differs from the selected type,
						// unless "all" is selected, and skips the excluded code; a server with a
						// null type passes every type filter.
						if ((!(text == "all") && !(text == item.typeOfServer) && item.typeOfServer != null) || (exeptServerCode != "" && item.serverCode == exeptServerCode))
						{
							continue;
						}
						if (Utils.ValidFilterSever(item, txtSearch, protocolFilter, text2, dynamicIP, isCheckExistsVPN))
						{
							string[] values2 = new string[3]
							{
								item.regionName,
								item.serverCode,
								item.ipAddressServer
							};
							grv_servers.Rows.Add(values2);
						}
					}
					// When the rows fill or exceed the grid height, column 0 loses a further 18
					// pixels so the three columns stay within the grid.
					if (grv_servers.Height > grv_servers.Rows.GetRowsHeight(DataGridViewElementStates.Visible))
					{
						grv_servers.Columns[0].Width = grv_servers.Width - (grv_servers.Columns[1].Width + grv_servers.Columns[2].Width);
					}
					else
					{
						grv_servers.Columns[0].Width = grv_servers.Width - (grv_servers.Columns[1].Width + grv_servers.Columns[2].Width + 18);
					}
					grv_servers.ClearSelection();
				}
			}
			catch (Exception ex)
			{
				Utils.writeLog(logger, LogLevel.Error, "(0ex175) => " + ex.Message);
			}
		}

		/// <summary>
		/// async void: callers cannot await it, and exceptions are caught here, logged, and
		/// answered by hiding the box.
		/// </summary>
		public async void LoadServers(List<ServerEntity> _listServer, int _from, string _exeptServerCode, int _dynamicIP, bool _isCheckExistsVPN, string _protocol = "none")
		{
			isLoading = true;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				dynamicIP = _dynamicIP;
				protocolFilter = _protocol;
				from = _from;
				// Only callers 1 and 2 refresh the room server list; if the request or parsing
				// fails the error is logged and the previous list is kept.
				if (from == 1 || from == 2)
				{
					try
					{
						Dictionary<string, string> _data = new Dictionary<string, string>();
						_data["app_token"] = Constants.tokenLoggedIn;
						_data["userEmail"] = LogInInfor.userLogin.userEmail;
						_data["macAddressDevice"] = LogInInfor.macAddressDevice;
						Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.getServerDatasByUser, _data, Constants.timeoutPostRequest);
						if (resultPost.ContainsKey("jsonResponseString") && resultPost["jsonResponseString"].Trim() != "")
						{
							string text = resultPost["jsonResponseString"];
							JObject jObject = JObject.Parse(text);
							if (jObject.ContainsKey("listServersForRoom"))
							{
								// The list is replaced only when the response has the key, and it
								// is replaced before entries are parsed, so an exception partway
								// through leaves a partly filled list.
								LogInInfor.listServersForRoom = new List<ServerEntity>();
								JArray jArray = (JArray)jObject["listServersForRoom"];
								for (int i = 0; i < jArray.Count; i++)
								{
									JToken _eachToken = jArray[i];
									ServerEntity _eachEntity = new ServerEntity();
									_eachEntity.regionCode = (string)_eachToken["region_code"];
									_eachEntity.regionName = (string)_eachToken["region_name"];
									_eachEntity.serverCode = (string)_eachToken["server_code"];
									_eachEntity.numberLANs = (int)_eachToken["number_vpn_lans"];
									_eachEntity.maxLANs = (int)_eachToken["max_num_vpn_lan"];
									_eachEntity.speed = (string)_eachToken["speed"];
									_eachEntity.ipAddressServer = (string)_eachToken["ip_address_server"];
									_eachEntity.dynamicIP = (int)_eachToken["dynamic_ip"];
									_eachEntity.installedVPN = (int)_eachToken["installed_vpn"];
									// link_validated is optional; the other fields are read with
									// explicit casts and must be present in each entry.
									if (_eachToken["link_validated"] != null)
									{
										_eachEntity.linkValidated = (string)_eachToken["link_validated"];
									}
									LogInInfor.listServersForRoom.Add(_eachEntity);
								}
							}
						}
					}
					catch (Exception ex2)
					{
						Utils.writeLog(logger, LogLevel.Error, "(0ex135) => " + ex2.Message);
					}
				}
				// These fields are assigned after the network call and before LoadTypesOfServer,
				// so any search that the refill triggers uses the new list and filters.
				exeptServerCode = _exeptServerCode;
				listUsedServers = _listServer;
				isCheckExistsVPN = _isCheckExistsVPN;
				LoadTypesOfServer();
				txb_search.SetPlaceHolder(Utils.lg("p_holder_search"), "p_holder_search");
				txb_search.Focus();
			}
			catch (Exception ex)
			{
				Utils.writeLog(logger, LogLevel.Error, "(0ex136) => " + ex.Message);
				ShowHide(false);
			}
			finally
			{
				isLoading = false;
			}
		}

		private void LoadTypesOfServer()
		{
			try
			{
				string text = "normal";
				// Callers 1 and 2 open with the "normal" type selected; caller 3 opens with "all".
				if (from == 3)
				{
					text = "all";
				}
				cb_type_server.FetchData(Constants.TypesOfServer, text);
			}
			catch (Exception ex)
			{
				Utils.writeLog(logger, LogLevel.Error, "(0ex174) => " + ex.Message);
			}
		}

		/// <summary>
		/// Sets the label text directly on the UI thread and through Invoke from any other thread.
		/// </summary>
		private void SetLblText(Label _lbl, string _text)
		{
			if (_lbl.InvokeRequired)
			{
				Invoke((MethodInvoker)delegate
				{
					_lbl.Text = _text;
				});
			}
			else
			{
				_lbl.Text = _text;
			}
		}

		public void SearchByText()
		{
			string textSearch = GetTextSearch();
			LoadDataServersExept(textSearch);
		}

		private void txb_search__KeyDown(object sender, KeyEventArgs e)
		{
		}

		private void txb_search__TextChanged(object sender, EventArgs e)
		{
			SearchByText();
		}

		/// <summary>
		/// Only user-driven changes search; changes made while isLoading is set are ignored.
		/// </summary>
		private void cb_type_server_OnSelectedIndexChanged(object sender, EventArgs e)
		{
			if (!isLoading)
			{
				SearchByText();
			}
		}

		/// <summary>
		/// A header click (negative row index) only clears the selection; a click on any data cell
		/// reads the server code from column 1 of that row.
		/// </summary>
		private void grv_servers_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				if (grv_servers != null)
				{
					if (e.RowIndex < 0)
					{
						grv_servers.ClearSelection();
						return;
					}
					if (e.ColumnIndex == 0 || e.ColumnIndex == 1 || e.ColumnIndex == 2)
					{
						string text = grv_servers.Rows[e.RowIndex].Cells[1].Value.ToString();
						// from 1 or any value other than 2 and 3 sends the code to the create-room
						// box.
						if (from == 2)
						{
							mainForm.boxDetailRoom.InitializingChangedServer(text);
						}
						else if (from == 3)
						{
							mainForm.boxConnectionSetting.ProcessChangedServer(text);
						}
						else
						{
							mainForm.boxCreateRoom.ProcessChangedServer(text);
						}
						Hide();
					}
				}
			}
			catch (Exception ex)
			{
				Utils.writeLog(logger, LogLevel.Error, "(0ex137) => " + ex.Message);
			}
		}

		/// <summary>
		/// Logs only commit-time data errors that carry an exception; handling the event keeps the
		/// grid from raising its own error dialog.
		/// </summary>
		private void grv_servers_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			if (e.Exception != null && e.Context == DataGridViewDataErrorContexts.Commit)
			{
				Utils.writeLog(logger, LogLevel.Error, "(0ex138)");
			}
		}

		private void BoxSelectServer_Load(object sender, EventArgs e)
		{
			BringToFront();
		}

		private void lbl_close_Click(object sender, EventArgs e)
		{
			ShowHide(false);
		}

		private void panel_top_MouseDown(object sender, MouseEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke((MethodInvoker)delegate
				{
					Dragging = true;
					StartPoint = new Point(e.X, e.Y);
				});
			}
			else
			{
				Dragging = true;
				StartPoint = new Point(e.X, e.Y);
			}
		}

		/// <summary>
		/// StartPoint is the mouse offset within the panel, which sits at the control's top-left,
		/// so subtracting it from the screen point gives the control's new screen corner;
		/// subtracting mainForm.Location then gives coordinates relative to the form.
		/// </summary>
		private void panel_top_MouseMove(object sender, MouseEventArgs e)
		{
			if (!Dragging)
			{
				return;
			}
			if (InvokeRequired)
			{
				Invoke((MethodInvoker)delegate
				{
					Point point = PointToScreen(e.Location);
					Location = new Point(point.X - StartPoint.X - mainForm.Location.X, point.Y - StartPoint.Y - mainForm.Location.Y);
				});
			}
			else
			{
				Point point = PointToScreen(e.Location);
				Location = new Point(point.X - StartPoint.X - mainForm.Location.X, point.Y - StartPoint.Y - mainForm.Location.Y);
			}
		}

		private void panel_top_MouseUp(object sender, MouseEventArgs e)
		{
			Dragging = false;
		}
	}
}
