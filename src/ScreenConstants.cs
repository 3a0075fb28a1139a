public static class ScreenConstants
{
    // The top of the portrait play area, in world units.
    public const float TOP_PORTRAIT = 960;
}
