/*
 * Product is the entity the example's repository stores and queries.
 */
namespace Sellerix.DAL.IRepositories.Core.Example;

public class Product
{
    public int Id { get; set; }

    public string Name { get; set; } = "";
}
