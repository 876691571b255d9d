using System;

namespace SolvoDex {
public class Example {
	// Reads lines of a label, a count and a value from standard input, prints each and then
	// the totals. No argument: fields split at spaces; one character: split at it; a longer
	// argument: a fixed-column template of three fields, such as "aaaaaa bbb cccccc".
	public static void Main(string[] args) {
		StopWatch.Reset();
		LineParser lp = new LineParser();
		if (args.Length == 0) lp.SetSeparator(' ');
		else if (args[0].Length == 1) lp.SetSeparator(args[0][0]);
		else lp.SetFilter(3, args[0]);
		long n = 0; double sum = 0;
		int no = 0;
		string line;
		while ((line = Console.ReadLine()) != null) {
			no++;
			lp.Set(line);
			try {
				int c = lp.GetInt32(2); double v = lp.GetDouble(3);
				Console.WriteLine(Printf.s("%-10s", lp.GetString(1)) + Printf.i(" %6d", c) + Printf.f(" %10.3f", v));
				n += c; sum += v;
			} catch (FormatException) {
				Console.Error.WriteLine(Printf.i("line %d: the count or the value is not a number", no));
			}
		}
		Console.WriteLine(Printf.i("total count %ld", n) + Printf.f(", total value %.3f", sum));
		Console.WriteLine(Printf.f("%.3f seconds", StopWatch.Get()));
	}
}
} //namespace SolvoDex
