// Stand-in for the party mode's TCP servers (the channel server and a game server that TCPPacketController talks to),
// on 127.0.0.1: NetConnect's frames (main key, part key, body), the client's bodies as JvCrypt encrypts them
// (sequence, packet, CRC32), opened and checked with the game's JvEncrypt, and plain answers, the PT* packets as
// PacketConverter lays them out. It holds the rooms and who is in them; nothing of a game is played here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace Stubs
{
	public class PartyServer
	{
		// the keys of NetConnect's frames, as ClientSocket makes and checks them
		private const uint KeyMain = 0xFFFF0000;
		private const uint KeyPart = 0xFFF40000;

		// the game server's code: sGameCode of its entry in the server list, and the service id LOGIN gives
		private const short GameCode = 1;

		// how long a room stays open
		private static readonly TimeSpan RoomTime = TimeSpan.FromHours(1);

		public class Member
		{
			public byte[] id = new byte[NetDefine.DEF_USER_ID_MAX];
			public string nick;
			public string profile = "";
			public int character;
			public bool playing;
			public Room room;
			internal Connection connection;
		}

		public class Room
		{
			public int no;
			public string title;
			public string pass;
			public Member author;
			public Member[] slots;
			public DateTime end;

			public int Count
			{
				get { return Array.FindAll(slots, m => m != null).Length; }
			}

			public byte Status
			{
				get
				{
					if (Array.Exists(slots, m => m != null && m.playing))
						return NetDefine.DEF_ROOM_PLAY;
					return Count == slots.Length ? NetDefine.DEF_ROOM_FULL : NetDefine.DEF_ROOM_WAIT;
				}
			}
		}

		internal class Connection
		{
			internal string server;
			internal TcpClient client;
			internal NetworkStream stream;
			internal JvEncrypt crypt = new JvEncrypt();
			internal int sequence;
			internal Member member;
			internal bool closing;
			internal List<string> told = new List<string>();
		}

		public string Address { get; private set; }
		public int ChannelPort { get; private set; }
		public int GamePort { get; private set; }

		// a game server's keepalive to a client that sent nothing for this long
		public TimeSpan KeepAlive = TimeSpan.FromSeconds(5);

		// the rooms by number; two are held for other players: room 1 with one of them, room 2 full
		public readonly Dictionary<int, Room> Rooms = new Dictionary<int, Room>();

		// the packets asked so far, in order ("channel PTC_SERVERLIST_ASK", "game PTC_LOGIN_ASK" ...)
		public readonly List<string> Asks = new List<string>();

		private Action<string> log = line => { };
		private TcpListener channel;
		private TcpListener game;
		private readonly List<Connection> connections = new List<Connection>();
		private int nextRoom = 1;

		public PartyServer()
		{
			Hold("Brown's room", "1111", NetDefine.DEF_MAX_JOIN_USER_LIST, Player("4105000000000101", "Brown"));
			Hold("Cony's room", "1111", 2, Player("4105000000000102", "Cony"), Player("4105000000000103", "Sally"));
		}

		public void Start(Action<string> log)
		{
			this.log = log;
			channel = Listen("channel");
			game = Listen("game");
			Address = IPAddress.Loopback.ToString();
			ChannelPort = ((IPEndPoint)channel.LocalEndpoint).Port;
			GamePort = ((IPEndPoint)game.LocalEndpoint).Port;
		}

		public void Stop()
		{
			channel.Stop();
			game.Stop();
			lock (connections)
			{
				foreach (Connection c in connections)
					c.client.Close();
			}
		}

		private TcpListener Listen(string server)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			new Thread(() => Accept(listener, server)) { IsBackground = true, Name = "Party " + server }.Start();
			return listener;
		}

		private void Accept(TcpListener listener, string server)
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;		// stopped
				}
				client.NoDelay = true;	// each answer goes out as it is written
				Connection c = new Connection { server = server, client = client, stream = client.GetStream() };
				lock (connections)
				{
					connections.Add(c);
				}
				new Thread(() => Serve(c)) { IsBackground = true, Name = "Party " + server }.Start();
			}
		}

		// the keys on accept, then each packet asked answered; a game server sends a keepalive when the client is quiet
		private void Serve(Connection c)
		{
			try
			{
				long publicKey = Random.Shared.NextInt64(1, long.MaxValue);
				long privateKey = Random.Shared.NextInt64(1, long.MaxValue);
				c.crypt.SetPublicKey(publicKey);
				c.crypt.SetPrivateKey(privateKey);
				if (c.server == "channel")
					Send(c, new PTCHANNELCONNACCEPT { byCode = TCPBase.PTS_CHANNEL_CONN_ACCEPT, nPublicKey = publicKey, nPrivateKey = privateKey });
				else
					Send(c, new PTSLOGINACCEPT { byCode = TCPBase.PTS_LOGIN_ACCEPT, nPublicKey = publicKey, nPrivateKey = privateKey });
				Told(c, "accept");

				while (!c.closing)
				{
					if (c.server == "game" && !c.client.Client.Poll((int)(KeepAlive.TotalMilliseconds * 1000), SelectMode.SelectRead))
					{
						Send(c, new PTKEEPALIVE());
						Told(c, "quiet");
						continue;
					}
					byte[] frame = Read(c, NetDefine.KEY_SIZE);
					if (frame == null)
						break;
					uint main = BitConverter.ToUInt32(frame, 0);
					if (NetDefine.KEY_GETKEY(main) != KeyMain)
						throw new IOException("main key " + main.ToString("X8"));
					frame = Read(c, (int)NetDefine.KEY_GETLENGTH(main));
					for (int at = 0; frame != null && at + NetDefine.KEY_SIZE <= frame.Length; )
					{
						uint part = BitConverter.ToUInt32(frame, at);
						int length = (int)NetDefine.KEY_GETLENGTH(part);
						if (NetDefine.KEY_GETKEY(part) != KeyPart || at + NetDefine.KEY_SIZE + length > frame.Length)
							throw new IOException("part key " + part.ToString("X8"));
						byte[] body = new byte[length];
						Buffer.BlockCopy(frame, at + NetDefine.KEY_SIZE, body, 0, length);
						at += NetDefine.KEY_SIZE + length;
						byte[] packet = Open(c, body);
						if (packet == null)
							continue;
						lock (this)
						{
							Asks.Add(c.server + " " + Name(packet[0], "PTC_"));
							Answer(c, packet);
						}
					}
				}
			}
			catch (Exception ex)
			{
				if (!(ex is IOException || ex is SocketException || ex is ObjectDisposedException))
					log("party " + c.server + ": " + ex);
			}
			lock (this)
			{
				Leave(c.member);
				c.member = null;
			}
			lock (connections)
			{
				connections.Remove(c);
			}
			c.client.Close();
		}

		private byte[] Read(Connection c, int length)
		{
			byte[] buffer = new byte[length];
			for (int at = 0; at < length; )
			{
				int n = c.stream.Read(buffer, at, length - at);
				if (n <= 0)
					return null;
				at += n;
			}
			return buffer;
		}

		// JvEncrypt's cipher undoes itself: run over the body it gives the plain bytes, and run over those it must give
		// the body again, the CRC32 of the plain bytes included; then the sequence may run at most JvCrypt's scope ahead
		private byte[] Open(Connection c, byte[] body)
		{
			int n = body.Length;
			byte[] plain = new byte[n];
			byte[] check = new byte[n];
			c.crypt.JvEncryptionWithCRC32(n, body, ref plain);
			c.crypt.JvEncryptionWithCRC32(n, plain, ref check);
			ushort sequence = BitConverter.ToUInt16(plain, 0);
			if (!check.AsSpan().SequenceEqual(body) || sequence > c.sequence + JvCrypt.COUNTER_SCOPE)
			{
				log("party " + c.server + ": dropped a packet, bad CRC or sequence " + sequence);
				return null;
			}
			c.sequence = sequence + 1;
			byte[] packet = new byte[n - NetDefine.ENCRYP_ADDSIZE];
			Buffer.BlockCopy(plain, NetDefine.SEQUENCE_SIZE, packet, 0, packet.Length);
			return packet;
		}

		private void Send(Connection c, object packet)
		{
			byte[] body = PacketConverter.GetByteFromObject(packet);
			byte[] frame = new byte[2 * NetDefine.KEY_SIZE + body.Length];
			BitConverter.GetBytes(NetDefine.KEY_MAKEKEY(KeyMain, (uint)(NetDefine.KEY_SIZE + body.Length))).CopyTo(frame, 0);
			BitConverter.GetBytes(NetDefine.KEY_MAKEKEY(KeyPart, (uint)body.Length)).CopyTo(frame, NetDefine.KEY_SIZE);
			body.CopyTo(frame, 2 * NetDefine.KEY_SIZE);
			lock (c)
			{
				c.stream.Write(frame, 0, frame.Length);
				c.told.Add(Name(body[0], "PTS_"));
			}
		}

		// one log line for what a connection was told on an ask (or on accept, or when quiet)
		private void Told(Connection c, string ask)
		{
			lock (c)
			{
				log("party " + c.server + ": " + ask + " -> " + string.Join(" ", c.told));
				c.told.Clear();
			}
		}

		private static string Name(byte code, string prefix)
		{
			foreach (FieldInfo f in typeof(TCPBase).GetFields())
			{
				if (f.Name.StartsWith(prefix) && (byte)f.GetValue(null) == code)
					return f.Name;
			}
			return prefix + code;
		}

		private void Answer(Connection c, byte[] packet)
		{
			byte code = packet[0];
			if (c.server == "channel")
			{
				if (code == TCPBase.PTC_SERVERLIST_ASK)
					ServerList(c);
			}
			else if (c.member == null && code != TCPBase.PTC_LOGIN_ASK && code != TCPBase.PTC_KEEPALIVE)
				Error(c, PTGLOBALDEFINE.PTERROR_NOTREGIST);
			else
			{
				switch (code)
				{
				case TCPBase.PTC_LOGIN_ASK:
					Login(c, Read<PTLOGINASK>(packet));
					break;
				case TCPBase.PTC_LOBBY_IN_ASK:
					PTLOBBYIN lobby = Read<PTLOBBYIN>(packet);
					lobby.byCode = TCPBase.PTS_LOBBY_IN;
					Send(c, lobby);
					break;
				case TCPBase.PTC_ROOM_CR_ASK:
					PTROOMCR create = Read<PTROOMCR>(packet);
					Enter(c, Hold(PacketConverter.ByteToString(create.szTitle), PacketConverter.ByteToString(create.szPass), NetDefine.DEF_MAX_JOIN_USER_LIST));
					break;
				case TCPBase.PTC_ROOM_IN_ASK:
					RoomIn(c, Read<PTROOMIN>(packet).nRoomNo);
					break;
				case TCPBase.PTC_QUICK_ROOM_IN:
					Room open = null;
					foreach (Room r in Rooms.Values)
					{
						if (open == null && r.Status == NetDefine.DEF_ROOM_WAIT)
							open = r;
					}
					PTQUICKROOMIN quick = Read<PTQUICKROOMIN>(packet);
					Enter(c, open ?? Hold(PacketConverter.ByteToString(quick.szTitle), PacketConverter.ByteToString(quick.szPass), NetDefine.DEF_MAX_JOIN_USER_LIST));
					break;
				case TCPBase.PTC_ROOM_JOIN_USER_INFO_LIST_ASK:
					JoinUserInfo(c, Read<PTROOMJOINUSERINFOASK>(packet).nRoomNo);
					break;
				case TCPBase.PTC_GAME_START_ASK:
					GameStart(c, Read<PTGAMESTART>(packet));
					break;
				case TCPBase.PTC_GAME_END_ASK:
					c.member.playing = false;
					Send(c, new PTGAMEEND { byCode = TCPBase.PTS_GAME_END });
					break;
				case TCPBase.PTC_LOGOUT_ASK:
					Leave(c.member);
					c.member = null;
					c.closing = true;
					break;
				}
			}
			Told(c, Name(code, "PTC_") + " #" + (c.sequence - 1));
		}

		private static T Read<T>(byte[] packet) where T : new()
		{
			T ask = new T();
			PacketConverter.GetClassFromByte(ask, packet, 0);
			return ask;
		}

		// the one game server, by the address the client's Defines.Get_Trim_String reads (padded with spaces)
		private void ServerList(Connection c)
		{
			int users = 0;
			lock (connections)
			{
				users = connections.FindAll(x => x.server == "game" && x.member != null).Count;
			}
			PTSERVERLIST entry = new PTSERVERLIST { byCode = TCPBase.PTS_SERVERLIST, byServerNo = 1, byChannel = 1, sGameCode = GameCode };
			entry.sUserNow = (short)users;
			entry.sUserMax = (short)NetDefine.DEF_MAX_SIZE;
			entry.szChannel = Bytes("Party", 30);
			entry.szIP = Bytes(Address.PadRight((int)NetDefine.DEF_MAX_IP), (int)NetDefine.DEF_MAX_IP);
			entry.nPort = GamePort;
			Send(c, new PTLISTUPDATE { byCode = TCPBase.PTS_SERVERLIST_START });
			Send(c, entry);
			Send(c, new PTLISTUPDATE { byCode = TCPBase.PTS_SERVERLIST_END });
		}

		private void Login(Connection c, PTLOGINASK ask)
		{
			Member m = new Member { id = ask.szUDID, nick = PacketConverter.ByteToString(ask.szNick), character = ask.nCharacter };
			m.profile = PacketConverter.ByteToString(ask.profile_url);
			m.connection = c;
			Leave(c.member);
			c.member = m;
			Send(c, new PTLOGIN { byCode = TCPBase.PTS_LOGIN, nServiceID = (uint)GameCode });
			Send(c, new PTLISTUPDATE { byCode = TCPBase.PTS_ROOM_LIST_START });
			foreach (Room r in Rooms.Values)
			{
				PTROOMLIST room = new PTROOMLIST { byCode = TCPBase.PTS_ROOM_LIST, nRoomNo = r.no, nStatus = r.Status };
				room.nUserNow = (byte)r.Count;
				room.nUserMax = (byte)r.slots.Length;
				room.szTitle = Bytes(r.title, NetDefine.DEF_ROOM_TITLE_MAX);
				room.szAuthID = r.author.id;
				room.szAuthProfileUrl = Bytes(r.author.profile, NetDefine.DEF_MAX_PROFILE_URL);
				room.nRemainSec = Remain(r);
				Send(c, room);
			}
			Send(c, new PTLISTUPDATE { byCode = TCPBase.PTS_ROOM_LIST_END });
		}

		// the client knows one error for a room it can't enter, PTERROR_ROOM_IS_FULL: a full room answers it, and so
		// does a room that isn't there
		private void RoomIn(Connection c, int no)
		{
			Room room;
			if (!Rooms.TryGetValue(no, out room) || room.Count == room.slots.Length)
				Error(c, PTGLOBALDEFINE.PTERROR_ROOM_IS_FULL);
			else
				Enter(c, room);
		}

		// into the room's first free slot: ROOM_IN, ROOM_INFO and the room's user list
		private void Enter(Connection c, Room room)
		{
			Member m = c.member;
			if (m.room != room)
			{
				Leave(m);
				room.slots[Array.IndexOf(room.slots, null)] = m;
				m.room = room;
				room.author = room.author ?? m;
			}
			PTROOMIN roomIn = new PTROOMIN { byCode = TCPBase.PTS_ROOM_IN, nRoomNo = room.no, nUserSlot = (byte)Array.IndexOf(room.slots, m) };
			roomIn.szPass = Bytes(room.pass, NetDefine.DEF_USER_PASS_MAX);
			Send(c, roomIn);

			PTROOMINFO info = new PTROOMINFO { byCode = TCPBase.PTS_ROOM_INFO, nRoomNo = room.no, nStatus = room.Status };
			info.nUserNow = (byte)room.Count;
			info.nUserMax = (byte)room.slots.Length;
			info.szTitle = Bytes(room.title, NetDefine.DEF_ROOM_TITLE_MAX);
			info.szPass = Bytes(room.pass, NetDefine.DEF_ROOM_PASS_MAX);
			info.szAuthID = room.author.id;
			info.szAuthProfileUrl = Bytes(room.author.profile, NetDefine.DEF_MAX_PROFILE_URL);
			info.nRemainSec = Remain(room);
			Send(c, info);

			Send(c, new PTLISTUPDATE { byCode = TCPBase.PTS_ROOM_USER_LIST_START });
			for (int slot = 0; slot < room.slots.Length; slot++)
			{
				Member u = room.slots[slot];
				if (u == null)
					continue;
				PTROOMUSERLIST user = new PTROOMUSERLIST { byCode = TCPBase.PTS_ROOM_USER_LIST, nRoomNo = room.no, nUserSlot = (byte)slot };
				user.szID = u.id;
				user.szNick = Bytes(u.nick, NetDefine.DEF_USER_NICK_MAX);
				user.szProfileUrl = Bytes(u.profile, NetDefine.DEF_MAX_PROFILE_URL);
				user.isStatusPlay = u.playing;
				Send(c, user);
			}
			Send(c, new PTLISTUPDATE { byCode = TCPBase.PTS_ROOM_USER_LIST_END });
		}

		private void JoinUserInfo(Connection c, int no)
		{
			Room room;
			Rooms.TryGetValue(no, out room);
			Send(c, new PTLISTUPDATE { byCode = TCPBase.PTS_ROOM_JOIN_USER_INFO_LIST_START });
			foreach (Member u in room == null ? new Member[0] : room.slots)
			{
				if (u == null)
					continue;
				PTROOMJOINUSERINFO user = new PTROOMJOINUSERINFO { byCode = TCPBase.PTS_ROOM_JOIN_USER_INFO_LIST, nRoomNo = no, Character = u.character };
				user.szID = u.id;
				user.szNick = Bytes(u.nick, NetDefine.DEF_USER_NICK_MAX);
				user.profile_url = Bytes(u.profile, NetDefine.DEF_MAX_PROFILE_URL);
				Send(c, user);
			}
			Send(c, new PTLISTUPDATE { byCode = TCPBase.PTS_ROOM_JOIN_USER_INFO_LIST_END });
		}

		// the room plays: its members online are told the start (Chasing_Msg.PTC_STR_START) from the one who started
		private void GameStart(Connection c, PTGAMESTART ask)
		{
			Member m = c.member;
			m.character = ask.nCharacter;
			m.playing = true;
			PTUSERMESSAGE start = new PTUSERMESSAGE { nMessageCode = (int)Chasing_Msg.PTC_STR_START };
			start.szID = m.id;
			start.szNick = Bytes(m.nick, NetDefine.DEF_USER_NICK_MAX);
			start.szProfileUrl = Bytes(m.profile, NetDefine.DEF_MAX_PROFILE_URL);
			foreach (Member u in m.room == null ? new[] { m } : m.room.slots)
			{
				if (u == null || u.connection == null)
					continue;
				Send(u.connection, start);
				if (u != m)
					Told(u.connection, "start of " + m.nick);
			}
		}

		private void Error(Connection c, PTGLOBALDEFINE code)
		{
			Send(c, new PTSUSERERROR { byCode = TCPBase.PTS_USER_ERROR, unErrorCode = (uint)code });
		}

		// out of the member's room; a room left empty is closed
		private void Leave(Member m)
		{
			if (m == null || m.room == null)
				return;
			Room room = m.room;
			room.slots[Array.IndexOf(room.slots, m)] = null;
			m.room = null;
			if (room.Count == 0)
				Rooms.Remove(room.no);
		}

		private Room Hold(string title, string pass, int max, params Member[] members)
		{
			Room room = new Room { no = nextRoom++, title = title, pass = pass, slots = new Member[max], end = DateTime.Now + RoomTime };
			Rooms[room.no] = room;
			foreach (Member m in members)
			{
				room.slots[Array.IndexOf(room.slots, null)] = m;
				m.room = room;
			}
			room.author = members.Length > 0 ? members[0] : null;
			return room;
		}

		private static Member Player(string memberNo, string nick)
		{
			Member m = new Member { nick = nick };
			PacketConverter.StringToByte(memberNo, ref m.id);
			return m;
		}

		private static int Remain(Room room)
		{
			return (int)(room.end - DateTime.Now).TotalSeconds;
		}

		private static byte[] Bytes(string text, int size)
		{
			byte[] bytes = new byte[size];
			PacketConverter.StringToByte(text, ref bytes);
			return bytes;
		}
	}
}
