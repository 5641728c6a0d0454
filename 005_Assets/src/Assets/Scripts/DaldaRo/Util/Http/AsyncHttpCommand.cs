using System;

namespace DaldaRo
{
	/// <summary>
	/// A game API call: req is posted as the body (HttpPacket, with the AES128 key), the answer is read into res,
	/// then OnComplete gets the command.
	/// </summary>
	public class AsyncHttpCommand<TReq, TRes> : AsyncHttpCommandBase where TRes : ResBase
	{
		public delegate void CompleteHandler(AsyncHttpCommand<TReq, TRes> cmd);

		public TReq req;
		public TRes res;
		public CompleteHandler OnComplete;

		private string key;

		// the Tag that HttpClient.Excute set, as the WP* classes pass it on
		public new global::Tag Tag
		{
			get { return base.Tag as global::Tag; }
			set { base.Tag = value; }
		}

		// api: the path under GameConfig.SERVER; bodies are strings (the only data type)
		public AsyncHttpCommand<TReq, TRes> MakeParam(string api, REQUEST_DATA_TYPE requestType = REQUEST_DATA_TYPE.REQ_TYPE_STRING, RESPONSE_DATA_TYPE responseType = RESPONSE_DATA_TYPE.RES_TYPE_STRING)
		{
			URL = GameConfig.SERVER + api;
			return this;
		}

		// key: WPBase.GetPacketKey(); empty means a plain JSON body
		public AsyncHttpCommand<TReq, TRes> AES128(string key)
		{
			this.key = key;
			return this;
		}

		public override void Pack()
		{
			try
			{
				requestBody = HttpPacket.Encode(req, key);
			}
			catch (Exception ex)
			{
				SetException(ExceptionType.PACK, ex);
			}
		}

		public override void UnPack()
		{
			res = HttpPacket.Decode<TRes>(responseBody, key);
		}

		public override void Complete()
		{
			// an error answer while the tag holds its retry is asked again (HttpClient.Excute counts it): only the final answer
			// reaches OnComplete; not the LINE verify fail, which the login's callback handles before its PreCheck
			if (Tag != null && Tag.retry >= 0 && (ExceptionTypeValue != ExceptionType.NONE || res == null || (res.result != ErrorMsg.SUCCESS
				&& ErrorMsg.GetErrorIndex(res.result) != ErrorIndex.LINE_PLATFORM_USER_VERIFY_FAIL)))
			{
				WebPacketController.Instance.Client.Excute(this, Tag);
				return;
			}
			if (OnComplete != null)
			{
				OnComplete(this);
			}
		}
	}
}
