/*
 * Extends the database context with saves that return changed properties grouped by user id.
 */
namespace Sellerix.DAL.IRepositories.Core;

public interface IMultiTrackedBaseDbContext<TUserId, TChangedProperties>
    : IBaseDbContext
{
    Dictionary<TUserId, TChangedProperties> Save();

    Task<Dictionary<TUserId, TChangedProperties>> SaveAsync(CancellationToken cancellationToken);
}
