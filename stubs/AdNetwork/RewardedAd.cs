// Stand-in for the ad network's rewarded-ad service (not the real one, which can't be had here): an
// ad is ready as soon as it is asked for, and showing it prints "ad shown" and reports it watched to
// the end.
using System;

namespace AdNetwork
{
    public class RewardedAd
    {
        bool loaded;

        /// <summary>Raised when the ad has been watched to the end.</summary>
        public event Action OnUserEarnedReward;

        public void Load() => loaded = true;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("ad shown");
            OnUserEarnedReward?.Invoke();
        }
    }
}
