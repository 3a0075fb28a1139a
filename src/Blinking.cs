/*
 * Flashes the costume material by toggling its _FlashAmount float every 0.2 seconds of game time
 * after StartBlinking is called, and sets it back to zero when the blink period runs out.
 */
using UnityEngine;

public class Blinking : MonoBehaviour
{

	public float totalBlinkTime;
    public Material material;

	float blinkTimer;
    float blinkShiftTimer;

	AbstractGameManager gameManager;

    private void Awake()
    {
        gameManager = FindObjectOfType<AbstractGameManager>();
    }

    // Use this for initialization
    void Start () {
		material = GetComponent<PlayerCostume>().GetCostumeData().material;
		material.SetFloat("_FlashAmount", 0);
    }

	public void StartBlinking()
    {
        material = GetComponent<PlayerCostume>().GetCostumeData().material;
		blinkTimer = totalBlinkTime;
    }

	// Update is called once per frame
	void Update ()
    {
		if (blinkTimer > 0) {
			blinkTimer -= gameManager.deltaTime;
			blinkShiftTimer -= gameManager.deltaTime;
			// blinkShiftTimer starts at zero, so the first blink toggles on its first frame; later
			// blinks carry over whatever shift time was left.
			if (blinkShiftTimer <= 0) {
				blinkShiftTimer = 0.2f;
                material.SetFloat("_FlashAmount", material.GetFloat("_FlashAmount") == 1 ? 0 : 1);
			}
			if (blinkTimer <= 0) {
				material.SetFloat("_FlashAmount", 0);
            }
		}
	}
}
