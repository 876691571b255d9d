/*
 * xUnit tests check that StopWatch measures elapsed seconds, that LineParser splits lines in its
 * three modes (fixed-column template, space runs, any other single separator) and throws
 * FormatException for non-numbers, and that Printf formats doubles, integers and strings.
 */
using System;
using System.Threading;
using Xunit;

namespace SolvoDex {
public class UtilityTests {
	[Fact]
	public void StopWatchTimesWork() {
		StopWatch.Reset();
		Thread.Sleep(200);
		// Get reports seconds, so a 200 ms sleep must read at least 0.2.
		Assert.True(StopWatch.Get() >= 0.2);
	}

	[Fact]
	public void FilterReadsColumns() {
		LineParser lp = new LineParser();
		lp.SetFilter(3, "aaa bb cccc");
		// Fields sit under the template's letter runs: "abc" under "aaa", "42" under "bb", "2.25"
		// under "cccc".
		lp.Set("abc 42 2.25");
		Assert.Equal("abc", lp.GetString(1));
		Assert.Equal(42, lp.GetInt32(2));
		Assert.Equal(2.25, lp.GetDouble(3));
		// A field past the three declared yields an empty string, not an exception.
		Assert.Equal("", lp.GetString(4));
		lp.SetFilter(3, "aaa bb cccc  ");
		// The last field here is narrower than its "cccc" column but still parses as 1.
		lp.Set("abc 42 1");
		Assert.Equal(1.0, lp.GetDouble(3));
	}

	[Fact]
	public void SpaceSplitsAtRuns() {
		LineParser lp = new LineParser();
		lp.SetSeparator(' ');
		// Leading and repeated spaces collapse, so "x" is field 1.
		lp.Set("  x   12  3.5");
		Assert.Equal("x", lp.GetString(1));
		Assert.Equal(12, lp.GetInt32(2));
		Assert.Equal(3.5, lp.GetDouble(3));
		Assert.Equal("", lp.GetString(4));
	}

	[Fact]
	public void OtherSeparatorKeepsEmptyFields() {
		LineParser lp = new LineParser();
		lp.SetSeparator(',');
		lp.Set("a,,b");
		// A comma is not merged like a space, so the gap between two commas is an empty field.
		Assert.Equal("", lp.GetString(2));
		Assert.Equal("b", lp.GetString(3));
	}

	[Fact]
	public void BadNumbersThrow() {
		LineParser lp = new LineParser();
		lp.SetSeparator(',');
		lp.Set("x,,y");
		Assert.Throws<FormatException>(() => lp.GetInt32(1));
		// An empty field throws rather than reading as zero.
		Assert.Throws<FormatException>(() => lp.GetInt32(2));
		Assert.Throws<FormatException>(() => lp.GetDouble(2));
		Assert.Throws<FormatException>(() => lp.GetDouble(3));
	}

	[Fact]
	public void PrintfFormatsEachType() {
		Assert.Equal("   3.142", Printf.f("%8.3f", 3.14159));
		Assert.Equal("00042", Printf.i("%05d", 42));
		// A value beyond the Int32 range keeps all its digits under %ld.
		Assert.Equal("-9000000000", Printf.i("%ld", -9000000000L));
		Assert.Equal("[ab  ]", Printf.s("[%-4s]", "ab"));
		string l = new string('x', 100);
		Assert.Equal(l, Printf.s("%s", l));
	}
}
} //namespace SolvoDex
