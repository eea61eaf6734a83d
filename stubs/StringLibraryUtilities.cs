// Stand-in for the host application's utilities assembly, which can't be had here: it holds only
// the types that the library uses, so that the library builds and a host can find its functions.
using System;
using System.Reflection;

namespace Keysight.N5467X.StringLibraryUtilities
{
  /// <summary>
  /// Base class of a user-defined function library; the host gets the library's assembly through it.
  /// </summary>
  public abstract class UserStringLibraryBase
  {
    /// <summary>
    /// The assembly in which the host looks for the library's functions and properties.
    /// </summary>
    public Assembly LibraryAssembly
    {
      get { return GetAssembly(); }
    }

    protected abstract Assembly GetAssembly();
  }

  /// <summary>
  /// Marks a method as a function that the host lists with its descriptions and lets its users call.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  public class UdaUserFunctionAttribute : Attribute
  {
    public string ReturnValueDescription { get; set; }

    public string ParameterDescriptions { get; set; }
  }

  /// <summary>
  /// Marks a property that the host lists with its description and lets its users read.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public class UdaUserPropertyAttribute : Attribute
  {
    public string ValueDescription { get; set; }
  }
}
