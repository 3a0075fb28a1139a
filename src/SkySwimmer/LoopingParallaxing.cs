/*
 * Scrolls a material's texture offset horizontally at a constant speed, wrapping the offset into
 * the 0 to 1 range. When both axes are enabled, the vertical offset also follows the player's
 * current direction and top speed, divided by this object's y scale.
 */
using UnityEngine;

namespace SkySwimmer {
public class LoopingParallaxing : MonoBehaviour 
{
	public float speed;
	public float position;

	public Material mat;

    [SerializeField]
    private bool useBothAxis;

    // Use this for initialization
    void Start () 
	{
		mat.mainTextureOffset = Vector2.zero;
	}
	
	// Update is called once per frame
	void Update ()
    {
		position += GameManager.instance.deltaTime * speed;
		// Only one unit is subtracted, so a value of 1.3 becomes 0.3.
		if(position > 1)
		{
			position--;
		}

        if(useBothAxis)
        {
            // Player.speed is the top speed field, not the current velocity, so the vertical
            // scroll changes at a fixed rate per direction.
            mat.mainTextureOffset = new Vector2(position, mat.mainTextureOffset.y + GameManager.instance.player.GetDirection() * GameManager.instance.player.speed * GameManager.instance.deltaTime / transform.localScale.y);
        }
        else
        {
            mat.mainTextureOffset = new Vector2(position, 0);
        }
		
	}

	void OnApplicationQuit()
	{
		// Resetting on quit, as Start does, keeps the material's offset at zero between runs.
		mat.mainTextureOffset = Vector2.zero;
	}
}
}
