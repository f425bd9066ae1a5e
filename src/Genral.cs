/// <summary>
/// Game-wide flags that the ring, brick and booster scripts share.
/// </summary>
public class Genral
{
    public static bool IMMUNE, BOOSTSPEED, boolgamover;
}
