// Sound clips played by enum name (the names are the clip names).
public enum eSoundFile
{
    effect_etc_lose,
    effect_etc_win
}
