/*
 * Validates web responses and turns failures into outcomes the user sees. PreCheck rejects missing
 * inputs, asks WPBase for a result, and sends errors that have no retries left to ProccessError.
 * ProccessError fills the shared UserAccount.errCode and errMsg. It then logs out, stays silent,
 * loads the Reconnect scene, or shows a popup whose callback reconnects or reboots. Its filters
 * run in order, so a request that matches an early filter never reaches the later branches.
 */
using System.Net;
using DaldaRo;
using UnityEngine;

public static class WebCheck
{

	public static common.log.Logger log = common.log.LogManager.GetLogger (typeof(WebCheck));

    /// <summary>
    /// Returns true as soon as any argument is null.
    /// </summary>
    public static bool NullCheck(params object[] args)
    {
        foreach (var o in args)
        {
            if(o == null)
                return true;
        }
        return false;
    }

    public static WebResult PreCheck(SyncHttpCommand cmd, ResBase res)
    {
        // A missing command, URL or response is reported at once, and the error result is returned
        // rather than null.
        if (cmd == null || NullCheck(cmd.URL, cmd) || NullCheck(cmd.URL, res))
        {
			WebResult result = new WebResult(cmd != null ? cmd.URL : null, cmd);
			ProccessError(result);
            return result;
        }
        SyncHttpCommand.ExceptionType exceptionType = cmd.ExceptionTypeValue;
        Tag tag = (Tag)cmd.Tag;
       
        WebResult webResult = WPBase.GetResult(cmd.URL, cmd, res);
		// Only errors whose Tag has a negative retry value are reported here, and those return
		// null. Every other result, errors included, goes back to the caller.
		if ( webResult.IsError() && tag.retry < 0 ) {
            ProccessError(webResult);
            
            return null;
        }
        return webResult;
    }
		
    public static void ProccessError(string api, SyncHttpCommand cmd)
    {
		ProccessError(new WebResult(api, cmd));
	}
	
	#region Error Process
	private static void LogOutResponse(string param)
    {
		Application.LoadLevel( "Booting" );
    }


	public static void ProccessError( WebResult result )
    {
        // The default message includes the raw result code. In release builds, a non-negative
        // result returns with only that message set.
        UserAccount.errCode = 0;
        UserAccount.errMsg = string.Empty;
        
        UserAccount.errMsg = MessagePool.Get("Network unstable", result.result);

        if (Build.isReleaseBuild && result.result >= 0)
        {
            return;
        }

		// An invalid LINE user triggers a logout whose callback loads the Booting scene, and no
		// popup is shown.
		if (result.GetErrorIndex().IsLineInvalid()) {
			LineManager.Instance.RequestLogOut(LogOutResponse);
			return ;
		}
		if (result.api == "/api/login" && result.GetErrorIndex() == ErrorIndex.LINE_PLATFORM_USER_VERIFY_FAIL) {
			return;
		}
		
        // Retry and hidden requests, and in release builds cooltime errors, end silently with only
        // the default message set.
        if (WPBase.IsRetryRequest(result.api) || WPBase.IsHiddenRequest(result.api))
        {
            return;
        }

		if (Build.isReleaseBuild && result.GetErrorIndex().IsCooltimeError()) {
			return;
		}


        // end chooses the outcome: true loads the Reconnect scene, false shows a popup.
        bool end = false;

		int code = result.result;
        string msg = null;

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            msg = MessagePool.Get("network disconnected");
        }
        else if(result.error is WebException)
        {
            WebException we = result.error as WebException;

            // For an HTTP error status, code becomes that status; for example, 404 leads to the
            // Reconnect scene, while 500 leads to a popup.
            if (we.Status == WebExceptionStatus.ProtocolError)
            {
                HttpWebResponse response = we.Response as HttpWebResponse;

                if (response != null)
                {
                    code = (int)response.StatusCode;
                    end = ((int)response.StatusCode != 500) ? true : false;// 어드민에서 Response.End() 될 경우 에러페이지 뜨는데 서버로 에러메시지 알려짐.
                }
                else
                {
                    end = true;
                }
            }
            else
            {
                // Other transport failures report the WebExceptionStatus value as the code and
                // always lead to the Reconnect scene.
                msg = MessagePool.Get("network disconnected");
                code = (int)we.Status;
                end = true;
            }
        }
		// 서버에서 worker.stop 할 경우 FAIL ( 점검 중 )
		// DB Exception (게임서버 발생시 보통 서버 불안정임으로 Reconnect)
		else {
			
			end = ((result.GetErrorIndex() == ErrorIndex.FAIL) || 
				(result.GetErrorIndex() == ErrorIndex.UNKNOWN_EXCEPTION) || 
				(result.GetErrorIndex() == ErrorIndex.NOT_FOUND_COMMON_DATA_EXCEPTION)) || 
					(result.GetErrorIndex() == ErrorIndex.VALIDATE_SESSION_TOKEN_FAIL);
		}
            


        UserAccount.errCode = code;



		// Message priority: the network message first, then a LINE communication failure, then a
		// code that maps to an invalid session token, then the generic text with the code.
		if (msg != null)
        {
            UserAccount.errMsg = msg;
        }
		else if (result.GetErrorIndex() == ErrorIndex.LINE_PLATFORM_COMMUNICATION_FAIL) {
			UserAccount.errMsg = MessagePool.Get("purchase fails");
		}
		else if(ErrorMsg.GetErrorIndex(code) == ErrorIndex.VALIDATE_SESSION_TOKEN_FAIL) {
			UserAccount.errMsg = MessagePool.Get("logout");
		}
        else
        {
            UserAccount.errMsg = MessagePool.Get("Network unstable", code);
        }



        if (result.cmd != null && result.cmd.ExceptionValue != null)
        {
            log.Error("ProccessError : {0} ({1})\n{2}", result.api, result.result, result.cmd.ExceptionValue.StackTrace);
        }
        else
        {
            log.Error("ProccessError : {0} ({1})", result.api, result.result);
        }

		if( end )
        {
            Scene_Method.LoadScene(Scene.Reconnect);
        }
        else
        {
			// Only a LINE communication failure sends the user back to Booting after the popup;
			// every other error that does not end the session reconnects to the game server.
			if (result.GetErrorIndex() == ErrorIndex.LINE_PLATFORM_COMMUNICATION_FAIL) {
				MessagePopup.ShowMessage( UserAccount.errMsg, GoToBooting );
			}
			else {
				MessagePopup.ShowMessage( UserAccount.errMsg, RefreshAccount);
			}

            NetworkPanelBehaviour.EndOfNetwork();
        }
    }

    private static void RefreshAccount()
    {
        BootStrapBehaviour.Instance.ConnectGameServer(true);
    }

	private static void GoToBooting() {
		Scene_Method.LoadSceneAsync(Scene.Booting);
	}
	#endregion
	
}
