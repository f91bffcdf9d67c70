using UnityEngine;

/// <summary>
/// Shows the background: one of the five base skyboxes, unless "ExtraSkyBox" holds an equipped
/// background from the shop (1 to 7; 0 is the default).
/// </summary>
public class SkyboxChanger : MonoBehaviour {

	public Material[] SkyboxBase;
	public Material[] SkyboxExtra;

	void Start () {

	}

	void Update () {

	}

	public void ChangeSkybox(int numero)
	{
		int Equipaggiato = PlayerPrefs.GetInt("ExtraSkyBox");
		if (Equipaggiato > 0)
		{
			RenderSettings.skybox = SkyboxExtra[Equipaggiato - 1];
		}
		else
		{
			RenderSettings.skybox = SkyboxBase[numero - 1];
		}
	}
}
