/// <summary>
/// Score and tickets that AbstractGameManager.Lost logs at game over.
/// </summary>
public interface IPlayerScore
{
    int GetScore();
    int GetTickets();
}
