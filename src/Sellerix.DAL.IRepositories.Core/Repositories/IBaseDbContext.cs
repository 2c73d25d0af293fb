namespace Sellerix.DAL.IRepositories.Core;

/// <summary>
/// type: Command or Rw
/// token-bucket: 50,000
/// </summary>
/// <inheritdoc cref="IReadOnlyBaseDbContext" />
public interface IBaseDbContext : IReadOnlyBaseDbContext
{
    /// <summary>
    /// type: Rw
    /// token-bucket: 20,000
    /// </summary>
    int SaveChanges();

    /// <summary>
    /// type: Rw
    /// token-bucket: 20,000
    /// </summary>
    Task<int> SaveChangesAsync(CancellationToken cancellationToken);
}
