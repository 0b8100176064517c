namespace Velvenor.NetEcm.App.Common
{
	public interface IProductVariableResolver : ICollectionNameProvider, ILocalizedDescriptionProvider
	{
	}
}
