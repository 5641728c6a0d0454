/*
 * Logs in with the key string passed in. Request places the key in a new ReqLogin and sends it
 * through AES128 to API_LOGIN. PreCheck resends with the stored key when the reply is an error
 * result.
 */
using DaldaRo;
using UnityEngine;

public class WPLogin : WPBase
{
    static public void Request(string encrypedInfo, AsyncHttpCommand<ReqLogin, ResLogin>.CompleteHandler callback, Tag tag = null)
    {    
        if (tag == null)
            tag = new Tag();

		WebPacketController controller = WebPacketController.Instance;
		AsyncHttpCommand<ReqLogin, ResLogin> command = new AsyncHttpCommand<ReqLogin, ResLogin>();
        command.req = new ReqLogin { key = encrypedInfo };
		command.OnComplete = callback;
		command.MakeParam(API_LOGIN).AES128(GetPacketKey());

		controller.Client.Excute(command, tag);
	}

	static public bool PreCheck(AsyncHttpCommand<ReqLogin, ResLogin> cmd, AsyncHttpCommand<ReqLogin, ResLogin>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_LOGIN, cmd, cmd.res);
		if (result == null)
			return false;

        if (result.IsError())
		{
            // The resend builds a fresh ReqLogin, so txid, country, language and loginType are
            // read again from static state rather than copied from the failed request.
            Request(cmd.req.key, callback, cmd.Tag);
            return false;
		}
        return true;
	}
}
