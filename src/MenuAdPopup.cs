/*
 * Hidden at Awake and published as Instance. ShowMenuAd wraps the whole texture in a sprite
 * pivoted at its lower-left corner and shows it, and Adclicked opens menuAdClickLink. Close hides
 * it and loads Premenu when the active scene has build index 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuAdPopup : MonoBehaviour
{
	public static MenuAdPopup Instance;
	public Image _Adimage;

	void Awake()
	{
		Instance = this;
		this.gameObject.SetActive(false);
	}

	public void ShowMenuAd(Texture2D _Adtexture)
	{
		_Adimage.sprite = Sprite.Create(_Adtexture, new Rect(0, 0, _Adtexture.width, _Adtexture.height), new Vector2(0, 0));
		this.gameObject.SetActive(true);
	}

	public void Adclicked()
	{
		Application.OpenURL(GirlGameConfigs.menuAdClickLink);
	}

	public void Close()
	{
		this.gameObject.SetActive(false);
		if (SceneManager.GetActiveScene().buildIndex == 0)
		{
			SceneManager.LoadScene("Premenu");
		}
	}
}
