// Replaces the iTween tween library's helpers (not served by a registry): turns the game's ease
// and loop choices into what iTween.ValueTo takes.
public enum EaseType
{
    Linear,
}

public enum LoopType
{
    None,
}

public static class iTweenX
{
    public static iTween.EaseType Ease(EaseType ease)
    {
        return iTween.EaseType.linear;
    }

    public static iTween.LoopType Loop(LoopType loop)
    {
        return iTween.LoopType.none;
    }
}
