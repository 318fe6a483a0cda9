/*
 * Fills the grid with one button per employed hero. It scans hero ids 1500 to 1507, skipping
 * heroes missing from UserData._myHeroData and the Priest. Each hero without a child of its name
 * gets a new NewHeroUx button, which is also added to the lobby's hero button list. Then every
 * UIShowHeroBtn child is updated, and the content height is set to the rows needed times
 * _cellHeight.
 */
using UnityEngine;

// The lobby hero list: the grid holding one UIShowHeroBtn per hero (each named after its ePrefabs)
public class UIBtnConHeroView : MonoBehaviour
{
    public float _cellHeight = 230f;
    /// <summary>
    /// Must be at least 1, since the height at the end divides by it.
    /// </summary>
    public int _columnCnt = 1;

    // Adds buttons for newly employed heroes, refreshes every button and fits the scroll content
    public void initHeroView()
    {
        for (int i = 1500; i < 1508; i++)
        {
            ePrefabs heroName = (ePrefabs)i;
            if (!UserData._myHeroData.ContainsKey(heroName) || heroName.Equals(ePrefabs.Priest))
                continue;

            // The child's name is the lookup key, so repeated calls never create a second button
            // for a hero.
            if (transform.Find(heroName.ToString()) == null)
            {
                int myLv = UserData._myHeroData[heroName]._myLv;
                // Uses row 5, the Hero row in eUpgradeType, and is set before InitHeroData; at
                // level 3 the cost is CostFirst + 2 * CostIncrease.
                UserData._myHeroData[heroName]._levelUpCost = DBLoader.upgradeDts[5].CostFirst + ((myLv - 1) * DBLoader.upgradeDts[5].CostIncrease);

                GameObject heroButtonGO = Instantiate(Global._prefabDic[ePrefabs.NewHeroUx]);
                heroButtonGO.name = heroName.ToString();
                heroButtonGO.transform.SetParent(transform, false);
                heroButtonGO.GetComponent<UIShowHeroBtn>().InitHeroData(heroName);
                GameSceneClass._gLobbyUiRoot._heroBtnList.Add(heroButtonGO.GetComponent<UIShowHeroBtn>());
            }
        }

        int cnt = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            UIShowHeroBtn btn = transform.GetChild(i).GetComponent<UIShowHeroBtn>();
            if (btn == null)
                continue;
            btn.updateHeroData();
            cnt++;
        }

        RectTransform rt = GetComponent<RectTransform>();
        // Rows round up: 5 buttons in 2 columns give (5 + 1) / 2 = 3 rows, so 690 with 230-high
        // cells.
        rt.sizeDelta = new Vector2(rt.sizeDelta.x, ((cnt + _columnCnt - 1) / _columnCnt) * _cellHeight);
    }
}
