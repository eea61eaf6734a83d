/*
 * Provides a set of text functions for string-variable expressions, each written as a static
 * method that takes and returns strings. Each public function carries a UdaUserFunction attribute
 * whose descriptions give its parameters and a worked example, and Empty carries a UdaUserProperty
 * attribute instead. GetAssembly gives the base class the assembly in which these attributed
 * members are defined. The functions keep no shared state, so they can be called in any order.
 */
using System;
using System.Globalization;
using System.Reflection;

using Keysight.N5467X.StringLibraryUtilities;


namespace N5467A.UdaUserLibrary
{
  /// <summary>
  /// Define methods here that will create new user-defined function library that can be used by the string variable functions
  /// Other functions, classes, and variables may be added.
  /// </summary>
  [global::System.Serializable, global::System.Reflection.Obfuscation(ApplyToMembers = true, Exclude = true)]
  public class UdaStringLibrary : UserStringLibraryBase
  {
    /// <summary>
    /// Overrides the base class hook so that it receives this library's own assembly.
    /// </summary>
    protected override Assembly GetAssembly()
    {
      // GetExecutingAssembly returns the assembly holding this method, not the assembly of
      // whatever code called it.
      return Assembly.GetExecutingAssembly();
    }

    // Some examples are shown below.  Refer to documentation for more examples. Edit/replace with your own.

    [UdaUserFunction(
       ReturnValueDescription = "Returns text with occurrences of {#} replaced by the specified values (where # is array element position, 0,1,etc.)",
       ParameterDescriptions = "1: Format specification (variable or double-quoted text); 2: Array of values to substitute; " +
                               "Example: Text:Format(\"{0} {1}\" , [ \"Hello\" , \"World\" ] ); " +
                               "Example result = \"Hello World\""
       )]
    public static string Format(string format, string[] args)
    {
        // A string[] goes in as the params array itself, so {0} and {1} map to its elements. A
        // placeholder index at or past the array length throws FormatException.
        return String.Format(format, args);
    }

    /// <summary>
    /// The number arrives as text, is parsed to a double, and is then placed into the format. For
    /// example, "{0:0.00}" with "123.456" parses to 123.456 and rounds to "123.46".
    /// </summary>
    [UdaUserFunction(
       ReturnValueDescription = "Returns text after applying custom formatting. (Web search \"C# String Formatting\" for examples.)",
       ParameterDescriptions = "1: Custom format specification (variable or double-quoted text); 2: A numerical value to format (variable or double-quoted number); " +
                               "Example: Text:FormatNumber( \"{0:0.00}\" , \"123.456\" ); " +
                               "Example result = \"123.46\""
       )]
    public static string FormatNumber(string format, string number)
    {
        // Declared outside the try block so the parsed value is still in scope for the formatting
        // step.
        double converted;
        // Only FormatException is caught and reworded, so a null number still surfaces as the
        // ArgumentNullException that double.Parse throws.
        try
        {
            // Parsing uses the invariant culture, so "123.456" is read with "." as its decimal
            // point whatever the current culture.
            converted = double.Parse(number, CultureInfo.InvariantCulture);
        }
        catch (FormatException)
        {
            // The original FormatException is not attached as an inner exception; only the
            // offending text goes into the message.
            throw new ArgumentException("Unable to convert 2nd parameter to a number: " + number);
        }
        // No format provider is given here, so the output uses the current culture. Its decimal
        // separator can differ from the "." that the input parse required.
        return String.Format(format, converted);
    }

    [UdaUserFunction(
       ReturnValueDescription = "Returns text with all occurrences of a specified string replaced with another specified string",
       ParameterDescriptions = "1: Text to modify (variable or double-quoted text); 2: Old value (variable or double-quoted text); 3: New value (variable or double-quoted text); " +
                               "Example: Text:Replace( \"Hxllo\" , \"x\" , \"e\" ); " +
                               "Example result = \"Hello\""
       )]
    public static string Replace(string startingText, string oldValue, string newValue)
    {
        // String.Replace matches ordinally and replaces every occurrence. An empty oldValue throws
        // ArgumentException, and a null newValue deletes the matches.
        return startingText.Replace(oldValue, newValue);
    }

    /// <summary>
    /// Removes at most one trailing copy. For "Helloo" and "o", the length is 6 - 1 = 5, which
    /// gives "Hello".
    /// </summary>
    [UdaUserFunction(
       ReturnValueDescription = "Returns text with one occurrence of a specified string removed from the end",
       ParameterDescriptions = "1: Text to modify (variable or double-quoted text); 2: Text to remove (variable or double-quoted text); " +
                               "Example: Text:RemoveEnd( \"Helloo\" , \"o\" ); " +
                               "Example result = \"Hello\""
       )]
    public static string RemoveEnd(string startingText, string valueToRemove)
    {
        // Starts as the unchanged input, which is returned when the text does not end with
        // valueToRemove. An empty valueToRemove always matches but cuts zero characters.
        string returnValue = startingText;
        // The comparison is ordinal, so what is cut is exactly valueToRemove.
        if (startingText.EndsWith(valueToRemove, StringComparison.Ordinal))
            returnValue = startingText.Substring(0, startingText.Length - valueToRemove.Length);
        return returnValue;
    }

    /// <summary>
    /// Removes at most one leading copy. For "HHello" and "H", Substring(1, 6 - 1) gives "Hello".
    /// </summary>
    [UdaUserFunction(
       ReturnValueDescription = "Returns text with one occurrence of a specified string removed from the beginning",
       ParameterDescriptions = "1: Text to modify (variable or double-quoted text); 2: Text to remove (variable or double-quoted text); " +
                               "Example: Text:RemoveStart( \"HHello\" , \"H\" ); " +
                               "Example result = \"Hello\""
       )]
    public static string RemoveStart(string startingText, string valueToRemove)
    {
        // Starts as the unchanged input, which is returned when the text does not start with
        // valueToRemove.
        string returnValue = startingText;
        // The comparison is ordinal, as in RemoveEnd.
        if (startingText.StartsWith(valueToRemove, StringComparison.Ordinal))
            returnValue = startingText.Substring(valueToRemove.Length, startingText.Length - valueToRemove.Length);
        return returnValue;
    }

    [UdaUserFunction(
       ReturnValueDescription = "Returns text with all lowercase characters",
       ParameterDescriptions = "Text to modify (variable or double-quoted text); " +
                               "Example: Text:ToLower( \"Hello\" ); " +
                               "Example result = \"hello\""
       )]
    public static string ToLower(string text)
    {
        // ToLower without a culture argument uses the current culture, so casing can vary with
        // culture, as with the Turkish dotted and dotless I.
        return text.ToLower();
    }

    [UdaUserFunction(
       ReturnValueDescription = "Returns text with all uppercase characters",
       ParameterDescriptions = "Text to modify (variable or double-quoted text); " +
                               "Example: Text:ToUpper( \"Hello\" ); " +
                               "Example result = \"HELLO\""
       )]
    public static string ToUpper(string text)
    {
        // Like ToLower, this uses the current culture's casing rules.
        return text.ToUpper();
    }

    [UdaUserFunction(
       ReturnValueDescription = "Returns text with no leading and trailing white-space characters",
       ParameterDescriptions = "Text to modify (variable or double-quoted text); " +
                               "Example: Text:Trim( \"  Hello  \" ); " +
                               "Example result = \"Hello\""
       )]
    public static string Trim(string text)
    {
        // White-space here means whatever Char.IsWhiteSpace accepts, which includes tabs and line
        // breaks as well as spaces.
        return text.Trim();
    }

    [UdaUserFunction(
       ReturnValueDescription = "Returns text with no trailing white-space characters",
       ParameterDescriptions = "Text to modify (variable or double-quoted text); " +
                               "Example: Text:TrimEnd( \"  Hello  \" ); " +
                               "Example result = \"  Hello\""
       )]
    public static string TrimEnd(string text)
    {
        return text.TrimEnd();
    }

    /// <summary>
    /// The second argument is a set of characters, not a substring. In "Hello2y" with "123xyz", the
    /// trim strips 'y', then '2', and stops at 'o'.
    /// </summary>
    [UdaUserFunction(
       ReturnValueDescription = "Returns text with all specified characters removed from the end",
       ParameterDescriptions = "1: Text to modify (variable or double-quoted text); 2: Characters to trim (variable or double-quoted text); " +
                               "Example: Text:TrimEnd( \"Hello2y\" , \"123xyz\" ); " +
                               "Example result = \"Hello\""
       )]
    public static string TrimEnd(string text, string characters)
    {
        // An empty characters string yields an empty array, which TrimEnd treats as a request to
        // trim white-space.
        return text.TrimEnd(characters.ToCharArray());
    }

    [UdaUserFunction(
       ReturnValueDescription = "Returns text with no leading white-space characters",
       ParameterDescriptions = "Text to modify (variable or double-quoted text); " +
                               "Example: Text:TrimStart( \"  Hello  \" ); " +
                               "Example result = \"Hello  \""
       )]
    public static string TrimStart(string text)
    {
        return text.TrimStart();
    }

    [UdaUserFunction(
       ReturnValueDescription = "Returns text with all specified characters removed from the beginning",
       ParameterDescriptions = "1: Text to modify (variable or double-quoted text); 2: Characters to trim (variable or double-quoted text); " +
                               "Example: Text:TrimStart( \"2yHello\" , \"123xyz\" ); " +
                               "Example result = \"Hello\""
       )]
    public static string TrimStart(string text, string characters)
    {
        // As in the two-argument TrimEnd, any mix of the listed characters is stripped. In
        // "2yHello", '2' and 'y' are removed before 'H' stops the trim.
        return text.TrimStart(characters.ToCharArray());
    }

    /// <summary>
    /// Exposed through UdaUserProperty, so the attribute carries a ValueDescription rather than
    /// parameter descriptions.
    /// </summary>
    [UdaUserProperty(
       ValueDescription = "Returns an empty string"
       )]
    public static string Empty
    {
        get { return String.Empty; }
    }
  }
}
