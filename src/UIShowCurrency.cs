/*
 * Keeps the currency labels in step with the balances held in UserData. Awake registers the
 * component in GameSceneClass._gUiCurrency, and other screens spend or grant currency through that
 * reference. Each Update method can add a signed delta to a UserData balance and save it with
 * PlayerPrefEx before redrawing its label. Wood and jewel are shown against a storage cap built
 * from the base storage count plus building upgrades, and their labels turn red at the cap.
 * OnEnable redraws every label from the stored balances without changing them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
// DB데이터와 관련된 내용을 다루기 위한 선언을 해준다.
using GameDataEditor;
using DG.Tweening;



    public class UIShowCurrency : MonoBehaviour {
        public GameObject _goldPlusBtn;
        public GameObject _jewelPlusBtn;
        public Text _myGoldText;
        public Text _myWoodText;
        public Text _myJewelText;
        public Text _myEnhanceStoneText;

        public Transform _goldIcon;
        public Transform _woodIcon;
        public Transform _jewelIcon;
        public Transform _enhanceIcon;
        public Transform _goldBar;
        public Transform _woodBar;
        public Transform _jewelBar;
        public Transform _enhanceBar;




        public Button _profileBtn;
        public Text _nickNameText;
        public Text _enhanceLvText;

        System.Text.StringBuilder _mySb;

        // Use this for initialization
        void Awake() {
            _mySb = new System.Text.StringBuilder();
            // Registers this instance so other components, such as the hero cards, can call
            // UpdateGold and UpdateEnhanceStone through this static; a later Awake replaces it.
            GameSceneClass._gUiCurrency = this;
        }

        /// <summary>
        /// Pulses the bar Transform for the given worker type. It scales up to 1.2 in 0.1 s, then
        /// back to 1 in another 0.1 s, because the Sequence starts the second tween only when the
        /// first ends.
        /// </summary>
        public void IconScale(eWorkerType type)
        {
            Transform tf = null;
            switch(type)
            {
                case eWorkerType.GoldWorker: tf = _goldBar;
                    break;
                case eWorkerType.WoodWorker: tf = _woodBar;
                    break;
                case eWorkerType.JewelWorker: tf = _jewelBar;
                    break;
                case eWorkerType.Enhance: tf = _enhanceBar;
                    break;
            }


            Sequence sequence = DOTween.Sequence();// DO Tween Sequance는 DO Tween 몇개를 실행할 건지 순서대로 넣어 준다. 
            sequence.Append(tf.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.1f).SetEase(Ease.Linear));  // interval 0.1
            sequence.Append(tf.DOScale(new Vector3(1f, 1f, 1f), 0.1f).SetEase(Ease.Linear));  // interval 0.1
        }

        /// <summary>
        /// Wood and jewel pass storageNotCheck as true, so the cap check cannot cut their redraw
        /// short.
        /// </summary>
        void OnEnable() {
            UpdateGold(UserData._myRealGold);
            UpdateJewel(UserData._myJewel, false, true);
            UpdateWood(UserData._myWood, false, true);
            UpdateEnhanceStone(UserData._myRealEnhanceStone);
            UpdateMyProfile();
        }

        /// <summary>
        /// A negative addGold spends gold. The balance changes and is saved only when bUpdate is
        /// true; otherwise the call just redraws the label.
        /// </summary>
        public void UpdateGold(double addGold, bool bUpdate = false) {
            if (bUpdate) {
                UserData._myRealGold += addGold;
                PlayerPrefEx.setString("_myRealGold", UserData._myRealGold.ToString());
            }
            _mySb.Remove(0, _mySb.Length);
            _mySb.AppendFormat("{0}", Util.GetThousandCommaText(UserData._myRealGold));                    // 1000 단위로 ,을 찍어 준다.
            _myGoldText.text = _mySb.ToString();
        
        }

        public void UpdateWood(int wood, bool bUpdate = false, bool storageNotCheck = false) {

            // The cap is the base StorageCnt plus upgradeCnt times UpgradeVal truncated to int.
            // For example, 1000 + 3 * 500 = 2500. With no entry keyed 5, or with zero upgrades,
            // the cap stays at the base.
            var storage = DBLoader.extraValDts[0].StorageCnt;
            if (UserData._myBldgData.ContainsKey(5))
                storage = UserData._myBldgData[5]._upgradeCnt > 0 ? DBLoader.extraValDts[0].StorageCnt + UserData._myBldgData[5]._upgradeCnt * (int)DBLoader.GetBldgData("bldg_storage").UpgradeVal : DBLoader.extraValDts[0].StorageCnt;

            // A gain while the balance is already at or over the cap is refused: the label turns
            // red and nothing is added, saved or redrawn. Spending always passes this check. A
            // gain that starts below the cap is added in full, so the total can end above it.
            if (!storageNotCheck && wood > 0 && UserData._myWood >= storage)
            {
                _myWoodText.color = Color.red;
                return;
            }

            if(bUpdate)
            {
                UserData._myWood += wood;
                PlayerPrefEx.setInt("_myWood", UserData._myWood);
            }

            // The label is red at or above the cap and white below it, so spending that drops the
            // total under the cap clears the red.
            if (UserData._myWood >= storage)
            {
                _myWoodText.color = Color.red;
            }

            else
                _myWoodText.color = Color.white;
            

            _mySb.Remove(0, _mySb.Length);
            _mySb.AppendFormat("{0}/{1}", Util.GetThousandCommaText(UserData._myWood), Util.GetThousandCommaText(storage));
            _myWoodText.text = _mySb.ToString();
        }

        /// <summary>
        /// Uses the same cap and the same rules as UpdateWood, applied to the jewel balance.
        /// </summary>
        public void UpdateJewel(int jewel, bool bUpdate = false, bool storageNotCheck = false) {
            var storage = DBLoader.extraValDts[0].StorageCnt;
            if (UserData._myBldgData.ContainsKey(5))
                storage = UserData._myBldgData[5]._upgradeCnt > 0 ? DBLoader.extraValDts[0].StorageCnt + UserData._myBldgData[5]._upgradeCnt * (int)DBLoader.GetBldgData("bldg_storage").UpgradeVal : DBLoader.extraValDts[0].StorageCnt;

            if (!storageNotCheck && jewel > 0 && UserData._myJewel >= storage)
            {
                _myJewelText.color = Color.red;
                return;
            }

            if (bUpdate)
            {
                UserData._myJewel += jewel;
                PlayerPrefEx.setInt("_myJewel", UserData._myJewel);
            }

            if (UserData._myJewel >= storage)
            {
                _myJewelText.color = Color.red;
            }

            else
                _myJewelText.color = Color.white;
            
            _mySb.Remove(0, _mySb.Length);
            _mySb.AppendFormat("{0}/{1}", Util.GetThousandCommaText(UserData._myJewel), Util.GetThousandCommaText(storage));
            _myJewelText.text = _mySb.ToString();

        }

        public void UpdateEnhanceStone(double eStone, bool bUpdate = false) {
            if (bUpdate)
            {
                UserData._myRealEnhanceStone += eStone;
                // The saved value is truncated to a whole number, while the in-memory balance
                // keeps any fraction. The label shows the truncated count in KMBT form.
                PlayerPrefEx.setString("_myRealEnhanceStone", System.Math.Truncate(UserData._myRealEnhanceStone).ToString());
            }

            Debug.LogWarning("실제 보유하고 있는 강화석 갯수 : " + UserData._myRealEnhanceStone);
            _myEnhanceStoneText.text = Util.GetNumberByKMBT(System.Math.Truncate(UserData._myRealEnhanceStone));

        }

        public void UpdateMyProfile() {
            _nickNameText.text = UserData._nickName;
        }
    }
