/*
 * Scrolls a material's texture vertically by adding up the player's vertical movement over game
 * time and mapping it to an offset, then sets the offset back to zero when the application quits.
 */
using UnityEngine;

using UnityEngine.UI;

namespace KindergartenClimber {
	public class Background : MonoBehaviour
	{

		public PlayerController player;
		public Material mat;
		float deltaPosition;
        public float newPosition;

		float moveSpeed = 6000f;

		// Update is called once per frame
		private void Update ()
		{

            deltaPosition += GameManager.instance.player.GetMovement().y * GameManager.instance.deltaTime;

            newPosition = deltaPosition % moveSpeed;
            // Maps the remainder onto the offset; for example, 4500 gives (4500 - 3000) / 3000 =
            // 0.5.
            newPosition = (newPosition - moveSpeed / 2) / (moveSpeed / 2);

            mat.mainTextureOffset = new Vector2(0,newPosition);


		}

		void OnApplicationQuit() {
			mat.mainTextureOffset = Vector2.zero;
		}
	}
}
