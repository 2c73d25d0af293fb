/*
 * Unit-of-work saves that return changed properties per user id, typed as IDictionary rather than
 * Dictionary.
 */
namespace Sellerix.DAL.IRepositories.Core;

public interface IMultiTrackedUnitOfWork<TUserId, TChangedProperties>
{
    IDictionary<TUserId, TChangedProperties> Save();

    Task<IDictionary<TUserId, TChangedProperties>> SaveAsync(CancellationToken cancellationToken);
}
