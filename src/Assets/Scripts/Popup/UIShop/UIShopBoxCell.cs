/*
 * Shop list row for a box product. Init fills the image, title, prices and description from
 * GDEShopData, and a click opens UIBoxPackage for the same data.
 */
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

public class UIShopBoxCell : MonoBehaviour
{
    public Text _txtTitle;
    public Text _txtDesc;
    public Text _txtPrice;
    public Text _txtSale;
    public Image _imgBox;
    public GameObject _goSale;

    public GDEShopData _gdeData;

    public void Init(GDEShopData gdeData)
    {
        _gdeData = gdeData;

        _imgBox.sprite = MGRes.instance.GetItemSprite((int)gdeData.BasicVal[0]);
        _imgBox.SetNativeSize();

        _txtTitle.text = TextLoader.GetLocalizedText(eLocalTextType.ITEM, (int)gdeData.BasicVal[0]);
        // The sale text and the sale marker both show only when SalePrice is nonzero.
        _txtSale.gameObject.SetActive(_gdeData.SalePrice != 0);
        if(_gdeData.SalePrice != 0) _txtSale.text = string.Format("${0}",_gdeData.SalePrice.ToString());
        _goSale.SetActive(_gdeData.SalePrice != 0);
        _txtPrice.text = string.Format("${0}", _gdeData.Price.ToString());

        _txtDesc.text = Global.getText(string.Format("SHOP_BOX_{0}", (int)_gdeData.BasicVal[0]));

    }

    public void OnClickBuy()
    {

        // With no registered UIBoxPackage, the prefab is instantiated under the UI root. Its Awake
        // registers it, so later clicks take the else branch and reuse it.
        if(GameSceneClass._gUIBoxPackage == null)
        {
            // 없을때
            GameObject newObj = Instantiate(Global._prefabDic[ePrefabs.UIBoxPackage]);

            // Passing false keeps the prefab's local values, so the resets below apply in the
            // root's space.
            newObj.transform.SetParent(MGScene.instance._uiRootTransform, false);
            newObj.transform.localPosition = Vector3.zero;
            newObj.transform.localScale = new Vector3(1f, 1f, 1f);

            UIBoxPackage uiScript = newObj.GetComponent<UIBoxPackage>();
            uiScript.Init(_gdeData);
        }
        else
        {
            GameSceneClass._gUIBoxPackage.Init(_gdeData);
        }
    }
}
