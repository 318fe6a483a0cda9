using GameDataEditor;
using UnityEngine;

// Tower gacha: draws a tower by the chances of the tower gacha rows (Name, Chance).
public class MGTowerGacha
{
    public ePrefabs pickTower()
    {
        int chanceSum = 0;
        foreach (GDETowerGatchaData dt in DBLoader.towerGachaDts)
        {
            chanceSum += dt.Chance;
        }

        int pick = Random.Range(0, chanceSum);
        foreach (GDETowerGatchaData dt in DBLoader.towerGachaDts)
        {
            pick -= dt.Chance;
            if (pick < 0)
            {
                return (ePrefabs)System.Enum.Parse(typeof(ePrefabs), dt.Name);
            }
        }
        return ePrefabs.None;
    }
}
