/// <summary>
/// Reward kinds passed to showAnyRewardedVideo, for example Resetplayer from the level-fail screen.
/// </summary>
public enum GTARewardType
{
	coins1000,
	coins1000_once,
	coins3000,
	unlockWeapon,
	unlockmissions,
	Resetplayer
}
