using UnityEngine;

// Shared UI art: button sprites, item icons, castle base sprites and the gray material.
public class MGRes : MGSingleton<MGRes>
{
    const string GRAY_MATERIAL = "Materials/UIGray";

    public Sprite _grayBtn;
    public Sprite _grayBtn1;
    public Sprite _greenBtn;
    public Sprite _greenBtn1;
    public Sprite _enhanceBtn;
    public Sprite _blueBtn;
    public Sprite _btn1Orange;

    Material _grayMaterial;

    // Picks the sprites out of Global._sprDic (loaded from UI/ETC/ by UIGameAwake).
    public void generate()
    {
        _grayBtn = getSprite("Btn_Gray");
        _grayBtn1 = getSprite("Btn_Gray1");
        _greenBtn = getSprite("Btn_Green");
        _greenBtn1 = getSprite("Btn_Green1");
        _enhanceBtn = getSprite("Btn_Enhance");
        _blueBtn = getSprite("Btn_Blue");
        _btn1Orange = getSprite("Btn1_Orange");
        _grayMaterial = Resources.Load<Material>(GRAY_MATERIAL);
    }

    // Icon of an item, gem, box or currency by its item number ("Item_<no>").
    public Sprite GetItemSprite(int itemNo)
    {
        return getSprite("Item_" + itemNo);
    }

    public Sprite GetItemSprite(eITEM item)
    {
        return GetItemSprite((int)item);
    }

    public Material GetGrayMaterial()
    {
        return _grayMaterial;
    }

    // Lobby castle picture of a skin ("Base_<spine name>").
    public Sprite GetBaseSprite(string spineName)
    {
        return getSprite("Base_" + spineName);
    }

    Sprite getSprite(string name)
    {
        Sprite spr;
        if (Global._sprDic != null && Global._sprDic.TryGetValue(name, out spr))
        {
            return spr;
        }
        return null;
    }
}
