/*
 * Unit-of-work contract for saving pending changes and for explicit transactions identified by
 * Guid; it is disposable.
 */
namespace Sellerix.DAL.IRepositories.Core;

public interface IUnitOfWork : IDisposable {
    Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
    Task<bool> SaveEntitiesAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Commit takes a Guid, the type BeginTransactionAsync returns, while rollback takes no id.
    /// </summary>
    Task CommitTransactionAsync(Guid transactionId);
    Task RollbackTransactionAsync();
    Task<Guid> BeginTransactionAsync();
}

public interface IUnitOfWorkWithExecutionStrategy
    : IUnitOfWork, IDisposable
{
    Task<TransactionExecutionResult<T>> ExecuteTransactionWithDefaultStrategy<T>(Func<CancellationToken, Task<T>> transactionProcedure, CancellationToken cancellationToken);
}
