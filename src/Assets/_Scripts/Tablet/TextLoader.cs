/*
 * Builds the localized string table and serves localized names and descriptions from the game data
 * tables. On Awake the component picks a language into the static _langCode, then fills
 * Global._textDic from DBLoader.stringDts using that language's column. GetLocalizedText reads the
 * same _langCode to choose which column of an item, gem, equipment, ability, prefix, suffix or
 * skin row to return, so its results are right only after Awake has run on loaded DBLoader tables.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
using Newtonsoft.Json;

public class TextLoader : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every instance and by the static lookup; set during
    /// generateTextDic and read afterwards by GetLocalizedText.
    /// </summary>
    public static eLangCode _langCode;
    /// <summary>
    /// Any script reading Global._textDic or calling GetLocalizedText must run after this Awake.
    /// </summary>
    private void Awake()
    {
        generateTextDic();
    }
    private void generateTextDic()
    {
        // A new dictionary replaces any earlier one, so a second Awake rebuilds the table instead
        // of adding duplicate keys to it.
        Global._textDic = new Dictionary<string, string>();
        SystemLanguage lang = Application.systemLanguage;

        // TEST builds take the language from LangCode in the first extra values row and ignore the
        // device; any other build type uses Application.systemLanguage.
        if (DBLoader.gameVersionDts[0].BuildType.Equals("TEST"))
        {
            // A code other than KOR, ENG or CHN matches no case and leaves _langCode at whatever
            // it already held.
            switch (DBLoader.extraValDts[0].LangCode)
            {
                case "KOR":
                    _langCode = eLangCode.KOR;
                    break;
                case "ENG":
                    _langCode = eLangCode.ENG;
                    break;
                case "CHN":
                    _langCode = eLangCode.CHN;
                    break;
            }
        }
        else
        {
            // A device language other than Korean, English or the three Chinese values leaves
            // _langCode unchanged, which on a first run is the enum's default value.
            switch (lang)
            {
                case SystemLanguage.Korean:
                    _langCode = eLangCode.KOR;
                    break;
                case SystemLanguage.English:
                    _langCode = eLangCode.ENG;
                    break;
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                case SystemLanguage.ChineseTraditional:
                    _langCode = eLangCode.CHN;
                    break;
            }
        }
        
        // Each string row is added under its id with the chosen language's column; Add throws if
        // two rows share an id, and a language outside the three cases adds nothing.
        for (int i = 0; i < DBLoader.stringDts.Count; i++)
        {
            switch (_langCode)
            {
                case eLangCode.KOR:

                    Global._textDic.Add(DBLoader.stringDts[i].id, DBLoader.stringDts[i].Kor);
                    break;
                case eLangCode.ENG:
                    Global._textDic.Add(DBLoader.stringDts[i].id, DBLoader.stringDts[i].Eng);
                    break;

                case eLangCode.CHN:
                    Global._textDic.Add(DBLoader.stringDts[i].id, DBLoader.stringDts[i].Chn);
                    break;
            }
        }
    }
    /// <summary>
    /// Fetches row idx from the table selected by ltType and returns the column for _langCode, for
    /// example ENG with SKINSHOP returns NameEng; an unmatched language or type returns an empty
    /// string.
    /// </summary>
    public static string GetLocalizedText(eLocalTextType ltType, int idx)
    {
        string res;
        switch (ltType)
        {
            case eLocalTextType.ITEM:
                GDEItemData itemTable = DBLoader.GetItemData(idx);
                if (_langCode.Equals(eLangCode.KOR))
                {
                    res = itemTable.NameKor;

                }
                else if (_langCode.Equals(eLangCode.ENG))
                {
                    res = itemTable.NameEng;
                }
                else if (_langCode.Equals(eLangCode.CHN))
                {
                    res = itemTable.NameChn;
                }
                else
                {
                    res = string.Empty;
                }
                break;
            // For gems the text returned is the description rather than a name.
            case eLocalTextType.GEM:
                GDEGemData gemTable = DBLoader.GetGemData(idx);
                if (_langCode.Equals(eLangCode.KOR))
                {
                    res = gemTable.DescKOR;

                }
                else if (_langCode.Equals(eLangCode.ENG))
                {
                    res = gemTable.DescENG;
                }
                else if (_langCode.Equals(eLangCode.CHN))
                {
                    res = gemTable.DescCHN;
                }
                else
                {
                    res = string.Empty;
                }
                break;
            // Korean equipment text comes from the unsuffixed Description column.
            case eLocalTextType.EQUIP:
                GDEEquipmentData equipTable = DBLoader.GetEquipmentData(idx);
                if (_langCode.Equals(eLangCode.KOR))
                {
                    res = equipTable.Description;

                }
                else if (_langCode.Equals(eLangCode.ENG))
                {
                    res = equipTable.DescriptionENG;
                }
                else if (_langCode.Equals(eLangCode.CHN))
                {
                    res = equipTable.DescriptionCHN;
                }
                else
                {
                    res = string.Empty;
                }
                break;
            case eLocalTextType.ABLITI:
                GDEAbiltiesData abiliTable = DBLoader.GetAbilData(idx);
                if (_langCode.Equals(eLangCode.KOR))
                {
                    // Korean ability text is the unsuffixed Abilties column, with ENG and CHN
                    // variants beside it.
                    res = abiliTable.Abilties;

                }
                else if (_langCode.Equals(eLangCode.ENG))
                {
                    res = abiliTable.AbiltiesENG;
                }
                else if (_langCode.Equals(eLangCode.CHN))
                {
                    res = abiliTable.AbiltiesCHN;
                }
                else
                {
                    res = string.Empty;
                }
                break;
            case eLocalTextType.PREFIX:
                GDEPrefixData prefixTable = DBLoader.GetPrefixData(idx);
                if (_langCode.Equals(eLangCode.KOR))
                {
                    res = prefixTable.PrefixKor;

                }
                else if (_langCode.Equals(eLangCode.ENG))
                {
                    res = prefixTable.PrefixEng;
                }
                else if (_langCode.Equals(eLangCode.CHN))
                {
                    res = prefixTable.PrefixChn;
                }
                else
                {
                    res = string.Empty;
                }
                break;
            case eLocalTextType.SUFFIX:
                GDESuffixData suffixTable = DBLoader.GetSuffixData(idx);
                if (_langCode.Equals(eLangCode.KOR))
                {
                    res = suffixTable.SuffixKor;

                }
                else if (_langCode.Equals(eLangCode.ENG))
                {
                    res = suffixTable.SuffixEng;
                }
                else if (_langCode.Equals(eLangCode.CHN))
                {
                    res = suffixTable.SuffixChn;
                }
                else
                {
                    res = string.Empty;
                }
                break;
            // Fetches a suffix row as SUFFIX does but returns its ItemTarget columns instead of
            // the suffix text; suffixTable, declared in the SUFFIX case, is usable here because
            // all cases share one switch block scope.
            case eLocalTextType.ITEMSUFFIX:
                suffixTable = DBLoader.GetSuffixData(idx);
                if (_langCode.Equals(eLangCode.KOR))
                {
                    res = suffixTable.ItemTarget;

                }
                else if (_langCode.Equals(eLangCode.ENG))
                {
                    res = suffixTable.ItemTargetEng;
                }
                else if (_langCode.Equals(eLangCode.CHN))
                {
                    res = suffixTable.ItemTargetChn;
                }
                else
                {
                    res = string.Empty;
                }
                break;
            case eLocalTextType.SKINSHOP:
                GDESkinShopData skinTable = DBLoader.GetSkinData(idx);
                if (_langCode.Equals(eLangCode.KOR))
                {
                    res = skinTable.NameKor;

                }
                else if (_langCode.Equals(eLangCode.ENG))
                {
                    res = skinTable.NameEng;
                }
                else if (_langCode.Equals(eLangCode.CHN))
                {
                    res = skinTable.NameChn;
                }
                else
                {
                    res = string.Empty;
                }
                break;

            // Any other text type has no table behind it and yields an empty string.
            default:
                res = string.Empty;
                break;
        }
        return res;
    }
}
