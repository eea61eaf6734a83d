/*
 * Checks through reflection that a host finds the library's marked functions and property with
 * their descriptions, then checks the string functions' results on sample inputs. The
 * culture-sensitive tests set CultureInfo.CurrentCulture themselves before calling, so each one
 * sees the culture it expects whatever ran earlier on the thread.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

using Keysight.N5467X.StringLibraryUtilities;
using Xunit;

namespace N5467A.UdaUserLibrary.Tests
{
  public class UdaStringLibraryTests
  {
    [Fact]
    public void HostFindsTheFunctionsAndTheirDescriptions()
    {
      UserStringLibraryBase library = new UdaStringLibrary();
      Assembly assembly = library.LibraryAssembly;

      // LibraryAssembly must return the library's own assembly, or a host would search the wrong
      // one.
      Assert.Same(typeof(UdaStringLibrary).Assembly, assembly);
      MethodInfo[] functions = assembly.GetTypes()
        .SelectMany(type => type.GetMethods(BindingFlags.Public | BindingFlags.Static))
        .Where(method => method.IsDefined(typeof(UdaUserFunctionAttribute)))
        .ToArray();
      // Each matching method counts once, so adding or removing a marked function or overload
      // means changing 12.
      Assert.Equal(12, functions.Length);
      UdaUserFunctionAttribute replace = functions.Single(method => method.Name == "Replace").GetCustomAttribute<UdaUserFunctionAttribute>();
      Assert.StartsWith("Returns text with all occurrences", replace.ReturnValueDescription);
      Assert.Contains("Text:Replace(", replace.ParameterDescriptions);
      PropertyInfo empty = typeof(UdaStringLibrary).GetProperty("Empty");
      Assert.Equal("Returns an empty string", empty.GetCustomAttribute<UdaUserPropertyAttribute>().ValueDescription);
    }

    [Fact]
    public void FormatSubstitutesArrayElementsByPosition()
    {
      Assert.Equal("Hello World", UdaStringLibrary.Format("{0} {1}", new[] { "Hello", "World" }));
      // {2} names a third element that the two-element array lacks.
      Assert.Throws<FormatException>(() => UdaStringLibrary.Format("{0} {2}", new[] { "Hello", "World" }));
    }

    [Fact]
    public void FormatNumberFormatsTheParsedNumber()
    {
      CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
      // Under the invariant culture, 123.456 rounds to two places as 123.46 with a point.
      Assert.Equal("123.46", UdaStringLibrary.FormatNumber("{0:0.00}", "123.456"));
      ArgumentException error = Assert.Throws<ArgumentException>(() => UdaStringLibrary.FormatNumber("{0:0.00}", "abc"));
      Assert.Contains("abc", error.Message);
    }

    [Fact]
    public void FormatNumberReadsThePointAsDecimalUnderAnyCulture()
    {
      CultureInfo.CurrentCulture = new CultureInfo("de-DE");
      // The input is still read with a point as the decimal separator, while the output uses the
      // German comma.
      Assert.Equal("123,46", UdaStringLibrary.FormatNumber("{0:0.00}", "123.456"));
    }

    [Fact]
    public void ReplaceReplacesEveryOccurrence()
    {
      Assert.Equal("Hello Hello", UdaStringLibrary.Replace("Hxllo Hxllo", "x", "e"));
    }

    [Fact]
    public void RemoveEndAndRemoveStartRemoveOneOrdinalOccurrenceOnly()
    {
      Assert.Equal("Hello", UdaStringLibrary.RemoveEnd("Helloo", "o"));
      Assert.Equal("Hello", UdaStringLibrary.RemoveStart("HHello", "H"));
      Assert.Equal("Hello", UdaStringLibrary.RemoveEnd("Hello", "\0"));
      Assert.Equal("Hello\u00AD", UdaStringLibrary.RemoveEnd("Hello\u00AD", "o"));
      Assert.Equal("Hello", UdaStringLibrary.RemoveStart("Hello", "\u00AD"));
      Assert.Equal("\0Hello", UdaStringLibrary.RemoveStart("\0Hello", "H"));
    }

    [Fact]
    public void ToLowerAndToUpperChangeTheCase()
    {
      // The invariant culture keeps the case mapping independent of the machine's culture.
      CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
      Assert.Equal("hello", UdaStringLibrary.ToLower("Hello"));
      Assert.Equal("HELLO", UdaStringLibrary.ToUpper("Hello"));
    }

    [Fact]
    public void TrimFunctionsRemoveWhiteSpace()
    {
      Assert.Equal("Hello", UdaStringLibrary.Trim("  Hello  "));
      Assert.Equal("  Hello", UdaStringLibrary.TrimEnd("  Hello  "));
      Assert.Equal("Hello  ", UdaStringLibrary.TrimStart("  Hello  "));
    }

    [Fact]
    public void TrimFunctionsRemoveEachSpecifiedCharacter()
    {
      // The second argument is a set of characters. The trailing y and then 2 are each in
      // "123xyz", so both are removed.
      Assert.Equal("Hello", UdaStringLibrary.TrimEnd("Hello2y", "123xyz"));
      Assert.Equal("Hello", UdaStringLibrary.TrimStart("2yHello", "123xyz"));
    }

    [Fact]
    public void EmptyIsTheEmptyString()
    {
      Assert.Equal("", UdaStringLibrary.Empty);
    }
  }
}
