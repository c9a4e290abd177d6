/// <summary>
/// Page tag passed to showRotationAds: lc comes from level complete and lf from level fail.
/// </summary>
public enum AdsPageType
{
	menu,
	lc,
	lf,
	ingame
}
