// Stand-in for the I2 Localization plug-in: terms read from the game's language source,
// Resources/I2Languages.csv beside the build (Key, then one language column).
using System;
using System.Collections.Generic;
using System.IO;

namespace I2.Loc {
	public static class LocalizationManager {
		static Dictionary<string, string> terms;

		/// <summary>The term's text, or null for a term the source lacks.</summary>
		public static string GetTermTranslation (string Term) {
			if (terms == null) {
				terms = new Dictionary<string, string> ();
				foreach (string line in File.ReadAllLines (Path.Combine (AppContext.BaseDirectory, "Resources", "I2Languages.csv"))) {
					int comma = line.IndexOf (',');
					if (comma > 0) terms[line.Substring (0, comma)] = line.Substring (comma + 1).Trim ('"');
				}
			}
			return terms.TryGetValue (Term, out string text) ? text : null;
		}
	}
}
