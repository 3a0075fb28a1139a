/*
 * A climber enemy: any contact with the player ends the run.
 */
namespace KindergartenClimber {
    public class Enemy : Entity
    {
        public override void OnHit(PlayerController player)
        {
            GameManager.instance.Lost();
        }
    }
}
