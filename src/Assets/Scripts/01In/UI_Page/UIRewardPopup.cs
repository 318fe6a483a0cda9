/*
 * A reward popup registers itself as the global reward popup and persists across scene loads, and
 * Init fills it in and shows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRewardPopup : MonoBehaviour
{
    public Text _txtTitle;
    public Text _txtDesc;
    public Text _txtGold;
    public Text _txtWood;
    public Text _txtJewel;

    private void Awake()
    {
        GameSceneClass._gUIRewardPopup = this;
        DontDestroyOnLoad(gameObject);
    }
    public void Init(int gold,int wood,int jewel,string title, string desc)
    {
        gameObject.SetActive(true);
        // Moving it to the last sibling draws it above the other UI under the same parent.
        transform.SetAsLastSibling();
        _txtGold.text = Util.GetThousandCommaText(gold);
        _txtWood.text = Util.GetThousandCommaText(wood);
        _txtJewel.text = Util.GetThousandCommaText(jewel);
        _txtTitle.text = title;
        _txtDesc.text = desc;
    }
}
