/*
 * Unit-of-work contract whose saves return changed properties, alongside a plain SaveChangesAsync
 * returning int.
 */
namespace Sellerix.DAL.IRepositories.Core;

public interface ITrackedUnitOfWork<TChangedProperties>
{
    TChangedProperties Save();
    Task<TChangedProperties> SaveAsync(CancellationToken cancellationToken);

    /// <summary>
    /// type: Rw
    /// token-bucket: 20,000
    /// </summary>
    Task<int> SaveChangesAsync(CancellationToken cancellationToken);
}
