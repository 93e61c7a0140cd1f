// Stand-in for the TalkingData game-analytics SDK (TalkingDataGA, TDGAAccount, AccountType, TDGAMission, TDGAVirtualCurrency): records nothing.
public enum AccountType
{
	REGISTERED = 1,
}

public static class TalkingDataGA
{
	public static void OnStart(string appID, string channelId) { }

	public static void OnEnd() { }

	/// <summary>No analytics device id here: null, so the game falls back to the engine's device id.</summary>
	public static string GetDeviceId() { return null; }
}

public class TDGAAccount
{
	TDGAAccount() { }

	/// <summary>The analytics account for this id (it records nothing).</summary>
	public static TDGAAccount SetAccount(string accountId) { return new TDGAAccount(); }

	public void SetAccountType(AccountType type) { }

	public void SetAccountName(string accountName) { }

	public void SetLevel(int level) { }

	public void SetGameServer(string gameServer) { }
}

public static class TDGAMission
{
	public static void OnBegin(string missionId) { }

	public static void OnCompleted(string missionId) { }
}

public static class TDGAVirtualCurrency
{
	public static void OnReward(double currencyAmount, string reason) { }
}
