/// <summary>
/// Values kept while the game runs.
/// </summary>
public class SPermanetVariables
{
    /// <summary>
    /// The letter slot now chosen.
    /// </summary>
    public static int LetterIndex;
}
