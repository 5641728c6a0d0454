// Stand-in for the game's servers: the HTTP game API (the /api/... paths of WPBase) and the patch CDN files, on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DaldaRo;
using Newtonsoft.Json;

namespace Stubs
{
	public partial class GameServer
	{
		// the user the API answers for
		public UserRecord User = new UserRecord();

		// the file the record is kept in (plain JSON; the host's is in the player's data folder): read at Start, written
		// after each API request; null keeps it in memory
		public string UserFile;
		private static readonly JsonSerializerSettings userJson = new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace, Formatting = Formatting.Indented };

		// the CDN's files by relative path (e.g. "1_0_4/Android/download_list.xml"); a GET of /cdn/<path>, or of any
		// path ending in /<path> (the CDN's own path, when the engine stand-in sends the CDN host here), answers it
		public readonly Dictionary<string, byte[]> Cdn = new Dictionary<string, byte[]>();

		// API paths and CDN files asked so far, in order, and the API bodies as they came
		public readonly List<string> Requests = new List<string>();
		public readonly List<string> Bodies = new List<string>();

		private readonly Dictionary<string, Func<string, ResBase>> routes = new Dictionary<string, Func<string, ResBase>>();
		private readonly Dictionary<string, int> failNext = new Dictionary<string, int>();
		private HttpListener listener;
		private Thread thread;

		public string Url { get; private set; }

		// where each request is told as it comes (the host prints them)
		public Action<string> Log = line => { };

		public GameServer()
		{
			AddBootApi();
			AddLobbyApi();
			AddQuestApi();
			AddPopupsApi();
			AddStoreApi();
			AddGameApi();
			AddLobbyScreenApi();
			AddResultApi();
			AddToolsApi();
		}

		public void Start()
		{
			if (UserFile != null && File.Exists(UserFile))
				User = JsonConvert.DeserializeObject<UserRecord>(File.ReadAllText(UserFile), userJson);
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();

			Url = "http://127.0.0.1:" + port + "/";
			listener = new HttpListener();
			listener.Prefixes.Add(Url);
			listener.Start();
			thread = new Thread(Serve) { IsBackground = true, Name = "GameServer" };
			thread.Start();
			Party.Start(line => Log(line));
		}

		public void Stop()
		{
			listener.Close();
			thread.Join();
			Party.Stop();
		}

		// test hook: the next answer on this path is an error result with this code (e.g. ErrorMsg.FAIL)
		public void FailNext(string api, int result)
		{
			lock (this)
			{
				failNext[api] = result;
			}
		}

		// one answer per API path: read the request as TReq, answer a TRes
		protected void On<TReq, TRes>(string api, Func<TReq, TRes> answer) where TReq : ReqBase where TRes : ResBase, new()
		{
			routes[api] = body =>
			{
				int result;
				if (failNext.TryGetValue(api, out result))
				{
					failNext.Remove(api);
					return new TRes { result = result };
				}

				TReq req;
				try
				{
					req = HttpPacket.Decode<TReq>(body, WPBase.GetPacketKey());
				}
				catch (Exception)
				{
					return new TRes { result = -50001 };	// WEB_REQUEST_BODY_PARSING_ERROR
				}

				if (api != WPBase.API_LOGIN && (req.memberNo != User.memberNo || req.sessionToken != User.sessionToken))
				{
					return new TRes { result = -60002 };	// VALIDATE_SESSION_TOKEN_FAIL
				}
				return answer(req);
			};
		}

		private void Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return;		// stopped
				}

				try
				{
					Answer(context);
				}
				catch (HttpListenerException)
				{
					continue;	// the player went away (a new start) while it was answered
				}
				catch (ObjectDisposedException)
				{
					return;		// stopped while answering (Close disposes the responses before IsListening turns false)
				}
				catch (Exception ex)
				{
					if (!listener.IsListening)
						return;		// stopped while answering
					Console.Error.WriteLine("GameServer: " + ex);
					context.Response.StatusCode = 500;
				}
				context.Response.Close();
			}
		}

		private void Answer(HttpListenerContext context)
		{
			string path = context.Request.Url.AbsolutePath;
			Log(context.Request.HttpMethod + " " + path);
			if (context.Request.HttpMethod == "GET")
			{
				lock (this)
				{
					Requests.Add(path);
				}
				foreach (KeyValuePair<string, byte[]> file in Cdn)
				{
					if (path == "/cdn/" + file.Key || path.EndsWith("/" + file.Key))
					{
						context.Response.OutputStream.Write(file.Value, 0, file.Value.Length);
						return;
					}
				}
				context.Response.StatusCode = 404;
				return;
			}

			Func<string, ResBase> route;
			if (!routes.TryGetValue(path, out route))
			{
				context.Response.StatusCode = 404;
				return;
			}

			string body;
			using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
			{
				body = reader.ReadToEnd();
			}

			string answer;
			lock (this)
			{
				Requests.Add(path);
				Bodies.Add(body);
				answer = HttpPacket.Encode(route(body), WPBase.GetPacketKey());
				if (UserFile != null)
					File.WriteAllText(UserFile, JsonConvert.SerializeObject(User, userJson));
			}
			byte[] bytes = Encoding.UTF8.GetBytes(answer);
			context.Response.ContentType = "application/json; charset=utf-8";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		}
	}
}
