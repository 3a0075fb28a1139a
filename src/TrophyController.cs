/// <summary>
/// Makes TROPHIES_PER_GAME new Trophy objects for a game, with ids from game + ".trophy1" up to
/// ".trophy5".
/// </summary>
public static class TrophyController
{
    public const int TROPHIES_PER_GAME = 5;

    public static Trophy[] GetAllTrophiesInGame(string game)
    {
        Trophy[] trophies = new Trophy[TROPHIES_PER_GAME];
        for (int i = 0; i < trophies.Length; i++)
        {
            trophies[i] = new Trophy { id = game + ".trophy" + (i + 1) };
        }
        return trophies;
    }
}
