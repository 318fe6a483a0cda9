/*
 * Turns field values into the plain dictionaries, lists, strings and numbers that a game data
 * store reads, and records beside each value the name of its field type. ToDictValue turns one
 * value into a storable object. Numbers, bools and strings are boxed as they are. Vectors and
 * colours become small component dictionaries. IGDEData becomes its Key, and Unity assets become
 * their path string. Each ToGDEDict overload calls ToDictValue, or the key and path list helpers,
 * and wraps the result under fieldName with a type entry. The list versions also add a flag entry
 * that holds 1 for a flat list and 2 for a list of lists.
 */
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using UnityEngine.Video;

namespace GameDataEditor {
    /// <summary>
    /// Holds only stateless static extension methods. Every call builds a new result dictionary and
    /// list, so a caller may change what it gets back without affecting other calls or the source
    /// values.
    /// </summary>
    public static class ToGDEDictExtensions {
        #region ToDictExtensions
        // converts utility type to object
        // NOTE: because these are primitive types a ToDictValue(this object... < -- overload can't be used because parameter needs to be primitive.
        // so . . .
        public static object ToDictValue(this bool variable) => variable;
        public static object ToDictValue(this int variable) => variable;
        public static object ToDictValue(this float variable) => variable;
        /// <summary>
        /// A null string passes through unchanged as null, unlike the IGDEData and
        /// UnityEngine.Object overloads, which turn null into an empty string.
        /// </summary>
        public static object ToDictValue(this string variable) => variable;

        // utility types
        public static object ToDictValue(this Vector2 variable) {
            // Builds a new dictionary with lower-case component keys and boxed float values, so
            // (1.5, -2) becomes {"x": 1.5, "y": -2}.
            Dictionary<string, object> dictValue = new Dictionary<string, object>();
            dictValue.Add("x", variable.x);
            dictValue.Add("y", variable.y);
            return dictValue;
        }
        public static object ToDictValue(this Vector3 variable) {
            // Uses the same layout as Vector2 with a third "z" entry, so (0, 1, 2) becomes {"x":
            // 0, "y": 1, "z": 2}.
            Dictionary<string, object> dictValue = new Dictionary<string, object>();
            dictValue.Add("x", variable.x);
            dictValue.Add("y", variable.y);
            dictValue.Add("z", variable.z);
            return dictValue;
        }
        public static object ToDictValue(this Vector4 variable) {
            // Adds the four components in x, y, z, w order, each as a boxed float.
            Dictionary<string, object> dictValue = new Dictionary<string, object>();
            dictValue.Add("x", variable.x);
            dictValue.Add("y", variable.y);
            dictValue.Add("z", variable.z);
            dictValue.Add("w", variable.w);
            return dictValue;
        }
        public static object ToDictValue(this Color variable) {
            // Colours use "r", "g", "b", "a" keys rather than x/y/z/w, so Color.red, which is (1,
            // 0, 0, 1), becomes {"r": 1, "g": 0, "b": 0, "a": 1}.
            Dictionary<string, object> dictValue = new Dictionary<string, object>();
            dictValue.Add("r", variable.r);
            dictValue.Add("g", variable.g);
            dictValue.Add("b", variable.b);
            dictValue.Add("a", variable.a);
            return dictValue;
        }

        // converts IGDEData to object
        public static object ToDictValue<T>(this T variable) 
        where T : IGDEData {
            // Stores the referenced data by its Key rather than by its contents. A null reference
            // yields an empty string, so the field is still written and GDE data with Key "k1" is
            // stored as just "k1".
            string key = string.Empty;
            if (variable != null) {
                key = variable.Key;
            }
            return key;
        }

        // converts GameObject / Texture2D / Material to object
        public static object ToDictValue(this UnityEngine.Object variable) {
            // The comparison uses UnityEngine.Object's overloaded equality, so a destroyed asset
            // counts as null. It then yields an empty string instead of reaching GetPath.
            string path = string.Empty;
            if (variable != null) {
                path = variable.GetPath().ToString();
            }
            return path;
        }

        public static object ToDictValue(this GameObject variable) {
            // The cast is needed because, without it, this GameObject overload is the best match
            // for variable.ToDictValue() and would call itself until the stack overflows. The
            // Texture2D, Material, AudioClip and VideoClip overloads below rely on the same cast
            // to reach the base UnityEngine.Object version.
            return ((UnityEngine.Object)variable).ToDictValue();
        }

        public static object ToDictValue(this Texture2D variable) {
            return ((UnityEngine.Object)variable).ToDictValue();
        }

        public static object ToDictValue(this Material variable) {
            return ((UnityEngine.Object)variable).ToDictValue();
        }

        public static object ToDictValue(this AudioClip variable) {
            return ((UnityEngine.Object)variable).ToDictValue();
        }

        public static object ToDictValue(this UnityEngine.Video.VideoClip variable) {
            return ((UnityEngine.Object)variable).ToDictValue();
        }
        #endregion

        #region ToGDEDict

        #region Non-list version
        // utility types
        public static Dictionary<string, object> ToGDEDict(this bool variable, string fieldName) {
            // Each single-value dictionary has exactly two entries. The entry keyed by
            // GDETypeKey(fieldName) holds the field type's name, and the entry keyed by fieldName
            // holds ToDictValue's result, so true for "alive" stores the Bool type name plus
            // "alive": true. A null fieldName throws, because Dictionary rejects null keys.
            return new Dictionary<string, object> {
                {GDEDictKeyExtensions.GDETypeKey(fieldName), BasicFieldType.Bool.ToString() },
                {fieldName, variable.ToDictValue() }
            };
        }

        public static Dictionary<string, object> ToGDEDict(this int variable, string fieldName) {
            return new Dictionary<string, object> {
                {GDEDictKeyExtensions.GDETypeKey(fieldName), BasicFieldType.Int.ToString() },
                {fieldName, variable.ToDictValue() }
            };
        }

        /// <summary>
        /// The float is stored boxed as a float, so it keeps its type rather than being widened to
        /// double.
        /// </summary>
        public static Dictionary<string, object> ToGDEDict(this float variable, string fieldName) {
            return new Dictionary<string, object> {
                {GDEDictKeyExtensions.GDETypeKey(fieldName), BasicFieldType.Float.ToString() },
                {fieldName, variable.ToDictValue() }
            };
        }

        /// <summary>
        /// A null string still produces both entries: the String type name and a null value under
        /// fieldName.
        /// </summary>
        public static Dictionary<string, object> ToGDEDict(this string variable, string fieldName) {
            return new Dictionary<string, object> {
                {GDEDictKeyExtensions.GDETypeKey(fieldName), BasicFieldType.String.ToString() },
                {fieldName, variable.ToDictValue() }
            };
        }

        /// <summary>
        /// The value under fieldName is itself a dictionary, so Vector2 (1, 2) for "pos" stores
        /// "pos": {"x": 1, "y": 2} next to the Vector2 type name.
        /// </summary>
        public static Dictionary<string, object> ToGDEDict(this Vector2 variable, string fieldName) {
            return new Dictionary<string, object> {
                {GDEDictKeyExtensions.GDETypeKey(fieldName), BasicFieldType.Vector2.ToString() },
                {fieldName, variable.ToDictValue() }
            };
        }

        public static Dictionary<string, object> ToGDEDict(this Vector3 variable, string fieldName) {
            return new Dictionary<string, object> {
                {GDEDictKeyExtensions.GDETypeKey(fieldName), BasicFieldType.Vector3.ToString() },
                {fieldName, variable.ToDictValue() }
            };
        }

        public static Dictionary<string, object> ToGDEDict(this Vector4 variable, string fieldName) {
            return new Dictionary<string, object> {
                {GDEDictKeyExtensions.GDETypeKey(fieldName), BasicFieldType.Vector4.ToString() },
                {fieldName, variable.ToDictValue() }
            };
        }

        /// <summary>
        /// The value is the r/g/b/a dictionary from ToDictValue(Color), not a packed number or
        /// string.
        /// </summary>
        public static Dictionary<string, object> ToGDEDict(this Color variable, string fieldName) {
            return new Dictionary<string, object> {
                {GDEDictKeyExtensions.GDETypeKey(fieldName), BasicFieldType.Color.ToString() },
                {fieldName, variable.ToDictValue() }
            };
        }
        
        // converts IGDEData
        public static Dictionary<string, object> ToGDEDict<T>(this T variable, string fieldName) 
        where T : IGDEData {
            // The type entry holds SchemaName() of the data instead of a BasicFieldType name, so
            // the stored type names the schema. The value is only the Key string, or an empty
            // string when the data is null.
            return new Dictionary<string, object> { 
                {GDEDictKeyExtensions.GDETypeKey(fieldName), variable.SchemaName() },
                {fieldName, variable.ToDictValue() }
            };
        }

        // converts GameObject / Texture2D / Material to object
        public static Dictionary<string, object> ToGDEDict(this GameObject variable, string fieldName) {
            // The value comes from ToDictValue(GameObject) and is the path string, or an empty
            // string for a null or destroyed object.
            return new Dictionary<string, object> { 
                {GDEDictKeyExtensions.GDETypeKey(fieldName), BasicFieldType.GameObject.ToString() },
                {fieldName, variable.ToDictValue() }
            };
        }

        public static Dictionary<string, object> ToGDEDict(this Texture2D variable, string fieldName) {
            return new Dictionary<string, object> { 
                {GDEDictKeyExtensions.GDETypeKey(fieldName), BasicFieldType.Texture2D.ToString() },
                {fieldName, variable.ToDictValue() }
            };
        }

        public static Dictionary<string, object> ToGDEDict(this Material variable, string fieldName) {
            // Builds the type key inline with the "_gdeType_" prefix that the list overloads also
            // use. The value stored is GetPath's return value as it comes, with no conversion to
            // string and no null check.
            return new Dictionary<string, object> { 
                { $"_gdeType_{fieldName}", BasicFieldType.Material.ToString() },
                {fieldName, variable.GetPath() }
            };
        }

        public static Dictionary<string, object> ToGDEDict(this VideoClip variable, string fieldName) {
            // Goes through ToDictValue(VideoClip) and then the base Object overload, so a null
            // clip stores an empty path string.
            return new Dictionary<string, object> { 
                {GDEDictKeyExtensions.GDETypeKey(fieldName), BasicFieldType.VideoClip.ToString() },
                {fieldName, variable.ToDictValue() }
            };
        }

        public static Dictionary<string, object> ToGDEDict(this AudioClip variable, string fieldName) {
            return new Dictionary<string, object> { 
                {GDEDictKeyExtensions.GDETypeKey(fieldName), BasicFieldType.AudioClip.ToString() },
                {fieldName, variable.ToDictValue() }
            };
        }
        #endregion

        #region List version
        // utility types
        public static Dictionary<string, object> ToGDEDict(this List<bool> variable, string fieldName) {

            // save List
            // save `fieldType` (e.g. Int, String, Float, ... )
            // iterate over List and call ToDictValue to fill new List<object>
            // a fulll list (array) will be saved to with key with value added....
            // setting the fieldname key is required...

            List<object> values = new List<object>();
            // A null list gives an empty values list rather than a missing entry, so the field key
            // is always written. Elements are copied into a new List<object>, so the caller's list
            // is not referenced by the result.
            if (variable != null) {
                foreach (bool item in variable) {
                    values.Add(item.ToDictValue());
                }
            }
            // Flag 1 marks a single-level list: [true, false] for "flags" yields the Bool type
            // name under "_gdeType_flags", 1 under "_gdeIsList_flags" and [true, false] under
            // "flags". The three keys are always distinct, because both prefixed keys are longer
            // than fieldName and their prefixes differ.
            return
            new Dictionary<string, object> {
                { $"_gdeType_{fieldName}", BasicFieldType.Bool.ToString() },
                { $"_gdeIsList_{fieldName}", 1 },
                { fieldName, values }
            };
        }

        public static Dictionary<string, object> ToGDEDict(this List<int> variable, string fieldName) {
            List<object> values = new List<object>();
            if (variable != null) {
                foreach (int item in variable) {
                    // Each int is boxed separately, so the stored list holds objects rather than a
                    // List<int>. An empty source gives an empty list with the same type and flag
                    // entries.
                    values.Add(item.ToDictValue());
                }
            }
            return
            new Dictionary<string, object> {
                { $"_gdeType_{fieldName}", BasicFieldType.Int.ToString() },
                { $"_gdeIsList_{fieldName}", 1 },
                { fieldName, values }
            };
        }

        public static Dictionary<string, object> ToGDEDict(this List<float> variable, string fieldName) {
            List<object> values = new List<object>();
            if (variable != null) {
                foreach (float item in variable) {
                    values.Add(item.ToDictValue());
                }
            }
            return
            new Dictionary<string, object> {
                { $"_gdeType_{fieldName}", BasicFieldType.Float.ToString() },
                { $"_gdeIsList_{fieldName}", 1 },
                { fieldName, values }
            };
        }

        public static Dictionary<string, object> ToGDEDict(this List<string> variable, string fieldName) {
            List<object> values = new List<object>();
            if (variable != null) {
                foreach (string item in variable) {
                    // Null strings inside the list stay as null entries, so item positions match
                    // the source list.
                    values.Add(item.ToDictValue());
                }
            }
            return 
            new Dictionary<string, object> {
                { $"_gdeType_{fieldName}", BasicFieldType.String.ToString() },
                { $"_gdeIsList_{fieldName}", 1 },
                { fieldName, values }
            };
        }

        public static Dictionary<string, object> ToGDEDict(this List<Vector2> variable, string fieldName) {
            List<object> values = new List<object>();
            if (variable != null) {
                foreach (Vector2 item in variable) {
                    // Every element becomes its own component dictionary, so [(0, 1), (2, 3)] is
                    // stored as [{"x": 0, "y": 1}, {"x": 2, "y": 3}].
                    values.Add(item.ToDictValue());
                }
            }
            return 
            new Dictionary<string, object> {
                { $"_gdeType_{fieldName}", BasicFieldType.Vector2.ToString() },
                { $"_gdeIsList_{fieldName}", 1 },
                { fieldName, values }
            };
        }

        public static Dictionary<string, object> ToGDEDict(this List<Vector3> variable, string fieldName) {
            List<object> values = new List<object>();
            if (variable != null) {
                foreach (Vector3 item in variable) {
                    values.Add(item.ToDictValue());
                }
            }
            return
            new Dictionary<string, object> {
                { $"_gdeType_{fieldName}", BasicFieldType.Vector3.ToString() },
                { $"_gdeIsList_{fieldName}", 1 },
                { fieldName, values }
            };
        }

        public static Dictionary<string, object> ToGDEDict(this List<Vector4> variable, string fieldName) {
            List<object> values = new List<object>();
            if (variable != null) {
                foreach (Vector4 item in variable) {
                    values.Add(item.ToDictValue());
                }
            }
            return
            new Dictionary<string, object> { 
                { $"_gdeType_{fieldName}", BasicFieldType.Vector4.ToString() },
                { $"_gdeIsList_{fieldName}", 1 },
                { fieldName, values }
            };
        }

        public static Dictionary<string, object> ToGDEDict(this List<Color> variable, string fieldName) {
            List<object> values = new List<object>();
            if (variable != null) {
                foreach (Color item in variable) {
                    // Each colour turns into a separate r/g/b/a dictionary in source order.
                    values.Add(item.ToDictValue());
                }
            }
            return
            new Dictionary<string, object> { 
                { $"_gdeType_{fieldName}", BasicFieldType.Color.ToString() },
                { $"_gdeIsList_{fieldName}", 1 },
                { fieldName, values }
            };
        }
        
        // converts IGDEData
        public static Dictionary<string, object> ToGDEDict<T>(this List<T> variable, string fieldName) 
        where T : IGDEData {
            // For IGDEData lists, the type entry comes from SchemaName on the list, and the values
            // come from GetKeyList rather than a local loop. Whatever those two return for a null
            // or empty list is what gets stored.
            return
            new Dictionary<string, object> { 
                { $"_gdeType_{fieldName}", variable.SchemaName() },
                { $"_gdeIsList_{fieldName}", 1 },
                { fieldName, variable.GetKeyList() }
            };
        }

        public static Dictionary<string, object> ToGDEDict(this List<GameObject> variable, string fieldName) {
            // Asset lists store the result of GetPathList under fieldName with flag 1, and the
            // type entry names the asset kind.
            return
            new Dictionary<string, object> { 
                { $"_gdeType_{fieldName}", BasicFieldType.GameObject.ToString() },
                { $"_gdeIsList_{fieldName}", 1 },
                { fieldName, variable.GetPathList() }
            };
        }

        public static Dictionary<string, object> ToGDEDict(this List<Texture2D> variable, string fieldName) {
            return
            new Dictionary<string, object> { 
                { $"_gdeType_{fieldName}", BasicFieldType.Texture2D.ToString() },
                { $"_gdeIsList_{fieldName}", 1 },
                { fieldName, variable.GetPathList() }
            };
        }

        public static Dictionary<string, object> ToGDEDict(this List<Material> variable, string fieldName) {
            return
            new Dictionary<string, object> { 
                { $"_gdeType_{fieldName}", BasicFieldType.Material.ToString() },
                { $"_gdeIsList_{fieldName}", 1 },
                { fieldName, variable.GetPathList() }
            };
        }

        public static Dictionary<string, object> ToGDEDict(this List<VideoClip> variable, string fieldName) {
            return
            new Dictionary<string, object> { 
                { $"_gdeType_{fieldName}", BasicFieldType.VideoClip.ToString() },
                { $"_gdeIsList_{fieldName}", 1 },
                { fieldName, variable.GetPathList() }
            };
        }

        public static Dictionary<string, object> ToGDEDict(this List<AudioClip> variable, string fieldName) {
            return
            new Dictionary<string, object> { 
                { $"_gdeType_{fieldName}", BasicFieldType.AudioClip.ToString() },
                { $"_gdeIsList_{fieldName}", 1 },
                { fieldName, variable.GetPathList() }
            };
        }

        public static Dictionary<string, object> ToGDEDict(this List<List<bool>> variable, string fieldName) {
            // Flag 2 marks a list of lists. A null outer list gives an empty outer list. A null
            // row becomes an empty row instead of being dropped, so row indices line up: [[true],
            // null, [false, true]] becomes [[true], [], [false, true]].
            List<List<object>> values = new List<List<object>>();
            if (variable != null) {
                foreach (List<bool> row in variable) {
                    List<object> rowValues = new List<object>();
                    if (row != null) {
                        foreach (bool item in row) {
                            rowValues.Add(item.ToDictValue());
                        }
                    }
                    // The row is added even when it is null or empty, so the stored outer count
                    // always equals the source outer count.
                    values.Add(rowValues);
                }
            }
            // The same three-key layout as the flat lists, with flag 2 and a List<List<object>> as
            // the value.
            return 
            new Dictionary<string, object> {
                { $"_gdeType_{fieldName}", BasicFieldType.Bool.ToString() },
                { $"_gdeIsList_{fieldName}", 2 },
                { fieldName, values }
            };
        }
        
        public static Dictionary<string, object> ToGDEDict(this List<List<int>> variable, string fieldName) {
            List<List<object>> values = new List<List<object>>();
            if (variable != null) {
                foreach (List<int> row in variable) {
                    List<object> rowValues = new List<object>();
                    if (row != null) {
                        foreach (int item in row) {
                            // Values are boxed per cell, so [[1, 2], [3]] is stored as two object
                            // rows holding 1, 2 and 3.
                            rowValues.Add(item.ToDictValue());
                        }
                    }
                    values.Add(rowValues);
                }
            }
            return 
            new Dictionary<string, object> {
                { $"_gdeType_{fieldName}", BasicFieldType.Int.ToString() },
                { $"_gdeIsList_{fieldName}", 2 },
                { fieldName, values }
            };
        }
        
        public static Dictionary<string, object> ToGDEDict(this List<List<float>> variable, string fieldName) {
            List<List<object>> values = new List<List<object>>();
            if (variable != null) {
                foreach (List<float> row in variable) {
                    List<object> rowValues = new List<object>();
                    if (row != null) {
                        foreach (float item in row) {
                            rowValues.Add(item.ToDictValue());
                        }
                    }
                    values.Add(rowValues);
                }
            }
            return 
            new Dictionary<string, object> {
                { $"_gdeType_{fieldName}", BasicFieldType.Float.ToString() },
                { $"_gdeIsList_{fieldName}", 2 },
                { fieldName, values }
            };
        }
        
        public static Dictionary<string, object> ToGDEDict(this List<List<string>> variable, string fieldName) {
            List<List<object>> values = new List<List<object>>();
            if (variable != null) {
                foreach (List<string> row in variable) {
                    List<object> rowValues = new List<object>();
                    if (row != null) {
                        foreach (string item in row) {
                            // Null strings inside a row are kept as null cells, and only a null
                            // row is replaced by an empty one.
                            rowValues.Add(item.ToDictValue());
                        }
                    }
                    values.Add(rowValues);
                }
            }
            return 
            new Dictionary<string, object> {
                { $"_gdeType_{fieldName}", BasicFieldType.String.ToString() },
                { $"_gdeIsList_{fieldName}", 2 },
                { fieldName, values }
            };
        }
        
        public static Dictionary<string, object> ToGDEDict(this List<List<Vector2>> variable, string fieldName) {
            List<List<object>> values = new List<List<object>>();
            if (variable != null) {
                foreach (List<Vector2> row in variable) {
                    List<object> rowValues = new List<object>();
                    if (row != null) {
                        foreach (Vector2 item in row) {
                            // Each cell becomes its own component dictionary, so [[(1, 2)]] is
                            // stored as [[{"x": 1, "y": 2}]].
                            rowValues.Add(item.ToDictValue());
                        }
                    }
                    values.Add(rowValues);
                }
            }
            return 
            new Dictionary<string, object> {
                { $"_gdeType_{fieldName}", BasicFieldType.Vector2.ToString() },
                { $"_gdeIsList_{fieldName}", 2 },
                { fieldName, values }
            };
        }
        
        public static Dictionary<string, object> ToGDEDict(this List<List<Vector3>> variable, string fieldName) {
            List<List<object>> values = new List<List<object>>();
            if (variable != null) {
                foreach (List<Vector3> row in variable) {
                    List<object> rowValues = new List<object>();
                    if (row != null) {
                        foreach (Vector3 item in row) {
                            rowValues.Add(item.ToDictValue());
                        }
                    }
                    values.Add(rowValues);
                }
            }
            return 
            new Dictionary<string, object> {
                { $"_gdeType_{fieldName}", BasicFieldType.Vector3.ToString() },
                { $"_gdeIsList_{fieldName}", 2 },
                { fieldName, values }
            };
        }
        
        public static Dictionary<string, object> ToGDEDict(this List<List<Vector4>> variable, string fieldName) {
            List<List<object>> values = new List<List<object>>();
            if (variable != null) {
                foreach (List<Vector4> row in variable) {
                    List<object> rowValues = new List<object>();
                    if (row != null) {
                        foreach (Vector4 item in row) {
                            rowValues.Add(item.ToDictValue());
                        }
                    }
                    values.Add(rowValues);
                }
            }
            return 
            new Dictionary<string, object> {
                { $"_gdeType_{fieldName}", BasicFieldType.Vector4.ToString() },
                { $"_gdeIsList_{fieldName}", 2 },
                { fieldName, values }
            };
        }
        
        public static Dictionary<string, object> ToGDEDict(this List<List<Color>> variable, string fieldName) {
            List<List<object>> values = new List<List<object>>();
            if (variable != null) {
                foreach (List<Color> row in variable) {
                    List<object> rowValues = new List<object>();
                    if (row != null) {
                        foreach (Color item in row) {
                            // Colour cells become r/g/b/a dictionaries in row order, and an empty
                            // row stays an empty list.
                            rowValues.Add(item.ToDictValue());
                        }
                    }
                    values.Add(rowValues);
                }
            }
            return 
            new Dictionary<string, object> {
                { $"_gdeType_{fieldName}", BasicFieldType.Color.ToString() },
                { $"_gdeIsList_{fieldName}", 2 },
                { fieldName, values }
            };
        }
        
        // converts IGDEData
        public static Dictionary<string, object> ToGDEDict<T>(this List<List<T>> variable, string fieldName) 
        where T : IGDEData {
            // The type and flag entries are set in the initializer before the null check, so
            // SchemaName is called on the list even when variable is null.
            Dictionary<string, object> gdeDict = new Dictionary<string, object> {
                { $"_gdeType_{fieldName}", variable.SchemaName() },
                { $"_gdeIsList_{fieldName}", 2 }
            };
            
            // Adding the value after the check means a null grid still writes fieldName, holding
            // an empty List<List<object>>, so the dictionary always has all three keys.
            if (variable != null) {
                gdeDict.Add(fieldName, variable.GetKeyList());
            } else {
                gdeDict.Add(fieldName, new List<List<object>>());
            }
            return gdeDict;
        }

        public static Dictionary<string, object> ToGDEDict(this List<List<GameObject>> variable, string fieldName) {
            // Asset grids follow the same pattern: GetPathList supplies the rows for a non-null
            // grid, and a null grid stores an empty nested list with flag 2.
            Dictionary<string, object> gdeDict = new Dictionary<string, object> { 
                { $"_gdeType_{fieldName}", BasicFieldType.GameObject.ToString() },
                { $"_gdeIsList_{fieldName}", 2 }
            };
            
            if (variable != null) {
                gdeDict.Add(fieldName, variable.GetPathList());
            } else {
                gdeDict.Add(fieldName, new List<List<object>>());
            }
            return gdeDict;
        }

        public static Dictionary<string, object> ToGDEDict(this List<List<Texture2D>> variable, string fieldName) {
            Dictionary<string, object> gdeDict = new Dictionary<string, object> { 
                { $"_gdeType_{fieldName}", BasicFieldType.Texture2D.ToString() },
                { $"_gdeIsList_{fieldName}", 2 }
            };
            
            if (variable != null) {
                gdeDict.Add(fieldName, variable.GetPathList());
            } else {
                gdeDict.Add(fieldName, new List<List<object>>());
            }
            return gdeDict;
        }

        /// <summary>
        /// Unlike the single Material overload, this one builds its type key with the same inline
        /// "_gdeType_" prefix as the other list overloads and gets its values from GetPathList.
        /// </summary>
        public static Dictionary<string, object> ToGDEDict(this List<List<Material>> variable, string fieldName) {
            Dictionary<string, object> gdeDict = new Dictionary<string, object> { 
                { $"_gdeType_{fieldName}", BasicFieldType.Material.ToString() },
                { $"_gdeIsList_{fieldName}", 2 }
            };
            
            if (variable != null) {
                gdeDict.Add(fieldName, variable.GetPathList());
            } else {
                gdeDict.Add(fieldName, new List<List<object>>());
            }
            return gdeDict;
        }
        
        public static Dictionary<string, object> ToGDEDict(this List<List<VideoClip>> variable, string fieldName) {
            Dictionary<string, object> gdeDict = new Dictionary<string, object> { 
                { $"_gdeType_{fieldName}", BasicFieldType.VideoClip.ToString() },
                { $"_gdeIsList_{fieldName}", 2 }
            };
            
            if (variable != null) {
                gdeDict.Add(fieldName, variable.GetPathList());
            } else {
                gdeDict.Add(fieldName, new List<List<object>>());
            }
            return gdeDict;
        }
        
        /// <summary>
        /// Has the same shape as the other asset grids. Only the AudioClip type name in the first
        /// entry differs.
        /// </summary>
        public static Dictionary<string, object> ToGDEDict(this List<List<AudioClip>> variable, string fieldName) {
            Dictionary<string, object> gdeDict = new Dictionary<string, object> { 
                { $"_gdeType_{fieldName}", BasicFieldType.AudioClip.ToString() },
                { $"_gdeIsList_{fieldName}", 2 }
            };
            
            if (variable != null) {
                gdeDict.Add(fieldName, variable.GetPathList());
            } else {
                gdeDict.Add(fieldName, new List<List<object>>());
            }
            return gdeDict;
        }
        #endregion
        #endregion
    }
}
