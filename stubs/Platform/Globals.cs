// Stand-in for the platform SDK's global game data, reached as Singleton<Globals>.Instance.
public class Globals{
	public GameDataManager MGameDataManager = new GameDataManager();

	public class GameDataManager{
		public ActorData MActorData = new ActorData();
	}

	public class ActorData{
		// No platform account: player 0.
		public long PlayerID;
	}
}
