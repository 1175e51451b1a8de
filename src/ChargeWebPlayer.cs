/*
 * Implements ChargeHandler's web-player login, server selection and payment hooks by talking to
 * the hosting page and to HTTP endpoints. Login asks the page for credentials through
 * load_player_done, then waits until WebMessage delivers a login message carrying the token, user
 * and API address. The server list is then fetched and handed to the menu. SelectServer posts the
 * chosen server, and the reply's host:port text goes to Links, which opens the game connection.
 * Coroutines run on ChargeManager.Instance, and the token, API address and server id are shared
 * fields, so the login message has to arrive before any request is built.
 */
using System;
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class ChargeWebPlayer : ChargeHandler
{
	private const string GETAPI_URL = "http://tg3.jalvavio.example/get_api_address.php";
	public const string  KEY_GuestAccount = "KEY_GuestAccount";

	/// <summary>
	/// Set by WebMessage when a login message arrives and polled every frame by getserverCoroutine.
	/// Login resets it to false.
	/// </summary>
	private bool m_GetMsg = false;

	/// <summary>
	/// Empty until a login message supplies apiurl, after which it holds the same address as
	/// m_APIUrl.
	/// </summary>
	private string LOGIN_URL = string.Empty;
	/// <summary>
	/// Stays empty until the page sends a token. LoginServer chooses between requesting a token and
	/// logging in based on this value.
	/// </summary>
	private string m_Token = string.Empty;
	private string m_APIUrl = string.Empty;
	private int m_ChargeID = 0;
	/// <summary>
	/// -1 means no server chosen. Login resets it, SelectServer sets it, and a new_server field in
	/// the login reply overrides it.
	/// </summary>
	private int m_ServerID = -1;

	public override string DefaultNickName { get{ return string.Empty; } }
	public override bool ShowLogin{ get{ return false; } }
	public override string CurrencyName{ get{ return GameEnum.CurrencyName; } }
	public override string LoginURL{ get{ return LOGIN_URL;} }

	/// <summary>
	/// Hooks onLoginOK to the menu's login-success event, so every successful login reports the
	/// "login" analytics type.
	/// </summary>
	public override void Init ()
	{
		MenuObject.Instance.onUserLoginOK+=onLoginOK;
	}

	public override void ReConnect ()
	{
		CS_Main.Instance.g_commModule.Connect (ChargeManager.Instance.ServerIP, ChargeManager.Instance.ServerPort);
	}

	/// <summary>
	/// ShowLogin is always false here, so Login always takes the first branch and fetches the
	/// server list.
	/// </summary>
	public override void Login ()
	{
		m_ServerID = -1;

		if (!ShowLogin) {
			m_GetMsg = false;
			ChargeManager.Instance.StartCoroutine (getserverCoroutine ());

		} else {
			//这边为显示界面，使用默认界面确定login
			CS_Main.Instance.g_commModule.Connect (ChargeManager.Instance.ServerIP, ChargeManager.Instance.ServerPort);
		}
		
	}

	IEnumerator getserverCoroutine()
	{
		// Tells the page the player has loaded. The page's answer comes back through WebMessage
		// rather than as a return value.
		Application.ExternalCall("load_player_done");

		yield return null;

		// Yields frame by frame until WebMessage flips m_GetMsg, so nothing below runs until the
		// token, user id and API address are known.
		while(!m_GetMsg)
		{
			yield return null;
		}

		WWWForm form = new WWWForm ();
		form.AddField ("uid",PlayerInfomation.Instance.UserID);
		form.AddField ("type",PlayerInfomation.Instance.UserType.ToString());
		form.AddField ("token",m_Token);

		WWW wwwGetQuest=new WWW(m_APIUrl +"/server_list.php",form);
		yield return wwwGetQuest;

		// A transport error reports a failed connection and skips parsing.
		if(wwwGetQuest.error != null)
		{
			string desc = "SystemError";
			LogManager.Log_Error("API2 Error: " + wwwGetQuest.error);
			MenuObject.Instance.On_ConnectServerFailed();
		}
		else
		{
			parseServerList(wwwGetQuest.text);
		}
	}

	/// <summary>
	/// Dispatches on the reply's state field. Unrecognised states show the maintenance text.
	/// Invalid JSON or a missing key falls into the catch and reports a failed connection.
	/// </summary>
	private void parseServerList(string desc)
	{
		try
		{
			LogManager.Log_Error(desc);
			JSONObject json=JSONConvert.DeserializeObject(desc);
			if(json["state"].ToString()=="success")
			{
				// When a server id above 0 is already set and appears in the returned list, login
				// starts right away. The list is still passed to the menu in either case.
				if(m_ServerID>0)
				{
					JSONArray serverarray=JSONConvert.DeserializeArray(json["server"].ToString());
					foreach(JSONObject child in serverarray)
					{
						if(child["id"].ToString()==m_ServerID.ToString())
						{
							ChargeManager.Instance.StartCoroutine (loginCoroutine ());
							break;
						}
					}
				}
				MenuObject.Instance.On_GetServerList(json["server"].ToString());
			}
			else if(json["state"].ToString()=="no_account")
			{
				MenuObject.Instance.On_UserLoginStatus(StringLoc.Loc("tLoginFailAccount"));
			}
			else if(json["state"].ToString()=="password_error")
			{
				MenuObject.Instance.On_UserLoginStatus(StringLoc.Loc("tLoginFailPwd"));
			}
			else if(json["state"].ToString()=="block_user")
			{
				MenuObject.Instance.On_UserLoginStatus(StringLoc.Loc("tLoginFailBlock"));
			}
			else if(json["state"].ToString()=="validate_failed")
			{
				MenuObject.Instance.On_UserLoginStatus(StringLoc.Loc("tLoginFailAccount"));
			}
			else
			{
				MenuObject.Instance.On_UserLoginStatus(StringLoc.Loc("tLoginMaintenance"));
			}
		}
		catch
		{
			MenuObject.Instance.On_ConnectServerFailed();
		}
	}

	/// <summary>
	/// Stores the choice before starting loginCoroutine, because that coroutine reads m_ServerID
	/// when it builds the form.
	/// </summary>
	public override void SelectServer(int id)
	{
		m_ServerID = id;


		ChargeManager.Instance.StartCoroutine (loginCoroutine ());
	}

	/// <summary>
	/// Posts uid, type, token and server to message.php under LOGIN_URL. The reply either redirects
	/// to a new server, asks for an account merge, or supplies the host:port to connect to.
	/// </summary>
	IEnumerator loginCoroutine()
	{
		WWWForm form = new WWWForm ();
		form.AddField ("uid",PlayerInfomation.Instance.UserID.ToString());
		form.AddField ("type",PlayerInfomation.Instance.UserType.ToString());
		form.AddField ("token",m_Token);

		form.AddField ("server",m_ServerID.ToString());
		WWW wwwGetQuest=new WWW(LOGIN_URL + "/message.php",form);
		yield return wwwGetQuest;
		if(wwwGetQuest.error != null)
		{
			string desc = "SystemError";
			LogManager.Log_Error("login Error: " + wwwGetQuest.error);
			MenuObject.Instance.On_ConnectServerFailed();
		}
		else
		{
			string desc = wwwGetQuest.text;
			try
			{
				JSONObject json=JSONConvert.DeserializeObject(desc);
				// A new_server entry replaces the chosen server both here and in PlayerInfomation
				// before the merge check. It has to be an integer string, or the catch reports
				// failure.
				if(json.ContainsKey("new_server"))
				{
					m_ServerID=int.Parse(json["new_server"].ToString());

					PlayerInfomation.Instance.ServerID = m_ServerID.ToString();
				}
				// When merge is "1", no connection is made. The menu receives the account text
				// instead.
				if(json["merge"].ToString()=="1")
				{
					MenuObject.Instance.On_ServerMergeNotify(json["account"].ToString());
				}
				else
				{
					Links(json["server_info"].ToString());
				}
			}
			catch
			{
				LogManager.Log_Error("login json Error: " + wwwGetQuest.text);
				MenuObject.Instance.On_ConnectServerFailed();
			}
		}
	}

	/// <summary>
	/// Sends the merge request for the current m_ServerID. A state of "0" is only logged. Any other
	/// state connects through Links using the reply's server_info.
	/// </summary>
	IEnumerator mergeserverCoroutine(string servername)
	{
		WWWForm form = new WWWForm ();
		form.AddField ("uid",PlayerInfomation.Instance.UserID.ToString());
		form.AddField ("type",PlayerInfomation.Instance.UserType.ToString());
		form.AddField ("token",m_Token);
		form.AddField ("server_name",servername);

		form.AddField ("new_server",m_ServerID.ToString());

		WWW wwwGetQuest=new WWW(LOGIN_URL + "/merge_account.php",form);
		yield return wwwGetQuest;
		if(wwwGetQuest.error != null)
		{
			string desc = "SystemError";
			LogManager.Log_Error("merge Error: " + wwwGetQuest.error);
			MenuObject.Instance.On_ConnectServerFailed();
		}
		else
		{
			string desc = wwwGetQuest.text;
			try
			{
				JSONObject json=JSONConvert.DeserializeObject(desc);
				if(json["state"].ToString()=="0")
				{
					LogManager.Log_Error("merge state Error: " + wwwGetQuest.text);
				}
				else
				{
					Links(json["server_info"].ToString());
				}
			}
			catch
			{
				LogManager.Log_Error("merge json Error: " + wwwGetQuest.text);
				MenuObject.Instance.On_ConnectServerFailed();
			}
		}
	}

	/// <summary>
	/// Takes text of the form host:port. "Timeout" and any text that does not split into exactly
	/// two parts on ':' report failure; for example, "a:b:c" gives three parts.
	/// </summary>
	private void Links(string a_ipandprot)
	{
		LogManager.Log_Info ("Ip and port: " + a_ipandprot);
		if(a_ipandprot=="Timeout")
		{
			MenuObject.Instance.On_ConnectServerFailed();
		}
		else
		{
			string[] ipandport=a_ipandprot.Split(new char[]{':'});
			if (ipandport.Length == 2)
			{
				LogManager.Log_Info ("ipandport" + ipandport [0] + ":" + ipandport [1]);
				ChargeManager.Instance.ServerIP = ipandport [0];
				// Int16.Parse accepts only values up to 32767. A larger or non-numeric port
				// throws, and both callers' catch blocks turn that into On_ConnectServerFailed.
				ChargeManager.Instance.ServerPort = Int16.Parse (ipandport [1]);

				CS_Main.Instance.g_commModule.Connect (ChargeManager.Instance.ServerIP, ChargeManager.Instance.ServerPort);
			}
			else
			{
				MenuObject.Instance.On_ConnectServerFailed();
				
				LogManager.Log_Error("Could not connect to the server: " + a_ipandprot); 
			}
		}
	}

	/// <summary>
	/// Without a token it first asks the game server for one. With a token it copies the token into
	/// PlayerInfomation and sends UserLogin with version 0 and the current IsLoggedIn flag.
	/// </summary>
	public override void LoginServer ()
	{
		string userID = PlayerInfomation.Instance.UserID.ToString ();
		
		if (m_Token == string.Empty) {
			CS_Main.Instance.g_commModule.SendMessage (ProtocolGame_SendRequest.RequestToken (PlayerInfomation.Instance.UserName, PlayerInfomation.Instance.UserType));
		} else {
			int version=0;
			PlayerInfomation.Instance.LoginToken = m_Token; 
            bool loggedIn = PlayerInfomation.Instance.IsLoggedIn;
			CS_Main.Instance.g_commModule.SendMessage (ProtocolGame_SendRequest.UserLogin (userID, PlayerInfomation.Instance.UserType, m_Token, version, loggedIn));
		}
	}

	/// <summary>
	/// InitPost is empty here, and the "login" type builds no analytics event in PostMessage, so
	/// this call tracks nothing.
	/// </summary>
	private void onLoginOK()
	{
		InitPost ();
		PostMessage ("login");
	}
	
	public override void LogOut (){}

	/// <summary>
	/// Handles JSON pushed from the hosting page. There is no try block, so malformed text throws
	/// to the caller, and unknown message types are ignored.
	/// </summary>
	public override void WebMessage(string msg)
	{
		LogManager.Log_Debug ("webmessage: " + msg);
		JSONObject json = JSONConvert.DeserializeObject (msg);
		string type=json ["messagetype"].ToString ();
		// Only the keys present are copied. The apiurl value feeds both the server-list and login
		// addresses, and setting m_GetMsg last releases getserverCoroutine.
		if (type == "login") {
			if (json.ContainsKey ("token"))
			{
				m_Token = json ["token"].ToString ();
			}
			if (json.ContainsKey ("user"))
			{
				PlayerInfomation.Instance.UserID = json ["user"].ToString ();
			}
			if (json.ContainsKey ("apiurl"))
			{
				m_APIUrl = json ["apiurl"].ToString ();
				LOGIN_URL = m_APIUrl;
			}
			if (json.ContainsKey ("type"))
			{
				PlayerInfomation.Instance.UserType = int.Parse(json ["type"].ToString ());
			}

			m_GetMsg = true;
		} else if (type == "charge") {
			if(json["charge"].ToString()=="close")
			{
				PanelManagerCtrl.HideWait();
			}
		} else if (type == "effects") {
			if (json ["action"].ToString () == "open") {
				CameraTool.SetEnable (true);
			} else if (json ["action"].ToString () == "close") {
				CameraTool.SetEnable (false);
			}
		}

	}

	//打开充值界面
	public override void ShowCharge (bool show)
	{
		PostMessage ("open_charge");
	}

	//iap充值
	public override void Charge (int id)
	{
		// Tracks charge_init, leaves fullscreen, then calls the page's select_gold one frame later
		// with the item id and current server id.
		PostMessage("charge_init",id);
		Screen.fullScreen=false;
		ChargeManager.Instance.StartCoroutine (chargeCoroutine (id));
	}

	IEnumerator chargeCoroutine(int id)
	{
		yield return null;
		Application.ExternalCall ("select_gold", id,m_ServerID);
	}
	
	/// <summary>
	/// Toggles fullscreen; nothing else happens here.
	/// </summary>
	public override void ShowCommunity()
	{
		Screen.fullScreen = !Screen.fullScreen;
	}

	public override void UpgradeGuest ()
	{
		// The dialog is shown first, then its Panel_Register component is fetched and marked as a
		// guest upgrade.
		PanelManagerCtrl.ShowDialog("Register_Dlg");
		PanelManagerCtrl.GetDialogComponent<Panel_Register>("Register_Dlg").IsGuest = true;
	}
	
	public override void InitPost ()
	{

	}

	
	/// <summary>
	/// Maps an event type string to an Adjust event and tracks it only when one was built. The
	/// "login" type, "load_package" and any unknown type send nothing. The par entries are cast
	/// directly, so a missing entry or a wrong type throws.
	/// </summary>
	public override void PostMessage (string type, params object[] par)
	{
		com.adjust.sdk.AdjustEvent adjustEvent = null;
		
		if (type == "guest")
		{
			adjustEvent = new com.adjust.sdk.AdjustEvent("ADJUST_EVENT_GUEST");
		}
		
		else if (type == "load_package")
		{
			Dictionary<string, object> eventValues = new Dictionary<string, object>();
			eventValues["num_retry"] = (int)par[0];
			eventValues["fb_num_items"] = (int)par[1];
			eventValues["time_used"] = (float)par[2];
			
		}
		else if (type == "login" )
		{
			
		}
		else if(type=="register")
		{
			adjustEvent=new com.adjust.sdk.AdjustEvent("ADJUST_EVENT_REGISTER");
		}
		else if(type=="tutor_start")
		{
			adjustEvent = new com.adjust.sdk.AdjustEvent("ADJUST_EVENT_TUTOR_START");
		}
		else if(type=="tutor_end")
		{
			Dictionary<string, object> eventValues = new Dictionary<string, object>();
			eventValues["fb_content_id"] = PlayerInfomation.Instance.TutorialState;
			
			adjustEvent = new com.adjust.sdk.AdjustEvent("ADJUST_EVENT_TUTOR_END");
		}
		else if(type=="create_username")
		{
			adjustEvent = new com.adjust.sdk.AdjustEvent("ADJUST_EVENT_CREATE_USERNAME");
		}
		else if (type == "charge" || type=="charge_init")
		{
			string EventToken = "ADJUST_EVENT_CHARGE";
			
			adjustEvent = new com.adjust.sdk.AdjustEvent(EventToken);
			
			// Maps the id in par[0] to a fixed revenue amount; for example, 305 gives 299. Ids not
			// listed get 0.
			switch ((int)par[0])
			{
			case 100:
				adjustEvent.setRevenue(99, CurrencyName);
				break;
			case 305:
				adjustEvent.setRevenue(299, CurrencyName);
				break;
			case 1020:
				adjustEvent.setRevenue(999, CurrencyName);
				break;
			case 2060:
				adjustEvent.setRevenue(1999, CurrencyName);
				break;
			case 5210:
				adjustEvent.setRevenue(4999, CurrencyName);
				break;
			case 10525:
				adjustEvent.setRevenue(9999, CurrencyName);
				break;
			case 600:
				adjustEvent.setRevenue(599, CurrencyName);
				break;
			case 3600:
				adjustEvent.setRevenue(35.99, CurrencyName);
				break;
			case 1500:
				adjustEvent.setRevenue(14.99, CurrencyName);
				break;
			default:
				adjustEvent.setRevenue(0, CurrencyName);
				break;
			}
			// Only "charge" also logs a payment event to Amplitude and tracks the event with its
			// revenue.
			if (type == "charge")
			{
				Amplitude.Instance.logEvent("payment");
				
				
				Dictionary<string, object> eventValues = new Dictionary<string, object>();
				eventValues["fb_content_id"] = (int)par[0];
			}
			else
			{
				// For charge_init, the revenue is read into a description text, and then the event
				// is rebuilt with the same token. The tracked event therefore has no revenue set.
				Dictionary<string, object> eventValues = new Dictionary<string, object>();
				eventValues["fb_content_id"] = (int)par[0];
				eventValues["fb_description"] = "USD " + adjustEvent.revenue.ToString();
				adjustEvent = null;

				adjustEvent = new com.adjust.sdk.AdjustEvent(EventToken);


			}
		}
		else if (type == "open_charge")
		{
			
			adjustEvent = new com.adjust.sdk.AdjustEvent("ADJUST_EVENT_OPEN_CHARGE");
			
			
		}
		else if(type=="level1")
		{
			adjustEvent=new com.adjust.sdk.AdjustEvent("ADJUST_EVENT_LEVEL1");
		}
		else if(type=="level5")
		{
			adjustEvent = new com.adjust.sdk.AdjustEvent("ADJUST_EVENT_LEVEL5");
		}
		else if(type=="add_friend")
		{
			adjustEvent = new com.adjust.sdk.AdjustEvent("ADJUST_EVENT_ADD_FRIEND");
		}
		else if(type=="first_evolve")
		{
			adjustEvent = new com.adjust.sdk.AdjustEvent("ADJUST_EVENT_FIRST_EVOLVE");
		}
		
		if (adjustEvent != null)
		{
			com.adjust.sdk.Adjust.trackEvent (adjustEvent);
		}
	}

}
