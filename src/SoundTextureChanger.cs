using UnityEngine;

/// <summary>
/// The sound button: turns all sound off or on and shows the matching texture.
/// </summary>
public class SoundTextureChanger : MonoBehaviour
{
	public Texture soundOn;
	public Texture soundOff;

	void Start()
	{
		SetTexture();
	}

	public void ChangeTexture()
	{
		AudioListener.volume = AudioListener.volume > 0 ? 0 : 1;
		SetTexture();
	}

	void SetTexture()
	{
		GetComponent<GUITexture>().texture = AudioListener.volume > 0 ? soundOn : soundOff;
	}
}
