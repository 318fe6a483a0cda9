/// <summary>
/// Static index and prefab kind of the currently picked tower and hero.
/// </summary>
public static class UICursorData 
{
    public static int _pickTowerIdx = 0;
	public static ePrefabs _pickTowerName;
    public static int _pickHeroIdx = 0;
	public static ePrefabs _pickHeroName;
}
