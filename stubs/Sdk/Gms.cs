// Declarations only, for the Google Play services interface files in src/ that nothing calls: not the SDK.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }

    public class PendingResult<R> { }

    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject { }

    public class PlayerStats { }
}
