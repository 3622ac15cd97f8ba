/*
 * Fixed English texts for the license import dialog and its errors.
 */
namespace QuabeNix.General;

public static class SharedStrings
{
	public const string Dialog_Title_Import = "Import";
	public const string File_Browser_Type_License_Files = "License Files";
	public const string Error_License_Is_Corrupt = "The license key is corrupt.";
	/// <summary>
	/// Takes one format argument, {0}.
	/// </summary>
	public const string Error_License_is_for_Wrong_Product = "This license key is for {0}.";
}
