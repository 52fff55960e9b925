using System;
using System.Text.RegularExpressions;

/**
 * Helper class for supporting general boolean type capabilities in the API.
 */
namespace Janus.Utils {
	public class Boolean {

		/// <summary>
		/// Accepts only "true" or "false" in any letter case; null, empty or any other text returns
		/// null instead of throwing.
		/// </summary>
		public static bool? ParseOrNull(string value) {
			if (value != null) {
				Regex pattern = new Regex("^(false|true)$");
				MatchCollection matches = pattern.Matches(value.ToLower());
				if(matches.Count == 1) {
					try {
						return Convert.ToBoolean(value);
					}
					catch { }
				}
			}
			return null;
		}
	}
}
