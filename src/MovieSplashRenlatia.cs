/*
 * Awake copies the two inspector flags into static fields that other code can read; Start then
 * plays one full-screen movie without controls, and the first flag wins if both are set.
 */
using UnityEngine;

public class MovieSplashRenlatia : MonoBehaviour {
	public bool isMillionGames;
	public bool isBribeviaGames;
	public static bool isMillionGamesSetup = false;
	public static bool isBribeviaGamesSetup = false;
	// Use this for initialization
	void Awake () {
		isMillionGamesSetup = isMillionGames;
		isBribeviaGamesSetup = isBribeviaGames;
	}
	void Start ()
	{
		if (isMillionGames)
		{
			Handheld.PlayFullScreenMovie("2017 Free Games.mp4", Color.black, FullScreenMovieControlMode.Hidden);
		}
		else if (isBribeviaGames)
		{
			Handheld.PlayFullScreenMovie("BribeviaLogoAnimated.mp4", Color.black, FullScreenMovieControlMode.Hidden);

		}
	}
}
