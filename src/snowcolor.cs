using UnityEngine;

/// <summary>
/// Holds the snow colour that SettingColorOfSnow copies to its particle systems.
/// </summary>
public class snowcolor : MonoBehaviour {
	public Color colour = Color.white;
}
