// Stand-in for the game's servers: the party mode's TCP servers (PartyServer), started and stopped with the HTTP
// game API, telling its requests to the same Log.
namespace Stubs
{
	public partial class GameServer
	{
		public readonly PartyServer Party = new PartyServer();
	}
}
