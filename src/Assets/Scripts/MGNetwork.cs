/*
 * Talks to the game server over HTTP. Each public *_Req method wraps a command name, the id "0"
 * and a params object into JSON, and CallforByBestHTTP posts that text as the form field
 * "commands" to the server URL chosen in Awake, binding the matching private *_Res handler. Each
 * handler first turns the request state into a code through Init_Protocol_Res, then on 0 picks its
 * reply out of the response array and reads typed data from it. Results reach callers through
 * single-slot callback fields, or are written straight into UserData and into popups reached
 * through GameSceneClass. A successful check_auth reply starts a fixed chain: popups are created,
 * then the policy, wave-rank upload, notice (only while none is held) and message-list requests
 * follow in that order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BestHTTP;
using JsonFx.Json;
using DG.Tweening;

/// <summary>
/// Awake stores this instance as GameSceneClass._gNetworkManager, so other code reaches the manager
/// through that static field rather than through a scene reference.
/// </summary>
public class MGNetwork : MonoBehaviour
{
    //-------------------------------------------------------------------------
    public enum NetWork_Type
    {
        /// <summary>
        /// Each member's ToString() is sent unchanged as the "cmd" value of a request, so renaming
        /// a member changes the command the server receives.
        /// </summary>
        check_version,
	    check_auth,
        check_retention,
        check_nickname,

        log_game_wave,
        log_interstitial,

        rank_set_wave,
        rank_get_my_wave,
        rank_get_top_wave,

        game_buy_product,
        game_data_sheet_file,

        check_policy,
        check_notice,
        message_get,
        message_receive
    }

    //-------------------------------------------------------------------------
    private BestHTTP.HTTPRequest Sended_Protocol;
    public List<BestHTTP.HTTPRequest> Reservation_Protocol = new List<BestHTTP.HTTPRequest>();

	/// <summary>
	/// Single-slot callbacks. Each *_Req that takes a callback overwrites its slot, and the
	/// matching *_Res clears it after calling it. When two requests of one kind overlap, only the
	/// later caller is notified.
	/// </summary>
	private System.Action<bool> NewUpdateOnAction;
    private System.Action<RANK_MY_INFO, RANK_RANGE_INFO[]> MyRankeEndAction;
    private System.Action<RANK_TOP_RANK[]> TopRankeEndAction;
    private System.Action<string> NicknameEndAction;
    private System.Action<bool> BuySuccessAction;
    private System.Action<byte[]> GameDataFileAction;

    
    //-------------------------------------------------------------------------
    private string ServerURL;
    //-------------------------------------------------------------------------
    private void Awake()
    {
        // The verifier found here is what CallforByBestHTTP checks before every send, so it has to
        // be in the scene when this object wakes.
        GameSceneClass._gNetworkManager = this;
        GameSceneClass._gIRVManager = (InternetReachabilityVerifier)FindObjectOfType(typeof(InternetReachabilityVerifier));
        DBLoader.Init();

        // DBLoader.Load is called once after each of the two GDE data sets is initialised. Keep
        // each Init directly before its own Load, and keep both pairs ahead of the gameVersionDts
        // read below.
        GameDataEditor.GDEDataManager.Init("gde_data", false);
        DBLoader.Load();

        GameDataEditor.GDEDataManager.Init("gde_relic_data", false);
        DBLoader.Load();

        // gameVersionDts[0] has to be filled by the loads above. A BuildType of exactly "TEST" (a
        // case-sensitive Equals) selects the dev server, and any other value selects the live one.
        // ServerURL is set only here, and every request in this class posts to it.
        if (DBLoader.gameVersionDts[0].BuildType.Equals("TEST"))
            ServerURL = NetworkEntityData.DevServerURL;
        else
            ServerURL = NetworkEntityData.LiveServerURL;

        

    }
    //-------------------------------------------------------------------------
    private void CreatePopup()
    {
        // Instantiates the post, rank, policy and server-notice popup prefabs under the UI root,
        // centred at scale 1 and inactive. SetParent with false keeps the prefab's local values,
        // which are then reset explicitly. The method is called from the check_auth reply, and
        // every call adds four new instances.
        GameObject popupObj;
        Transform popupObjTr;

        popupObj = GameObject.Instantiate(Global._prefabDic[ePrefabs.UIPostPopup]);
        popupObjTr = popupObj.transform;
        popupObjTr.SetParent(MGScene.instance._uiRootTransform, false);
        popupObjTr.localPosition = Vector3.zero;
        popupObjTr.localScale = new Vector3(1f, 1f, 1f);
        popupObj.SetActive(false);

        popupObj = GameObject.Instantiate(Global._prefabDic[ePrefabs.UIRankPopup]);
        popupObjTr = popupObj.transform;
        popupObjTr.SetParent(MGScene.instance._uiRootTransform, false);
        popupObjTr.localPosition = Vector3.zero;
        popupObjTr.localScale = new Vector3(1f, 1f, 1f);
        popupObj.SetActive(false);

        popupObj = GameObject.Instantiate(Global._prefabDic[ePrefabs.UIPolicyPopup]);
        popupObjTr = popupObj.transform;
        popupObjTr.SetParent(MGScene.instance._uiRootTransform, false);
        popupObjTr.localPosition = Vector3.zero;
        popupObjTr.localScale = new Vector3(1f, 1f, 1f);
        popupObj.SetActive(false);

        popupObj = GameObject.Instantiate(Global._prefabDic[ePrefabs.UIServerNotiPopup]);
        popupObjTr = popupObj.transform;
        popupObjTr.SetParent(MGScene.instance._uiRootTransform, false);
        popupObjTr.localPosition = Vector3.zero;
        popupObjTr.localScale = new Vector3(1f, 1f, 1f);
        popupObj.SetActive(false);


    }
    //-------------------------------------------------------------------------
    #region Message System
    //-------------------------------------------------------------------------
    public void Protocol_Message_Receive_Req(string mid)
    {
        // Marks one message, given by mid, as received. Like the message, notice, policy and log
        // commands, its header also carries is_admin = "staff".
        JSONObject jsonHead = new JSONObject();
        jsonHead.AddField("cmd", NetWork_Type.message_receive.ToString());
        jsonHead.AddField("id", "0");
        jsonHead.AddField("is_admin","staff");



        JSONObject jsonParam = new JSONObject();
        // ca_uid is always present in params: it holds the stored value, or an empty string before
        // check_auth has stored one. The same pattern repeats in the requests below.
        if (!UserData._CaUId.Equals(string.Empty)) jsonParam.AddField("ca_uid", UserData._CaUId);
        else jsonParam.AddField("ca_uid", string.Empty);
        jsonParam.AddField("mid", mid);
        jsonHead.AddField("params", jsonParam);

        Dictionary<string, string> postData = new Dictionary<string, string>();
        postData.Add("commands", jsonHead.ToString());
        // The dictionary holds only the "commands" entry. CallforByBestHTTP adds it as a form
        // field and binds Protocol_Message_Receive_Res as the handler.
        CallforByBestHTTP(postData, NetWork_Type.message_receive);
    }

    private void Protocol_Message_Receive_Res(HTTPRequest request, HTTPResponse response)
    {
        // A non-zero code ends the handler silently. On 0 the body is parsed, and the post popup
        // is told the message was received without any field of the reply being checked.
        int returnCode = Init_Protocol_Res(request);

        if (returnCode == 0)
        {
            Debug.Log(">>>>>>>>>> Rev : Protocol_Message_Get_Res : " + response.DataAsText);

            JSONObject json = new JSONObject(response.DataAsText);
            if (json != null)
            {
                GameSceneClass._gUIPostPopup.OnCallBackMessageReceive();
            }
        }
    }

    //-------------------------------------------------------------------------
    public void Protocol_Message_Get_Req()
    {
        JSONObject jsonHead = new JSONObject();
        jsonHead.AddField("cmd", NetWork_Type.message_get.ToString());
        jsonHead.AddField("id", "0");
        jsonHead.AddField("is_admin","staff");

        JSONObject jsonParam = new JSONObject();
        if (!UserData._CaUId.Equals(string.Empty)) jsonParam.AddField("ca_uid", UserData._CaUId);
        else jsonParam.AddField("ca_uid", string.Empty);
        jsonHead.AddField("params", jsonParam);

        Dictionary<string, string> postData = new Dictionary<string, string>();
        postData.Add("commands", jsonHead.ToString());
        CallforByBestHTTP(postData, NetWork_Type.message_get);
    }

    private void Protocol_Message_Get_Res(HTTPRequest request, HTTPResponse response)
    {
        int returnCode = Init_Protocol_Res(request);

        if (returnCode == 0)
        {
            Debug.Log(">>>>>>>>>> Rev : Protocol_Message_Get_Res : " + response.DataAsText);

            JSONObject json = new JSONObject(response.DataAsText);
            if (json != null)
            {
                // The body is a JSON array of command replies. The entry that has a "result" key
                // and an id of 0 answers this request, because every request here sends id "0".
                // The whole body is then deserialised into a typed array and read at that same
                // index i, which keeps the two views aligned.
                for (int i = 0; i < json.list.Count; i++)
                {
                    if (json.list[i].keys.Contains("result") && json.list[i]["id"].i == 0)
                    {


                        // For example, if the body holds two replies and only the second has
                        // "result" with id 0, then i = 1 and _message_get[1] is the matching
                        // reply.
                        MESSAGE_GET[] _message_get = JsonReader.Deserialize<MESSAGE_GET[]>(response.DataAsText.ToString());

                        // Logs the message count and then each mid, before success is checked.
                        print(_message_get[i].result.count);

                        for (int k=0; k<_message_get[i].result.message.Length; k++)
                        {
                            print(_message_get[i].result.message[k].mid);
                        }
                    
                        
                        // success is compared as the string "true", not as a boolean. The popup is
                        // notified only when GameSceneClass._gUIPostPopup is set; otherwise the
                        // reply is dropped.
                        if (_message_get[i].success.Equals("true"))
                        {
                            if (GameSceneClass._gUIPostPopup != null)
                            {
                                GameSceneClass._gUIPostPopup.OnCallBackMessageGet(_message_get[i]);
                            }
                        }
                    }
                }
            }

           
        }
    }
    #endregion
    //-------------------------------------------------------------------------
    #region Server Noti System
    //-------------------------------------------------------------------------
    public void Protocol_check_Policy_Req()
    {
        // Asks for the policy data. In start-up it is sent from the check_auth reply, after
        // CreatePopup.
        JSONObject jsonHead = new JSONObject();
        jsonHead.AddField("cmd", NetWork_Type.check_policy.ToString());
        jsonHead.AddField("id", "0");
        jsonHead.AddField("is_admin","staff");
        

        JSONObject jsonParam = new JSONObject();
        if (!UserData._CaUId.Equals(string.Empty)) jsonParam.AddField("ca_uid", UserData._CaUId);
        else jsonParam.AddField("ca_uid", string.Empty);
        jsonHead.AddField("params", jsonParam);

        Dictionary<string, string> postData = new Dictionary<string, string>();
        postData.Add("commands", jsonHead.ToString());
        CallforByBestHTTP(postData, NetWork_Type.check_policy);
    }

    private void Protocol_check_Policy_Res(HTTPRequest request, HTTPResponse response)
    {
        int returnCode = Init_Protocol_Res(request);

        if (returnCode == 0)
        {
            Debug.Log(">>>>>>>>>> Rev : Protocol_check_Policy_Res : " + response.DataAsText);

            JSONObject json = new JSONObject(response.DataAsText);
            if (json != null)
            {
                for (int i = 0; i < json.list.Count; i++)
                {
                    if (json.list[i].keys.Contains("result") && json.list[i]["id"].i == 0)
                    {
                        CHECK_POLICY[] _check_policy = JsonReader.Deserialize<CHECK_POLICY[]>(response.DataAsText.ToString());

                        // The matched reply is stored as _policyData without a success check, so
                        // GameSceneClass._gUIPolicyPopup must already be set when this reply
                        // arrives.
                        GameSceneClass._gUIPolicyPopup._policyData = _check_policy[i];
                    }

                }
            }

            // Continues the start-up chain with the wave-rank upload whenever the HTTP call
            // succeeded, even if no matching reply was found.
            Protocol_rank_set_wave_Req();
        }
    }
    //-------------------------------------------------------------------------
    public void Protocol_check_Noti_Req()
    {
        // Asks for the server notice, sending the dot-free game version along with ca_uid.
        JSONObject jsonHead = new JSONObject();
        jsonHead.AddField("cmd", NetWork_Type.check_notice.ToString());
        jsonHead.AddField("id", "0");
        jsonHead.AddField("is_admin","staff");
        

        JSONObject jsonParam = new JSONObject();
        if (!UserData._CaUId.Equals(string.Empty)) jsonParam.AddField("ca_uid", UserData._CaUId);
        else jsonParam.AddField("ca_uid", string.Empty);
        // The version is the local GameVer with its dots removed: "1.2.3" becomes "123", the same
        // form that check_version and check_auth send.
        jsonParam.AddField("version", DBLoader.gameVersionDts[0].GameVer.Replace(".", string.Empty));
        jsonHead.AddField("params", jsonParam);

        Dictionary<string, string> postData = new Dictionary<string, string>();
        postData.Add("commands", jsonHead.ToString());
        CallforByBestHTTP(postData, NetWork_Type.check_notice);
    }

    private void Protocol_check_Noti_Res(HTTPRequest request, HTTPResponse response)
    {
        int returnCode = Init_Protocol_Res(request);

        if (returnCode == 0)
        {
            Debug.Log(">>>>>>>>>> Rev : Protocol_check_Noti_Res : " + response.DataAsText);

            JSONObject json = new JSONObject(response.DataAsText);
            if (json != null)
            {
                for (int i = 0; i < json.list.Count; i++)
                {
                    if (json.list[i].keys.Contains("result") && json.list[i]["id"].i == 0)
                    {
                        CHECK_NOTI[] _check_noti = JsonReader.Deserialize<CHECK_NOTI[]>(response.DataAsText.ToString());

                        // _notiData is set from the matched reply before success is checked. Once
                        // it is non-null, Protocol_rank_set_wave_Res stops requesting the notice.
                        // Init(false) runs only when success is "true".
                        GameSceneClass._gUIServerNotiPopup._notiData = _check_noti[i];

                        if (_check_noti[i].success.Equals("true"))
                        {
                            GameSceneClass._gUIServerNotiPopup.Init(false);
                        }
                    }

                }
            }

            // Next step of the chain. The message list is requested whatever the notice reply
            // held, as long as the HTTP call succeeded.
            Protocol_Message_Get_Req();
        }
    }
#endregion
    //-------------------------------------------------------------------------
    #region Init System
    //-------------------------------------------------------------------------
    public void Protocol_check_version_Req(System.Action<bool> onNewUpdateEnd)
    {
				// Keeps the caller's callback for Protocol_check_version_Res, which passes it true
				// when the server reports a newer version.
				NewUpdateOnAction = null;
				NewUpdateOnAction = onNewUpdateEnd;
				
				
        JSONObject jsonHead = new JSONObject();
        jsonHead.AddField("cmd", NetWork_Type.check_version.ToString());
        jsonHead.AddField("id", "0");
        
        JSONObject jsonParam = new JSONObject();
        // device_os uses the cached NetworkEntityData value when it is set. Otherwise it is "ios"
        // on the iPhone player and "android" on every other platform, the editor included.
        if (!NetworkEntityData.UserDeviceOS.Equals(string.Empty)) jsonParam.AddField("device_os", NetworkEntityData.UserDeviceOS);
        else if (Application.platform == RuntimePlatform.IPhonePlayer) jsonParam.AddField("device_os", "ios");
        else jsonParam.AddField("device_os", "android");
        
        // The same dot-free local version the server compares against.
        jsonParam.AddField("version", DBLoader.gameVersionDts[0].GameVer.Replace(".",string.Empty));
        
        jsonHead.AddField("params", jsonParam);
        print("jsonHead.ToString() : " + jsonHead.ToString());
        Dictionary<string, string> postData = new Dictionary<string, string>();
        postData.Add("commands", jsonHead.ToString());
        CallforByBestHTTP(postData, NetWork_Type.check_version);
    }
    //-------------------------------------------------------------------------
    private void Protocol_check_version_Res(HTTPRequest request, HTTPResponse response)
    {
        int returnCode = Init_Protocol_Res(request);

        if (returnCode == 0)
        {
            Debug.Log(">>>>>>>>>> Rev : Protocol_check_version_Res : " + response.DataAsText);

            
            
            JSONObject json = new JSONObject(response.DataAsText);
            if (json != null)
            {
                
                
                print("json.list.Count : " + json.list.Count);

                // Starts from the local version. If no matching reply reports success, the
                // comparison below is equal and reports no update.
                String gameVersion = DBLoader.gameVersionDts[0].GameVer.Replace(".",string.Empty);
                
                for (int i = 0; i < json.list.Count; i++)
                {
                    if (json.list[i].keys.Contains("result") && json.list[i]["id"].i == 0)
                    {
                        CHECK_VERSION[] _c_version = JsonReader.Deserialize<CHECK_VERSION[]>(response.DataAsText.ToString());
                        
                        if (_c_version[i].success.Equals("true"))
                        {
                            // result.version has to be digits only, in the same dot-free form as
                            // the local value, for the integer conversion below.
                            gameVersion = _c_version[i].result.version;
                        }
                    }
                    
                
                }

								Boolean updateChkResult = false;
								
								// Both versions are compared as integers after the dots are
								// removed. For example, server "124" against local "1.2.3" (123)
								// gives 124 > 123, so the callback receives true; an equal or
								// smaller value gives false. Convert.ToInt32 throws
								// FormatException on non-numeric text.
								Int32 dt_mgVer  = System.Convert.ToInt32(gameVersion);
								Int32 now_mgVer = System.Convert.ToInt32(DBLoader.gameVersionDts[0].GameVer.Replace(".",string.Empty));
								
								if ( dt_mgVer > now_mgVer )
								{
									updateChkResult = true;
								}
								
								// The callback is called once and cleared. On a non-zero return
								// code it is neither called nor cleared, so it stays until the
								// next check_version request replaces it.
								if ( NewUpdateOnAction != null )
								{
									NewUpdateOnAction(updateChkResult);
									NewUpdateOnAction = null;
								}
                
            }
        }
        else
        {
            Debug.Log("error = " + returnCode);
        }
    }
    //-------------------------------------------------------------------------
    public void Protocol_check_auth_Req()
    {
        // Authenticates the device with ca_uid, device ID, OS, version and advertising ID. A
        // successful HTTP reply starts the popup creation and the follow-up request chain.
        JSONObject jsonHead = new JSONObject();
        jsonHead.AddField("cmd", NetWork_Type.check_auth.ToString());
        jsonHead.AddField("id", "0");

        JSONObject jsonParam = new JSONObject();
        if (!UserData._CaUId.Equals(string.Empty)) jsonParam.AddField("ca_uid", UserData._CaUId);
        else jsonParam.AddField("ca_uid", string.Empty);
        
        // A cached device ID is sent as is. If none is cached, non-iPhone players first cache
        // SystemInfo.deviceUniqueIdentifier; on the iPhone player the cached value is sent
        // unchanged, even when it is empty.
        if (!NetworkEntityData.UserDeviceID.Equals(string.Empty)) jsonParam.AddField("device_id", NetworkEntityData.UserDeviceID);
        else
        {
	        if(Application.platform != RuntimePlatform.IPhonePlayer)
		        NetworkEntityData.UserDeviceID = SystemInfo.deviceUniqueIdentifier;
	        
	        jsonParam.AddField("device_id", NetworkEntityData.UserDeviceID);
        }
        if (!NetworkEntityData.UserDeviceOS.Equals(string.Empty)) jsonParam.AddField("device_os", NetworkEntityData.UserDeviceOS);
        else if (Application.platform == RuntimePlatform.IPhonePlayer) jsonParam.AddField("device_os", "ios");
        else jsonParam.AddField("device_os", "android");

        jsonParam.AddField("version", DBLoader.gameVersionDts[0].GameVer.Replace(".",string.Empty));
        // ad_id comes from NetworkEntityData.AdvertisingID and mat_id is always empty.
        // check_retention sends the same pair.
        jsonParam.AddField("ad_id", NetworkEntityData.AdvertisingID); 
        jsonParam.AddField("mat_id", string.Empty); 

        jsonHead.AddField("params", jsonParam);

        Dictionary<string, string> postData = new Dictionary<string, string>();
        postData.Add("commands", jsonHead.ToString());
        CallforByBestHTTP(postData, NetWork_Type.check_auth);
    }
    //-------------------------------------------------------------------------
    private void Protocol_check_auth_Res(HTTPRequest request, HTTPResponse response)
    {
        int returnCode = Init_Protocol_Res(request);

        if (returnCode == 0)
        {
            Debug.Log(">>>>>>>>>> Rev : Protocol_check_auth_Res : " + response.DataAsText);

            JSONObject json = new JSONObject(response.DataAsText);

            if(json != null)
            {
            	    // Unlike most handlers, this one checks that json.list is non-null before
            	    // walking the reply array.
            	    if(json.list != null)
                {
                    print("json.list.Count : " + json.list.Count);
                    for (int i = 0; i < json.list.Count; i++)
                    {
                        if (json.list[i].keys.Contains("result") && json.list[i]["id"].i == 0)
                        {
                            CHECK_AUTH[] _auth = JsonReader.Deserialize<CHECK_AUTH[]>(response.DataAsText.ToString());

                            if (_auth[i].success.Equals("true"))
                            {
                                
                                // A successful reply overwrites ca_uid, nickname and pay count in
                                // UserData and writes them through PlayerPrefEx, so every later
                                // request in this class sends the new ca_uid. pay_cnt is parsed
                                // with Convert.ToInt32.
                                UserData._CaUId = _auth[i].result.ca_uid;
                                UserData._nickName = _auth[i].result.nickname;
                                UserData._payCount = Convert.ToInt32(_auth[i].result.pay_cnt);
                            
                                PlayerPrefEx.setString("_CaUId", UserData._CaUId);
                                PlayerPrefEx.setString("_nickName", UserData._nickName);
                                PlayerPrefEx.setInt("_payCount", UserData._payCount);

                                
                                
                                // A non-empty interstitial list turns interstitials on and records
                                // the server's now_date as _authTime. Only entries whose is_target
                                // is exactly "Y" are added to Global._intstConditionDic, keyed by
                                // ad_info.condition. An empty list turns interstitials off and
                                // leaves the dictionary untouched.
                                CHECK_AUTH_INTERSTITIAL[] _interList = _auth[i].result.interstitial;
                                
                                if(_interList.Length > 0)
                                {
                                    UserData._intstiData._bOnOff = true;
                                    UserData._intstiData._authTime = _auth[i].result.now_date;


                                    for (int j = 0; j < _interList.Length; j++)
                                    {
                                        if (_interList[j].is_target.Equals("Y"))
                                        {
                                            Global._intstConditionDic.Add(_interList[j].ad_info.condition, _interList[j]);                                            
                                        }

                                    }
                                }
                                else
                                {
                                    UserData._intstiData._bOnOff = false;
                                }
                                
                            }
                            else
                            {
                                //3.크게 문제가 있을떄는 접속팝업 여는 쪽 
                                GameSceneClass._gUiRoot.netConnectPopupObj.ShowPopup(returnCode);
                            }
           		     }
                
        	   	 }

           }
            }
            // These last steps run for any reply that passed Init_Protocol_Res, whether or not the
            // server reported success. The AppsFlyer customer ID is set from the device
            // identifier, the popups are instantiated, and the policy request continues the chain
            // policy → rank_set_wave → check_notice → message_get.
            AppsFlyer.setCustomerUserID(SystemInfo.deviceUniqueIdentifier);

            CreatePopup();
            Protocol_check_Policy_Req();
        }
        else
        {
            Debug.Log("error = " + returnCode);
        }
    }

    //-------------------------------------------------------------------------
    public void Protocol_check_retention_Req()
    {
        // Sends ca_uid with the advertising ID. The handler only logs, and no user state is
        // changed by the reply.
        JSONObject jsonHead = new JSONObject();
        jsonHead.AddField("cmd", NetWork_Type.check_retention.ToString());
        jsonHead.AddField("id", "0");

        JSONObject jsonParam = new JSONObject();
        if (!UserData._CaUId.Equals(string.Empty)) jsonParam.AddField("ca_uid", UserData._CaUId);
        else jsonParam.AddField("ca_uid", string.Empty);
        
        jsonParam.AddField("ad_id", NetworkEntityData.AdvertisingID); 
        jsonParam.AddField("mat_id", string.Empty); 


        jsonHead.AddField("params", jsonParam);

        Dictionary<string, string> postData = new Dictionary<string, string>();
        postData.Add("commands", jsonHead.ToString());
        CallforByBestHTTP(postData, NetWork_Type.check_retention);
    }

    //-------------------------------------------------------------------------
    private void Protocol_check_retention_Res(HTTPRequest request, HTTPResponse response)
    {
        int returnCode = Init_Protocol_Res(request);

        if (returnCode == 0)
        {
            print(">>>>>>>>>> Rev : Protocol_check_retention_Res : " + response.DataAsText);

            JSONObject json = new JSONObject(response.DataAsText);
            if (json != null)
            {
                // The matched reply is deserialised as CHECK_RETENTION[], but nothing from it is
                // stored or passed on.
                for (int i = 0; i < json.list.Count; i++)
                {
                    if (json.list[i].keys.Contains("result") && json.list[i]["id"].i == 0)
                    {
                        CHECK_RETENTION[] _retention = JsonReader.Deserialize<CHECK_RETENTION[]>(response.DataAsText.ToString());
                        
                    }

                }
            }
        }
        else
        {
            Debug.Log("error = " + returnCode);
        }
    }
    #endregion
    //-------------------------------------------------------------------------
    #region Nickname System
    //-------------------------------------------------------------------------
    public void Protocol_check_nickname_Req(string chNickname, System.Action<string> onNicknameDone)
    {
        // Keeps the caller's callback for Protocol_check_nickname_Res, replacing any callback
        // still pending.
        NicknameEndAction = null;
        NicknameEndAction = onNicknameDone;

        JSONObject jsonHead = new JSONObject();
        jsonHead.AddField("cmd", NetWork_Type.check_nickname.ToString());
        jsonHead.AddField("id", "0");

        JSONObject jsonParam = new JSONObject();
        if (!UserData._CaUId.Equals(string.Empty)) jsonParam.AddField("ca_uid", UserData._CaUId);
        else jsonParam.AddField("ca_uid", string.Empty);
        // chNickname is the requested name. The callback receives the nickname from the reply, not
        // this argument.
        jsonParam.AddField("nickname", chNickname);
        jsonHead.AddField("params", jsonParam);

        Dictionary<string, string> postData = new Dictionary<string, string>();
        postData.Add("commands", jsonHead.ToString());
        CallforByBestHTTP(postData, NetWork_Type.check_nickname);
    }

    private void Protocol_check_nickname_Res(HTTPRequest request, HTTPResponse response)
    {
        int returnCode = Init_Protocol_Res(request);

        if (returnCode == 0)
        {
            print(">>>>>>>>>> Rev : Protocol_check_nickname_Res : " + response.DataAsText);

            JSONObject json = new JSONObject(response.DataAsText);
            if (json != null)
            {
                // Stays empty unless the matching reply reports success, so the callback receives
                // "" when the name is refused and the server's nickname otherwise. The callback is
                // called and cleared only when the HTTP call succeeded.
                String nickName = string.Empty;

                for (int i = 0; i < json.list.Count; i++)
                {
                    if (json.list[i].keys.Contains("result") && json.list[i]["id"].i == 0)
                    {
                        CHECK_NICKNAME[] _nickname = JsonReader.Deserialize<CHECK_NICKNAME[]>(response.DataAsText.ToString());

                        if (_nickname[i].success.Equals("true"))
                        {
                            nickName = _nickname[i].result.nickname;
                        }
                    }

                }

                if (NicknameEndAction != null)
                {
                    NicknameEndAction(nickName);
                    NicknameEndAction = null;
                }
            }
        }
        else
        {
            Debug.Log("error = " + returnCode);
        }
    }
    #endregion
    //-------------------------------------------------------------------------
    #region Rank System
    //-------------------------------------------------------------------------
    public void Protocol_rank_set_wave_Req()
    {
        // Uploads _myBestWaveIdx as the score string. It is called from the policy reply during
        // start-up and is public, so it can also be sent outside that chain.
        JSONObject jsonHead = new JSONObject();
        jsonHead.AddField("cmd", NetWork_Type.rank_set_wave.ToString());
        jsonHead.AddField("id", "0");

        JSONObject jsonParam = new JSONObject();
        if (!UserData._CaUId.Equals(string.Empty)) jsonParam.AddField("ca_uid", UserData._CaUId);
        else jsonParam.AddField("ca_uid", string.Empty);
        jsonParam.AddField("score", UserData._myWaveData._myBestWaveIdx.ToString());

        jsonHead.AddField("params", jsonParam);

        Dictionary<string, string> postData = new Dictionary<string, string>();
        postData.Add("commands", jsonHead.ToString());
        CallforByBestHTTP(postData, NetWork_Type.rank_set_wave);
    }

    private void Protocol_rank_set_wave_Res(HTTPRequest request, HTTPResponse response)
    {
        int returnCode = Init_Protocol_Res(request);

        if (returnCode == 0)
        {
            print(">>>>>>>>>> Rev : Protocol_rank_set_wave_Res : " + response.DataAsText);

            JSONObject json = new JSONObject(response.DataAsText);
            if (json != null)
            {
                for (int i = 0; i < json.list.Count; i++)
                {
                    if (json.list[i].keys.Contains("result") && json.list[i]["id"].i == 0)
                    {
                        // The matched reply is deserialised but nothing from it is kept. What
                        // follows depends only on the HTTP result.
                        RANK_SET_WAVE[] _Rank = JsonReader.Deserialize<RANK_SET_WAVE[]>(response.DataAsText.ToString());
                    }

                }
            }

            // The notice is requested only while the notice popup holds no data. So the notice and
            // message requests follow the first upload, and are skipped once check_notice has
            // stored a reply. GameSceneClass._gUIServerNotiPopup must be set by then.
            if (GameSceneClass._gUIServerNotiPopup._notiData == null)
                Protocol_check_Noti_Req();
        }
        else
        {
            Debug.Log("error = " + returnCode);
        }
    }

    //-------------------------------------------------------------------------
    public void Protocol_rank_get_my_wave_Req(System.Action<RANK_MY_INFO, RANK_RANGE_INFO[]> onGetMyWaveeDone)
    {
        // Keeps the caller's callback for Protocol_rank_get_my_wave_Res, replacing any callback
        // still pending.
        MyRankeEndAction = null;
        MyRankeEndAction = onGetMyWaveeDone;


        JSONObject jsonHead = new JSONObject();
        jsonHead.AddField("cmd", NetWork_Type.rank_get_my_wave.ToString());
        jsonHead.AddField("id", "0");

        JSONObject jsonParam = new JSONObject();
        if (!UserData._CaUId.Equals(string.Empty)) jsonParam.AddField("ca_uid", UserData._CaUId);
        else jsonParam.AddField("ca_uid", string.Empty);

        jsonHead.AddField("params", jsonParam);

        Dictionary<string, string> postData = new Dictionary<string, string>();
        postData.Add("commands", jsonHead.ToString());
        CallforByBestHTTP(postData, NetWork_Type.rank_get_my_wave);
    }

    private void Protocol_rank_get_my_wave_Res(HTTPRequest request, HTTPResponse response)
    {
        int returnCode = Init_Protocol_Res(request);

        if (returnCode == 0)
        {
            print(">>>>>>>>>> Rev : Protocol_rank_get_my_wave_Res : " + response.DataAsText);

            JSONObject json = new JSONObject(response.DataAsText);
            if (json != null)
            {
                RANK_MY_INFO my_info = null;
                RANK_RANGE_INFO[] range_info = null;
                
                for (int i = 0; i < json.list.Count; i++)
                {
                    if (json.list[i].keys.Contains("result") && json.list[i]["id"].i == 0)
                    {
                        RANK_GET_MY_WAVE[] _Rank = JsonReader.Deserialize<RANK_GET_MY_WAVE[]>(response.DataAsText.ToString());

                        if (_Rank[i].success.Equals("true"))
                        {
                            my_info = _Rank[i].result.my_info;
                            range_info = _Rank[i].result.range_info;
                        }
                    }

                }

                if (MyRankeEndAction != null)
                {
                    // The callback needs both my_info and range_info. If either is missing, for
                    // example on a reply whose success is not "true", it is not called and stays
                    // stored until the next request replaces it.
                    if (my_info != null && range_info != null)
                    {
                        MyRankeEndAction(my_info, range_info);
                        MyRankeEndAction = null;
                    }
                }
            }
        }
        else
        {
            Debug.Log("error = " + returnCode);
        }
    }
    #endregion
    //-------------------------------------------------------------------------
    #region Top System
    //-------------------------------------------------------------------------
    public void Protocol_rank_get_top_wave_Req(System.Action<RANK_TOP_RANK[]> onGetTopWaveDone)
    {
        // Keeps the caller's callback for Protocol_rank_get_top_wave_Res, replacing any callback
        // still pending.
        TopRankeEndAction = null;
        TopRankeEndAction = onGetTopWaveDone;

        JSONObject jsonHead = new JSONObject();
        jsonHead.AddField("cmd", NetWork_Type.rank_get_top_wave.ToString());
        jsonHead.AddField("id", "0");

        JSONObject jsonParam = new JSONObject();
        if (!UserData._CaUId.Equals(string.Empty)) jsonParam.AddField("ca_uid", UserData._CaUId);
        else jsonParam.AddField("ca_uid", string.Empty);

        jsonHead.AddField("params", jsonParam);

        Dictionary<string, string> postData = new Dictionary<string, string>();
        postData.Add("commands", jsonHead.ToString());
        CallforByBestHTTP(postData, NetWork_Type.rank_get_top_wave);
    }

    private void Protocol_rank_get_top_wave_Res(HTTPRequest request, HTTPResponse response)
    {
        int returnCode = Init_Protocol_Res(request);

        if (returnCode == 0)
        {
            print(">>>>>>>>>> Rev : Protocol_rank_get_top_wave_Res : " + response.DataAsText);

            JSONObject json = new JSONObject(response.DataAsText);
            if (json != null)
            {
                RANK_TOP_RANK[] top_rank = null;

                for (int i = 0; i < json.list.Count; i++)
                {
                    if (json.list[i].keys.Contains("result") && json.list[i]["id"].i == 0)
                    {
                        RANK_GET_TOP_WAVE[] _Rank = JsonReader.Deserialize<RANK_GET_TOP_WAVE[]>(response.DataAsText.ToString());

                        if (_Rank[i].success.Equals("true"))
                        {
                            top_rank = _Rank[i].result.top_rank;                            
                        }
                    }

                }

                if (TopRankeEndAction != null)
                {
                    // Called only with a non-null top_rank array from a successful matching reply.
                    // Otherwise the callback stays stored and is not called.
                    if (top_rank != null)
                    {
                        TopRankeEndAction(top_rank);
                        TopRankeEndAction = null;
                    }
                }
            }
        }
        else
        {
            Debug.Log("error = " + returnCode);
        }
    }
    #endregion

    //-------------------------------------------------------------------------
    #region 
    //-------------------------------------------------------------------------
    public void Protocol_game_buy_product_Req(float _price, int _qty, string _signature, string signed_data, System.Action<bool> onBuyEnd)
    {
        // Keeps the purchase callback. It later receives true only when the server confirms the
        // purchase.
        BuySuccessAction = null;
        BuySuccessAction = onBuyEnd;

        JSONObject jsonHead = new JSONObject();
        jsonHead.AddField("cmd", NetWork_Type.game_buy_product.ToString());
        jsonHead.AddField("id", "0");

        JSONObject jsonParam = new JSONObject();
        if (!UserData._CaUId.Equals(string.Empty)) jsonParam.AddField("ca_uid", UserData._CaUId);
        else jsonParam.AddField("ca_uid", string.Empty);
        // Here device_os ignores NetworkEntityData.UserDeviceOS and depends on the platform alone.
        if (Application.platform == RuntimePlatform.IPhonePlayer) jsonParam.AddField("device_os", "ios");
        else jsonParam.AddField("device_os", "android");
        // price and qty are sent as strings from float and int ToString, so the decimal separator
        // of price follows the current culture.
        jsonParam.AddField("price", _price.ToString());
        jsonParam.AddField("qty", _qty.ToString());
        // The two string arguments are sent under store-specific names. On the iPhone player
        // _signature goes out as iap_item and signed_data as receipt; on every other platform they
        // go out as signature and signed_data.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            jsonParam.AddField("iap_item", _signature);
            jsonParam.AddField("receipt", signed_data);
        }
        else
        {
            jsonParam.AddField("signature", _signature);
            jsonParam.AddField("signed_data", signed_data);
        }

        jsonHead.AddField("params", jsonParam);

        Dictionary<string, string> postData = new Dictionary<string, string>();
        postData.Add("commands", jsonHead.ToString());
        CallforByBestHTTP(postData, NetWork_Type.game_buy_product);
    }
    
    //-------------------------------------------------------------------------
    private void Protocol_game_buy_product_Res(HTTPRequest request, HTTPResponse response)
    {                
        Debug.Log("##1");
        int returnCode = Init_Protocol_Res(request);
        Debug.Log("##2");
        if (returnCode == 0)
        {
            Debug.Log("##3");
            JSONObject json = new JSONObject(response.DataAsText);

            Debug.Log(response.DataAsText);

            Debug.Log("##4");
            if (json != null)
            {
                // isBuyCheck stays false unless the matching reply's success is "true", and the
                // callback then receives it once. When Init_Protocol_Res returns non-zero, the
                // callback is neither called nor cleared.
                bool isBuyCheck = false;
                Debug.Log("##5");
                for (int i = 0; i < json.list.Count; i++)
                {
                    Debug.Log("##5-1");

                    if (json.list[i].keys.Contains("result") && json.list[i]["id"].i == 0)
                    {
                        Debug.Log("##5-2");
                        GAME_BUY_PRODUCT[] _Rank = JsonReader.Deserialize<GAME_BUY_PRODUCT[]>(response.DataAsText.ToString());

                        Debug.Log("##5-3");
                        if (_Rank[i].success.Equals("true"))
                        {
                            Debug.Log("##5-4");
                            isBuyCheck = true;
                        }
                    }

                }
                Debug.Log("##6");
                if (BuySuccessAction != null)
                {
                    BuySuccessAction(isBuyCheck);
                    BuySuccessAction = null;
                    Debug.Log("##7");
                }
            }
        }
        else
        {
            Debug.Log("error = " + returnCode);
        }
    }
    #endregion
    //-------------------------------------------------------------------------
    #region Log System
    //-------------------------------------------------------------------------
    public void Protocol_log_game_wave_Req()
    {
        // Sends a snapshot of the player's state for logging. lv_enhance_avg and lv_hero_avg are
        // sent as the number 0, and gold and enhance stone are converted to strings here while the
        // other values are passed as they are.
        JSONObject jsonHead = new JSONObject();
        jsonHead.AddField("cmd", NetWork_Type.log_game_wave.ToString());
        jsonHead.AddField("id", "0");
        jsonHead.AddField("is_admin","staff");
        
        
        JSONObject jsonParam = new JSONObject();
        if (!UserData._CaUId.Equals(string.Empty)) jsonParam.AddField("ca_uid", UserData._CaUId);
        else jsonParam.AddField("ca_uid", string.Empty);

        jsonParam.AddField("nickname", UserData._nickName);
        jsonParam.AddField("cur_return", UserData._FirstReturn);
        jsonParam.AddField("cur_wave", UserData._myWaveData.idx);
        jsonParam.AddField("cur_gold", UserData._myRealGold.ToString());
        jsonParam.AddField("cur_enh_stone", UserData._myRealEnhanceStone.ToString());
        jsonParam.AddField("cur_wood", UserData._myWood);
        jsonParam.AddField("cur_jewel", UserData._myJewel);
        jsonParam.AddField("lv_enhance_avg", 0);
        // The minion and tower averages come from UserData helpers computed at send time.
        jsonParam.AddField("lv_minion_avg", UserData.GetMinionEnhanceAvgLv());
        jsonParam.AddField("lv_tower_avg", UserData.GetTowerEnhanceAvgLv());
        jsonParam.AddField("lv_hero_avg", 0);

        jsonHead.AddField("params", jsonParam);

        Dictionary<string, string> postData = new Dictionary<string, string>();
        postData.Add("commands", jsonHead.ToString());
        CallforByBestHTTP(postData, NetWork_Type.log_game_wave);
    }

    private void Protocol_log_game_wave_Res(HTTPRequest request, HTTPResponse response)
    {
        int returnCode = Init_Protocol_Res(request);

        if (returnCode == 0)
        {
            Debug.Log(">>>>>>>>>> Rev : Protocol_log_game_wave_Res : " + response.DataAsText);

            JSONObject json = new JSONObject(response.DataAsText);
            if (json != null)
            {
                // This loop does not look for the "result"/id 0 entry. On every pass it
                // deserialises the whole body and checks success at index i, so a reply of three
                // entries is deserialised three times. It only logs.
                for (int i = 0; i < json.list.Count; i++)
                {
                    LOG_GAME_WAVE[] _Rank = JsonReader.Deserialize<LOG_GAME_WAVE[]>(response.DataAsText.ToString());
                    if (_Rank[i].success.Equals("true"))
                    {
                        print("LOG_GAME_WAVE Rev is Success");
                    }
                }
            }
        }
    }
    //-------------------------------------------------------------------------
    public void Protocol_log_interstitial_Req(int _typeIdx, int _count)
    {
        // _typeIdx and _count are sent as strings under the names index and count.
        JSONObject jsonHead = new JSONObject();
        jsonHead.AddField("cmd", NetWork_Type.log_interstitial.ToString());
        jsonHead.AddField("id", "0");
        jsonHead.AddField("is_admin","staff");
        

        JSONObject jsonParam = new JSONObject();
        if (!UserData._CaUId.Equals(string.Empty)) jsonParam.AddField("ca_uid", UserData._CaUId);
        else jsonParam.AddField("ca_uid", string.Empty);
        jsonParam.AddField("index", _typeIdx.ToString());
        jsonParam.AddField("count", _count.ToString());

        jsonHead.AddField("params", jsonParam);

        Dictionary<string, string> postData = new Dictionary<string, string>();
        postData.Add("commands", jsonHead.ToString());
        CallforByBestHTTP(postData, NetWork_Type.log_interstitial);
    }

    private void Protocol_log_interstitial_Res(HTTPRequest request, HTTPResponse response)
    {
        int returnCode = Init_Protocol_Res(request);

        if (returnCode == 0)
        {
            Debug.Log(">>>>>>>>>> Rev : Protocol_log_interstitial_Res : " + response.DataAsText);

            // Only logs; nothing is read from the reply.
            JSONObject json = new JSONObject(response.DataAsText);
            if (json != null)
            {
                print("LOG_log_interstitial is Success");
            }
        }
    }
    #endregion

    //-------------------------------------------------------------------------
    private int Init_Protocol_Res(HTTPRequest request)
    {
        // Turns BestHTTP's final request state into the code every handler checks: 0 for a
        // finished request with a success status, -1 for finished with a non-success status, -2
        // for an error, -3 for a connection timeout and -4 for a request timeout. Any state not
        // listed, such as Aborted, keeps the initial 0.
        int ret_Code = 0;

        Debug.Log(request.State);
        
        switch (request.State)
        {
            // The request finished without any problem.
            case HTTPRequestStates.Finished:
                // IsSuccess reflects the HTTP status, so a finished request answered with, say,
                // 500 gives -1. Sended_Protocol is cleared only on the 0 path.
                if (request.Response.IsSuccess)
                {
                    ret_Code = 0;
                    Sended_Protocol = null;
                }
                else ret_Code = -1;
                break;

            // The request finished with an unexpected error. The request's Exception property may contain more info about the error.
            case HTTPRequestStates.Error:
                ret_Code = -2;
                break;

            // Ceonnecting to the server is timed out.
            case HTTPRequestStates.ConnectionTimedOut:
                ret_Code = -3;
                break;

            // The request didn't finished in the given time.
            case HTTPRequestStates.TimedOut:
                ret_Code = -4;
                break;
        }

        return ret_Code;
    }
    //-------------------------------------------------------------------------
    private void CallforByBestHTTP(Dictionary<string, string> _obj, NetWork_Type n_Type)
    {
        // Each command handled here binds its own *_Res method, and every request is a POST to
        // ServerURL. Branches are independent ifs, so only the one matching n_Type assigns
        // request.
        HTTPRequest request = null;

        if (n_Type == NetWork_Type.check_version)
            request = new HTTPRequest(new Uri(ServerURL), HTTPMethods.Post, Protocol_check_version_Res);
        if (n_Type == NetWork_Type.check_auth)
            request = new HTTPRequest(new Uri(ServerURL), HTTPMethods.Post, Protocol_check_auth_Res);
        if (n_Type == NetWork_Type.check_retention)
            request = new HTTPRequest(new Uri(ServerURL), HTTPMethods.Post, Protocol_check_retention_Res);
        if (n_Type == NetWork_Type.rank_set_wave)
            request = new HTTPRequest(new Uri(ServerURL), HTTPMethods.Post, Protocol_rank_set_wave_Res);
        if (n_Type == NetWork_Type.rank_get_my_wave)
            request = new HTTPRequest(new Uri(ServerURL), HTTPMethods.Post, Protocol_rank_get_my_wave_Res);
        if (n_Type == NetWork_Type.rank_get_top_wave)
            request = new HTTPRequest(new Uri(ServerURL), HTTPMethods.Post, Protocol_rank_get_top_wave_Res);

        if (n_Type == NetWork_Type.check_nickname)
            request = new HTTPRequest(new Uri(ServerURL), HTTPMethods.Post, Protocol_check_nickname_Res);

        if (n_Type == NetWork_Type.game_buy_product)
            request = new HTTPRequest(new Uri(ServerURL), HTTPMethods.Post, Protocol_game_buy_product_Res);

        if (n_Type == NetWork_Type.check_policy)
            request = new HTTPRequest(new Uri(ServerURL), HTTPMethods.Post, Protocol_check_Policy_Res);        
        if (n_Type == NetWork_Type.check_notice)
            request = new HTTPRequest(new Uri(ServerURL), HTTPMethods.Post, Protocol_check_Noti_Res);

        if (n_Type == NetWork_Type.message_get)
            request = new HTTPRequest(new Uri(ServerURL), HTTPMethods.Post, Protocol_Message_Get_Res);        
        if (n_Type == NetWork_Type.message_receive)
            request = new HTTPRequest(new Uri(ServerURL), HTTPMethods.Post, Protocol_Message_Receive_Res);

        if (n_Type == NetWork_Type.log_game_wave)
            request = new HTTPRequest(new Uri(ServerURL), HTTPMethods.Post, Protocol_log_game_wave_Res);

        if (n_Type == NetWork_Type.log_interstitial)
            request = new HTTPRequest(new Uri(ServerURL), HTTPMethods.Post, Protocol_log_interstitial_Res);

        // Each dictionary entry becomes a form field. Null values are skipped with a warning
        // rather than added.
        if (_obj != null)
            foreach (KeyValuePair<string, string> objField in _obj)
            {
                if (objField.Value == null)
                    Debug.LogWarning(objField.Key + " value is null");
                else
                    request.AddField(objField.Key, objField.Value);
            }

        // The request is sent and kept in Sended_Protocol only while the verifier reports a
        // verified connection. Otherwise it is dropped after a log line, no handler runs, and any
        // callback stored by the caller stays pending.
        if (GameSceneClass._gIRVManager.CurrentNetStatus == InternetReachabilityVerifier.Status.NetVerified)
        {
            // This log reads _obj["commands"] whenever _obj is non-null; every caller in this
            // class supplies that key.
            if (_obj != null)
                print(string.Format("<<<<<<<<< Send : Protocol_{0} = {1}", n_Type.ToString(), _obj["commands"]).ToString());
            else print(string.Format("<<<<<<<<< Send : Protocol_{0}", n_Type.ToString()).ToString());

            request.Send();
            Sended_Protocol = request;
        }
        else
        {
            print("Network Off Network Off Network Off Network Off Network Off Network Off ");
        }
    }
}
