/*
 * Holds one "TowerGatcha" record, an int Chance and a string Name, kept in step with
 * GDEDataManager by this record's key. It uses the same pattern of write-on-change setters,
 * dictionary-then-manager loading, resets followed by a re-read, and a saved dictionary tagged
 * with the schema name.
 */
namespace GameDataEditor {
    using System.Collections.Generic;
    using System;
    using GameDataEditor;
    public class GDETowerGatchaData : IGDEData {
        private int _Chance;
        private string _Name;
        /// <summary>
        /// Registration happens on every construction, including the copy made by ShallowClone.
        /// </summary>
        public GDETowerGatchaData(string key) : base(key) {
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }
        public int Chance {
            get { 
                return this._Chance;
            }
            set { 
                // Chance is written to the manager only when it differs. Name is compared by
                // string content.
                if (this._Chance != value) {
                    this._Chance = value;
                    GDEDataManager.SetInt(this._key, ChanceKey, this._Chance);
                }
            }
        }
        public string Name {
            get { 
                return this._Name;
            }
            set { 
                if (this._Name != value) {
                    this._Name = value;
                    GDEDataManager.SetString(this._key, NameKey, this._Name);
                }
            }
        }
        public override Dictionary<string, object> SaveToDict() {
            var newSaveFilePart = new Dictionary<string, object>();
            // The schema tag "TowerGatcha" comes first, followed by Chance and Name.
            newSaveFilePart.Add("_gdeSchema", "TowerGatcha");
            newSaveFilePart.Merge(true, Chance.ToGDEDict(ChanceKey));
            newSaveFilePart.Merge(true, Name.ToGDEDict(NameKey));
            return newSaveFilePart;
        }
        public override void UpdateCustomItems(bool rebuildKeyList) {
        }
        /// <summary>
        /// With a null dictionary, only the manager read runs. Otherwise the dictionary values fill
        /// the fields first and are then handed to the manager's getters.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict) {
            this._key = dataKey;
            if ((dict == null)) {
                this.LoadFromSavedData(dataKey);
                return;
            }
            dict.TryGetInt(ChanceKey, out this._Chance);
            dict.TryGetString(NameKey, out this._Name);
            this.LoadFromSavedData(dataKey);
        }
        public override void LoadFromSavedData(string dataKey) {
            this._key = dataKey;
            this._Chance = GDEDataManager.GetInt(this._key, ChanceKey, this._Chance);
            this._Name = GDEDataManager.GetString(this._key, NameKey, this._Name);
        }
        /// <summary>
        /// A new Guid key isolates the copy. A Chance of 0 or a null Name are not written, because
        /// they equal the new object's starting values.
        /// </summary>
        public GDETowerGatchaData ShallowClone() {
            System.Guid tempKey;
            tempKey = System.Guid.NewGuid();
            GDETowerGatchaData newData;
            newData = new GDETowerGatchaData(tempKey.ToString());
            newData.Chance = this.Chance;
            newData.Name = this.Name;
            return newData;
        }
        public GDETowerGatchaData DeepClone() {
            GDETowerGatchaData newData;
            newData = this.ShallowClone();
            return newData;
        }
        /// <summary>
        /// The reset comes before the fetch, so the field is re-read from the already-reset record
        /// without calling the setter.
        /// </summary>
        public void Reset_Chance() {
            GDEDataManager.ResetToDefault(this._key, ChanceKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetInt(ChanceKey, out this._Chance);
        }
        public void Reset_Name() {
            GDEDataManager.ResetToDefault(this._key, NameKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetString(NameKey, out this._Name);
        }
        /// <summary>
        /// Both keys are reset, then one fetch reloads both fields through LoadFromDict.
        /// </summary>
        public void ResetAll() {
            GDEDataManager.ResetToDefault(this._key, NameKey);
            GDEDataManager.ResetToDefault(this._key, ChanceKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            this.LoadFromDict(this._key, dictValue);
        }
        /// <summary>
        /// These names are the keys for both the save dictionary and the manager.
        /// </summary>
        private static string ChanceKey = "Chance";
        private static string NameKey = "Name";
    }
}
