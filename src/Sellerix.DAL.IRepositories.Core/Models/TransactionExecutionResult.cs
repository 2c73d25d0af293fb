/*
 * Immutable pair of a transaction's Guid identifier and the value its procedure produced.
 */
namespace Sellerix.DAL.IRepositories.Core;

public class TransactionExecutionResult<T>(Guid transactionId, T result)
{
    public Guid TransactionId { get; } = transactionId;

    public T Result { get; } = result;
}
