/*
 * Adds a string extension that prefixes a field name to form a key.
 */
namespace GameDataEditor {
	public static class GDEDictKeyExtensions {
		public static string GDETypeKey(this string fieldName) {
			// For example, "hp" becomes "_gdeType_hp"; a null name yields just the prefix.
			return string.Format("{0}{1}", "_gdeType_", fieldName);
		}
	}
}
