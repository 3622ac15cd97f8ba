namespace QuabeNix.Products;

public enum ProductCode
{
	ZALVOTODeploy,
}

public interface IProductProgramInfo
{
	ProductCode ProductCode { get; }
}

/// <summary>
/// The info object of a product's program.
/// </summary>
public abstract class ProductProgramInfo : ProgramInfo, IProductProgramInfo
{
	/// <summary>
	/// Null before Initialize; a root not of this interface throws InvalidCastException.
	/// </summary>
	public static new IProductProgramInfo Root => (IProductProgramInfo)ProgramInfo.Root;

	public abstract ProductCode ProductCode { get; }
}
