/*
 * Interfaces for loading player statistics. Stats.loadPlayerStats takes a client and a forceReload
 * flag and returns a pending result. A loaded result also carries a status through Result, and its
 * PlayerStats getters report session, purchase, spend and churn figures.
 */
namespace Com.Google.Android.Gms.Games.Stats {

	public interface PlayerStats {
		float getAverageSessionLength();
		float getChurnProbability();
		int getDaysSinceLastPlayed();
		int getNumberOfPurchases();
		int getNumberOfSessions();
		float getSessionPercentile();
		float getSpendPercentile();
		float getSpendProbability();
	}

	public interface Stats {
		Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient client, bool forceReload);
	}

	public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result {
		PlayerStats getPlayerStats();
	}
}
