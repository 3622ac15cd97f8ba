using System;
using System.IO;

namespace QuabeNix;

public static class Extensions
{
	/// <summary>
	/// Null gives an empty string.
	/// </summary>
	public static string AsString(this object value) => value?.ToString() ?? string.Empty;

	public static ReflectedValue Reflect(this object value) => new ReflectedValue(value);

	public static bool IsEmpty(this string value) => string.IsNullOrEmpty(value);

	public static bool IsNotEmpty(this string value) => !value.IsEmpty();

	public static string IfEmpty(this string value, string fallback) => value.IsEmpty() ? fallback : value;

	/// <summary>
	/// Ordinal comparison; two nulls are equal.
	/// </summary>
	public static bool EqualsIgnoreCase(this string value, string other) => string.Equals(value, other, StringComparison.OrdinalIgnoreCase);

	/// <summary>
	/// Throws FormatException when the format names more arguments than given.
	/// </summary>
	public static string FormatWith(this string format, params object[] args) => string.Format(format, args);

	/// <summary>
	/// The exception's type, message and stack trace, with those of its inner exceptions.
	/// </summary>
	public static string GetFullStackTrace(this Exception exception) => exception.ToString();

	/// <summary>
	/// Reads at most the first <paramref name="length"/> characters of a text file.
	/// </summary>
	public static string ReadTextFileHead(this string fileName, int length)
	{
		using (var reader = new StreamReader(fileName))
		{
			var buffer = new char[length];
			// ReadBlock stops early at end of file, so a shorter file gives its whole text.
			return new string(buffer, 0, reader.ReadBlock(buffer, 0, length));
		}
	}
}

/// <summary>
/// A loosely typed value, such as one read from the registry.
/// </summary>
public readonly struct ReflectedValue
{
	private readonly object Value;

	public ReflectedValue(object value)
	{
		Value = value;
	}

	/// <summary>
	/// True for the number 1 (a registry DWORD) or the text "1" or "true".
	/// </summary>
	public bool AsBool()
	{
		// Null reads as no text; spaces around the value are ignored.
		var text = Value.AsString().Trim();
		// Case is ignored: "TRUE" counts; "yes" and 0 do not.
		return text == "1" || text.EqualsIgnoreCase(bool.TrueString);
	}
}
