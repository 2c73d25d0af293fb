/*
 * Declares a family of generic repository contracts: a non-generic root for counting, an
 * entry-typed layer for in-memory add and remove, and keyed layers for one to six key parts. Each
 * keyed layer repeats the same lookup set of existence check, count, find, find-all,
 * find-or-create and remove, with a synchronous overload marked obsolete beside its async form.
 * Key type parameters are declared in, so keyed interfaces are contravariant in their key types,
 * while TEntry stays invariant because it is both accepted and returned.
 */
namespace Sellerix.DAL.IRepositories.Core;

/// <summary>
/// Non-generic root holding only counting, which lets code count through it without knowing the
/// entry or key types of the repository behind it.
/// </summary>
public interface IRepository
{

    /// <summary>
    /// type: Query
    /// </summary>
    /// <returns>int</returns>
    int Count();
    /// <summary>
    /// type: Query
    /// token-bucket: 1,000
    /// </summary>
    /// <returns>int</returns>
    Task<int> CountAsync(CancellationToken? cancellationToken = null);
}

/// <summary>
/// TEntry only has to be a class here, so entity types without a public parameterless constructor
/// can use this layer; the keyed layers add new(), which lets their implementations construct an
/// entry with new TEntry().
/// </summary>
public interface IRepository<TEntry> : IRepository
    where TEntry : class
{
    /// <summary>
    /// type: Memory
    /// token-bucket: 0
    /// </summary>
    TEntry Add(TEntry entry);

    /// <summary>
    /// type: Memory
    /// token-bucket: 0
    /// </summary>
    void AddRange(IEnumerable<TEntry> entries);


    /// <summary>
    /// type: Memory
    /// token-bucket: 0
    /// </summary>
    TEntry Remove(TEntry entry);

    /// <summary>
    /// type: Memory
    /// token-bucket: 0
    /// </summary>
    void Remove(IEnumerable<TEntry> entries);
}

/// <inheritdoc cref="IRepository" />
/// <inheritdoc cref="IRepository{TEntry}" />
public interface IRepository<TEntry, in TPk>
    : IRepository<TEntry>, IRepository
    where TEntry : class, new()
{
    /// <summary>
    /// type: Query
    /// token-bucket: 30
    /// </summary>
    [Obsolete("Please use 'AnyAsync'")]
    bool Any(TPk pk);

    /// <summary>
    /// type: Query
    /// token-bucket: 30
    /// </summary>
    Task<bool> AnyAsync(TPk pk, CancellationToken? cancellationToken = null);

    /// <summary>
    /// type: Query
    /// token-bucket: 30
    /// </summary>
    [Obsolete("Please use 'CountAsync'")]
    int Count(TPk pk);

    /// <summary>
    /// type: Query
    /// token-bucket: 30
    /// </summary>
    Task<int> CountAsync(TPk pk, CancellationToken? cancellationToken = null);

    /// <summary>
    /// type: Query
    /// token-bucket: 30
    /// </summary>
    [Obsolete("Please use 'FindAsync'")]
    TEntry? Find(TPk pk, bool asNoTracking = false);

    /// <summary>
    /// type: Query
    /// token-bucket: 30
    /// </summary>
    Task<TEntry?> FindAsync(TPk pk, bool asNoTracking = false, CancellationToken? cancellationToken = null);

    /// <summary>
    /// type: Query
    /// token-bucket: 30
    /// </summary>
    [Obsolete("Please use 'FindAllAsync'")]
    TEntry? FindAll(TPk pk, bool asNoTracking = false);

    /// <summary>
    /// type: Query
    /// token-bucket: 30
    /// </summary>
    Task<TEntry?> FindAllAsync(TPk pk, bool asNoTracking = false, CancellationToken? cancellationToken = null);

    /// <summary>
    /// type: Query
    /// token-bucket: 30
    /// </summary>
    [Obsolete("Please use 'FindOrCreateAsync'")]
    TEntry? FindOrCreate(TPk pk);

    /// <summary>
    /// type: Query
    /// token-bucket: 30
    /// </summary>
    Task<TEntry?> FindOrCreateAsync(TPk pk, CancellationToken? cancellationToken = null);

    /// <summary>
    /// type: Memory
    /// token-bucket: 0
    /// </summary>
    [Obsolete("Please use 'RemoveAsync'")]
    TEntry? Remove(TPk pk);

    /// <summary>
    /// Query
    /// </summary>
    Task<TEntry?> RemoveAsync(TPk pk, CancellationToken? cancellationToken = null);
}

/// <inheritdoc cref="IRepository" />
/// <inheritdoc cref="IRepository{TEntry}" />
public interface IRepository<TEntry, in TPk1, in TPk2>
    : IRepository<TEntry>, IRepository where TEntry : class, new()
{
    /// <summary>
    /// Two-key layer: every lookup takes pk1 and pk2 in declaration order. The ObsoleteAttribute
    /// has no error flag, so calls still compile and only raise a warning naming the async
    /// replacement.
    /// </summary>
    [Obsolete("Please use 'AnyAsync'")]
    bool Any(TPk1 pk1, TPk2 pk2);

    /// <summary>
    /// Query
    /// </summary>
    Task<bool> AnyAsync(TPk1 pk1, TPk2 pk2, CancellationToken? cancellationToken = null);

    /// <summary>
    /// This overload differs from the key-less Count inherited from IRepository only by its
    /// argument count, which decides which one a call binds to.
    /// </summary>
    [Obsolete("Please use 'CountAsync'")]
    int Count(TPk1 pk1, TPk2 pk2);

    /// <summary>
    /// Query
    /// </summary>
    Task<int> CountAsync(TPk1 pk1, TPk2 pk2, CancellationToken? cancellationToken = null);

    /// <summary>
    /// asNoTracking defaults to false, so a call that omits it passes false to the implementation.
    /// </summary>
    [Obsolete("Please use 'FindAsync'")]
    TEntry? Find(TPk1 pk1, TPk2 pk2, bool asNoTracking = false);

    /// <summary>
    /// Query
    /// </summary>
    Task<TEntry?> FindAsync(TPk1 pk1, TPk2 pk2, bool asNoTracking = false, CancellationToken? cancellationToken = null);

    /// <summary>
    /// FindAll has the same parameter list and TEntry? return type as Find, so callers handle a
    /// null result the same way.
    /// </summary>
    [Obsolete("Please use 'FindAllAsync'")]
    TEntry? FindAll(TPk1 pk1, TPk2 pk2, bool asNoTracking = false);

    /// <summary>
    /// Query
    /// </summary>
    Task<TEntry?> FindAllAsync(TPk1 pk1, TPk2 pk2, bool asNoTracking = false, CancellationToken? cancellationToken = null);

    /// <summary>
    /// Unlike Find, FindOrCreate takes no asNoTracking flag; its result is still typed TEntry?, so
    /// callers must allow for null.
    /// </summary>
    [Obsolete("Please use 'FindOrCreateAsync'")]
    TEntry? FindOrCreate(TPk1 pk1, TPk2 pk2);

    /// <summary>
    /// Query
    /// </summary>
    Task<TEntry?> FindOrCreateAsync(TPk1 pk1, TPk2 pk2, CancellationToken? cancellationToken = null);

    /// <summary>
    /// Sits beside the inherited Remove(TEntry) and Remove(IEnumerable&lt;TEntry&gt;) overloads;
    /// the async replacement returns the same TEntry? type.
    /// </summary>
    [Obsolete("Please use 'RemoveAsync'")]
    TEntry? Remove(TPk1 pk1, TPk2 pk2);

    /// <summary>
    /// Query
    /// </summary>
    Task<TEntry?> RemoveAsync(TPk1 pk1, TPk2 pk2, CancellationToken? cancellationToken = null);
}

/// <inheritdoc cref="IRepository" />
/// <inheritdoc cref="IRepository{TEntry}" />
public interface IRepository<TEntry, in TPk1, in TPk2, in TPk3>
    : IRepository<TEntry>, IRepository where TEntry : class, new()
{
    /// <summary>
    /// Three-key layer, identical in shape to the two-key one with pk3 appended before the optional
    /// arguments.
    /// </summary>
    [Obsolete("Please use 'AnyAsync'")]
    bool Any(TPk1 pk1, TPk2 pk2, TPk3 pk3);

    /// <summary>
    /// Query
    /// </summary>
    Task<bool> AnyAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, CancellationToken? cancellationToken = null);

    /// <summary>
    /// All optional parameters follow the keys, so a caller can pass just the three keys to any
    /// member of this layer.
    /// </summary>
    [Obsolete("Please use 'CountAsync'")]
    int Count(TPk1 pk1, TPk2 pk2, TPk3 pk3);

    /// <summary>
    /// Query
    /// </summary>
    Task<int> CountAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, CancellationToken? cancellationToken = null);

    /// <summary>
    /// The async replacement adds a nullable CancellationToken defaulting to null, so an omitted
    /// token arrives as null rather than as CancellationToken.None.
    /// </summary>
    [Obsolete("Please use 'FindAsync'")]
    TEntry? Find(TPk1 pk1, TPk2 pk2, TPk3 pk3, bool asNoTracking = false);

    /// <summary>
    /// Query
    /// </summary>
    Task<TEntry?> FindAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, bool asNoTracking = false, CancellationToken? cancellationToken = null);

    /// <summary>
    /// Because the key parameters are declared in, an instance typed with object keys can be
    /// assigned where the same entry type with string keys is expected.
    /// </summary>
    [Obsolete("Please use 'FindAllAsync'")]
    TEntry? FindAll(TPk1 pk1, TPk2 pk2, TPk3 pk3, bool asNoTracking = false);

    /// <summary>
    /// Query
    /// </summary>
    Task<TEntry?> FindAllAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, bool asNoTracking = false, CancellationToken? cancellationToken = null);

    /// <summary>
    /// FindOrCreateAsync keeps the same key list and drops only the optional flag that Find has.
    /// </summary>
    [Obsolete("Please use 'FindOrCreateAsync'")]
    TEntry? FindOrCreate(TPk1 pk1, TPk2 pk2, TPk3 pk3);

    /// <summary>
    /// Query
    /// </summary>
    Task<TEntry?> FindOrCreateAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, CancellationToken? cancellationToken = null);

    /// <summary>
    /// Keys are matched by position, so swapping two keys of the same type compiles and silently
    /// looks up a different entry.
    /// </summary>
    [Obsolete("Please use 'RemoveAsync'")]
    TEntry? Remove(TPk1 pk1, TPk2 pk2, TPk3 pk3);

    /// <summary>
    /// Query
    /// </summary>
    Task<TEntry?> RemoveAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, CancellationToken? cancellationToken = null);
}

/// <inheritdoc cref="IRepository" />
/// <inheritdoc cref="IRepository{TEntry}" />
public interface IRepository<TEntry, in TPk1, in TPk2, in TPk3, in TPk4>
    : IRepository<TEntry>, IRepository where TEntry : class, new()
{
    /// <summary>
    /// Four-key layer; IRepository appears directly in the base list and again through
    /// IRepository&lt;TEntry&gt;, and the interface is inherited once either way.
    /// </summary>
    [Obsolete("Please use 'AnyAsync'")]
    bool Any(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4);

    /// <summary>
    /// Query
    /// </summary>
    Task<bool> AnyAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, CancellationToken? cancellationToken = null);

    /// <summary>
    /// Count and CountAsync both return int for the given key combination.
    /// </summary>
    [Obsolete("Please use 'CountAsync'")]
    int Count(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4);

    /// <summary>
    /// Query
    /// </summary>
    Task<int> CountAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, CancellationToken? cancellationToken = null);

    /// <summary>
    /// Example: Find(1, 2, 3, 4) binds 4 to pk4 and leaves asNoTracking false.
    /// </summary>
    [Obsolete("Please use 'FindAsync'")]
    TEntry? Find(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, bool asNoTracking = false);

    /// <summary>
    /// Query
    /// </summary>
    Task<TEntry?> FindAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, bool asNoTracking = false, CancellationToken? cancellationToken = null);

    /// <summary>
    /// In this layer only the FindAllAsync summary carries a token-bucket figure.
    /// </summary>
    [Obsolete("Please use 'FindAllAsync'")]
    TEntry? FindAll(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, bool asNoTracking = false);

    /// <summary>
    /// Query
    /// token-bucket: 30
    /// </summary>
    Task<TEntry?> FindAllAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, bool asNoTracking = false, CancellationToken? cancellationToken = null);

    /// <summary>
    /// The new() constraint on this layer lets an implementation construct a fresh TEntry for the
    /// create path.
    /// </summary>
    [Obsolete("Please use 'FindOrCreateAsync'")]
    TEntry? FindOrCreate(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4);

    /// <summary>
    /// Query
    /// </summary>
    Task<TEntry?> FindOrCreateAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, CancellationToken? cancellationToken = null);

    /// <summary>
    /// The synchronous Remove returns the entry or null, and the async form has the same return
    /// type.
    /// </summary>
    [Obsolete("Please use 'RemoveAsync'")]
    TEntry? Remove(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4);

    /// <summary>
    /// Query
    /// </summary>
    Task<TEntry?> RemoveAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, CancellationToken? cancellationToken = null);
}

/// <inheritdoc cref="IRepository" />
/// <inheritdoc cref="IRepository{TEntry}" />
public interface IRepository<TEntry, in TPk1, in TPk2, in TPk3, in TPk4, in TPk5>
    : IRepository<TEntry>, IRepository where TEntry : class, new()
{
    /// <summary>
    /// Five-key layer, same member set as the others with pk5 appended.
    /// </summary>
    [Obsolete("Please use 'AnyAsync'")]
    bool Any(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5);

    /// <summary>
    /// Query
    /// </summary>
    Task<bool> AnyAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5, CancellationToken? cancellationToken = null);

    /// <summary>
    /// Variance does nothing when key type arguments are value types such as int or Guid;
    /// conversions between such repositories need exactly the same key types.
    /// </summary>
    [Obsolete("Please use 'CountAsync'")]
    int Count(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5);

    /// <summary>
    /// Query
    /// </summary>
    Task<int> CountAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5, CancellationToken? cancellationToken = null);

    /// <summary>
    /// Example: FindAsync(1, 2, 3, 4, 5) binds 5 to pk5 and passes false for asNoTracking and null
    /// for the token.
    /// </summary>
    [Obsolete("Please use 'FindAsync'")]
    TEntry? Find(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5, bool asNoTracking = false);

    /// <summary>
    /// Query
    /// </summary>
    Task<TEntry?> FindAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5, bool asNoTracking = false, CancellationToken? cancellationToken = null);

    /// <summary>
    /// The two optional arguments come after all five keys, so naming them is the only way to set
    /// the token without also passing asNoTracking.
    /// </summary>
    [Obsolete("Please use 'FindAllAsync'")]
    TEntry? FindAll(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5, bool asNoTracking = false);

    /// <summary>
    /// Query
    /// </summary>
    Task<TEntry?> FindAllAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5, bool asNoTracking = false, CancellationToken? cancellationToken = null);

    /// <summary>
    /// FindOrCreate and its async form take only the five keys, plus a token for the async one.
    /// </summary>
    [Obsolete("Please use 'FindOrCreateAsync'")]
    TEntry? FindOrCreate(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5);

    /// <summary>
    /// Query
    /// </summary>
    Task<TEntry?> FindOrCreateAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5, CancellationToken? cancellationToken = null);

    /// <summary>
    /// Calling this still compiles and raises an obsolete warning pointing at RemoveAsync.
    /// </summary>
    [Obsolete("Please use 'RemoveAsync'")]
    TEntry? Remove(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5);

    /// <summary>
    /// Query
    /// </summary>
    Task<TEntry?> RemoveAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5, CancellationToken? cancellationToken = null);
}

/// <inheritdoc cref="IRepository" />
/// <inheritdoc cref="IRepository{TEntry}" />
public interface IRepository<TEntry, in TPk1, in TPk2, in TPk3, in TPk4, in TPk5, in TPk6>
    : IRepository<TEntry>, IRepository where TEntry : class, new()
{
    /// <summary>
    /// Six-key layer, the widest here; a key with more parts has no matching interface in this
    /// family.
    /// </summary>
    [Obsolete("Please use 'AnyAsync'")]
    bool Any(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5, TPk6 pk6);

    /// <summary>
    /// Query
    /// </summary>
    Task<bool> AnyAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5, TPk6 pk6, CancellationToken? cancellationToken = null);

    /// <summary>
    /// Count overloads for six keys coexist with the inherited key-less Count and CountAsync.
    /// </summary>
    [Obsolete("Please use 'CountAsync'")]
    int Count(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5, TPk6 pk6);

    /// <summary>
    /// Query
    /// </summary>
    Task<int> CountAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5, TPk6 pk6, CancellationToken? cancellationToken = null);

    /// <summary>
    /// Find accepts all six keys followed by the optional asNoTracking flag.
    /// </summary>
    [Obsolete("Please use 'FindAsync'")]
    TEntry? Find(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5, TPk6 pk6, bool asNoTracking = false);

    /// <summary>
    /// Query
    /// </summary>
    Task<TEntry?> FindAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5, TPk6 pk6, bool asNoTracking = false, CancellationToken? cancellationToken = null);

    /// <summary>
    /// Like Find, FindAll returns a single nullable TEntry.
    /// </summary>
    [Obsolete("Please use 'FindAllAsync'")]
    TEntry? FindAll(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5, TPk6 pk6, bool asNoTracking = false);

    /// <summary>
    /// Query
    /// </summary>
    Task<TEntry?> FindAllAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5, TPk6 pk6, bool asNoTracking = false, CancellationToken? cancellationToken = null);

    /// <summary>
    /// Obsolete in favour of FindOrCreateAsync, which takes the same six keys.
    /// </summary>
    [Obsolete("Please use 'FindOrCreateAsync'")]
    TEntry? FindOrCreate(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5, TPk6 pk6);

    /// <summary>
    /// Query
    /// </summary>
    Task<TEntry?> FindOrCreateAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5, TPk6 pk6, CancellationToken? cancellationToken = null);

    /// <summary>
    /// Both remove forms return TEntry?, so callers check for null before using the result.
    /// </summary>
    [Obsolete("Please use 'RemoveAsync'")]
    TEntry? Remove(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5, TPk6 pk6);

    /// <summary>
    /// Query
    /// </summary>
    Task<TEntry?> RemoveAsync(TPk1 pk1, TPk2 pk2, TPk3 pk3, TPk4 pk4, TPk5 pk5, TPk6 pk6, CancellationToken? cancellationToken = null);
}
