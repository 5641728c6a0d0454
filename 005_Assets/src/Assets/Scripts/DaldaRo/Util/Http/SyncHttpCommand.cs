using System;
using System.IO;
using System.Net;
using System.Text;

namespace DaldaRo
{
	/// <summary>
	/// One HTTP POST to URL: Pack() makes the body, the answer's body is kept for UnPack().
	/// A failure on the way is recorded (ExceptionTypeValue, ExceptionValue), not thrown.
	/// </summary>
	public abstract class SyncHttpCommand
	{
		public enum REQUEST_DATA_TYPE
		{
			REQ_TYPE_STRING,
		}

		public enum RESPONSE_DATA_TYPE
		{
			RES_TYPE_STRING,
		}

		public enum ExceptionType
		{
			NONE,
			PACK,
			REQUEST,
			RESPONSE,
		}

		public string URL;
		public object Tag;
		public ExceptionType ExceptionTypeValue = ExceptionType.NONE;
		public Exception ExceptionValue;

		protected string requestBody;
		protected string responseBody;

		public abstract void Pack();
		public abstract void UnPack();

		// blocking request: pack, send, read the answer, unpack
		public void Execute()
		{
			Pack();
			if (ExceptionTypeValue != ExceptionType.NONE)
			{
				return;
			}

			HttpWebRequest request;
			try
			{
				request = CreateRequest();
				using (Stream stream = request.GetRequestStream())
				{
					WriteBody(stream);
				}
			}
			catch (Exception ex)
			{
				SetException(ExceptionType.REQUEST, ex);
				return;
			}

			try
			{
				using (WebResponse response = request.GetResponse())
				{
					ReadBody(response);
				}
			}
			catch (Exception ex)
			{
				SetException(ExceptionType.RESPONSE, ex);
				return;
			}

			UnPack();
		}

		protected HttpWebRequest CreateRequest()
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
			request.Method = "POST";
			request.ContentType = "application/json; charset=utf-8";
			return request;
		}

		protected void WriteBody(Stream stream)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(requestBody);
			stream.Write(bytes, 0, bytes.Length);
		}

		protected void ReadBody(WebResponse response)
		{
			using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
			{
				responseBody = reader.ReadToEnd();
			}
		}

		protected void SetException(ExceptionType type, Exception ex)
		{
			ExceptionValue = ex;
			ExceptionTypeValue = type;
		}
	}
}
