/*
 * Gives the shared product code the deploy program's product code.
 */
using QuabeNix.Products;

namespace QuabeNix.ZALVOTODeploy;

internal sealed class DeployProgramInfo : ProductProgramInfo
{
	public override ProductCode ProductCode => ProductCode.ZALVOTODeploy;
}
