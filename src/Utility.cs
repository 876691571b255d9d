/*
 * Provides a process-wide elapsed-time timer, sprintf formatting through the C runtime, and a
 * parser that splits a text line into fields. LineParser is set up with SetFilter (fixed columns
 * from a template) or SetSeparator (space or another character), then given a line with Set;
 * GetString, GetInt32 and GetDouble then read 1-based fields from it.
 */
using System;
using System.Linq;
using System.Text;


namespace SolvoDex {
public class StopWatch {
	/// <summary>
	/// Shared by all callers and zero until Reset runs, so Get before any Reset measures from
	/// DateTime.MinValue.
	/// </summary>
	static long Ti;
	public static void Reset() { Ti = DateTime.Now.Ticks; }
	public static double Get() { return (DateTime.Now.Ticks - Ti) / (double)TimeSpan.TicksPerSecond;}
}

public class Printf {
	[System.Runtime.InteropServices.DllImport("msvcr70.dll", 
		CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
	private static extern int sprintf(StringBuilder so, string sf, double val);
	[System.Runtime.InteropServices.DllImport("msvcr70.dll", 
		CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
	private static extern int sprintf(StringBuilder so, string sf, int val);
	[System.Runtime.InteropServices.DllImport("msvcr70.dll", 
		CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
	private static extern int sprintf(StringBuilder so, string sf, long val);
	[System.Runtime.InteropServices.DllImport("msvcr70.dll", 
		CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
	private static extern int sprintf(StringBuilder so, string sf, string val);

	public static string f(string sf, double val) {
		// Capacity and maximum are both 256, and the format string must match the overload's
		// argument type.
		StringBuilder so = new StringBuilder(256, 256);
		sprintf(so, sf, val); return so.ToString();
	}
	public static string i(string sf, int val) {
		StringBuilder so = new StringBuilder(256, 256);
		sprintf(so, sf, val); return so.ToString();
	}
	public static string i(string sf, long val) {
		StringBuilder so = new StringBuilder(256, 256);
		sprintf(so, sf, val); return so.ToString();
	}
	public static string s(string sf, string val) {
		StringBuilder so = new StringBuilder(256, 256);
		sprintf(so, sf, val); return so.ToString();
	}
}

public class LineParser {

	StringBuilder s, fmt;
	int Meth; //0: nothing 1: filter positional 2: space 3: other separator
	int NofField;
	/// <summary>
	/// Loc and Len are 1-based start column and width of each template field; index 0 is unused.
	/// </summary>
	int[] Loc;
	int[] Len;
	char SepCh;

	public LineParser() { Meth = 0; }

	public void SetFilter(int NofF, string format) {
		int i;
		char ch;
		fmt = new StringBuilder(format);
		fmt.Append(" ");
		// NofF must be at least the number of character runs in format, or these arrays overflow.
		Loc = new int[NofF + 1];
		Len = new int[NofF + 1];
		Meth = 1;
		i = 0; ch = ' '; NofField = 0;
		// Each run of one repeated non-space character is a field, so "aaa bbcc" gives (0,3),
		// (4,2), (6,2).
		while (i < format.Length) {
			while (i < format.Length && fmt[i] == ' ') i++;
			if (i == format.Length) break; // trailing spaces start no field
			NofField = NofField + 1;
			Loc[NofField] = i;
			ch = fmt[i];
			int len = 0;
			while (i < fmt.Length && fmt[i] == ch) {len++; i++;}
			Len[NofField] = len;
		}
	}
	public void SetSeparator(char ch) { SepCh = ch; if (ch == ' ') Meth = 2; else Meth = 3;  }

	public void Set(string sin) {
		s = new StringBuilder( sin);
		// The trailing space is a sentinel, so the scans in GetString stop on it and never read
		// past the end.
		s.Append(" ");
	}

	public string GetString(int n) {
		if (Meth == 1) {//filter positional
			if ( (1 <= n) && (n <= NofField)){
				StringBuilder so = new StringBuilder(Len[n]);
				// Reads by template position; a line that ends inside a field gives what it holds of it.
				for (int i = 0; i < Len[n] && Loc[n] + i < s.Length; i++) so.Append(s[Loc[n] + i]);
				return so.ToString();
			}else return "";
		}
		else if (Meth == 2) {//space
			StringBuilder so = new StringBuilder();
			int p = 0;
			while (s[p] == ' ' && p < s.Length - 1) p ++;
			int i = 0;
			while (i < n) {
				i = i + 1;
				while (s[p] != ' ' && p < s.Length - 1) { if (i == n) so.Append(s[p]); p++;}
				while (s[p] == ' ' && p < s.Length - 1) p ++;
			}
			return so.ToString();
		}
		else if (Meth == 3) {//other character
			StringBuilder so = new StringBuilder();
			int p = 0;
			int i = 0;
			// Each separator ends a field, so empty fields count: in "a,,b" field 3 is "b".
			while (i < n && p < s.Length - 1) {
				i = i + 1;
				while (s[p] != SepCh && p < s.Length - 1) { if (i == n) so.Append(s[p]); p ++;}
				p++;
			}
			return so.ToString();
		}
		else return "";
	}

	public int GetInt32(int n) {
		// Parse throws on an empty or non-numeric field.
		return Int32.Parse(GetString(n));
	}

	public double GetDouble(int n) {
		return Double.Parse(GetString(n));
	}

}

} //namespace SolvoDex
