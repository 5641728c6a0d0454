using System;
using System.IO;
using System.Net;

namespace DaldaRo
{
	/// <summary>
	/// The request of SyncHttpCommand sent without blocking: HttpClient.Excute starts it (AsyncRequest),
	/// the two callbacks run on worker threads, HttpClient.Process unpacks and completes it on the main thread.
	/// </summary>
	public abstract class AsyncHttpCommandBase : SyncHttpCommand
	{
		private HttpWebRequest request;
		private AsyncCallback responseCallback;

		// calls the command's OnComplete
		public abstract void Complete();

		// requestCallback: the request stream is ready (then OnAsyncRequestComplete);
		// responseCallback: the answer has come (then OnAsyncResponseComplete). The state of both is this command.
		public void AsyncRequest(AsyncCallback requestCallback, AsyncCallback responseCallback)
		{
			this.responseCallback = responseCallback;
			request = CreateRequest();
			request.BeginGetRequestStream(requestCallback, this);
		}

		public void OnAsyncRequestComplete(IAsyncResult ar)
		{
			try
			{
				using (Stream stream = request.EndGetRequestStream(ar))
				{
					WriteBody(stream);
				}
				request.BeginGetResponse(responseCallback, this);
			}
			catch (Exception ex)
			{
				SetException(ExceptionType.REQUEST, ex);
			}
		}

		public void OnAsyncResponseComplete(IAsyncResult ar)
		{
			try
			{
				using (WebResponse response = request.EndGetResponse(ar))
				{
					ReadBody(response);
				}
			}
			catch (Exception ex)
			{
				SetException(ExceptionType.RESPONSE, ex);
			}
		}
	}
}
