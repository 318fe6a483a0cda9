/*
 * Holds one item record, an int Index plus five strings, and keeps it in step with GDEDataManager
 * under a string key. Each property setter writes to the manager only when its value changes.
 * Loading reads a dictionary first and then lets values stored in the manager override it.
 * SaveToDict produces a dictionary tagged with the "Item" schema, the Reset_ methods restore
 * manager defaults and reread fields, and ShallowClone copies the record under a new GUID key.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace GameDataEditor
{
    public class GDEItemData : IGDEData
    {
        /// <summary>
        /// Registers the key with the manager under this class's schema name whenever an instance
        /// is built, clones included.
        /// </summary>
        public GDEItemData(string key) : base(key) 
        {
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }
        
        #region Var

        private int _Index = 0;
        public int Index
        {
            get { return _Index;}
            set
            {
                if (_Index != value)
                {
                    _Index = value;
                    GDEDataManager.SetInt(_key, IndexKey, _Index);
                }
            }
        }
        /// <summary>
        /// Starts as null, like the other string fields. The setter's != compares string contents,
        /// so assigning the same text again makes no SetString call.
        /// </summary>
        private string _NameKor;
        public string NameKor
        {
            get { return _NameKor;}
            set
            {
                if (_NameKor != value)
                {
                    _NameKor = value;
                    GDEDataManager.SetString(_key, NameKorKey, _NameKor);
                }
            }
        }
        private string _NameEng;
        public string NameEng
        {
            get { return _NameEng;}
            set
            {
                if (_NameEng != value)
                {
                    _NameEng = value;
                    GDEDataManager.SetString(_key, NameEngKey, _NameEng);
                }
            }
        }
        private string _NameChn;
        public string NameChn
        {
            get { return _NameChn;}
            set
            {
                if (_NameChn != value)
                {
                    _NameChn = value;
                    GDEDataManager.SetString(_key, NameChnKey, _NameChn);
                }
            }
        }
        private string _Type;
        public string Type
        {
            get { return _Type;}
            set
            {
                if (_Type != value)
                {
                    _Type = value;
                    GDEDataManager.SetString(_key, TypeKey, _Type);
                }
            }
        }
        private string _SoundName;
        public string SoundName
        {
            get { return _SoundName;}
            set
            {
                if (_SoundName != value)
                {
                    _SoundName = value;
                    GDEDataManager.SetString(_key, SoundNameKey, _SoundName);
                }
            }
        }
        
        
        #endregion
       

        #region SaveToDict

        /// <summary>
        /// Serialises the in-memory fields, not the manager's copy, using the same key strings that
        /// LoadFromDict reads back.
        /// </summary>
        public override Dictionary<string, object> SaveToDict()
        {
            var dict = new Dictionary<string, object>();
            dict.Add("_gdeSchema", "Item");
            dict.Merge(true, Index.ToGDEDict(IndexKey));
            dict.Merge(true, NameKor.ToGDEDict(NameKorKey));
            dict.Merge(true, NameEng.ToGDEDict(NameEngKey));
            dict.Merge(true, NameChn.ToGDEDict(NameChnKey));
            dict.Merge(true, Type.ToGDEDict(TypeKey));
            dict.Merge(true, SoundName.ToGDEDict(SoundNameKey));
            

            return dict;
        }
        #endregion
        /// <summary>
        /// No-op: the fields are one int and five strings.
        /// </summary>
        public override void UpdateCustomItems(bool rebuildKeyList)
        {

        }
        /// <summary>
        /// Reads each field from dict and then calls LoadFromSavedData, which uses those values as
        /// defaults, so anything the manager stores for dataKey wins. A null dict skips straight to
        /// the manager stage.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
            dict.TryGetInt(IndexKey, out _Index);
            dict.TryGetString(NameKorKey, out _NameKor);
            dict.TryGetString(NameEngKey, out _NameEng);
            dict.TryGetString(NameChnKey, out _NameChn);
            dict.TryGetString(TypeKey, out _Type);
            dict.TryGetString(SoundNameKey, out _SoundName);
            

            LoadFromSavedData(dataKey);
        }
        /// <summary>
        /// Fields are assigned directly rather than through the setters, so loading never writes
        /// back to the manager.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _Index = GDEDataManager.GetInt(_key, IndexKey, _Index);
            _NameKor = GDEDataManager.GetString(_key, NameKorKey, _NameKor);
            _NameEng = GDEDataManager.GetString(_key, NameEngKey, _NameEng);
            _NameChn = GDEDataManager.GetString(_key, NameChnKey, _NameChn);
            _Type = GDEDataManager.GetString(_key, TypeKey, _Type);
            _SoundName = GDEDataManager.GetString(_key, SoundNameKey, _SoundName);
            

        }
        /// <summary>
        /// Copies every field, through the setters, into a new record keyed by a fresh GUID, and
        /// the setters persist each value. The clone's strings start as null and its Index at 0, so
        /// a null source string or an Index of 0 is left unwritten under the new key.
        /// </summary>
        public GDEItemData ShallowClone()
        {
            string key = Guid.NewGuid().ToString();
            var temp = new GDEItemData(key);
            temp.Index = Index;
            temp.NameKor = NameKor;
            temp.NameEng = NameEng;
            temp.NameChn = NameChn;
            temp.Type = Type;
            temp.SoundName = SoundName;


            return temp;
        }

        /// <summary>
        /// Gives the same result as ShallowClone; with only an int and immutable strings there is
        /// nothing further to copy.
        /// </summary>
        public GDEItemData DeepClone()
        {
            var clone = ShallowClone();

            return clone;
               
        }
        #region ResetVar

        /// <summary>
        /// Each Reset_ method restores one key's default in the manager, then rereads just that
        /// field from the record's manager dictionary without going through the setter.
        /// </summary>
        public void Reset_Index()
        {
            GDEDataManager.ResetToDefault(_key, IndexKey);
            GDEDataManager.Get(_key, out var dict);
            dict.TryGetInt(IndexKey, out _Index);
        }
        public void Reset_NameKor()
        {
            GDEDataManager.ResetToDefault(_key, NameKorKey);
            GDEDataManager.Get(_key, out var dict);
            dict.TryGetString(NameKorKey, out _NameKor);
        }
        public void Reset_NameEng()
        {
            GDEDataManager.ResetToDefault(_key, NameEngKey);
            GDEDataManager.Get(_key, out var dict);
            dict.TryGetString(NameEngKey, out _NameEng);
        }
        public void Reset_NameChn()
        {
            GDEDataManager.ResetToDefault(_key, NameChnKey);
            GDEDataManager.Get(_key, out var dict);
            dict.TryGetString(NameChnKey, out _NameChn);
        }
        public void Reset_Type()
        {
            GDEDataManager.ResetToDefault(_key, TypeKey);
            GDEDataManager.Get(_key, out var dict);
            dict.TryGetString(TypeKey, out _Type);
        }
        public void Reset_SoundName()
        {
            GDEDataManager.ResetToDefault(_key, SoundNameKey);
            GDEDataManager.Get(_key, out var dict);
            dict.TryGetString(SoundNameKey, out _SoundName);
        }
        

        /// <summary>
        /// Resets all six keys, then reloads every field through LoadFromDict from the manager's
        /// dictionary for this record.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, IndexKey);
            GDEDataManager.ResetToDefault(_key, NameKorKey);
            GDEDataManager.ResetToDefault(_key, NameEngKey);
            GDEDataManager.ResetToDefault(_key, NameChnKey);
            GDEDataManager.ResetToDefault(_key, TypeKey);
            GDEDataManager.ResetToDefault(_key, SoundNameKey);
            
            GDEDataManager.Get(_key, out var dict);
            LoadFromDict(_key, dict);
        }
    #endregion
        #region Keys

        /// <summary>
        /// Key strings shared by the dictionaries and the manager calls; changing one changes where
        /// that value is stored and read.
        /// </summary>
        private static string IndexKey = "Index";
        private static string NameKorKey = "NameKor";
        private static string NameEngKey = "NameEng";
        private static string NameChnKey = "NameChn";
        private static string TypeKey = "Type";
        private static string SoundNameKey = "SoundName";

        #endregion
    }
}
