/*
 * Tints the attached UI image black unless the trophy at trophyIndex in the named game's trophy
 * list has been purchased.
 */
using UnityEngine;
using UnityEngine.UI;

using Image = UnityEngine.UI.Image;

public class TrophyImage : MonoBehaviour
{
	public string game;
	public int trophyIndex;
	bool bought = false;

	// Use this for initialization
	private void Start () {
		Image image = GetComponent<Image>();
		if (image != null) {
			// ok, some image
			Trophy[] trophies = TrophyController.GetAllTrophiesInGame(game);
			if (trophies.Length > 0) {
				if (trophies[trophyIndex].IsPurchased()) {
					bought = true;
				}
			}
		}

		if (!bought) {
			image.color = Color.black;
		}
	}
}
