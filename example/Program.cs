// Plays the host application's part: it loads the library, lists its functions and properties
// with their descriptions, and calls one by name on the values given.
using System;
using System.Linq;
using System.Reflection;

using Keysight.N5467X.StringLibraryUtilities;
using N5467A.UdaUserLibrary;

namespace Example
{
  public static class Program
  {
    /// <summary>
    /// With no arguments, prints each marked function with its parameter names and descriptions,
    /// then each marked property; otherwise args[0] is a name and the rest are string values for
    /// it. Returns 0 on success and 1 on each reported failure.
    /// </summary>
    public static int Main(string[] args)
    {
      UserStringLibraryBase library = new UdaStringLibrary();
      Type[] types = library.LibraryAssembly.GetTypes();
      // Keeps only public static members that carry the marking attribute; each overload of a
      // function is its own entry.
      MethodInfo[] functions = types
        .SelectMany(type => type.GetMethods(BindingFlags.Public | BindingFlags.Static))
        .Where(method => method.IsDefined(typeof(UdaUserFunctionAttribute)))
        .ToArray();
      PropertyInfo[] properties = types
        .SelectMany(type => type.GetProperties(BindingFlags.Public | BindingFlags.Static))
        .Where(property => property.IsDefined(typeof(UdaUserPropertyAttribute)))
        .ToArray();

      if (args.Length == 0)
      {
        foreach (MethodInfo function in functions)
        {
          UdaUserFunctionAttribute attribute = function.GetCustomAttribute<UdaUserFunctionAttribute>();
          Console.WriteLine(String.Format("{0}({1})", function.Name, String.Join(", ", function.GetParameters().Select(parameter => parameter.Name))));
          Console.WriteLine("  " + attribute.ReturnValueDescription);
          Console.WriteLine("  " + attribute.ParameterDescriptions);
        }
        foreach (PropertyInfo property in properties)
        {
          Console.WriteLine(property.Name);
          Console.WriteLine("  " + property.GetCustomAttribute<UdaUserPropertyAttribute>().ValueDescription);
        }
        return 0;
      }

      string name = args[0];
      string[] values = args.Skip(1).ToArray();
      // A property is read only when no values follow its name. If values are given, the name is
      // tried as a function, and when no function has it the loop finds no form and the count
      // message is printed.
      PropertyInfo named = properties.FirstOrDefault(property => property.Name == name);
      if (named != null && values.Length == 0)
      {
        Console.WriteLine(named.GetValue(null));
        return 0;
      }
      MethodInfo[] forms = functions.Where(function => function.Name == name).ToArray();
      if (forms.Length == 0 && named == null)
      {
        Console.Error.WriteLine(String.Format("No function or property is named {0}", name));
        return 1;
      }
      foreach (MethodInfo form in forms)
      {
        ParameterInfo[] parameters = form.GetParameters();
        int last = parameters.Length - 1;
        // A trailing string[] parameter gathers the remaining values. For Format(string, string[])
        // with values "{0} {1}", "a", "b", last is 1, so "{0} {1}" fills the first parameter and
        // the array ["a", "b"] becomes the second.
        bool takesRest = last >= 0 && parameters[last].ParameterType == typeof(string[]);
        // Forms are tried in reflection order, and the first whose parameter count fits is
        // invoked.
        if (takesRest ? values.Length < last : values.Length != parameters.Length)
          continue;
        // The array is typed object[] so that appending the string[] adds it as one argument.
        object[] arguments = values.Take(takesRest ? last : values.Length).ToArray<object>();
        if (takesRest)
          arguments = arguments.Append(values.Skip(last).ToArray()).ToArray();
        try
        {
          Console.WriteLine(form.Invoke(null, arguments));
          return 0;
        }
        catch (TargetInvocationException exception)
        {
          // An exception thrown by the called function arrives wrapped, so the inner message is
          // the one shown.
          Console.Error.WriteLine(exception.InnerException.Message);
          return 1;
        }
      }
      Console.Error.WriteLine(String.Format("No form of {0} takes {1} values", name, values.Length));
      return 1;
    }
  }
}
