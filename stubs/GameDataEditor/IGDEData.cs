// Stands in for the Game Data Editor runtime's IGDEData (working replacement): the base of the generated GDE*Data classes.
using System.Collections.Generic;

namespace GameDataEditor
{
    public enum BasicFieldType
    {
        Bool,
        Int,
        Float,
        String,
        Vector2,
        Vector3,
        Vector4,
        Color,
        GameObject,
        Texture2D,
        Material,
        AudioClip,
        VideoClip
    }

    public abstract class IGDEData
    {
        protected string _key;

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public IGDEData(string key)
        {
            _key = key;
        }

        public abstract Dictionary<string, object> SaveToDict();
        public abstract void UpdateCustomItems(bool rebuildKeyList);
        public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);
        public abstract void LoadFromSavedData(string dataKey);
    }
}
