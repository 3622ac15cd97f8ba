using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace QuabeNix;

/// <summary>
/// Facts of an assembly, read from its attributes.
/// </summary>
public sealed class AppInfo
{
	/// <summary>
	/// none
	/// </summary>
	private readonly Assembly Assembly;

	private AppInfo(Assembly assembly)
	{
		Assembly = assembly;
	}

	/// <summary>
	/// The program's entry assembly; this library where there is none (as under a test host).
	/// </summary>
	public static AppInfo Entry { get; } = new AppInfo(Assembly.GetEntryAssembly() ?? typeof(AppInfo).Assembly);

	/// <summary>
	/// The assembly that reads this property.
	/// </summary>
	public static AppInfo Executing
	{
		// Keeps the getter from being inlined; inlined, GetCallingAssembly would return the
		// caller's caller.
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return new AppInfo(Assembly.GetCallingAssembly()); }
	}

	/// <summary>
	/// An assembly without this attribute throws NullReferenceException here, as in Product.
	/// </summary>
	public string Company => Assembly.GetCustomAttribute<AssemblyCompanyAttribute>().Company;

	public string Product => Assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;

	/// <summary>
	/// With Company C and Product P this is SOFTWARE\C\P.
	/// </summary>
	public string ProductRegistryPath => $@"SOFTWARE\{Company}\{Product}";

	public string ProductRegistryPathLocalMachine => @"HKEY_LOCAL_MACHINE\" + ProductRegistryPath;

	/// <summary>
	/// Throws InvalidOperationException without BuildDate metadata, and FormatException unless the
	/// value is exactly yyyy-MM-dd.
	/// </summary>
	public DateTime BuildDate => DateTime.ParseExact(Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(attribute => attribute.Key == "BuildDate").Value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
}
