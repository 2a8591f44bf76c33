// Small working replacement for ArabicSupport.ArabicFixer: puts Arabic runs in right-to-left
// display order, drops tashkeel (diacritics) when asked and turns digits into Arabic-Indic ones.
// Letters are not shaped into their joined forms.
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		static bool IsTashkeel(char c) => c >= '\u064B' && c <= '\u065F' || c == '\u0670';
		static bool IsArabic(char c) => c >= '\u0600' && c <= '\u06FF' && !(c >= '\u0660' && c <= '\u0669') || c >= '\uFE70' && c <= '\uFEFF';
		static bool IsLeftToRight(char c) => char.IsLetterOrDigit(c) && !IsArabic(c);

		public static string Fix(string text, bool tashkeel, bool hinduNumbers)
		{
			var kept = new StringBuilder();
			foreach (char c in text)
			{
				if (!tashkeel && IsTashkeel(c)) continue;
				kept.Append(hinduNumbers && c >= '0' && c <= '9' ? (char)('\u0660' + (c - '0')) : c);
			}
			string s = kept.ToString();
			bool anyArabic = false;
			foreach (char c in s) anyArabic |= IsArabic(c);
			if (!anyArabic) return s;

			// Runs of right-to-left text (Arabic letters and the spaces and marks between them) and
			// of left-to-right text (Latin letters and digits); the line reads right to left.
			var runs = new List<string>();
			var run = new StringBuilder();
			bool? ltr = null;
			foreach (char c in s)
			{
				bool? kind = IsLeftToRight(c) ? true : IsArabic(c) ? false : (bool?)null;
				if (kind != null && ltr != null && kind != ltr) { runs.Add((ltr.Value ? "L" : "R") + run); run.Clear(); }
				if (kind != null) ltr = kind;
				run.Append(c);
			}
			runs.Add((ltr == true ? "L" : "R") + run);
			var result = new StringBuilder();
			for (int i = runs.Count - 1; i >= 0; i--)
			{
				string body = runs[i].Substring(1);
				if (runs[i][0] == 'L') result.Append(body);
				else for (int j = body.Length - 1; j >= 0; j--) result.Append(body[j]);
			}
			return result.ToString();
		}
	}
}
