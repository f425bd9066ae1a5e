/// <summary>
/// The perfect streak that BarPoint counts and resets.
/// </summary>
public class Perfct
{
    public static int perefectcounter;
}
