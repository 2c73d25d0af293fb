/*
 * Database context variants whose saves return changed properties; the second adds Init, which
 * takes a contravariant user id.
 */
namespace Sellerix.DAL.IRepositories.Core;

public interface ITrackedBaseDbContext<TChangedProperties> : IBaseDbContext
{
    TChangedProperties Save();
    Task<TChangedProperties> SaveAsync(CancellationToken cancellationToken);
}

public interface ITrackedBaseDbContext<in TUserId, TChangedProperties> : ITrackedBaseDbContext<TChangedProperties>
{
    void Init(TUserId userId);
}
